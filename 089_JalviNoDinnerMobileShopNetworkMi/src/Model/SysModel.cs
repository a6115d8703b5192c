using System;
using System.Collections.Generic;
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 调拨单数据对象
    /// </summary>
    [Serializable]
    public class ThMaster
    {   /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public string Principal { get; set; }
        /// <summary>
        /// 负责人名字
        /// </summary>
        public string PrincipalName { set; get; }
        /// <summary>
        /// 仓库号
        /// </summary>
        public string Deptno { get; set; }
        /// <summary>
        /// 仓库名字
        /// </summary>
        public string Deptname { set; get; }

        /// <summary>
        /// Null unless assigned.
        /// </summary>
        public IList<ThDetail> Details { get; set; }
    }

    /// <summary>
    /// 调拨单明细数据对象
    /// </summary>
    [Serializable]
    public class ThDetail
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 物料号
        /// </summary>
        public string MaterialNo { get; set; }
        /// <summary>
        /// Carries the return line id alongside the line's sheet and material numbers.
        /// </summary>
        public int Id { set; get; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal StockPrice { get; set; }
        /// <summary>
        /// 退货数量 （单位方）
        /// </summary>
        public decimal DistributionQty { get; set; }
    }
}
