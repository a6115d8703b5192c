namespace ObneNex
{
    using System.Collections.Generic;

    /// <summary>
    /// One request to the Alipay pay client (EvmetorAlipay2Main.Main): what to do (interface_type),
    /// the app and its keys, the till and store it comes from, the order and its goods, and the
    /// pay server. Amounts are decimal text ("0.00").
    /// </summary>
    public class AlipayV2PayInfo
    {
        public int interface_type { get; set; }
        public string app_id { get; set; }
        public string app_name { get; set; }
        public int is_isv_auth { get; set; }
        public string privite_key_str { get; set; }
        public string alipay_publick_key_str { get; set; }
        public string server_ip { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string branch_no { get; set; }
        public string store_id { get; set; }
        public string flow_no { get; set; }
        public string subject { get; set; }
        public string sell_way { get; set; }
        public string total_amount { get; set; }
        public string total_amount_enc { get; set; }
        public string refund_amount { get; set; }
        public string discountable_amount { get; set; }
        public string undiscountable_amount { get; set; }
        public string out_trade_no { get; set; }
        public string auth_code { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public string cust_out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string out_request_no { get; set; }
        public string timeout_express { get; set; }
        public string privite_key_str_p1 { get; set; }
        public string alipay_publick_key_str_p1 { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public string qr_code { get; set; }
        public string bill_date { get; set; }
        public string evmetor_is_checkorder { get; set; }
        public int TestBeforePay { get; set; }
        public int TestNetTimeOut { get; set; }
        public string BarcodeAutoEnter { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }
        public List<goods_detail> goods_detail { get; set; }

        public AlipayV2PayInfo ShallowCopy()
        {
            return (AlipayV2PayInfo)MemberwiseClone();
        }
    }

    /// <summary>One goods line of a pay request (the same fields as DalreVo's).</summary>
    public class goods_detail : DalreVo.ali_goods_detail
    {
    }

    /// <summary>The RSA helper the Alipay client shares with the WeChat one.</summary>
    public class DllChecker : DalreVo.DllChecker
    {
    }
}
