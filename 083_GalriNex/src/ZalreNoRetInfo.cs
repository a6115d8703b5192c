using System.Collections.Generic;

namespace GalriNex
{
    /// <summary>支付服务器的应答（明文字段；V2/V3 接口的业务字段在 rsp_aes_data 里）</summary>
    public class ZalreNoRetInfo
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sign { get; set; }
        public string rsp_aes_data { get; set; }
        public string random_str_a { get; set; }
        public string random_str_b { get; set; }
        public string zalreno_channel { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string third_trade_no { get; set; }
        public string out_request_no { get; set; }
        public string pay_way { get; set; }
        public string total_amount { get; set; }
        public string trade_status { get; set; }
        public string refund_status { get; set; }
        public string trade_time { get; set; }
        public string qr_code { get; set; }
        public string wft_pay_info { get; set; }
        public string attach { get; set; }
        public string org_xml { get; set; }
        public string openid { get; set; }
        public string sub_openid { get; set; }
        public string buyer_user_id { get; set; }
        public string buyer_logon_id { get; set; }
        public string evmetor_create_order_fail { get; set; }
    }

    /// <summary>本机保存的历史订单（按日期的 txt，JSON 数组）</summary>
    public class history_order
    {
        public System.DateTime order_time { get; set; }
        public string flow_no { get; set; }
        public string total_amount { get; set; }
        public int interface_type { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string pay_way { get; set; }
    }
}

namespace JalvinoPayModels
{
    /// <summary>V3 接口的请求外层：RSA 加密的随机密钥和 AES 加密的业务数据</summary>
    public class v3httpreq
    {
        public string evmetor_oper_name { get; set; }
        public string order_title { get; set; }
        public string app_name { get; set; }
        public string branch_name { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }
        public string wx_xp_pic_type { get; set; }
        public string wx_xp_pic { get; set; }
    }

    /// <summary>V3 条码支付的业务数据（字段从请求复制，商品明细为 Base64 的 JSON）</summary>
    public class v3micropayreq
    {
        public string zalreno_id { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string branch_no { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string flow_no { get; set; }
        public string out_trade_no { get; set; }
        public string total_amount { get; set; }
        public string auth_code { get; set; }
        public string pay_way { get; set; }
        public string timestamp { get; set; }
        public string random_str_b { get; set; }
        public string goods_detail2 { get; set; }
    }

    /// <summary>V3 接口的应答外层</summary>
    public class v3httprsp
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sign { get; set; }
        public string rsp_aes_data { get; set; }
    }

    /// <summary>V3 订单查询/关闭的业务数据（字段从 ZalreNoInfo 复制）</summary>
    public class v3orderqueryreq
    {
        public string zalreno_id { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string branch_no { get; set; }
        public string evmetor_posid { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string timestamp { get; set; }
        public string random_str_b { get; set; }
    }
}

namespace GalriNex.Models
{
    public class CheckOrderReq
    {
        public string random_str_b { get; set; }
        public string timestamp { get; set; }
        public string zalreno_id { get; set; }
        public string out_trade_no { get; set; }
    }

    public class CheckOrderRsp
    {
        /// <summary>"1"：订单存在</summary>
        public string ex { get; set; }
    }

    public class V3MchChIn
    {
        public string random_str_b { get; set; }
        public string timestamp { get; set; }
        public string zalreno_id { get; set; }
    }

    public class V3MchChOut
    {
    }

    public class MchInfoIn
    {
        public string zalreno_id { get; set; }
        public string request_time { get; set; }
        public string app_name { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
    }

    public class MchInfoInV2
    {
        public string aes_data { get; set; }
    }

    public class MchInfoOut
    {
        public string merchant_name { get; set; }
        public string zalreno_channel { get; set; }
    }
}
