/*
 * Prepares the shared ClientContext.Current for one of two start-up modes. InitForRest8 first
 * calls ContextInit, which reads endpoint settings from the app config and from KzUser.config
 * beside the assembly. It then calls DbInit to build the connection string, and finally InitIssO2O
 * opens that database to get a session id and passes it to IssO2O.InitPos, recording success in
 * IssO2O.InitSucess. InitForNORVANIX3 only stores the shop code and the service assembly in
 * ClientServiceContainer. DbInit must run before InitIssO2O, because InitIssO2O reads the
 * ConnectionString that DbInit sets.
 */
using Microsoft.Win32;
using JalviNo.Dinner.KZSocketMiddleware;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using JalviNo.Dinner.WCT3.KZClientService;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Data.SqlClient;

namespace JalviNo.Dinner.WCT3.KZClientService.OffLineBusiness
{
    public static class ClientHelper
    {
        /// <summary>
        /// Holds the directory of the executing assembly, set once in the static constructor;
        /// ContextInit combines it with KzUser.config.
        /// </summary>
        public static string _basePath;
        public static string _kzOrderno;
        public static string _kzLoginMember;
        static ClientHelper()
        {
            _basePath = string.Empty;
            _kzOrderno = string.Empty;
            _kzLoginMember = string.Empty;
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            _basePath = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }
        /// <summary>
        /// Order matters: ContextInit fills the endpoint URLs, DbInit sets ConnectionString, and
        /// InitIssO2O then opens a connection with it using the same credentials.
        /// </summary>
        public static void InitForRest8(string shopId, string DataSource, string InitialCatalog, string UserID, string Password)
        {
            ContextInit();
            ClientContext.Current.DBType = ClientDBType.Rest8;
            ClientContext.Current.HelperMode = "2";
            ClientContext.Current.KzShopCode = shopId;
            ClientContext.Current.ProductCode = "issrestv8";
            DbInit(DataSource, InitialCatalog, UserID, Password);

            InitIssO2O(new DataBaseConfig()
            {
                DataSource = DataSource,
                InitialCatalog = InitialCatalog,
                ProductCode = ClientContext.Current.ProductCode,
                UserID = UserID,
                Password = Password
            });
        }

        /// <summary>
        /// Returns without setting InitSucess if opening the connection, the query or InitPos
        /// throws; otherwise a return code of 0 marks success and any other code is logged.
        /// </summary>
        private static void InitIssO2O(DataBaseConfig cfg)
        {
            ClientLogger.Info("开始O2O初始化");
            int errorCode = 10;
            try
            {
                var conn = new SqlConnection(ClientContext.Current.ConnectionString);
                conn.Open();
                // @@spid is the SQL Server session id of this connection; it is stored in
                // IssO2O.spdid and passed to InitPos while the connection is still open.
                var result = new SqlCommand("select @@spid as ID", conn).ExecuteScalar();
                if (result == null || result.ToString() == string.Empty)
                {
                    IssO2O.spdid = -1;
                }
                IssO2O.spdid = Convert.ToInt32(result);
                ClientLogger.Info("spid:" + IssO2O.spdid);

                // Only the isscyms3 product code is mapped, to the isscyms3Code app setting or
                // isscymsbs3 when that setting is missing or empty; other codes, including
                // issrestv8 from InitForRest8, pass through unchanged.
                var shopCode = cfg.ProductCode;
                if (cfg.ProductCode == "isscyms3")
                {
                    shopCode = ConfigurationManager.AppSettings["isscyms3Code"];
                    if (string.IsNullOrEmpty(shopCode))
                    {
                        shopCode = "isscymsbs3";
                    }
                }
                ClientLogger.Info("cfg.ProductCode:" + shopCode);
                ClientLogger.Info("cfg.DataSource:" + cfg.DataSource);
                ClientLogger.Info("cfg.InitialCatalog:" + cfg.InitialCatalog);
                ClientLogger.Info("cfg.UserID:" + cfg.UserID);

                errorCode = IssO2O.InitPos(shopCode, "微餐厅3.0助手", cfg.DataSource, cfg.InitialCatalog, cfg.UserID, cfg.Password, IssO2O.spdid);

                // The connection is closed only after InitPos returns, so the session id handed to
                // it belongs to a live session during the call.
                conn.Close();
            }
            catch (Exception ex)
            {
                string msg = "初始化IssO2O失败，需要在数据库那台电脑插入加密锁，然后重启助手。原因：" + ex.Message;
                ClientLogger.Info(ex.ToString());
                return;
            }

            if (errorCode == 0)
            {
                IssO2O.InitSucess = true;
                ClientLogger.Info("isso2o 初始化成功");
            }
            else
            {
                // Codes 1, 2 and 3 get specific messages; any other non-zero code, such as 5, is
                // logged as unknown with its number.
                var msg = "未知问题:" + errorCode;
                if (errorCode == 1) msg = "失败:" + errorCode;
                else if (errorCode == 2) msg = "试用到期:" + errorCode;
                else if (errorCode == 3) msg = "超过最大用户数:" + errorCode;
                ClientLogger.Info("初始化IssO2O失败，需要在数据库那台电脑插入加密锁，然后重启助手。原因：" + msg);
            }
        }

        /// <summary>
        /// Skips ContextInit and DbInit, so URLs and the connection string stay as they were;
        /// SetServiceAssembly also turns on UseOutService.
        /// </summary>
        public static void InitForNORVANIX3(string shopId, Assembly assembly)
        {
            ClientContext.Current.KzShopCode = shopId;

            SetServiceAssembly(assembly);
        }

