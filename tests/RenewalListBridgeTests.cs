/// <summary>
/// Runs the renewal bridge against a fresh in-memory database from Store. One fact covers policy
/// lists, intimations and policy numbering, and the other covers motor settings. Within each fact
/// all steps share one database, so later assertions depend on earlier updates.
/// </summary>
public class RenewalListBridgeTests
{
    [Fact]
    public void ListsIntimatesAndNumbersPolicies()
    {
        using var store = new Store();
        int group = store.Add("GrouMast", new { GrouCode = "G1" });
        int ravi = store.Add("MembMast", new { MembName = "Ravi", Addr = "1 Main St", GrouID = group });
        int policy = store.Add("PoliMast", new { PoliNo = "P1", MembID = ravi, PoliEndDate = "2026-05-01" });
        int temp = store.Add("PoliMast", new { PoliNo = "T-1", IsTemp = 1, MembID = ravi, PoliEndDate = "2026-04-01" });
        // A renewal row with no number yet, linked back to policy through PrevPoliID;
        // UpdateRenewdPolinum later fills in its number.
        int renewal = store.Add("PoliMast", new { PoliNo = "", PrevPoliID = policy });
        store.Add("PoliMemb", new { PoliID = policy, MembID = ravi, Age = 40 });
        IRenewalListBridge renewals = new RenewalListBridge(store.Data);
        // The expected order puts the temporary policy before P1, so this depends on the row order
        // the bridge returns.
        Assert.Equal("T-1,P1", Column(renewals.GetRenewalList(policy + "," + temp), "PoliNo"));
        DataSet intimations = renewals.GetIntimationsForPDF(policy.ToString());
        Assert.Equal("1 Main St Ravi", Column(intimations.Tables[0], "Addr") + " " + Column(intimations.Tables[1], "MembName"));
        Assert.Equal("T-1", Column(renewals.GetBulkPoliUpdateBySearch("Rav"), "PoliNo"));
        Assert.True(renewals.UpdatePoliNoOftemps(temp, "P2"));
        // The list is expected to be empty once the only temporary policy has been given a number.
        Assert.Empty(renewals.GetBulkPoliUpdate().Rows);
        Assert.True(renewals.UpdateRenewdPolinum(policy, "P1-R"));
        Assert.Equal("P1-R", Column(renewals.GetRenewalList(renewal.ToString()), "PoliNo"));
        Assert.Equal("G1", Column(renewals.GetGroupList(group.ToString()), "GrouCode"));
        // Id 99 has no row, so only Ravi is expected.
        Assert.Equal("Ravi", Column(renewals.GetMembList(ravi + ",99"), "MembName"));
    }

    [Fact]
    public void SavesFindsAndDeletesMotorSettings()
    {
        using var store = new Store();
        IRenewalListBridge renewals = new RenewalListBridge(store.Data);
        DataTable settings = Table("MotoSett", new { ProdID = 5, GreaThan = 0, LessThan = 5, SettValu = 10.0 },
            new { ProdID = 5, GreaThan = 5, LessThan = 10, SettValu = 20.0 });
        Assert.True(renewals.SaveMotorsettings(settings.Rows[0]) && renewals.SaveMotorsettings(settings.Rows[1]));
        Assert.Equal("10", Column(renewals.GetMotorSettings(0, 5), "SettValu"));
        Assert.Equal(2, renewals.GetMotorSettingByProdID(5).Rows.Count);
        // Ids 1 and 2 are the two saved rows, because the database starts empty.
        Assert.True(renewals.DeleteMotorSettings("1,2"));
        Assert.Empty(renewals.GetMotorSettingByProdID(5).Rows);
    }
}
