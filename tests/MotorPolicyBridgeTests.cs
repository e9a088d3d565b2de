/// <summary>
/// Seeds one member with a motor policy and a health policy that also covers a child, then drives
/// the motor policy bridge through saving, reading, renewing, converting and deleting policies,
/// add-ons, claims, cover notes and rate masters. Each test starts from the same seed, so row IDs
/// can be written as literals. The first insurer, product, member and policy rows carry ID 1, and a
/// policy saved in a test becomes ID 3. The Tables helper turns a data set into table names with
/// row counts for compact assertions.
/// </summary>
public class MotorPolicyBridgeTests
{
    // Ravi's car policy M1 ends 2026-05-31; his health policy H1, covering Anu too, 2026-05-15.
    private static Store Seed(out INLMotorPolicyBridge motor)
    {
        Store store = new Store();
        // The bridge is created before any row is added and reads through the same data object, so
        // it sees every row added afterwards.
        motor = new MotorPolicyBridge(store.Data);
        store.Add("InsuMast", new { InsuName = "Acme", InsuSnName = "ACM", IsOwnAgen = 1 });
        store.Add("InsuMast", new { InsuName = "Best", InsuSnName = "BST" });
        store.Add("ProdGrouMast", new { ProdGrouName = "Motor" });
        // Product 1 is the motor product in product group 1, product 2 an individual health
        // product of the same insurer, and product 3 a floater of the second insurer; later tests
        // rely on these pairings.
        store.Add("ProdMast", new { InsuID = 1, ProdName = "Car Secure", PageType = "Motor", ProdGrouID = 1 });
        store.Add("ProdMast", new { InsuID = 1, ProdName = "Care", PageType = "Individual" });
        store.Add("ProdMast", new { InsuID = 2, ProdName = "Health Plus", PageType = "Floater" });
        store.Add("VehiMast", new { VehiTypeID = 1, Model = "Swift", FuelType = "Petrol", Segment = "1" });
        store.Add("MembMast", new { MembName = "Ravi", CustType = "Individual", DOB = "1986-05-20", Addr = "1 Main St", Mobi = "98" });
        store.Add("MembMast", new { MembName = "Anu", DOB = "2016-01-01" });
        store.Add("PoliMast", new { PoliNo = "M1", ProdID = 1, InsuID = 1, MembID = 1, AgenID = 1, ChanName = "Direct", PoliStarDate = "2025-06-01", PoliEndDate = "2026-05-31" });
        store.Add("MotoPoli", new { PoliID = 1, VehiID = 1, VehiTypeID = 1, RegiNo = "MH12AB1234" });
        // Policy 2 is the health policy; its owner's birthday falls a few days after its end date,
        // which is why that adult's renewal age below is 39 though the stored age is 40.
        store.Add("PoliMast", new { PoliNo = "H1", ProdID = 2, InsuID = 1, MembID = 1, AgenID = 2, PlanID = 1, ZoneID = 1, YearID = 1, SumInsu = 300000, PoliStarDate = "2025-05-16", PoliEndDate = "2026-05-15" });
        store.Add("PoliMemb", new { PoliID = 2, MembID = 1, Age = 40, SumInsu = 300000 });
        store.Add("PoliMemb", new { PoliID = 2, MembID = 2, Age = 10 });
        store.Add("PreDiseCove", new { PoliID = 2, MembID = 1, DiseName = "Asthma" });
        return store;
    }

    /// <summary>
    /// Each table becomes its name followed by its row count, such as PoliMast1, and the pairs are
    /// joined by commas.
    /// </summary>
    private static string Tables(DataSet set) => string.Join(",", set.Tables.Cast<DataTable>().Select(table => table.TableName + table.Rows.Count));

