namespace GalriNex
{
    using System.Collections.Generic;

    /// <summary>
    /// One request to the scan-code pay client (PayMain.Main): what to do (interface_type), the
    /// till, store and operator it comes from, the order and its goods, and the pay server.
    /// </summary>
    public class ZalreNoInfo
    {
        public int interface_type { get; set; }
        public int is_web { get; set; }
        public string app_name { get; set; }
        public string payc_ver { get; set; }
        public string version { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string flow_no { get; set; }
        public string server_ip { get; set; }
        public string zalreno_id { get; set; }
        public string order_title { get; set; }
        public string total_amount { get; set; }
        public string total_amount_enc { get; set; }
        public string discountable_amount { get; set; }
        public string undiscountable_amount { get; set; }
        public string refund_amount { get; set; }
        public string pay_way { get; set; }
        public string auth_code { get; set; }
        public string out_trade_no { get; set; }
        public string cust_out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string out_request_no { get; set; }
        public string OrgTradeTime { get; set; }
        public string timestamp { get; set; }
        public string appid { get; set; }
        public string sub_appid { get; set; }
        public string path { get; set; }
        public string subscribeAppid { get; set; }
        public string request_data { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }
        public string SwfitpassMchNo { get; set; }
        public string SwfitpassKey { get; set; }
        public string IsTdRWKJ { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int RandomNoLen { get; set; }
        public string z_use_proxy { get; set; }
        public string z_proxy_ip { get; set; }
        public string z_proxy_port { get; set; }
        public string z_main_esc_cfm { get; set; }
        public string BarcodeAutoEnter { get; set; }
        public List<goods_detail> goods_detail { get; set; }

        public ZalreNoInfo ShallowCopy()
        {
            return (ZalreNoInfo)MemberwiseClone();
        }
    }

    /// <summary>One goods line of a pay request.</summary>
    public class goods_detail : DalreVo.ali_goods_detail
    {
    }

    /// <summary>The RSA helper the scan-code client shares with the WeChat one.</summary>
    public class DllChecker : DalreVo.DllChecker
    {
    }

    /// <summary>
    /// What PayMain.Main hands back to the till: tradeflag 1 paid, 0 failed, 2 still waiting;
    /// the server's code and msg (code empty where the client refuses without setting one),
    /// the order numbers and the wallet used.
    /// </summary>
    public class PayReturnToProduct
    {
        public int tradeflag { get; set; }
        public string code { get; set; } = "";
        public string msg { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string third_trade_no { get; set; }
        public string out_request_no { get; set; }
        public decimal total_amount { get; set; }
        public string mobile_pay_way { get; set; }
        public string trade_status { get; set; }
        public string refund_status { get; set; }
        public string OrgTradeTime { get; set; }
        public string attach { get; set; }
        public string qr_code { get; set; }
        public string qr_code_img_full_name { get; set; }
        public string wft_pay_info { get; set; }
        public string merchant_name { get; set; }
        public string zalreno_channel { get; set; }
        public string sub_openid { get; set; }
        public string openid { get; set; }
        public string buyer_user_id { get; set; }
        public string buyer_logon_id { get; set; }
        public RenmeTo.PayClientOperType PayClientOperType { get; set; }
    }
}
