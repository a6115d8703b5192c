using System.IO;
using System.Xml;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 读取站点或程序的配置文件
    /// </summary>
    public class XMLHelper
    {
        private readonly string _fileName;

        public XMLHelper(XMLType type, string path)
        {
            switch (type)
            {
                case XMLType.WebConfig:
                    _fileName = Path.Combine(path, "web.config");
                    break;
                default:
                    _fileName = path;
                    break;
            }
        }

        /// <summary>
        /// connectionStrings 中指定名称的连接串，找不到返回空
        /// </summary>
        public string GetConnectionString(string name)
        {
            if (!File.Exists(_fileName))
                return string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.Load(_fileName);
            foreach (XmlNode node in doc.SelectNodes("/configuration/connectionStrings/add"))
            {
                if (node.Attributes["name"] != null && node.Attributes["name"].Value == name && node.Attributes["connectionString"] != null)
                    return node.Attributes["connectionString"].Value;
            }
            return string.Empty;
        }
    }
}
