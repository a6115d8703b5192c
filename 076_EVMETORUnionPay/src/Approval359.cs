/*
 * String-only shapes. ICBCCSqr_code_info carries payment fields together with reject_no.
 * Return359MainInfo keeps response_biz_content as raw text next to sign and result_code.
 * Return359PayInfo and Return359PayInforeject are flat payload shapes kept apart from that text.
 */
namespace EVMETOR.UnionPay
{
    public class ICBCCSqr_code_info
    {
        public string qr_code { get; set; }
        public string mer_id { get; set; }
        public string term_id { get; set; }
        public string reject_no { get; set; }
        public string out_trade_no { get; set; }
        public string order_amt { get; set; }
        public string trade_date { get; set; }
        public string trade_time { get; set; }
    }

    public class Return359MainInfo
    {
        public string response_biz_content { get; set; }
        public string sign { get; set; }
        public string result_code { get; set; }
    }

    public class Return359PayInfo
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string order_id { get; set; }
        public string reject_order_id { get; set; }
        public string posp_rrn { get; set; }
    }

    public class Return359PayInforeject
    {
        public string mer_id { get; set; }
        public string term_id { get; set; }
        public string out_trade_no { get; set; }
        public string order_id { get; set; }
        public string reject_no { get; set; }
        /// <summary>
        /// reject_amt is a string, so it stays text until parsed.
        /// </summary>
        public string reject_amt { get; set; }

    }
}
