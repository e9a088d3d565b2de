/*
 * Forwards a floating-premium calculation step to FlotPremCalcBL. A new FlotPremCalcBL is created
 * per call over the shared DataLib, and its string result is returned unchanged.
 */
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    using Bralerio.AppServices.IBridge.VMGold.NL;
    using Bralerio.AppServices.BusinessLogic.VMGold.NL;
    using Bralerio.Shared.DataAccess;

    public class FlotPremCalcBridge : INLFlotPremCalcBridge
    {
        #region Data Members

        private DataLib dataLibrary = null;

        #endregion

        public FlotPremCalcBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }


        /// <summary>
        /// All ten arguments go on in order. ParaValue is a float, so it keeps single precision on
        /// the way, and the three Para strings are not interpreted here.
        /// </summary>
        public string GetPremCalcStep(int ProdID, string strPrem, int TotMemb, int VoluDedu, int CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3)
        {
            FlotPremCalcBL premcalc = null;

            try
            {
                premcalc = new FlotPremCalcBL(dataLibrary);
                return premcalc.GetPremCalcStep(ProdID, strPrem, TotMemb, VoluDedu, CoPay, ParaValue, chkParam, Para1, Para2, Para3);
            }
            catch
            {
                throw;
            }
        }
    }
}
