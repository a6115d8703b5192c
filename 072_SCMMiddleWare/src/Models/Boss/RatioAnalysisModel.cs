/*
 * Holds conversion-ratio chart data. RatioAnalysisModel has legend labels, three named decimal
 * series and integer X-axis values. RatioAnalysisQueryDto is one queried row with one value for
 * each of the three series.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 转化率分析表
    /// </summary>
    public class RatioAnalysisModel
    {
        public List<string> LegendData { get; set; }

        public string SeriesName1 { get; set; }
        public List<decimal> SeriesData1 { get; set; }
        public string SeriesName2 { get; set; }
        public List<decimal> SeriesData2 { get; set; }
        public string SeriesName3 { get; set; }
        public List<decimal> SeriesData3 { get; set; }

        /// <summary>
        /// X-axis values are integers rather than text labels.
        /// </summary>
        public List<int> xAxisData { get; set; }
    }
    /// <summary>
    /// 转化率分析表查询对象
    /// </summary>
    public class RatioAnalysisQueryDto
    {
        public decimal SeriesData1 { get; set; }

        public decimal SeriesData2 { get; set; }

        public decimal SeriesData3 { get; set; }
    }
}
