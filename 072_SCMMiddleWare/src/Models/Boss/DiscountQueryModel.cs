/*
 * Paged result for discounts: Total counts all matching rows, and Rows holds one page of
 * DiscountDataModel rows.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.Boss
{
    //折扣查询
    public class DiscountQueryModel
    {
        public int Total { get; set; }
        public List<DiscountDataModel> Rows { get; set; }
    }
    /// <summary>
    /// 折扣分析数据查询返回模型
    /// </summary>
    public class DiscountDataModel
    {
        /// <summary>
        /// This is a per-row Total, kept apart from the query's Total.
        /// </summary>
        public int Total { get;set;}

        public string SheetNo { get; set; }

        public Decimal Spending { get; set; }

        public Decimal Discount { get; set; }
    }
}
