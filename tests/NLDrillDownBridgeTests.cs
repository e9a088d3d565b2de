public class NLDrillDownBridgeTests
{
    [Fact]
    public void DrillsDownFromInsurerToProductToPolicyLeavingQuotesOut()
    {
        using var store = new Store();
        int insurer = store.Add("InsuMast", new { InsuName = "Acme" });
        int product = store.Add("ProdMast", new { InsuID = insurer, ProdName = "Health" });
        store.Add("PoliMast", new { PoliNo = "P1", InsuID = insurer, ProdID = product, PoliStarDate = "2026-01-10", GrosPrem = 100.0 });
        store.Add("PoliMast", new { PoliNo = "P2", InsuID = insurer, ProdID = product, PoliStarDate = "2026-03-10", GrosPrem = 50.0 });
        store.Add("PoliMast", new { PoliNo = "Q1", IsQuote = 1, InsuID = insurer, ProdID = product, PoliStarDate = "2026-01-10", GrosPrem = 900.0 });
        INLDrillDownBridge drillDown = new NLDrillDownBridge(store.Data);
        DataRow perInsurer = drillDown.NLDrillDown(new Parameters()).Tables[0].Rows[0];
        Assert.Equal("Acme", perInsurer["InsuName"]);
        Assert.Equal(2L, perInsurer["PoliCount"]);
        Assert.Equal(150.0, perInsurer["TotPrem"]);
        DataRow perProduct = drillDown.NLDrillDown(new Parameters { { "InsuID", insurer }, { "ToDate", "2026-02-01" } }).Tables[0].Rows[0];
        Assert.Equal("Health", perProduct["ProdName"]);
        Assert.Equal(100.0, perProduct["TotPrem"]);
        DataTable policies = drillDown.NLDrillDown(new Parameters { { "InsuID", insurer }, { "ProdID", product }, { "FromDate", "2026-02-01" } }).Tables[0];
        Assert.Equal("P2", Store.Column(policies, "PoliNo"));
    }
}
