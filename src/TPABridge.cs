/*
 * Forwards read, save and delete requests to TPABL, creating a new TPABL from the stored data
 * library on every call. The read methods return the business layer's DataTable. The save and
 * delete methods pass dictionaries in and return the dictionary TPABL produces. Nothing is cached
 * or validated here, and exceptions are rethrown unchanged.
 */
using System.Collections.Generic;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;
using System.Data;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class TPABridge : ITPABridge
    {

        /// <summary>
        /// Shared by all six methods and stored without a null check.
        /// </summary>
        private Bralerio.Shared.DataAccess.DataLib dataLibrary = null;
        public TPABridge(DataLib datalib)
        {

            dataLibrary = datalib;
        }


        #region ITPABridge Members


        public DataTable GetTPAMast()
        {
            TPABL objTPA = null;
            try
            {

                objTPA = new TPABL(dataLibrary);

                return objTPA.GetTPAMast();

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region ITPABridge Members


        public DataTable GetTPAMastByTpaID(int TpaID)
        {
            TPABL objTPA = null;
            try
            {

                objTPA = new TPABL(dataLibrary);

                return objTPA.GetTPAMastByTpaID(TpaID);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region ITPABridge Members

        /// <summary>
        /// The parameter is named TpaID, but whatever value is passed here reaches
        /// GetSurvMastBySurvID as its only argument.
        /// </summary>
        public DataTable GetSurvMastBySurvID(int TpaID)
        {
            TPABL objTPA = null;
            try
            {

                objTPA = new TPABL(dataLibrary);

                return objTPA.GetSurvMastBySurvID(TpaID);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region ITPABridge Members


        /// <summary>
        /// The id is forwarded as given, with no check for zero or negative values.
        /// </summary>
        public DataTable GetTPAContant(int TPAContID)
        {
            TPABL objTPA = null;
            try
            {

                objTPA = new TPABL(dataLibrary);

                return objTPA.GetTPAContant(TPAContID);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region ITPABridge Members


        /// <summary>
        /// The input dictionary holds object values and is handed over by reference, so any entries
        /// the business layer adds or changes are visible to the caller afterwards.
        /// </summary>
        public Dictionary<string, object> SaveTPAContant(Dictionary<string, object> inputPara)
        {
            TPABL objTPA = null;
            try
            {

                objTPA = new TPABL(dataLibrary);

                return objTPA.SaveTPAContant(inputPara);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region ITPABridge Members


        /// <summary>
        /// Unlike the save, this takes string-valued entries, so callers must convert ids and other
        /// values to strings before calling.
        /// </summary>
        public Dictionary<string, object> DeleteTPAContant(Dictionary<string, string> inputPara)
        {
            TPABL objTPA = null;
            try
            {

                objTPA = new TPABL(dataLibrary);

                return objTPA.DeleteTPAContant(inputPara);

            }
            catch
            {

                throw;
            }
        }

        #endregion
    }
}
