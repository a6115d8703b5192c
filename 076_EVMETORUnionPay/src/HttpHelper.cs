/*
 * Sends HTTP requests with HttpWebRequest and returns the response body read as UTF-8, and
 * IsRequestSuccess judges such a result text. Post catches every exception and returns an empty
 * string, which IsRequestSuccess reports as failure. Get has no catch, so its errors reach the
 * caller.
 */
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using System.Web;
namespace EVMETOR.UnionPay
{
    public class HttpHelper
    {
        public static string Post(string url,string data, Dictionary<string, object> dic)
        {
            try
            {
                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                if (dic != null)
                {
                    if (dic.Count > 0)
                    {
                        foreach (var t in dic)
                        {
                            // Each value is turned into text with ToString; a null value throws,
                            // and the catch below turns that into an empty result.
                            httpWebRequest.Headers.Add(t.Key, t.Value.ToString());
                        }
                    }
                }
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                byte[] byteData = UTF8Encoding.UTF8.GetBytes(data);
                // ContentLength counts UTF-8 bytes, not characters: the body "a=中" is 3 characters
                // but 5 bytes.
                httpWebRequest.ContentLength = byteData.Length;
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(byteData, 0, byteData.Length);
                }
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (Stream responseStream = httpWebResponse.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(responseStream, UTF8Encoding.UTF8))
                {
                    string result = streamReader.ReadToEnd();
                    return result;
                }
            }
            catch
            {
                // Any failure ends here, including an error status that makes GetResponse throw a
                // WebException, so an error looks the same as an empty body.
                return string.Empty;
            }
        }

        public static string Get(string url, string query)
        {
            HttpWebRequest httpWebRequest = WebRequest.Create(url + "?" + query) as HttpWebRequest;
            httpWebRequest.Method = "GET";
            httpWebRequest.ContentType = "application/json";
            // Timeout is in milliseconds, so the request gives up after 90 seconds.
            httpWebRequest.Timeout = 90000;
            httpWebRequest.Headers.Set("Pragma", "no-cache");
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            using (Stream responseStream = httpWebResponse.GetResponseStream())
            using (StreamReader streamReader = new StreamReader(responseStream, UTF8Encoding.UTF8))
            {
                string result = streamReader.ReadToEnd();
                return result;
            }
        }

        public static bool IsRequestSuccess(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // Only the exact texts "404" and "500" count as failures; any other non-empty text
            // counts as success.
            if (text == "404" || text == "500")
            {
                return false;
            }
            return true;
        }
    }
}
