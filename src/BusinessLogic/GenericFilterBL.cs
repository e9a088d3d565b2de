/*
 * Builds SELECT queries over GrouMast, MembMast, InsuMast and AgenMast through DataLib, binding
 * user values as parameters. The two BySearchCriteria methods share GetBySearchCriteria. It puts a
 * caller-chosen column name into the SQL text only after matching it against the table's columns.
 * SearchCriteria then picks equality or a LIKE pattern. The other methods run fixed queries sorted
 * by name.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Search and filter lists of groups (GrouMast), customers (MembMast), insurers and agencies.
    /// </summary>
    public class GenericFilterBL
    {
        private DataLib dataLibrary = null;

        public GenericFilterBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataTable GetGroupList(string term)
        {
            // In SQLite, || joins the wildcards to the bound term, so a term of "ab" matches any
            // code or name containing "ab".
            return dataLibrary.GetDataTable("SELECT * FROM GrouMast WHERE GrouCode LIKE '%' || @term || '%' OR GrouName LIKE '%' || @term || '%' ORDER BY GrouName",
                new Parameters { { "term", term } });
        }

        public DataTable GetGroupListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            return GetBySearchCriteria("GrouMast", SerachType, SearchCriteria, ValueEntered);
        }

        public DataTable GetCustomerList(string term)
        {
            // Passes an empty CustNames, so the NOT IN condition leaves out only customers whose
            // name equals the empty string.
            return GetCustomerList(term, "");
        }

        /// <summary>
        /// Customers matching the term, less those whose names are in the comma-separated CustNames.
        /// </summary>
        public DataTable GetCustomerList(string term, string CustNames)
        {
            return dataLibrary.GetDataTable("SELECT * FROM MembMast WHERE MembName LIKE '%' || @term || '%' AND MembName NOT IN (@CustNames) ORDER BY MembName",
                new Parameters { { "term", term }, { "CustNames", CustNames } });
        }

        public DataTable GetCustListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            return GetBySearchCriteria("MembMast", SerachType, SearchCriteria, ValueEntered);
        }

        /// <summary>
        /// The insurers of the products in the comma-separated ProdList.
        /// </summary>
        public DataTable GetProdInsuList(string ProdList)
        {
            // The subquery maps the products to their insurers, so an insurer with several listed
            // products still comes back once.
            return dataLibrary.GetDataTable("SELECT * FROM InsuMast WHERE InsuID IN (SELECT InsuID FROM ProdMast WHERE ProdID IN (@ProdList)) ORDER BY InsuName",
                new Parameters { { "ProdList", ProdList } });
        }

        public DataTable GetAgencyList()
        {
            return dataLibrary.GetDataTable("SELECT * FROM AgenMast ORDER BY AgenName");
        }

        public DataTable GetFilteredCustomerList(string CustNames)
        {
            return dataLibrary.GetDataTable("SELECT * FROM MembMast WHERE MembName IN (@Names) ORDER BY MembName", new Parameters { { "Names", CustNames } });
        }

        public DataTable GetFilteredInsuMastList(string InsuNames)
        {
            return dataLibrary.GetDataTable("SELECT * FROM InsuMast WHERE InsuName IN (@Names) ORDER BY InsuName", new Parameters { { "Names", InsuNames } });
        }

        public DataTable GetFilteredAgentList(string AgentNames)
        {
            return dataLibrary.GetDataTable("SELECT * FROM AgenMast WHERE AgenName IN (@Names) ORDER BY AgenName", new Parameters { { "Names", AgentNames } });
        }

        /// <summary>
        /// Rows whose SerachType column starts with, ends with, equals or (otherwise) contains the
        /// value; no rows when SerachType is not a column of the table.
        /// </summary>
        private DataTable GetBySearchCriteria(string table, string SerachType, string SearchCriteria, string ValueEntered)
        {
            // The column check ignores case, and a null SerachType is compared as the empty
            // string. A name that matches no column yields an empty DataTable with no columns
            // instead of a query.
            if (!dataLibrary.GetColumns(table).Contains(SerachType ?? "", StringComparer.OrdinalIgnoreCase))
                return new DataTable();
            string pattern = SearchCriteria == "StartsWith" ? "@Value || '%'" : SearchCriteria == "EndsWith" ? "'%' || @Value" : "'%' || @Value || '%'";
            string condition = SearchCriteria == "Equals" ? " = @Value" : " LIKE " + pattern;
            // Only the column name is spliced into the SQL, in the caller's spelling that passed
            // the check above; the entered value stays a bound parameter.
            return dataLibrary.GetDataTable("SELECT * FROM " + table + " WHERE " + SerachType + condition, new Parameters { { "Value", ValueEntered } });
        }
    }
}
