/*
 * Holds line-chart data: KpiLineModel keeps SeriesData0 as text labels plus three decimal series
 * lists, and LineAnalysis is one row with a date and three values.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 折线图视图模型
    /// </summary>
    public class KpiLineModel
    {
        public List<string> SeriesData0 { get; set; }
        public List<decimal> SeriesData1 { get; set; }
        public List<decimal> SeriesData2 { get; set; }
        public List<decimal> SeriesData3 { get; set; }
    }
    /// <summary>
    /// //营业额分析
    /// </summary>
    public class LineAnalysis
    {
        public DateTime SeriesData0 { get; set; }
        /// <summary>
        /// The values are nullable, so a row can carry a missing figure instead of zero.
        /// </summary>
        public decimal? SeriesData1 { get; set; }
        public decimal? SeriesData2 { get; set; }
        public decimal? SeriesData3 { get; set; }
    }
}
