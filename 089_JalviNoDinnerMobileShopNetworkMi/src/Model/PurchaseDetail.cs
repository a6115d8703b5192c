/*
 * Serializable line of a purchase order. It holds one material's requested and delivered
 * quantities, price, amount and a nullable unit rate.
 */
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    [Serializable]
    public class PurchaseDetail
    {
        /// <summary>
        /// The explicit parameterless constructor is empty, so every string starts null, every
        /// decimal 0 and UnitRate null.
        /// </summary>
        public PurchaseDetail() { }

        // 单号
        public string SheetNo { get; set; }

        // 物料编码
        public string MaterialNo { get; set; }

        // 规格名称
        public string Spec { get; set; }

        // 物料名称
        public string MaterialName { get; set; }

        // 单位
        public string UnitNo { get; set; }

        // 需求数量
        public decimal NumStock { get; set; }

        // 交货数量
        public decimal BranchNumStock { get; set; }

        // 单价
        public decimal Price { get; set; }

        // 金额
        public decimal Amount { get; set; }

        // 备注
        public string Memo { get; set; }

        // 单位比率
        public decimal? UnitRate { get; set; }
    }
}
