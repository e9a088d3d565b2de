/*
 * Drills down into policy premium totals at three levels, picked by which keys are filled: totals
 * per insurer, totals per product of one insurer, then the policies of one product. The four keys
 * start as empty strings and are merged with the caller's parameters, so absent keys count as
 * empty. One shared WHERE fragment excludes quotes and applies the optional start-date bounds at
 * every level.
 */
using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Premium drill-down of policies (not quotes): per insurer, per product of an insurer, then
    /// the policies of one product; FromDate and ToDate bound PoliStarDate when given.
    /// </summary>
    public class NLDrillDownBL
    {
        private DataLib dataLibrary = null;

        public NLDrillDownBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public DataSet GetNLDrillDown(Parameters parameters)
        {
            Parameters values = BLHelper.Merge(new Parameters { { "InsuID", "" }, { "ProdID", "" }, { "FromDate", "" }, { "ToDate", "" } }, parameters);
            // An empty or NULL date turns its bound off through IFNULL(..., '') = '', so each date
            // works alone; with only FromDate set, just PoliStarDate >= FromDate applies.
            string where = " WHERE p.IsQuote = 0 AND (IFNULL(@FromDate, '') = '' OR p.PoliStarDate >= @FromDate) AND (IFNULL(@ToDate, '') = '' OR p.PoliStarDate <= @ToDate)";
            string sql;
            // The level follows emptiness: no InsuID gives insurer totals even if ProdID is set,
            // InsuID without ProdID gives product totals, and both give single policies.
            if (Convert.ToString(values["InsuID"]) == "")
                sql = "SELECT i.InsuID, i.InsuName, COUNT(*) AS PoliCount, SUM(p.GrosPrem) AS TotPrem FROM PoliMast p JOIN InsuMast i ON i.InsuID = p.InsuID"
                    + where + " GROUP BY i.InsuID, i.InsuName ORDER BY i.InsuName";
            else if (Convert.ToString(values["ProdID"]) == "")
                sql = "SELECT pr.ProdID, pr.ProdName, COUNT(*) AS PoliCount, SUM(p.GrosPrem) AS TotPrem FROM PoliMast p JOIN ProdMast pr ON pr.ProdID = p.ProdID"
                    + where + " AND p.InsuID = @InsuID GROUP BY pr.ProdID, pr.ProdName ORDER BY pr.ProdName";
            else
                sql = "SELECT p.PoliID, p.PoliNo, m.MembName, p.PoliStarDate, p.PoliEndDate, p.SumInsu, p.GrosPrem FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID"
                    + where + " AND p.InsuID = @InsuID AND p.ProdID = @ProdID ORDER BY p.PoliStarDate";
            // The merged values double as the SQL parameters, so the ids and dates bind by name.
            return dataLibrary.GetDataSet(sql, values);
        }
    }
}
