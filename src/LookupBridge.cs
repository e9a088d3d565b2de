/*
 * Serves lookup queries by delegating to LookupBL, which is built fresh on each call using the
 * DataLib set in the constructor. Two LookUpData overloads return a DataTable, one with Parameters
 * and one without, while LookUpPageData takes the same inputs and returns a DataSet.
 */
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class LookUpBridge : INLLookUpBridge
    {
        /// <summary>
        /// Shared by all three lookups; each call wraps it in a new LookupBL, so no business-object
        /// state carries over between calls.
        /// </summary>
        private DataLib dataLibrary = null;

        public LookUpBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #region Implementation of INLLookUpBridge

        public System.Data.DataTable LookUpData(Bralerio.Shared.VMGold.NL.NLLookUpType lookUpType)
        {
            LookupBL objLookUp = null;
            try
            {
                objLookUp = new LookupBL(this.dataLibrary);
                return objLookUp.LookUpData(lookUpType);
            }
            catch
            {
                throw;
            }
        }

        public System.Data.DataTable LookUpData(Bralerio.Shared.VMGold.NL.NLLookUpType lookUpType, Bralerio.Shared.VMGold.NL.Parameters parameters)
        {
            LookupBL objLookUp = null;
            try
            {
                objLookUp = new LookupBL(this.dataLibrary);
                return objLookUp.LookUpData(lookUpType, parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so the result can hold more than one table;
        /// the catch rethrows errors as is.
        /// </summary>
        public System.Data.DataSet LookUpPageData(Bralerio.Shared.VMGold.NL.NLLookUpType lookUpType, Bralerio.Shared.VMGold.NL.Parameters parameters)
        {
            LookupBL objLookUp = null;
            try
            {
                objLookUp = new LookupBL(this.dataLibrary);
                return objLookUp.LookUpPageData(lookUpType, parameters);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
