/*
 * Adds chart data to the base business monitor figures. The typed model holds time and
 * retail-amount points and starts with an empty list rather than null. The Re variant holds chart
 * data as an untyped object.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class MonitorBusinessDataModel : BasicMonitorBusinessDataModel
    {
        public MonitorBusinessDataModel()
        {
            this.ChartData = new List<MonitorTimeDetail>();
        }
        public IList<MonitorTimeDetail> ChartData { get; set; }
    }

    public class ReMonitorBusinessDataModel : BasicMonitorBusinessDataModel
    {
        public object ChartData { get; set; }
    }

    public class MonitorTimeDetail
    {
        public string Btime { get; set; }

        public double RetailAmt { get; set; }
    }
}
