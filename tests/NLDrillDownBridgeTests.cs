/// <summary>
/// Seeds one insurer with one product, two policies and a quote, then checks the drill-down at
/// three levels. With no parameters it rolls policies up by insurer; once an insurer is given it
/// rolls them up by product; once a product is also given it lists single policies. Dates narrow
/// each level.
/// </summary>
public class NLDrillDownBridgeTests
{
    [Fact]
    public void DrillsDownFromInsurerToProductToPolicyLeavingQuotesOut()
    {
        using var store = new Store();
        int insurer = store.Add("InsuMast", new { InsuName = "Acme" });
        int product = store.Add("ProdMast", new { InsuID = insurer, ProdName = "Health" });
        foreach (var (number, quote, start, premium) in new[] { ("P1", 0, "2026-01-10", 100), ("P2", 0, "2026-03-10", 50), ("Q1", 1, "2026-01-10", 900) })
            store.Add("PoliMast", new { PoliNo = number, IsQuote = quote, InsuID = insurer, ProdID = product, PoliStarDate = start, GrosPrem = premium });
        INLDrillDownBridge drillDown = new NLDrillDownBridge(store.Data);
        // The quote's 900 is left out, so the insurer shows 2 policies and a total of 100 plus 50,
        // giving 150.
        Assert.Equal("Acme 2 150", Column(drillDown.NLDrillDown(new Parameters()).Tables[0], "InsuName", "PoliCount", "TotPrem"));
        Assert.Equal("Health 100", Column(drillDown.NLDrillDown(new Parameters { { "InsuID", insurer }, { "ToDate", "2026-02-01" } }).Tables[0], "ProdName", "TotPrem"));
        DataTable policies = drillDown.NLDrillDown(new Parameters { { "InsuID", insurer }, { "ProdID", product }, { "FromDate", "2026-02-01" } }).Tables[0];
        Assert.Equal("P2", Column(policies, "PoliNo"));
    }
}
