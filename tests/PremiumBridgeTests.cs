/// <summary>
/// Seeds one product's health chart, discount rows keyed by type, two product parameters and two
/// service tax rates, then checks the floater and individual premium bridges' results as rounded
/// strings.
/// </summary>
public class PremiumBridgeTests
{
    // Floater chart 10000 from 2025-04, 12000 from 2026-04; individual 5000; parameter 1 loads.
    private static Store Seed()
    {
        Store store = new Store();
        store.Add("ProdMast", new { InsuID = store.Add("InsuMast", new { InsuName = "Acme" }) });
        foreach (var (adults, children, premium, from) in new[] { (2, 1, 10000, "2025-04-01"), (2, 1, 12000, "2026-04-01"), (1, 0, 5000, "2025-04-01") })
            store.Add("HealPremRate", new { ProdID = 1, PlanID = 1, ZoneID = 1, YearID = 1, AgeFrom = 18, AgeTo = 45, SumInsu = 300000, AdulMemb = adults, ChilMemb = children, Prem = premium, EffeFrom = from });
        foreach (var (type, key, percent) in new[] { ("Dedu", 25000, 10.0), ("Family", 3, 5.0), ("Indi", 2, 4.0), ("CoPay", 20, 20.0), ("Year", 2, 7.5), ("Claim", 1, 10.0) })
            store.Add("ProdDisc", new { ProdID = 1, DiscType = type, DiscKey = key, DiscPerc = percent });
        foreach (var (number, load, from, tax) in new[] { (1, 1, "2025-01-01", 15), (2, 0, "2026-01-01", 18) })
        {
            store.Add("ProdPara", new { ProdID = 1, ParaNo = number, IsLoad = load });
            store.Add("ServTaxMast", new { EffeFrom = from, ServTax = tax });
        }
        return store;
    }

    [Fact]
    public void FloaterBasicPremiumFromChartRateOrBasicPremium()
    {
        using var store = Seed();
        INLGetFlotBasePremBridge floater = new GetFlotBasePremBridge(store.Data);
        string Basic(string premRate, double sum, double voluDedu, string addOn, string dailyCash, int year) =>
            floater.GetBasicPremium("9000", 3, premRate, 1, 1, 1, 1, 30, sum, 2, 1, voluDedu, "", addOn, "", "", "2026-05-01", dailyCash, year);
        Assert.Equal("11252", Basic("", 300000, 25000, "100", "50.5", 0));
        Assert.Equal("10000", Basic("", 300000, 0, "", "", 2025));
        // A premium rate argument is applied per thousand of sum insured: 300000 times 1.005 over
        // 1000 is 301.5, rounded to 302.
        Assert.Equal("302", Basic("1.005", 300000, 0, "", "", 0));
        // No chart row has a sum insured of 500000, so the basic premium given as the first
        // argument, 9000, comes back.
        Assert.Equal("9000", Basic("", 500000, 0, "", "", 0));
    }

    [Fact]
    public void ParametersLoadOrDiscountInTurn()
    {
        using var store = Seed();
        INLGetFlotBasePremBridge floater = new GetFlotBasePremBridge(store.Data);
        // Parameter 1 loads 10 percent, taking 10000 to 11000, and parameter 2 discounts 5 percent
        // to 10450; the third value has no seeded parameter and changes nothing.
        Assert.Equal("10450", floater.CalculateParameter(10000, "10", "5", "7", "", "", "", "", "", "", "", 1));
    }

    [Fact]
    public void ServiceTaxInForceIsTakenOut()
    {
        using var store = Seed();
        INLGetFlotBasePremBridge floater = new GetFlotBasePremBridge(store.Data);
        Assert.Equal("10000", floater.GetExcludeServtaxPrem("11800", "2026-02-01"));
        // The earlier tax of 15 applies here: 11800 divided by 1.15 is about 10260.9, rounded to
        // 10261, while the first call divides by 1.18 for 10000.
        Assert.Equal("10261", floater.GetExcludeServtaxPrem("11800", "2025-06-01"));
    }

    [Fact]
    public void FloaterCalculatorSteps()
    {
        using var store = Seed();
        INLFlotPremCalcBridge floater = new FlotPremCalcBridge(store.Data);
        // Each step applies one discount or load to 5300: 5 percent for a family of 3 gives 5035,
        // 10 percent for a 25000 deductible gives 4770, and a 20 percent co-pay gives 4240. A 10
        // percent load then a 5 percent discount gives 5538.5, rounded to 5539, and 2.5 percent
        // gives 5432.5, rounded to 5433. The last step leaves the amount unchanged.
        string[] expected = { "5035", "4770", "4240", "5539", "5433", "5300" };
        for (int step = 1; step <= 6; step++)
            Assert.Equal(expected[step - 1], floater.GetPremCalcStep(1, "5300", 3, 25000, 20, 2.5f, step, "10", "5", ""));
    }

    [Fact]
    public void IndividualCalculatorSteps()
    {
        using var store = Seed();
        INLIndiPremCalcBridge individual = new IndiPremCalcBridge(store.Data);
        // Step 1 takes the 4 percent individual discount keyed 2 off 10000 for 9600, and step 6
        // takes the 7.5 percent year discount keyed 2 for 9250.
        foreach (var (step, expected) in new[] { (1, "9600"), (6, "9250") })
            Assert.Equal(expected, individual.IndiPremCalcBL(1, "10000", 2, 25000, 20, 2.5f, step, "10", "5", "", "", "", "", 2));
    }

    [Fact]
    public void IndividualBasePremiumTakesTheMembersAgeAndChecksTheInsurer()
    {
        using var store = Seed();
        int member = store.Add("MembMast", new { MembName = "Ravi", DOB = "1990-06-15" });
        INLIndiPremCalcBridge individual = new IndiPremCalcBridge(store.Data);
        string Base(int membID, string insuId) =>
            individual.GetIndiBasePrem(1, 1, 1, 1, 0, "300000", 25000, "10", "", "", "", "", "", "200", "", "", 1, 5, membID, "2026-05-01", insuId);
        Assert.Equal("5917", Base(member, "0"));
        Assert.Equal("5917", Base(member, "1"));
        // The product belongs to insurer 1, so insurer 2 gives 0, while 0 and 1 both give the same
        // premium.
        Assert.Equal("0", Base(member, "2"));
        // With no member, the result is just the 200 passed as an argument.
        Assert.Equal("200", Base(0, "0"));
    }
}
