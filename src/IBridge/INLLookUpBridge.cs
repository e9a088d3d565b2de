/*
 * Declares lookups of a master table chosen by NLLookUpType, with or without Parameters, plus
 * LookUpPageData, which answers a DataSet.
 */
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface INLLookUpBridge
    {
        DataTable LookUpData(NLLookUpType lookUpType);
        DataTable LookUpData(NLLookUpType lookUpType, Parameters parameters);
        DataSet LookUpPageData(NLLookUpType lookUpType, Parameters parameters);
    }
}
