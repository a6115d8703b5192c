namespace DalreVo
{
    using GalriNex;
    using Jalvino.V2Https;
    using LibBarCodePay;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>微信支付客户端的请求辅助：商户单号、V2 加密请求、代理</summary>
    public static class WxUtil
    {
        /// <summary>商户单号：机构号后 8 位 + 秒级时间 + 随机数字（同扫码客户端）</summary>
        public static string MakeOutTradeNo(WxPayInfo payinfo)
        {
            string id = payinfo.sub_mch_id ?? payinfo.mch_id ?? payinfo.softdog_id ?? "";
            return ZalreNo.ZalreNoUtil.MakeOutTradeNo(id);
        }

        /// <summary>
        /// V2 请求：复制一份请求，随机 AES 密钥用服务器公钥 RSA 加密（req_rsa_data），
        /// 随机串和时间戳用该密钥 AES 加密（req_aes_data）
        /// </summary>
        public static WxPayInfo V2MakeModel(WxPayInfo payinfo, f_req_rsp_model frrm)
        {
            JsonSerializerSettings jlevel = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore };
            WxPayInfo s2 = payinfo.ShallowCopy();
            req_rsa_model keyModel = new req_rsa_model { k = frrm.k, v = frrm.v, r = frrm.r };
            req_aes_model data = new req_aes_model
            {
                random_str_b = frrm.random_str_b,
                timestamp = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss")
            };
            s2.req_rsa_index = V2RsaHelper.GetRsaIndex();
            s2.req_rsa_data = V2RsaHelper.RSAEncrypt(JsonConvert.SerializeObject(keyModel, jlevel));
            s2.req_aes_data = SPayApply_AES.Encrypt(JsonConvert.SerializeObject(data, jlevel), keyModel.k, keyModel.v);
            return s2;
        }

        /// <summary>代理设置：与扫码客户端同一个 PayProxy.ini</summary>
        public static void GetProxyFromINI()
        {
            ZalreNo.ZalreNoUtil.GetProxyFromINI();
        }
    }

    /// <summary>代理商接口的请求：参数按名排序，MD5(k=v&amp;...&amp;key=代理密钥) 大写为签名，XML 发送</summary>
    public class RequestHandler
    {
        private readonly string key;
        private readonly SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public RequestHandler(string key)
        {
            this.key = key;
        }

        public void setParameter(string name, string value)
        {
            parameters[name] = value ?? "";
        }

        public void createSign()
        {
            string content = string.Join("&", parameters.Where(p => p.Key != "sign" && p.Value != "").Select(p => p.Key + "=" + p.Value));
            parameters["sign"] = MD5Util.GetMD5(content + "&key=" + key, "utf-8").ToUpper();
        }

        public string parseXML()
        {
            StringBuilder sb = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, string> p in parameters)
            {
                sb.Append("<").Append(p.Key).Append("><![CDATA[").Append(p.Value).Append("]]></").Append(p.Key).Append(">");
            }
            return sb.Append("</xml>").ToString();
        }
    }

    /// <summary>微信支付服务的应答（JSON 或 XML，根元素 xml）</summary>
    [System.Xml.Serialization.XmlRoot("xml")]
    public class WxPayReturnInfo
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string trade_state { get; set; }
        public string total_fee { get; set; }
        public string code_url { get; set; }
        public string mweb_url { get; set; }
        public string sub_openid { get; set; }
        public string authinfo { get; set; }
        public string expires_in { get; set; }
        public string bill_url { get; set; }
        public string rsp_aes_data { get; set; }
    }
}
