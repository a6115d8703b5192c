/*
 * Keeps key/value settings in an XML file beside the executable, with a Config root, one child
 * element per group and <add key value> entries inside each group. Two shared instances, App and
 * Product, each load their own file and keep the document in memory. SetKey saves the whole file
 * at once, while the group methods change only memory until SaveConfig is called. The static
 * SetXmlNode and GetXmlNode instead load a given path on each call and neither see nor update the
 * instances' in-memory documents.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 系统配置管理模块
    /// </summary>
    public class SIXmlEditor
    {
        private string _filepath = string.Empty;

        private XmlDocument _xmlDoc = new XmlDocument();

        private XmlNode _baseNode;

        private XmlNode _currentGoupNode;

        public SIXmlEditor(string xmlName)
        {
            // The path is StartupPath, a slash and the given name, e.g. App.cfg. InitXml runs
            // immediately, so construction fails if an existing file is not well-formed XML; for
            // App and Product this surfaces as a type initialization error.
            _filepath = System.Windows.Forms.Application.StartupPath + "/" + xmlName;
            InitXml();
        }

        #region  单例模式实现
        /// <summary>
        /// Both instances are created during static initialization, so using either one loads both
        /// files.
        /// </summary>
        private static readonly SIXmlEditor _appInstance = new SIXmlEditor("App.cfg");

        public static SIXmlEditor App
        {
            get { return _appInstance; }
        }

        private static readonly SIXmlEditor _productInstance = new SIXmlEditor("Product.cfg");

        public static SIXmlEditor Product
        {
            get { return _productInstance; }
        }

        #endregion

        public void InitXml()
        {
            _xmlDoc.XmlResolver = null;
            // A missing file yields an in-memory document with an empty Config root; nothing is
            // written until a save.
            if (File.Exists(_filepath))
            {
                _xmlDoc.Load(_filepath);
            }
            else
            {

                _xmlDoc.AppendChild(_xmlDoc.CreateElement("Config"));
            }
            _baseNode = _xmlDoc.SelectSingleNode("Config");
        } /// <summary>
        /// 保存Xml
        /// </summary>
        /// <returns></returns>
        public bool SaveConfig()
        {

            try
            {
                _xmlDoc.Save(_filepath);
                return true;
            }
            catch
            {

                return false;
            }
        }
        /// <summary>
        /// 添加分组
        /// </summary>
        /// <param name="grounpKey"></param>
        /// <returns></returns>
        public bool AddGroupNode(string grounpKey)
        {

            try
            {
                // An existing group is kept, so adding the same group twice creates no duplicate.
                // A group name that is not a valid element name makes CreateElement throw, and the
                // method returns false.
                XmlNode node = _xmlDoc.SelectSingleNode("//Config/" + grounpKey);

                if (node == null)
                {

                    node = _xmlDoc.CreateElement(grounpKey);
                    _baseNode.AppendChild(node);
                }
                return true;
            }

            catch
            {

                return false;
            }
        }
        /// <summary>
        /// 删除分组节点
        /// </summary>
        /// <param name="grounpName"></param>
        /// <returns></returns>

        public bool DelGroupNode(string grounpName)
        {

            try
            {
                // The search covers the whole document, so the first element with that name at any
                // depth is taken. If that element is not a direct child of Config, RemoveChild
                // throws and the method returns false.
                XmlElement node = (XmlElement)_baseNode.SelectSingleNode("//" + grounpName);

                if (node != null) _baseNode.RemoveChild(node);

                return true;
            }

            catch
            {

                return false;
            }
        }
        /// <summary>
        /// 删除所有分组节点 保留根
        /// </summary>
        /// <returns></returns>

        public bool DelAllGroupNode()
        {

            try
            {
                // RemoveAll clears the child nodes and attributes of Config but keeps the Config
                // element itself; the file changes only after SaveConfig.
                _baseNode.RemoveAll();
                return true;
            }

            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 设置当前分组节点
        /// </summary>
        /// <param name="gourpName"></param>
        private void SetCurGroup(string gourpName)
        {
            // Finds the group directly under Config or creates it, and leaves it in
            // _currentGoupNode for SetKey to append to.
            _currentGoupNode = _xmlDoc.SelectSingleNode("Config/" + gourpName);

            if (_currentGoupNode == null)
            {

                _currentGoupNode = _xmlDoc.CreateElement(gourpName);
                _baseNode.AppendChild(_currentGoupNode);
            }
        }

        /// <summary>
        /// 从当前配置文件中获取key值
        /// </summary>
        /// <param name="grounp">组 </param>
        /// <param name="key"> 键</param>
        /// <returns>value 值 string.empty 默认没取到返回string.empty</returns>
        public string GetKey(string grounp, string key)
        {
            return GetKey(grounp, key, string.Empty);
        }

        /// <summary>
        /// 从当前配置文件中获取key值
        /// </summary>
        /// <param name="grounp">组 </param>
        /// <param name="key"> 键</param>
        /// <returns>value 值 默认没取到返回指定的值</returns>
        public string GetKey(string grounp, string key, string defaultValue)
        {
            try
            {
                // For group Db and key Port this reads <Config><Db><add key="Port"
                // value="..."/></Db></Config>. An entry without a value attribute returns an empty
                // string, and any exception, such as from an invalid XPath, returns defaultValue.
                XmlElement node = (XmlElement)_xmlDoc.SelectSingleNode("Config/" + grounp + "/add[@key='" + key + "']");

                if (node != null)
                {
                    return node.GetAttribute("value");
                }

                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 设置对应组节点的key
        /// </summary>
        /// <param name="grounp">组</param>
        /// <param name="key">键</param>
        /// <param name="keyValue">值</param>
        /// <returns> true 成功 false 失败</returns>
        public bool SetKey(string grounp, string key, string keyValue)
        {
            try
            {
                // An existing entry keeps its place and only its value changes; a new entry is
                // appended to the group, which SetCurGroup creates if it is missing.
                XmlElement node = (XmlElement)_xmlDoc.SelectSingleNode("Config/" + grounp + "/add[@key='" + key + "']");
                if (node != null)
                {

                    node.SetAttribute("value", keyValue);

                }
                else
                {
                    node = _xmlDoc.CreateElement("add");
                    node.SetAttribute("key", key);
                    node.SetAttribute("value", keyValue);

                    SetCurGroup(grounp);
                    // 先保存为当前分组的xml节点  然后添加到 根节点下
                    _currentGoupNode.AppendChild(node);
                }

                // Every successful set rewrites the whole file; a failed save returns false.
                return SaveConfig();
            }

            catch
            {

                return false;
            }
        }

        /// <summary>
        /// 设置指定路径下的Xml文档的节点
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="grounp">第一个子节点</param>
        /// <param name="key">grounp的直接节点</param>
        /// <param name="keyValue">grounp的直接节点的值</param>
        public static void SetXmlNode(string path, string grounp, string key, string keyValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            // If the file is missing, saving creates it with a new Config root. Unlike the
            // instance methods, errors here are not caught and reach the caller.
            if (File.Exists(path))
            {
                xmlDoc.Load(path);
            }
            else
            {
                xmlDoc.AppendChild(xmlDoc.CreateElement("Config"));
            }
            XmlNode baseNode = xmlDoc.SelectSingleNode("Config");
            // The group is looked up directly under Config and created if it is missing.
            XmlNode currentGoupNode = baseNode.SelectSingleNode(grounp);
            if (currentGoupNode == null)
            {
                currentGoupNode = xmlDoc.CreateElement(grounp);
                baseNode.AppendChild(currentGoupNode);
            }

            XmlElement node = (XmlElement)currentGoupNode.SelectSingleNode("add[@key='" + key + "']");

            if (node != null)
            {

                node.SetAttribute("value", keyValue);

            }
            else
            {
                node = xmlDoc.CreateElement("add");
                node.SetAttribute("key", key);
                node.SetAttribute("value", keyValue);

                // 先保存为当前分组的xml节点  然后添加到 根节点下
                currentGoupNode.AppendChild(node);
            }
            // The document is saved on every call, even when the value did not change.
            xmlDoc.Save(path);
        }

        /// <summary>
        /// 获取指定路径下的Xml文档的节点
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="grounp"></param>
        /// <param name="key"></param>
        /// <returns></returns>

        public static string GetXmlNode(string path, string grounp, string key)
        {
            return GetXmlNode(path, grounp, key, string.Empty);
        }

        /// <summary>
        /// 获取指定路径下的Xml文档的节点
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="grounp"></param>
        /// <param name="key"></param>
        /// <returns></returns>

        public static string GetXmlNode(string path, string grounp, string key, string defaultValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            // A missing file returns defaultValue without creating the file. Unlike in GetKey,
            // parse errors from an existing file are thrown to the caller.
            if (File.Exists(path))
            {
                xmlDoc.Load(path);
            }
            else
            {
                return defaultValue;
            }

            XmlElement node = (XmlElement)xmlDoc.SelectSingleNode("Config/" + grounp + "/add[@key='" + key + "']");
            if (node != null)
            {
                return node.GetAttribute("value");
            }

            // 没取到返回指定的值
            return defaultValue;
        }

    }
}
