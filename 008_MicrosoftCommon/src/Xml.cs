/*
 * Writes a DataTable out as a simple element-per-column XML file, and loads or saves whole
 * XmlDocument instances with fixed settings.
 */
using System;
using System.Data;
using System.Xml;

namespace Microsoft.Common
{
    /// <summary>
    /// IXml 的摘要说明。
    /// </summary>
    public class Xml
    {
        /// <summary>
        /// 转换表到Xml文件中
        /// </summary>
        /// <param name="_dt">数据表</param>
        /// <param name="_fileName">要转换的文件名完整路径及名和扩展名</param>
        public static void ConvertTableToXml(DataTable _dt, string _fileName)
        {
            // The root element takes the table name, or "DataTable" when the name is null or
            // blank. Each row becomes a row element with one child per column, named after the
            // column, so column names must be valid XML names.
            string tableName = "DataTable";
            if (_dt.TableName != null && _dt.TableName.Trim() != string.Empty)
                tableName = _dt.TableName;
            string xmlHead = "<?xml version=\"1.0\" encoding=\"gb2312\"?>";
            string xmlContent = "<{0}>\r\n{1}\r\n</{0}>";
            string rowsContent = "";
            string colsContent = "";
            string xmlColName = "";
            foreach (DataRow dr in _dt.Rows)
            {
                colsContent = "";
                foreach (DataColumn dc in _dt.Columns)
                {
                    xmlColName = dc.ColumnName;
                    // Values are trimmed and escaped with SecurityElement.Escape, e.g. "A&B"
                    // becomes "A&amp;B"; a DBNull value gives an empty element.
                    colsContent += string.Format("<{0}>{1}</{0}>", xmlColName, System.Security.SecurityElement.Escape(dr[xmlColName].ToString().Trim()), xmlColName);
                }
                rowsContent += string.Format("<row>{0}</row>\r\n", colsContent);
            }
            xmlContent = string.Format(xmlContent, tableName, rowsContent);
            IO.WriteStrToFile(_fileName, xmlHead + "\r\n" + xmlContent, false, true);
        }

        /// <summary>
        /// 获得Xml结构
        /// </summary>
        /// <param name="_fileName"></param>
        /// <returns></returns>
        public static XmlDocument GetXmlDoc(string _fileName)
        {
            XmlDocument _xmlDoc = new XmlDocument();
            // With XmlResolver set to null, external DTDs and entities referenced by the file are
            // not fetched during loading.
            _xmlDoc.XmlResolver = null;
            _xmlDoc.Load(_fileName);
            return _xmlDoc;
        }

        /// <summary>
        /// 保存Xml结构
        /// </summary>
        /// <param name="_fileName"></param>
        /// <param name="_xmlDoc"></param>
        public static void Save(string _fileName, XmlDocument _xmlDoc)
        {
            XmlWriterSettings _config = new XmlWriterSettings();
            _config.Indent = true;
            _config.IndentChars = "\t";
            // The writer is closed whether or not every call succeeds.
            XmlWriter _writer = XmlWriter.Create(_fileName, _config);
            try
            {
                // WriteContentTo writes the document's child nodes, and WriteEndDocument then
                // closes any elements still open.
                _xmlDoc.WriteContentTo(_writer);
                _writer.WriteEndDocument();
            }
            finally
            {
                //刷新并关闭文件
                _writer.Close();
            }
        }
    }
}
