/*
 * Supplies group, customer, product, agency, insurer and agent lists for filter and search screens
 * by delegating to GenericFilterBL. Each method creates a GenericFilterBL over the shared DataLib,
 * passes its strings through unchanged and returns the resulting DataTable, and exceptions are
 * rethrown as is. Two overloads of GetCustomerList differ only in whether a CustNames string is
 * supplied.
 */
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    using System.Data;

    using Bralerio.AppServices.IBridge.VMGold.NL;
    using Bralerio.AppServices.BusinessLogic.VMGold.NL;
    using Bralerio.Shared.DataAccess;

    public class GenericFilterBridge : IGenericFilterBridge
    {
        /// <summary>
        /// Set by the constructor and reused by each GenericFilterBL. No method reassigns it.
        /// </summary>
        private DataLib dataLibrary = null;

        public GenericFilterBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// term is forwarded without trimming or any other change.
        /// </summary>
        public DataTable GetGroupList(string term)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetGroupList(term);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The parameter keeps its SerachType spelling, so callers that use named arguments must
        /// write SerachType. All three strings go on by position.
        /// </summary>
        public DataTable GetGroupListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetGroupListBySearchCriteria(SerachType, SearchCriteria, ValueEntered);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is the one-argument overload. C# picks it over GetCustomerList(string, string) when
        /// only term is passed, and it calls the matching one-argument GenericFilterBL method.
        /// </summary>
        public DataTable GetCustomerList(string term)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetCustomerList(term);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Has the same three-string shape as GetGroupListBySearchCriteria and forwards to the
        /// customer variant in GenericFilterBL.
        /// </summary>
        public DataTable GetCustListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetCustListBySearchCriteria(SerachType, SearchCriteria, ValueEntered);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ProdList is a single string, not a collection, and GenericFilterBL reads whatever format
        /// it carries.
        /// </summary>
        public DataTable GetProdInsuList(string ProdList)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetProdInsuList(ProdList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The only parameterless method here. Each call builds a new GenericFilterBL before asking
        /// for agencies.
        /// </summary>
        public DataTable GetAgencyList()
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetAgencyList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is the two-argument overload. A call with both term and CustNames binds here and
        /// forwards both to the two-argument GetCustomerList in GenericFilterBL.
        /// </summary>
        public DataTable GetCustomerList(string term, string CustNames)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetCustomerList(term, CustNames);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes CustNames without a term, unlike the overload above.
        /// </summary>
        public DataTable GetFilteredCustomerList(string CustNames)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetFilteredCustomerList(CustNames);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// This method and GetFilteredAgentList use the same single-string filter shape as
        /// GetFilteredCustomerList.
        /// </summary>
        public DataTable GetFilteredInsuMastList(string InsuNames)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetFilteredInsuMastList(InsuNames);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// AgentNames reaches GenericFilterBL as one unchanged string, and the DataTable comes back
        /// without being copied.
        /// </summary>
        public DataTable GetFilteredAgentList(string AgentNames)
        {
            GenericFilterBL genericfilter = null;

            try
            {
                genericfilter = new GenericFilterBL(dataLibrary);
                return genericfilter.GetFilteredAgentList(AgentNames);
            }
            catch
            {
                throw;
            }
        }


    }
}
