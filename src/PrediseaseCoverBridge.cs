/*
 * Exposes four lookups: the group code list, one group by code, members by policy number, and a
 * free-text search. Each goes straight to a newly built PrediseaseCoverBL that shares the data
 * library given to the constructor. The bridge keeps no state beyond that library, so the calls
 * need no particular order, and each returns the business layer's DataTable as is.
 */
using System.Data;

using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.NL;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class PrediseaseCoverBridge : IPrediseaseCoverBridge
    {
        /// <summary>
        /// Stored as given, including null, and passed unchanged into every PrediseaseCoverBL
        /// created below.
        /// </summary>
        private Bralerio.Shared.DataAccess.DataLib dataLibrary = null;
        public PrediseaseCoverBridge(DataLib datalib)
        {

            dataLibrary = datalib;
        }

        #region IPrediseaseCoverBridge Members

        
        public DataTable GetGroupCodeList()
        {
           
            PrediseaseCoverBL objPolicyNo = null;
            try
            {
                
                objPolicyNo = new PrediseaseCoverBL(dataLibrary);

                return objPolicyNo.GetGroupCodeList();
            
            }
            catch
            {
                // The bare rethrow lets any exception from construction or the lookup reach the
                // caller with its original stack trace. Nothing is logged or wrapped.
                throw;
            }
        }

        #endregion

        #region IPrediseaseCoverBridge Members


        public DataTable GetGroupDataByCode(string GroupCode)
        {
            PrediseaseCoverBL objPolicyNo = null;
            try
            {

                objPolicyNo = new PrediseaseCoverBL(dataLibrary);

                // The group code is passed through as given, with no trimming or empty check here.
                return objPolicyNo.GetGroupDataByCode(GroupCode);

            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region IPrediseaseCoverBridge Members


        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            PrediseaseCoverBL objPolicyNo = null;
            try
            {

                objPolicyNo = new PrediseaseCoverBL(dataLibrary);

                return objPolicyNo.GetPrediseaseMembByPolicyNo(PolicyNo);

            }
            catch
            {
               
                throw;
            }
        }

        #endregion

        #region IPrediseaseCoverBridge Members


        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            PrediseaseCoverBL objPolicyNo = null;
            try
            {

                objPolicyNo = new PrediseaseCoverBL(dataLibrary);

                // The search term is forwarded untouched, so an empty or null term reaches the
                // business layer exactly as the caller sent it.
                return objPolicyNo.GetPreDiseaseCoverBySearch(term);

            }
            catch
            {

                throw;
            }
        
        }

        #endregion
    }
}
