/// <summary>
/// Checks the TPA bridge against a fresh in-memory database. It covers TPA and surveyor look-ups,
/// then a contact's insert, partial update and delete, with each step using the id produced by the
/// step before.
/// </summary>
public class TPABridgeTests
{
    [Fact]
    public void GetsTPAsAndSurveyorsAndSavesAndDeletesContacts()
    {
        using var store = new Store();
        int tpaID = store.Add("TPAMast", new { TPAName = "MediAssist" });
        store.Add("TPAMast", new { TPAName = "Vidal" });
        int surveyor = store.Add("SurvMast", new { SurvName = "Mehra" });
        ITPABridge tpa = new TPABridge(store.Data);
        Assert.Equal("MediAssist,Vidal", Column(tpa.GetTPAMast(), "TPAName"));
        Assert.Equal("MediAssist", Column(tpa.GetTPAMastByTpaID(tpaID), "TPAName"));
        Assert.Equal("Mehra", Column(tpa.GetSurvMastBySurvID(surveyor), "SurvName"));
        var saved = tpa.SaveTPAContant(new Dictionary<string, object> { { "TPAContID", 0 }, { "TPAID", tpaID }, { "ContName", "Iyer" }, { "Phon", "999" } });
        Assert.Equal(true, saved["Success"]);
        int contact = Convert.ToInt32(saved["TPAContID"]);
        // Only Phon is passed, yet ContName is still Iyer afterwards, so an update leaves fields
        // it is not given as they were.
        tpa.SaveTPAContant(new Dictionary<string, object> { { "TPAContID", contact }, { "Phon", "111" } });
        Assert.Equal("Iyer 111", Column(tpa.GetTPAContant(contact), "ContName", "Phon"));
        var key = new Dictionary<string, string> { { "TPAContID", contact.ToString() } };
        Assert.Equal(true, tpa.DeleteTPAContant(key)["Success"]);
        // The row is already gone, so a second delete reports failure.
        Assert.Equal(false, tpa.DeleteTPAContant(key)["Success"]);
    }
}