    [Fact]
    public void SavesGetsAndDeletesAMotorPolicy()
    {
        using var store = Seed(out var motor);
        // As the third policy row, the saved policy is read back as PoliID 3 below.
        Assert.True(motor.SaveMotorPolicyData(Table("PoliMast", new { PoliNo = "M2", ProdID = 1, InsuID = 1, MembID = 1 }).Rows[0]));
        DataSet rows = Set(Table("PoliPremLoadDisc", new { LoadDiscID = 1, Rate = 5.0 }), Table("PoliAddOn", new { AddOnID = 1, Prem = 300.0 }));
        // Details are saved twice for the same policy. The next check finds a single vehicle row
        // holding the second registration number, so the later save replaces rather than adds, and
        // the same holds for the load-discount and add-on rows.
        foreach (string number in new[] { "MH12CD5678", "MH12CD0000" })
            Assert.True(motor.SaveMOtorPolicyDetails(Table("MotoPoli", new { VehiID = 1, VehiTypeID = 1, RegiNo = number }).Rows[0], rows, 3));
        DataSet policy = motor.GetMotorPolicy(3);
        Assert.Equal("PoliMast1,MotoPoli1,PoliPremLoadDisc1,PoliAddOn1 MH12CD0000", Tables(policy) + " " + Column(policy.Tables["MotoPoli"], "RegiNo"));
        // No service tax row is seeded in this test, so that table is expected empty.
        Assert.Equal("Policy1,Vehicle1,LoadDisc1,AddOns1,ServTax0", Tables(motor.GetMotorRelatedDetails(3, "2026-01-01")));
        Assert.Equal("Swift", Column(motor.GetMotorPolicyForMobile(1).Tables[0], "Model"));
        Assert.Equal(1L, motor.GetVehiTypeIDByPoliID(3));
        Assert.Equal("Petrol", Column(motor.GetSeatCapAndFuelType(1), "FuelType"));
        // Deleting the policy also removes its vehicle, load-discount and add-on rows, as every
        // table then reads back empty.
        Assert.True(motor.DeleteNonLifePolicyByPoliID(3));
        Assert.Equal("PoliMast0,MotoPoli0,PoliPremLoadDisc0,PoliAddOn0", Tables(motor.GetMotorPolicy(3)));
    }

    [Fact]
    public void SavesAndGetsAPolicyOfAProductWithNoFormOfItsOwn()
    {
        using var store = Seed(out var motor);
        Assert.True(motor.SaveUNPolicyDetail(Table("PoliMast", new { PoliNo = "U1", ProdID = 2, InsuID = 1 }).Rows[0], Set(Table("PoliMemb", new { MembID = 1 }))));
        // The product ID must match the saved policy's product: asking with product 1 for a policy
        // of product 2 returns no row.
        Assert.Equal("Care Acme", Column(motor.getUnPolicyMasterRow(3, 2), "ProdName", "InsuName"));
        Assert.Empty(motor.getUnPolicyMasterRow(3, 1).Rows);
        Assert.Equal(1L, store.Data.GetScalar("SELECT COUNT(*) FROM PoliMemb WHERE PoliID = 3"));
    }

