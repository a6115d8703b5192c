using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ViceDisplay
{
    /// <summary>
    /// 本地xml配置文件 ViceSetting.xml：&lt;settings&gt;&lt;plays&gt;&lt;play&gt;值&lt;/play&gt;…&lt;/plays&gt;…&lt;/settings&gt;
    /// </summary>
    public static class XmlFile
    {
        public static string FilePath { get { return Path.Combine(Application.StartupPath, "ViceSetting.xml"); } }

        /// <summary>
        /// 读取；返回 0 成功，1 文件不存在，2 异常
        /// </summary>
        public static int Read(List<string> noteName, out Dictionary<string, List<string>> param)
        {
            param = new Dictionary<string, List<string>>();
            try
            {
                if (!File.Exists(FilePath))
                    return 1;
                XmlDocument doc = new XmlDocument();
                doc.Load(FilePath);
                XmlNode root = doc.SelectSingleNode("settings");
                if (root == null)
                    return 0;
                foreach (string name in noteName)
                {
                    string key = (name ?? string.Empty).Trim().ToLower();
                    if (key.Length == 0 || param.ContainsKey(key))
                        continue;
                    XmlNode group = root.SelectSingleNode(key + "s");
                    if (group == null)
                        continue;
                    List<string> values = new List<string>();
                    foreach (XmlNode node in group.SelectNodes(key))
                        values.Add(node.InnerText.Trim());
                    param.Add(key, values);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                return 2;
            }
        }

        /// <summary>
        /// 写入（整个文件重写）；返回 0 成功，1 参数为空，2 异常
        /// </summary>
        public static int Write(Dictionary<string, List<string>> param)
        {
            if (param == null)
                return 1;
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("settings");
                doc.AppendChild(root);
                foreach (KeyValuePair<string, List<string>> kvp in param)
                {
                    string key = (kvp.Key ?? string.Empty).Trim().ToLower();
                    if (key.Length == 0 || key == "setting" || key == "settings")
                        continue;
                    XmlElement group = doc.CreateElement(key + "s");
                    root.AppendChild(group);
                    if (kvp.Value == null)
                        continue;
                    foreach (string item in kvp.Value)
                    {
                        if (string.IsNullOrWhiteSpace(item))
                            continue;
                        XmlElement e = doc.CreateElement(key);
                        e.InnerText = item.Trim();
                        group.AppendChild(e);
                    }
                }
                doc.Save(FilePath);
                return 0;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                return 2;
            }
        }
    }
}
