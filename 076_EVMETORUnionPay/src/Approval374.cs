/*
 * Shapes laid out like the GYNSH set: GZNXqr_main again holds AgwHead and AgwBody as strings.
 * GZNXqr_code_info has sub_mercode where GYNSHqr_code_info has mercode, and GZNXqr_code_infoquery1
 * adds expires_in. The two sets are separate types and cannot be swapped.
 */
namespace EVMETOR.UnionPay
{
    public class GZNXqr_code_info
    {
        public string msg_code { get; set; }
        public string seq_no { get; set; }
        public string req_time { get; set; }
        public string version { get; set; }
        public string charset { get; set; }
        public string app_id { get; set; }
        public string sign_type { get; set; }
        public string signature { get; set; }

        //业务参数
        public string sub_mercode { get; set; }
        //业务参数END
    }

    public class GZNXqr_code_infoquery 
    {
        public string query_type { get; set; }
        public string query_no { get; set; }
    }
    public class GZNXqr_code_inforefund
    {
        public string main_order_no { get; set; }
        public string ext_refund_no { get; set; }
    }

    public class GZNXqr_code_infoquery1
    {
        public string ext_order_no { get; set; }
        public string termcode { get; set; }
        public string operator_new { get; set; }
        public int total_amt { get; set; }
        public int no_discount_amt { get; set; }
        public string pay_code_type { get; set; }
        public string auth_code { get; set; }
        /// <summary>
        /// expires_in is an int, reading 0 when unset, like total_amt and no_discount_amt.
        /// </summary>
        public int expires_in { get; set; }

    }

    public class GZNXqr_main
    {
        public string AgwHead { get; set; }
        public string AgwBody { get; set; }
    }
}
