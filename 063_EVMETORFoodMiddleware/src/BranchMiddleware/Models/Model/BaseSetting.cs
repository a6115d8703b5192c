namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    public class BaseSetting
    {
        public string server_ip
        {
            get
            {
                return "pay.example";
            }
            set { }
        }
        public string app_id { get; set; }
    }

    public class AliPaySetting : BaseSetting
    {
        /// <summary>
        /// app名称
        /// </summary>
        public string app_name { get; set; }
        public int is_isv_auth { get; set; }
        /// <summary>
        /// 私钥
        /// </summary>
        public string privite_key { get; set; }
        /// <summary>
        /// 支付宝公钥
        /// </summary>
        public string alipay_public_key { get; set; }
       /// <summary>
       /// 门店id
       /// </summary>
        public string app_store_id { get; set; }
    }

    public class WeChatPaySetting : BaseSetting
    {
        /// <summary>
        /// 微信商户号
        /// </summary>
        public string mch_id { get; set; }
        /// <summary>
        /// 微信子商户号
        /// </summary>
        public string sub_mch_id { get; set; }
        /// <summary>
        /// 商户APIKEY
        /// </summary>
        public string key { get; set; }
    }

    public class ServerSetting
    {
        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public string server_ip { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string database_name { get; set; }
    }
}
