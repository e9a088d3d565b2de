/// <summary>
/// Drives CompanyBridge against a fresh store in each test, so an ID such as 1 in an assert is the
/// key given to the first row of that table. The tests cover master-detail saves and their
/// rollback, cover-note books, customers, premium lookups, policies, claims, deletes by type, the
/// premium calendar, float accounts, cover letters, task follow-ups and the commission report.
/// </summary>
public class CompanyBridgeTests
{
    private static Store New(out ICompanyBridge company)
    {
        Store store = new Store();
        company = new CompanyBridge(store.Data);
        return store;
    }

    [Fact]
    public void SavesAnInsurerWithDetailsInOneTransactionAndValidatesNames()
    {
        using var store = New(out var company);
        DataRow insurer = Table("InsuMast", new { InsuID = 0, InsuName = "Acme" }).Rows[0];
        // InsuID 0 marks a new insurer, which gets key 1.
        Assert.True(company.SaveMasterDetail(insurer, Set(Table("InsuBran", new { BranName = "Pune" }), Table("Docu", new { DocuRelaTo = 1, DocuName = "Licence" }))));
        Assert.Equal("Acme", company.GetMasterRow(1)["InsuName"]);
        DataSet detail = company.GetDetailData(1, 1);
        Assert.Equal("Pune Licence", Column(detail.Tables["InsuBran"], "BranName") + " " + Column(detail.Tables["Docu"], "DocuName"));
        // The saved row itself passes, so a row does not clash with its own name.
        Assert.True(company.ValidateMasterDetail(insurer));
        // A padded, lower-case copy of the stored name fails, as does a blank name below.
        Assert.False(company.ValidateMasterDetail(Table("InsuMast", new { InsuName = " acme " }).Rows[0]));
        Assert.False(company.ValidateMasterDetail(Table("InsuMast", new { InsuName = " " }).Rows[0]));
        // The detail table Nope makes the save throw, and GetMasterRow(2) being null shows that
        // master row Best was rolled back with it.
        Assert.ThrowsAny<Exception>(() => company.SaveMasterDetail(Table("InsuMast", new { InsuName = "Best" }).Rows[0], Set(new DataTable("Nope"))));
        Assert.Null(company.GetMasterRow(2));
    }

    [Fact]
    public void SavesCoverNoteBooksAndTheirLeaves()
    {
        using var store = New(out var company);
        // An end below its start fails, as does book 9, which does not exist; || tries the second
        // call only when the first answered false.
        Assert.False(company.SaveCoverNote(5, 4, 1, 1, 0, 0) || company.SaveCoverNote(101, 101, 1, 1, 0, 9));
        Assert.True(company.SaveCoverNote(101, 103, 1, 1, 0, 0));
        // Widening book 1 to 104 adds only leaf 104: the read below lists four leaves, not seven.
        Assert.True(company.SaveCoverNote(101, 104, 1, 1, 0, 1));
        DataTable leaves = company.GetCovernotePoliDeta(1);
        Assert.Equal("101,102,103,104", Column(leaves, "CoveNoteNo"));
        leaves.Rows[1]["PoliID"] = store.Add("PoliMast", new { PoliNo = "P1" });
        Assert.True(company.SaveCoverNoteDeta(Set(leaves)));
        // IDs 1 to 4 stay, and only the second leaf now has a PoliNo, P1.
        Assert.Equal("1,2,3,4 ,P1,,", Column(company.GetCovernotePoliDeta(1), "CoveNoteID", "PoliNo"));
    }

    [Fact]
    public void SavesCustomersAndTheirBankDetailsAndTellsTheirAge()
    {
        using var store = New(out var company);
        // A birth date one day short of 30 years gives age 29, which is read back as a long.
        DataRow customer = Table("MembMast", new { MembName = "Ravi", DOB = DateTime.Today.AddYears(-30).AddDays(1).ToString("yyyy-MM-dd") }).Rows[0];
        Assert.True(company.SaveCustomerMast(customer));
        Assert.True(company.NLSaveBankDetails("SBI", "Camp", "123", "411002", "SBIN0001", "Pune", 1));
        Assert.Equal(29L, company.GetMemberAge("1").Rows[0]["Age"]);
        // The MembMast lookup carries the IFSCCode that NLSaveBankDetails saved for member 1.
        Assert.Equal("SBIN0001", new LookUpBridge(store.Data).LookUpData(NLLookUpType.MembMast).Rows[0]["IFSCCode"]);
    }

