// Small replacement for the ICBC open-platform SDK (not served), in the namespace the callers
// import: IcbcSignature.sign (RSA2 = SHA256withRSA with the merchant's private key, given as .NET
// key XML, Base64 out) and WebUtils.CreatePostHttpResponse (the fields posted as a UTF-8 form).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace EVMETOR.UnionPay.ICBCPay
{
    public static class IcbcSignature
    {
        public static string sign(string content, string signType, string privateKey, string charset, string password)
        {
            if (signType != "RSA2")
                throw new NotSupportedException("不支持的签名方式：" + signType);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                return Convert.ToBase64String(rsa.SignData(Encoding.GetEncoding(charset).GetBytes(content), CryptoConfig.MapNameToOID("SHA256")));
            }
        }
    }

    public static class WebUtils
    {
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, string charset)
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            byte[] body = encoding.GetBytes(string.Join("&", parameters.Where(kv => !string.IsNullOrEmpty(kv.Value)).Select(kv => kv.Key + "=" + HttpUtility.UrlEncode(kv.Value, encoding))));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=" + charset;
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                return (HttpWebResponse)ex.Response;
            }
        }
    }
}
