/*
 * Declares three premium calculations, GetBasicPremium, CalculateParameter and
 * GetExcludeServtaxPrem, each answering a string rather than a number.
 */
using System;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface INLGetFlotBasePremBridge
    {
        /// <summary>
        /// Takes the member mix both as counts (TotMemb, AdulMemb, ChilMemb) and as the strMemb
        /// text.
        /// </summary>
        string GetBasicPremium(string BasicPrem, int TotMemb, string PremRate, int ProdID, int PlanID, int ZoneID, int YearID, int Age, double Sum, int AdulMemb, int ChilMemb, double VoluDedu, string strMemb, string AddOn1, string AddOn2, string AddOn3, string WEDate, string DailyCashAmt, int SpeclPremYear);
        string CalculateParameter(Double Premium, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string Para7, string Para8, string Para9, string Para10, int ProdID);
        string GetExcludeServtaxPrem(string BasicPrem, string StartDate);
    }
}
