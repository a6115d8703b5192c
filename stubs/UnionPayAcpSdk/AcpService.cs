// Small replacement for the UnionPay online-payment (ACP) SDK (not served): the settings, the
// request signing and the form post that UPACP.ACPRequest calls, and the JSON post of
// HENANSCANPAY.ACPRequest. Settings come from the program's .config appSettings ("acpsdk.merId", "acpsdk.backTransUrl", "acpsdk.signCert.path", ...).
// Signing needs the merchant's certificate (PKCS#12) and checking a reply needs the gateway's
// certificate ("acpsdk.validateCert.path"); neither is had here, so without them a request is
// refused before it is sent, and a reply is never taken as valid.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;

namespace com.unionpay.acp.sdk
{
    public static class SDKConfig
    {
        private static string Get(string key, string def)
        {
            string value = ConfigurationManager.AppSettings["acpsdk." + key];
            return string.IsNullOrEmpty(value) ? def : value;
        }

        public static string Version { get; set; } = Get("version", "5.1.0");
        public static string SignMethod { get; set; } = Get("signMethod", "01");
        public static string MerId { get; set; } = Get("merId", "");
        public static string TermId { get; set; } = Get("termId", "");
        public static string BackUrl { get; set; } = Get("backUrl", "");
        public static string BackTransUrl { get; set; } = Get("backTransUrl", "");
        public static string SingleQueryUrl { get; set; } = Get("singleQueryUrl", "");
        public static string SignCertPath { get; set; } = Get("signCert.path", "");
        public static string SignCertPwd { get; set; } = Get("signCert.pwd", "");
        public static string ValidateCertPath { get; set; } = Get("validateCert.path", "");
    }

    public static class SDKUtil
    {
        /// <summary>
        /// "k=v&k=v" of the fields (in name order when sort), values URL-encoded when encode
        /// </summary>
        public static string CreateLinkString(Dictionary<string, string> data, bool sort, bool encode, Encoding encoding)
        {
            IEnumerable<KeyValuePair<string, string>> items = sort ? data.OrderBy(kv => kv.Key, StringComparer.Ordinal) : (IEnumerable<KeyValuePair<string, string>>)data;
            return string.Join("&", items.Select(kv => kv.Key + "=" + (encode ? HttpUtility.UrlEncode(kv.Value ?? "", encoding) : kv.Value)));
        }

        public static Dictionary<string, string> ParseQString(string text, Encoding encoding)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            foreach (string pair in (text ?? "").Split('&'))
            {
                int pos = pair.IndexOf('=');
                if (pos > 0)
                    data[pair.Substring(0, pos)] = HttpUtility.UrlDecode(pair.Substring(pos + 1), encoding);
            }
            return data;
        }
    }

    public static class AcpService
    {
        private static byte[] Digest(Dictionary<string, string> data, Encoding encoding)
        {
            string text = SDKUtil.CreateLinkString(data.Where(kv => kv.Key != "signature").ToDictionary(kv => kv.Key, kv => kv.Value), true, false, encoding);
            using (SHA256 sha = SHA256.Create())
            {
                string hex = BitConverter.ToString(sha.ComputeHash(encoding.GetBytes(text))).Replace("-", "").ToLower();
                return encoding.GetBytes(hex);
            }
        }

        /// <summary>
        /// Adds certId and signature (RSA-SHA256 over the SHA-256 of the sorted fields) with the
        /// merchant's signing certificate
        /// </summary>
        public static bool Sign(Dictionary<string, string> data, Encoding encoding)
        {
            if (string.IsNullOrEmpty(SDKConfig.SignCertPath) || !File.Exists(SDKConfig.SignCertPath))
                throw new InvalidOperationException("未配置签名证书(acpsdk.signCert.path)");
            X509Certificate2 cert = new X509Certificate2(SDKConfig.SignCertPath, SDKConfig.SignCertPwd, X509KeyStorageFlags.Exportable);
            data["certId"] = new System.Numerics.BigInteger(cert.GetSerialNumber().Concat(new byte[] { 0 }).ToArray()).ToString();
            using (RSA rsa = cert.GetRSAPrivateKey())
            {
                data["signature"] = Convert.ToBase64String(rsa.SignData(Digest(data, encoding), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
            return true;
        }

        /// <summary>
        /// Checks the reply's signature with the gateway's certificate; without it no reply is valid
        /// </summary>
        public static bool Validate(Dictionary<string, string> data, Encoding encoding)
        {
            string signature;
            if (string.IsNullOrEmpty(SDKConfig.ValidateCertPath) || !File.Exists(SDKConfig.ValidateCertPath) || !data.TryGetValue("signature", out signature))
                return false;
            using (RSA rsa = new X509Certificate2(SDKConfig.ValidateCertPath).GetRSAPublicKey())
            {
                return rsa.VerifyData(Digest(data, encoding), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>
        /// Posts the fields as a form to url and returns the reply's fields (empty when none)
        /// </summary>
        public static Dictionary<string, string> Post(Dictionary<string, string> data, string url, Encoding encoding)
        {
            using (WebClient client = new WebClient { Encoding = encoding })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=" + encoding.WebName;
                return SDKUtil.ParseQString(client.UploadString(url, SDKUtil.CreateLinkString(data, false, true, encoding)), encoding);
            }
        }

        /// <summary>
        /// The gateway form (河南农信, adapter 265): the head fields go as request headers, the body
        /// fields (signature and payload) as a JSON object; returns the reply text
        /// </summary>
        public static string Post(Dictionary<string, string> head, Dictionary<string, string> body, string url, Encoding encoding)
        {
            using (WebClient client = new WebClient { Encoding = encoding })
            {
                foreach (KeyValuePair<string, string> kv in head.Where(kv => !body.ContainsKey(kv.Key)))
                    client.Headers[kv.Key] = HttpUtility.UrlEncode(kv.Value ?? "", encoding);
                client.Headers[HttpRequestHeader.ContentType] = "application/json;charset=" + encoding.WebName;
                return client.UploadString(url, "{" + string.Join(",", body.Select(kv => "\"" + kv.Key + "\":\"" + HttpUtility.JavaScriptStringEncode(kv.Value ?? "") + "\"")) + "}");
            }
        }
    }
}
