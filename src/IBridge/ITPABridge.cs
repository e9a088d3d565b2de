/*
 * Matches TPABL's public methods one for one, so TPABL's comments describe what each member
 * answers, including the Success dictionaries of the two writes.
 */
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface ITPABridge
    {
        DataTable GetTPAMast();
        DataTable GetTPAMastByTpaID(int TpaID);
        DataTable GetSurvMastBySurvID(int TpaID);
        DataTable GetTPAContant(int TPAContID);
        Dictionary<string, object> SaveTPAContant(Dictionary<string, object> inputPara);
        Dictionary<string, object> DeleteTPAContant(Dictionary<string, string> inputPara);
    }
}
