/*
 * Declares a group code list plus lookups by group code, by PolicyNo and by a search term.
 */
using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface IFreeHealthCheckUpBridge
    {
        DataTable GetGroupCodeList();
        DataTable GetGroupDataByCode(string GroupCode);
        DataTable GetPrediseaseMembByPolicyNo(string PolicyNo);
        DataTable GetPreDiseaseCoverBySearch(string term);
    }
}
