/*
 * Passes claim-status register queries and updates, plus three group and member lookups, from the
 * interface layer into the business layer. Each public method builds a new business object around
 * the one DataLib given at construction, forwards its arguments unchanged and returns that
 * object's result. No state other than the DataLib reference is kept between calls.
 */
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    using System.Data;

    using Bralerio.AppServices.IBridge.VMGold.NL;
    using Bralerio.AppServices.BusinessLogic.VMGold.NL;
    using Bralerio.Shared.DataAccess;
    using Bralerio.Shared.VMGold.NL;

    /// <summary>
    /// ClaimStatusRegisterBridge class implements IClaimStatusRegisterBridge interface
    /// </summary>
    public class ClaimStatusRegisterBridge : IClaimStatusRegisterBridge
    {
        /// <summary>
        /// Set once by the constructor and handed to every business object this class creates. The
        /// class never replaces or disposes it, so its lifetime stays with the caller.
        /// </summary>
        private DataLib dataLibrary = null;

        public ClaimStatusRegisterBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// Every filter defaults to null, so a call such as GetClaimStatusRegister() forwards four
        /// nulls, and ClaimStatusRegisterBL decides what they mean.
        /// </summary>
        public DataTable GetClaimStatusRegister(string dtFrom = null, string dtTo = null, string PageName = null, string Statusid = null)
        {
            ClaimStatusRegisterBL ClaimStatusReg = null;

            try
            {
                ClaimStatusReg = new ClaimStatusRegisterBL(dataLibrary);
                return ClaimStatusReg.GetClaimStatusRegister(dtFrom, dtTo, PageName, Statusid);
            }
            catch
            {
                // A bare throw rethrows the caught exception with its stack trace intact, so
                // callers see the business layer's failure as if there were no try block here.
                throw;
            }
        }

        public bool UpdateClaimStatus(Parameters param)
        {
            ClaimStatusRegisterBL ClaimStatUpda = null;

            try
            {
                ClaimStatUpda = new ClaimStatusRegisterBL(dataLibrary);

                return ClaimStatUpda.UpdateClaimStatus(param);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the two claim-status methods, this lookup and the next two are served by
        /// PrediseaseCoverBL, which is built on the same DataLib.
        /// </summary>
        public DataTable GetGroupDataByCode(string GroupCode)
        {
            PrediseaseCoverBL PreDiseCoverDetails = null;

            try
            {
                PreDiseCoverDetails = new PrediseaseCoverBL(dataLibrary);
                return PreDiseCoverDetails.GetGroupDataByCode(GroupCode);
            }

            catch
            {
                throw;
            }
        }

        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            PrediseaseCoverBL PreDiseCoverDetails = null;

            try
            {
                PreDiseCoverDetails = new PrediseaseCoverBL(dataLibrary);
                return PreDiseCoverDetails.GetPrediseaseMembByPolicyNo(PolicyNo);
            }

            catch
            {
                throw;
            }
        }

        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            PrediseaseCoverBL PreDiseCoverDetails = null;

            try
            {
                PreDiseCoverDetails = new PrediseaseCoverBL(dataLibrary);
                return PreDiseCoverDetails.GetPreDiseaseCoverBySearch(term);
            }

            catch
            {
                throw;
            }
        }
    }
}