    [Fact]
    public void ReadsMotorRatesInForce()
    {
        using var store = Seed(out var motor);
        // Two rate rows for the 0 to 5 age band differ only by effective date, so the later one
        // can be checked as not yet in force.
        foreach (var (ageFrom, ageTo, rate, from) in new[] { (5, 10, 3.5, "2025-01-01"), (0, 5, 3.1, "2025-01-01"), (0, 5, 3.3, "2026-01-01") })
            store.Add("ODRate", new { VehiTypeID = 1, Zone = "A", CCFrom = 0, CCTo = 1500, AgeFrom = ageFrom, AgeTo = ageTo, ODRate = rate, EffeFrom = from });
        store.Add("TPRate", new { VehiTypeID = 1, CCFrom = 1000, CCTo = 1500, TPPrem = 2094, EffeFrom = "2025-01-01" });
        store.Add("LoadDiscMast", new { LoadDiscName = "Anti-theft", IsLoad = 0 });
        store.Add("LoadDiscRate", new { LoadDiscID = 1, VehiTypeID = 1, Rate = 2.5 });
        store.Add("VoluDeduMast", new { VehiTypeID = 1, DeduAmou = 2500, DiscPerc = 20 });
        store.Add("ServTaxMast", new { EffeFrom = "2020-01-01", ServTax = 18 });
        store.Add("DepreRate", new { AgeFrom = 0.5, AgeTo = 1, DeprPerc = 15 });
        store.Add("NCBMast", new { ClaiFreeYear = 1, NCBPerc = 20 });
        Assert.Equal("ODRate3,TPRate1", Tables(motor.GetPremiumScheduleODLP("1")));
        using (IDataReader reader = motor.GetRatesByLoadDesc(1))
            Assert.True(reader.Read() && (double)reader["Rate"] == 2.5 && (string)reader["LoadDiscName"] == "Anti-theft");
        Assert.Equal("2500", Column(motor.GetVoluntaryDeductible("1"), "DeduAmou"));
        Assert.Equal(20.0, motor.GetVoulDiscPercByVehiTypeAndAmount("1", 2500));
        Assert.Equal("18", Column(motor.GetServiceTax(), "ServTax"));
        // Age 0.75 lies in the only depreciation band, giving 15, while age 20 lies outside it and
        // yields null.
        Assert.True(15.0.Equals(motor.GetDepreciaterateByVehiAge(0.75m)) && motor.GetDepreciaterateByVehiAge(20m) == null);
        // Vehicle age 5 falls in the 0 to 5 band rather than 5 to 10, and of that band's two rows
        // only the 3.1 rate is in force on the given date.
        DataSet basic = motor.GetBasicODPremium(5m, "1", "A", "1200", "2025-12-31");
        Assert.Equal("ODRate1,TPRate1 3.1", Tables(basic) + " " + Column(basic.Tables[0], "ODRate"));
        Assert.Equal("20", Column(motor.GetNCBMast(), "NCBPerc"));
    }

    [Fact]
    public void SavesAddOnsWithRatesAndMarksThoseOnThePolicy()
    {
        using var store = Seed(out var motor);
        // An add-on ID of 0 saves a new add-on together with its rate rows, here one per segment
        // for vehicle ages 0 to 3.
        Assert.True(motor.SaveAddOnDetails(0, Set(Table("AddOnMast", new { AddOnName = "Zero Dep", InsuID = 1, ProdID = 1, VehiTypeID = 1 }),
            Table("AddOnRate", new { Segment = "1", AgeFrom = 0, AgeTo = 3, Rate = 0.4 }, new { Segment = "2", AgeFrom = 0, AgeTo = 3, Rate = 0.5 }))));
        Assert.True(motor.SaveAddOnDetails(0, Set(Table("AddOnMast", new { AddOnName = "RSA", InsuID = 1, ProdID = 1, VehiTypeID = 1 }))));
        Assert.Equal("RSA,Zero Dep", Column(motor.GetAddOnByVehiTypeAndProdID(1, 1), "AddOnName"));
        Assert.Equal(2, motor.GetAddOnRateByVehiAgeAndAddOnID(1, 2).Rows.Count);
        Assert.Equal("0.5", Column(motor.GetAddonRateBySegVehiAge(1, "2", 2), "Rate"));
        // Both add-ons are listed by name; the one saved without rates shows an empty rate, and
        // the other shows its segment 1 rate.
        Assert.Equal(",0.4", Column(motor.GetAddonsByInsuAndVehiType(1, 1, 2, "1").Tables[0], "Rate"));
        store.Add("PoliAddOn", new { PoliID = 1, AddOnID = 1 });
        DataTable saved = motor.GetSavedAddOns(1, 1, 1, 2, 2);
        // Only add-on 1, linked to policy 1 by the row just added, is marked saved, and its rate
        // is the segment 2 one.
        Assert.Equal(",0.5 0,1", Column(saved, "Rate", "IsSaved"));
        Assert.True(motor.SaveSegmentDetails(new Parameters { { "VehiID", 1 }, { "Segment", "2" } }));
        Assert.Equal("2", store.Data.GetScalar("SELECT Segment FROM VehiMast"));
        // Deleting the add-on also removes its rates, so the rate lookup for it is empty
        // afterwards.
        Assert.True(motor.DeleteMotorAddOnByAddOnID(1));
        Assert.Empty(motor.GetAddOnRateByVehiAgeAndAddOnID(1, 2).Rows);
    }

