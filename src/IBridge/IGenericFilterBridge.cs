/*
 * Declares lookups behind search and filter boxes for groups, customers, products, InsuMast and
 * agents, each answering a DataTable.
 */
using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface IGenericFilterBridge
    {
        DataTable GetGroupList(string term);
        DataTable GetGroupListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered);
        DataTable GetCustomerList(string term);
        DataTable GetCustListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered);
        DataTable GetProdInsuList(string ProdList);
        DataTable GetAgencyList();
        /// <summary>
        /// Overload of GetCustomerList that also takes CustNames; the one-argument form takes only
        /// the term.
        /// </summary>
        DataTable GetCustomerList(string term, string CustNames);
        DataTable GetFilteredCustomerList(string CustNames);
        DataTable GetFilteredInsuMastList(string InsuNames);
        DataTable GetFilteredAgentList(string AgentNames);
    }
}
