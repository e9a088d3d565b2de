/*
 * Reads TPAMast, SurvMast and TPACont rows and saves or deletes TPACont rows, all through the one
 * DataLib given to the constructor, so its commands join any transaction the caller opens on that
 * DataLib. Each read binds its ID as a parameter and answers an empty table when nothing matches.
 * The two writes report a row that was not found as Success false rather than throwing.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Third-party administrators (TPAMast), their contacts (TPACont) and surveyors (SurvMast).
    /// </summary>
    public class TPABL
    {
        private DataLib dataLibrary = null;

        public TPABL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataTable GetTPAMast()
        {
            // No parameters: every row, ordered by TPAName.
            return dataLibrary.GetDataTable("SELECT * FROM TPAMast ORDER BY TPAName");
        }

        public DataTable GetTPAMastByTpaID(int TpaID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM TPAMast WHERE TPAID = @TpaID", new Parameters { { "TpaID", TpaID } });
        }

        public DataTable GetSurvMastBySurvID(int SurvID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM SurvMast WHERE SurvID = @SurvID", new Parameters { { "SurvID", SurvID } });
        }

        public DataTable GetTPAContant(int TPAContID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM TPACont WHERE TPAContID = @TPAContID", new Parameters { { "TPAContID", TPAContID } });
        }

        /// <summary>
        /// Saves the entries as TPACont columns; answers {"Success": true, "TPAContID": id}.
        /// </summary>
        public Dictionary<string, object> SaveTPAContant(Dictionary<string, object> inputPara)
        {
            // A TPAContID that is absent, empty or 0 inserts and yields the new rowid; any other
            // ID updates that row. Example: TPAContID 42 with no such row yields null, so Success
            // is false.
            object id = dataLibrary.SaveRow("TPACont", BLHelper.ToRow(inputPara));
            return new Dictionary<string, object> { { "Success", id != null }, { "TPAContID", id } };
        }

        /// <summary>
        /// Deletes the contact named by "TPAContID"; answers {"Success": bool}.
        /// </summary>
        public Dictionary<string, object> DeleteTPAContant(Dictionary<string, string> inputPara)
        {
            // A missing "TPAContID" entry makes the dictionary indexer throw KeyNotFoundException
            // before any SQL runs.
            int count = dataLibrary.ExecuteNonQuery("DELETE FROM TPACont WHERE TPAContID = @TPAContID", new Parameters { { "TPAContID", inputPara["TPAContID"] } });
            // No matching row deletes 0 rows, so Success is false.
            return new Dictionary<string, object> { { "Success", count > 0 } };
        }
    }
}
