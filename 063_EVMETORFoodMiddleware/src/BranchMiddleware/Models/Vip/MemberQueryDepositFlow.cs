using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 充值储值流水返回实体类
    /// </summary>
    [Serializable]
    public class MemberQueryDepositFlow
    {
        /// <summary>
        /// 充值分店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string vch_memberno { get; set; }
        /// <summary>
        /// 充值储值金额
        /// </summary>
        public decimal num_deposit { get; set; }
        /// <summary>
        /// 充值实付金额
        /// </summary>
        public decimal num_realamount { get; set; }
        /// <summary>
        /// 储值方式
        /// </summary>
        public string ch_deposit_mode { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string vch_operID { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string vch_opername { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime dt_operdate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string vch_memo { get; set; }
        /// <summary>
        /// Card number field with no documented meaning beyond its name. It is separate from
        /// vch_cardno below.
        /// </summary>
        public string cardnumber { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vch_cardno { get; set; }
        /// <summary>
        /// 计算机名
        /// </summary>
        public string vch_computer { get; set; }
        /// <summary>
        /// 储值方式
        /// </summary>
        public string ch_pay_mode { get; set; }
        /// <summary>
        /// Per-channel shop ids for the store. The use_ fields are a second set of the same
        /// channels, kept separately.
        /// </summary>
        public string cloud_unionpay_shopid { get; set; } //云闪付门店号
        public string zalreno_id { get; set; } // 思迅pay门店号
        public string ali_pay_id { get; set; } // 支付宝门店号
        public string wx_pay_id { get; set; } // 微信门店号
        /// <summary>
        /// Both wct_ fields carry the same comment, but they are distinct values for different
        /// channels.
        /// </summary>
        public string wct_zalreno_id { get; set; } // 微财通门店号             
        public string wct_wx_pay_id { get; set; } // 微财通门店号
        public string use_cloud_unionpay_shopid { get; set; } //云闪付门店号
        public string use_zalreno_id { get; set; } // 思迅pay门店号
        public string use_ali_pay_id { get; set; } // 支付宝门店号
        public string use_wx_pay_id { get; set; } // 微信门店号
        /// <summary>
        /// 支付门店ID
        /// </summary>
        public virtual string vch_payshopid { get; set; }
    }
}
