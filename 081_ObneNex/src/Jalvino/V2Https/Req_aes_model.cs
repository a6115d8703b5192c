/*
 * A plain data class of string properties with no validation, so each unset field stays null.
 */
namespace Jalvino.V2Https
{
    /**Aes请求序列化用类*/
    public class req_aes_model
    {
        public string random_str_b { get; set; }
        /// <summary>
        /// Held as a string, so no time format is enforced here.
        /// </summary>
        public string timestamp { get; set; }
        //交易，退款
        public string total_amount { get; set; }
        //授权码
        public string auth_code { get; set; }
        //应用号
        public string app_id { get; set; }
        //订单号
        public string out_trade_no { get; set; }
        public string zalreno_id { get; set; }
        public string sub_appid { get; set; }
    }
}
