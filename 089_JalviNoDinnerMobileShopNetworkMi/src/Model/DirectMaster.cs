using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 单据主档
    /// </summary>
    [Serializable]
    public class DirectMaster
    {
        /// <summary>
        /// Constructor does nothing, so Details stays null until set; code that walks it must check
        /// for null.
        /// </summary>
        public DirectMaster()
        {
        }

        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 供应商代码
        /// </summary>
        public string ProviderNo { get; set; }

        /// <summary>
        /// 申请人
        /// </summary>
        public string Applicant { get; set; }

        /// <summary>
        /// 收货日期
        /// </summary>
        public string SendGoodsDate { get; set; }

        /// <summary>
        /// 录单人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 录单日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string AuthId { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public string AuthDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 明细列表
        /// </summary>
        public IList<DirectDetail> Details { get; set; }
    }
}
