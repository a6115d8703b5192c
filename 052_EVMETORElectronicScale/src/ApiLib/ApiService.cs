using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace EVMETOR.ElectronicScale.ApiLib
{
    /// <summary>
    /// 总部接口访问：POST {ServerAddress}/{controller}/{action}?参数，请求体与回传均为 JSON；
    /// 无控制器名时走 ws 路径 GET {ServerAddress}/{wsName}/{action}?参数
    /// </summary>
    public class ApiService
    {
        /// <summary>
        /// 传秤接口所在的控制器
        /// </summary>
        public const string ScaleController = "Scale";

        private readonly Action<string> _log;

        public ApiService(string serverAddress, string posId, Action<string> log)
        {
            ServerAddress = serverAddress;
            PosId = posId;
            _log = log;
        }

        public string ServerAddress { get; private set; }

        public string PosId { get; private set; }

        public PosServiceBase Create(string action, string controllerName)
        {
            return new PosServiceBase(this, action, "", controllerName);
        }

        public PosServiceBase CreateScaleApiService(string action)
        {
            return Create(action, ScaleController);
        }

        public string UrlEncode(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        public string MakePostData<T>(T obj) where T : class
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T Deserialize<T>(string value)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)value;
            return JsonConvert.DeserializeObject<T>(value);
        }

        private string BuildUrl(string path, string action, Dictionary<string, string> parameters)
        {
            StringBuilder url = new StringBuilder((ServerAddress ?? string.Empty).TrimEnd('/'));
            if (!string.IsNullOrEmpty(path))
                url.Append('/').Append(path.Trim('/'));
            url.Append('/').Append(action);
            // A posId given with the call replaces the service's own, so the key is sent once.
            List<KeyValuePair<string, string>> all = new List<KeyValuePair<string, string>>();
            if (parameters == null || !parameters.ContainsKey("posId"))
                all.Add(new KeyValuePair<string, string>("posId", UrlEncode(PosId)));
            if (parameters != null)
                all.AddRange(parameters.Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value)));
            url.Append('?').Append(string.Join("&", all.Select(kv => kv.Key + "=" + kv.Value)));
            return url.ToString();
        }

        private string Send(string method, string url, string body, int timeout)
        {
            if (_log != null)
                _log(method + " " + url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = timeout;
            request.Accept = "application/json";
            if (method == "POST")
            {
                byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
                request.ContentType = "application/json; charset=utf-8";
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                throw new ApiException(ex.Message, url, body);
            }
        }

        /// <summary>
        /// 调用接口并解析回传（isSetTimeout 为 false 时用默认超时）
        /// </summary>
        public T Post<T>(string action, Dictionary<string, string> parameters, string postData, string controllerName, int timeout, bool isSetTimeout)
        {
            string text = Send("POST", BuildUrl(controllerName, action, parameters), postData, isSetTimeout ? timeout : 100000);
            return Deserialize<T>(text);
        }

        public string WsGet(string action, string wsName, Dictionary<string, string> parameters, int timeout)
        {
            return Send("GET", BuildUrl(wsName, action, parameters), null, timeout);
        }

        public T WsGet<T>(string action, string wsName, Dictionary<string, string> parameters, int timeout)
        {
            return Deserialize<T>(WsGet(action, wsName, parameters, timeout));
        }
    }
}
