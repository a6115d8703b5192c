/*
 * Payment and server connection settings. AliPaySetting and WeChatPaySetting share app_id and
 * server_ip through BaseSetting, while ServerSetting stands alone.
 */
namespace EVMETOR.Middleware.Models.Model
{
    public class BaseSetting
    {
        /// <summary>
        /// The getter always returns a fixed host and the setter discards the value, so neither
        /// configuration nor deserialization can change it for either payment setting.
        /// </summary>
        public string server_ip { get { return "pay.payment-gateway.example"; } set { } }
        public string app_id { get; set; }
    }
    public class AliPaySetting:BaseSetting
    {
        public string app_name { get; set; }
        public int is_isv_auth { get; set; }
        public string privite_key { get; set; }
        public string alipay_public_key { get; set; }
        public string app_store_id { get; set; }
    }

    public class WeChatPaySetting : BaseSetting
    {
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string key { get; set; }
    }



    public class ServerSetting
    {
        public string server_ip { get; set; }
        public string user_id { get; set; }
        public string password { get; set; }
        public string database_name { get; set; }
    }

    
}
