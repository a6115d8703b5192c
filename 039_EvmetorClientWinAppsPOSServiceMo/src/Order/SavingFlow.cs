using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Stored-value transaction line for a member account. The amount fields are carried as
    /// strings, not decimals.
    /// </summary>
    public class SavingFlow
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string HexMemberId { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 交易类型 1充值 2赠送 3消费 4退赠送 5退消费 6充值退款 11手工调增 12手工调减 14过期 15线上充值 16成长赠送 17异常调增 18异常调减 19线上储值消费 20线上储值退赠送 21线上储值退消费 22线上储值充值退款,23会员卡转储值
        /// </summary>
        public short TransType { get; set; }

        /// <summary>
        /// 付款方式Id
        /// </summary>
        public long PaymentId { get; set; }

        /// <summary>
        /// 收银机付款方式卡号(如果下单时储值支付使用的卡号：客户输入的卡号，需要先进行验证合法性)
        /// </summary>
        public string PayCardNo { get; set; }

        /// <summary>
        /// 单据号码
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        public string RealAmount { get; set; }

        /// <summary>
        /// 储值余额
        /// </summary>
        public string SavingRemainAmt { get; set; }

        /// <summary>
        /// 终端流水号
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// 客户端时间
        /// </summary>
        public DateTime? ClientDate { get; set; }

        /// <summary>
        /// 奖励金额
        /// </summary>
        public string RewardAmount { get; set; }

        /// <summary>
        /// 奖励积分
        /// </summary>
        public string RewardScore { get; set; }

        /// <summary>
        /// 奖励优惠券
        /// </summary>
        public string RewardCoupon { get; set; }

        /// <summary>
        /// Not marked JsonIgnore, unlike the Id on sale lines, so it is serialized.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 实际支付金额
        /// </summary>
        public string PayRealAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public long OperId { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime OperDate { get; set; }
    }
}
