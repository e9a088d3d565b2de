/*
 * Serves insurer, customer, policy, claim, float account, task and commission data from one
 * DataLib. Reads are parameterized SELECTs returning a DataTable, a DataSet or the first row.
 * Single-row writes use SaveRow or SaveTable, and one-statement updates and deletes go through
 * BLHelper.Execute, which is true only when a row changed. Writes that span tables go through
 * BLHelper's transaction helpers, which roll back everything on an exception or a false or null
 * result. Table names built into SQL come from constants or enum names, or are checked against
 * DataLib.GetColumns first.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Insurers, cover notes, customers, health products, policies, claims, float accounts, claim
    /// cover letters, tasks and the commission report.
    /// </summary>
    public class CompanyBL
    {
        /// <summary>
        /// Given once by the constructor; every method runs its SQL on this connection and any
        /// transaction open on it.
        /// </summary>
        private DataLib dataLibrary = null;

        public CompanyBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #region Insurance company

        public DataRow GetMasterRow(object primaryKey)
        {
            // FirstRow gives null when no insurer has this key.
            return FirstRow(dataLibrary.GetDataTable("SELECT * FROM InsuMast WHERE InsuID = @ID", new Parameters { { "ID", primaryKey } }));
        }

        /// <summary>
        /// [InsuBran],[Docu] of the insurer.
        /// </summary>
        public DataSet GetDetailData(object primaryKey, int DocuRelaTo)
        {
            // BLHelper.SaveMasterDetail saves each detail table under its TableName and keys Docu
            // rows by RelaID, so these names line up with that save path.
            return dataLibrary.GetDataSet("SELECT * FROM InsuBran WHERE InsuID = @ID; SELECT * FROM Docu WHERE DocuRelaTo = @DocuRelaTo AND RelaID = @ID",
                new Parameters { { "ID", primaryKey }, { "DocuRelaTo", DocuRelaTo } }, "InsuBran", "Docu");
        }

        public bool SaveMasterDetail(DataRow masterRow, DataSet detailData)
        {
            // True when a key came back; a null key rolls back the insurer and all of its detail
            // rows.
            return BLHelper.SaveMasterDetail(dataLibrary, "InsuMast", masterRow, detailData) != null;
        }

        /// <summary>
        /// False for an empty name or one that another insurer has (case and outer spaces aside).
        /// </summary>
        public bool ValidateMasterDetail(DataRow masterDetail)
        {
            // A missing name is DBNull, which Convert.ToString turns into "", so it fails the
            // empty check.
            string name = Convert.ToString(masterDetail["InsuName"]).Trim();
            // With no InsuID, or DBNull, the id is null and "IS NOT NULL" counts every insurer.
            // With an id, the insurer's own row is excluded, so re-saving "Acme General" as
            // insurer 5 ignores row 5 but is refused if another row holds " acme general".
            object id = masterDetail.Table.Columns.Contains("InsuID") ? masterDetail["InsuID"] : null;
            return name != "" && Convert.ToInt32(dataLibrary.GetScalar("SELECT COUNT(*) FROM InsuMast WHERE lower(trim(InsuName)) = lower(@Name) AND InsuID IS NOT @ID",
                new Parameters { { "Name", name }, { "ID", id == DBNull.Value ? null : id } })) == 0;
        }

        #endregion

        #region Cover notes

        /// <summary>
        /// Saves the book (new when coveNoteBookID is 0) and a leaf for each number from startNo to
        /// endNo that it lacks; false when startNo is past endNo.
        /// </summary>
        public bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID)
        {
            if (startNo > endNo)
                return false;
            // This dictionary serves both as the book row and as the SQL parameters for the leaf
            // insert.
            Parameters book = new Parameters { { "CoveNoteBookID", coveNoteBookID }, { "InsuID", insuID }, { "CateID", cateID }, { "StarNo", startNo }, { "EndNo", endNo }, { "RetuOn", RetuOn } };
            return BLHelper.InTransaction(dataLibrary, () =>
            {
                // The key SaveRow returns replaces the 0 of a new book, so the leaf insert links
                // leaves to the real book id.
                book["CoveNoteBookID"] = dataLibrary.SaveRow("CoveNoteBook", BLHelper.ToRow(book));
                // The recursive CTE yields every number from StarNo to EndNo. NOT IN skips numbers
                // the book already has, so widening a book from 1–50 to 1–60 inserts only 51–60,
                // and leaves outside the new range are kept.
                dataLibrary.ExecuteNonQuery("WITH RECURSIVE Leaf(No) AS (SELECT @StarNo UNION ALL SELECT No + 1 FROM Leaf WHERE No < @EndNo) "
                    + "INSERT INTO CoveNote (CoveNoteBookID, CoveNoteNo) SELECT @CoveNoteBookID, No FROM Leaf "
                    + "WHERE No NOT IN (SELECT CoveNoteNo FROM CoveNote WHERE CoveNoteBookID = @CoveNoteBookID)", book);
                // A null key makes this false, so InTransaction rolls back the book and its
                // leaves.
                return book["CoveNoteBookID"] != null;
            });
        }

        public bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails)
        {
            // Only the set's first table is saved.
            return dataLibrary.SaveTable("CoveNote", dsCoverNoteDetails.Tables[0]) > 0;
        }

        /// <summary>
        /// The book's leaves with the number of the policy each went on.
        /// </summary>
        public DataTable GetCovernotePoliDeta(int CovenotebookID)
        {
            // LEFT JOIN keeps leaves not yet used on a policy, with PoliNo null.
            return dataLibrary.GetDataTable("SELECT c.*, p.PoliNo FROM CoveNote c LEFT JOIN PoliMast p ON p.PoliID = c.PoliID WHERE c.CoveNoteBookID = @ID ORDER BY c.CoveNoteNo",
                new Parameters { { "ID", CovenotebookID } });
        }

        #endregion

        #region Customers

        public bool SaveCustomerMast(DataRow PoliRow)
        {
            // True when SaveRow returns a key.
            return dataLibrary.SaveRow("MembMast", PoliRow) != null;
        }

        public bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID)
        {
            // False when no member has this MembID.
            return BLHelper.Execute(dataLibrary, "UPDATE MembMast SET BankName = @BankName, BankBran = @BankBran, BankAcco = @BankAcco, MICRCode = @MICRCode, IFSCCode = @IFSCCode, BankCity = @BankCity WHERE MembID = @MembID",
                new Parameters { { "BankName", bankname }, { "BankBran", bankbrnch }, { "BankAcco", bankAcc }, { "MICRCode", micrcode }, { "IFSCCode", ifsccode }, { "BankCity", city }, { "MembID", membID } });
        }

        /// <summary>
        /// MembID, MembName and the Age in whole years today.
        /// </summary>
        public DataTable GetMemberAge(string MembID)
        {
            // AgeOn("''") passes an empty date, so the age is taken on today's local date: the
            // year difference, less 1 when the birthday's month-day is still to come this year.
            return dataLibrary.GetDataTable("SELECT m.MembID, m.MembName, " + BLHelper.AgeOn("''") + " AS Age FROM MembMast m WHERE m.MembID = @MembID", new Parameters { { "MembID", MembID } });
        }

        public bool SaveLICQuotData(DataTable PoliData)
        {
            return dataLibrary.SaveTable("LICQuot", PoliData) > 0;
        }

        #endregion

        #region Health products

        public DataTable GetHealthInsurerList()
        {
            // Lists only insurers with at least one Individual or Floater product.
            return dataLibrary.GetDataTable("SELECT * FROM InsuMast WHERE InsuID IN (SELECT InsuID FROM ProdMast WHERE " + HealthProduct + ") ORDER BY InsuName");
        }

        public DataTable GetProdListByInsurer(string InsuId)
        {
            return dataLibrary.GetDataTable("SELECT * FROM ProdMast WHERE InsuID = @InsuID AND " + HealthProduct + " ORDER BY ProdName", new Parameters { { "InsuID", InsuId } });
        }

        public DataTable GetProdListByProdID(string ProdID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM ProdMast WHERE ProdID = @ProdID", new Parameters { { "ProdID", ProdID } });
        }

        public DataTable GetZoneListByProdID(string ProdID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM ZoneMast WHERE ProdID = @ProdID ORDER BY ZoneName", new Parameters { { "ProdID", ProdID } });
        }

        /// <summary>
        /// The product's 'Family' discount rows for Num members.
        /// </summary>
        public DataTable GetFamilyDiscount(string ProdID, string Num)
        {
            return GetDiscounts(ProdID, "Family", Num);
        }

        /// <summary>
        /// The product's 'Indi' discount rows for Num insured together.
        /// </summary>
        public DataTable GetIndiDisc(string ProdID, string Num)
        {
            return GetDiscounts(ProdID, "Indi", Num);
        }

        /// <summary>
        /// Individual chart rows for age Num.
        /// </summary>
        public DataTable GetIndiPremium1(string ProdID, string Num)
        {
            // The individual chart is the HealPremRate rows for one adult and no children, newest
            // EffeFrom first.
            return GetIndividualChart(ProdID, "@Num BETWEEN AgeFrom AND AgeTo", Num);
        }

        /// <summary>
        /// Individual chart rows for sum insured Num.
        /// </summary>
        public DataTable GetIndiPremium2(string ProdID, string Num)
        {
            return GetIndividualChart(ProdID, "SumInsu = @Num", Num);
        }

        #endregion

        #region Policies

        public DataRow GetPoliMasterRow(object primaryKey)
        {
            return FirstRow(dataLibrary.GetDataTable("SELECT * FROM PoliMast WHERE PoliID = @ID", new Parameters { { "ID", primaryKey } }));
        }

        public bool SavePoliData(DataRow PoliRow, DataSet detailData)
        {
            return BLHelper.SaveMasterDetail(dataLibrary, "PoliMast", PoliRow, detailData) != null;
        }

        public bool SaveEndoPoliData(DataTable dtEndors)
        {
            return dataLibrary.SaveTable("Endo", dtEndors) > 0;
        }

        /// <summary>
        /// Deletes the policy's rows from Table; false unless Table is a table with a PoliID column.
        /// </summary>
        public bool NLDeleteData(int PoliID, string Table)
        {
            // The table name goes into the SQL only after GetColumns lists a PoliID column for it
            // (in any case); otherwise nothing is run and the result is false.
            return dataLibrary.GetColumns(Table).Contains("PoliID", StringComparer.OrdinalIgnoreCase)
                && BLHelper.Execute(dataLibrary, "DELETE FROM \"" + Table + "\" WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID } });
        }

        public bool NLUpdateRenewal(int PoliID)
        {
            // This and the next two flag updates return false when no policy has this PoliID.
            return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET IsRenewed = 1 WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID } });
        }

        public bool NLHealthReview(int PoliID)
        {
            return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET IsHealRevi = 1 WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID } });
        }

        public bool NLSaveCommission(int PoliID, double CommAmou)
        {
            return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET CommAmou = @CommAmou WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID }, { "CommAmou", CommAmou } });
        }

        /// <summary>
        /// Deletes the rows of the DeleteType's table matching every entry; returns how many.
        /// </summary>
        public int DeleteData(NLDeleteType DeleteType, Parameters parameters)
        {
            // A cast integer outside the enum is refused, so the table name is always one of the
            // NLDeleteType names.
            if (!Enum.IsDefined(typeof(NLDeleteType), DeleteType))
                throw new ArgumentException("Unknown delete type " + DeleteType);
            string table = DeleteType.ToString();
            // WhereEquals refuses keys that are not columns. With no entries it adds no WHERE, and
            // every row of the table is deleted.
            return dataLibrary.ExecuteNonQuery("DELETE FROM " + table + BLHelper.WhereEquals(dataLibrary, table, parameters.Keys), parameters);
        }

        /// <summary>
        /// [policies not renewed: PoliNo, MembName, InsuName, DueDate, GrosPrem by date],
        /// [per month yyyy-MM: PoliCount, TotPrem].
        /// </summary>
        public DataSet GetPremiumCalenderData()
        {
            // Both statements share this FROM and filter, so the list and the monthly totals cover
            // the same unrenewed, non-quote policies.
            const string due = "FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID WHERE p.IsRenewed = 0 AND p.IsQuote = 0";
            // substr keeps the first seven characters, so a PoliEndDate stored as yyyy-MM-dd
            // groups under its yyyy-MM.
            return dataLibrary.GetDataSet("SELECT p.PoliID, p.PoliNo, m.MembName, i.InsuName, p.PoliEndDate AS DueDate, p.GrosPrem " + due + " ORDER BY p.PoliEndDate; "
                + "SELECT substr(p.PoliEndDate, 1, 7) AS Month, COUNT(*) AS PoliCount, SUM(p.GrosPrem) AS TotPrem " + due + " GROUP BY Month ORDER BY Month");
        }

        #endregion

        #region Claims

        /// <summary>
        /// Saves table ClaiMast, then the other tables with its ClaimID; returns the ClaimID.
        /// </summary>
        public int SaveClaimData(DataSet detailData)
        {
            // The set needs a ClaiMast table with at least one row; its first row is the master.
            // SaveMasterDetail skips the ClaiMast table among the details, so it is not saved
            // twice. A null key rolls back and Convert.ToInt32 turns it into 0.
            return Convert.ToInt32(BLHelper.SaveMasterDetail(dataLibrary, "ClaiMast", detailData.Tables["ClaiMast"].Rows[0], detailData));
        }

        /// <summary>
        /// The claim ClaimID of policy primaryKey.
        /// </summary>
        public DataRow GetClaimMasterRow(object primaryKey, int ClaimID)
        {
            // Both ids must match, so a ClaimID under another policy gives null.
            return FirstRow(dataLibrary.GetDataTable("SELECT * FROM ClaiMast WHERE PoliID = @ID AND ClaimID = @ClaimID", new Parameters { { "ID", primaryKey }, { "ClaimID", ClaimID } }));
        }

        public bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr)
        {
            return dataLibrary.SaveRow("ClaiCoveLett", BLHelper.ToRow(new Parameters { { "CCLID", CCLID }, { "Title", title }, { "Subj", Subj }, { "CoveLtr", CoveLtr } })) != null;
        }

        /// <summary>
        /// The letter, or all letters when CCLID is 0.
        /// </summary>
        public DataTable GetClaimCoveLett(int CCLID)
        {
            // When @CCLID is 0 the first test is true for every row, which returns all letters.
            return dataLibrary.GetDataTable("SELECT * FROM ClaiCoveLett WHERE @CCLID = 0 OR CCLID = @CCLID ORDER BY CCLID", new Parameters { { "CCLID", CCLID } });
        }

        public bool DeleteClaimCoveLett(int CCLID)
        {
            return BLHelper.Execute(dataLibrary, "DELETE FROM ClaiCoveLett WHERE CCLID = @CCLID", new Parameters { { "CCLID", CCLID } });
        }

        #endregion

        #region Float accounts

        public bool SaveFloatAccountMast(DataTable dtFloatAccDeta)
        {
            return dataLibrary.SaveTable("FloaAccoMast", dtFloatAccDeta) > 0;
        }

        /// <summary>
        /// The account (all when FloaAccoID is 0) with Balance = OpenBala + credits - debits.
        /// </summary>
        public DataTable GetFloatAccountMast(int FloaAccoID)
        {
            // A 'Cr' transaction adds and any other TranType subtracts. IFNULL keeps an account
            // with no transactions at its opening balance: opening 1000, Cr 500 and Dr 200 give
            // 1300.
            return dataLibrary.GetDataTable("SELECT f.*, i.InsuName, IFNULL(f.OpenBala, 0) + IFNULL((SELECT SUM(CASE WHEN t.TranType = 'Cr' THEN t.TranAmou ELSE -t.TranAmou END) "
                + "FROM FloaAccoTran t WHERE t.FloaAccoID = f.FloaAccoID), 0) AS Balance FROM FloaAccoMast f LEFT JOIN InsuMast i ON i.InsuID = f.InsuID "
                + "WHERE @ID = 0 OR f.FloaAccoID = @ID ORDER BY f.FloaAccoID", new Parameters { { "ID", FloaAccoID } });
        }

        /// <summary>
        /// Deletes the account with its transactions.
        /// </summary>
        public bool DeleteFloatAccountMast(int FloaAccoID)
        {
            // The transactions are deleted first, and deleting none still counts as success. If
            // the account itself is missing, the result is false and that deletion is rolled back
            // too.
            return BLHelper.DeleteWithDetails(dataLibrary, "FloaAccoMast", "FloaAccoTran", "FloaAccoID", FloaAccoID);
        }

        public bool SaveFloatAccountTran(DataTable dtFloatAccDeta)
        {
            return dataLibrary.SaveTable("FloaAccoTran", dtFloatAccDeta) > 0;
        }

        public bool DeleteFloatAccountTran(int TranID)
        {
            return BLHelper.Execute(dataLibrary, "DELETE FROM FloaAccoTran WHERE TranID = @TranID", new Parameters { { "TranID", TranID } });
        }

        #endregion

        #region Tasks

        public bool SaveTaskType(DataSet ds)
        {
            // This and the next two saves write only the set's first table.
            return dataLibrary.SaveTable("TaskType", ds.Tables[0]) > 0;
        }

        public bool SaveTaskStatus(DataSet ds)
        {
            return dataLibrary.SaveTable("TaskStat", ds.Tables[0]) > 0;
        }

        public bool SaveTaskFollowUpData(DataSet ds)
        {
            return dataLibrary.SaveTable("TaskFollUp", ds.Tables[0]) > 0;
        }

        public bool DeleteTaskFollowUpEntry(Int32 FID)
        {
            return BLHelper.Execute(dataLibrary, "DELETE FROM TaskFollUp WHERE FID = @ID", new Parameters { { "ID", FID } });
        }

        public bool DeleteTaskTypeEntry(Int32 TID)
        {
            return BLHelper.Execute(dataLibrary, "DELETE FROM TaskType WHERE TaskTypeID = @ID", new Parameters { { "ID", TID } });
        }

        public bool DeleteTaskStatusEntry(Int32 TID)
        {
            return BLHelper.Execute(dataLibrary, "DELETE FROM TaskStat WHERE TaskStatID = @ID", new Parameters { { "ID", TID } });
        }

        /// <summary>
        /// [the task's follow-ups with type and status names],[its Docu rows].
        /// </summary>
        public DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo)
        {
            // Follow-ups come in FollUpDate order, with type and status names through LEFT JOINs
            // so rows without them stay.
            return dataLibrary.GetDataSet("SELECT f.*, t.TaskTypeName, s.TaskStatName FROM TaskFollUp f LEFT JOIN TaskType t ON t.TaskTypeID = f.TaskTypeID "
                + "LEFT JOIN TaskStat s ON s.TaskStatID = f.TaskStatID WHERE f.TaskID = @ID ORDER BY f.FollUpDate; "
                + "SELECT * FROM Docu WHERE DocuRelaTo = @DocuRelaTo AND RelaID = @ID", new Parameters { { "ID", primaryKey }, { "DocuRelaTo", DocuRelaTo } }, "TaskFollUp", "Docu");
        }

        #endregion

        #region Commission report

        /// <summary>
        /// [a page of policies with the commission due on them],[TotalRows]. reportType 'Received'
        /// keeps those with a commission amount, 'Pending' those without; WhereClause is the
        /// caller's SQL over the result columns, ANDed in when not empty.
        /// </summary>
        public DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType)
        {
            // The only names allowed after ORDER BY.
            string[] columns = { "PoliID", "PoliNo", "InsuName", "AgenName", "NetPrem", "CommPerc", "CommDue", "CommAmou" };
            // The outer SELECT over the subquery lets the filters name result columns such as
            // CommDue. WHERE 1 = 1 lets each optional filter begin with AND. CommDue is NetPrem
            // times the matching rate over 100: 10000 at 12.5 gives 1250, and no rate gives 0. Any
            // other reportType adds no filter.
            string policies = "SELECT * FROM (SELECT p.PoliID, p.PoliNo, i.InsuName, a.AgenName, p.NetPrem, c.CommPerc, p.NetPrem * IFNULL(c.CommPerc, 0) / 100 AS CommDue, p.CommAmou "
                + "FROM PoliMast p LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN AgenMast a ON a.AgenID = p.AgenID "
                + "LEFT JOIN CommRate c ON c.InsuID = p.InsuID AND c.AgenID = p.AgenID AND c.ProdID = p.ProdID WHERE p.IsQuote = 0) WHERE 1 = 1"
                + (reportType == "Received" ? " AND CommAmou > 0" : reportType == "Pending" ? " AND IFNULL(CommAmou, 0) = 0" : "")
                + (string.IsNullOrWhiteSpace(WhereClause) ? "" : " AND (" + WhereClause + ")");
            // A SortBy outside the list falls back to PoliID.
            string sortBy = columns.Contains(SortBy) ? SortBy : "PoliID";
            // Anything but DESC, in any case, sorts ascending.
            string sortOrder = string.Equals(SortOrder, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            // Page 3 of size 20 skips 40 rows, and page 1 skips none. The count wraps the same
            // filtered query without LIMIT, so TotalRows covers every page.
            return dataLibrary.GetDataSet(policies + " ORDER BY " + sortBy + " " + sortOrder + " LIMIT @PageSize OFFSET @Skip; SELECT COUNT(*) AS TotalRows FROM (" + policies + ")",
                new Parameters { { "PageSize", PageSize }, { "Skip", (PageNo - 1) * PageSize } });
        }

        #endregion

        /// <summary>
        /// Health products are those whose PageType is Individual or Floater, for both the insurer
        /// and product lists.
        /// </summary>
        private const string HealthProduct = "PageType IN ('Individual', 'Floater')";

        private static DataRow FirstRow(DataTable table)
        {
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        private DataTable GetDiscounts(string ProdID, string DiscType, string Num)
        {
            return dataLibrary.GetDataTable("SELECT * FROM ProdDisc WHERE ProdID = @ProdID AND DiscType = @DiscType AND DiscKey = @Num",
                new Parameters { { "ProdID", ProdID }, { "DiscType", DiscType }, { "Num", Num } });
        }

        private DataTable GetIndividualChart(string ProdID, string condition, string Num)
        {
            return dataLibrary.GetDataTable("SELECT * FROM HealPremRate WHERE ProdID = @ProdID AND AdulMemb = 1 AND ChilMemb = 0 AND " + condition + " ORDER BY EffeFrom DESC",
                new Parameters { { "ProdID", ProdID }, { "Num", Num } });
        }
    }
}
