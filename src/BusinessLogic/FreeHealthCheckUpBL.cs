/*
 * Reads free health check-up cover rows through BLHelper, always under the cover name
 * "FreeHealChec" with one SQL condition and one bound value. The conditions use the aliases g
 * (group), p (policy) and m (member).
 */
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Members' free health check-ups (FreeHealChec).
    /// </summary>
    public class FreeHealthCheckUpBL
    {
        private DataLib dataLibrary = null;

        public FreeHealthCheckUpBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataTable GetGroupCodeList()
        {
            return BLHelper.GetCoverGroupCodes(dataLibrary, "FreeHealChec");
        }

        public DataTable GetGroupDataByCode(string GroupCode)
        {
            // Exact match on the group code, so a partial code returns no rows.
            return BLHelper.GetCoverRows(dataLibrary, "FreeHealChec", "g.GrouCode = @GroupCode", "GroupCode", GroupCode);
        }

        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            return BLHelper.GetCoverRows(dataLibrary, "FreeHealChec", "p.PoliNo = @PolicyNo", "PolicyNo", PolicyNo);
        }

        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            // A substring match on member name or policy number, joined with OR; an empty term
            // gives '%%', which matches every non-null name or number.
            return BLHelper.GetCoverRows(dataLibrary, "FreeHealChec", "m.MembName LIKE '%' || @term || '%' OR p.PoliNo LIKE '%' || @term || '%'", "term", term);
        }
    }
}