    [Fact]
    public void LooksUpHealthInsurersProductsZonesDiscountsAndCharts()
    {
        using var store = New(out var company);
        store.Add("InsuMast", new { InsuName = "Acme" });
        store.Add("InsuMast", new { InsuName = "Motors Only" });
        store.Add("ProdMast", new { InsuID = 1, ProdName = "Care", PageType = "Individual" });
        store.Add("ProdMast", new { InsuID = 2, ProdName = "Car", PageType = "Motor" });
        store.Add("ZoneMast", new { ProdID = 1, ZoneName = "North" });
        foreach (var (type, percent) in new[] { ("Family", 5), ("Indi", 4) })
            store.Add("ProdDisc", new { ProdID = 1, DiscType = type, DiscKey = 3, DiscPerc = percent });
        store.Add("HealPremRate", new { ProdID = 1, AgeFrom = 18, AgeTo = 45, SumInsu = 500000, AdulMemb = 1, ChilMemb = 0, Prem = 8000 });
        // The insurer whose only product is Motor is left out.
        Assert.Equal("Acme", Column(company.GetHealthInsurerList(), "InsuName"));
        Assert.Equal("Care", Column(company.GetProdListByInsurer("1"), "ProdName"));
        Assert.Equal("Car", Column(company.GetProdListByProdID("2"), "ProdName"));
        Assert.Equal("North", Column(company.GetZoneListByProdID("1"), "ZoneName"));
        Assert.Equal("5 4", Column(company.GetFamilyDiscount("1", "3"), "DiscPerc") + " " + Column(company.GetIndiDisc("1", "3"), "DiscPerc"));
        // Age 30 falls in the 18 to 45 band and gives 8000; age 50 gives no row and adds nothing
        // to the text.
        Assert.Equal("8000", Column(company.GetIndiPremium1("1", "30"), "Prem") + Column(company.GetIndiPremium1("1", "50"), "Prem"));
        // The sum must match exactly: 500000 gives 8000, 300000 gives no row.
        Assert.Equal("8000", Column(company.GetIndiPremium2("1", "500000"), "Prem") + Column(company.GetIndiPremium2("1", "300000"), "Prem"));
    }

    [Fact]
    public void SavesUpdatesAndDeletesPolicyData()
    {
        using var store = New(out var company);
        DataRow row = store.Data.GetDataTable("SELECT * FROM PoliMast").NewRow();
        row["PoliNo"] = "P1";
        Assert.True(company.SavePoliData(row, Set(Table("PoliMemb", new { MembID = 7, Age = 40 }))));
        Assert.True(company.SaveEndoPoliData(Table("Endo", new { PoliID = 1, EndoNo = "E1" })));
        Assert.True(company.NLUpdateRenewal(1) && company.NLHealthReview(1) && company.NLSaveCommission(1, 250.5));
        DataRow policy = company.GetPoliMasterRow(1);
        // IsQuote reads 0 although it was never set; the three updates above set IsRenewed,
        // IsHealRevi and CommAmou.
        Assert.Equal("P1 0 1 1 250.5", $"{policy["PoliNo"]} {policy["IsQuote"]} {policy["IsRenewed"]} {policy["IsHealRevi"]} {policy["CommAmou"]}");
        // NLDeleteData answers false for InsuMast, and false for Endo once its rows are gone.
        Assert.False(company.NLDeleteData(1, "InsuMast"));
        Assert.True(company.NLDeleteData(1, "PoliMemb") && company.NLDeleteData(1, "Endo"));
        Assert.False(company.NLDeleteData(1, "Endo"));
    }

    [Fact]
    public void SavesAClaimWithItsDocumentsAndGetsItBack()
    {
        using var store = New(out var company);
        int claimID = company.SaveClaimData(Set(Table("ClaiMast", new { PoliID = 1, ClaiNo = "C1" }), Table("Docu", new { DocuRelaTo = 3, DocuName = "Bill" })));
        Assert.Equal("C1", company.GetClaimMasterRow(1, claimID)["ClaiNo"]);
        // The policy ID must match too: policy 2 with the same claim ID gives null.
        Assert.Null(company.GetClaimMasterRow(2, claimID));
        // The Docu row's RelaID holds the new claim's ID, which is read back as a long.
        Assert.Equal((long)claimID, store.Data.GetScalar("SELECT RelaID FROM Docu"));
    }

