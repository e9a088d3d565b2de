/*
 * Serves group-code and member lookups through FreeHealthCheckUpBL. One is constructed per call
 * over the DataLib given at construction, and its DataTable is returned unchanged.
 */
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    using System.Data;

    using Bralerio.AppServices.IBridge.VMGold.NL;
    using Bralerio.AppServices.BusinessLogic.VMGold.NL;
    using Bralerio.Shared.DataAccess;

    /// <summary>
    /// FreeHealthCheckUpBridge class implements IFreeHealthCheckUpBridge interface
    /// </summary>
    public class FreeHealthCheckUpBridge : IFreeHealthCheckUpBridge
    {
        /// <summary>
        /// Shared by every FreeHealthCheckUpBL this class creates and never replaced after the
        /// constructor.
        /// </summary>
        private DataLib dataLibrary = null;

        public FreeHealthCheckUpBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// Takes no arguments, and each call goes to a newly created FreeHealthCheckUpBL.
        /// </summary>
        public DataTable GetGroupCodeList()
        {
            FreeHealthCheckUpBL FHCUp = null;

            try
            {
                FHCUp = new FreeHealthCheckUpBL(dataLibrary);
                return FHCUp.GetGroupCodeList();
            }
            catch
            {
                // The bare throw passes the exception on with its original stack trace, so callers
                // see exactly what FreeHealthCheckUpBL raised.
                throw;
            }
        }

        /// <summary>
        /// These three methods share their names with lookups in ClaimStatusRegisterBridge, but
        /// here they route through FreeHealthCheckUpBL rather than PrediseaseCoverBL.
        /// </summary>
        public DataTable GetGroupDataByCode(string GroupCode)
        {
            FreeHealthCheckUpBL FHCUp = null;

            try
            {
                FHCUp = new FreeHealthCheckUpBL(dataLibrary);
                return FHCUp.GetGroupDataByCode(GroupCode);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            FreeHealthCheckUpBL FHCUp = null;

            try
            {
                FHCUp = new FreeHealthCheckUpBL(dataLibrary);
                return FHCUp.GetPrediseaseMembByPolicyNo(PolicyNo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// term reaches FreeHealthCheckUpBL exactly as passed, and any handling of empty or null
        /// terms is left to that class.
        /// </summary>
        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            FreeHealthCheckUpBL FHCUp = null;

            try
            {
                FHCUp = new FreeHealthCheckUpBL(dataLibrary);
                return FHCUp.GetPreDiseaseCoverBySearch(term);
            }
            catch
            {
                throw;
            }
        }
    }
}
