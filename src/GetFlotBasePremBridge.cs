/*
 * Implements INLGetFlotBasePremBridge explicitly by forwarding each of its three calls to a new
 * GetFlotBasePremBL built on the DataLib supplied at construction. The constructor must run first
 * so the shared dataLibrary field is set. Each call then creates its own business object, passes
 * every argument through unchanged and returns that object's string result. Any exception is
 * rethrown as is.
 */
using System;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class GetFlotBasePremBridge : INLGetFlotBasePremBridge
    {
        /// <summary>
        /// Set once by the constructor and handed to every GetFlotBasePremBL created here; a null
        /// passed in is stored without a check.
        /// </summary>
        private DataLib dataLibrary = null;

        public GetFlotBasePremBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #region INLGetFlotBasePremBridge Members

        /// <summary>
        /// This is an explicit interface implementation, so callers can reach it only through an
        /// INLGetFlotBasePremBridge reference, not through the class type.
        /// </summary>
        string INLGetFlotBasePremBridge.GetBasicPremium(string BasicPrem, int TotMemb, string PremRate, int ProdID, int PlanID, int ZoneID, int YearID, int Age, double Sum, int AdulMemb, int ChilMemb, double VoluDedu, string strMemb, string AddOn1, string AddOn2, string AddOn3, string WEDate, string DailyCashAmt, int SpeclPremYear)
        {
            GetFlotBasePremBL objGetFlotBasePrem = null;
            try
            {
                objGetFlotBasePrem = new GetFlotBasePremBL(this.dataLibrary);
                return objGetFlotBasePrem.GetBasicPremium(BasicPrem, TotMemb, PremRate, ProdID, PlanID, ZoneID, YearID, Age, Sum, AdulMemb, ChilMemb, VoluDedu, strMemb, AddOn1, AddOn2, AddOn3, WEDate, DailyCashAmt, SpeclPremYear);
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        string INLGetFlotBasePremBridge.CalculateParameter(Double Premium, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string Para7, string Para8, string Para9, string Para10, int ProdID)
        {
            
            GetFlotBasePremBL objGetFlotBasePrem = null;
            try
            {
                objGetFlotBasePrem = new GetFlotBasePremBL(this.dataLibrary);
                return objGetFlotBasePrem.CalculateParameter(Premium, Para1, Para2, Para3, Para4, Para5, Para6, Para7, Para8, Para9, Para10, ProdID);
            }
            catch
            {
                throw;
            }
        }

        string INLGetFlotBasePremBridge.GetExcludeServtaxPrem(string BasicPrem, string StartDate)
        {
            GetFlotBasePremBL objGetFlotBasePrem = null;
            try
            {
                objGetFlotBasePrem = new GetFlotBasePremBL(this.dataLibrary);
                return objGetFlotBasePrem.GetExcludeServtaxPrem(BasicPrem, StartDate);
            }
            catch
            {
                throw;
            }
        }
       #endregion
    }
}
