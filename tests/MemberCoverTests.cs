/// <summary>
/// Seeds two members in separate groups, and only the first holds a policy with a pre-disease cover
/// and a free check-up. The tests check that the cover, claim-status register and check-up bridges
/// list groups, group members, policy rows and search hits from those rows.
/// </summary>
public class MemberCoverTests
{
    // Ravi of group G1 on policy P1 has a pre-disease cover and a free check-up; Asha of G2 neither.
    private static Store Seed()
    {
        Store store = new Store();
        int ravi = store.Add("MembMast", new { MembName = "Ravi", GrouID = store.Add("GrouMast", new { GrouCode = "G1" }) });
        store.Add("MembMast", new { MembName = "Asha", GrouID = store.Add("GrouMast", new { GrouCode = "G2" }) });
        int policy = store.Add("PoliMast", new { PoliNo = "P1", MembID = ravi });
        store.Add("PreDiseCove", new { PoliID = policy, MembID = ravi, DiseName = "Asthma" });
        store.Add("FreeHealChec", new { PoliID = policy, MembID = ravi, DueDate = "2026-06-01" });
        return store;
    }

    [Fact]
    public void FindsPreDiseaseCoversByGroupPolicyAndSearchThroughBothBridges()
    {
        using var store = Seed();
        IPrediseaseCoverBridge cover = new PrediseaseCoverBridge(store.Data);
        // Only the group whose member has a cover is listed, which is also why the second group
        // code returns no rows below.
        Assert.Equal("G1", Column(cover.GetGroupCodeList(), "GrouCode"));
        Assert.Equal("Ravi", Column(cover.GetGroupDataByCode("G1"), "MembName"));
        Assert.Empty(cover.GetGroupDataByCode("G2").Rows);
        Assert.Equal("Asthma", Column(cover.GetPrediseaseMembByPolicyNo("P1"), "DiseName"));
        // The search text matches the disease name regardless of case, as the lower-case fragment
        // finds the cover.
        Assert.Equal("P1", Column(cover.GetPreDiseaseCoverBySearch("asth"), "PoliNo"));
        IClaimStatusRegisterBridge register = new ClaimStatusRegisterBridge(store.Data);
        Assert.Equal("Ravi", Column(register.GetGroupDataByCode("G1"), "MembName"));
        Assert.Equal("Asthma", Column(register.GetPrediseaseMembByPolicyNo("P1"), "DiseName"));
        // The register bridge's search is expected to match the member name as well.
        Assert.Equal("Asthma", Column(register.GetPreDiseaseCoverBySearch("Rav"), "DiseName"));
    }

    [Fact]
    public void FindsFreeHealthCheckUpsByGroupPolicyAndSearch()
    {
        using var store = Seed();
        IFreeHealthCheckUpBridge checkUp = new FreeHealthCheckUpBridge(store.Data);
        Assert.Equal("G1", Column(checkUp.GetGroupCodeList(), "GrouCode"));
        Assert.Equal("2026-06-01", Column(checkUp.GetGroupDataByCode("G1"), "DueDate"));
        Assert.Equal("Ravi", Column(checkUp.GetPrediseaseMembByPolicyNo("P1"), "MembName"));
        Assert.Equal("Ravi", Column(checkUp.GetPreDiseaseCoverBySearch("P1"), "MembName"));
        // The second member has no check-up, so searching by that name finds nothing.
        Assert.Empty(checkUp.GetPreDiseaseCoverBySearch("Asha").Rows);
    }
}
