using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Logic that several BL classes share.
    /// </summary>
    internal static class BLHelper
    {
        /// <summary>
        /// Runs the work in one transaction: committed when it returns, rolled back when it throws.
        /// </summary>
        internal static T InTransaction<T>(DataLib dataLibrary, Func<T> work)
        {
            dataLibrary.BeginTransaction();
            try
            {
                T result = work();
                dataLibrary.CommitTransaction();
                return result;
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Saves the master row into table, then each detail table (named by its TableName) with
        /// the master's key filled in (RelaID for Docu), in one transaction. Returns the key.
        /// </summary>
        internal static object SaveMasterDetail(DataLib dataLibrary, string table, DataRow masterRow, DataSet detailData)
        {
            return InTransaction(dataLibrary, () =>
            {
                object id = dataLibrary.SaveRow(table, masterRow);
                string key = dataLibrary.GetColumns(table)[0];
                foreach (DataTable detail in detailData == null ? new DataTable[0] : detailData.Tables.Cast<DataTable>())
                {
                    string column = detail.TableName == "Docu" ? "RelaID" : key;
                    if (!detail.Columns.Contains(column))
                        detail.Columns.Add(column, typeof(long));
                    foreach (DataRow row in detail.Rows)
                        if (row.RowState != DataRowState.Deleted)
                            row[column] = id;
                    dataLibrary.SaveTable(detail.TableName, detail);
                }
                return id;
            });
        }

        /// <summary>
        /// "WHERE a = @a AND ..." for each entry; an entry that is not a column of the table is
        /// refused with an ArgumentException.
        /// </summary>
        internal static string WhereEquals(DataLib dataLibrary, string table, IEnumerable<string> names)
        {
            List<string> columns = dataLibrary.GetColumns(table);
            List<string> conditions = new List<string>();
            foreach (string name in names)
            {
                CheckColumn(columns, table, name);
                conditions.Add(name + " = @" + name);
            }
            return conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions);
        }

        internal static void CheckColumn(List<string> columns, string table, string name)
        {
            if (!columns.Contains(name, StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException(name + " is not a column of " + table);
        }

        /// <summary>
        /// The defaults overwritten by the given entries.
        /// </summary>
        internal static Parameters Merge(Parameters defaults, Parameters given)
        {
            foreach (KeyValuePair<string, object> entry in given ?? new Parameters())
                defaults[entry.Key] = entry.Value;
            return defaults;
        }

        /// <summary>
        /// A row of a new table with one column per entry, for the row saver.
        /// </summary>
        internal static DataRow ToRow(IDictionary<string, object> values)
        {
            DataTable table = new DataTable();
            foreach (string name in values.Keys)
                table.Columns.Add(name, typeof(object));
            return table.Rows.Add(values.Values.ToArray());
        }

        #region Member cover tables (PreDiseCove, FreeHealChec)

        /// <summary>
        /// The groups having members with rows in the cover table.
        /// </summary>
        internal static DataTable GetCoverGroupCodes(DataLib dataLibrary, string table)
        {
            return dataLibrary.GetDataTable("SELECT DISTINCT g.GrouID, g.GrouCode, g.GrouName FROM " + table
                + " c JOIN MembMast m ON m.MembID = c.MembID JOIN GrouMast g ON g.GrouID = m.GrouID ORDER BY g.GrouCode");
        }

        /// <summary>
        /// The cover table's rows with member, group and policy number, where condition holds.
        /// </summary>
        internal static DataTable GetCoverRows(DataLib dataLibrary, string table, string condition, string name, object value)
        {
            return dataLibrary.GetDataTable("SELECT c.*, m.MembName, g.GrouCode, p.PoliNo FROM " + table + " c JOIN MembMast m ON m.MembID = c.MembID "
                + "LEFT JOIN GrouMast g ON g.GrouID = m.GrouID LEFT JOIN PoliMast p ON p.PoliID = c.PoliID WHERE " + condition + " ORDER BY m.MembName",
                new Parameters { { name, value } });
        }

        #endregion
    }
}
