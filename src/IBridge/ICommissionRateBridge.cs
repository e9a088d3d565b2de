/*
 * Declares saving, reading and deleting CommRate rows; DeleteCommRate answers false unless CommID
 * and InsuID both match.
 */
using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    public interface ICommissionRateBridge
    {
        bool SaveCommissionRateData(DataTable dtCommrate);
        DataSet GetCommRateDeta(int CommID);
        bool DeleteCommRate(int CommID, int InsuID);
        DataSet GetCommRateDataByInsuID(int InsuID, int AgenID);
    }
}
