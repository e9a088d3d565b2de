/*
 * Declares two individual premium calculations, IndiPremCalcBL and GetIndiBasePrem, each answering
 * a string.
 */
namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface INLIndiPremCalcBridge
    {
        string IndiPremCalcBL(int ProdID, string strPrem, int TotMemb, double VoluDedu, double CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, int YearID);
        /// <summary>
        /// InsuId is the only optional argument and defaults to the text "0".
        /// </summary>
        string GetIndiBasePrem(int ProdID, int PlanID, int ZoneID, int YearID, int Age, string Sum, int VoluDedu, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string AddOn1, string AddOn2, string AddOn3, int ClaiYear, int EntrLoad, int MembID, string WEDate, string InsuId = "0");
    }
}
