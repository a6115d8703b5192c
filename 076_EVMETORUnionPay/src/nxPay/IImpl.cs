/*
 * Data shapes for the nxPay interface. They cover the requests (PayList, PayOrderInfo, PayCancel,
 * PayRefund, PayStatus), the signed envelopes PayInfo and RetInfo whose data field is a string,
 * and the replies for order, view, pay, status, cancel and refund. NxPayRetParam is what the
 * payment dialogs use to hand a result back. No class has logic. Only PayStatusRetInfo renames a
 * member for JSON, so with default Newtonsoft.Json settings every other property is read and
 * written under its own name.
 */
namespace EVMETOR.UnionPay.nxPay
{
    /// <summary>
    /// 接口返回
    /// </summary>
    public class PayInfo
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        public string open_id { get; set; }
        public string timestamp { get; set; }
        public string sign { get; set; }
        /// <summary>
        /// data is typed string, so it holds text rather than one of the request classes directly.
        /// </summary>
        public string data { get; set; }
    }
    /// <summary>
    /// map对象
    /// </summary>
    public class PayList
    {
        public string pmt_type { get; set; }
    }
    /// <summary>
    /// 支付订单对象
    /// </summary>
    public class PayOrderInfo
    {
        /// <summary>
        /// out_no also appears in OrderRetInfo, ViewRetInfo, PayOrderRetInfo and PayStatusRetInfo,
        /// which lets a reply be tied back to the request that carried it.
        /// </summary>
        public string out_no { get; set; }
        public string pmt_tag { get; set; }
        public string pmt_name { get; set; }
        /// <summary>
        /// Amounts here are int, while every reply class and PayRefund hold amounts as strings, so
        /// those values need parsing before any comparison with these.
        /// </summary>
        public int original_amount { get; set; }
        public int trade_amount { get; set; }
        public string auth_code { get; set; }
    }
    /// <summary>
    /// Cancel and status requests identify an order by ord_no; PayStatus can also carry out_no.
    /// </summary>
    public class PayCancel
    {
        public string ord_no { get; set; }
    }

    /// <summary>
    /// 退款接口对象
    /// </summary>
    public class PayRefund
    {
        public string out_no { get; set; }
        public string ord_no { get; set; }
        public string refund_out_no { get; set; }
        /// <summary>
        /// A string, unlike the int amounts of PayOrderInfo.
        /// </summary>
        public string refund_amount { get; set; }
        public string shop_pass { get; set; }
    }
    public class PayStatus
    {
        public string ord_no { get; set; }
        public string out_no { get; set; }
    }

    /// <summary>
    /// errcode and msg report the outcome of a call, and no success value is defined here. Inside
    /// FrmNxPayInit the identifier RetInfo resolves to that form's NxPayRetParam property, not to
    /// this class.
    /// </summary>
    public class RetInfo
    {
        public string errcode { get; set; }
        public string msg { get; set; }
        public string data { get; set; }
        public string sign { get; set; }
    }

    public class PayListRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_internal_name { get; set; }
        public string pmt_type { get; set; }
        public string pmt_icon { get; set; }
        public string pmt_ticket_icon { get; set; }
        public string pmt_tag { get; set; }
        public string pmt_currency { get; set; }
        public string pmt_split_refund { get; set; }
        public string ticket_name { get; set; }

    }

    public class OrderRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_tag { get; set; }
        public string ord_name { get; set; }
        public string ord_id { get; set; }
        public string ord_no { get; set; }
        public string ord_type { get; set; }
        public string add_time { get; set; }
        public string trade_account { get; set; }
        public string trade_amount { get; set; }
        public string trade_time { get; set; }
        public string trade_no { get; set; }
        public string trade_qrcode { get; set; }
        public string trade_pay_time { get; set; }
        public string remark { get; set; }
        public string original_amount { get; set; }
        public string discount_amount { get; set; }
        public string ignore_amount { get; set; }
        public string trade_result { get; set; }
        public string out_no { get; set; }
    }

    public class ViewRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_tag { get; set; }
        public string ord_mct_id { get; set; }
        public string ord_shop_id { get; set; }
        public string ord_no { get; set; }
        public string ord_type { get; set; }
        public string original_amount { get; set; }
        public string discount_amount { get; set; }
        public string ignore_amount { get; set; }
        public string trade_amount { get; set; }
        public string trade_qrcode { get; set; }
        public string trade_pay_time { get; set; }
        public string status { get; set; }
        public string trade_result { get; set; }
        public string out_no { get; set; }

    }

    public class PayOrderRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_tag { get; set; }
        public string ord_mct_id { get; set; }
        public string ord_shop_id { get; set; }
        public string ord_no { get; set; }
        public string ord_currency { get; set; }
        public string currency_sign { get; set; }
        public string trade_no { get; set; }
        public string trade_amount { get; set; }
        public string trade_discout_amount { get; set; }
        public string trade_qrcode { get; set; }
        public string status { get; set; }
        public string trade_result { get; set; }
        public string out_no { get; set; }
        public string jsapi_pay_url { get; set; }
    }

    public class PayStatusRetInfo
    {

        public string pmt_name { get; set; }
        /// <summary>
        /// The JSON key pmt_tag is mapped onto omt_tag, so code must read omt_tag even though the
        /// wire name is pmt_tag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pmt_tag")]
        public string omt_tag { get; set; }
        public string ord_mct_id { get; set; }
        public string ord_shop_id { get; set; }
        public string ord_no { get; set; }
        public string ord_type { get; set; }
        public string original_amount { get; set; }
        public string discount_amount { get; set; }
        public string ignore_amount { get; set; }
        public string trade_amount { get; set; }
        public string status { get; set; }
        public string trade_result { get; set; }
        public string out_no { get; set; }
    }

    public class PayCancelRetInfo
    {
        public string ord_no { get; set; }
        public string ord_status { get; set; }

    }

    public class PayRefundRetInfo
    {

        public string ord_no { get; set; }
        public string ord_shop_id { get; set; }
        public string ord_mct_id { get; set; }
        public string trade_amount { get; set; }
        public string original_ord_no { get; set; }
        public string status { get; set; }
        public string trade_discout_amount { get; set; }
        public string trade_time { get; set; }
        public string ord_currency { get; set; }
        public string currency_sign { get; set; }
    }
    /// <summary>
    /// Result passed from FrmNxPayManager through FrmNxPayInit to the caller. The manager sets
    /// status to "01" after an interim callback and to "02" or "03" on a final one, and leaves it
    /// at "03" if no callback arrives. FrmNxPayInit sets "03" on Escape and closes itself only when
    /// status is "02". parCode carries the entered payment code, and orderNo_SX carries the
    /// 24-character timestamp-plus-random number.
    /// </summary>
    public class NxPayRetParam
    {
        /// <summary>
        /// 付款码
        /// </summary>
        public string parCode { get; set; }

        /// <summary>
        /// 顾客主扫的交易订单号码(卡号)
        /// </summary>
        public string orderNo { get; set; } //顾客主扫的交易订单号码(卡号)

        //失败原因
        public string Msg { get; set; }

        /// <summary>
        /// 返回状态标志
        /// </summary>
        public string status { get; set; }
        /// <summary>
        ///自定义的订单不能重复
        /// </summary>
        public string orderNo_SX { get; set; }

    }
}
