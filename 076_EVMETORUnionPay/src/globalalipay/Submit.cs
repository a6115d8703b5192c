using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay.globalalipay
{
    /// <summary>
    /// 网关请求提交：参数以表单（UTF-8）POST 到网关，应答（JSON 对象或 "k=v&amp;k=v"）解析为字段表
    /// </summary>
    public class Submit
    {
        public static Dictionary<string, string> BuildRequest_new(SortedDictionary<string, string> sParaTemp, string url)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=utf-8";
                string body = string.Join("&", sParaTemp.Select(kv => kv.Key + "=" + HttpUtility.UrlEncode(kv.Value ?? "", Encoding.UTF8)));
                string reply = client.UploadString(url, body).Trim();
                if (reply.StartsWith("{"))
                    return JObject.Parse(reply).Properties().ToDictionary(p => p.Name, p => p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString());
                return GetFormData(reply);
            }
        }

        /// <summary>
        /// "k=v&amp;k=v" 解析为字段表（值经 URL 解码）
        /// </summary>
        public static Dictionary<string, string> GetFormData(string text)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            foreach (string pair in (text ?? "").Split('&'))
            {
                int pos = pair.IndexOf('=');
                if (pos > 0)
                    data[pair.Substring(0, pos)] = HttpUtility.UrlDecode(pair.Substring(pos + 1), Encoding.UTF8);
            }
            return data;
        }
    }
}
