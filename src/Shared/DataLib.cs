using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// SQLite store over one connection held open for the DataLib's lifetime. While a transaction
    /// is open every command runs in it. Values always go in as parameters; a parameter written
    /// as IN (@Name) takes a comma-separated list, bound one parameter per item.
    /// </summary>
    public class DataLib : IDisposable
    {
        private SqliteConnection connection = null;
        private SqliteTransaction transaction = null;

        public DataLib(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
            connection.Open();
        }

        #region Queries

        public DataTable GetDataTable(string sql, Parameters parameters = null)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                return ReadTable(reader);
            }
        }

        /// <summary>
        /// One table per result set, named by tableNames in order where they are given.
        /// </summary>
        public DataSet GetDataSet(string sql, Parameters parameters = null, params string[] tableNames)
        {
            DataSet result = new DataSet();
            using (SqliteCommand command = CreateCommand(sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                do
                {
                    DataTable table = ReadTable(reader);
                    if (result.Tables.Count < tableNames.Length)
                        table.TableName = tableNames[result.Tables.Count];
                    result.Tables.Add(table);
                } while (reader.NextResult());
            }
            return result;
        }

        public object GetScalar(string sql, Parameters parameters = null)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public int ExecuteNonQuery(string sql, Parameters parameters = null)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The reader is left open; the caller reads and disposes of it.
        /// </summary>
        public IDataReader GetDataReader(string sql, Parameters parameters = null)
        {
            return CreateCommand(sql, parameters).ExecuteReader();
        }

        public List<string> GetColumns(string table)
        {
            return GetDataTable("SELECT name FROM pragma_table_info(@Table)", new Parameters { { "Table", table } })
                .AsEnumerable().Select(row => (string)row["name"]).ToList();
        }

        #endregion

        #region Savers

        /// <summary>
        /// Inserts the row when its key (the table's first column) is empty or 0, else updates it,
        /// using only the row's columns that the table has; an insert leaves out the columns that
        /// hold no value, so that the table's defaults apply. Returns the key, or null when an
        /// update found no row. A new key is written back into the row.
        /// </summary>
        public object SaveRow(string table, DataRow row)
        {
            List<string> columns = GetColumns(table);
            string key = columns[0];
            object id = row.Table.Columns.Contains(key) ? row[key] : DBNull.Value;
            List<string> names = columns.Skip(1).Where(name => row.Table.Columns.Contains(name)).ToList();
            Parameters parameters = new Parameters();
            foreach (string name in names)
                parameters[name] = row[name];
            if (id == DBNull.Value || Convert.ToString(id) == "" || Convert.ToString(id) == "0")
            {
                names = names.Where(name => row[name] != DBNull.Value).ToList();
                id = GetScalar("INSERT INTO " + table + (names.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", names.Select(name => "@" + name)) + ")")
                    + "; SELECT last_insert_rowid();", parameters);
                if (row.Table.Columns.Contains(key))
                    row[key] = id;
                return id;
            }
            parameters[key] = id;
            int count = ExecuteNonQuery("UPDATE " + table + " SET " + string.Join(", ", names.Select(name => name + " = @" + name)) + " WHERE " + key + " = @" + key, parameters);
            return count > 0 ? id : null;
        }

        /// <summary>
        /// Saves the table's added and changed rows and deletes those whose RowState is Deleted,
        /// then accepts the changes; returns how many rows were written or removed.
        /// </summary>
        public int SaveTable(string table, DataTable data)
        {
            string key = GetColumns(table)[0];
            int count = 0;
            foreach (DataRow row in data.Rows.Cast<DataRow>().ToList())
            {
                if (row.RowState == DataRowState.Deleted)
                    count += ExecuteNonQuery("DELETE FROM " + table + " WHERE " + key + " = @Key", new Parameters { { "Key", row[key, DataRowVersion.Original] } });
                else if (row.RowState != DataRowState.Unchanged && SaveRow(table, row) != null)
                    count++;
            }
            data.AcceptChanges();
            return count;
        }

        #endregion

        #region Transactions

        public void BeginTransaction()
        {
            transaction = connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            transaction.Commit();
            transaction = null;
        }

        public void RollbackTransaction()
        {
            transaction.Rollback();
            transaction = null;
        }

        #endregion

        public void Dispose()
        {
            connection.Dispose();
        }

        private SqliteCommand CreateCommand(string sql, Parameters parameters)
        {
            SqliteCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            foreach (KeyValuePair<string, object> parameter in parameters ?? new Parameters())
            {
                string list = @"\bIN\s*\(\s*@" + Regex.Escape(parameter.Key) + @"\s*\)";
                if (!Regex.IsMatch(sql, list, RegexOptions.IgnoreCase))
                {
                    command.Parameters.AddWithValue("@" + parameter.Key, parameter.Value ?? DBNull.Value);
                    continue;
                }
                string[] items = Convert.ToString(parameter.Value).Split(',').Select(item => item.Trim()).Where(item => item != "").ToArray();
                for (int i = 0; i < items.Length; i++)
                    command.Parameters.AddWithValue("@" + parameter.Key + "_" + i, items[i]);
                sql = Regex.Replace(sql, list, "IN (" + string.Join(", ", items.Select((item, i) => "@" + parameter.Key + "_" + i)) + ")", RegexOptions.IgnoreCase);
            }
            command.CommandText = sql;
            return command;
        }

        /// <summary>
        /// Each column takes the type its values share (INTEGER and REAL together read as double);
        /// a column with no value or mixed values is typed object.
        /// </summary>
        private static DataTable ReadTable(SqliteDataReader reader)
        {
            DataTable table = new DataTable();
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                reader.GetValues(values);
                rows.Add(values);
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                List<Type> types = rows.Select(values => values[i]).Where(value => value != DBNull.Value).Select(value => value.GetType()).Distinct().ToList();
                Type type = types.Count == 1 ? types[0] : types.Count == 2 && types.Contains(typeof(long)) && types.Contains(typeof(double)) ? typeof(double) : typeof(object);
                string name = reader.GetName(i);
                while (table.Columns.Contains(name))
                    name += "1";
                table.Columns.Add(name, type);
            }
            foreach (object[] values in rows)
                table.Rows.Add(values);
            table.AcceptChanges();
            return table;
        }
    }
}
