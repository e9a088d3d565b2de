/*
 * Reads members' pre-disease covers through shared BLHelper queries on PreDiseCove; the lookups
 * differ only in the filter clause and its single named parameter. The aliases g, p, m and c in
 * the filters must be ones the helper's query defines.
 */
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Members' pre-disease covers (PreDiseCove).
    /// </summary>
    public class PrediseaseCoverBL
    {
        private DataLib dataLibrary = null;

        public PrediseaseCoverBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataTable GetGroupCodeList()
        {
            return BLHelper.GetCoverGroupCodes(dataLibrary, "PreDiseCove");
        }

        public DataTable GetGroupDataByCode(string GroupCode)
        {
            return BLHelper.GetCoverRows(dataLibrary, "PreDiseCove", "g.GrouCode = @GroupCode", "GroupCode", GroupCode);
        }

        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            return BLHelper.GetCoverRows(dataLibrary, "PreDiseCove", "p.PoliNo = @PolicyNo", "PolicyNo", PolicyNo);
        }

        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            // || is string concatenation, so term matches as a substring of the member name,
            // policy number or disease name; an empty term matches every non-null value.
            return BLHelper.GetCoverRows(dataLibrary, "PreDiseCove", "m.MembName LIKE '%' || @term || '%' OR p.PoliNo LIKE '%' || @term || '%' OR c.DiseName LIKE '%' || @term || '%'", "term", term);
        }
    }
}