    [Fact]
    public void DeletesMasterRowsByTypeAndRefusesUnknownColumns()
    {
        using var store = New(out var company);
        store.Add("AgenMast", new { AgenName = "Own" });
        store.Add("AgenMast", new { AgenName = "Other" });
        Assert.Equal(1, company.DeleteData(NLDeleteType.AgenMast, new Parameters { { "AgenName", "Own" } }));
        // A key that is not a column name throws ArgumentException, and the read below still finds
        // Other.
        Assert.Throws<ArgumentException>(() => company.DeleteData(NLDeleteType.AgenMast, new Parameters { { "AgenName = AgenName OR 1", 1 } }));
        Assert.Equal("Other", Column(new GenericFilterBridge(store.Data).GetAgencyList(), "AgenName"));
    }

    [Fact]
    public void PremiumCalendarListsPoliciesDueAndMonthlyTotals()
    {
        using var store = new Store();
        foreach (var (no, end, premium, renewed, quote) in new[] { ("P2", "2026-03-20", 50, 0, 0), ("P1", "2026-03-10", 100, 0, 0), ("P3", "2026-04-01", 70, 0, 0), ("P4", "2026-03-01", 9, 1, 0), ("Q1", "2026-03-01", 9, 0, 1) })
            store.Add("PoliMast", new { PoliNo = no, PoliEndDate = end, GrosPrem = premium, IsRenewed = renewed, IsQuote = quote });
        DataSet calendar = new CompanyBridge(store.Data).GetPremiumCalenderData();
        // Due policies are listed by PoliEndDate, so P1 comes before P2; renewed P4 and quote Q1
        // are left out.
        Assert.Equal("P1,P2,P3", Column(calendar.Tables[0], "PoliNo"));
        // The first month totals 150 = 100 + 50 and the next 70; P4 and Q1 add nothing.
        Assert.Equal("2026-03,2026-04 150,70", Column(calendar.Tables[1], "Month", "TotPrem"));
    }

    [Fact]
    public void FloatAccountBalanceFollowsItsTransactions()
    {
        using var store = New(out var company);
        Assert.True(company.SaveFloatAccountMast(Table("FloaAccoMast", new { FloaAccoNo = "F1", OpenBala = 1000.0 })));
        Assert.True(company.SaveFloatAccountTran(Table("FloaAccoTran", new { FloaAccoID = 1, TranType = "Cr", TranAmou = 500.0 }, new { FloaAccoID = 1, TranType = "Dr", TranAmou = 200.0 })));
        // Balance is OpenBala plus credits less debits: 1000 + 500 - 200 = 1300.
        Assert.Equal("1300", Column(company.GetFloatAccountMast(1), "Balance"));
        Assert.True(company.DeleteFloatAccountTran(2));
        // Removing the debit, TranID 2, gives 1500; FloaAccoID 0 still returns this account.
        Assert.Equal("1500", Column(company.GetFloatAccountMast(0), "Balance"));
        Assert.True(company.DeleteFloatAccountMast(1));
        Assert.Equal(0L, store.Data.GetScalar("SELECT COUNT(*) FROM FloaAccoTran"));
    }

    [Fact]
    public void SavesLICQuotes()
    {
        using var store = new Store();
        Assert.True(new CompanyBridge(store.Data).SaveLICQuotData(Table("LICQuot", new { MembID = 1, PlanName = "Jeevan", Prem = 5000.0 })));
        Assert.Equal("Jeevan", store.Data.GetScalar("SELECT PlanName FROM LICQuot"));
    }

