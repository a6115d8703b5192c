using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// Invoice group: merchant contract and tax id shared by the branches in the group.
    /// </summary>
    [Serializable]
    public class FPGroupInfoModel : BaseViewModel
    {
        /// <summary>
        /// 组号
        /// </summary>
        public virtual string group_id { get; set; }

        /// <summary>
        /// 组名
        /// </summary>
        public virtual string group_name { get; set; }

        /// <summary>
        /// 签约号
        /// </summary>
        public virtual string merchant_no { get; set; }

        /// <summary>
        /// 纳税识别号
        /// </summary>
        public virtual string merchant_Tin { get; set; }

        /// <summary>
        /// 售票类型 ZZFP：自助发票  PP: 机打票
        /// </summary>
        public virtual string trade_type { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public virtual string modify_date { get; set; }
    }

    /// <summary>
    /// Invoice settings for one branch in a group. Both flags are strings: iseinvoice is "0" or
    /// "1", and prtinvoice holds "true" or "false" text.
    /// </summary>
    [Serializable]
    public class FPGroupBranchModel : BaseViewModel
    {
        /// <summary>
        /// 组号
        /// </summary>
        public virtual string group_id { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string ch_branchno { get; set; }

        /// <summary>
        /// 可开发票 ,0：不可开；1：可开
        /// </summary>
        public virtual string iseinvoice { get; set; }

        /// <summary>
        /// 打票方式，false 预打票； true 结账后打发票
        /// </summary>
        public virtual string prtinvoice { get; set; }

        /// <summary>
        /// 有效天数
        /// </summary>
        public virtual int einvoicedays { get; set; }

        /// <summary>
        /// 增值税
        /// </summary>
        public virtual decimal einvoicetax { get; set; }

        /// <summary>
        /// Pay modes for this branch, each with its own invoice subject codes.
        /// </summary>
        public IList<FPBranchPayModeModel> details { get; set; }
    }

    /// <summary>
    /// Per-branch pay mode with the subject codes used when an invoice is or is not issued.
    /// </summary>
    [Serializable]
    public class FPBranchPayModeModel : BaseViewModel
    {
        //门店编号
        public virtual string ch_branchno { get; set; }

        //公司名称
        public virtual string vch_company { get; set; }

        /// <summary>
        /// 付款编码 1 自定义支付
        /// </summary>
        public virtual string pay_way { get; set; }

        /// <summary>
        /// 付款名称
        /// </summary>
        public virtual string pay_name { get; set; }

        /// <summary>
        /// 科目编码
        /// </summary>
        public virtual string notinvoice { get; set; }

        /// <summary>
        /// 科目编码
        /// </summary>
        public virtual string invoice { get; set; }
    }
}
