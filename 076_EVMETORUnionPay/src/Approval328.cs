/*
 * One request shape and one result shape, both made only of strings. bank328PayParam holds payment
 * fields alongside refund_fee and out_refund_no. The trailing notes give formats such as yuan
 * amounts and yyyyMMddHHmmss times, which the class itself never checks.
 */
namespace EVMETOR.UnionPay
{
    public class bank328PayParam
    {
        public string pay_ver { get; set; }
        public string pay_type { get; set; }//支付方式
        public string service_id { get; set; }//服务代码
        public string merchant_no { get; set; }//商户代码
        public string terminal_id { get; set; }
        public string terminal_trace { get; set; }//终端流水，日期+9位流水号
        public string terminal_time { get; set; }//交易时间，格式 yyyyMMddHHmmss
        public string auth_no { get; set; }//支付授权码 MA、SO、UP、QQ 等打头的授权码
        /// <summary>
        /// Because total_fee is a string, a value like 0.01 is formatted by the caller, and it
        /// compares with refund_fee only as text unless both are parsed.
        /// </summary>
        public string total_fee { get; set; }//交易金额，单位为人民币元，如 0.01 元
        public string key_sign { get; set; }
        public string out_trade_no { get; set; }//商户订单号
        public string pay_trace { get; set; }
        public string pay_time { get; set; }
        public string refund_fee { get; set; }//退款总金额，不可大于交易金额
        public string out_refund_no { get; set; }//商户退款单号
    }

    public class bank328RetInfo
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string key_sign { get; set; }
        public string result_code { get; set; }
        public string pay_type { get; set; }
        public string out_trade_no { get; set; }
        public string out_refund_no { get; set; }
    }
}
