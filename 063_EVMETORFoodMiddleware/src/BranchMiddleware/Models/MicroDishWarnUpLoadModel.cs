using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 沽清预警菜品信息
    /// </summary>
    public class MicroDishWarnUpLoadModel
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 分店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string dishno { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public string spec { get; set; }
        /// <summary>
        /// 预警有效日期起始时间
        /// </summary>
        public DateTime warn_begin { get; set; }
        /// <summary>
        /// 预警有效日期截止时间
        /// </summary>
        public DateTime warn_end { get; set; }
        /// <summary>
        /// 是否预警
        /// </summary>
        public string state { get; set; }
    }
}
