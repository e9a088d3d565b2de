/*
 * Forwards commission-rate saves, reads and deletes to CommissionRateBL. Each call creates a new
 * CommissionRateBL over the shared DataLib and returns its result unchanged, so the bridge adds no
 * logic of its own.
 */
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    using System.Data;

    using Bralerio.AppServices.IBridge.VMGold.NL;
    using Bralerio.AppServices.BusinessLogic.VMGold.NL;
    using Bralerio.Shared.DataAccess;

    public class CommissionRateBridge : ICommissionRateBridge
    {
        #region Data Members

        private DataLib dataLibrary = null;

        #endregion

        public CommissionRateBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// The DataTable is passed by reference, so any changes CommissionRateBL makes to the
        /// table's rows are visible to the caller afterwards.
        /// </summary>
        public bool SaveCommissionRateData(DataTable dtCommrate)
        {
            CommissionRateBL commission = null;

            try
            {
                commission = new CommissionRateBL(dataLibrary);
                return commission.SaveCommissionRateData(dtCommrate);
            }
            catch
            {
                // The bare throw keeps the original exception and stack trace, so a failure in
                // CommissionRateBL reaches the caller unchanged.
                throw;
            }
        }

        public DataSet GetCommRateDeta(int CommID)
        {
            CommissionRateBL commission = null;

            try
            {
                commission = new CommissionRateBL(dataLibrary);
                return commission.GetCommRateDeta(CommID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both keys are forwarded in the order they arrive. Because both are int, swapping CommID
        /// and InsuID at a call site still compiles.
        /// </summary>
        public bool DeleteCommRate(int CommID, int InsuID)
        {
            CommissionRateBL commission = null;

            try
            {
                commission = new CommissionRateBL(dataLibrary);
                return commission.DeleteCommRate(CommID, InsuID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The returned DataSet is whatever CommissionRateBL builds. The bridge neither copies it
        /// nor inspects it.
        /// </summary>
        public DataSet GetCommRateDataByInsuID(int InsuID, int AgenID)
        {
            CommissionRateBL commission = null;

            try
            {
                commission = new CommissionRateBL(dataLibrary);
                return commission.GetCommRateDataByInsuID(InsuID, AgenID);
            }
            catch
            {
                throw;
            }
        }
    }
}
