/*
 * Declares reads and saves for master rows with their detail tables, policies and their members,
 * claims, cover-note books, float accounts, task follow-ups, claim cover letters, the premium
 * calendar and commission reports. Most writes answer bool; SaveClaimData answers the new claim's
 * ID and DeleteData the number of rows removed.
 */
using System;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface ICompanyBridge
    {
        /// <summary>
        /// DocuRelaTo picks which Docu rows come back; tables are read by name, e.g. InsuBran and
        /// Docu for relation 1.
        /// </summary>
        DataSet GetDetailData(object primaryKey, int DocuRelaTo);
        /// <summary>
        /// Answers null when no master row has the key.
        /// </summary>
        DataRow GetMasterRow(object primaryKey);
        bool SaveMasterDetail(DataRow masterRow, DataSet detailData);
        /// <summary>
        /// Fails when endNo is below startNo, or when coveNoteBookID is not 0 and names no book; 0
        /// opens a new book, and widening an existing book adds only the leaves it lacks.
        /// </summary>
        bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID);
        bool SaveCustomerMast(DataRow PoliRow);
        DataTable GetHealthInsurerList();
        DataTable GetProdListByInsurer(string InsuId);
        /// <summary>
        /// False for a blank name, or for one that matches a stored name once trimmed and compared
        /// without case.
        /// </summary>
        bool ValidateMasterDetail(DataRow masterDetail);
        DataTable GetProdListByProdID(string ProdID);
        DataTable GetZoneListByProdID(string ProdID);
        DataTable GetFamilyDiscount(string ProdID, string Num);
        DataTable GetIndiPremium1(string ProdID, string Num);
        DataTable GetIndiPremium2(string ProdID, string Num);
        DataTable GetIndiDisc(string ProdID, string Num);
        DataTable GetMemberAge(string MembID);
        DataRow GetPoliMasterRow(object primaryKey);
        DataRow GetClaimMasterRow(object primaryKey, int ClaimID);
        bool SavePoliData(DataRow PoliRow, DataSet detailData);
        bool SaveEndoPoliData(DataTable dtEndors);
        int SaveClaimData(DataSet detailData);
        bool NLDeleteData(int PoliID, string Table);
        bool NLUpdateRenewal(int PoliID);
        bool NLHealthReview(int PoliID);
        /// <summary>
        /// Each parameter key must be a column name; any other key throws ArgumentException.
        /// </summary>
        int DeleteData(NLDeleteType DeleteType, Parameters parameters);
        bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails);
        DataTable GetCovernotePoliDeta(int CovenotebookID);
        DataSet GetPremiumCalenderData();
        bool SaveFloatAccountMast(DataTable dtFloatAccDeta);
        bool NLSaveCommission(int PoliID, double CommAmou);
        DataTable GetFloatAccountMast(int FloaAccoID);
        bool DeleteFloatAccountMast(int FloaAccoID);
        bool SaveFloatAccountTran(DataTable dtFloatAccDeta);
        bool DeleteFloatAccountTran(int TranID);
        bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID);
        bool SaveLICQuotData(DataTable PoliData);
        bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr);
        DataTable GetClaimCoveLett(int CCLID);
        bool DeleteClaimCoveLett(int CCLID);
        bool SaveTaskType(DataSet ds);
        bool SaveTaskStatus(DataSet ds);
        bool SaveTaskFollowUpData(DataSet ds);
        bool DeleteTaskFollowUpEntry(Int32 FID);
        DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo);
        DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType);
        bool DeleteTaskTypeEntry(Int32 TID);
        bool DeleteTaskStatusEntry(Int32 TID);
    }
}
