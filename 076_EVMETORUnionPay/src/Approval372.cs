/*
 * Message shapes in which GYNSHqr_main keeps AgwHead and AgwBody as plain strings. Header and body
 * objects such as GYNSHqr_code_info and the query, refund and refund query types are not nested
 * here and must be turned into text before being placed in it.
 */
namespace EVMETOR.UnionPay
{
    public class GYNSHqr_code_info
    {
        public string msg_code { get; set; }
        public string seq_no { get; set; }
        public string req_time { get; set; }
        public string version { get; set; }
        public string charset { get; set; }
        public string app_id { get; set; }
        public string mercode { get; set; }
        public string sign_type { get; set; }
        public string signature { get; set; }
    }

    public class GYNSHqr_code_infoquery1
    {
        public string ext_order_no { get; set; }
        public string termcode { get; set; }
        public string operator_new { get; set; }
        /// <summary>
        /// total_amt and no_discount_amt are ints and read 0 when unset.
        /// </summary>
        public int total_amt { get; set; }
        public int no_discount_amt { get; set; }
        public string pay_code_type { get; set; }
        public string auth_code { get; set; }

    }

    public class GYNSHqr_main
    {
        public string AgwHead { get; set; }
        public string AgwBody { get; set; }
    }

    public class GYNSHqr_code_infoquery
    {
        public string query_type { get; set; }
        public string query_no { get; set; }
    }
    public class GYNSHqr_code_inforefund
    {
        public string main_order_no { get; set; }
        public string ext_refund_no { get; set; }
    }

    public class GYNSHqr_code_inforefundquery
    {
        public string main_order_no { get; set; }
        public string query_type { get; set; }
        public string query_no { get; set; }
    }
}