    [Fact]
    public void SavesListsAndDeletesClaimsWithSurveyors()
    {
        using var store = Seed(out var motor);
        store.Add("SurvMast", new { SurvName = "Mehra" });
        store.Add("Docu", new { DocuRelaTo = 3, RelaID = 1, DocuName = "FIR" });
        Assert.Equal("Acme", Column(motor.GetInsurerForClaim(1, 1, "Motor"), "InsuName"));
        // Policy 1's product has page type Motor, so asking for another page type finds no
        // insurer.
        Assert.Empty(motor.GetInsurerForClaim(1, 1, "Individual").Rows);
        Assert.True(motor.SaveLossClaimDetails(Table("ClaiMast", new { PoliID = 1, ClaiNo = "C1", SurvID = 1 }).Rows[0]));
        Assert.Equal("Mehra", Column(motor.GetMotorClaimDetails(1), "SurvName"));
        Assert.Equal("ClaiMast1,Docu1", Tables(motor.GetClaimDocument(1)));
        Assert.Equal("Mehra Mehra", Column(motor.GetSurveyorList(), "SurvName") + " " + Column(motor.GetSurveyorListBySurvID(1), "SurvName"));
        // After deletion, the returned claim table is expected to be empty.
        Assert.Empty(motor.DeleteClaimDetails(1, 1).Rows);
    }

    [Fact]
    public void ReadsMasters()
    {
        using var store = Seed(out var motor);
        store.Add("ProdCateMast", new { ProdCateName = "General" });
        store.Add("SaleExec", new { SaleExecName = "Sunil" });
        store.Add("UserMast", new { UserName = "admin", SignText = "Regards" });
        Assert.Equal("Individual", Column(motor.GetCustomerTypeByMemberID(1), "CustType"));
        Assert.Equal("Car Secure,Care", Column(motor.GetProdByInsuID(1), "ProdName"));
        // With the Motor filter, only the first insurer's short name appears because only it sells
        // a motor product; an empty filter returns both.
        Assert.Equal("ACM ACM,BST", Column(motor.GetSnInsuMastList("Motor"), "InsuSnName") + " " + Column(motor.GetSnInsuMastList(""), "InsuSnName"));
        Assert.Equal("ACM", Column(motor.GetOwnAgencyInsuMastList(), "InsuSnName"));
        // The own-agency insurer has no floater product, since the floater belongs to the second
        // insurer, so the filtered list is empty.
        Assert.Empty(motor.GetOwnAgencyInsuMastList("Floater").Rows);
        Assert.Equal("Car Secure", Column(motor.GetProdGrouAndMastData(1, 1), "ProdName"));
        Assert.Equal("Best", Column(motor.GetInsuCompName(3), "InsuName"));
        Assert.Equal("Motor Individual", Column(motor.GetFromPage(1), "PageType") + " " + motor.GetPageTypeByProductID(2));
        Assert.Equal("General", Column(motor.GetProdCategoryMaster(), "ProdCateName"));
        Assert.Equal("Sunil", Column(motor.GetSalesExec("sun"), "SaleExecName"));
        Assert.Equal("Regards", motor.GetSignText(1));
        // The search text matches part of the seeded registration number, which leads to policy
        // M1.
        Assert.Equal("M1", Column(motor.GetPolicySearchResult("AB12"), "PoliNo"));
    }

    [Fact]
    public void ListsCoverNoteBooksAndKeepsThoseWithAUsedLeaf()
    {
        using var store = Seed(out var motor);
        ICompanyBridge company = new CompanyBridge(store.Data);
        // Book 1 is saved with notes 1 to 2 and book 2 with note 3; note 3 is then marked used by
        // giving it a policy.
        company.SaveCoverNote(1, 2, 1, 1, 0, 0);
        company.SaveCoverNote(3, 3, 1, 1, 0, 0);
        store.Data.ExecuteNonQuery("UPDATE CoveNote SET PoliID = 1 WHERE CoveNoteNo = 3");
        // Counts come per book in book order: book 1 has none used and two unused, and book 2 has
        // one used and none unused.
        Assert.Equal("0,1 2,0", Column(motor.GetCoverNoteList(1, 1), "Used", "Unused"));
        Assert.Equal("1", Column(motor.GetCoverNoteList(0, 1), "CoveNoteBookID"));
        // A book with a used note cannot be deleted, while the unused book goes along with its
        // notes, leaving only note 3.
        Assert.True(!motor.DeleteCoverNote(2) && motor.DeleteCoverNote(1));
        Assert.Equal(1L, store.Data.GetScalar("SELECT COUNT(*) FROM CoveNote"));
    }

