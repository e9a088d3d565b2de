/*
 * Deletes any earlier database file, opens a DataLib connection on a fresh SQLite file and runs
 * the schema script before any bridge touches it. Each record is built by the local Row helper as
 * a one-row DataTable and handed to CompanyBridge. The policy rows are built from the customer's
 * MembID and the insurer's InsuID, which are read back from those rows after their saves. Three
 * read-only bridges then share the same DataLib. Print writes each result row as name=value pairs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.AppServices.MediatorBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

// Makes a new database file, applies Schema.sql, saves an insurer, two customers and their policies
// through CompanyBridge, and prints what a lookup, a filter and a renewal list return.
string file = Path.Combine(Path.GetTempPath(), "vmgold-example.db");
// File.Delete does nothing when the file is missing, so every run starts from an empty database.
File.Delete(file);
using DataLib data = new DataLib("Data Source=" + file);
// The schema has to exist before the first save, because the helpers look up each table's columns.
data.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));

ICompanyBridge company = new CompanyBridge(data);
DataRow insurer = Row("InsuMast", ("InsuID", 0), ("InsuName", "Acme General"));
company.SaveMasterDetail(insurer, null);
foreach (string name in new[] { "Ravi Kumar", "Asha Rao" })
{
    DataRow customer = Row("MembMast", ("MembID", 0), ("MembName", name), ("City", "Pune"));
    company.SaveCustomerMast(customer);
    company.SavePoliData(Row("PoliMast", ("PoliNo", "POL-" + customer["MembID"]), ("InsuID", insurer["InsuID"]), ("MembID", customer["MembID"]),
        ("PoliEndDate", "2027-01-31"), ("GrosPrem", 12000)), null);
}

INLLookUpBridge lookup = new LookUpBridge(data);
IGenericFilterBridge filter = new GenericFilterBridge(data);
IRenewalListBridge renewals = new RenewalListBridge(data);
Print("Insurers (LookUpData)", lookup.LookUpData(NLLookUpType.InsuMast));
Print("Customers matching 'ra' (GetCustomerList)", filter.GetCustomerList("ra"));
Print("Renewal list of policies 1,2 (GetRenewalList)", renewals.GetRenewalList("1,2"));

// Each column's type comes from its value's runtime type, so ("InsuID", 0) makes an Int32 column;
// a null value would throw at GetType.
static DataRow Row(string table, params (string Name, object Value)[] values)
{
    DataTable rows = new DataTable(table);
    foreach (var (name, value) in values)
        rows.Columns.Add(name, value.GetType());
    // The values go in the same order as the columns were added, and the table is given the
    // caller's name.
    return rows.Rows.Add(values.Select(value => value.Value).ToArray());
}

// Convert.ToString turns DBNull into "", so null and empty columns are left out of the printed
// line.
static void Print(string title, DataTable table)
{
    Console.WriteLine(title);
    foreach (DataRow row in table.Rows)
        Console.WriteLine("  " + string.Join(", ", table.Columns.Cast<DataColumn>().Where(column => Convert.ToString(row[column]) != "")
            .Select(column => column.ColumnName + "=" + row[column])));
}
