/// <summary>
/// Checks that the lookup bridge returns every insurer, the rows matching a parameter, and one
/// sorted page plus a total-row table, and that a sort key naming no column is refused with
/// ArgumentException.
/// </summary>
public class LookUpBridgeTests
{
    [Fact]
    public void LooksUpAllFilteredAndPagedRowsAndRefusesASortThatIsNotAColumn()
    {
        using var store = new Store();
        foreach (string name in new[] { "Beta", "Alpha", "Gamma" })
            store.Add("InsuMast", new { InsuName = name });
        INLLookUpBridge lookup = new LookUpBridge(store.Data);
        Assert.Equal(3, lookup.LookUpData(NLLookUpType.InsuMast).Rows.Count);
        Assert.Equal(2L, lookup.LookUpData(NLLookUpType.InsuMast, new Parameters { { "InsuName", "Alpha" } }).Rows[0]["InsuID"]);
        // Sorted by name and split two to a page, page 2 holds only the third name, while the
        // second table still counts all 3 rows.
        DataSet page = lookup.LookUpPageData(NLLookUpType.InsuMast, new Parameters { { "PageNo", 2 }, { "PageSize", 2 }, { "SortBy", "InsuName" } });
        Assert.Equal("Gamma 3", Column(page.Tables[0], "InsuName") + " " + page.Tables[1].Rows[0]["TotalRows"]);
        Assert.Throws<ArgumentException>(() => lookup.LookUpPageData(NLLookUpType.InsuMast, new Parameters { { "PageNo", 1 }, { "PageSize", 2 }, { "SortBy", "Nope" } }));
    }
}