    [Fact]
    public void SavesEndorsementsAndFindsEarlierPoliciesAndQuotes()
    {
        using var store = Seed(out var motor);
        int renewal = store.Add("PoliMast", new { PoliNo = "M1-R", ProdID = 1, MembID = 1, PrevPoliID = 1, PoliEndDate = "2027-05-31" });
        store.Add("PoliMast", new { PoliNo = "Q1", ProdID = 1, MembID = 1, IsQuote = 1 });
        Assert.True(motor.SaveEndorseMentDetails(1, Table("Endo", new { EndoNo = "E1" })));
        Assert.Equal(1L, store.Data.GetScalar("SELECT PoliID FROM Endo"));
        Assert.Equal("M1", Column(motor.GetPrevPolicyNo(renewal), "PoliNo"));
        // The member's policies come with the latest end date first, and the quote is left out.
        Assert.Equal("M1-R,M1,H1", Column(motor.GetPreviousPolicyBYMembID(1), "PoliNo"));
        // The second argument chooses between the member's quote, with 1, and the renewal's
        // previous policy, with 2.
        Assert.Equal("Q1 M1", Column(motor.GetQuoteAndPreviousPolicy(1, 1, 1, renewal), "PoliNo") + " " + Column(motor.GetQuoteAndPreviousPolicy(1, 2, 1, renewal), "PoliNo"));
    }

    [Fact]
    public void TurnsQuotesIntoPolicies()
    {
        using var store = Seed(out var motor);
        foreach (string number in new[] { "T-9", "T-10" })
            store.Add("PoliMast", new { PoliNo = number, IsTemp = 1 });
        int health = store.Add("PoliMast", new { PoliNo = "Q1", IsQuote = 1 });
        int car = store.Add("PoliMast", new { PoliNo = "Q2", IsQuote = 1 });
        int other = store.Add("PoliMast", new { PoliNo = "Q3", IsQuote = 1 });
        store.Add("PoliPremLoadDisc", new { PoliID = car, LoadDiscID = 1 });
        // The last temporary number added is expected, not the greatest string, which would be
        // T-9.
        Assert.Equal("T-10", motor.GetLastTempPolicy());
        DataRow converted = motor.ConvertHealtQuoteToPolicyByPoliID(Table("PoliMast", new { PoliID = health, PoliNo = "H1" }).Rows[0]).Rows[0];
        Assert.Equal("H1 0", converted["PoliNo"] + " " + converted["IsQuote"]);
        Assert.True(motor.UpdateQuoteToPolicy(Table("PoliMast", new { PoliID = other, PoliNo = "P3" }).Rows[0]));
        DataRow carQuote = Table("PoliMast", new { PoliID = car, PoliNo = "M2" }).Rows[0];
        Assert.Equal("1", Column(motor.GetMotorForQuoteToPolicyByPoliID(carQuote).Tables["PoliPremLoadDisc"], "LoadDiscID"));
        // The quote's load-discount row is replaced by the two given rows, as the next check reads
        // back only IDs 2 and 3.
        Assert.True(motor.NewMotorPolicyDetailsFromQuote(carQuote, Table("PoliPremLoadDisc", new { LoadDiscID = 2 }, new { LoadDiscID = 3 })));
        Assert.Equal("2,3", Column(motor.GetMotorPolicy(car).Tables["PoliPremLoadDisc"], "LoadDiscID"));
        // All three quotes have become policies by this point, so none is still marked as a quote.
        Assert.Equal(0L, store.Data.GetScalar("SELECT COUNT(*) FROM PoliMast WHERE IsQuote = 1"));
        Assert.True(motor.UpdateQuoteByPoliId("R-1", other, 180, 1000));
        // Gross premium is the two amounts added together: 1000 plus 180 gives 1180.
        Assert.Equal("R-1 1180", Column(motor.GetPolicySearchResult("R-1"), "PoliNo", "GrosPrem"));
    }

