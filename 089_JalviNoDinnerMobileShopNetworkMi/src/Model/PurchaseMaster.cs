/*
 * Serializable purchase order header. It holds the provider, applicant, operator and approver with
 * their dates, all as strings, and its PurchaseDetail lines in Details.
 */
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 采购单
    /// </summary>
    [Serializable]
    public class PurchaseMaster
    {
        /// <summary>
        /// The empty constructor leaves Details null, so a caller must assign a list before adding
        /// lines.
        /// </summary>
        public PurchaseMaster() { }

        // 单号
        public string SheetNo { get; set; }

        // 供应商编码
        public string ProviderNo { get; set; }

        // 申请人
        public string Applicant { get; set; }

        // 送货日期
        public string SendGoodsDate { get; set; }

        // 操作员
        public string OperId { get; set; }

        // 操作日期
        public string OperDate { get; set; }

        // 审核人
        public string AuthId { get; set; }

        // 审核日期
        public string AuthDate { get; set; }

        // 摘要
        public string Memo { get; set; }

        // 明细
        public IList<PurchaseDetail> Details { get; set; }

    }
}
