using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Motor policies and rating, add-ons, claims, masters, cover notes, quotes, renewals, reports
    /// and the policy register. Quotes are PoliMast rows with IsQuote 1.
    /// </summary>
    public class MotorPolicyBL
    {
        private DataLib dataLibrary = null;

        public MotorPolicyBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #region Motor policy

        public bool SaveMotorPolicyData(DataRow masterRow)
        {
            return dataLibrary.SaveRow("PoliMast", masterRow) != null;
        }

        /// <summary>
        /// The policy's MotoPoli row, and its PoliPremLoadDisc and PoliAddOn rows replaced by the
        /// dataset's tables of those names.
        /// </summary>
        public bool SaveMOtorPolicyDetails(DataRow datarow, DataSet dataset, int PolicyId)
        {
            return BLHelper.InTransaction(dataLibrary, () => SaveMotorDetails(datarow, PolicyId, dataset.Tables["PoliPremLoadDisc"], dataset.Tables["PoliAddOn"]));
        }

        /// <summary>
        /// [PoliMast],[MotoPoli],[PoliPremLoadDisc],[PoliAddOn].
        /// </summary>
        public DataSet GetMotorPolicy(int PolicyId)
        {
            return dataLibrary.GetDataSet("SELECT * FROM PoliMast WHERE PoliID = @PoliID; SELECT * FROM MotoPoli WHERE PoliID = @PoliID; "
                + "SELECT * FROM PoliPremLoadDisc WHERE PoliID = @PoliID; SELECT * FROM PoliAddOn WHERE PoliID = @PoliID",
                new Parameters { { "PoliID", PolicyId } }, "PoliMast", "MotoPoli", "PoliPremLoadDisc", "PoliAddOn");
        }

        /// <summary>
        /// [Policy],[Vehicle],[LoadDisc],[AddOns],[ServTax in force on RiskDate].
        /// </summary>
        public DataSet GetMotorRelatedDetails(int PolicyId, string RiskDate)
        {
            return Report(PolicyId, new Parameters { { "RiskDate", RiskDate } }, "Policy", "Vehicle", "LoadDisc", "AddOns", "ServTax");
        }

        public DataSet GetMotorPolicyForMobile(int PolicyId)
        {
            return dataLibrary.GetDataSet("SELECT p.PoliNo, m.MembName, i.InsuName, pr.ProdName, mp.RegiNo, v.Make, v.Model, p.PoliStarDate, p.PoliEndDate, mp.IDV, p.GrosPrem "
                + BLHelper.PolicyJoins + "LEFT JOIN MotoPoli mp ON mp.PoliID = p.PoliID LEFT JOIN VehiMast v ON v.VehiID = mp.VehiID WHERE p.PoliID = @PoliID",
                new Parameters { { "PoliID", PolicyId } }, "Policy");
        }

        public object GetVehiTypeIDByPoliID(int PoliID)
        {
            return dataLibrary.GetScalar("SELECT VehiTypeID FROM MotoPoli WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID } });
        }

        public DataTable GetSeatCapAndFuelType(int VehiID)
        {
            return dataLibrary.GetDataTable("SELECT VehiID, SeatCapa, FuelType FROM VehiMast WHERE VehiID = @VehiID", new Parameters { { "VehiID", VehiID } });
        }

        /// <summary>
        /// Deletes the policy and every row of any table that carries its PoliID.
        /// </summary>
        public bool DeleteNonLifePolicyByPoliID(int PolicyId)
        {
            Parameters policy = new Parameters { { "PoliID", PolicyId } };
            return BLHelper.InTransaction(dataLibrary, () =>
            {
                foreach (DataRow table in dataLibrary.GetDataTable("SELECT t.name FROM sqlite_master t, pragma_table_info(t.name) c WHERE t.type = 'table' AND c.name = 'PoliID' AND t.name <> 'PoliMast'").Rows)
                    dataLibrary.ExecuteNonQuery("DELETE FROM " + table["name"] + " WHERE PoliID = @PoliID", policy);
                return BLHelper.Execute(dataLibrary, "DELETE FROM PoliMast WHERE PoliID = @PoliID", policy);
            });
        }

        /// <summary>
        /// The policy of a product with no form of its own, with product and insurer names.
        /// </summary>
        public DataTable getUnPolicyMasterRow(object PoliID, object ProdID)
        {
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.PoliID = @PoliID AND p.ProdID = @ProdID", new Parameters { { "PoliID", PoliID }, { "ProdID", ProdID } });
        }

        public bool SaveUNPolicyDetail(DataRow masterRow, DataSet detailData)
        {
            return BLHelper.SaveMasterDetail(dataLibrary, "PoliMast", masterRow, detailData) != null;
        }

        #endregion

        #region Motor rating

        /// <summary>
        /// [ODRate],[TPRate] of the vehicle type.
        /// </summary>
        public DataSet GetPremiumScheduleODLP(string VehiTypeID)
        {
            return dataLibrary.GetDataSet("SELECT * FROM ODRate WHERE VehiTypeID = @VehiTypeID ORDER BY Zone, CCFrom, AgeFrom; SELECT * FROM TPRate WHERE VehiTypeID = @VehiTypeID ORDER BY CCFrom",
                new Parameters { { "VehiTypeID", VehiTypeID } }, "ODRate", "TPRate");
        }

        public IDataReader GetRatesByLoadDesc(int LoadDiscID)
        {
            return dataLibrary.GetDataReader("SELECT r.*, l.LoadDiscName, l.IsLoad FROM LoadDiscRate r JOIN LoadDiscMast l ON l.LoadDiscID = r.LoadDiscID WHERE r.LoadDiscID = @LoadDiscID",
                new Parameters { { "LoadDiscID", LoadDiscID } });
        }

        public DataTable GetVoluntaryDeductible(string VehiTypeID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM VoluDeduMast WHERE VehiTypeID = @VehiTypeID ORDER BY DeduAmou", new Parameters { { "VehiTypeID", VehiTypeID } });
        }

        public object GetVoulDiscPercByVehiTypeAndAmount(string VehiTypeID, int DeduAmou)
        {
            return dataLibrary.GetScalar("SELECT DiscPerc FROM VoluDeduMast WHERE VehiTypeID = @VehiTypeID AND DeduAmou = @DeduAmou",
                new Parameters { { "VehiTypeID", VehiTypeID }, { "DeduAmou", DeduAmou } });
        }

        /// <summary>
        /// The service tax in force today.
        /// </summary>
        public DataTable GetServiceTax()
        {
            return dataLibrary.GetDataTable("SELECT * FROM ServTaxMast WHERE EffeFrom <= date('now', 'localtime') ORDER BY EffeFrom DESC LIMIT 1");
        }

        public object GetDepreciaterateByVehiAge(decimal VehicleAge)
        {
            return dataLibrary.GetScalar("SELECT DeprPerc FROM DepreRate WHERE @Age BETWEEN AgeFrom AND AgeTo ORDER BY AgeFrom LIMIT 1", new Parameters { { "Age", (double)VehicleAge } });
        }

        /// <summary>
        /// [the ODRate row for the type, zone, CC band and age band],[the TPRate row for the type
        /// and CC band], each the one in force on StartDate; at a band boundary the lower band.
        /// </summary>
        public DataSet GetBasicODPremium(decimal VehicleAge, string VehiTypeID, string Zone, string CC, string StartDate)
        {
            return dataLibrary.GetDataSet("SELECT * FROM ODRate WHERE VehiTypeID = @VehiTypeID AND Zone = @Zone AND @CC BETWEEN CCFrom AND CCTo AND @Age BETWEEN AgeFrom AND AgeTo "
                + "AND EffeFrom <= @StartDate ORDER BY EffeFrom DESC, AgeFrom LIMIT 1; "
                + "SELECT * FROM TPRate WHERE VehiTypeID = @VehiTypeID AND @CC BETWEEN CCFrom AND CCTo AND EffeFrom <= @StartDate ORDER BY EffeFrom DESC LIMIT 1",
                new Parameters { { "Age", (double)VehicleAge }, { "VehiTypeID", VehiTypeID }, { "Zone", Zone }, { "CC", CC }, { "StartDate", StartDate } }, "ODRate", "TPRate");
        }

        public DataTable GetNCBMast()
        {
            return dataLibrary.GetDataTable("SELECT * FROM NCBMast ORDER BY ClaiFreeYear");
        }

        #endregion

        #region Add-ons

        public DataTable GetAddOnByVehiTypeAndProdID(int ProdID, int VehiTypeID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM AddOnMast WHERE ProdID = @ProdID AND VehiTypeID = @VehiTypeID ORDER BY AddOnName",
                new Parameters { { "ProdID", ProdID }, { "VehiTypeID", VehiTypeID } });
        }

        public DataTable GetAddOnRateByVehiAgeAndAddOnID(int AddOnID, int VehiAge)
        {
            return dataLibrary.GetDataTable("SELECT * FROM AddOnRate WHERE AddOnID = @AddOnID AND @VehiAge BETWEEN AgeFrom AND AgeTo",
                new Parameters { { "AddOnID", AddOnID }, { "VehiAge", VehiAge } });
        }

        public DataTable GetAddonRateBySegVehiAge(int AddOnID, string Segment, int VehiAge)
        {
            return dataLibrary.GetDataTable("SELECT * FROM AddOnRate WHERE AddOnID = @AddOnID AND Segment = @Segment AND @VehiAge BETWEEN AgeFrom AND AgeTo",
                new Parameters { { "AddOnID", AddOnID }, { "Segment", Segment }, { "VehiAge", VehiAge } });
        }

        /// <summary>
        /// Saves the dataset's AddOnMast row under AddOnID (new when 0) and its AddOnRate rows.
        /// </summary>
        public bool SaveAddOnDetails(int AddOnID, DataSet dsAddOnDeta)
        {
            DataRow addOn = dsAddOnDeta.Tables["AddOnMast"].Rows[0];
            BLHelper.SetValue(addOn, "AddOnID", AddOnID);
            return BLHelper.SaveMasterDetail(dataLibrary, "AddOnMast", addOn, dsAddOnDeta) != null;
        }

        /// <summary>
        /// Deletes the add-on with its rates.
        /// </summary>
        public bool DeleteMotorAddOnByAddOnID(int AddOnID)
        {
            return BLHelper.DeleteWithDetails(dataLibrary, "AddOnMast", "AddOnRate", "AddOnID", AddOnID);
        }

        /// <summary>
        /// The insurer's add-ons for the vehicle type with their rate for the segment and age.
        /// </summary>
        public DataSet GetAddonsByInsuAndVehiType(int InsuID, int VehiTypeID, int VehiAge, string Segment)
        {
            DataSet addOns = new DataSet();
            addOns.Tables.Add(GetAddOns(0, InsuID, VehiTypeID, Segment, VehiAge));
            return addOns;
        }

        /// <summary>
        /// The insurer's add-ons for the vehicle type with their rate for the segment and age, and
        /// IsSaved 1 where the policy has them.
        /// </summary>
        public DataTable GetSavedAddOns(int PoliID, int InsuID, int VehiTypeID, int Segment, int VehiAge)
        {
            return GetAddOns(PoliID, InsuID, VehiTypeID, Segment, VehiAge);
        }

        private DataTable GetAddOns(int PoliID, int InsuID, int VehiTypeID, object Segment, int VehiAge)
        {
            return dataLibrary.GetDataTable("SELECT a.*, r.Rate, pa.PoliAddOnID IS NOT NULL AS IsSaved FROM AddOnMast a "
                + "LEFT JOIN AddOnRate r ON r.AddOnID = a.AddOnID AND r.Segment = @Segment AND @VehiAge BETWEEN r.AgeFrom AND r.AgeTo "
                + "LEFT JOIN PoliAddOn pa ON pa.AddOnID = a.AddOnID AND pa.PoliID = @PoliID WHERE a.InsuID = @InsuID AND a.VehiTypeID = @VehiTypeID ORDER BY a.AddOnName",
                new Parameters { { "PoliID", PoliID }, { "InsuID", InsuID }, { "VehiTypeID", VehiTypeID }, { "Segment", Segment }, { "VehiAge", VehiAge } });
        }

        /// <summary>
        /// param VehiID and Segment.
        /// </summary>
        public bool SaveSegmentDetails(Parameters param)
        {
            return BLHelper.UpdateRow(dataLibrary, "VehiMast", param);
        }

        #endregion

        #region Claims and surveyors

        public DataTable GetInsurerForClaim(int ProdId, int PoliId, string ProdType)
        {
            return dataLibrary.GetDataTable("SELECT i.*, p.PoliID, p.PoliNo, pr.ProdName FROM PoliMast p JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID "
                + "WHERE p.PoliID = @PoliID AND p.ProdID = @ProdID AND (IFNULL(@ProdType, '') = '' OR pr.PageType = @ProdType)",
                new Parameters { { "PoliID", PoliId }, { "ProdID", ProdId }, { "ProdType", ProdType } });
        }

        public bool SaveLossClaimDetails(DataRow drLossDetsils)
        {
            return dataLibrary.SaveRow("ClaiMast", drLossDetsils) != null;
        }

        public DataTable GetMotorClaimDetails(int PoliID)
        {
            return dataLibrary.GetDataTable("SELECT c.*, s.SurvName, cs.ClaiStatName FROM ClaiMast c LEFT JOIN SurvMast s ON s.SurvID = c.SurvID "
                + "LEFT JOIN ClaiStat cs ON cs.ClaiStatID = c.ClaiStatID WHERE c.PoliID = @PoliID ORDER BY c.ClaiDate", new Parameters { { "PoliID", PoliID } });
        }

        /// <summary>
        /// Deletes the claim; returns the policy's claims left.
        /// </summary>
        public DataTable DeleteClaimDetails(int ClaimID, int PoliID)
        {
            dataLibrary.ExecuteNonQuery("DELETE FROM ClaiMast WHERE ClaimID = @ClaimID AND PoliID = @PoliID", new Parameters { { "ClaimID", ClaimID }, { "PoliID", PoliID } });
            return GetMotorClaimDetails(PoliID);
        }

        /// <summary>
        /// [the policy's claims],[their documents].
        /// </summary>
        public DataSet GetClaimDocument(int PolicyId)
        {
            return dataLibrary.GetDataSet("SELECT * FROM ClaiMast WHERE PoliID = @PoliID; SELECT * FROM Docu WHERE DocuRelaTo = 3 AND RelaID IN (SELECT ClaimID FROM ClaiMast WHERE PoliID = @PoliID)",
                new Parameters { { "PoliID", PolicyId } }, "ClaiMast", "Docu");
        }

        public DataTable GetSurveyorList()
        {
            return dataLibrary.GetDataTable("SELECT * FROM SurvMast ORDER BY SurvName");
        }

        public DataTable GetSurveyorListBySurvID(int SurvID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM SurvMast WHERE SurvID = @SurvID", new Parameters { { "SurvID", SurvID } });
        }

        #endregion

        #region Masters

        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            return dataLibrary.GetDataTable("SELECT MembID, MembName, CustType FROM MembMast WHERE MembID = @MembID", new Parameters { { "MembID", MembID } });
        }

        public DataTable GetProdByInsuID(int InsuID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM ProdMast WHERE InsuID = @InsuID ORDER BY ProdName", new Parameters { { "InsuID", InsuID } });
        }

        /// <summary>
        /// Insurers with their short names; with a Mode, those with products of that PageType.
        /// </summary>
        public DataTable GetSnInsuMastList(string Mode)
        {
            return GetInsurers("1 = 1", Mode);
        }

        /// <summary>
        /// Own-agency insurers; with a PageType, those with products of it.
        /// </summary>
        public DataTable GetOwnAgencyInsuMastList(string PageType)
        {
            return GetInsurers("IsOwnAgen = 1", PageType);
        }

        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            return dataLibrary.GetDataTable("SELECT p.*, g.ProdGrouName FROM ProdMast p JOIN ProdGrouMast g ON g.ProdGrouID = p.ProdGrouID WHERE p.InsuID = @InsuID AND p.ProdGrouID = @ProdGrouID ORDER BY p.ProdName",
                new Parameters { { "InsuID", InsuID }, { "ProdGrouID", ProdGrouID } });
        }

        public DataTable GetInsuCompName(int ProdID)
        {
            return dataLibrary.GetDataTable("SELECT i.InsuID, i.InsuName, i.InsuSnName FROM ProdMast p JOIN InsuMast i ON i.InsuID = p.InsuID WHERE p.ProdID = @ProdID", new Parameters { { "ProdID", ProdID } });
        }

        public DataTable GetFromPage(int ProdID)
        {
            return dataLibrary.GetDataTable("SELECT ProdID, ProdName, PageType FROM ProdMast WHERE ProdID = @ProdID", new Parameters { { "ProdID", ProdID } });
        }

        public object GetPageTypeByProductID(int ProdID)
        {
            return dataLibrary.GetScalar("SELECT PageType FROM ProdMast WHERE ProdID = @ProdID", new Parameters { { "ProdID", ProdID } });
        }

        public DataTable GetProdCategoryMaster()
        {
            return dataLibrary.GetDataTable("SELECT * FROM ProdCateMast ORDER BY ProdCateName");
        }

        public DataTable GetSalesExec(string term)
        {
            return dataLibrary.GetDataTable("SELECT * FROM SaleExec WHERE SaleExecName LIKE '%' || @term || '%' ORDER BY SaleExecName", new Parameters { { "term", term } });
        }

        public object GetSignText(Int32 UserID)
        {
            return dataLibrary.GetScalar("SELECT SignText FROM UserMast WHERE UserID = @UserID", new Parameters { { "UserID", UserID } });
        }

        /// <summary>
        /// Policies whose number, customer name or registration number match the term.
        /// </summary>
        public DataTable GetPolicySearchResult(string term)
        {
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "LEFT JOIN MotoPoli mp ON mp.PoliID = p.PoliID "
                + "WHERE p.PoliNo LIKE '%' || @term || '%' OR m.MembName LIKE '%' || @term || '%' OR mp.RegiNo LIKE '%' || @term || '%' ORDER BY p.PoliNo",
                new Parameters { { "term", term } });
        }

        #endregion

        #region Cover notes

        /// <summary>
        /// The insurer's books with their used and unused leaves; Edit 0 keeps only books with an
        /// unused leaf.
        /// </summary>
        public DataTable GetCoverNoteList(int Edit, int InsuID)
        {
            return dataLibrary.GetDataTable("SELECT * FROM (SELECT b.*, COUNT(c.PoliID) AS Used, COUNT(c.CoveNoteID) - COUNT(c.PoliID) AS Unused FROM CoveNoteBook b "
                + "LEFT JOIN CoveNote c ON c.CoveNoteBookID = b.CoveNoteBookID WHERE b.InsuID = @InsuID GROUP BY b.CoveNoteBookID) WHERE @Edit <> 0 OR Unused > 0",
                new Parameters { { "Edit", Edit }, { "InsuID", InsuID } });
        }

        /// <summary>
        /// Deletes the book with its leaves; false for a book with a used leaf.
        /// </summary>
        public bool DeleteCoverNote(int CoverNoteBookID)
        {
            return dataLibrary.GetScalar("SELECT CoveNoteID FROM CoveNote WHERE CoveNoteBookID = @ID AND PoliID IS NOT NULL", new Parameters { { "ID", CoverNoteBookID } }) == null
                && BLHelper.DeleteWithDetails(dataLibrary, "CoveNoteBook", "CoveNote", "CoveNoteBookID", CoverNoteBookID);
        }

        #endregion

        #region Endorsements and history

        public bool SaveEndorseMentDetails(int PoliId, DataTable dtEndorments)
        {
            BLHelper.SetValue(dtEndorments, "PoliID", PoliId);
            return dataLibrary.SaveTable("Endo", dtEndorments) > 0;
        }

        public DataTable GetPrevPolicyNo(int PoliId)
        {
            return dataLibrary.GetDataTable("SELECT prev.PoliID, prev.PoliNo FROM PoliMast p JOIN PoliMast prev ON prev.PoliID = p.PrevPoliID WHERE p.PoliID = @PoliID",
                new Parameters { { "PoliID", PoliId } });
        }

        public DataTable GetPreviousPolicyBYMembID(int MembID)
        {
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.MembID = @MembID AND p.IsQuote = 0 ORDER BY p.PoliEndDate DESC", new Parameters { { "MembID", MembID } });
        }

        /// <summary>
        /// The member's quotes (RecoType 1) or policies (otherwise) of the product, other than PoliID.
        /// </summary>
        public DataTable GetQuoteAndPreviousPolicy(int ProdID, int RecoType, int MembID, int PoliID)
        {
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.ProdID = @ProdID AND p.MembID = @MembID AND p.PoliID <> @PoliID AND p.IsQuote = (@RecoType = 1) ORDER BY p.PoliStarDate DESC",
                new Parameters { { "ProdID", ProdID }, { "RecoType", RecoType }, { "MembID", MembID }, { "PoliID", PoliID } });
        }

        #endregion

        #region Quote to policy

        /// <summary>
        /// The highest PoliNo among temporary policies.
        /// </summary>
        public object GetLastTempPolicy()
        {
            return dataLibrary.GetScalar("SELECT PoliNo FROM PoliMast WHERE IsTemp = 1 ORDER BY LENGTH(PoliNo) DESC, PoliNo DESC LIMIT 1");
        }

        /// <summary>
        /// Makes the quote named by the row's PoliID a policy with the row's values; returns it.
        /// </summary>
        public DataTable ConvertHealtQuoteToPolicyByPoliID(DataRow datarow)
        {
            UpdateQuoteToPolicy(datarow);
            return dataLibrary.GetDataTable("SELECT * FROM PoliMast WHERE PoliID = @PoliID", new Parameters { { "PoliID", datarow["PoliID"] } });
        }

        /// <summary>
        /// Writes the row's values onto the quote named by its PoliID and sets IsQuote 0.
        /// </summary>
        public bool UpdateQuoteToPolicy(DataRow datarow)
        {
            BLHelper.SetValue(datarow, "IsQuote", 0);
            return dataLibrary.SaveRow("PoliMast", datarow) != null;
        }

        /// <summary>
        /// The motor data of the quote named by the row's PoliID, as GetMotorPolicy.
        /// </summary>
        public DataSet GetMotorForQuoteToPolicyByPoliID(DataRow datarow)
        {
            return GetMotorPolicy(Convert.ToInt32(datarow["PoliID"]));
        }

        /// <summary>
        /// As UpdateQuoteToPolicy, and replaces the quote's PoliPremLoadDisc rows.
        /// </summary>
        public bool NewMotorPolicyDetailsFromQuote(DataRow datarow, DataTable dtPoliPremLoadDisc)
        {
            return BLHelper.InTransaction(dataLibrary, () => UpdateQuoteToPolicy(datarow) && ReplaceRows("PoliPremLoadDisc", datarow["PoliID"], dtPoliPremLoadDisc));
        }

        /// <summary>
        /// Sets PoliNo = RenewalNo, ServTax, NetPrem and GrosPrem = NetPrem + ServTax.
        /// </summary>
        public bool UpdateQuoteByPoliId(string RenewalNo, int PolicyId, double ServTax, double NetPrem)
        {
            return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET PoliNo = @RenewalNo, ServTax = @ServTax, NetPrem = @NetPrem, GrosPrem = @NetPrem + @ServTax WHERE PoliID = @PoliID",
                new Parameters { { "RenewalNo", RenewalNo }, { "PoliID", PolicyId }, { "ServTax", ServTax }, { "NetPrem", NetPrem } });
        }

        #endregion

        #region Renewals

        /// <summary>
        /// Motor policies ending in the Month of the Year that Param holds.
        /// </summary>
        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            return GetDue(", mp.RegiNo, m.Mobi, m.Emai", " AND pr.PageType = 'Motor'", Param);
        }

        public DataTable CheckRenewalsData(int Month, int Year)
        {
            return GetDue("", "", new Parameters { { "Month", Month }, { "Year", Year } });
        }

        /// <summary>
        /// Policies ending in the month, with e-mail addresses; only PoliIds unless IsDispAll is "1".
        /// </summary>
        public DataTable GetRenewalEmails(string Month, string Year, string PoliIds, string IsDispAll)
        {
            return GetDue(", m.Emai", IsDispAll == "1" ? "" : " AND p.PoliID IN (@PoliIds)", new Parameters { { "Month", Month }, { "Year", Year }, { "PoliIds", PoliIds } });
        }

        /// <summary>
        /// Policies ending in the month, with mobile numbers; of agent IFAID when above 0, and only
        /// PoliIds unless IsDispAll is "1".
        /// </summary>
        public DataTable GetRenewalSMS(string Month, string Year, string PoliIds, int IFAID, string IsDispAll)
        {
            return GetDue(", m.Mobi", (IsDispAll == "1" ? "" : " AND p.PoliID IN (@PoliIds)") + (IFAID > 0 ? " AND p.AgenID = @AgenID" : ""),
                new Parameters { { "Month", Month }, { "Year", Year }, { "PoliIds", PoliIds }, { "AgenID", IFAID } });
        }

        /// <summary>
        /// A new policy from the row with PrevPoliID = PolicyId, with a copy of the old MotoPoli and
        /// the given load/discount and add-on rows; the old one is marked renewed.
        /// </summary>
        public bool ReNewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            BLHelper.SetValue(datarow, "PoliID", 0);
            BLHelper.SetValue(datarow, "PrevPoliID", PolicyId);
            return BLHelper.InTransaction(dataLibrary, () =>
            {
                Parameters policies = new Parameters { { "PoliID", PolicyId }, { "NewID", dataLibrary.SaveRow("PoliMast", datarow) } };
                dataLibrary.ExecuteNonQuery("INSERT INTO MotoPoli (PoliID, VehiID, VehiTypeID, RegiNo, MfgYear, IDV, Zone, CC, NCBID, VoluDedu, ODPrem, TPPrem) "
                    + "SELECT @NewID, VehiID, VehiTypeID, RegiNo, MfgYear, IDV, Zone, CC, NCBID, VoluDedu, ODPrem, TPPrem FROM MotoPoli WHERE PoliID = @PoliID", policies);
                ReplaceRows("PoliPremLoadDisc", policies["NewID"], dtPoliPremLoadDisc);
                ReplaceRows("PoliAddOn", policies["NewID"], dtAddOnDeta);
                return BLHelper.Execute(dataLibrary, "UPDATE PoliMast SET IsRenewed = 1 WHERE PoliID = @PoliID", policies);
            });
        }

        /// <summary>
        /// Copies the previous policy's members onto the renewal PolicyId, each a year older.
        /// </summary>
        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            return BLHelper.Execute(dataLibrary, "INSERT INTO PoliMemb (PoliID, MembID, Rela, Age, SumInsu, Prem) SELECT p.PoliID, pm.MembID, pm.Rela, pm.Age + 1, pm.SumInsu, pm.Prem "
                + "FROM PoliMast p JOIN PoliMemb pm ON pm.PoliID = p.PrevPoliID WHERE p.PoliID = @PoliID", new Parameters { { "PoliID", PolicyId } });
        }

        /// <summary>
        /// The policies (not quotes) of the id list or, when it is empty, those ending in Period
        /// (yyyy-MM); of ChanName when given; address columns when IsAddress is 1, Mobi and Emai
        /// when IsContactInfo is 1.
        /// </summary>
        public DataSet GetrenewalListAdvanced(string PoliiDs, string Period, int IsAddress, int IsContactInfo, string ChanName)
        {
            return dataLibrary.GetDataSet("SELECT p.PoliID, p.PoliNo, p.ChanName, m.MembName, i.InsuName, pr.ProdName, p.PoliEndDate, p.GrosPrem"
                + (IsAddress == 1 ? ", m.Addr, m.City" : "") + (IsContactInfo == 1 ? ", m.Mobi, m.Emai " : " ") + BLHelper.PolicyJoins
                + (string.IsNullOrWhiteSpace(PoliiDs) ? "WHERE substr(p.PoliEndDate, 1, 7) = @Period" : "WHERE p.PoliID IN (@PoliIds)")
                + " AND p.IsQuote = 0 AND (IFNULL(@ChanName, '') = '' OR p.ChanName = @ChanName) ORDER BY p.PoliEndDate",
                new Parameters { { "PoliIds", PoliiDs }, { "Period", Period }, { "ChanName", ChanName } });
        }

        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members");
        }

        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            return CheckRenewal(PolicyId, false);
        }

        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            return CheckRenewal(PolicyId, true);
        }

        #endregion

        #region Reports

        /// <summary>
        /// Policy, Vehicle, AddOns, LoadDisc and Sign (the user's SignText); from 'Quote' or
        /// 'Policy' requires the row to be a quote or a policy.
        /// </summary>
        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId, string from)
        {
            Parameters parameters = new Parameters { { "UserID", UserId } };
            if (from == "Quote" || from == "Policy")
                parameters["IsQuote"] = from == "Quote" ? 1 : 0;
            return Report(PolicyId, parameters, "Policy", "Vehicle", "AddOns", "LoadDisc", "Sign");
        }

        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Vehicle", "ODRate", "TPRate", "ProdDisc", "ProdPara");
        }

        public DataSet GetHealthIndividualForReport(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members", "PreDisease");
        }

        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members", "PreDisease");
        }

        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members", "PreDisease", "Endorsements", "Claims");
        }

        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members", "PreDisease", "Endorsements", "Claims");
        }

        public DataSet GetHealtFloatQuoteForReportByPoliID(int PolicyId)
        {
            return Report(PolicyId, new Parameters { { "IsQuote", 1 } }, "Policy", "Members", "PreDisease");
        }

        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            return Report(PolicyId, null, "Chart", "ProdDisc", "ProdPara");
        }

        public DataSet GetBasicFactSheetReportByPoliId(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members", "Chart", "ProdDisc", "ProdPara");
        }

        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            return Report(PolicyId, null, "Chart", "ProdDisc", "ProdPara");
        }

        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            return Report(PolicyId, null, "Policy", "Members", "Chart", "ProdDisc", "ProdPara");
        }

        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            return Report(PolicyId, null, "Chart", "ProdDisc", "ProdPara");
        }

        #endregion

        #region Policy register

        /// <summary>
        /// Policies with customer, insurer and product; with isFilter 1 each filter that is not
        /// empty applies (channel, policy, start date from and to, group).
        /// </summary>
        public DataTable GetPoliRegi(int isFilter, string ChanName, string PoliID, string FromDate, string ToDate, string GrouID)
        {
            return dataLibrary.GetDataTable(BLHelper.SelectPolicies + "WHERE p.IsQuote = 0 AND (@isFilter <> 1 OR ((IFNULL(@ChanName, '') = '' OR p.ChanName = @ChanName) "
                + "AND (IFNULL(@PoliID, '') = '' OR p.PoliID = @PoliID) AND (IFNULL(@FromDate, '') = '' OR p.PoliStarDate >= @FromDate) "
                + "AND (IFNULL(@ToDate, '') = '' OR p.PoliStarDate <= @ToDate) AND (IFNULL(@GrouID, '') = '' OR p.GrouID = @GrouID))) ORDER BY p.PoliStarDate",
                new Parameters { { "isFilter", isFilter }, { "ChanName", ChanName }, { "PoliID", PoliID }, { "FromDate", FromDate }, { "ToDate", ToDate }, { "GrouID", GrouID } });
        }

        /// <summary>
        /// param PoliID and the PoliMast columns to set.
        /// </summary>
        public bool UpdatePolicyRegi(Parameters param)
        {
            return BLHelper.UpdateRow(dataLibrary, "PoliMast", param);
        }

        #endregion

        /// <summary>
        /// The report parts by table name; each selects by @PoliID.
        /// </summary>
        private static readonly Dictionary<string, string> ReportParts = new Dictionary<string, string>
        {
            { "Policy", BLHelper.SelectPolicies + "WHERE p.PoliID = @PoliID" },
            { "Members", "SELECT pm.*, m.MembName, m.DOB FROM PoliMemb pm LEFT JOIN MembMast m ON m.MembID = pm.MembID WHERE pm.PoliID = @PoliID" },
            { "Vehicle", "SELECT mp.*, v.Make, v.Model, v.SeatCapa, v.FuelType, v.Segment, t.VehiTypeName FROM MotoPoli mp LEFT JOIN VehiMast v ON v.VehiID = mp.VehiID "
                + "LEFT JOIN VehiTypeMast t ON t.VehiTypeID = mp.VehiTypeID WHERE mp.PoliID = @PoliID" },
            { "AddOns", "SELECT pa.*, a.AddOnName FROM PoliAddOn pa LEFT JOIN AddOnMast a ON a.AddOnID = pa.AddOnID WHERE pa.PoliID = @PoliID" },
            { "LoadDisc", "SELECT pl.*, l.LoadDiscName, l.IsLoad FROM PoliPremLoadDisc pl LEFT JOIN LoadDiscMast l ON l.LoadDiscID = pl.LoadDiscID WHERE pl.PoliID = @PoliID" },
            { "PreDisease", "SELECT d.*, m.MembName FROM PreDiseCove d LEFT JOIN MembMast m ON m.MembID = d.MembID WHERE d.PoliID = @PoliID" },
            { "Endorsements", "SELECT * FROM Endo WHERE PoliID = @PoliID ORDER BY EndoDate" },
            { "Claims", "SELECT c.*, s.ClaiStatName FROM ClaiMast c LEFT JOIN ClaiStat s ON s.ClaiStatID = c.ClaiStatID WHERE c.PoliID = @PoliID" },
            { "Chart", "SELECT * FROM HealPremRate WHERE ProdID = (SELECT ProdID FROM PoliMast WHERE PoliID = @PoliID) ORDER BY EffeFrom, AdulMemb, ChilMemb, AgeFrom, SumInsu" },
            { "ProdDisc", "SELECT * FROM ProdDisc WHERE ProdID = (SELECT ProdID FROM PoliMast WHERE PoliID = @PoliID) ORDER BY DiscType, DiscKey" },
            { "ProdPara", "SELECT * FROM ProdPara WHERE ProdID = (SELECT ProdID FROM PoliMast WHERE PoliID = @PoliID) ORDER BY ParaNo" },
            { "ODRate", "SELECT * FROM ODRate WHERE VehiTypeID = (SELECT VehiTypeID FROM MotoPoli WHERE PoliID = @PoliID) ORDER BY Zone, CCFrom, AgeFrom" },
            { "TPRate", "SELECT * FROM TPRate WHERE VehiTypeID = (SELECT VehiTypeID FROM MotoPoli WHERE PoliID = @PoliID) ORDER BY CCFrom" },
            { "ServTax", "SELECT * FROM ServTaxMast WHERE EffeFrom <= @RiskDate ORDER BY EffeFrom DESC LIMIT 1" },
            { "Sign", "SELECT UserID, SignText FROM UserMast WHERE UserID = @UserID" }
        };

        /// <summary>
        /// The named report parts of the policy; when parameters hold IsQuote, a policy whose IsQuote
        /// differs gives empty parts.
        /// </summary>
        private DataSet Report(int PolicyId, Parameters parameters, params string[] parts)
        {
            parameters = BLHelper.Merge(new Parameters { { "PoliID", PolicyId } }, parameters);
            if (parameters.ContainsKey("IsQuote") && dataLibrary.GetScalar("SELECT PoliID FROM PoliMast WHERE PoliID = @PoliID AND IsQuote = @IsQuote", parameters) == null)
                parameters["PoliID"] = 0;
            return dataLibrary.GetDataSet(string.Join("; ", parts.Select(part => ReportParts[part])), parameters, parts);
        }

        /// <summary>
        /// [Policy],[Members with their RenewalAge on the renewal date and the ChartPrem for it]: for
        /// a floater, the family's, for the eldest age, the policy's sum insured and its numbers of
        /// adults (18 and over) and children.
        /// </summary>
        private DataSet CheckRenewal(int PolicyId, bool floater)
        {
            DataSet renewal = dataLibrary.GetDataSet(BLHelper.SelectPolicies + "WHERE p.PoliID = @PoliID; SELECT pm.*, m.MembName, date(p.PoliEndDate, '+1 day') AS RenewalDate, "
                + BLHelper.AgeOn("date(p.PoliEndDate, '+1 day')") + " AS RenewalAge FROM PoliMemb pm JOIN PoliMast p ON p.PoliID = pm.PoliID LEFT JOIN MembMast m ON m.MembID = pm.MembID WHERE pm.PoliID = @PoliID",
                new Parameters { { "PoliID", PolicyId } }, "Policy", "Members");
            DataTable members = renewal.Tables["Members"];
            members.Columns.Add("ChartPrem", typeof(double));
            if (renewal.Tables["Policy"].Rows.Count == 0)
                return renewal;
            DataRow policy = renewal.Tables["Policy"].Rows[0];
            int[] ages = members.AsEnumerable().Select(member => ToInt(member["RenewalAge"])).ToArray();
            int adults = ages.Count(age => age >= 18);
            foreach (DataRow member in members.Rows)
                member["ChartPrem"] = BLHelper.GetChartPremium(dataLibrary, ToInt(policy["ProdID"]), ToInt(policy["PlanID"]), ToInt(policy["ZoneID"]), ToInt(policy["YearID"]),
                    floater ? ages.Max() : ToInt(member["RenewalAge"]), ToInt(floater || member["SumInsu"] == DBNull.Value ? policy["SumInsu"] : member["SumInsu"]),
                    floater ? adults : 1, floater ? members.Rows.Count - adults : 0, Convert.ToString(member["RenewalDate"]));
            return renewal;
        }

        /// <summary>
        /// Policies (not quotes) ending in @Month of @Year, with the extra columns and condition.
        /// </summary>
        private DataTable GetDue(string columns, string condition, Parameters parameters)
        {
            return dataLibrary.GetDataTable("SELECT p.PoliID, p.PoliNo, m.MembName, i.InsuName, pr.ProdName, p.PoliEndDate, p.GrosPrem" + columns + " " + BLHelper.PolicyJoins
                + "LEFT JOIN MotoPoli mp ON mp.PoliID = p.PoliID WHERE p.IsQuote = 0 AND CAST(strftime('%m', p.PoliEndDate) AS INTEGER) = CAST(@Month AS INTEGER) "
                + "AND CAST(strftime('%Y', p.PoliEndDate) AS INTEGER) = CAST(@Year AS INTEGER)" + condition + " ORDER BY p.PoliEndDate", parameters);
        }

        private DataTable GetInsurers(string condition, string PageType)
        {
            return dataLibrary.GetDataTable("SELECT * FROM InsuMast WHERE " + condition + " AND (IFNULL(@PageType, '') = '' OR InsuID IN (SELECT InsuID FROM ProdMast WHERE PageType = @PageType)) ORDER BY InsuSnName",
                new Parameters { { "PageType", PageType } });
        }

        /// <summary>
        /// The policy's MotoPoli row (its existing one updated), then its load/discount and add-on
        /// rows replaced.
        /// </summary>
        private bool SaveMotorDetails(DataRow datarow, int PolicyId, DataTable loadDisc, DataTable addOns)
        {
            BLHelper.SetValue(datarow, "PoliID", PolicyId);
            BLHelper.SetValue(datarow, "MotoPoliID", dataLibrary.GetScalar("SELECT MotoPoliID FROM MotoPoli WHERE PoliID = @PoliID", new Parameters { { "PoliID", PolicyId } }) ?? 0);
            return dataLibrary.SaveRow("MotoPoli", datarow) != null && ReplaceRows("PoliPremLoadDisc", PolicyId, loadDisc) && ReplaceRows("PoliAddOn", PolicyId, addOns);
        }

        /// <summary>
        /// Replaces the policy's rows of table by the rows given; none given leaves them.
        /// </summary>
        private bool ReplaceRows(string table, object PoliID, DataTable rows)
        {
            if (rows == null)
                return true;
            string key = dataLibrary.GetColumns(table)[0];
            dataLibrary.ExecuteNonQuery("DELETE FROM " + table + " WHERE PoliID = @PoliID", new Parameters { { "PoliID", PoliID } });
            foreach (DataRow row in rows.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted))
            {
                BLHelper.SetValue(row, "PoliID", PoliID);
                BLHelper.SetValue(row, key, 0);
                dataLibrary.SaveRow(table, row);
            }
            return true;
        }

        private static int ToInt(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }
}
