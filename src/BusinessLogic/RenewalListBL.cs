/*
 * Reads policies picked by id lists for renewal lists and intimations, numbers temporary and
 * renewed policies, and maintains motor setting bands. Policy reads prefix BLHelper.SelectPolicies
 * and append their own WHERE and ORDER BY. Each id list goes in as one parameter inside IN (...).
 * Writes go through BLHelper.Execute and report success as a bool. Temporary policies are listed
 * by GetBulkPoliUpdate and then numbered one by one with UpdatePoliNoOftemps.
 */
using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Renewal lists and intimations, numbering of temporary and renewed policies, and motor
    /// settings (MotoSett). Id lists are comma-separated.
    /// </summary>
    public class RenewalListBL
    {
        private DataLib dataLibrary = null;

        public RenewalListBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataTable GetRenewalList(string PoliIds)
        {
            // "WHERE" is appended with no leading space, so SelectPolicies must end in whitespace;
            // rows come earliest-expiring first.
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.PoliID IN (@PoliIds) ORDER BY p.PoliEndDate", new Parameters { { "PoliIds", PoliIds } });
        }

        /// <summary>
        /// [the policies with their customers' addresses],[their members].
        /// </summary>
        public DataSet GetIntimationsForPDF(string PoliIds)
        {
            // The two statements, split by ";", yield two tables in this order; members are sorted
            // by PoliID so they group per policy, and the LEFT JOIN keeps PoliMemb rows with no
            // matching member, leaving MembName null.
            return dataLibrary.GetDataSet(BLHelper.SelectPolicies + "WHERE p.PoliID IN (@PoliIds) ORDER BY p.PoliEndDate; "
                + "SELECT pm.*, m.MembName FROM PoliMemb pm LEFT JOIN MembMast m ON m.MembID = pm.MembID WHERE pm.PoliID IN (@PoliIds) ORDER BY pm.PoliID",
                new Parameters { { "PoliIds", PoliIds } });
        }

        public DataTable GetBulkPoliUpdate()
        {
            // Setting IsTemp to 0 in UpdatePoliNoOftemps removes a policy from this list once
            // numbered.
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.IsTemp = 1 ORDER BY p.PoliID");
        }

        /// <summary>
        /// Gives the temporary policy its number and clears IsTemp.
        /// </summary>
        public Boolean UpdatePoliNoOftemps(int PoliID, string PoliNum)
        {
            return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET PoliNo = @PoliNum, IsTemp = 0 WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID }, { "PoliNum", PoliNum } });
        }

        public DataTable GetBulkPoliUpdateBySearch(string term)
        {
            // The parentheses keep IsTemp = 1 applying to both search alternatives; without them
            // any matching member name would pass.
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.IsTemp = 1 AND (p.PoliNo LIKE '%' || @term || '%' OR m.MembName LIKE '%' || @term || '%') ORDER BY p.PoliID",
                new Parameters { { "term", term } });
        }

        /// <summary>
        /// Numbers the renewal of PoliID: the policy whose PrevPoliID is PoliID.
        /// </summary>
        public bool UpdateRenewdPolinum(int PoliID, string PoliNum)
        {
            // Matches on PrevPoliID, so PoliID is the earlier policy: every policy renewed from it
            // gets this number, and none is changed if it has no renewal.
            return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET PoliNo = @PoliNum WHERE PrevPoliID = @PoliID", new Parameters { { "PoliID", PoliID }, { "PoliNum", PoliNum } });
        }

        public DataTable GetGroupList(string GrouIds)
        {
            return dataLibrary.GetDataTable("SELECT * FROM GrouMast WHERE GrouID IN (@GrouIds) ORDER BY GrouName", new Parameters { { "GrouIds", GrouIds } });
        }

        public DataTable GetMembList(string MembIds)
        {
            return dataLibrary.GetDataTable("SELECT * FROM MembMast WHERE MembID IN (@MembIds) ORDER BY MembName", new Parameters { { "MembIds", MembIds } });
        }

        public bool SaveMotorSettings(DataRow dr)
        {
            // A non-null result from SaveRow counts as success.
            return dataLibrary.SaveRow("MotoSett", dr) != null;
        }

        public DataTable GetMotorSettings(int GreaterThan, int Lessthan)
        {
            // Only bands lying wholly inside the range return: with 0 and 100, a 10–50 band is
            // kept and a 50–150 band is not.
            return dataLibrary.GetDataTable("SELECT * FROM MotoSett WHERE GreaThan >= @GreaterThan AND LessThan <= @Lessthan ORDER BY GreaThan",
                new Parameters { { "GreaterThan", GreaterThan }, { "Lessthan", Lessthan } });
        }

        public bool DeleteMotorSettings(string MotorSettingIds)
        {
            return BLHelper.Execute(dataLibrary, "DELETE FROM MotoSett WHERE MotoSettID IN (@Ids)", new Parameters { { "Ids", MotorSettingIds } });
        }

        public DataTable GetMotorSettingByProdID(int ProdID)
        {
            // One product's bands, sorted by lower bound.
            return dataLibrary.GetDataTable("SELECT * FROM MotoSett WHERE ProdID = @ProdID ORDER BY GreaThan", new Parameters { { "ProdID", ProdID } });
        }
    }
}
