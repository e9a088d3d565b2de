/*
 * Declares renewal lists and intimation data by policy IDs, bulk policy-number updates, group and
 * member lists, and saving, reading and deleting motor settings.
 */
using System;
using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface IRenewalListBridge
    {
        /// <summary>
        /// PoliIds, GrouIds, MembIds and MotorSettingIds each arrive as one string rather than a
        /// list.
        /// </summary>
        DataTable GetRenewalList(string PoliIds);
        DataSet GetIntimationsForPDF(string PoliIds);
        DataTable GetBulkPoliUpdate();
        Boolean UpdatePoliNoOftemps(int PoliID, string PoliNum);
        DataTable GetBulkPoliUpdateBySearch(string term);
        bool UpdateRenewdPolinum(int PoliID, string PoliNum);
        DataTable GetGroupList(string GrouIds);
        DataTable GetMembList(string MembIds);
        bool SaveMotorsettings(DataRow dr);
        DataTable GetMotorSettings(int GreaterThan, int Lessthan);
        bool DeleteMotorSettings(string MotorSettingIds);
        DataTable GetMotorSettingByProdID(int ProdID);
    }
}
