namespace EVMETOR.UnionPay.ICBCPay
{
    /// <summary>
    /// 工银E支付结果（接口264、274）：status "02" 为成功，parCode 为顾客付款码，orderNo_SX 为商户订单号
    /// </summary>
    public class ICBCPayRetParam : commonRetParam
    {
    }

    /// <summary>
    /// 工行二维码付款请求 biz_content（金额单位分）
    /// </summary>
    public class ICBCqr_code_info
    {
        public string qr_code { get; set; }
        public string mer_id { get; set; }
        public string out_trade_no { get; set; }
        public string order_amt { get; set; }
        public string trade_date { get; set; }
        public string trade_time { get; set; }
        public string attach { get; set; }
        public string sub_app_id { get; set; }
    }

    /// <summary>
    /// 工行二维码查询请求 biz_content
    /// </summary>
    public class ICBCqr_code_infoquery
    {
        public string mer_id { get; set; }
        public string out_trade_no { get; set; }
    }

    /// <summary>
    /// 工行二维码退款请求 biz_content：原商户订单号 out_trade_no，退款编号 reject_no，退款金额（分）reject_amt
    /// </summary>
    public class ICBCqr_code_inforeject
    {
        public string mer_id { get; set; }
        public string out_trade_no { get; set; }
        public string reject_no { get; set; }
        public string reject_amt { get; set; }
    }

    /// <summary>
    /// 工行付款、查询应答：return_code 0 为受理，pay_status "1" 已付、"0" 待付
    /// </summary>
    public class ICBCretinfo
    {
        public ICBCretinfo_biz response_biz_content { get; set; }
    }

    public class ICBCretinfo_biz
    {
        public int return_code { get; set; }
        public string return_msg { get; set; }
        public string pay_status { get; set; }
    }

    /// <summary>
    /// 工行退款应答：return_code 0 且 reject_amt 大于 0 为退款成功
    /// </summary>
    public class ICBCretinforeject
    {
        public ICBCretinforeject_biz response_biz_content { get; set; }
    }

    public class ICBCretinforeject_biz
    {
        public int return_code { get; set; }
        public string return_msg { get; set; }
        public string reject_amt { get; set; }
    }
}
