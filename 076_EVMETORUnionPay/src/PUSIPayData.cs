namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 终端 JSON 交易请求（接口268、407）：pstransid 交易码，amt 金额（分，12位），qrCode 付款码，
    /// 撤销/退货/查询时带原订单号、参考号、凭证号、交易日期；值为 null 的项不发送
    /// </summary>
    public class PUSIPayPosData
    {
        public string pstransid { get; set; }
        public string amt { get; set; }
        public string orderNo { get; set; }
        public string qrCode { get; set; }
        public string printFlag { get; set; }
        public string orgOrderNo { get; set; }
        public string orgRefNo { get; set; }
        public string orgVoucherNo { get; set; }
        public string orgTransDate { get; set; }
    }

    /// <summary>
    /// 终端 JSON 交易应答：rspCode/rspMsg 应答码与信息，及参考号、凭证号、订单号、交易日期与金额
    /// </summary>
    public class PUSIPayRetData
    {
        public string rspCode { get; set; }
        public string rspMsg { get; set; }
        public string refNo { get; set; }
        public string voucherNo { get; set; }
        public string orderNo { get; set; }
        public string transDate { get; set; }
        public string transAmt { get; set; }
        public string totleAmt { get; set; }
    }
}
