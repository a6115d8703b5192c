/*
 * Pie-chart data: LegendData lists the labels, and SeriesData holds one TempClass name and value
 * pair per slice.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 饼状图视图模型
    /// </summary>
    public class PieModel
    {
        public List<string> LegendData { get; set; }
        public List<TempClass> SeriesData { get; set; }
    }
    /// <summary>
    /// 中间临时类
    /// </summary>
    public class TempClass
    {
        public string name { get; set; }
        public decimal value { get; set; }
    }
}
