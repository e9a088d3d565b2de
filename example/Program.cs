using System;
using System.Data;
using System.IO;
using System.Linq;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.AppServices.MediatorBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

// Makes a new database file, applies Schema.sql, saves a few rows and prints what three calls return.
string file = Path.Combine(Path.GetTempPath(), "vmgold-example.db");
File.Delete(file);
using DataLib data = new DataLib("Data Source=" + file);
data.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));

int InsertRow(string sql, Parameters values) => Convert.ToInt32(data.GetScalar(sql + "; SELECT last_insert_rowid();", values));
int insurer = InsertRow("INSERT INTO InsuMast (InsuName) VALUES (@Name)", new Parameters { { "Name", "Acme General" } });
foreach (string name in new[] { "Ravi Kumar", "Asha Rao" })
{
    int member = InsertRow("INSERT INTO MembMast (MembName, City) VALUES (@Name, 'Pune')", new Parameters { { "Name", name } });
    InsertRow("INSERT INTO PoliMast (PoliNo, InsuID, MembID, PoliEndDate, GrosPrem) VALUES (@No, @InsuID, @MembID, '2027-01-31', 12000)",
        new Parameters { { "No", "POL-" + member }, { "InsuID", insurer }, { "MembID", member } });
}

IRenewalListBridge renewals = new RenewalListBridge(data);
DataTable setting = new DataTable("MotoSett");
setting.Columns.Add("ProdID", typeof(int));
setting.Columns.Add("GreaThan", typeof(int));
setting.Columns.Add("LessThan", typeof(int));
setting.Columns.Add("SettValu", typeof(double));
renewals.SaveMotorsettings(setting.Rows.Add(1, 0, 5, 15.0));

Print("Insurers (LookUpBridge.LookUpData)", new LookUpBridge(data).LookUpData(NLLookUpType.InsuMast));
Print("Customers matching 'ra' (GenericFilterBridge.GetCustomerList)", new GenericFilterBridge(data).GetCustomerList("ra"));
Print("Renewal list of policies 1,2 (RenewalListBridge.GetRenewalList)", renewals.GetRenewalList("1,2"));
Print("Motor settings 0..5 (RenewalListBridge.GetMotorSettings)", renewals.GetMotorSettings(0, 5));

static void Print(string title, DataTable table)
{
    Console.WriteLine(title);
    foreach (DataRow row in table.Rows)
        Console.WriteLine("  " + string.Join(", ", table.Columns.Cast<DataColumn>().Where(column => Convert.ToString(row[column]) != "")
            .Select(column => column.ColumnName + "=" + row[column])));
}
