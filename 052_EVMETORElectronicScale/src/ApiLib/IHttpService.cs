/*
 * Declares an HTTP client that keeps cookies, headers, encoding, user agent, timeout, content type
 * and accept settings between calls. Those settings are applied first and the GET or POST methods
 * are called after them.
 */
using System.Text;

namespace EVMETOR.ElectronicScale.ApiLib
{
    /// <summary>
    /// HTTP访问服务接口
    /// </summary>
    public interface IHttpService
    {
        void InitCookie();
        void SetEncoding(Encoding en);
        void SetUserAgent(string ua);
        void RandUserAgent();
        void SetCookiesString(string c);
        void SetTimeOut(int msec);
        void SetContentType(string type);
        void SetAccept(string accept);
        void AddHeader(string key, string ctx);
        void ClearHeader();
        string HttpGet(string url);
        string HttpGet(string url, string refer);
        /// <summary>
        /// Returns the raw response bytes instead of a decoded string.
        /// </summary>
        byte[] HttpGetMine(string url);
        string HttpPost(string url, string data);
        string HttpPost(string url, string data, string refer);
        string UrlEncode(string str);
        void DebugCookies();
    }
}