    [Fact]
    public void SavesEditsGetsAndDeletesClaimCoverLetters()
    {
        using var store = New(out var company);
        // CCLID 0 inserts and creates letter 1; a non-zero CCLID updates that letter.
        Assert.True(company.SaveClaimCoveLett(0, "Intimation", "Claim", "Dear Sir"));
        Assert.True(company.SaveClaimCoveLett(1, "Intimation", "Claim filed", "Dear Sir"));
        Assert.True(company.SaveClaimCoveLett(0, "Reminder", "", ""));
        Assert.Equal("Claim filed", Column(company.GetClaimCoveLett(1), "Subj"));
        Assert.Equal("Intimation,Reminder", Column(company.GetClaimCoveLett(0), "Title"));
        Assert.True(company.DeleteClaimCoveLett(1) && !company.DeleteClaimCoveLett(1));
    }

    [Fact]
    public void SavesTaskTypesStatusesAndFollowUps()
    {
        using var store = New(out var company);
        Assert.True(company.SaveTaskType(Set(Table("TaskType", new { TaskTypeName = "Call" }))));
        Assert.True(company.SaveTaskStatus(Set(Table("TaskStat", new { TaskStatName = "Open" }))));
        // FID 0 marks both follow-ups as new; the save gives them FIDs 1 and 2.
        DataSet followUps = Set(Table("TaskFollUp", new { FID = 0, TaskID = 9, TaskTypeID = 1, TaskStatID = 1, FollUpDate = "2026-01-01" }, new { FID = 0, TaskID = 9, TaskTypeID = 1, TaskStatID = 1, FollUpDate = "2026-01-02" }));
        Assert.True(company.SaveTaskFollowUpData(followUps));
        store.Add("Docu", new { DocuRelaTo = 4, RelaID = 9, DocuName = "Note" });
        // Delete marks this row Deleted only because the first save left the rows accepted; an
        // Added row would simply leave the table, and FID 1 would stay stored.
        followUps.Tables[0].Rows[0].Delete();
        Assert.True(company.SaveTaskFollowUpData(followUps));
        DataSet task = company.GetTaskFollowUpDocDetailData(9, 4);
        // Only FID 2 remains, joined to its type and status names; the Docu row with DocuRelaTo 4
        // and RelaID 9 belongs to task 9.
        Assert.Equal("2 Call Open Note", Column(task.Tables[0], "FID", "TaskTypeName", "TaskStatName") + " " + Column(task.Tables[1], "DocuName"));
        Assert.True(company.DeleteTaskFollowUpEntry(2) && company.DeleteTaskTypeEntry(1) && company.DeleteTaskStatusEntry(1));
    }

    [Fact]
    public void CommissionReportPagesSortsAndFilters()
    {
        using var store = New(out var company);
        store.Add("CommRate", new { InsuID = 1, AgenID = 1, ProdID = 1, CommPerc = 10 });
        foreach (var (no, net, commission, quote) in new[] { ("P1", 1000, 100, 0), ("P2", 2000, 0, 0), ("P3", 500, 0, 0), ("Q1", 9000, 0, 1) })
            store.Add("PoliMast", new { PoliNo = no, InsuID = 1, AgenID = 1, ProdID = 1, NetPrem = net, CommAmou = commission, IsQuote = quote });
        // In Pending, P2 and P3 have no CommAmou, so TotalRows is 2; P1 has CommAmou 100 and Q1 is
        // a quote, so neither counts. Sorted by NetPrem DESC at one row per page, page 1 is P2,
        // with CommDue 2000 × 10% = 200.
        DataSet page = company.GetCommPoliciesData(1, 1, "NetPrem", "DESC", "", "Pending");
        Assert.Equal("P2 200 2", Column(page.Tables[0], "PoliNo", "CommDue") + " " + page.Tables[1].Rows[0]["TotalRows"]);
        // A sort text that is not a column is not run as SQL: the Received report still returns P1
        // alone, and the next call still reads PoliMast.
        Assert.Equal("P1", Column(company.GetCommPoliciesData(1, 10, "1; DROP TABLE PoliMast", "", "", "Received").Tables[0], "PoliNo"));
        // The OR stays inside the filter: CommAmou = 0 OR NetPrem > 1500 matches P2 and P3 while
        // Q1 stays out, so PoliNo DESC gives P3, P2 and page 2 is P2; had Q1 got in, page 2 would
        // be P3.
        Assert.Equal("P2", Column(company.GetCommPoliciesData(2, 1, "PoliNo", "DESC", "CommAmou = 0 OR NetPrem > 1500", "").Tables[0], "PoliNo"));
    }
}
