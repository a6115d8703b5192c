/*
 * Carries the fields of a WeChat Pay request or query as auto-properties with no logic. The caller
 * fills in every value, including sign and nonce_str, and reads them back unchanged. Every string
 * starts null and both amounts start at 0.
 */
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Renbenor.Model.Pos
{
    public class WxPayInfo
    {
        /// <summary>
        /// 查询微信支付状态
        /// </summary>
        public string appid { get; set; }
        public string sub_appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string device_info { get; set; }
        public string nonce_str { get; set; }
        public string sign { get; set; }
        public string body { get; set; }
        public string detail { get; set; }
        public string attach { get; set; }
        public string out_trade_no { get; set; }
        /// <summary>
        /// An int, so only whole amounts fit; the caller must convert a fractional amount before
        /// storing it.
        /// </summary>
        public int total_fee { get; set; }
        public string fee_type { get; set; }
        public string spbill_create_ip { get; set; }
        public string time_start { get; set; }
        public string time_expire { get; set; }
        public string goods_tag { get; set; }
        public string auth_code { get; set; }
        public string key { get; set; }
        public string out_refund_no { get; set; } //退款单号
        /// <summary>
        /// Also an int that defaults to 0, so an unset refund and a refund of zero look the same.
        /// </summary>
        public int refund_fee { get; set; }
        public string app_name { get; set; }
        /// <summary>
        /// 加密狗序列号
        /// </summary>
        public string softdog_id { get; set; }

        public string version { get; set; }

        public string request_data { get; set; }

        public string sell_way { get; set; }

        public string branch_no { get; set; }

        public string wxpay_serverip { get; set; }

        //小票上打印的用户名
        public string cus_name { get; set; }

        //流水号
        public string flow_no { get; set; }
    }
}
