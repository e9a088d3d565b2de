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
        Assert.Equal("MediAssist,Vidal", Store.Column(tpa.GetTPAMast(), "TPAName"));
        Assert.Equal("MediAssist", Store.Column(tpa.GetTPAMastByTpaID(tpaID), "TPAName"));
        Assert.Equal("Mehra", Store.Column(tpa.GetSurvMastBySurvID(surveyor), "SurvName"));
        var saved = tpa.SaveTPAContant(new Dictionary<string, object> { { "TPAContID", 0 }, { "TPAID", tpaID }, { "ContName", "Iyer" }, { "Phon", "999" } });
        Assert.Equal(true, saved["Success"]);
        int contact = Convert.ToInt32(saved["TPAContID"]);
        tpa.SaveTPAContant(new Dictionary<string, object> { { "TPAContID", contact }, { "Phon", "111" } });
        Assert.Equal("Iyer 111", string.Join(" ", tpa.GetTPAContant(contact).Rows[0].ItemArray.Skip(2).Take(2)));
        Assert.Equal(true, tpa.DeleteTPAContant(new Dictionary<string, string> { { "TPAContID", contact.ToString() } })["Success"]);
        Assert.Equal(false, tpa.DeleteTPAContant(new Dictionary<string, string> { { "TPAContID", contact.ToString() } })["Success"]);
    }
}
