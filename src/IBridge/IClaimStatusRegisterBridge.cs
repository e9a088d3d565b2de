/*
 * Declares a claim register filtered by dates, PageName and Statusid, where null or empty leaves
 * out that filter, plus a status update and three lookups.
 */
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface IClaimStatusRegisterBridge
    {
        DataTable GetClaimStatusRegister(string dtFrom = null, string dtTo = null, string PageName = null, string Statusid = null);
        bool UpdateClaimStatus(Parameters param);
        DataTable GetGroupDataByCode(string GroupCode);
        DataTable GetPrediseaseMembByPolicyNo(string PolicyNo);
        DataTable GetPreDiseaseCoverBySearch(string term);
    }
}
