namespace DalreVo
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// One request to the WeChat pay client (EvmetorWxpayMain.Main): what to do (interface_type),
    /// the merchant, the till, store and operator it comes from, the order and its goods, and the
    /// pay server. Amounts are whole hundredths (total_fee, refund_fee).
    /// </summary>
    public class WxPayInfo
    {
        public int interface_type { get; set; }
        public string is_web { get; set; }
        public string app_name { get; set; }
        public string payc_ver { get; set; }
        public string appid { get; set; }
        public string sub_appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string key { get; set; }
        public string jalvino_agent_id { get; set; }
        public string jalvino_agent_key { get; set; }
        public string wxpay_serverip { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string device_info { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string flow_no { get; set; }
        public string body { get; set; }
        public string sell_way { get; set; }
        public int total_fee { get; set; }
        public string total_fee_enc { get; set; }
        public int refund_fee { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string auth_code { get; set; }
        public string face_code { get; set; }
        public string openid { get; set; }
        public string code_url { get; set; }
        public string bill_date { get; set; }
        public string notify_url { get; set; }
        public string scene_info { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int EnableCancelWhenPay { get; set; }
        public int WindowMax { get; set; }
        public int RandomNoLen { get; set; }
        public string z_use_proxy { get; set; }
        public string z_proxy_ip { get; set; }
        public string z_proxy_port { get; set; }
        public string z_main_esc_cfm { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }

        public WxPayInfo ShallowCopy()
        {
            return (WxPayInfo)MemberwiseClone();
        }

        public List<ali_goods_detail> goods_detail { get; set; }
    }

    /// <summary>One goods line of a pay request.</summary>
    public class ali_goods_detail
    {
        public string goods_id { get; set; }
        public string goods_name { get; set; }
        public string quantity { get; set; }
        public string price { get; set; }
        public string item_subno { get; set; }
    }

    /// <summary>
    /// What EvmetorWxpayMain.Main hands back to the till: wxpay_tradeflag 1 paid, 0 failed; the
    /// server's codes and messages and the order numbers.
    /// </summary>
    public class WxReturnToProduct
    {
        public int wxpay_tradeflag { get; set; }
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string out_trade_no { get; set; }
        public string sub_openid { get; set; }
        public int total_fee { get; set; }
        public string authinfo { get; set; }
        public string expires_in { get; set; }
        public string mweb_url { get; set; }
        public string qr_code_img_full_name { get; set; }
    }

    /// <summary>The pay clients' RSA helper: amounts travel RSA-encrypted under the server's public key.</summary>
    public class DllChecker
    {
        /// <summary>
        /// Encrypts str (UTF-8) with the public key given as .NET RSA key XML (PKCS#1 v1.5) and
        /// returns it Base64-encoded.
        /// </summary>
        public static string RsaEncryptStr(string str, string xmlPublicKey)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPublicKey);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(str), false));
            }
        }

        /// <summary>
        /// Opens an amount the till sent RSA-encrypted (Base64), with the private key (.NET key XML)
        /// of the exe's appSettings DllCheckerPrivateKey; that key stands nowhere here, so this throws.
        /// </summary>
        public static string RSADecrypt(string str)
        {
            string key = System.Configuration.ConfigurationManager.AppSettings["DllCheckerPrivateKey"];
            if (string.IsNullOrEmpty(key))
            {
                throw new CryptographicException("DllCheckerPrivateKey is empty");
            }
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(key);
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(str), false));
            }
        }
    }
}
