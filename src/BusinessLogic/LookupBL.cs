/*
 * Reads the master table named after each NLLookUpType value. LookUpData filters by equality on
 * every parameter key. LookUpPageData first removes its paging and sort keys, then adds a page
 * window, a validated sort column and a total row count. TableOf turns the enum into the table
 * name and rejects undefined values.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Rows of the master table that each NLLookUpType names.
    /// </summary>
    public class LookupBL
    {
        private DataLib dataLibrary = null;

        public LookupBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataTable LookUpData(NLLookUpType lookUpType)
        {
            // With no entries, no keys reach WhereEquals.
            return LookUpData(lookUpType, new Parameters());
        }

        /// <summary>
        /// The rows whose columns equal each entry.
        /// </summary>
        public DataTable LookUpData(NLLookUpType lookUpType, Parameters parameters)
        {
            string table = TableOf(lookUpType);
            // One Parameters object supplies both the keys for the WHERE text and their bound
            // values.
            return dataLibrary.GetDataTable("SELECT * FROM " + table + BLHelper.WhereEquals(dataLibrary, table, parameters.Keys), parameters);
        }

        /// <summary>
        /// PageNo (from 1) and PageSize page the rows, SortBy names the column to sort on and the
        /// other entries filter. Returns [page rows],[TotalRows].
        /// </summary>
        public DataSet LookUpPageData(NLLookUpType lookUpType, Parameters parameters)
        {
            string table = TableOf(lookUpType);
            Parameters filter = new Parameters();
            // PageNo, PageSize and SortBy are dropped here so they never become equality
            // conditions.
            foreach (var entry in parameters.Where(entry => entry.Key != "PageNo" && entry.Key != "PageSize" && entry.Key != "SortBy"))
                filter.Add(entry.Key, entry.Value);
            string where = BLHelper.WhereEquals(dataLibrary, table, filter.Keys);
            // Without a SortBy, rows are sorted on the table's first column, giving pages a fixed
            // order.
            string sortBy = dataLibrary.GetColumns(table)[0];
            if (parameters.ContainsKey("SortBy") && Convert.ToString(parameters["SortBy"]) != "")
            {
                sortBy = Convert.ToString(parameters["SortBy"]);
                // SortBy is checked against the table's columns before it is spliced into ORDER
                // BY.
                BLHelper.CheckColumn(dataLibrary.GetColumns(table), table, sortBy);
            }
            int pageSize = Convert.ToInt32(parameters["PageSize"]);
            // PageSize and Skip are added only after the WHERE text is built, so they bind as
            // values and are not treated as filter columns.
            filter["PageSize"] = pageSize;
            // Example: PageNo 3 with PageSize 20 gives Skip 40, so rows 41 to 60 are returned.
            filter["Skip"] = (Convert.ToInt32(parameters["PageNo"]) - 1) * pageSize;
            // The count query reuses the same WHERE without LIMIT, so TotalRows counts every
            // matching row, not just the page.
            return dataLibrary.GetDataSet("SELECT * FROM " + table + where + " ORDER BY " + sortBy + " LIMIT @PageSize OFFSET @Skip; "
                + "SELECT COUNT(*) AS TotalRows FROM " + table + where, filter);
        }

        private static string TableOf(NLLookUpType lookUpType)
        {
            // Rejects integers cast to NLLookUpType that name no member, before they reach the
            // SQL.
            if (!Enum.IsDefined(typeof(NLLookUpType), lookUpType))
                throw new ArgumentException("Unknown lookup type " + lookUpType);
            return lookUpType.ToString();
        }
    }
}
