// Stand-in for the pieces of the WeChat SDK (Senparc.Weixin, not served) that the WCT3 helper's
// red packets call: the signed request builder (MD5 signature and XML body, as the pay API asks
// for them), the nonce, the XXE-safe XmlDocument, and the red-packet API. The pay gateway itself
// cannot be had here: RedPackApi sends nothing and answers FAIL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Senparc.Weixin.TenPay
{
    public enum WorkPaySignType
    {
        None
    }
}

namespace Senparc.Weixin.TenPayLib
{
    /// <summary>
    /// The pay API's signed request: parameters, their MD5 signature and the XML body.
    /// </summary>
    public class RequestHandler
    {
        private readonly SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public void SetParameter(string key, string value)
        {
            parameters[key] = value ?? "";
        }

        /// <summary>
        /// MD5 (upper-case hex) of the non-empty parameters in key order as k=v joined with "&amp;",
        /// followed by "&amp;key=value".
        /// </summary>
        public string CreateMd5Sign(string key, string value, Senparc.Weixin.TenPay.WorkPaySignType signType)
        {
            var sb = new StringBuilder();
            foreach (var p in parameters.Where(x => x.Value != "" && x.Key != "sign"))
                sb.Append(p.Key).Append('=').Append(p.Value).Append('&');
            sb.Append(key).Append('=').Append(value);
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }

        public string ParseXML()
        {
            var sb = new StringBuilder("<xml>");
            foreach (var p in parameters)
                sb.AppendFormat("<{0}><![CDATA[{1}]]></{0}>", p.Key, p.Value);
            return sb.Append("</xml>").ToString();
        }
    }
}

namespace Senparc.CO2NET.ExtensionEntities
{
    /// <summary>
    /// XmlDocument that resolves no outside entities.
    /// </summary>
    public class XmlDocument_XxeFixed : XmlDocument
    {
        public XmlDocument_XxeFixed()
        {
            XmlResolver = null;
        }
    }
}

namespace Senparc.CO2NET.Exceptions
{
    public class BaseException : Exception
    {
        public BaseException(string message) : base(message) { }
    }
}

namespace Senparc.Weixin.TenPay.V3
{
    public enum RedPack_Scene
    {
        PRODUCT_1,
        PRODUCT_2,
        PRODUCT_3,
        PRODUCT_4,
        PRODUCT_5,
        PRODUCT_6,
        PRODUCT_7,
        PRODUCT_8
    }

    public class NormalRedPackResult
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string mch_billno { get; set; }
        public string mch_id { get; set; }
        public string wxappid { get; set; }
        public string re_openid { get; set; }
        public string total_amount { get; set; }
        public string send_time { get; set; }
        public string send_listid { get; set; }

        public bool ReturnCodeSuccess { get { return return_code == "SUCCESS"; } }

        public bool ResultCodeSuccess { get { return result_code == "SUCCESS"; } }
    }

    public static class TenPayV3Util
    {
        public static string GetNoncestr()
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        private static readonly Random random = new Random();

        /// <summary>
        /// length random digits
        /// </summary>
        public static string BuildRandomStr(int length)
        {
            var sb = new StringBuilder();
            lock (random)
            {
                for (int i = 0; i < length; i++)
                    sb.Append(random.Next(10));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// The pay gateway's red packets. Not had here: nothing is sent and the answer is FAIL.
    /// </summary>
    public static class RedPackApi
    {
        private static NormalRedPackResult Unavailable(out string nonceStr, out string paySign)
        {
            nonceStr = TenPayV3Util.GetNoncestr();
            paySign = "";
            return new NormalRedPackResult { return_code = "FAIL", return_msg = "微信支付不可用", err_code = "", err_code_des = "" };
        }

        public static NormalRedPackResult SendNormalRedPack(string appId, string mchId, string tenPayKey, string tenPayCertPath, string openId, string senderName, string iP, int redPackAmount, string wishingWord, string actionName, string remark, out string nonceStr, out string paySign, string mchBillNo, RedPack_Scene? scene = null, string riskInfo = null, string consumeMchId = null)
        {
            return Unavailable(out nonceStr, out paySign);
        }

        public static NormalRedPackResult SendNGroupRedPack(string appId, string mchId, string tenPayKey, string tenPayCertPath, string openId, string senderName, string iP, int redPackAmount, string wishingWord, string actionName, string remark, out string nonceStr, out string paySign, string mchBillNo, RedPack_Scene? scene = null, string riskInfo = null, string consumeMchId = null, string amtType = "ALL_RAND", int totalNum = 3)
        {
            return Unavailable(out nonceStr, out paySign);
        }
    }
}
