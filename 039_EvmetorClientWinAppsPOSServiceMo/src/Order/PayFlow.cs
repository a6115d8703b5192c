using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Payment or refund line on a bill; PayFlag gives the direction.
    /// </summary>
    public class PayFlow
    {
        /// <summary>
        /// 行号
        /// </summary>
        public short RowNo { get; set; }

        /// <summary>
        /// 收付类型
        /// </summary>
        public BizCom.PosPayFlag PayFlag { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public long PaymentId { get; set; }

        public long CurrencyId { get; set; }

        public decimal CurrencyRate { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmt { get; set; }

        public decimal PayDiffAmt { get; set; }

        public string PayCardNo { get; set; }

        /// <summary>
        /// 二维码
        /// </summary>
        public string PayQrCode { get; set; }

        /// <summary>
        /// 参考号
        /// </summary>
        public string ReferenceNo { get; set; }

        /// <summary>
        /// 终端
        /// </summary>
        public string TerminalNo { get; set; }

        /// <summary>
        /// 是否订金
        /// </summary>
        public bool IsDeposit { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public int PayScore { get; set; }

        /// <summary>
        /// 订金单号
        /// </summary>
        public string PayOrderNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 付款渠道
        /// </summary>
        public BizCom.VerChannel PayChannel { get; set; }

        /// <summary>
        /// 会员id
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 付款编码
        /// </summary>
        public string PaymentCode { get; set; }

        /// <summary>
        /// 付款名称
        /// </summary>
        public string PaymentName { get; set; }

        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName { get; set; }

        /// <summary>
        /// 临时订单号
        /// </summary>
        public string TemporaryOrderNo { get; set; }

        /// <summary>
        /// 订单付款来源
        /// </summary>
        public int PayFromType { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public String CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public String UpdateTime { get; set; }
    }
}
