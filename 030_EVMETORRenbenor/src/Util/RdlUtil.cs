/*
 * Helps edit report definition (RDL) files stored as XML. It can read a file as text, turn
 * localized style values into the names the report format expects, add report parameters and
 * dataset fields when they are absent, and repair empty default-namespace declarations. The
 * editing methods load the file, change the document in memory and save it back to the same path
 * on each call. In a document whose root declares the report definition namespace as default,
 * elements created in no namespace are saved with xmlns="", and FixRdlXmlNamespace rewrites those
 * declarations to that namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 报表工具类
    /// </summary>
    public class RdlUtil
    {
        /// <summary>
        /// Reads the whole file at pa as text, letting StreamReader detect the encoding; the reader
        /// is closed before the content is returned.
        /// </summary>
        public static string GetRdlSource(string pa)
        {
            string rdlFileContent = string.Empty;
            using (StreamReader sr = new StreamReader(pa))
            {
                rdlFileContent = sr.ReadToEnd();
            }
            return rdlFileContent;
        }

        /// <summary>
        /// Replaces localized (Chinese) values inside specific style tags with the English names
        /// the report format uses. Only exact whole-tag matches change, and String.Replace changes
        /// every occurrence of each pattern, applied one after another. Null or empty input is
        /// returned unchanged.
        /// </summary>
        public static string ReplaceBorderContent(string xm)
        {
            if (!string.IsNullOrEmpty(xm))
            {
                xm = xm.Replace("<Default>无</Default>", "<Default>None</Default>");
                xm = xm.Replace("<Left>无</Left>", "<Left>None</Left>");
                // Some inputs carry a space before the closing bracket of the opening tag, and
                // these variants are normalized too; for example "<Left >无</Left>" becomes
                // "<Left>None</Left>".
                xm = xm.Replace("<Left >无</Left>", "<Left>None</Left>");
                xm = xm.Replace("<Right>无</Right>", "<Right>None</Right>");
                xm = xm.Replace("<Right >无</Right>", "<Right>None</Right>");
                xm = xm.Replace("<Top>无</Top>", "<Top>None</Top>");
                xm = xm.Replace("<Top >无</Top>", "<Top>None</Top>");
                xm = xm.Replace("<Bottom>无</Bottom>", "<Bottom>None</Bottom>");
                xm = xm.Replace("<Bottom >无</Bottom>", "<Bottom>None</Bottom>");
                xm = xm.Replace("<TextAlign>左对齐</TextAlign>", "<TextAlign>Left</TextAlign>");
                xm = xm.Replace("<TextAlign>居中</TextAlign>", "<TextAlign>Center</TextAlign>");
                xm = xm.Replace("<TextAlign>右对齐</TextAlign>", "<TextAlign>Right</TextAlign>");
                // Both of these localized words map to General, so the mapping is many-to-one and
                // the original word cannot be recovered from the output.
                xm = xm.Replace("<TextAlign>普通</TextAlign>", "<TextAlign>General</TextAlign>");
                xm = xm.Replace("<TextAlign>正常</TextAlign>", "<TextAlign>General</TextAlign>");
                xm = xm.Replace("<VerticalAlign>顶部对齐</VerticalAlign>", "<VerticalAlign>Top</VerticalAlign>");
                xm = xm.Replace("<VerticalAlign>垂直居中</VerticalAlign>", "<VerticalAlign>Middle</VerticalAlign>");
                xm = xm.Replace("<VerticalAlign>底部对齐</VerticalAlign>", "<VerticalAlign>Bottom</VerticalAlign>");
                xm = xm.Replace("<FontStyle>普通</FontStyle>", "<FontStyle>Normal</FontStyle>");
                xm = xm.Replace("<FontStyle>斜体</FontStyle>", "<FontStyle>Italic</FontStyle>");

                // Colours are mapped through this dictionary; only <Color> elements whose whole
                // text equals a key change, so an unlisted colour name stays as it is.
                Dictionary<string, string> pp = new Dictionary<string, string>()
                { 
                    {"浅绿","Aqua"},
                    {"碧绿","Aquamarine"},
                    {"淡棕","Beige"},
                    {"橘黄","Bisque"},
                    {"黑色","Black"},
                    {"白杏色","Blanchedalmond"},
                    {"蓝色","Blue"},
                    {"褐色","Brown"},
                    {"青色","Cyan"},
                    {"金色","Gold"},
                    {"灰色","Gray"},
                    {"绿色","Green"},
                    {"淡紫色","Lavender"},
                    {"浅蓝色","Lightblue"},
                    {"橘色","Orange"},
                    {"粉红","Pink"},
                    {"紫色","Purple"},
                    {"红色","Red"},
                    {"天蓝色","Skyblue"},
                    {"白色","White"},
                    {"黄色","Yellow"}
                };

                foreach (var i in pp)
                {
                    // Example: "<Color>红色</Color>" becomes "<Color>Red</Color>".
                    xm = xm.Replace(string.Format("<Color>{0}</Color>", i.Key), string.Format("<Color>{0}</Color>", i.Value));
                }

                xm = xm.Replace("<FontWeight>细线</FontWeight>", "<FontWeight>Lighter</FontWeight>");
                // Because every pattern includes its tag, the same localized word yields General
                // under TextAlign but Normal under FontWeight.
                xm = xm.Replace("<FontWeight>正常</FontWeight>", "<FontWeight>Normal</FontWeight>");
                xm = xm.Replace("<FontWeight>加粗</FontWeight>", "<FontWeight>Bold</FontWeight>");
                xm = xm.Replace("<FontWeight>更粗</FontWeight>", "<FontWeight>Bolder</FontWeight>");
                xm = xm.Replace("<TextDecoration>无</TextDecoration>", "<TextDecoration>None</TextDecoration>");
                xm = xm.Replace("<TextDecoration >无</TextDecoration>", "<TextDecoration>None</TextDecoration>");
                xm = xm.Replace("<TextDecoration>下划线</TextDecoration>", "<TextDecoration>Underline</TextDecoration>");
                xm = xm.Replace("<TextDecoration >下划线</TextDecoration>", "<TextDecoration>Underline</TextDecoration>");
                xm = xm.Replace("<TextDecoration>上划线</TextDecoration>", "<TextDecoration>Overline</TextDecoration>");
                xm = xm.Replace("<TextDecoration >上划线</TextDecoration>", "<TextDecoration>Overline</TextDecoration>");
                xm = xm.Replace("<TextDecoration>删除线</TextDecoration>", "<TextDecoration>LineThrough</TextDecoration>");
                xm = xm.Replace("<TextDecoration >删除线</TextDecoration>", "<TextDecoration>LineThrough</TextDecoration>");
            }
            return xm;
        }

        /// <summary>
        /// Adds a report parameter or a dataset field named parameterName to the file if it is not
        /// already present, then saves the file. type selects "ReportParameters" or "Fields", and
        /// any other value just loads and re-saves the file. parameterType fills DataType or
        /// rd:TypeName.
        /// </summary>
        private static void UpDateClientLocalXml(string rdlFilePath, string type, string parameterName, string parameterType)
        {
            bool isFound = true;
            if (type == "Fields")
            {
                // For fields, a first pass reads the file with namespace handling off, so the
                // prefixless XPath below matches unprefixed Field elements whatever default
                // namespace is declared; isFound stays true only if such a Field exists.
                var rdTest = new XmlTextReader(rdlFilePath);
                rdTest.Namespaces = false;
                rdTest.XmlResolver = null;
                XmlDocument xMldoclist = new XmlDocument();
                xMldoclist.XmlResolver = null;
                try
                {
                    xMldoclist.Load(rdTest);
                }
                finally
                {
                    rdTest.Close();
                }
                // Precondition: the root must contain DataSets/DataSet/Fields. Each indexer takes
                // the first element of that name, and a missing one gives null and then a
                // NullReferenceException.
                XmlElement dElement = xMldoclist.DocumentElement;
                System.Xml.XmlElement dataSetsElement = dElement["DataSets"];
                XmlElement dataSetElement = dataSetsElement["DataSet"];
                XmlElement fieldsElement = dataSetElement["Fields"];
                System.Xml.XmlElement fieldElement = (System.Xml.XmlElement)fieldsElement.SelectSingleNode(string.Format("Field[@Name='{0}']", parameterName));

                if (fieldElement == null)
                {
                    isFound = false;
                }

                rdTest.Close();
            }

            // The second pass loads the file namespace-aware, so the rd prefix, bound to the
            // report definition namespace, can be used in XPath.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(rdlFilePath);
            XmlNamespaceManager xMLNM = new XmlNamespaceManager(xmldoc.NameTable);
            xMLNM.AddNamespace("rd", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");

            if (type == "ReportParameters")
            {
                // If the root has no ReportParameters element, one is created and appended; it is
                // created in no namespace.
                XmlNode reportParametersNode = xmldoc.DocumentElement["ReportParameters"];
                if (reportParametersNode == null)
                {
                    reportParametersNode = xmldoc.CreateElement("ReportParameters");
                    xmldoc.DocumentElement.AppendChild(reportParametersNode);
                }
                // Three lookups cover the forms a parameter may take: a namespaced ReportParameter
                // with a child element named after the parameter, an unnamespaced ReportParameter
                // with a matching Name attribute, and a namespaced one with that attribute. A new
                // parameter is added only when all three miss, so repeated calls do not duplicate
                // it.
                System.Xml.XmlElement parameterElement1 = (System.Xml.XmlElement)reportParametersNode.SelectSingleNode(string.Format("descendant::rd:ReportParameter/{0}", parameterName), xMLNM);
                System.Xml.XmlNode parameterElemen2 = reportParametersNode.SelectSingleNode("ReportParameter[@Name='" + parameterName + "']");
                System.Xml.XmlElement parameterElemen3 = (System.Xml.XmlElement)reportParametersNode.SelectSingleNode(string.Format("descendant::rd:ReportParameter[@Name='{0}']", parameterName), xMLNM);
                if (parameterElement1 == null && parameterElemen2 == null && parameterElemen3 == null)
                {
                    // The new parameter gets DataType set to parameterType, AllowBlank set to true
                    // and a prompt of "Report_Parameter_" plus the name, e.g.
                    // "Report_Parameter_Total" for Total.
                    parameterElement1 = xmldoc.CreateElement("ReportParameter");
                    parameterElement1.SetAttribute("Name", parameterName);
                    XmlElement parameterChildNode = xmldoc.CreateElement("DataType");
                    parameterChildNode.InnerXml = parameterType;
                    parameterElement1.AppendChild(parameterChildNode);
                    parameterChildNode = xmldoc.CreateElement("AllowBlank");
                    parameterChildNode.InnerXml = "true";
                    parameterElement1.AppendChild(parameterChildNode);
                    parameterChildNode = xmldoc.CreateElement("Prompt");
                    parameterChildNode.InnerXml = "Report_Parameter_" + parameterName;
                    parameterElement1.AppendChild(parameterChildNode);
                    reportParametersNode.AppendChild(parameterElement1);
                }
            }
            else if (type == "Fields")
            {
                // Only the Fields element of the first DataSet is searched and extended.
                XmlNode reportParametersNode = xmldoc.DocumentElement["DataSets"]["DataSet"]["Fields"];
                System.Xml.XmlElement fieldElement = (System.Xml.XmlElement)reportParametersNode.SelectSingleNode(string.Format("descendant::rd:Field[@Name='{0}']", parameterName), xMLNM);
                if (fieldElement == null)
                {
                    // A field is added only when both this namespaced lookup and the first-pass
                    // lookup fail to find it.
                    if (!isFound)
                    {
                        // Field and DataField are created in no namespace, while TypeName goes in
                        // the report designer namespace with the prefix rd.
                        fieldElement = xmldoc.CreateElement("Field", "");
                        fieldElement.SetAttribute("Name", parameterName);
                        XmlElement fieldChildNode = xmldoc.CreateElement("DataField");
                        fieldChildNode.InnerXml = parameterName;
                        fieldElement.AppendChild(fieldChildNode);
                        fieldChildNode = xmldoc.CreateElement("rd", "TypeName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
                        fieldChildNode.InnerXml = parameterType;
                        fieldElement.AppendChild(fieldChildNode);
                        reportParametersNode.AppendChild(fieldElement);
                    }
                }
            }
            // The file is saved on every call, even when nothing was added.
            xmldoc.Save(rdlFilePath);
        }

        /// <summary>
        /// Works like the private method above but also takes the data set. New elements are
        /// created in the report definition namespace, and a missing DataSet is built from scratch.
        /// A null or empty dataSetName means "Data", and the file is loaded, edited and saved once
        /// per call.
        /// </summary>
        public static void UpDateClientLocalXml2(string rdlFilePath, string type, string dataSetName, string parameterName, string parameterType)
        {
            string dNsHttp = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
            string dNsXsd = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner";

            if (string.IsNullOrEmpty(dataSetName))
            {
                dataSetName = "Data";
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(rdlFilePath);
            XmlNamespaceManager xMLNM = new XmlNamespaceManager(xmldoc.NameTable);
            // The def prefix lets XPath address elements in the report definition default
            // namespace; unprefixed names in XPath match only elements in no namespace.
            xMLNM.AddNamespace("def", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");

            if (type == "ReportParameters")
            {
                XmlNode reportParametersNode = xmldoc.DocumentElement["ReportParameters"];
                if (reportParametersNode == null)
                {
                    reportParametersNode = xmldoc.CreateElement("ReportParameters");
                    xmldoc.DocumentElement.AppendChild(reportParametersNode);
                }
                System.Xml.XmlElement parameterElement1 = (System.Xml.XmlElement)reportParametersNode.SelectSingleNode(string.Format("descendant::def:ReportParameter/{0}", parameterName), xMLNM);
                // These are the same three lookups as in the private method, with def for the
                // namespaced forms; a parameter is added only when all three miss.
                System.Xml.XmlNode parameterElemen2 = reportParametersNode.SelectSingleNode("ReportParameter[@Name='" + parameterName + "']");
                System.Xml.XmlElement parameterElemen3 = (System.Xml.XmlElement)reportParametersNode.SelectSingleNode(string.Format("descendant::def:ReportParameter[@Name='{0}']", parameterName), xMLNM);
                if (parameterElement1 == null && parameterElemen2 == null && parameterElemen3 == null)
                {
                    // Creating the elements with dNsHttp keeps them in the report definition
                    // namespace, so when the root uses it as the default, no empty namespace
                    // declaration is written on save.
                    parameterElement1 = xmldoc.CreateElement("ReportParameter", dNsHttp);
                    parameterElement1.SetAttribute("Name", parameterName);
                    XmlElement parameterChildNode = xmldoc.CreateElement("DataType", dNsHttp);
                    parameterChildNode.InnerXml = parameterType;
                    parameterElement1.AppendChild(parameterChildNode);
                    parameterChildNode = xmldoc.CreateElement("AllowBlank", dNsHttp);
                    parameterChildNode.InnerXml = "true";
                    parameterElement1.AppendChild(parameterChildNode);
                    parameterChildNode = xmldoc.CreateElement("Prompt", dNsHttp);
                    parameterChildNode.InnerXml = "Report_Parameter_" + parameterName;
                    parameterElement1.AppendChild(parameterChildNode);
                    reportParametersNode.AppendChild(parameterElement1);
                }
            }
            else if (type == "Fields")
            {
                // DataSets must exist under the root; if it is absent, the SelectSingleNode call
                // on null throws a NullReferenceException.
                XmlNode dataSetsNode = xmldoc.DocumentElement["DataSets"];

                // Data sets are matched by their Name attribute, so a dataSetName of "Orders"
                // touches only <DataSet Name="Orders">.
                System.Xml.XmlElement dataSet = (System.Xml.XmlElement)dataSetsNode.SelectSingleNode(string.Format("def:DataSet[@Name='{0}']", dataSetName), xMLNM);
                if (dataSet == null)
                {
                    // A new data set gets an empty Query holding DataSourceName and CommandText,
                    // plus a Fields element that holds only this one field.
                    dataSet = xmldoc.CreateElement("DataSet", dNsHttp);
                    dataSet.SetAttribute("Name", dataSetName);
                    System.Xml.XmlElement query = xmldoc.CreateElement("Query", dNsHttp);
                    System.Xml.XmlElement dataSourceName = xmldoc.CreateElement("DataSourceName", dNsHttp);
                    System.Xml.XmlElement commandText = xmldoc.CreateElement("CommandText", dNsHttp);
                    query.AppendChild(dataSourceName);
                    query.AppendChild(commandText);
                    System.Xml.XmlElement fields = xmldoc.CreateElement("Fields", dNsHttp);
                    System.Xml.XmlElement field = xmldoc.CreateElement("Field", dNsHttp);
                    field.SetAttribute("Name", parameterName);
                    System.Xml.XmlElement dataField = xmldoc.CreateElement("DataField", dNsHttp);
                    dataField.InnerXml = parameterName;
                    System.Xml.XmlElement typeName = null;
                    // The default data set "Data" gets rd:TypeName in the designer namespace, and
                    // any other data set gets TypeName in the report definition namespace. The
                    // same rule applies to fields added to an existing data set below.
                    if (dataSetName == "Data")
                    {
                        typeName = xmldoc.CreateElement("rd", "TypeName", dNsXsd);
                    }
                    else
                    {
                        typeName = xmldoc.CreateElement("TypeName", dNsHttp);
                    }
                    typeName.InnerXml = parameterType;
                    field.AppendChild(dataField);
                    field.AppendChild(typeName);
                    fields.AppendChild(field);
                    dataSet.AppendChild(query);
                    dataSet.AppendChild(fields);
                    dataSetsNode.AppendChild(dataSet);
                }
                else
                {
                    // An existing data set must have a Fields child; otherwise reportFieldsElement
                    // is null and the next lookup throws.
                    System.Xml.XmlElement reportFieldsElement = (System.Xml.XmlElement)dataSet.SelectSingleNode(string.Format("def:Fields"), xMLNM);
                    System.Xml.XmlElement reportFieldElement = (System.Xml.XmlElement)reportFieldsElement.SelectSingleNode(string.Format("def:Field[@Name='{0}']", parameterName), xMLNM);
                    // An existing field of that name is left as it is, including its TypeName.
                    if (reportFieldElement == null)
                    {
                        reportFieldElement = xmldoc.CreateElement("Field", dNsHttp);
                        reportFieldElement.SetAttribute("Name", parameterName);

                        System.Xml.XmlElement reportDataField = xmldoc.CreateElement("DataField", dNsHttp);
                        reportDataField.InnerXml = parameterName;
                        reportFieldElement.AppendChild(reportDataField);

                        System.Xml.XmlElement reportTypeName = null;
                        if (dataSetName == "Data")
                        {
                            reportTypeName = xmldoc.CreateElement("rd", "TypeName", dNsXsd);
                        }
                        else
                        {
                            reportTypeName = xmldoc.CreateElement("TypeName", dNsHttp);
                        }

                        reportTypeName.InnerXml = parameterType;
                        reportFieldElement.AppendChild(reportTypeName);
                        reportFieldsElement.AppendChild(reportFieldElement);
                    }
                }
            }
            xmldoc.Save(rdlFilePath);
        }

        /*
         *  修复不会包 xmlns="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" 属性
         */

        public static void FixRdlXmlNamespace(string rdlFilePath)
        {
            // Every xmlns="" in the file text, such as those written for elements added in no
            // namespace, is replaced by a declaration of the report definition namespace, which
            // puts those elements back into that namespace.
            string dNsHttp = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";

            string rdlFileContent = string.Empty;

            using (StreamReader sr = new StreamReader(rdlFilePath))
            {
                rdlFileContent = sr.ReadToEnd();
            }

            // When no empty declaration is present, the file is not rewritten.
            if (rdlFileContent.Contains("xmlns=\"\""))
            {
                string dns = string.Format("xmlns=\"{0}\"", dNsHttp);
                rdlFileContent = rdlFileContent.Replace("xmlns=\"\"", dns);
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                // The changed text is parsed before saving, so malformed content throws here and
                // the file on disk is left unchanged; a successful parse is saved back to the same
                // path.
                xmldoc.LoadXml(rdlFileContent);
                xmldoc.Save(rdlFilePath);
            }
        }
    }
}
