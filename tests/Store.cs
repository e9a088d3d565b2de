using System;
using System.Data;
using System.IO;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

/// <summary>
/// A new in-memory database with Schema.sql applied, and one-line inserts for test rows.
/// </summary>
public class Store : IDisposable
{
    public DataLib Data = new DataLib("Data Source=:memory:");

    public Store()
    {
        Data.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
    }

    /// <summary>
    /// Inserts one row whose columns are the properties of values; returns its id.
    /// </summary>
    public int Add(string table, object values)
    {
        Parameters parameters = new Parameters();
        foreach (var property in values.GetType().GetProperties())
            parameters[property.Name] = property.GetValue(values);
        return Convert.ToInt32(Data.GetScalar("INSERT INTO " + table + " (" + string.Join(", ", parameters.Keys) + ") VALUES ("
            + string.Join(", ", parameters.Keys.Select(name => "@" + name)) + "); SELECT last_insert_rowid();", parameters));
    }

    /// <summary>
    /// A table of the given name with one column per property of the first row, holding the rows.
    /// </summary>
    public static DataTable Table(string name, params object[] rows)
    {
        DataTable table = new DataTable(name);
        foreach (var property in rows[0].GetType().GetProperties())
            table.Columns.Add(property.Name, property.PropertyType);
        foreach (object row in rows)
            table.Rows.Add(row.GetType().GetProperties().Select(property => property.GetValue(row)).ToArray());
        return table;
    }

    /// <summary>
    /// The column's values, comma-separated, for one-line assertions.
    /// </summary>
    public static string Column(DataTable table, string name)
    {
        return string.Join(",", table.AsEnumerable().Select(row => row[name]));
    }

    public void Dispose()
    {
        Data.Dispose();
    }
}
