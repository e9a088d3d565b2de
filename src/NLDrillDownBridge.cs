/*
 * Forwards a drill-down request to the business-logic layer. Each call builds a fresh
 * NLDrillDownBL around the data library supplied at construction and returns its DataSet
 * unchanged.
 */
using Bralerio.Shared.VMGold.NL;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
     public class NLDrillDownBridge:Bralerio.AppServices.IBridge.VMGold.NL.INLDrillDownBridge 
     {
         /// <summary>
         /// Set only by the constructor, with no null check. Every call hands this same instance to
         /// its business-logic object.
         /// </summary>
         private DataLib dataLibrary = null;
         public NLDrillDownBridge(DataLib datalib)
         {

             dataLibrary = datalib;
         }

         #region INLDrillDownBridge Members

        public System.Data.DataSet NLDrillDown(Parameters parameters)
        {
            Bralerio.AppServices.BusinessLogic.VMGold.NL.NLDrillDownBL NLDrillDownBLObj = null;
            try
            {
                NLDrillDownBLObj = new Bralerio.AppServices.BusinessLogic.VMGold.NL.NLDrillDownBL(dataLibrary);
                return NLDrillDownBLObj.GetNLDrillDown(parameters);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
