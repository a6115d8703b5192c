using System;
using System.Collections.Generic;
namespace SCM.MiddleWare.Models.NPop.Descision
{
    /// <summary>
    /// NPOP 决策系统 查询某段时间，-->按天固定值 ，获取商品毛利率数据
    /// </summary>
    public class DescisionPurGrossModel
    {
        /// <summary>
        /// Total counts all matching rows, while Rows holds only the page that was returned.
        /// </summary>
        public Int32 Total { get; set; }
        public IList<DescisionPurGrossDetail> Rows { get; set; }
    }

    /// <summary>
    /// NPOP 决策系统 返回毛利率统计数据
    /// </summary>
    public class DescisionPurGrossDetail
    {
        /// <summary>
        /// 统计的天
        /// </summary>
        public DateTime PurTime { get; set; }
        /// <summary>
        /// 采购数量
        /// </summary>
        public Double Qty { get; set; }
        /// <summary>
        /// 采购金额
        /// </summary>
        public Double Amt { get; set; }
        /// <summary>
        /// 毛利率
        /// </summary>
        public Double GrossAmt { get; set; }
    }
    /// <summary>
    /// One row per item, holding its summed quantity and amount.
    /// </summary>
    public class DescisionSaleModel
    {
        public String ItemNo { get; set; }
        public String ItemName { get; set; }
        public Double Qty { get; set; }
        public Double Amt { get; set; }      
    }
}
