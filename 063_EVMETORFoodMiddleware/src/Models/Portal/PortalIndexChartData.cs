/*
 * Shapes the portal chart data: a list of name/value points tagged with a date string and data
 * type, and a keyed map of member consumption and recharge line points.
 */
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Portal
{
    public class ChartData
    {
        public string name { get; set; }
        public double value { get; set; }
        public string datestr { get; set; }
        public string datatype { get; set; }
    }

    /// <summary>
    /// Each LineData holds three unnamed series values for one key of IndexLineData.
    /// </summary>
    public class LineData
    {
        public double value1 { get; set; }
        public double value2 { get; set; }
        public double value3 { get; set; }
    }

    public class PortalIndexChartData
    {
        /// <summary>
        /// 统计数据
        /// </summary>
        public List<ChartData> IndexChartData { get; set; }

        /// <summary>
        /// 会员消费充值数据
        /// </summary>
        public Dictionary<string, LineData> IndexLineData { get; set; }
    }
}
