/*
 * Bar-chart data as a list of Y-axis labels and a list of decimal series values, plus a branch
 * number and name pair.
 */
using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 柱状图视图模型
    /// </summary>
    public class BarModel
    {
        public List<string> YAxisData { get; set; }
        public List<decimal> SeriesData { get; set; }
    }
    public class Branch
    {
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
    }
}
