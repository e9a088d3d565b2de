using System;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Floater base premium, product parameters and premium net of service tax. Premiums are
    /// strings in the invariant culture, rounded to whole rupees.
    /// </summary>
    public class GetFlotBasePremBL
    {
        private DataLib dataLibrary = null;

        public GetFlotBasePremBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// Sum × PremRate / 1000 when PremRate is above 0, else the chart premium (of the year
        /// SpeclPremYear when above 0, else in force on WEDate), else BasicPrem; less the 'Dedu'
        /// discount for VoluDedu; plus the add-on and daily cash premiums of each member.
        /// </summary>
        public string GetBasicPremium(string BasicPrem, int TotMemb, string PremRate, int ProdID, int PlanID, int ZoneID, int YearID, int Age, double Sum, int AdulMemb, int ChilMemb, double VoluDedu, string strMemb, string AddOn1, string AddOn2, string AddOn3, string WEDate, string DailyCashAmt, int SpeclPremYear)
        {
            decimal rate = BLHelper.ToNumber(PremRate);
            decimal premium = rate > 0 ? (decimal)Sum * rate / 1000 : BLHelper.GetChartPremium(dataLibrary, ProdID, PlanID, ZoneID, YearID, Age, Sum, AdulMemb, ChilMemb, WEDate, SpeclPremYear);
            if (rate <= 0 && premium == 0)
                premium = BLHelper.ToNumber(BasicPrem);
            premium = BLHelper.Adjust(premium, -BLHelper.GetDiscount(dataLibrary, ProdID, "Dedu", VoluDedu));
            premium += (BLHelper.ToNumber(AddOn1) + BLHelper.ToNumber(AddOn2) + BLHelper.ToNumber(AddOn3) + BLHelper.ToNumber(DailyCashAmt)) * TotMemb;
            return BLHelper.ToPremium(premium);
        }

        public string CalculateParameter(Double Premium, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string Para7, string Para8, string Para9, string Para10, int ProdID)
        {
            return BLHelper.ToPremium(BLHelper.ApplyParameters(dataLibrary, ProdID, (decimal)Premium, Para1, Para2, Para3, Para4, Para5, Para6, Para7, Para8, Para9, Para10));
        }

        /// <summary>
        /// BasicPrem × 100 / (100 + the service tax in force on StartDate).
        /// </summary>
        public string GetExcludeServtaxPrem(string BasicPrem, string StartDate)
        {
            object tax = dataLibrary.GetScalar("SELECT ServTax FROM ServTaxMast WHERE EffeFrom <= @StartDate ORDER BY EffeFrom DESC LIMIT 1", new Parameters { { "StartDate", StartDate } });
            return BLHelper.ToPremium(BLHelper.ToNumber(BasicPrem) * 100 / (100 + Convert.ToDecimal(tax ?? 0)));
        }
    }
}
