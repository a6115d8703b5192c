using System;
using System.IO;
using System.Net;
using System.Text;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// Posts JSON to the branch web API and reads replies of the online-ordering web API.
    /// </summary>
    public static class HttpClient
    {
        /// <summary>
        /// Posts data as application/json (UTF-8) and returns the body of the reply.
        /// </summary>
        public static string PostApi(string url, string data, int timeout)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = timeout;
            byte[] body = Encoding.UTF8.GetBytes(data ?? string.Empty);
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Posts JSON as PostApi does, with the request's default timeout (100 s).
        /// </summary>
        public static string CreatePostHttpResponse(string url, string parameters)
        {
            return PostApi(url, parameters, 100000);
        }

        /// <summary>
        /// Sends a GET request and returns the body of the reply (UTF-8).
        /// </summary>
        public static string CreateGetHttpResponseToStr(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Sends a GET request and returns the stream of the reply body (the caller reads and
        /// closes it).
        /// </summary>
        public static Stream CreateGetHttpResponse(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            return request.GetResponse().GetResponseStream();
        }
    }
}
