using System;using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 台位状态 做成实时
    /// </summary>
    public class DeskStatusModel
    {
        /// <summary>
        /// 台位号
        /// </summary>
        public string DeskNo { get; set; }
        /// <summary>
        /// 台位名称
        /// </summary>
        public string DeskName { get; set; }
        /// <summary>
        /// 总消费
        /// </summary>
        public decimal Spending { get; set; }
        /// <summary>
        /// 使用状态 1,空闲 2 使用中 3 使用完未冲台
        /// </summary>
        public int Status { get; set; }
    }
}
