/*
 * MyXmlUtil converts flat objects to and from XML by matching public property names to child
 * element names one level below a named root. Only value-type and string properties take part in
 * both directions. Nested objects and attributes are neither written nor read.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace CommonUtils
{
    public static class MyXmlUtil
    {
        /// <summary>
        /// 将实体对象解析成xml格式报文
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="xmlRootName"></param>
        /// <returns></returns>
        public static string ModelToXml<T>(T a, string xmlRootName)
        {
            StringBuilder sbuff = new StringBuilder();
            sbuff.AppendFormat("<{0}>", xmlRootName);
            var modelInfos = a.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var model in modelInfos)
            {
                string name = model.Name;
                var value = model.GetValue(a, null);
                if (model.PropertyType.IsValueType || model.PropertyType.Name.StartsWith("String"))
                {
                    if (value != null && !string.IsNullOrEmpty(value.ToString()))
                    {
                        sbuff.AppendFormat("<{0}>{1}</{0}>", name, System.Security.SecurityElement.Escape(value.ToString()));
                    }
                }
            }
            sbuff.AppendFormat("</{0}>", xmlRootName);
            string retStr = sbuff.ToString();
            return retStr;
        }



        /// <summary>
        /// 将xml报文解析为实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="xmlContent"></param>
        /// <param name="xmlRootName"></param>
        public static void XmlToModel<T>(T a, string xmlContent, string xmlRootName)
        {
            xmlContent = xmlContent.Trim();
            if (xmlContent.Contains("<?"))
            {
                int index = xmlContent.IndexOf('>');
                xmlContent = xmlContent.Substring(index + 1);
            }
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;

            xml.LoadXml(xmlContent);
            XmlNode xmlNode = xml.SelectSingleNode(xmlRootName);
            XmlNodeList childNode = xmlNode.ChildNodes;
            var modelInfos = a.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (XmlNode item in childNode)
            {
                if (!string.IsNullOrEmpty(item.InnerText))
                {
                    foreach (var model in modelInfos)
                    {
                        if (model.PropertyType.IsValueType || model.PropertyType.Name.StartsWith("String"))
                        {
                            if (model.Name == item.Name)
                            {
                                model.SetValue(a, System.ComponentModel.TypeDescriptor.GetConverter(model.PropertyType).ConvertFromString(item.InnerText), null);
                            }
                        }
                    }
                }
            }

        }
    }
}
