/*
 * Builds a two-level label/value tree for the bar-chart interaction, with each area item listing
 * its branches in children.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 柱状图交互组件用到数据结构
    /// </summary>
    public class AreaToBranchItem
    {
        public string label { get; set; }
        public string value { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until a list is assigned.
        /// </summary>
        public List<BranchItem> children { get; set; }
    }

    /// <summary>
    /// 柱状图交互用到数据结构
    /// </summary>
    public class BranchItem
    {
        public string label { get; set; }
        public string value { get; set; }
    }
}
