/*
 * Holds the client's identity and connection settings in one lazily created instance. Most values
 * come from an XML file in the Data folder beside the executable, and the client type comes from a
 * registry key. The private constructor sets ConfigFile before anything else, because every
 * GetSetting call loads that path. UpdateServiceAddress builds the upgrade endpoint from these
 * values the first time it is read and caches it. GetSetting, SaveSetting and RemoveSetting reload
 * the whole file on each call, re-save it when writing, and swallow I/O and XML errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace EVMETOR.Updater
{
    /// <summary>
    /// 客户端配置参数类
    /// </summary>
    public class ClientConfig
    {
        /// <summary>
        /// Cache for UpdateServiceAddress. Once it holds a non-blank value, the getter returns it
        /// unchanged, so later changes to ServerAddress, MainPosIp, MainPosPort or the UpgradePort
        /// setting have no effect.
        /// </summary>
        string _updateServiceAddress = null;

        #region 基本信息

        /// <summary>
        /// 产品简称
        /// </summary>
        public string ProductShortName
        {
            get
            {
                return "汇食客9";
            }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductID
        {
            get
            {
                return "67";
            }
        }
        /// <summary>
        /// 产品标识码
        /// </summary>
        public string ProductCode
        {
            get
            {
                return "isshsk9";
            }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get
            {
                return "思迅美食家汇食客PRO+";
            }
        }
        /// <summary>
        /// 标题显示名  //程序界面标题栏文字及关于我们里的名称
        /// </summary>
        public string ApplicationTitle { get; set; }
        /// <summary>
        /// 产品系统名称
        /// </summary>
        public string ProductBranchSystemName
        {
            get
            {
                return "思迅美食家汇食客PRO+门店系统";
            }
        }

        /// <summary>
        /// 本机POS机编号
        /// </summary>
        public string PosNo
        {
            get;
            set;
        }
        /// <summary>
        /// 本门店编号
        /// </summary>
        public string BranchNo
        {
            get;
            set;
        }
        /// <summary>
        /// 配置文件全名（物理路径）
        /// </summary>
        public string ConfigFile
        {
            get;
            set;
        }

        /// <summary>
        /// 服务器地址（包含虚拟目录）
        /// </summary>
        public string ServerAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Web服务地址（包含配置虚拟目录）
        /// </summary>
        public string ServerWebAddr
        {
            get;
            set;
        }
        /// <summary>
        /// 客户端登录系统类型（1门店 2平台 3餐厅 4加盟）
        /// </summary>
        public string ClientType
        {
            get;
            set;
        }

        /// <summary>
        /// 主机IP
        /// </summary>
        public string MainPosIp
        {
            get;
            set;
        }

        public int MainPosPort { get; set; }

        /// <summary>
        /// 升级服务端口
        /// </summary>
        public string UpgradePort
        {
            get;
            set;
        }

        /// <summary>
        /// 升级服务地址
        /// </summary>
        public string UpdateServiceAddress
        {
            get
            {
                // Store clients build the endpoint from ServerAddress; every other client type
                // uses MainPosIp and MainPosPort.
                if (ClientType == "1") //门店
                {
                    if (!string.IsNullOrWhiteSpace(_updateServiceAddress)) return _updateServiceAddress;

                    // With no server address the result is an empty string and nothing is cached,
                    // so a later read tries again. A value that is not an absolute URI makes the
                    // Uri constructor throw.
                    if (string.IsNullOrEmpty(ServerAddress)) return string.Empty;
                    var uri = new Uri(ServerAddress);
                    var port = GetSetting("UpgradePort"); // 可以通过配置文件自定义操作端口
                    var regex = new Regex(@"^[0-9]*$");
                    if (!string.IsNullOrWhiteSpace(port) && regex.IsMatch(port.Trim()))
                    {
                        _updateServiceAddress = string.Format("{0}://{1}:{2}/",
                            uri.Scheme, uri.Host, port.Trim());
                    }
                    else
                    {
                        _updateServiceAddress = string.Format("{0}://{1}:{2}/",
                            uri.Scheme, uri.Host, (uri.Port + 100).ToString());
                    }
                    return _updateServiceAddress;
                }
                else //非门店操作台
                {
                    if (!string.IsNullOrWhiteSpace(_updateServiceAddress)) return _updateServiceAddress;

                    if (string.IsNullOrEmpty(MainPosIp)) return string.Empty;

                    _updateServiceAddress = string.Format("http://{0}:{1}/", MainPosIp, (MainPosPort + 100));
                    return _updateServiceAddress;
                }
            }
        }

        /// <summary>
        /// 是否使用WCF通道(后续性能优选架构选项)
        /// </summary>
        public bool UseWcfTrans
        {
            get;
            set;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 私有构造函数
        /// </summary>
        private ClientConfig()
        {
            DirectoryInfo m_appDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // This must come before the GetSetting calls below, since each of them loads this
            // path; without it every read would fail and return an empty string.
            this.ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "EVMETOR.Client.xml");

            this.ServerAddress = GetSetting("ServerAddress");
            this.ServerWebAddr = GetSetting("ServerWebAddr");
            this.MainPosIp = GetSetting("MainPosIp");
            // GetSetting returns an empty string for a missing element or file, so the main POS
            // address falls back to the local machine.
            if (this.MainPosIp == "") this.MainPosIp = "127.0.0.1";
            this.MainPosPort = 22401;
            this.UpgradePort = GetSetting("UpgradePort");//升级服务端口
            // A missing or empty registry value defaults to the store client.
            string strClientType = RegistryStorage.OpenAfterStart(@"Software\evmetor\isshsk9\setup", ("ClientType"));
            if (string.IsNullOrEmpty(strClientType)) strClientType = "1";
            // Only the four known codes are kept; any other value, such as "5", becomes the store
            // client "1".
            if (strClientType == "1")
            {
                //客户端正常门店操作台
                this.ClientType = "1";
            }
            else if (strClientType == "2")
            {
                this.ClientType = "2";
            }
            else if (strClientType == "3")
            {
                this.ClientType = "3";
            }
            else if (strClientType == "4")
            {
                this.ClientType = "4";
            }
            else
            {
                this.ClientType = "1";
            }
        }
        #endregion 

        #region 公共方法

        /// <summary>
        /// 获取实例
        /// </summary>
        public static ClientConfig Current
        {
            get
            {
                // The instance is created on first access and reused afterwards, so its fields
                // reflect the file and registry as they were at that moment.
                if (_current == null)
                    _current = new ClientConfig();
                return _current;
            }
        }
        static ClientConfig _current;

        /// <summary>
        /// 配置文件中是否存在指定配置项的节点
        /// </summary>
        /// <param name="configName"></param>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        private bool ExistsConfig(string configName, XDocument xDoc)
        {
            // Only direct children of the root with exactly this name count; nested elements are
            // not found.
            return xDoc.Root.Element(configName) != null;
        }

        public void SaveSetting(string configName, string value)
        {
            try
            {
                // A missing file or invalid XML is swallowed and nothing is written, so callers
                // get no sign of failure. With duplicate names, only the first element is updated.
                XDocument xDoc = XDocument.Load(ConfigFile);
                if (ExistsConfig(configName, xDoc)) //存在
                {
                    xDoc.Root.Element(configName).SetValue(value);
                }
                else //不存在
                {
                    XElement xNode = new XElement(configName) { Value = value };
                    xDoc.Root.Add(xNode);
                }
                xDoc.Save(ConfigFile);
            }
            catch (Exception) { }
        }

        public string GetSetting(string configName)
        {
            try
            {
                // A null name throws on ToString and is caught, so null, empty and whitespace
                // names all return an empty string.
                if (string.IsNullOrEmpty(configName.ToString().Trim())) return String.Empty;
                XDocument xDoc = XDocument.Load(ConfigFile);
                // An absent element, a missing file and unreadable XML all return an empty string,
                // the same as an element with empty content.
                return ExistsConfig(configName, xDoc) ? xDoc.Root.Element(configName).Value : string.Empty;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// 返回true移除设置成功或不存在配置项，返回false移除设置失败
        /// </summary>
        /// <param name="configName"></param>
        /// <returns></returns>
        public bool RemoveSetting(string configName)
        {
            try
            {
                // A blank name counts as already removed and returns true without touching the
                // file.
                if (string.IsNullOrEmpty(configName.ToString().Trim())) return true;
                XDocument xDoc = XDocument.Load(ConfigFile);
                if (!ExistsConfig(configName, xDoc)) return true;
                // Only the first element with this name is removed. If duplicates exist, the check
                // below finds the next one and returns false, even though the file has already
                // been saved.
                xDoc.Root.Element(configName).Remove();
                xDoc.Save(ConfigFile);
                return !ExistsConfig(configName, xDoc);
            }
            catch (Exception) { return false; }
        }

        #endregion
    }
}
