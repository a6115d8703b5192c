// Stand-in for the Microsoft.AjaxJson JSON library (not served by any registry). Only the members
// that Microsoft.AjaxJsonEx calls; the parsing and writing are handed on to Newtonsoft.Json. The
// XML shape is the one ScriptData reads: <root> holding one value; an object is <object> of
// <property name="..."> elements, an array is <array> of values, and a leaf is <string>,
// <number> or <boolean> with its text (null leaves the property empty).
using System;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.AjaxJson
{
    /// <summary>A parsed JSON value.</summary>
    public interface IJavaScriptObject
    {
        string Value { get; }
    }

    internal class JavaScriptObject : IJavaScriptObject
    {
        internal JavaScriptObject(JToken token) { Token = token; }
        internal JToken Token { get; private set; }
        public string Value { get { return Token.ToString(Newtonsoft.Json.Formatting.None); } }
    }

    public class JSONParser
    {
        public IJavaScriptObject GetJSONObject(string json)
        {
            using (var reader = new JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return new JavaScriptObject(JToken.ReadFrom(reader));
            }
        }
    }

    public static class JavaScriptSerializer
    {
        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }

    public static class JavaScriptUtil
    {
        public static XmlDocument ConvertIJavaScriptObjectToXml(IJavaScriptObject o)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            AppendValue(doc, root, ((JavaScriptObject)o).Token);
            return doc;
        }

        private static void AppendValue(XmlDocument doc, XmlNode parent, JToken token)
        {
            XmlElement e;
            switch (token.Type)
            {
                case JTokenType.Object:
                    e = doc.CreateElement("object");
                    foreach (JProperty p in ((JObject)token).Properties())
                    {
                        XmlElement pe = doc.CreateElement("property");
                        pe.SetAttribute("name", p.Name);
                        AppendValue(doc, pe, p.Value);
                        e.AppendChild(pe);
                    }
                    break;
                case JTokenType.Array:
                    e = doc.CreateElement("array");
                    foreach (JToken item in (JArray)token)
                        AppendValue(doc, e, item);
                    break;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return;
                case JTokenType.Integer:
                case JTokenType.Float:
                    e = doc.CreateElement("number");
                    e.InnerText = token.ToString(Newtonsoft.Json.Formatting.None);
                    break;
                case JTokenType.Boolean:
                    e = doc.CreateElement("boolean");
                    e.InnerText = ((bool)token) ? "true" : "false";
                    break;
                default:
                    e = doc.CreateElement("string");
                    e.InnerText = (string)token;
                    break;
            }
            parent.AppendChild(e);
        }
    }
}
