/// <summary>
/// Seeds groups, customers, insurers behind products and agencies into one store, then checks each
/// filter bridge search against the rows it should return. The searches include comma-separated
/// name lists, named match operators and a column argument that is not a plain column name.
/// </summary>
public class GenericFilterBridgeTests
{
    [Fact]
    public void SearchesAndFiltersGroupsCustomersInsurersAndAgencies()
    {
        using var store = new Store();
        store.Add("GrouMast", new { GrouCode = "G1", GrouName = "North" });
        store.Add("GrouMast", new { GrouCode = "G2", GrouName = "South" });
        foreach (string name in new[] { "Ravi Kumar", "Asha Rao", "Ravi Shah" })
            store.Add("MembMast", new { MembName = name });
        store.Add("ProdMast", new { InsuID = store.Add("InsuMast", new { InsuName = "Acme" }) });
        store.Add("ProdMast", new { InsuID = store.Add("InsuMast", new { InsuName = "Best" }) });
        foreach (string name in new[] { "Own", "Other" })
            store.Add("AgenMast", new { AgenName = name });
        IGenericFilterBridge filter = new GenericFilterBridge(store.Data);
        Assert.Equal("South", Column(filter.GetGroupList("sou"), "GrouName"));
        Assert.Equal("G2", Column(filter.GetGroupListBySearchCriteria("GrouName", "EndsWith", "uth"), "GrouCode"));
        Assert.Equal("Ravi Kumar,Ravi Shah", Column(filter.GetCustomerList("Ravi"), "MembName"));
        // The second argument lists names to leave out, so only the one matching name not in that
        // list is expected.
        Assert.Equal("Ravi Shah", Column(filter.GetCustomerList("Ravi", "Ravi Kumar,Asha Rao"), "MembName"));
        Assert.Equal("Asha Rao", Column(filter.GetCustListBySearchCriteria("MembName", "StartsWith", "Asha"), "MembName"));
        Assert.Equal("Acme", Column(filter.GetProdInsuList("1"), "InsuName"));
        Assert.Equal("Other,Own", Column(filter.GetAgencyList(), "AgenName"));
        // The list is split on commas with its spaces dropped, and the expected rows come back in
        // name order rather than list order.
        Assert.Equal("Asha Rao,Ravi Shah", Column(filter.GetFilteredCustomerList("Ravi Shah, Asha Rao"), "MembName"));
        Assert.Equal("Best", Column(filter.GetFilteredInsuMastList("Best"), "InsuName"));
        Assert.Equal("Own", Column(filter.GetFilteredAgentList("Own"), "AgenName"));
        // Equals compares whole values, so a first name alone matches no full name.
        Assert.Empty(filter.GetCustListBySearchCriteria("MembName", "Equals", "Ravi").Rows);
        Assert.Equal("Ravi Kumar,Ravi Shah", Column(filter.GetCustListBySearchCriteria("MembName", "Contains", "avi"), "MembName"));
        // A column argument carrying an expression is expected to return no rows rather than match
        // every group.
        Assert.Empty(filter.GetGroupListBySearchCriteria("GrouName = GrouName OR 1", "Equals", "x").Rows);
    }
}
