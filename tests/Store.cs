using System.IO;
using Bralerio.Shared.DataAccess;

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

    // Inserts one row whose columns are the properties of values; returns its id.
    public int Add(string table, object values)
    {
        Parameters parameters = new Parameters();
        foreach (var property in values.GetType().GetProperties())
            parameters[property.Name] = property.GetValue(values);
        return Convert.ToInt32(Data.GetScalar("INSERT INTO " + table + " (" + string.Join(", ", parameters.Keys) + ") VALUES ("
            + string.Join(", ", parameters.Keys.Select(name => "@" + name)) + "); SELECT last_insert_rowid();", parameters));
    }

    // A table with one column per property of the first row, holding the rows.
    public static DataTable Table(string name, params object[] rows)
    {
        DataTable table = new DataTable(name);
        foreach (var property in rows[0].GetType().GetProperties())
            table.Columns.Add(property.Name, property.PropertyType);
        foreach (object row in rows)
            table.Rows.Add(row.GetType().GetProperties().Select(property => property.GetValue(row)).ToArray());
        return table;
    }

    public static DataSet Set(params DataTable[] tables)
    {
        DataSet set = new DataSet();
        set.Tables.AddRange(tables);
        return set;
    }

    // Each column's values comma-separated, the columns separated by spaces.
    public static string Column(DataTable table, params string[] names)
    {
        return string.Join(" ", names.Select(name => string.Join(",", table.AsEnumerable().Select(row => row[name]))));
    }

    public void Dispose()
    {
        Data.Dispose();
    }
}
