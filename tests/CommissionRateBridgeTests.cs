/// <summary>
/// Saves one CommRate row, reads it back by CommID and by insurer and agent, then deletes it.
/// </summary>
public class CommissionRateBridgeTests
{
    [Fact]
    public void SavesGetsAndDeletesRates()
    {
        using var store = new Store();
        int insurer = store.Add("InsuMast", new { InsuName = "Acme" });
        int agent = store.Add("AgenMast", new { AgenName = "Own" });
        int product = store.Add("ProdMast", new { ProdName = "Health" });
        ICommissionRateBridge rates = new CommissionRateBridge(store.Data);
        DataTable table = Table("CommRate", new { CommID = 0, InsuID = insurer, AgenID = agent, ProdID = product, CommPerc = 12.5 });
        Assert.True(rates.SaveCommissionRateData(table));
        // CommID 0 marks a new row; the save writes the new ID back into the table, and the reads
        // below use it.
        int id = (int)table.Rows[0]["CommID"];
        Assert.Equal("12.5 Own", Column(rates.GetCommRateDeta(id).Tables[0], "CommPerc", "AgenName"));
        Assert.Equal("Health", Column(rates.GetCommRateDataByInsuID(insurer, agent).Tables[0], "ProdName"));
        // A wrong InsuID deletes nothing and answers false, so the row is still there for the next
        // delete.
        Assert.False(rates.DeleteCommRate(id, insurer + 1));
        Assert.True(rates.DeleteCommRate(id, insurer));
        Assert.Empty(rates.GetCommRateDeta(id).Tables[0].Rows);
    }
}
