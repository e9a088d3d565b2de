using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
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
        internal const string PolicyJoins = "FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID "
            + "LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID ";

        /// <summary>
        /// Policies (p) with their customer's name, address and contacts (m), insurer (i) and product (pr).
        /// </summary>
        internal const string SelectPolicies = "SELECT p.*, m.MembName, m.Addr, m.City, m.Mobi, m.Emai, i.InsuName, pr.ProdName, pr.PageType " + PolicyJoins;

        /// <summary>
        /// Runs the work in one transaction: committed when it returns, rolled back when it throws
        /// or returns false or null.
        /// </summary>
        internal static T InTransaction<T>(DataLib dataLibrary, Func<T> work)
        {
            dataLibrary.BeginTransaction();
            try
            {
                T result = work();
                if (result == null || false.Equals(result))
                    dataLibrary.RollbackTransaction();
                else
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
        /// True when the statement wrote or removed a row.
        /// </summary>
        internal static bool Execute(DataLib dataLibrary, string sql, Parameters parameters)
        {
            return dataLibrary.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// Sets the entries' columns on the row of table named by the entry for its key (the first
        /// column); an entry that is not a column is refused with an ArgumentException.
        /// </summary>
        internal static bool UpdateRow(DataLib dataLibrary, string table, Parameters values)
        {
            List<string> columns = dataLibrary.GetColumns(table);
            List<string> names = values.Keys.Where(name => name != columns[0]).ToList();
            names.ForEach(name => CheckColumn(columns, table, name));
            return Execute(dataLibrary, "UPDATE " + table + " SET " + string.Join(", ", names.Select(name => name + " = @" + name)) + " WHERE " + columns[0] + " = @" + columns[0], values);
        }

        /// <summary>
        /// Deletes the row of table whose key column is id, with the detailTable rows that carry it,
        /// in one transaction; false when there was no such row.
        /// </summary>
        internal static bool DeleteWithDetails(DataLib dataLibrary, string table, string detailTable, string key, object id)
        {
            Parameters row = new Parameters { { "ID", id } };
            return InTransaction(dataLibrary, () => dataLibrary.ExecuteNonQuery("DELETE FROM " + detailTable + " WHERE " + key + " = @ID", row) >= 0
                && Execute(dataLibrary, "DELETE FROM " + table + " WHERE " + key + " = @ID", row));
        }

        /// <summary>
        /// Saves the master row into table, then each other detail table (named by its TableName)
        /// with the master's key filled in (RelaID for Docu), in one transaction. Returns the key.
        /// </summary>
        internal static object SaveMasterDetail(DataLib dataLibrary, string table, DataRow masterRow, DataSet detailData)
        {
            return InTransaction(dataLibrary, () =>
            {
                object id = dataLibrary.SaveRow(table, masterRow);
                string key = dataLibrary.GetColumns(table)[0];
                foreach (DataTable detail in detailData == null ? new DataTable[0] : detailData.Tables.Cast<DataTable>().Where(detail => detail.TableName != table))
                {
                    SetValue(detail, detail.TableName == "Docu" ? "RelaID" : key, id);
                    dataLibrary.SaveTable(detail.TableName, detail);
                }
                return id;
            });
        }

        /// <summary>
        /// Sets the row's column, adding the column to its table when it is missing.
        /// </summary>
        internal static void SetValue(DataRow row, string column, object value)
        {
            if (!row.Table.Columns.Contains(column))
                row.Table.Columns.Add(column, typeof(object));
            row[column] = value ?? DBNull.Value;
        }

        /// <summary>
        /// Sets the column of every row that is not deleted.
        /// </summary>
        internal static void SetValue(DataTable table, string column, object value)
        {
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted)
                    SetValue(row, column, value);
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

        #region Health premium model

        /// <summary>
        /// SQL for the age in whole years of member m on the date expression (today when empty).
        /// </summary>
        internal static string AgeOn(string date)
        {
            date = "IFNULL(NULLIF(" + date + ", ''), date('now', 'localtime'))";
            return "(CAST(strftime('%Y', " + date + ") AS INTEGER) - CAST(strftime('%Y', m.DOB) AS INTEGER) - (strftime('%m-%d', " + date + ") < strftime('%m-%d', m.DOB)))";
        }

        /// <summary>
        /// A premium string in the invariant culture; empty or not a number counts as 0.
        /// </summary>
        internal static decimal ToNumber(string value)
        {
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number) ? number : 0;
        }

        /// <summary>
        /// Rounded to whole rupees, away from zero.
        /// </summary>
        internal static string ToPremium(decimal premium)
        {
            return Math.Round(premium, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The premium plus percent (a negative percent takes it off).
        /// </summary>
        internal static decimal Adjust(decimal premium, decimal percent)
        {
            return premium * (1 + percent / 100);
        }

        /// <summary>
        /// HealPremRate.Prem of the matching row with the latest EffeFrom on or before date, or of
        /// the year when year is above 0; 0 when none.
        /// </summary>
        internal static decimal GetChartPremium(DataLib dataLibrary, int ProdID, int PlanID, int ZoneID, int YearID, int Age, double Sum, int AdulMemb, int ChilMemb, string date, int year = 0)
        {
            object premium = dataLibrary.GetScalar("SELECT Prem FROM HealPremRate WHERE ProdID = @ProdID AND PlanID = @PlanID AND ZoneID = @ZoneID AND YearID = @YearID "
                + "AND @Age BETWEEN AgeFrom AND AgeTo AND SumInsu = @Sum AND AdulMemb = @AdulMemb AND ChilMemb = @ChilMemb AND (CASE WHEN @Year > 0 "
                + "THEN CAST(substr(EffeFrom, 1, 4) AS INTEGER) = @Year ELSE EffeFrom <= IFNULL(NULLIF(@Date, ''), date('now', 'localtime')) END) ORDER BY EffeFrom DESC LIMIT 1",
                new Parameters { { "ProdID", ProdID }, { "PlanID", PlanID }, { "ZoneID", ZoneID }, { "YearID", YearID }, { "Age", Age }, { "Sum", Sum },
                    { "AdulMemb", AdulMemb }, { "ChilMemb", ChilMemb }, { "Year", year }, { "Date", date } });
            return Convert.ToDecimal(premium ?? 0);
        }

        /// <summary>
        /// The ProdDisc percentage of the product for the type and key; 0 when none.
        /// </summary>
        internal static decimal GetDiscount(DataLib dataLibrary, int ProdID, string DiscType, double DiscKey)
        {
            return Convert.ToDecimal(dataLibrary.GetScalar("SELECT DiscPerc FROM ProdDisc WHERE ProdID = @ProdID AND DiscType = @DiscType AND DiscKey = @DiscKey",
                new Parameters { { "ProdID", ProdID }, { "DiscType", DiscType }, { "DiscKey", DiscKey } }) ?? 0);
        }

        /// <summary>
        /// Applies, one after another, the percentage paras[N - 1] for the product's ProdPara N:
        /// added when IsLoad is 1, else taken off; an empty or 0 percentage or no row is skipped.
        /// </summary>
        internal static decimal ApplyParameters(DataLib dataLibrary, int ProdID, decimal premium, params string[] paras)
        {
            DataTable rows = dataLibrary.GetDataTable("SELECT ParaNo, IsLoad FROM ProdPara WHERE ProdID = @ProdID", new Parameters { { "ProdID", ProdID } });
            for (int i = 0; i < paras.Length; i++)
            {
                DataRow row = rows.AsEnumerable().FirstOrDefault(para => Convert.ToInt32(para["ParaNo"]) == i + 1);
                decimal percent = ToNumber(paras[i]);
                if (row != null && percent != 0)
                    premium = Adjust(premium, Convert.ToInt32(row["IsLoad"]) == 1 ? percent : -percent);
            }
            return premium;
        }

        /// <summary>
        /// strPrem after step chkParam: 1 less the memberDiscType % for TotMemb, 2 less 'Dedu' for
        /// VoluDedu, 3 less 'CoPay' for CoPay, 4 the parameters, 5 plus ParaValue %, 6 (with a
        /// YearID) less 'Year' for YearID; any other step leaves it unchanged.
        /// </summary>
        internal static string GetPremCalcStep(DataLib dataLibrary, int ProdID, string strPrem, string memberDiscType, int TotMemb, double VoluDedu, double CoPay,
            float ParaValue, int chkParam, string[] paras, int? YearID)
        {
            decimal premium = ToNumber(strPrem);
            if (chkParam == 1)
                premium = Adjust(premium, -GetDiscount(dataLibrary, ProdID, memberDiscType, TotMemb));
            else if (chkParam == 2)
                premium = Adjust(premium, -GetDiscount(dataLibrary, ProdID, "Dedu", VoluDedu));
            else if (chkParam == 3)
                premium = Adjust(premium, -GetDiscount(dataLibrary, ProdID, "CoPay", CoPay));
            else if (chkParam == 4)
                premium = ApplyParameters(dataLibrary, ProdID, premium, paras);
            else if (chkParam == 5)
                premium = Adjust(premium, (decimal)ParaValue);
            else if (chkParam == 6 && YearID != null)
                premium = Adjust(premium, -GetDiscount(dataLibrary, ProdID, "Year", YearID.Value));
            else
                return strPrem;
            return ToPremium(premium);
        }

        #endregion
    }
}
