//微信支付请求
namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// Carries WeChat Pay request parameters, grouped into common, payment and refund fields, plus
    /// a further group of other values.
    /// </summary>
    public class WxPayInfo
    {
        //公共部分
        public string appid { get; set; }
        public string sub_appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string device_info { get; set; }
        /// <summary>
        /// Under WeChat Pay signing, sign is computed over the other request parameters, and
        /// nonce_str is a random string that makes each signed request differ.
        /// </summary>
        public string nonce_str { get; set; }
        public string sign { get; set; }

        //支付部分
        public string body { get; set; }
        public string detail { get; set; }
        public string attach { get; set; }
        public string out_trade_no { get; set; }
        /// <summary>
        /// total_fee is an integer in the smallest currency unit, so 12.50 yuan is sent as 1250.
        /// </summary>
        public int total_fee { get; set; }
        public string fee_type { get; set; }
        public string spbill_create_ip { get; set; }
        public string time_start { get; set; }
        public string time_expire { get; set; }
        public string goods_tag { get; set; }
        public string auth_code { get; set; }

        public string key { get; set; }

        //退款部分
        public string out_refund_no { get; set; }
        /// <summary>
        /// refund_fee uses the same integer unit as total_fee, so a refund of 3.20 yuan is 320.
        /// </summary>
        public int refund_fee { get; set; }


        //其他
        public string app_name { get; set; }
        public string softdog_id { get; set; }
        public string cus_name { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public string sell_way { get; set; }
        public string branch_no { get; set; }
        public string wxpay_serverip { get; set; }
        public string flow_no { get; set; }


    }
}
