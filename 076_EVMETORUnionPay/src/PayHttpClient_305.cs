using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Request of the scan-pay gateway of adapters 308 and 309: parameters, gateway address and
    /// merchant key; createSign adds "sign", the upper-case MD5 of the non-empty parameters
    /// sorted by name ("a=1&amp;b=2&amp;key=KEY").
    /// </summary>
    public class RequestHandler_305
    {
        private readonly Hashtable _parameters = new Hashtable();
        private string _gateUrl = string.Empty;
        private string _key = string.Empty;

        public RequestHandler_305(object context)
        {
        }

        public void setGateUrl(string gateUrl) { _gateUrl = gateUrl; }

        public string getGateUrl() { return _gateUrl; }

        public void setKey(string key) { _key = key; }

        public void setParameter(string name, string value)
        {
            if (!string.IsNullOrEmpty(name))
                _parameters[name] = value ?? string.Empty;
        }

        public Hashtable getAllParameters() { return _parameters; }

        public void createSign()
        {
            _parameters["sign"] = Utils.Sign(_parameters, _key);
        }
    }

    /// <summary>
    /// Reply of the scan-pay gateway: the XML fields as a table.
    /// </summary>
    public class ClientResponseHandler
    {
        private readonly Hashtable _parameters = new Hashtable();
        private string _key = string.Empty;

        public void setKey(string key) { _key = key; }

        public void setContent(string content)
        {
            _parameters.Clear();
            if (string.IsNullOrEmpty(content))
                return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                    _parameters[node.Name] = node.InnerText;
            }
        }

        public Hashtable getAllParameters() { return _parameters; }
    }

    /// <summary>
    /// Posts the request XML ("data") to the gateway ("url") and keeps the reply text.
    /// </summary>
    public class PayHttpClient_305
    {
        private Dictionary<string, string> _request = new Dictionary<string, string>();
        private string _response = string.Empty;

        public void setReqContent(Dictionary<string, string> request) { _request = request; }

        public string getResContent() { return _response; }

        public bool call_305()
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(_request["url"]);
            req.Method = "POST";
            req.ContentType = "text/xml;charset=utf-8";
            req.Timeout = 30000;
            byte[] data = Encoding.UTF8.GetBytes(_request["data"]);
            using (Stream stream = req.GetRequestStream())
                stream.Write(data, 0, data.Length);
            using (WebResponse resp = req.GetResponse())
            using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                _response = reader.ReadToEnd();
            return true;
        }
    }

    public static class Utils
    {
        /// <summary>
        /// 32 位随机串（nonce_str）
        /// </summary>
        public static string random()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static string toXml(Hashtable parameters)
        {
            StringBuilder sb = new StringBuilder("<xml>");
            foreach (string name in parameters.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal))
            {
                sb.Append("<").Append(name).Append("><![CDATA[").Append(parameters[name]).Append("]]></").Append(name).Append(">");
            }
            return sb.Append("</xml>").ToString();
        }

        internal static string Sign(Hashtable parameters, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string name in parameters.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal))
            {
                string value = parameters[name] as string;
                if (name != "sign" && !string.IsNullOrEmpty(value))
                    sb.Append(name).Append("=").Append(value).Append("&");
            }
            sb.Append("key=").Append(key);
            return MD5Util.GetMD5(sb.ToString(), "utf-8").ToUpper();
        }
    }
}
