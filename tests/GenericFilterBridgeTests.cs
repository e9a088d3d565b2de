public class GenericFilterBridgeTests
{
    private static Store Seed()
    {
        Store store = new Store();
        store.Add("GrouMast", new { GrouCode = "G1", GrouName = "North" });
        store.Add("GrouMast", new { GrouCode = "G2", GrouName = "South" });
        foreach (string name in new[] { "Ravi Kumar", "Asha Rao", "Ravi Shah" })
            store.Add("MembMast", new { MembName = name });
        store.Add("ProdMast", new { InsuID = store.Add("InsuMast", new { InsuName = "Acme" }) });
        store.Add("ProdMast", new { InsuID = store.Add("InsuMast", new { InsuName = "Best" }) });
        store.Add("AgenMast", new { AgenName = "Own" });
        store.Add("AgenMast", new { AgenName = "Other" });
        return store;
    }

    [Fact]
    public void SearchesAndFiltersGroupsCustomersInsurersAndAgencies()
    {
        using var store = Seed();
        IGenericFilterBridge filter = new GenericFilterBridge(store.Data);
        Assert.Equal("South", Store.Column(filter.GetGroupList("sou"), "GrouName"));
        Assert.Equal("G2", Store.Column(filter.GetGroupListBySearchCriteria("GrouName", "EndsWith", "uth"), "GrouCode"));
        Assert.Equal("Ravi Kumar,Ravi Shah", Store.Column(filter.GetCustomerList("Ravi"), "MembName"));
        Assert.Equal("Ravi Shah", Store.Column(filter.GetCustomerList("Ravi", "Ravi Kumar,Asha Rao"), "MembName"));
        Assert.Equal("Asha Rao", Store.Column(filter.GetCustListBySearchCriteria("MembName", "StartsWith", "Asha"), "MembName"));
        Assert.Equal("Acme", Store.Column(filter.GetProdInsuList("1"), "InsuName"));
        Assert.Equal("Other,Own", Store.Column(filter.GetAgencyList(), "AgenName"));
        Assert.Equal("Asha Rao,Ravi Shah", Store.Column(filter.GetFilteredCustomerList("Ravi Shah, Asha Rao"), "MembName"));
        Assert.Equal("Best", Store.Column(filter.GetFilteredInsuMastList("Best"), "InsuName"));
        Assert.Equal("Own", Store.Column(filter.GetFilteredAgentList("Own"), "AgenName"));
    }

    [Fact]
    public void SearchCriteriaEqualsOrContainsAndAnUnknownColumnFindsNothing()
    {
        using var store = Seed();
        IGenericFilterBridge filter = new GenericFilterBridge(store.Data);
        Assert.Empty(filter.GetCustListBySearchCriteria("MembName", "Equals", "Ravi").Rows);
        Assert.Equal("Ravi Kumar,Ravi Shah", Store.Column(filter.GetCustListBySearchCriteria("MembName", "Contains", "avi"), "MembName"));
        Assert.Empty(filter.GetGroupListBySearchCriteria("GrouName = GrouName OR 1", "Equals", "x").Rows);
    }
}
