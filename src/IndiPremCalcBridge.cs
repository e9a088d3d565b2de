/*
 * Forwards premium calculations to IndiPremCalcBL, creating a new instance on the DataLib given to
 * the constructor for each call and returning its string result untouched. Unlike
 * GetFlotBasePremBridge, its interface members are public methods, so they can be called on the
 * class directly.
 */
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class IndiPremCalcBridge : INLIndiPremCalcBridge
    {
        private DataLib dataLibrary = null;

        public IndiPremCalcBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #region INLIndiPremCalcBridge Members

        /// <summary>
        /// Despite its name, this method calls GetPremCalcStep on the business object, passing all
        /// fourteen arguments in the same order.
        /// </summary>
        public string IndiPremCalcBL(int ProdID, string strPrem, int TotMemb, double VoluDedu, double CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, int YearID)
        {
            IndiPremCalcBL objIndiPremCalcBL = null;
            try
            {
                objIndiPremCalcBL = new IndiPremCalcBL(this.dataLibrary);
                return objIndiPremCalcBL.GetPremCalcStep(ProdID, strPrem, TotMemb, VoluDedu, CoPay, ParaValue, chkParam, Para1, Para2, Para3, Para4, Para5, Para6, YearID);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// InsuId defaults to the string "0" when omitted and is forwarded like the rest; the bare
        /// throw in the catch rethrows any failure unchanged.
        /// </summary>
        public string GetIndiBasePrem(int ProdID, int PlanID, int ZoneID, int YearID, int Age, string Sum, int VoluDedu, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string AddOn1, string AddOn2, string AddOn3, int ClaiYear, int EntrLoad, int MembID, string WEDate, string InsuId = "0")
        {
            IndiPremCalcBL objIndiPremCalcBL = null;
            try
            {
                objIndiPremCalcBL = new IndiPremCalcBL(this.dataLibrary);
                return objIndiPremCalcBL.GetIndiBasePrem(ProdID, PlanID, ZoneID, YearID, Age, Sum, VoluDedu, Para1, Para2, Para3, Para4, Para5, Para6, AddOn1, AddOn2, AddOn3, ClaiYear, EntrLoad, MembID, WEDate, InsuId);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
