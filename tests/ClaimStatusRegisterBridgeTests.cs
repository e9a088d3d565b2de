/// <summary>
/// Builds one Motor product and one Individual product with a policy and a claim on each, then
/// checks the register's filters and a status update against them.
/// </summary>
public class ClaimStatusRegisterBridgeTests
{
    [Fact]
    public void FiltersTheRegisterAndUpdatesAStatus()
    {
        using var store = new Store();
        int open = store.Add("ClaiStat", new { ClaiStatName = "Open" });
        int settled = store.Add("ClaiStat", new { ClaiStatName = "Settled" });
        int motor = store.Add("ProdMast", new { ProdName = "Car", PageType = "Motor" });
        int health = store.Add("ProdMast", new { ProdName = "Care", PageType = "Individual" });
        int carPolicy = store.Add("PoliMast", new { PoliNo = "M1", ProdID = motor });
        int carClaim = store.Add("ClaiMast", new { PoliID = carPolicy, ClaiNo = "C1", ClaiDate = "2026-01-05", ClaiStatID = open });
        store.Add("ClaiMast", new { PoliID = store.Add("PoliMast", new { PoliNo = "H1", ProdID = health }), ClaiNo = "C2", ClaiDate = "2026-02-05", ClaiStatID = open });
        IClaimStatusRegisterBridge register = new ClaimStatusRegisterBridge(store.Data);
        // With no filters both claims appear, C1 before C2.
        Assert.Equal("C1,C2", Column(register.GetClaimStatusRegister(), "ClaiNo"));
        Assert.Equal("C1", Column(register.GetClaimStatusRegister(PageName: "Motor"), "ClaiNo"));
        // Empty PageName and Statusid act like no filter, so only the date range applies, and it
        // keeps C2 alone.
        Assert.Equal("C2", Column(register.GetClaimStatusRegister("2026-02-01", "2026-02-28", "", ""), "ClaiNo"));
        Assert.True(register.UpdateClaimStatus(new Parameters { { "ClaimID", carClaim }, { "ClaiStatID", settled }, { "SettAmou", 500 } }));
        // Filtering by the new status finds the car claim, joined to its PoliNo and status name
        // and carrying the SettAmou set by the update.
        Assert.Equal("M1 Settled 500", Column(register.GetClaimStatusRegister(Statusid: settled.ToString()), "PoliNo", "ClaiStatName", "SettAmou"));
    }
}
