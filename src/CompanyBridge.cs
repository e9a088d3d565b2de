/*
 * Acts as the pass-through from the interface layer to CompanyBL for company master-detail
 * records, policies, claims, cover notes, float accounts, claim cover letters, task tracking and
 * commission reporting. Every method follows one pattern: it creates a new CompanyBL over the
 * DataLib supplied to the constructor, calls the CompanyBL method of the same name with the same
 * arguments in the same order, and returns the result. A CompanyBL lives for only one call, so
 * nothing but the DataLib reference is shared between calls, and no method here requires another
 * to have run first. Exceptions raised in CompanyBL reach the caller unchanged.
 */
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    using System;
    using System.Data;

    using Bralerio.AppServices.IBridge.VMGold.NL;
    using Bralerio.AppServices.BusinessLogic.VMGold.NL;
    using Bralerio.Shared.DataAccess;
    using Bralerio.Shared.VMGold.NL;

    public class CompanyBridge : ICompanyBridge
    {
        #region Data Members

        /// <summary>
        /// Held for the life of the bridge and passed to each CompanyBL. The constructor accepts
        /// whatever it is given, including null, without checking.
        /// </summary>
        private DataLib dataLibrary = null;

        #endregion

        public CompanyBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #region ICompanyBridge Members

        /// <summary>
        /// primaryKey is typed object, so the bridge imposes no key type. CompanyBL receives the
        /// key exactly as passed, together with DocuRelaTo.
        /// </summary>
        public DataSet GetDetailData(object primaryKey, int DocuRelaTo)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetDetailData(primaryKey, DocuRelaTo);
            }
            catch
            {
                // The bare throw rethrows with the original stack trace, so the try block changes
                // nothing about what the caller sees.
                throw;
            }
        }

        /// <summary>
        /// Returns a single DataRow for the given key, exactly as CompanyBL produces it.
        /// </summary>
        public DataRow GetMasterRow(object primaryKey)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetMasterRow(primaryKey);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The master row and its detail DataSet go to CompanyBL together in one call, so both
        /// arrive as the caller built them. The bool result comes from CompanyBL.
        /// </summary>
        public bool SaveMasterDetail(DataRow masterRow, DataSet detailData)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveMasterDetail(masterRow, detailData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All six ints are forwarded by position and share one type, so a call that swaps startNo
        /// and endNo still compiles. Argument order must therefore match the signature.
        /// </summary>
        public bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveCoverNote(startNo, endNo, insuID, cateID, RetuOn, coveNoteBookID);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// This method and those after it sit outside the ICompanyBridge region, but they follow
        /// the same create, call and return pattern.
        /// </summary>
        public bool SaveCustomerMast(DataRow PoliRow)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveCustomerMast(PoliRow);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no arguments. Each call goes to a newly created CompanyBL, and the bridge caches
        /// nothing.
        /// </summary>
        public DataTable GetHealthInsurerList()
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetHealthInsurerList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// InsuId arrives as a string and is forwarded as a string. No numeric parsing happens
        /// here.
        /// </summary>
        public DataTable GetProdListByInsurer(string InsuId)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetProdListByInsurer(InsuId);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Only forwards the row. CompanyBL decides whether invalid data shows up as false or as an
        /// exception.
        /// </summary>
        public bool ValidateMasterDetail(DataRow masterDetail)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.ValidateMasterDetail(masterDetail);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both product lookups take ProdID as a string and forward it unchanged.
        /// </summary>
        public DataTable GetProdListByProdID(string ProdID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetProdListByProdID(ProdID);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetZoneListByProdID(string ProdID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetZoneListByProdID(ProdID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This lookup and the three premium and discount lookups after it take the same ProdID and
        /// Num string pair and forward it unchanged.
        /// </summary>
        public DataTable GetFamilyDiscount(string ProdID, string Num)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetFamilyDiscount(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetIndiPremium1(string ProdID, string Num)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetIndiPremium1(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetIndiPremium2(string ProdID, string Num)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetIndiPremium2(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetIndiDisc(string ProdID, string Num)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetIndiDisc(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// MembID stays a string on its way to CompanyBL.
        /// </summary>
        public DataTable GetMemberAge(string MembID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetMemberAge(MembID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same object-keyed pattern as GetMasterRow but is routed to
        /// CompanyBL.GetPoliMasterRow.
        /// </summary>
        public DataRow GetPoliMasterRow(object primaryKey)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetPoliMasterRow(primaryKey);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes ClaimID alongside the object key, and both go to CompanyBL together.
        /// </summary>
        public DataRow GetClaimMasterRow(object primaryKey, int ClaimID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetClaimMasterRow(primaryKey, ClaimID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// As in SaveMasterDetail, the policy row and the detail DataSet travel in a single call.
        /// </summary>
        public bool SavePoliData(DataRow PoliRow, DataSet detailData)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SavePoliData(PoliRow, detailData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Endorsements arrive as one DataTable and are handed to CompanyBL in a single call.
        /// </summary>
        public bool SaveEndoPoliData(DataTable dtEndors)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveEndoPoliData(dtEndors);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns an int rather than a bool. The value is whatever CompanyBL.SaveClaimData
        /// returns, passed back unchanged.
        /// </summary>
        public int SaveClaimData(DataSet detailData)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveClaimData(detailData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PoliID and the Table name travel together to CompanyBL.NLDeleteData, and the bool result
        /// is returned as is.
        /// </summary>
        public bool NLDeleteData(int PoliID, string Table)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.NLDeleteData(PoliID, Table);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NLUpdateRenewal and NLHealthReview each take only a PoliID and return CompanyBL's bool
        /// unchanged.
        /// </summary>
        public bool NLUpdateRenewal(int PoliID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.NLUpdateRenewal(PoliID);
            }
            catch
            {
                throw;
            }
        }

        public bool NLHealthReview(int PoliID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.NLHealthReview(PoliID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The NLDeleteType value and the Parameters object go on together, and the int result
        /// comes straight from CompanyBL.
        /// </summary>
        public int DeleteData(NLDeleteType DeleteType, Parameters parameters)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteData(DeleteType, parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The cover-note DataSet is passed by reference, so any edits CompanyBL makes to it are
        /// seen by the caller.
        /// </summary>
        public bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveCoverNoteDeta(dsCoverNoteDetails);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetCovernotePoliDeta(int CovenotebookID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetCovernotePoliDeta(CovenotebookID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameterless, like GetHealthInsurerList. Each call is answered by a fresh CompanyBL.
        /// </summary>
        public DataSet GetPremiumCalenderData()
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetPremiumCalenderData();
            }
            catch
            {
                throw;
            }
        }

        public bool SaveFloatAccountMast(DataTable dtFloatAccDeta)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveFloatAccountMast(dtFloatAccDeta);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CommAmou is a double, so the amount reaches CompanyBL as the same floating-point value
        /// the caller computed.
        /// </summary>
        public bool NLSaveCommission(int PoliID, double CommAmou)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.NLSaveCommission(PoliID, CommAmou);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This Get and the Delete below both key the float account by the same int FloaAccoID.
        /// </summary>
        public DataTable GetFloatAccountMast(int FloaAccoID)
        {
            CompanyBL company = null;
            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetFloatAccountMast(FloaAccoID);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteFloatAccountMast(int FloaAccoID)
        {
            CompanyBL company = null;
            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteFloatAccountMast(FloaAccoID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Transactions are saved as a DataTable, while DeleteFloatAccountTran below removes them
        /// by a single TranID.
        /// </summary>
        public bool SaveFloatAccountTran(DataTable dtFloatAccDeta)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveFloatAccountTran(dtFloatAccDeta);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteFloatAccountTran(int TranID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteFloatAccountTran(TranID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Seven values go on by position. The six bank fields are all strings, so a swapped
        /// argument such as micrcode for ifsccode compiles and is forwarded as is.
        /// </summary>
        public bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.NLSaveBankDetails(bankname, bankbrnch, bankAcc, micrcode, ifsccode, city, membID);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveLICQuotData(DataTable PoliData)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveLICQuotData(PoliData);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// CCLID identifies the cover letter in this save and in the Get and Delete below. The
        /// three strings follow it unchanged.
        /// </summary>
        public bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveClaimCoveLett(CCLID, title, Subj, CoveLtr);
            }
            catch
            {
                throw;
            }
        }


        public DataTable GetClaimCoveLett(int CCLID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetClaimCoveLett(CCLID);
            }
            catch
            {
                throw;
            }
        }


        public bool DeleteClaimCoveLett(int CCLID)
        {


            CompanyBL company = null;
            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteClaimCoveLett(CCLID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Task types, statuses and follow-ups are each saved from a DataSet and deleted by a
        /// single Int32 key in the matching Delete method.
        /// </summary>
        public bool SaveTaskType(DataSet ds)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveTaskType(ds);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveTaskStatus(DataSet ds)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveTaskStatus(ds);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveTaskFollowUpData(DataSet ds)
        {

            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.SaveTaskFollowUpData(ds);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteTaskFollowUpEntry(Int32 FID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteTaskFollowUpEntry(FID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same object key and DocuRelaTo pair as GetDetailData but calls the task
        /// follow-up variant in CompanyBL.
        /// </summary>
        public DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetTaskFollowUpDocDetailData(primaryKey, DocuRelaTo);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Paging, sort and filter values, including the WhereClause string, are forwarded as
        /// given. The bridge checks none of them, so any defaults or limits come from CompanyBL.
        /// </summary>
        public DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.GetCommPoliciesData(PageNo, PageSize, SortBy, SortOrder, WhereClause, reportType);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// TID is an Int32, the same type as int, and goes straight to
        /// CompanyBL.DeleteTaskTypeEntry.
        /// </summary>
        public bool DeleteTaskTypeEntry(Int32 TID)
        {
        CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteTaskTypeEntry(TID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same parameter name, TID, as DeleteTaskTypeEntry but targets task statuses
        /// through a different CompanyBL method.
        /// </summary>
        public bool DeleteTaskStatusEntry(Int32 TID)
        {
            CompanyBL company = null;

            try
            {
                company = new CompanyBL(dataLibrary);
                return company.DeleteTaskStatusEntry(TID);
            }
            catch
            {
                throw;
            }
        }
    }
}
