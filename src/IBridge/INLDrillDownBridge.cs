/*
 * Declares one drill-down call that takes named Parameters and answers a DataSet.
 */
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface INLDrillDownBridge
    {
        DataSet NLDrillDown(Parameters parameters);
    }
}