    [Fact]
    public void ListsMonthsRenewalsAndRenewsAMotorPolicy()
    {
        using var store = Seed(out var motor);
        // Both policies end in month 5, but only the motor one is listed here, while the general
        // check below lists both.
        Assert.Equal("M1", Column(motor.GetMotoPolicyForRenewalByMonth(new Parameters { { "Month", 5 }, { "Year", 2026 } }), "PoliNo"));
        Assert.Equal("H1,M1", Column(motor.CheckRenewalsData(5, 2026), "PoliNo"));
        Assert.Equal("H1,M1 M1", Column(motor.GetRenewalEmails("5", "2026", ""), "PoliNo") + " " + Column(motor.GetRenewalEmails("5", "2026", "1", "0"), "PoliNo"));
        Assert.Equal("H1", Column(motor.GetRenewalSMS("5", "2026", "", 2), "PoliNo"));
        // Renewing policy 1 creates policy 3, copies its vehicle with the same registration, links
        // back through PrevPoliID and marks policy 1 as renewed.
        Assert.True(motor.RenewMotorPolicyDetails(Table("PoliMast", new { PoliNo = "M1-R", ProdID = 1 }).Rows[0], Table("PoliPremLoadDisc", new { LoadDiscID = 1 }), 1,
            Table("PoliAddOn", new { AddOnID = 1 })));
        DataSet renewed = motor.GetMotorPolicy(3);
        Assert.Equal("PoliMast1,MotoPoli1,PoliPremLoadDisc1,PoliAddOn1 MH12AB1234 1 1", Tables(renewed) + " " + Column(renewed.Tables["MotoPoli"], "RegiNo") + " "
            + Column(renewed.Tables["PoliMast"], "PrevPoliID") + " " + Column(motor.GetMotorPolicy(1).Tables["PoliMast"], "IsRenewed"));
    }

    [Fact]
    public void ListsHealthRenewalsWithTheirMembersAndChartPremiums()
    {
        using var store = Seed(out var motor);
        // The two chart rows for one adult differ by child count, 5000 without a child and 9000
        // with one, so individual and floater lookups pick different rows.
        foreach (var (children, premium) in new[] { (0, 5000), (1, 9000) })
            store.Add("HealPremRate", new { ProdID = 2, PlanID = 1, ZoneID = 1, YearID = 1, AgeFrom = 18, AgeTo = 45, SumInsu = 300000, AdulMemb = 1, ChilMemb = children, Prem = premium, EffeFrom = "2025-01-01" });
        Assert.Equal("Policy1,Members2", Tables(motor.GetBasicRenewalIntimation(2)));
        store.Add("PoliMast", new { PoliNo = "Q1", IsQuote = 1, ChanName = "Direct", PoliEndDate = "2026-05-01" });
        DataTable list = motor.GetrenewalListAdvanced("", "2026-05", 1, 0, "Direct").Tables[0];
        // The quote with channel Direct is left out, and with these flags the list carries the
        // address column but not the mobile one.
        Assert.Equal("M1 True False", Column(list, "PoliNo") + " " + list.Columns.Contains("Addr") + " " + list.Columns.Contains("Mobi"));
        Assert.Equal("H1,M1 98,98", Column(motor.GetrenewalListAdvanced("1,2", "", 0, 1, "").Tables[0], "PoliNo", "Mobi"));
        // Saving renewed members copies policy 2's members to the new policy 4 with each stored
        // age raised by one, 40 to 41 and 10 to 11.
        Assert.True(motor.SaveBasicRenewedMembers(store.Add("PoliMast", new { PoliNo = "H1-R", PrevPoliID = 2 })));
        Assert.Equal("41,11", Column(motor.CheckRenewalIndividualType(4).Tables["Members"], "Age"));
        DataTable members = motor.CheckRenewalIndividualType(2).Tables["Members"];
        // Renewal age comes from date of birth at the policy end, giving 39 and 10. The adult's 39
        // lies in the 18 to 45 band for a 5000 individual premium, while the child's 10 lies
        // outside it and gets 0.
        Assert.Equal("39,10 5000,0", Column(members, "RenewalAge", "ChartPrem"));
        // Both members share the floater premium from the row with one adult and one child.
        Assert.Equal("9000,9000", Column(motor.CheckRenewalFloaterType(2).Tables["Members"], "ChartPrem"));
    }

