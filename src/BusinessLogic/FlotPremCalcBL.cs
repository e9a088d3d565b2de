using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class FlotPremCalcBL
    {
        private DataLib dataLibrary = null;

        public FlotPremCalcBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// strPrem after step chkParam of the floater calculator: 1 family discount for TotMemb,
        /// 2 deductible, 3 co-pay, 4 parameters Para1..Para3, 5 plus ParaValue %.
        /// </summary>
        public string GetPremCalcStep(int ProdID, string strPrem, int TotMemb, int VoluDedu, int CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3)
        {
            return BLHelper.GetPremCalcStep(dataLibrary, ProdID, strPrem, "Family", TotMemb, VoluDedu, CoPay, ParaValue, chkParam, new[] { Para1, Para2, Para3 }, null);
        }
    }
}
