using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class ClaimStatusRegisterBL
    {
        private DataLib dataLibrary = null;

        public ClaimStatusRegisterBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// Claims with their policy, member, insurer and status; each filter that is not empty
        /// applies (claim date from and to, the product's PageType, the status).
        /// </summary>
        public DataTable GetClaimStatusRegister(string dtFrom, string dtTo, string PageName, string Statusid)
        {
            return dataLibrary.GetDataTable("SELECT c.*, p.PoliNo, m.MembName, i.InsuName, s.ClaiStatName FROM ClaiMast c "
                + "JOIN PoliMast p ON p.PoliID = c.PoliID LEFT JOIN MembMast m ON m.MembID = c.MembID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID "
                + "LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID LEFT JOIN ClaiStat s ON s.ClaiStatID = c.ClaiStatID "
                + "WHERE (IFNULL(@From, '') = '' OR c.ClaiDate >= @From) AND (IFNULL(@To, '') = '' OR c.ClaiDate <= @To) "
                + "AND (IFNULL(@PageName, '') = '' OR pr.PageType = @PageName) AND (IFNULL(@Statusid, '') = '' OR c.ClaiStatID = @Statusid) ORDER BY c.ClaiDate",
                new Parameters { { "From", dtFrom }, { "To", dtTo }, { "PageName", PageName }, { "Statusid", Statusid } });
        }

        /// <summary>
        /// param ClaimID and ClaiStatID, and SettAmou when given.
        /// </summary>
        public bool UpdateClaimStatus(Parameters param)
        {
            return BLHelper.UpdateRow(dataLibrary, "ClaiMast", param);
        }
    }
}
