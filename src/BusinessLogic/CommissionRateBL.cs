/*
 * Reads and writes commission rates through the shared DataLib. The rate reads share one SELECT
 * that adds insurer, agent and product names. Saves and deletes report success as a bool.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Commission rates (CommRate) by insurer, agent and product.
    /// </summary>
    public class CommissionRateBL
    {
        private DataLib dataLibrary = null;

        public CommissionRateBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public bool SaveCommissionRateData(DataTable dtCommrate)
        {
            // True when SaveTable reports at least one row written; a table with no changes gives
            // false.
            return dataLibrary.SaveTable("CommRate", dtCommrate) > 0;
        }

        public DataSet GetCommRateDeta(int CommID)
        {
            return dataLibrary.GetDataSet(SelectRates + "WHERE c.CommID = @CommID", new Parameters { { "CommID", CommID } });
        }

        public bool DeleteCommRate(int CommID, int InsuID)
        {
            // Both CommID and InsuID must match, so a rate id paired with the wrong insurer
            // deletes nothing and returns false.
            return BLHelper.Execute(dataLibrary, "DELETE FROM CommRate WHERE CommID = @CommID AND InsuID = @InsuID", new Parameters { { "CommID", CommID }, { "InsuID", InsuID } });
        }

        public DataSet GetCommRateDataByInsuID(int InsuID, int AgenID)
        {
            return dataLibrary.GetDataSet(SelectRates + "WHERE c.InsuID = @InsuID AND c.AgenID = @AgenID ORDER BY p.ProdName",
                new Parameters { { "InsuID", InsuID }, { "AgenID", AgenID } });
        }

        /// <summary>
        /// LEFT JOINs keep rates whose insurer, agent or product row is gone, with null names. The
        /// trailing space lets callers append WHERE directly.
        /// </summary>
        private const string SelectRates = "SELECT c.*, i.InsuName, a.AgenName, p.ProdName FROM CommRate c LEFT JOIN InsuMast i ON i.InsuID = c.InsuID "
            + "LEFT JOIN AgenMast a ON a.AgenID = c.AgenID LEFT JOIN ProdMast p ON p.ProdID = c.ProdID ";
    }
}