        /// <summary>
        /// Returns an empty string when the file is missing, the element is not found or loading
        /// throws. Otherwise it returns the element's text with a trailing slash, e.g. "abc"
        /// becomes "abc/", and empty text becomes "/", which callers treat as a real value.
        /// </summary>
        private static string GetConfigElement(string filePath, string NodeName)
        {
            if (!File.Exists(filePath))
            {
                ClientLogger.Info("配置地址文件不存在：" + filePath);
                return "";
            }

            string urlPath = string.Empty;
            try
            {
                XmlDocument xdoc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the file are not
                // fetched while loading.
                xdoc.XmlResolver = null;
                xdoc.Load(filePath);
                // Looks at the child elements of the first child under the configuration node and
                // takes the first one whose name matches exactly.
                var ret = xdoc.DocumentElement.SelectSingleNode("//configuration").FirstChild.ChildNodes.OfType<XmlElement>().ToList().Find(x => x.Name == NodeName);
                if (ret == null)
                {
                    return "";
                }
                urlPath = ret.InnerText;
            }
            catch (Exception ex)
            {
                ClientLogger.Info("初始化配置失败：" + ex.ToString());
                return "";
            }
            if (!urlPath.EndsWith(@"/"))
            {
                urlPath = urlPath + @"/";
            }
            return urlPath;
        }

        /// <summary>
        /// 配置信息 初始化
        /// </summary>
        public static void ContextInit()
        {
            
            ClientLogger.Info(string.Format("配置初始化 ContextInit "));
            // Each setting falls back to a built-in default only when its key is absent; a key
            // present with an empty value yields an empty string, and for the port Convert.ToInt32
            // throws on a non-numeric value.
            ClientContext.Current.APIUrl = ConfigurationManager.AppSettings.AllKeys.Contains("APIUrl") ? ConfigurationManager.AppSettings["APIUrl"] : "http://203.0.113.10/";
            ClientContext.Current.KZAPIUrl = ConfigurationManager.AppSettings.AllKeys.Contains("KZAPIUrl") ? ConfigurationManager.AppSettings["KZAPIUrl"] : "http://203.0.113.20:8086/";
            ClientContext.Current.KZAPIUrl2 = ConfigurationManager.AppSettings.AllKeys.Contains("KZAPIUrl2") ? ConfigurationManager.AppSettings["KZAPIUrl2"] : "http://203.0.113.20:8087/";
            ClientContext.Current.KZAPIUrl3 = ConfigurationManager.AppSettings.AllKeys.Contains("KZAPIUrl3") ? ConfigurationManager.AppSettings["KZAPIUrl3"] : "http://203.0.113.20:8085/";
            ClientContext.Current.KZSocketServerIP = ConfigurationManager.AppSettings.AllKeys.Contains("KZSocketServerIP") ? ConfigurationManager.AppSettings["KZSocketServerIP"] : "203.0.113.10";
            ClientContext.Current.KZSocketServerPort = ConfigurationManager.AppSettings.AllKeys.Contains("KZSocketServerPort") ? Convert.ToInt32(ConfigurationManager.AppSettings["KZSocketServerPort"]) : 3721;

            // The KZAPIUrl2 and KZAPIUrl3 values read from app settings above are always replaced
            // here, by the KzUser.config value or by the built-in default when that value comes
            // back empty.
            var configPath = Path.Combine(ClientHelper._basePath, "KzUser.config");
            ClientLogger.Info(string.Format("KzUser.config目录:  {0}  ", configPath));
            var kzApiUrl2 = GetConfigElement(configPath, "ShopAddress");
            ClientContext.Current.KZAPIUrl2 = string.IsNullOrEmpty(kzApiUrl2) ? "http://203.0.113.20:8087/" : kzApiUrl2;
            var kzApiUrl3 = GetConfigElement(configPath, "OrderAddress");
            ClientContext.Current.KZAPIUrl3 = string.IsNullOrEmpty(kzApiUrl3) ? "http://203.0.113.20:8085/" : kzApiUrl3;

            ClientLogger.Info(string.Format("配置初始化 KZAPIUrl2: New:  {0}  ", ClientContext.Current.KZAPIUrl2));
            ClientLogger.Info(string.Format("配置初始化 KZAPIUrl3: New:  {0}  ", ClientContext.Current.KZAPIUrl3));
        }

        /// <summary>
        /// 数据库初始化
        /// </summary>
        /// <param name="DataSource"></param>
        /// <param name="InitialCatalog"></param>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        private static void DbInit(string DataSource, string InitialCatalog, string UserID, string Password)
        {
            // The product code is fixed to issrestv8 here whatever the caller set, and
            // GetConnectionString is built from these four fields.
            DataBaseConfig cfg = new DataBaseConfig();
            cfg.DataSource = DataSource;
            cfg.InitialCatalog = InitialCatalog;
            cfg.Password = Password;
            cfg.UserID = UserID;
            cfg.ProductCode = "issrestv8";

            ClientContext.Current.ProductCode = "issrestv8";
            ClientContext.Current.InitialCatalog = cfg.InitialCatalog;
            ClientContext.Current.ConnectionString = cfg.GetConnectionString();

            ClientLogger.Info(string.Format("数据库初始化 ProductCode:  {0} ", ClientContext.Current.ProductCode));
            ClientLogger.Info(string.Format("数据库初始化 InitialCatalog:  {0} ", ClientContext.Current.InitialCatalog));
            ClientLogger.Info(string.Format("数据库初始化 DataSource:  {0} ", cfg.DataSource));
        }

        /// <summary>
        /// 创建组件容器
        /// </summary>
        /// <param name="assembly"></param>
        private static void SetServiceAssembly(Assembly assembly)
        {
            // ContextInit and DbInit are not called here, so only the assembly and UseOutService
            // change.
            ClientServiceContainer.ServiceAssembly = assembly;
            ClientContext.Current.UseOutService = true;
        }
    }
}
