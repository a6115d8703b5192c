using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.Common.EvmetorJsPay
{
    /// <summary>
    /// 退款结果
    /// </summary>
    public class WxJsPayResult
    {
        public bool State { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// 支付代理的应答（xml）
    /// </summary>
    [XmlRoot("xml")]
    public class ZalreNoJsReturn
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code_des { get; set; }
    }

    /// <summary>
    /// 签名请求：参数按名排序，MD5签名（k=v&amp;...&amp;key=密钥，大写），以xml发送
    /// </summary>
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
            var sb = new StringBuilder();
            foreach (var p in parameters.Where(x => x.Value != "" && x.Key != "sign"))
                sb.Append(p.Key).Append('=').Append(p.Value).Append('&');
            sb.Append("key=").Append(key);
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
                parameters["sign"] = string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }

        public string parseXML()
        {
            var sb = new StringBuilder("<xml>");
            foreach (var p in parameters)
                sb.AppendFormat("<{0}><![CDATA[{1}]]></{0}>", p.Key, p.Value);
            return sb.Append("</xml>").ToString();
        }
    }
}
