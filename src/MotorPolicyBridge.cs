/*
 * Routes each call of the INLMotorPolicyBridge contract straight to a matching method on
 * MotorPolicyBL and returns that method's result unchanged. The only state held is the DataLib
 * given to the constructor. Every method builds a fresh MotorPolicyBL around that same DataLib,
 * calls one method on it with the arguments in their original order, and lets the instance go. No
 * method here depends on an earlier call, so after construction they can be called in any order.
 * Nothing is checked, converted or cached on the way through, and exceptions are rethrown as
 * raised.
 */
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;
using System;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.MediatorBridge.VMGold.NL
{
    public class MotorPolicyBridge : INLMotorPolicyBridge
    {
        /// <summary>
        /// Shared by every MotorPolicyBL this class creates. It is set once in the constructor and
        /// never reassigned, so all calls on one bridge instance work through the same DataLib.
        /// </summary>
        DataLib dataLibrary = null;

        /// <summary>
        /// Stores the given DataLib without checking it. A null argument is kept and later passed
        /// as-is to each MotorPolicyBL constructor, so a problem with it shows up at the first
        /// method call rather than here.
        /// </summary>
        public MotorPolicyBridge(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// Passes the master row to MotorPolicyBL.SaveMotorPolicyData and returns its bool. DataRow
        /// is a reference type, so any change the business layer makes to the row is visible to the
        /// caller afterwards.
        /// </summary>
        public bool SaveMotorPolicyData(DataRow masterRow)
        {
            // The local starts as null and is replaced on the next step. No MotorPolicyBL is
            // reused across calls, so no business-logic object carries state from one bridge call
            // to the next.
            MotorPolicyBL objMPBL = null;
            try
            {
                // Construction sits inside the try, so an exception from the MotorPolicyBL
                // constructor takes the same path as one from the save.
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveMotorPolicyData(masterRow);
            }
            catch
            {
                // A bare throw rethrows the caught exception with its stack trace intact. The
                // catch adds no handling, so callers receive exactly what MotorPolicyBL or its
                // constructor raised. Every method below follows the same pattern.
                throw;
            }
        }

        /// <summary>
        /// Both ids are typed object and forwarded as received to
        /// MotorPolicyBL.getUnPolicyMasterRow. Whatever boxed value or DBNull the caller supplies
        /// reaches the business layer unchanged.
        /// </summary>
        public DataTable getUnPolicyMasterRow(object PoliID, object ProdID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.getUnPolicyMasterRow(PoliID, ProdID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the DataSet from MotorPolicyBL.GetPremiumScheduleODLP for the given vehicle type
        /// string, which is passed on without parsing.
        /// </summary>
        public DataSet GetPremiumScheduleODLP(string VehiTypeID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetPremiumScheduleODLP(VehiTypeID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Hands back the IDataReader from MotorPolicyBL.GetRatesByLoadDesc without reading or
        /// closing it. The reader is IDisposable, and closing it falls to the caller.
        /// </summary>
        public IDataReader GetRatesByLoadDesc(int LoadDiscID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetRatesByLoadDesc(LoadDiscID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same vehicle type string as GetPremiumScheduleODLP, but the business call here
        /// yields a single DataTable.
        /// </summary>
        public DataTable GetVoluntaryDeductible(string VehiTypeID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetVoluntaryDeductible(VehiTypeID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no arguments. The result depends only on what MotorPolicyBL.GetServiceTax reads
        /// through the shared DataLib at call time.
        /// </summary>
        public DataTable GetServiceTax()
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetServiceTax();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The decimal age goes through without rounding. The rate comes back typed as object and
        /// must be cast by the caller.
        /// </summary>
        public object GetDepreciaterateByVehiAge(decimal VehicleAge)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetDepreciaterateByVehiAge(VehicleAge);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All five inputs go to MotorPolicyBL.GetBasicODPremium in the same order. Zone, CC and
        /// StartDate stay strings, and this layer does no parsing of them.
        /// </summary>
        public DataSet GetBasicODPremium(decimal VehicleAge, string VehiTypeID, string Zone, string CC, string StartDate)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetBasicODPremium(VehicleAge, VehiTypeID, Zone, CC, StartDate);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the row, the detail DataSet and PolicyId to SaveMOtorPolicyDetails, whose name
        /// keeps that spelling. The bool result is returned untouched.
        /// </summary>
        public bool SaveMOtorPolicyDetails(DataRow datarow, DataSet dataset, int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveMOtorPolicyDetails(datarow, dataset, PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the DataSet that MotorPolicyBL.GetMotorPolicy builds for PolicyId. The bridge
        /// reads no table or row from it.
        /// </summary>
        public DataSet GetMotorPolicy(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorPolicy(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ProdId comes before PoliId both in this signature and in the forwarded call. Because
        /// both are int, a call site that swaps them still compiles.
        /// </summary>
        public DataTable GetInsurerForClaim(int ProdId, int PoliId, string ProdType)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetInsurerForClaim(ProdId, PoliId, ProdType);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameterless list lookup, passed straight through.
        /// </summary>
        public DataTable GetSurveyorList()
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSurveyorList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one loss claim row through MotorPolicyBL.SaveLossClaimDetails. A false result is
        /// passed up as is and is not turned into an exception.
        /// </summary>
        public bool SaveLossClaimDetails(DataRow drLossDetsils)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveLossClaimDetails(drLossDetsils);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Single-id variant of GetSurveyorList, with the int SurvID forwarded unchanged.
        /// </summary>
        public DataTable GetSurveyorListBySurvID(int SurvID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSurveyorListBySurvID(SurvID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The result is typed object, so the call site needs a cast.
        /// </summary>
        public object GetVehiTypeIDByPoliID(int PoliID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetVehiTypeIDByPoliID(PoliID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the Parameters instance through as received. The bridge adds no entries to it and
        /// checks none.
        /// </summary>
        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotoPolicyForRenewalByMonth(Param);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Looks up by MembID through MotorPolicyBL.GetCustomerTypeByMemberID and returns that
        /// table.
        /// </summary>
        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetCustomerTypeByMemberID(MembID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// VehiTypeID is a string but DeduAmou is an int. The untyped result has to be cast by the
        /// caller.
        /// </summary>
        public object GetVoulDiscPercByVehiTypeAndAmount(string VehiTypeID, int DeduAmou)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetVoulDiscPercByVehiTypeAndAmount(VehiTypeID, DeduAmou);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// RiskDate arrives as a string and is forwarded without parsing, alongside PolicyId.
        /// </summary>
        public DataSet GetMotorRelatedDetails(int PolicyId, string RiskDate)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorRelatedDetails(PolicyId, RiskDate);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The master row and the detail DataSet go to MotorPolicyBL.SaveUNPolicyDetail together in
        /// one call. The bridge itself opens no transaction around them.
        /// </summary>
        public bool SaveUNPolicyDetail(DataRow masterRow, DataSet detailData)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveUNPolicyDetail(masterRow, detailData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Filters by InsuID through MotorPolicyBL.GetProdByInsuID.
        /// </summary>
        public DataTable GetProdByInsuID(int InsuID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetProdByInsuID(InsuID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameterless master lookup, forwarded as is.
        /// </summary>
        public DataTable GetNCBMast()
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetNCBMast();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Mode is forwarded as a string. The bridge gives it no meaning and passes null through
        /// unchanged.
        /// </summary>
        public DataTable GetSnInsuMastList(string Mode)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSnInsuMastList(Mode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both ids go through in the order InsuID, ProdGrouID.
        /// </summary>
        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetProdGrouAndMastData(InsuID, ProdGrouID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Keyed by ProdID, returning the table that MotorPolicyBL.GetInsuCompName gives.
        /// </summary>
        public DataTable GetInsuCompName(int ProdID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetInsuCompName(ProdID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The search term goes through untrimmed. Empty or null strings are passed on as they are.
        /// </summary>
        public DataTable GetPolicySearchResult(string term)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetPolicySearchResult(term);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Takes VehiID, not VehiTypeID, and forwards it unchanged.
        /// </summary>
        public DataTable GetSeatCapAndFuelType(int VehiID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSeatCapAndFuelType(VehiID);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Keyed by ProdID like GetPageTypeByProductID, but it returns a DataTable rather than an
        /// object.
        /// </summary>
        public DataTable GetFromPage(int ProdID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetFromPage(ProdID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Argument order is ProdID then VehiTypeID, both int, and the forwarded call keeps that
        /// order.
        /// </summary>
        public DataTable GetAddOnByVehiTypeAndProdID(int ProdID, int VehiTypeID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetAddOnByVehiTypeAndProdID(ProdID, VehiTypeID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// AddOnID comes first and VehiAge second. VehiAge is an int here, unlike the decimal age
        /// used by GetBasicODPremium.
        /// </summary>
        public DataTable GetAddOnRateByVehiAgeAndAddOnID(int AddOnID, int VehiAge)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetAddOnRateByVehiAgeAndAddOnID(AddOnID, VehiAge); ;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The public name is RenewMotorPolicyDetails, but it calls
        /// MotorPolicyBL.ReNewMotorPolicyDetails. The four arguments keep their order, with
        /// PolicyId third and the add-on table last.
        /// </summary>
        public bool RenewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.ReNewMotorPolicyDetails(datarow, dtPoliPremLoadDisc, PolicyId, dtAddOnDeta);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The page type comes back untyped, as object.
        /// </summary>
        public object GetPageTypeByProductID(int ProdID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetPageTypeByProductID(ProdID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no input. The value returned depends wholly on data read through the shared
        /// DataLib at call time.
        /// </summary>
        public object GetLastTempPolicy()
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetLastTempPolicy();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Month and Year are plain ints with no range check here, so values such as 0 or 13 reach
        /// MotorPolicyBL unchanged.
        /// </summary>
        public DataTable CheckRenewalsData(int Month, int Year)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.CheckRenewalsData(Month, Year);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Claims are looked up by PoliID alone.
        /// </summary>
        public DataTable GetMotorClaimDetails(int PoliID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorClaimDetails(PoliID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Five ints go through in the order PoliID, InsuID, VehiTypeID, Segment, VehiAge. Segment
        /// is an int here, while GetAddonsByInsuAndVehiType and GetAddonRateBySegVehiAge take it as
        /// a string.
        /// </summary>
        public DataTable GetSavedAddOns(int PoliID, int InsuID, int VehiTypeID, int Segment, int VehiAge)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSavedAddOns(PoliID, InsuID, VehiTypeID, Segment, VehiAge);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Four int keys are forwarded in the order ProdID, RecoType, MembID, PoliID. They share
        /// one type, so the compiler will not catch a mix-up.
        /// </summary>
        public DataTable GetQuoteAndPreviousPolicy(int ProdID, int RecoType, int MembID, int PoliID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetQuoteAndPreviousPolicy(ProdID, RecoType, MembID, PoliID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Member-keyed lookup through MotorPolicyBL.GetPreviousPolicyBYMembID.
        /// </summary>
        public DataTable GetPreviousPolicyBYMembID(int MembID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetPreviousPolicyBYMembID(MembID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes one DataRow and returns the business layer's bool.
        /// </summary>
        public bool UpdateQuoteToPolicy(DataRow datarow)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.UpdateQuoteToPolicy(datarow);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Despite the ByPoliID name, it takes a whole DataRow and passes it on. The bridge pulls
        /// no id out of the row.
        /// </summary>
        public DataSet GetMotorForQuoteToPolicyByPoliID(DataRow datarow)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorForQuoteToPolicyByPoliID(datarow);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Only the row and dtPoliPremLoadDisc go through. Unlike RenewMotorPolicyDetails, there is
        /// no PolicyId or add-on table.
        /// </summary>
        public bool NewMotorPolicyDetailsFromQuote(DataRow datarow, DataTable dtPoliPremLoadDisc)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.NewMotorPolicyDetailsFromQuote(datarow, dtPoliPremLoadDisc);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Uses the same PolicyId key as GetMotorPolicy but calls a separate business method,
        /// MotorPolicyBL.GetMotorPolicyForMobile.
        /// </summary>
        public DataSet GetMotorPolicyForMobile(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorPolicyForMobile(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Claim documents are fetched by PolicyId.
        /// </summary>
        public DataSet GetClaimDocument(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetClaimDocument(PolicyId);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Deletes by PolicyId with no confirmation step at this layer, and returns the business
        /// layer's bool.
        /// </summary>
        public bool DeleteNonLifePolicyByPoliID(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.DeleteNonLifePolicyByPoliID(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Keyed by PolicyId and forwarded to MotorPolicyBL.GetHealtFloatQuoteForReportByPoliID,
        /// whose name keeps that spelling.
        /// </summary>
        public DataSet GetHealtFloatQuoteForReportByPoliID(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetHealtFloatQuoteForReportByPoliID(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// RenewalNo goes first. ServTax and NetPrem are doubles, so their binary floating-point
        /// values pass through with no rounding to currency precision.
        /// </summary>
        public bool UpdateQuoteByPoliId(string RenewalNo, int PolicyId, double ServTax, double NetPrem)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.UpdateQuoteByPoliId(RenewalNo, PolicyId, ServTax, NetPrem);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The null default for PageType applies only when the call is made through this class
        /// type. A call through INLMotorPolicyBridge uses the default declared on the interface,
        /// because C# fills in optional values at compile time from the static type.
        /// </summary>
        public DataTable GetOwnAgencyInsuMastList(string PageType = null)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetOwnAgencyInsuMastList(PageType);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Parameterless lookup, with the table returned untouched.
        /// </summary>
        public DataTable GetProdCategoryMaster()
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetProdCategoryMaster();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Edit and InsuID are both ints and are forwarded in that order.
        /// </summary>
        public DataTable GetCoverNoteList(int Edit, int InsuID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetCoverNoteList(Edit, InsuID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a table, not a single value, for PoliId.
        /// </summary>
        public DataTable GetPrevPolicyNo(int PoliId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetPrevPolicyNo(PoliId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Endorsement rows go to MotorPolicyBL.SaveEndorseMentDetails with PoliId first. The table
        /// is not checked for rows, so an empty table is forwarded too.
        /// </summary>
        public bool SaveEndorseMentDetails(int PoliId, DataTable dtEndorments)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveEndorseMentDetails(PoliId, dtEndorments);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Report data keyed by PolicyId. GetBasicFactSheetReport takes the same argument but calls
        /// a different business method.
        /// </summary>
        public DataSet GetBasicFactSheetReportByPoliId(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetBasicFactSheetReportByPoliId(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pairs with GetIndividualFactSheetReport, which takes the same PolicyId but calls a
        /// separate MotorPolicyBL method.
        /// </summary>
        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetIndividualFactSheetReportByPoliId(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The third parameter is named from, a contextual keyword that C# allows as an identifier
        /// outside query expressions. It is passed after PolicyId and UserId.
        /// </summary>
        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId,string from)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorDetailsForReport(PolicyId, UserId, from);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// AddOnID and the DataSet of add-on rows go through together. DeleteMotorAddOnByAddOnID
        /// removes by the same kind of id.
        /// </summary>
        public bool SaveAddOnDetails(int AddOnID, DataSet dsAddOnDeta)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveAddOnDetails(AddOnID, dsAddOnDeta);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Individual health report data for PolicyId.
        /// </summary>
        public DataSet GetHealthIndividualForReport(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetHealthIndividualForReport(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Floater counterpart of GetHealthIndividualForReport, taking the same PolicyId argument.
        /// </summary>
        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetHealthFloaterForReport(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a DataSet despite the Check prefix, so any decision based on it is left to the
        /// caller.
        /// </summary>
        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.CheckRenewalIndividualType(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PolicyId is forwarded to MotorPolicyBL.GetIndividualHealthEnhanced.
        /// </summary>
        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetIndividualHealthEnhanced(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Floater version of CheckRenewalIndividualType, again returning a DataSet rather than a
        /// flag.
        /// </summary>
        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.CheckRenewalFloaterType(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Floater counterpart of GetIndividualHealthEnhanced.
        /// </summary>
        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetFloaterHealthEnhanced(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Motor fact sheet data keyed by PolicyId.
        /// </summary>
        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetMotorFactSheetForReport(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes by AddOnID and reports the business layer's bool.
        /// </summary>
        public bool DeleteMotorAddOnByAddOnID(int AddOnID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.DeleteMotorAddOnByAddOnID(AddOnID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CoverNoteBookID is the only key, and both the call and its result pass through
        /// unchanged.
        /// </summary>
        public bool DeleteCoverNote(int CoverNoteBookID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.DeleteCoverNote(CoverNoteBookID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes PolicyId like GetIndividualFactSheetReportByPoliId but reaches a different
        /// MotorPolicyBL method.
        /// </summary>
        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetIndividualFactSheetReport(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Floater fact sheet data by PolicyId.
        /// </summary>
        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetFloaterFactSheetReport(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetBasicFactSheetReportByPoliId is the sibling call with the same argument.
        /// </summary>
        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetBasicFactSheetReport(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Segment is a string here and comes last, while VehiAge is an int.
        /// </summary>
        public DataSet GetAddonsByInsuAndVehiType(int InsuID, int VehiTypeID, int VehiAge, string Segment)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetAddonsByInsuAndVehiType(InsuID, VehiTypeID, VehiAge, Segment);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Order is AddOnID, Segment, VehiAge. GetAddOnRateByVehiAgeAndAddOnID has no Segment and
        /// puts VehiAge second.
        /// </summary>
        public DataTable GetAddonRateBySegVehiAge(int AddOnID, string Segment, int VehiAge)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetAddonRateBySegVehiAge(AddOnID, Segment, VehiAge);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The fully qualified System.Data names are the same DataRow and DataTable types used
        /// elsewhere through the using directive. A row goes in and a table comes back.
        /// </summary>
        public System.Data.DataTable ConvertHealtQuoteToPolicyByPoliID(System.Data.DataRow datarow)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.ConvertHealtQuoteToPolicyByPoliID(datarow);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Renewal intimation data keyed by PolicyId.
        /// </summary>
        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetBasicRenewalIntimation(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PoliiDs arrives as a single string, not a list, and its format is not checked here.
        /// IsAddress and IsContactInfo are ints, forwarded with Period and ChanName in the declared
        /// order.
        /// </summary>
        public DataSet GetrenewalListAdvanced(string PoliiDs, string Period, int IsAddress, int IsContactInfo, string ChanName)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetrenewalListAdvanced(PoliiDs, Period, IsAddress, IsContactInfo, ChanName);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only PolicyId and returns the bool from MotorPolicyBL.SaveBasicRenewedMembers.
        /// </summary>
        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveBasicRenewedMembers(PolicyId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Although it deletes, it returns a DataTable from the business layer rather than a bool.
        /// ClaimID comes before PoliID.
        /// </summary>
        public DataTable DeleteClaimDetails(int ClaimID, int PoliID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.DeleteClaimDetails(ClaimID, PoliID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PoliID, FromDate and ToDate are strings here. GrouID defaults to null, and as with
        /// PageType, which default applies depends on whether the call goes through this class or
        /// the interface.
        /// </summary>
        public DataTable GetPoliRegi(int isFilter, string ChanName, string PoliID, string FromDate, string ToDate, string GrouID = null)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetPoliRegi(isFilter, ChanName, PoliID, FromDate, ToDate, GrouID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The search term is forwarded as given to MotorPolicyBL.GetSalesExec.
        /// </summary>
        public DataTable GetSalesExec(string term)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSalesExec(term);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// IsDispAll defaults to the string "1" rather than a bool. Month and Year are strings
        /// here, unlike the ints taken by CheckRenewalsData.
        /// </summary>
        public DataTable GetRenewalEmails(string Month, string Year, string PoliIds, string IsDispAll="1")
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetRenewalEmails(Month, Year, PoliIds, IsDispAll);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Same shape as GetRenewalEmails, with an int IFAID inserted before IsDispAll, which again
        /// defaults to "1".
        /// </summary>
        public DataTable GetRenewalSMS(string Month, string Year, string PoliIds, int IFAID, string IsDispAll = "1")
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetRenewalSMS(Month, Year, PoliIds, IFAID, IsDispAll);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Forwards the Parameters object to MotorPolicyBL.UpdatePolicyRegi and returns its bool.
        /// </summary>
        public bool UpdatePolicyRegi(Parameters param)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.UpdatePolicyRegi(param);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Int32 is the same type as int. The object result needs a cast at the call site.
        /// </summary>
        public object GetSignText(Int32 UserID)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.GetSignText(UserID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The Parameters object goes to MotorPolicyBL.SaveSegmentDetails, and its bool comes back
        /// unchanged.
        /// </summary>
        public bool SaveSegmentDetails(Parameters param)
        {
            MotorPolicyBL objMPBL = null;
            try
            {
                objMPBL = new MotorPolicyBL(dataLibrary);
                return objMPBL.SaveSegmentDetails(param);
            }
            catch
            {
                throw;
            }
        }
    }
}
