/*
 * Pairs a pie chart and a bar chart for one KPI view, and TempPieAndBar holds one legend label
 * with its value as an intermediate row.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss.Kpi
{
    public class PieAndBarModel
    {
        public PieModel pie { get; set; }
        public BarModel bar { get; set; }
    }
    /// <summary>
    /// 中间值
    /// </summary>
    public class TempPieAndBar
    {
        public string LegendData { get; set; }
        public decimal SeriesData { get; set; }
    }
}
