namespace ObneNex.Models
{
    /// <summary>支付宝 V2 接口应答里的业务结果（各接口共用的字段）</summary>
    public class alipay_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string out_request_no { get; set; }
        public string buyer_logon_id { get; set; }
        public string buyer_user_id { get; set; }
        public decimal total_amount { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public string refund_fee { get; set; }
        public string refund_amount { get; set; }
        public string gmt_payment { get; set; }
        public string gmt_refund_pay { get; set; }
        public string send_pay_date { get; set; }
        public string trade_status { get; set; }
        public string qr_code { get; set; }
        public string action { get; set; }
        public string retry_flag { get; set; }
        public string bill_download_url { get; set; }
    }

    public class alipay_trade_pay_response : alipay_response { }
    public class alipay_trade_query_response : alipay_response { }
    public class alipay_trade_cancel_response : alipay_response { }
    public class alipay_trade_close_response : alipay_response { }
    public class alipay_trade_refund_response : alipay_response { }
    public class alipay_trade_precreate_response : alipay_response { }
    public class alipay_trade_fastpay_refund_query_response : alipay_response { }
    public class alipay_data_dataservice_bill_downloadurl_query_response : alipay_response { }

    /// <summary>V2 应答外层：签名和用本次 AES 密钥加密的随机串</summary>
    public class AlipayV2Result
    {
        public string sign { get; set; }
        public string rsp_aes_data { get; set; }
    }

    public class AlipayV2PayResult : AlipayV2Result
    {
        /// <summary>支付宝应答的签名已用支付宝公钥验过</summary>
        public bool CheckSignSuccess { get; set; }

        public alipay_trade_pay_response alipay_trade_pay_response { get; set; }
    }

    public class AlipayV2QueryResult : AlipayV2Result
    {
        public alipay_trade_query_response alipay_trade_query_response { get; set; }
    }

    public class AlipayV2CancelResult : AlipayV2Result
    {
        public alipay_trade_cancel_response alipay_trade_cancel_response { get; set; }
    }

    public class AlipayV2CloseResult : AlipayV2Result
    {
        public alipay_trade_close_response alipay_trade_close_response { get; set; }
    }

    public class AlipayV2RefundResult : AlipayV2Result
    {
        public alipay_trade_refund_response alipay_trade_refund_response { get; set; }
    }

    public class AlipayV2PrecreateResult : AlipayV2Result
    {
        public alipay_trade_precreate_response alipay_trade_precreate_response { get; set; }
    }

    public class AlipayV2RefundQueryResult : AlipayV2Result
    {
        public alipay_trade_fastpay_refund_query_response alipay_trade_fastpay_refund_query_response { get; set; }
    }

    public class AlipayV2BillUrlResult : AlipayV2Result
    {
        public alipay_data_dataservice_bill_downloadurl_query_response alipay_data_dataservice_bill_downloadurl_query_response { get; set; }
    }
}
