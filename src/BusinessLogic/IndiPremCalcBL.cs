using System;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class IndiPremCalcBL
    {
        private DataLib dataLibrary = null;

        public IndiPremCalcBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// strPrem after step chkParam of the individual calculator: 1 discount for TotMemb insured
        /// together, 2 deductible, 3 co-pay, 4 parameters Para1..Para6, 5 plus ParaValue %,
        /// 6 discount for the term YearID.
        /// </summary>
        public string GetPremCalcStep(int ProdID, string strPrem, int TotMemb, double VoluDedu, double CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, int YearID)
        {
            return BLHelper.GetPremCalcStep(dataLibrary, ProdID, strPrem, "Indi", TotMemb, VoluDedu, CoPay, ParaValue, chkParam, new[] { Para1, Para2, Para3, Para4, Para5, Para6 }, YearID);
        }

        /// <summary>
        /// The individual chart premium for Sum (Age 0 with a MembID: the member's age on WEDate),
        /// less the deductible discount, with parameters Para1..Para6, the claim loading for
        /// ClaiYear and EntrLoad %, plus the add-ons. "0" when InsuId names another insurer than
        /// the product's.
        /// </summary>
        public string GetIndiBasePrem(int ProdID, int PlanID, int ZoneID, int YearID, int Age, string Sum, int VoluDedu, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string AddOn1, string AddOn2, string AddOn3, int ClaiYear, int EntrLoad, int MembID, string WEDate, string InsuId)
        {
            if (Age == 0 && MembID > 0)
                Age = Convert.ToInt32(dataLibrary.GetScalar("SELECT " + BLHelper.AgeOn("@Date") + " FROM MembMast m WHERE m.MembID = @MembID",
                    new Parameters { { "Date", WEDate }, { "MembID", MembID } }) ?? 0);
            if (!string.IsNullOrEmpty(InsuId) && InsuId != "0"
                && Convert.ToString(dataLibrary.GetScalar("SELECT InsuID FROM ProdMast WHERE ProdID = @ProdID", new Parameters { { "ProdID", ProdID } })) != InsuId)
                return "0";
            decimal premium = BLHelper.GetChartPremium(dataLibrary, ProdID, PlanID, ZoneID, YearID, Age, (double)BLHelper.ToNumber(Sum), 1, 0, WEDate);
            premium = BLHelper.Adjust(premium, -BLHelper.GetDiscount(dataLibrary, ProdID, "Dedu", VoluDedu));
            premium = BLHelper.ApplyParameters(dataLibrary, ProdID, premium, Para1, Para2, Para3, Para4, Para5, Para6);
            premium = BLHelper.Adjust(BLHelper.Adjust(premium, BLHelper.GetDiscount(dataLibrary, ProdID, "Claim", ClaiYear)), EntrLoad);
            return BLHelper.ToPremium(premium + BLHelper.ToNumber(AddOn1) + BLHelper.ToNumber(AddOn2) + BLHelper.ToNumber(AddOn3));
        }
    }
}
