/*
 * Declares one premium calculation step that takes amounts and Para options and answers its result
 * as a string.
 */
namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface INLFlotPremCalcBridge
    {
        string GetPremCalcStep(int ProdID, string strPrem, int TotMemb, int VoluDedu, int CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3);
    }
}