    [Fact]
    public void ReportsReturnTheirNamedTables()
    {
        using var store = Seed(out var motor);
        store.Add("UserMast", new { SignText = "Regards" });
        store.Add("HealPremRate", new { ProdID = 2, Prem = 5000 });
        store.Add("Endo", new { PoliID = 2, EndoNo = "E1" });
        store.Add("PoliMast", new { PoliNo = "Q1", ProdID = 3, IsQuote = 1 });
        // A quote report on policy 1, which is not a quote, leaves every table empty except the
        // signature table.
        Assert.Equal("Policy1,Vehicle1,AddOns0,LoadDisc0,Sign1 Policy0,Vehicle0,AddOns0,LoadDisc0,Sign1", Tables(motor.GetMotorDetailsForReport(1, 1, "Policy")) + " " + Tables(motor.GetMotorDetailsForReport(1, 1, "Quote")));
        Assert.Equal("Policy1,Vehicle1,ODRate0,TPRate0,ProdDisc0,ProdPara0", Tables(motor.GetMotorFactSheetForReport(1)));
        foreach (DataSet health in new[] { motor.GetHealthIndividualForReport(2), motor.GetHealthFloaterForReport(2) })
            Assert.Equal("Policy1,Members2,PreDisease1", Tables(health));
        foreach (DataSet enhanced in new[] { motor.GetIndividualHealthEnhanced(2), motor.GetFloaterHealthEnhanced(2) })
            Assert.Equal("Policy1,Members2,PreDisease1,Endorsements1,Claims0", Tables(enhanced));
        // Policy 3 is the quote added above and fills its policy table; policy 2 is not a quote
        // and yields empty tables.
        Assert.Equal("Policy1,Members0,PreDisease0 Policy0,Members0,PreDisease0", Tables(motor.GetHealtFloatQuoteForReportByPoliID(3)) + " " + Tables(motor.GetHealtFloatQuoteForReportByPoliID(2)));
        foreach (DataSet sheet in new[] { motor.GetBasicFactSheetReport(2), motor.GetIndividualFactSheetReport(2), motor.GetFloaterFactSheetReport(2) })
            Assert.Equal("Chart1,ProdDisc0,ProdPara0", Tables(sheet));
        foreach (DataSet sheet in new[] { motor.GetBasicFactSheetReportByPoliId(2), motor.GetIndividualFactSheetReportByPoliId(2) })
            Assert.Equal("Policy1,Members2,Chart1,ProdDisc0,ProdPara0", Tables(sheet));
    }

    [Fact]
    public void PolicyRegisterFiltersAndUpdates()
    {
        using var store = Seed(out var motor);
        Assert.Equal("H1,M1", Column(motor.GetPoliRegi(0, "Direct", "1", "", ""), "PoliNo"));
        // These arguments narrow the register to the policy sold through Direct.
        Assert.Equal("M1", Column(motor.GetPoliRegi(1, "Direct", "", "", ""), "PoliNo"));
        // A to-date between the two policies' start dates keeps only the health policy, which
        // starts first.
        Assert.Equal("H1", Column(motor.GetPoliRegi(1, "", "", "", "2025-05-31"), "PoliNo"));
        Assert.Empty(motor.GetPoliRegi(1, "", "2", "2025-06-01", "").Rows);
        Assert.True(motor.UpdatePolicyRegi(new Parameters { { "PoliID", 1 }, { "RegiStat", "Checked" } }));
        Assert.Equal("Checked", store.Data.GetScalar("SELECT RegiStat FROM PoliMast WHERE PoliID = 1"));
    }
}
