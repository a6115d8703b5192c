/*
 * Makes sure a report definition file declares every query parameter the report will be run with.
 * The file is loaded as XML, and the Name attributes under ReportParameters are compared, ignoring
 * case, with the argument's QueryParameters keys. A ReportParameter element is appended for each
 * missing key, and ReportParameters itself is created if absent. The file is written back only
 * when something was added.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;

namespace EVMETOR.Renbenor.Client.Template
{
    /// <summary>
    /// Rdl文件检查，并补充文件中缺少的查询参数
    /// </summary>
    public static class RdlFileChecker
    {
        public static bool CheckRdlFileValid(ReportDesigner.RdlEngine.ReportArgument arg)
        {
            bool flg = false;
            // This is false only when the report file does not exist. XML load errors and other
            // failures throw instead.
            flg = CheckRdlQueryParameter(arg);
            if (!flg) return flg;

            return true;
        }

        private static bool CheckRdlQueryParameter(ReportDesigner.RdlEngine.ReportArgument arg)
        {
            if (!System.IO.File.Exists(arg.ReportFile))
            {
                return false;
            }
            XmlDocument myDoc = new XmlDocument();
            // With no resolver, DTDs or entities the file references are not fetched during
            // loading.
            myDoc.XmlResolver = null;
            myDoc.Load(arg.ReportFile);

            XmlNamespaceManager mgr = new XmlNamespaceManager(myDoc.NameTable);
            // RDL uses a default namespace, so XPath needs a prefix bound to the root's namespace
            // for ns:Report to match.
            mgr.AddNamespace("ns", myDoc.DocumentElement.NamespaceURI);
            mgr.AddNamespace("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            mgr.AddNamespace("fyi", "http://www.ReportDesigner.com/schemas");
            XmlNode rp_parent = myDoc.SelectSingleNode("/ns:Report/ns:ReportParameters", mgr);
            if (rp_parent == null)
            {
                // The new container takes the root's namespace, so the XPath above would find it.
                rp_parent = myDoc.DocumentElement.AppendChild(myDoc.CreateElement("ReportParameters", myDoc.DocumentElement.NamespaceURI));
            }
            // This throws if a child has no Name attribute. The
            // query is lazy and is evaluated again for each key.
            var pNames = rp_parent.ChildNodes.OfType<XmlNode>().Select(node => node.Attributes["Name"].Value.ToLower());
            // A key Foo counts as present when the file declares foo. ToArray fixes the list
            // before appending, because pNames re-reads the child nodes lazily.
            var queryP = arg.QueryParameters.Keys.Where(key => !pNames.Contains(key.ToLower())).Select(key => key).ToArray();
            foreach(var k in queryP)
            {
                var node = CreateReportParameterNode(k, arg.QueryParameters[k], myDoc);
                rp_parent.AppendChild(node);
            }

            if (queryP.Length > 0)
            {
                // Files that need no new parameters are left unwritten.
                myDoc.Save(arg.ReportFile);
            }

            return true;
        }

        private static XmlNode CreateReportParameterNode(string parameterName, object pValue, XmlDocument xDoc)
        {
            XmlElement nParam = xDoc.CreateElement("ReportParameter");
            XmlElement ndataType = xDoc.CreateElement("DataType");
            XmlElement nnullable = xDoc.CreateElement("Nullable");
            XmlElement nallowBlank = xDoc.CreateElement("AllowBlank");
                        
            XmlAttribute attr = xDoc.CreateAttribute("Name");
            attr.Value = parameterName;
            nParam.Attributes.Append(attr);

            //custom
            nnullable.InnerText = pValue == null ? "True" : "False";
            nallowBlank.InnerText = pValue == null ? "True" : "False";
            ndataType.InnerText = (pValue == null) ? "String" : pValue.GetType().Name.ToString();

            //Append
            nParam.AppendChild(ndataType);
            nParam.AppendChild(nnullable);
            nParam.AppendChild(nallowBlank);
            
            return nParam;
        }
        
    }
}
