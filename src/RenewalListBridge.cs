/*
 * Routes renewal-list reads, policy-number updates, group and member lists, and motor-settings
 * reads, saves and deletes to RenewalListBL. Every call builds a new business-logic object from
 * the one data library given to the constructor. No method validates or transforms its arguments
 * or results, and none keeps state between calls, so the methods can be called in any order.
 * Exceptions from the business layer pass back to the caller unchanged through bare rethrows.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class RenewalListBridge : IRenewalListBridge
    {

        /// <summary>
        /// Shared by every method and stored with no null check, so whatever the caller passes is
        /// what each RenewalListBL receives.
        /// </summary>
        private Bralerio.Shared.DataAccess.DataLib dataLibrary = null;
        public RenewalListBridge(DataLib datalib)
        {

            dataLibrary = datalib;
        }

        #region IRenewalListBridge Members


        /// <summary>
        /// The ids argument is a single string passed through untouched. This bridge applies no
        /// parsing, splitting or empty check to it.
        /// </summary>
        public DataTable GetRenewalList(string PoliIds)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetRenewalList(PoliIds);

            }
            catch
            {

                throw;
            }
       
        }

        #endregion

        #region IRenewalListBridge Members


        /// <summary>
        /// Returns a DataSet rather than a DataTable, so callers may receive several tables for the
        /// same policy ids string.
        /// </summary>
        public DataSet GetIntimationsForPDF(string PoliIds)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetIntimationsForPDF(PoliIds);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members

        /// <summary>
        /// Takes no filter. GetBulkPoliUpdateBySearch below is the variant that passes a search
        /// term.
        /// </summary>
        public DataTable GetBulkPoliUpdate()
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetBulkPoliUpdate();

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        /// <summary>
        /// Returns the business layer's Boolean unchanged. A false result is not turned into an
        /// exception here, so callers must check it.
        /// </summary>
        public Boolean UpdatePoliNoOftemps(int PoliID, string PoliNum)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                // The integer id goes first, then the policy number string, in the order the
                // business method takes them.
                return objRenewalList.UpdatePoliNoOftemps(PoliID, PoliNum);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        public DataTable GetBulkPoliUpdateBySearch(string term)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetBulkPoliUpdateBySearch(term);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        /// <summary>
        /// Has the same (id, number) shape as UpdatePoliNoOftemps but is forwarded to
        /// UpdateRenewdPolinum, a separate business-layer method.
        /// </summary>
        public bool UpdateRenewdPolinum(int PoliID, string PoliNum)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.UpdateRenewdPolinum(PoliID, PoliNum);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        public System.Data.DataTable GetGroupList(string GrouIds)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetGroupList(GrouIds);

            }
            catch
            {

                throw;
            }
        
        }

        #endregion

        #region IRenewalListBridge Members


        public System.Data.DataTable GetMembList(string MembIds)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetMembList(MembIds);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        /// <summary>
        /// The interface spells this SaveMotorsettings, while the business method is
        /// SaveMotorSettings. The DataRow is a reference, so the business layer works on the
        /// caller's own row object.
        /// </summary>
        public bool SaveMotorsettings(DataRow dr)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.SaveMotorSettings(dr);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members

        /// <summary>
        /// The two bounds are forwarded positionally. For example, GetMotorSettings(5, 10) passes 5
        /// as GreaterThan and 10 as Lessthan, so swapping them at the call site swaps their roles.
        /// </summary>
        public DataTable GetMotorSettings(int GreaterThan, int Lessthan)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetMotorSettings(GreaterThan,Lessthan);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        /// <summary>
        /// The ids arrive as one string and are passed on untouched. The returned bool comes
        /// straight from the business layer.
        /// </summary>
        public bool DeleteMotorSettings(string MotorSettingIds)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.DeleteMotorSettings(MotorSettingIds);

            }
            catch
            {

                throw;
            }
        }

        #endregion

        #region IRenewalListBridge Members


        /// <summary>
        /// The product id is forwarded without any range or zero check.
        /// </summary>
        public System.Data.DataTable GetMotorSettingByProdID(int ProdID)
        {
            RenewalListBL objRenewalList = null;
            try
            {

                objRenewalList = new RenewalListBL(dataLibrary);

                return objRenewalList.GetMotorSettingByProdID(ProdID);

            }
            catch
            {

                throw;
            }
        }

        #endregion
    }
}
