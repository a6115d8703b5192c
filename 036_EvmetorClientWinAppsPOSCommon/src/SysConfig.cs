/*
 * Central static configuration for the POS clients. It resolves service base addresses from the
 * application's appSettings, falls back to built-in defaults when a setting is absent, makes each
 * base end with '/', and caches the result in private static fields. A long list of read-only
 * properties then appends fixed paths to those bases, mostly WebApiHost, and rebuilds the string
 * on every read, so replacing a base through its setter redirects them at once. A block of public
 * static fields near the end is computed only once, during static initialization, which makes the
 * textual order of the static fields significant. Other members derive the application identity,
 * code, title and version from the executable's file name, environment flags and assembly
 * attributes. GetKeyValue is the shared appSettings reader; it logs configuration errors and
 * swallows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Configuration;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System.ServiceProcess;
using System.Reflection;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// Every member is static, the constants included. Static field initializers run top to bottom
    /// the first time the type is used. The URL fields at the end call getters that read fields
    /// declared near the top, so those backing fields and their non-const defaults must stay above
    /// the fields that use them.
    /// </summary>
    public class SysConfig
    {
        #region 外卖项目 _TakeawayApiHost

        /// <summary>
        /// Lazy cache behind TakeawayApiHost. It is null until the first read fills it with the
        /// configured or default host plus a trailing slash. There is no setter, so after that it
        /// keeps its value for the life of the process.
        /// </summary>
        private static string _takeawayApiHost;

        /// <summary>
        /// http://outsell.takeaway.example/
        /// </summary>
        public const string _TakeawayApiHost = "http://outsell.takeaway.example/";

        #endregion

        #region 参数读取

        /// <summary>
        /// Null means not yet read. AppCode replaces an empty or missing configured value with a
        /// default and stores it here, so after the first read the executable name is not inspected
        /// again.
        /// </summary>
        static string m_appCode = null;
        /// <summary>
        /// Holds whatever GetKeyValue returned. If the key is missing this stays null, and AppTitle
        /// reads the configuration again on every access.
        /// </summary>
        static string m_appTitle = null;
        static string m_connection = null;
        /// <summary>
        /// Returned by Version when the assembly cannot be loaded or carries no file-version
        /// attribute. Once a lookup succeeds, it keeps the last value found.
        /// </summary>
        static string m_version = "1.0.0.0";
        /// <summary>
        /// Cached composite of the form 'version(informational version)' built by VersionTime; it
        /// stays empty until one build succeeds.
        /// </summary>
        static string m_versiontime = "";
        /// <summary>
        /// Informational version text shared by VersionTime and AppTime; whichever of them last
        /// succeeded leaves its value here.
        /// </summary>
        static string m_time = "";

        static string m_serviceUrl = null;

        /// <summary>
        /// Null or empty means not loaded. WebApiHost fills it on the first read, and setting it
        /// back to null or empty makes the next read consult the configuration again.
        /// </summary>
        static string m_webApiHost; //WebApi的接口域名
        /// <summary>
        /// Lazy cache for offBillHost, with the same empty-means-reload rule as the WebApiHost
        /// cache.
        /// </summary>
        static string m_offBillHost;
        /// <summary>
        /// Filled by PlatformWebsiteHostUrl on its first read. SHWebsiteHostUrl reads this field
        /// directly, not the property, so its choice depends on whether the property has already
        /// been read.
        /// </summary>
        static string m_platformWebsiteHostUrl; //翻台宝平台数据下载域名;

        /// <summary>
        /// These are constants, so they are available during static initialization wherever they
        /// sit in the file, unlike the static default fields further down.
        /// </summary>
        const string m_platformWebsiteHostUrltDefault = "http://eqadmin.vendor.cn.example/platform/api/";
        const string m_webApiHostDefault = "http://eqicure.vendor.example/";

        const string m_webLoginHost = "http://eqpassport.vendor.example/";

        public const short LEN_POS_BILLNO = 15;
        public const short MAX_ITEMLEN = 24;

        public const string API_AUTHORIZATION = "api/Authorization";

        /// <summary>
        /// These constant paths begin with '/', whereas API_AUTHORIZATION and the API_DOWN_
        /// constants start with 'api/'. None of them include a host, so the caller joins them to a
        /// base address.
        /// </summary>
        public const string API_ELMORDERGETORDERS = "/api/ElmOrder/getorders";
        public const string API_ELMORDERGETORDER = "/api/ElmOrder/getorder";
        public const string API_ELMORDERCONFIRM = "/api/ElmOrder/confirm";
        public const string API_ELMORDERCANCEL = "/api/ElmOrder/cancel";
        public const string API_ELMORDERDELIVERING = "/api/ElmOrder/delivering";
        public const string API_ELMORDERDELIVERED = "/api/ElmOrder/delivered";
        public const string API_ELMORDERDELIVERYBYSELF = "/api/ElmOrder/deliverybyself";
        public const string API_ELMORDERCANCELDELIVERYBYPLATFORM = "/api/ElmOrder/canceldeliverybyplatform";
        public const string API_ELMORDERAGREEREFUND = "/api/ElmOrder/agreerefund";
        public const string API_ELMORDERREJECTREFUND = "/api/ElmOrder/rejectrefund";
        public const string API_ELMORDERQUERYZBSHIPPINGFEE = "/api/ElmOrder/queryzbshippingfee";
        public const string API_ELMORDERUPDATEZBTIP = "/api/ElmOrder/updatezbtip";
        public const string API_ELMORDERCANCELBYZB = "/api/ElmOrder/cancelbyzb";
        public const string API_ELMORDERDELIVERBYZB = "/api/ElmOrder/deliverbyzb";
        public const string API_ELMELMPOIGET = "/api/ElmPoi/get";
        public const string API_ELMELMPOICLOSE = "/api/ElmPoi/close";
        public const string API_ELMELMPOIOPEN = "/api/ElmPoi/open";
        public const string API_ELMELMPOICHANGEOPENTIME = "/api/ElmPoi/changeopentime";
        public const string API_ELMORDERGETMESSAGE = "/api/Order/getmessage";

        /// <summary>
        /// These host-less paths have no WebApiHost-based property of the same name. Their
        /// incremental counterparts, such as API_INCREMENT_DOWN_TAKEAWAYITEMS, use the
        /// clientdatadownload segment and prepend WebApiHost.
        /// </summary>
        public const string API_DOWN_TAKEAWAYITEMS = "api/clientitem/takeawayitems";
        public const string API_DOWN_SAVINGGIFTSHEETS = "api/clientitem/SavingGiftItems";
        public const string API_DOWN_ALLOWANCESHEETS = "api/clientitem/GetAllowanceItems";
        public const string API_DOWN_SMALLSAVINGSHEETS = "api/clientitem/SmallSavingItems";
        public const string API_DOWN_SELLOFFITEMS = "api/clientitem/SellOffItems";

        /// <summary>
        /// Initial value that SHWebsiteHostUrl returns until the platform host has been loaded.
        /// Once m_platformWebsiteHostUrl is set, that getter overwrites this field on every read.
        /// </summary>
        static string m_shWebsiteHostUrl = "https://e.dianping.com"; //生活网域名

        /// <summary>
        /// The empty string serves as the not-loaded marker because WctbaseUrl tests IsNullOrEmpty;
        /// the websocket field below follows the same rule.
        /// </summary>
        static string m_wctbaseUrl = string.Empty;//微传餐的调用地址
        /// <summary>
        /// These are plain static fields, not constants, so they only have values once their
        /// initializers have run. They sit above the SCAN_ fields at the end, whose initializers
        /// call WctbaseUrl; moved below those fields, they would still be null at that moment.
        /// </summary>
        static string m_wctbaseUrlDefault = "http://eqicure.vendor.example/wct3s/";//微传餐默认调用地址
        static string m_wctwebsocketurl = string.Empty;
        static string m_wctwebsocketurlDefault = "http://eqicure.vendor.example/wct3s/";

        /// <summary>
        /// Resolves the main web API base. On the first read, or after the cache is cleared, it
        /// takes the WebApiHost appSetting and falls back to the built-in default when that yields
        /// null. It then appends '/' if missing and caches the result; nearly every API_ property
        /// concatenates its path onto this value.
        /// </summary>
        public static string WebApiHost
        {
            get
            {
                if (string.IsNullOrEmpty(m_webApiHost))
                {
                    object obj_webApiHost = null;
                    try 
                    {
                        // A missing key comes back as null from AppSettings, which selects the
                        // default on the assignment below.
                        obj_webApiHost = SysConfig.GetKeyValue("WebApiHost");
                    }
                    catch { }

                    m_webApiHost = (obj_webApiHost == null) ? m_webApiHostDefault : obj_webApiHost.ToString();

                    // Ensures the base ends with '/' so that paths such as
                    // 'api/clientaccount/login' can be appended directly. For example, a
                    // configured 'h' becomes 'h/', and API_LOGIN then reads
                    // 'h/api/clientaccount/login'.
                    if (!m_webApiHost.EndsWith("/"))
                    {
                        m_webApiHost += "/";
                    }
                }
                return m_webApiHost;
            }
            // Stores the value exactly as given, without the trailing-slash step, so a caller
            // supplying a new base must include the final '/'. Assigning null or empty instead
            // triggers a fresh load on the next read.
            set
            {
                m_webApiHost = value;
            }
        }

        /// <summary>
        /// Base for uploading offline bills over HTTP, used by URL_OffBillCommit. It follows the
        /// same lazy-load, default and trailing-slash rules as WebApiHost. It adds an
        /// operating-system check that applies only when the value comes from configuration or the
        /// default.
        /// </summary>
        public static string offBillHost
        {
            get
            {
                if (string.IsNullOrEmpty(m_offBillHost))
                {
                    object OffBillHostObj = null;
                    try
                    {
                        OffBillHostObj = SysConfig.GetKeyValue("OffBillHost");
                    }
                    catch { }
                    // Used when the OffBillHost key is missing. It starts with https, so the
                    // operating-system rewrite below can change it as well.
                    m_offBillHost = (OffBillHostObj == null) ? "https://eqicurepro.vendor.example" : OffBillHostObj.ToString();
                    if (!m_offBillHost.EndsWith("/"))
                    {
                        m_offBillHost += "/";
                    }

                    // Environment.OSVersion 6.1 is the version number that Windows 7 reports. On
                    // that system the loaded address is switched to plain http.
                    if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1)//win7系统调回http协议
                    {
                        m_offBillHost = m_offBillHost.Replace("https", "http");
                    }
                }
                return m_offBillHost;
            }
            // Assigned values bypass both the slash normalization and the 6.1 rewrite.
            set
            {
                m_offBillHost = value;
            }
        }

        /// <summary>
        ///  true 默认值，采用本地mqtt传输单据；false--采用https传输单据
        /// </summary>
        public static bool IsDefaultOrderUploadWay
        {
            // Read from configuration on every access, not cached. A missing key yields null,
            // which is not equal to 'Http', so the default way is taken. The comparison is ordinal
            // and case-sensitive, so only the exact text 'Http' selects the HTTP upload.
            get
            {
                return SysConfig.GetKeyValue("OrderUploadWay") != "Http";//配置为Http时，采用/api/v2/record/offCommitData/save接口上传离线单据
            }

        }

        /// <summary>
        /// Computed on every read, with no cache and no slash normalization. The 'passport'
        /// appSetting wins, then the tenant's PassportUrl, then the built-in address. The SKIP_
        /// fields append 'account/...' straight onto the result, so a configured value needs its
        /// own trailing '/'.
        /// </summary>
        public static string WebLoginHost
        {
            get
            {
                string loginUrl = SysConfig.GetKeyValue("passport");

                if (string.IsNullOrEmpty(loginUrl))
                { 
                    // Reached only when the appSetting is null or empty. The tenant data is read
                    // at this moment, which for the SKIP_ fields means during static
                    // initialization.
                    if (string.IsNullOrEmpty(SysEnvironment.TenantData.PassportUrl))
                    {
                        loginUrl = "https://passport.cloud.example/";
                    }
                    else
                    {
                        loginUrl = SysEnvironment.TenantData.PassportUrl;
                    }
                }
             
                return loginUrl;
            }
        }

        /// <summary>
        /// 翻台宝平台数据下载域名
        /// </summary>
        public static string PlatformWebsiteHostUrl
        {
            // Unlike WebApiHost, this reads through AppSettingsReader, whose GetValue throws when
            // the key is absent. The empty catch turns that into null, so the constant default is
            // used. The result is cached for the whole process, since there is no setter.
            get
            {
                if (string.IsNullOrEmpty(m_platformWebsiteHostUrl))
                {
                    object obj_platformWebsiteHostUrl = null;
                    try
                    {
                        AppSettingsReader appSetting = new System.Configuration.AppSettingsReader();
                        obj_platformWebsiteHostUrl = appSetting.GetValue("PlatformWebsiteHostUrl", typeof(string));
                    }
                    catch { }

                    m_platformWebsiteHostUrl = (obj_platformWebsiteHostUrl == null) ? m_platformWebsiteHostUrltDefault : obj_platformWebsiteHostUrl.ToString();

                    if (!m_platformWebsiteHostUrl.EndsWith("/"))
                    {
                        m_platformWebsiteHostUrl += "/";
                    }
                }
                return m_platformWebsiteHostUrl;
            }
        }

        public static string UriRegister
        {
            get
            {
                // Recomputed from WebApiHost on each read; with a base of 'h/' the result is
                // 'h/Account/Register'.
                string _requestUrl = WebApiHost;
                _requestUrl += @"Account/Register";

                return _requestUrl;
            }
        }

        /// <summary>
        /// Same lazy-load pattern as PlatformWebsiteHostUrl. Because it uses AppSettingsReader, a
        /// missing key arrives as an exception caught below, and the const _TakeawayApiHost then
        /// serves as the fallback.
        /// </summary>
        public static string TakeawayApiHost
        {
            get
            {
                if (string.IsNullOrEmpty(_takeawayApiHost))
                {
                    object obj_webApiHost = null;
                    try
                    {
                        AppSettingsReader appSetting = new System.Configuration.AppSettingsReader();
                        obj_webApiHost = appSetting.GetValue("TakeawayApiHost", typeof(string));
                    }
                    catch { }

                    _takeawayApiHost = (obj_webApiHost == null) ? _TakeawayApiHost : obj_webApiHost.ToString();

                    if (!_takeawayApiHost.EndsWith("/"))
                    {
                        _takeawayApiHost += "/";
                    }
                }
                return _takeawayApiHost;
            }
        }

        //生活网域名
        public static string SHWebsiteHostUrl
        {
            // Picks between two fixed hosts based on the platform address already cached in
            // m_platformWebsiteHostUrl. It does not call PlatformWebsiteHostUrl, so before that
            // property has ever been read it returns the initial value of m_shWebsiteHostUrl. The
            // returned host has no trailing slash, and the fields that use it append paths
            // starting with '/'.
            get
            {
                //翻台宝服务器现在在北京
                if (!string.IsNullOrEmpty(m_platformWebsiteHostUrl))
                {
                    // Case-sensitive substring test anywhere in the address. The built-in platform
                    // default contains this substring, so without an override the first host is
                    // chosen.
                    if (m_platformWebsiteHostUrl.Contains("cn"))
                    {
                        m_shWebsiteHostUrl = "https://e.dianping.com";
                    }
                    else
                    {
                        m_shWebsiteHostUrl = "https://e.51ping.com";
                    }
                }
                return m_shWebsiteHostUrl;
            }
        }

        public static string API_CASHIER_MOBPOSGRANT
        {
            get
            {
                return WebApiHost + "api/clientsystem/cashiermobposgrant";
            }
        }

        /// <summary>
        /// Base for the scan-ordering service, with the same lazy-load and trailing-slash rules as
        /// WebApiHost under the WctBaseUrl key. WctCheckPopularized reads it on each access and
        /// follows the setter. The SCAN_ and WTA_ fields captured it once during static
        /// initialization and keep that first value.
        /// </summary>
        public static string WctbaseUrl
        {
            get
            {
                if (string.IsNullOrEmpty(m_wctbaseUrl))
                {
                    object obj_wctbaseUrl = null;
                    try
                    {
                        obj_wctbaseUrl = SysConfig.GetKeyValue("WctBaseUrl");
                    }
                    catch { }
                    m_wctbaseUrl = (obj_wctbaseUrl == null) ? m_wctbaseUrlDefault : obj_wctbaseUrl.ToString();

                    if (!m_wctbaseUrl.EndsWith("/"))
                    {
                        m_wctbaseUrl += "/";
                    }
                }
                return m_wctbaseUrl;
            }
            set
            {
                m_wctbaseUrl = value;
            }
        }

        /// <summary>
        /// Websocket base with the same load, default and slash rules, under the WctWebsocketUrl
        /// key; nothing else in this class reads it.
        /// </summary>
        public static string Wctwebsocketurl
        {
            get
            {
                if (string.IsNullOrEmpty(m_wctwebsocketurl))
                {
                    object obj_wctbaseUrl = null;

                    try
                    {
                        obj_wctbaseUrl = SysConfig.GetKeyValue("WctWebsocketUrl");
                    }
                    catch { }

                    m_wctwebsocketurl = (obj_wctbaseUrl == null) ? m_wctwebsocketurlDefault : obj_wctbaseUrl.ToString();
                    if (!m_wctwebsocketurl.EndsWith("/"))
                    {
                        m_wctwebsocketurl += "/";
                    }
                }
                return m_wctwebsocketurl;
            }
            set
            {
                m_wctwebsocketurl = value;
            }
        }

        /// <summary>
        /// True only when AppCode is exactly 'buffet'. AppCode produces that when the configured
        /// code is empty and the executable name contains 'SelfOrder' but not 'MakeOut', or when
        /// the configuration sets 'buffet' itself.
        /// </summary>
        public static bool IsTouchScreen
        {
            get
            {
                if (SysConfig.AppCode == "buffet")
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// app名字
        /// </summary>
        public static string _AppName
        {
            // Builds the client application identifier on every read. A base name is chosen from
            // the executable file name, replaced by the baking or group name when the matching
            // SysEnvironment flag is set, and then suffixed with the AppVersion appSetting when
            // one is configured.
            get
            {
                string appName = "cloud.cy.win.v1";
               
                //判斷程式為SmartPOS 或SelfOrder呼叫不同系統
                string appPathname = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
                // The else-if chain gives 'SelfOrder' priority over 'MakeOut' and 'Lotto' when a
                // file name contains more than one of them.
                if (appPathname.Contains("SelfOrder"))
                {                        
                    appName = "cloud.buffet.cy.v1";                                                           
                }
                else if (appPathname.Contains("MakeOut"))
                {
                    appName = "cloud.kds.cy.v1";

                }
                //分街叫号客户端
                else if (appPathname.Contains("Lotto"))
                {
                    appName = "cloud.queue.cy.v1";

                }
                // These checks run after the file-name choice and replace it. When both flags are
                // set, IsClique is checked last and its name wins.
                if (SysEnvironment.IsBaked)
                {
                    appName = "cloud.cybake.win.v1";
                }
                if (SysEnvironment.IsClique)
                {
                    appName = "cloud.cygroup.win.v1";
                }

                // A non-blank AppVersion is appended after a dot, so 'cloud.cy.win.v1' with
                // AppVersion '2' becomes 'cloud.cy.win.v1.2'.
                string appVersion = SysConfig.GetKeyValue("AppVersion");                
                if (!string.IsNullOrWhiteSpace(appVersion))
                {                   
                    return string.Format("{0}.{1}", appName, appVersion);
                }

                return appName;
            }
        }

        /// <summary>
        /// Maps _AppName to a display label by exact string match. When AppVersion is configured,
        /// _AppName carries its suffix, so a name such as 'cloud.buffet.cy.v1.2' matches no case
        /// and falls to the default 'PC'.
        /// </summary>
        public static string ClientTypeName
        {
            get
            {
                string typeName = "PC";
                // Each evaluation of _AppName re-reads the executable path, the environment flags
                // and the AppVersion setting.
                switch(_AppName)
                {
                    case "cloud.buffet.cy.v1":
                        typeName = "自助终端";
                        break;
                    case "cloud.kds.cy.v1":
                        typeName = "出品";
                        break;
                    case "cloud.queue.cy.v1":
                        typeName = "等位排队";
                        break;
                    case "cloud.pos.cy.android.v2":
                        typeName = "EPos";
                        break;
                    case "cloud.pos.cy.android":
                        typeName = "CloudPad";
                        break;
                    default:
                        typeName = "PC";
                        break;
                }
                return typeName;
            }
        }

        /// <summary>
        /// Product label derived from _AppName by exact match. Most cases append a suffix to the
        /// common prefix, while the baking and group names replace the whole text. Unmatched names,
        /// including any with a version suffix, end in 'POS'.
        /// </summary>
        public static string ProductName
        {
            get
            {
                string productName = "美食家3-";
                switch (_AppName)
                {
                    case "cloud.buffet.cy.v1":
                        productName += "自助终端";
                        break;
                    case "cloud.kds.cy.v1":
                        productName += "出品";
                        break;
                    case "cloud.queue.cy.v1":
                        productName += "等位排队";
                        break;
                    case "cloud.pos.cy.android.v2":
                        productName += "EPos";
                        break;
                    case "cloud.pos.cy.android":
                        productName += "CloudPad";
                        break;
                    // This assignment discards the prefix instead of appending to it.
                    case "cloud.cybake.win.v1":
                        productName = "美食家烘焙";
                        break;
                    case "cloud.cygroup.win.v1":
                        productName = "美食家集团";
                        break;
                    default:
                        productName += "POS";
                        break;
                }
                return productName;
            }
        }

        /// <summary>
        /// 系统编组
        /// </summary>
        public static string AppCode
        {
            // System group code. It is read once from the appCode setting; if that is empty or
            // missing, it defaults to 'cy', which the executable name can switch to 'buffet' or
            // 'KDS'. The result is stored, so later reads return it directly.
            get
            {
                if (m_appCode == null)
                {
                    // GetKeyValue returns null for a missing key and an empty string after a
                    // configuration error; both lead into the default rules below.
                    m_appCode = SysConfig.GetKeyValue("appCode");
                }

                //如果配置文件appCode为空，按照默认规则处理。
                if (string.IsNullOrEmpty(m_appCode))
                {
                    m_appCode = "cy";

                    //判斷程式為SmartPOS 或SelfOrder呼叫不同系統
                    string appPathname = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
                    if (appPathname.Contains("SelfOrder"))
                    {
                        m_appCode = "buffet";                        
                    }

                    // This is a separate if, not an else-if, so a name containing both 'SelfOrder'
                    // and 'MakeOut' ends up as 'KDS'.
                    if (appPathname.Contains("MakeOut"))
                    {
                        m_appCode = "KDS";
                    }
                }

                return m_appCode;
            }
        }


        /// <summary>
        /// Only a non-null result is kept. With no appTitle key, the configuration is consulted
        /// again on every read and null is returned.
        /// </summary>
        public static string AppTitle
        {
            get
            {
                if (m_appTitle == null)
                {
                    m_appTitle = SysConfig.GetKeyValue("appTitle");
                }

                return m_appTitle;
            }
        }

        /// <summary>
        /// Raw appSettings value under the evmetor_app_shoperp key, cached under the same null rule
        /// as AppTitle; nothing here parses or checks it.
        /// </summary>
        public static string Connection
        {
            get
            {
                if (m_connection == null)
                {
                    m_connection = SysConfig.GetKeyValue("evmetor_app_shoperp");
                }

                return m_connection;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public static string Version
        {
            // Looks up the file version of the running client's main assembly on every read. The
            // assembly name is chosen from the executable file name and loaded with Assembly.Load.
            // Its AssemblyFileVersionAttribute, if present, replaces m_version.
            get
            {
                try
                {
                    string appAssembly = "Evmetor.Client.WinApps.POS.SmartPosPro";
                    //判斷程式為SmartPOS 或SelfOrder呼叫不同系統
                    string appPathname = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
                    // These are independent ifs evaluated in order, so the last matching name
                    // decides. 'SmartPOSClique' is checked last and overrides the earlier choices.
                    if (appPathname.Contains("SelfOrder"))
                    {
                        appAssembly = "Evmetor.Client.WinApps.POS.SelfOrder";
                    }
                    if (appPathname.Contains("MakeOut"))
                    {
                        appAssembly = "EVMETOR.MakeOut";
                    }
                    if (appPathname.Contains("SmartPOSClique"))
                    {
                        appAssembly = "Evmetor.Client.WinApps.POS.SmartPOSClique";
                    }
                    
                    object[] Info = System.Reflection.Assembly.Load(appAssembly).GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);

                    // An empty attribute array leaves m_version unchanged rather than clearing it.
                    if (Info.Length != 0)
                    {
                        m_version = ((System.Reflection.AssemblyFileVersionAttribute)Info[0]).Version;
                    }
                }
                catch
                {

                }

                return m_version;
            }
        }
        
        /// <summary>
        /// 版本号VersionTime
        /// </summary>
        public static string VersionTime
        {
            get
            {
                try
                {
                    string appAssembly = "Evmetor.Client.WinApps.POS.SmartPosPro";
                    //判斷程式為SmartPOS 或SelfOrder呼叫不同系統
                    string appPathname = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
                    if (appPathname.Contains("SelfOrder"))
                    {
                        appAssembly = "Evmetor.Client.WinApps.POS.SelfOrder";
                    }
                    if (appPathname.Contains("MakeOut"))
                    {
                        appAssembly = "EVMETOR.MakeOut";
                    }
                    if (appPathname.Contains("SmartPOSClique"))
                    {
                        appAssembly = "Evmetor.Client.WinApps.POS.SmartPOSClique";
                    }
                    object[] Info = System.Reflection.Assembly.Load(appAssembly).GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);
                    if (Info.Length != 0)
                    {
                        m_time = ((System.Reflection.AssemblyInformationalVersionAttribute)Info[0]).InformationalVersion;
                    }

                    // Calling Version here performs a second assembly load. An exception before
                    // this line leaves m_versiontime at its previous value, which is empty if no
                    // build has succeeded yet.
                    m_versiontime = Version + "(" + m_time + ")";

                }
                catch
                {

                }

                return m_versiontime;
            }
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        public static string AppTime
        {
            // Returns the informational version alone and stores it in the field shared with
            // VersionTime. Its assembly choice has no 'SmartPOSClique' branch, so for that
            // executable the value comes from the Evmetor.Client.WinApps.POS.SmartPosPro assembly.
            get
            {
                try
                {
                    string appAssembly = "Evmetor.Client.WinApps.POS.SmartPosPro";
                    //判斷程式為SmartPOS 或SelfOrder呼叫不同系統
                    string appPathname = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
                    if (appPathname.Contains("SelfOrder"))
                    {
                        appAssembly = "Evmetor.Client.WinApps.POS.SelfOrder";
                    }
                    if (appPathname.Contains("MakeOut"))
                    {
                        appAssembly = "EVMETOR.MakeOut";
                    }
                    object[] Info = System.Reflection.Assembly.Load(appAssembly).GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);
                    if (Info.Length != 0)
                    {
                        m_time = ((System.Reflection.AssemblyInformationalVersionAttribute)Info[0]).InformationalVersion;
                    }
                }
                catch
                {

                }

                return m_time;
            }
        }

        /// <summary>
        /// Returns the Cache folder beside the executable, creating it on any read where it does
        /// not exist yet, so callers can write into it right away.
        /// </summary>
        public static string CachePath
        {
            get
            {
                string strExePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Cache";
                if (!System.IO.Directory.Exists(strExePath))
                {
                    System.IO.Directory.CreateDirectory(strExePath);
                }
                return strExePath;
            }
        }

        /// <summary>
        /// 推送启用设置
        /// </summary>
        public static PushStatus PushStatus { get; set; }

        /// <summary>
        /// Read from configuration on every access. A blank or whitespace-only setting falls back
        /// to the built-in address. A trailing '/' is then added in either case, so the built-in
        /// value, which lacks one, gains it.
        /// </summary>
        public static string TakeawayCandaoUrl
        {
            get
            {
                string url = SysConfig.GetKeyValue("TakeawayCandaoUrl");
                if (string.IsNullOrWhiteSpace(url))
                {
                    url = "https://openapi.can-dao.com/api";
                }

                if (!url.EndsWith("/"))
                {
                    url += "/"; 
                }

                return url;
            }
        }


        /// <summary>
        /// Read on every access with no caching; a null, empty or whitespace-only setting gives the
        /// built-in text instead.
        /// </summary>
        public static string TakeawayCandaoAccessKey
        {
            get
            {
                string accessKey = SysConfig.GetKeyValue("TakeawayCandaoAccessKey");
                if (string.IsNullOrWhiteSpace(accessKey))
                {
                    accessKey = "YOUR_CANDAO_ACCESS_KEY";
                }
                return accessKey;
            }
        }

        /// <summary>
        /// Same fallback rule as the access key above, under its own setting name.
        /// </summary>
        public static string TakeawayCandaoSecret
        {
            get
            {
                string secret = SysConfig.GetKeyValue("TakeawayCandaoSecret");
                if (string.IsNullOrWhiteSpace(secret))
                {
                    secret = "YOUR_CANDAO_SECRET";
                }
                return secret;
            }
        }


        #endregion

        #region API接口

        /// <summary>
        /// Joins a path onto PlatformWebsiteHostUrl on each read. If this is the property's first
        /// read, it also fills the cache that SHWebsiteHostUrl inspects.
        /// </summary>
        public static string API_TenantBranchDcb
        {
            get
            {
                return PlatformWebsiteHostUrl + @"Tenant/GetTenantBranchDcb";
            }
        }
        public static string API_TenantFunctionRecords
        {
            get
            {
                return PlatformWebsiteHostUrl + @"Tenant/FunctionRecords";
            }
        }


        /// <summary>
        /// Like every API_ property built on WebApiHost, this string is rebuilt on each read, so an
        /// assignment to WebApiHost takes effect for later calls.
        /// </summary>
        public static string API_LOGIN
        {
            get
            {
                return WebApiHost + "api/clientaccount/login";
            }
        }

        public static string API_OFFLOGIN
        {
            get
            {
                return WebApiHost + "api/clientaccount/offlogin";
            }
        }

        public static string API_ADDUSER
        {
            get
            {
                return WebApiHost + "api/clientaccount/adduser";
            }
        }

        public static string API_PROCOTOCOLGETLINK
        {
            get
            {
                return WebApiHost + "api/clientsystem/protocolgetlink";
            }
        }

        public static string API_CLIENTIFNO
        {
            get
            {
                return WebApiHost + "api/clientsystem/clientinfo";
            }
        }

        public static string API_SYSTEMPARM
        {
            get
            {
                return WebApiHost + "api/clientsystem/clientsetting";
            }
        }

        public static string API_GetScalesSet
        {
            get
            {
                return WebApiHost + "api/clientsystem/GetScalesSetting";
            }
        }

        public static string API_PutScalesSet
        {
            get
            {
                return WebApiHost + "api/clientsystem/PutScalesSetting";
            }
        }

        public static string API_LOGOUT
        {
            get
            {
                return WebApiHost + "api/clientsystem/logout";
            }
        }

        public static string API_UPDATEPASS
        {
            get
            {
                return WebApiHost + "api/clientsystem/updatepass";
            }
        }

        public static string API_GETSERVERINFO
        {
            get
            {
                return WebApiHost + "api/clientsystem/GetServerInfo";
            }
        }

        public static string API_OPERBINDGET
        {
            get
            {
                return WebApiHost + "api/clientsystem/OperatorBindGet";
            }
        }

        public static string API_OPERBINDADD
        {
            get
            {
                return WebApiHost + "api/clientsystem/OperatorBindAdd";
            }
        }

        public static string API_OPERBINDDEL
        {
            get
            {
                return WebApiHost + "api/clientsystem/OperatorBindDelete";
            }
        }

        /// <summary>
        /// Full-download endpoints under the clientitem controller. Many have an
        /// API_INCREMENT_DOWN_ twin further down that differs only in using the clientdatadownload
        /// segment.
        /// </summary>
        public static string API_DOWN_BRANCHS
        {
            get
            {
                return WebApiHost + "api/clientitem/GetBranchList";
            }
        }

        public static string API_DOWN_PAYMENTS
        {
            get
            {
                return WebApiHost + "api/clientitem/payments";
            }
        }

        public static string API_DOWN_CATEGORIES
        {
            get
            {
                return WebApiHost + "api/clientitem/categories";
            }
        }

        public static string API_DOWN_ITMES
        {
            get
            {
                return WebApiHost + "api/clientitem/items";
            }
        }

        public static string API_DOWN_MULTCODES
        {
            get
            {
                return WebApiHost + "api/clientitem/itemdetails";
            }
        }

        public static string API_DOWN_MEMBERCATEGORIES
        {
            get
            {
                return WebApiHost + "api/clientmember/membercategories";
            }
        }

        public static string API_DOWN_MEMBERS
        {
            get
            {
                return WebApiHost + "api/clientmember/members";
            }
        }

        public static string API_DOWN_FLAVORS
        {
            get
            {
                return WebApiHost + "api/clientitem/flavors";
            }
        }

        public static string API_DOWN_FLAVORTYPES
        {
            get
            {
                return WebApiHost + "api/clientitem/itemflavorscategory";
            }
        }

        public static string API_DOWN_OPERATORS
        {
            get
            {
                return WebApiHost + "api/clientitem/operators";
            }
        }


        public static string API_DOWN_ITEMFLAVORS
        {
            get
            {
                return WebApiHost + "api/clientitem/itemflavors";
            }
        }

        public static string API_GET_ITEM_INFO
        {
            get
            {
                return WebApiHost + "api/clientitem/itemsale";
            }
        }

        public static string API_DOWN_ITEMINGREDIENTS
        {
            get
            {
                return WebApiHost + "api/clientitem/itemingredients";
            }
        }


        public static string API_DOWN_SUBDS
        {
            get
            {
                return WebApiHost + "api/clientitem/subds";
            }
        }

        public static string API_DOWN_REGIONALDETAILS
        {
            get
            {
                return WebApiHost + "api/clientitem/regionaldetails";
            }
        }

        public static string API_DOWN_ITEMREGIONALS
        {
            get
            {
                return WebApiHost + "api/clientitem/itemregionals";
            }
        }

        public static string API_DOWN_ITEMRECOMMENDS
        {
            get
            {
                return WebApiHost + "api/clientitem/itemrecommends";
            }
        }

        
        public static string API_DOWN_LOGINIMAGES
        {
            get
            {
                return WebApiHost + "api/clientitem/LoginImages";
            }
        }

        public static string API_DOWN_CHRONOGRAPHY
        {
            get
            {
                return WebApiHost + "api/clientitem/GetChronographyConfigs";
            }
        }

        public static string API_DOWN_MARKETSETTINGS
        {
            get
            {
                return WebApiHost + "api/clientitem/GetMarketSettings";
            }
        }

        public static string API_DOWN__TABLEPRINTSCHEMES
        {
            get
            {
                return WebApiHost + "api/clientitem/GetTablePrintSchemes";
            }
        }

        public static string API_DOWN__ITEMPOSITIONS
        {
            get
            {
                return WebApiHost + "api/clientitem/GetItemPositions";
            }
        }

        public static string API_DOWN_FlavorRegionals
        {
            get
            {
                return WebApiHost + "api/clientitem/GetFlavorRegionals";
            }
        }

        public static string API_DOWN_INVOICESETDOWNS
        {
            get
            {
                return WebApiHost + "api/clientitem/GetInvoiceSets";
            }
        }

        public static string API_DOWN_DeleteSaleItems
        {
            get
            {
                return WebApiHost + "api/clientitem/GetDeleteSaleItems";
            }
        }

        public static string API_DOWN_GetMemberStoredTicketItems
        {
            get 
            {
                return WebApiHost + "api/clientitem/GetMemberStoredTicketItems";
            }
        }

        public static string API_DOWN_GetMemberPackItems
        {
            get
            {
                return WebApiHost + "api/clientitem/GetMemberPackItems";
            }
        }

        public static string API_DOWN_GETTICKETSETLIST
        {
            get
            {
                return WebApiHost + "api/clientitem/GetTicketSetList";
            }
        }

        public static string API_DOWN_GETGETORDERCHANNELS
        {
            get
            {
                return WebApiHost + "api/clientitem/getorderchannels";
            }
        }

        public static string API_DOWN_ITEMSALETIME
        {
            get 
            {
                return WebApiHost + "api/clientitem/itemsaletimes";
            }
        }

        public static string API_DOWN_KITCHENPRINTSCHEMES
        {
            get 
            {
                return WebApiHost + "api/clientitem/kitchenprintschemes";
            }
        }

        public static string API_DOWN_ITEMPACKAGEGROUP
        {
            get
            {
                return WebApiHost + "api/clientitem/itempackagegroups";
            }
        }

        public static string API_CASHIER_GRANT
        {
            get
            {
                return WebApiHost + "api/clientsystem/cashiergrant";
            }
        }

        /// <summary>
        /// Member endpoints under clientmember. The MobPosMember ones that follow use a different
        /// controller segment on the same base.
        /// </summary>
        public static string API_GET_MEMBER
        {
            get
            {
                return WebApiHost + "api/clientmember/memberget";
            }
        }

        public static string API_GET_MEMBERLIST
        {
            get
            {
                return WebApiHost + "api/clientmember/membergetlistnew";
            }
        }


        public static string API_GET_MEMBER_DISHFAVTIKETS
        {
            get
            {
                return WebApiHost + "api/MobPosMember/GetDishFavTikets";
            }
        }


        public static string API_GET_MEMBER_TICKETLIST
        {
            get
            {
                return WebApiHost + "api/MobPosMember/GetTicketList";
            }
        }


        public static string API_GET_MEMBER_TICKETS
        {
            get
            {
                return WebApiHost + "api/MobPosMember/GetTikets";
            }
        }


        public static string API_GET_MEMBER_SCOREDETAIL
        {
            get
            {
                return WebApiHost + "api/MobPosMember/GetPointList";
            }
        }


        public static string API_GET_MEMBER_SAVINGDETAIL
        {
            get
            {
                return WebApiHost + "api/MobPosMember/GetAmountList";
            }
        }

        public static string API_QUEUE_INSERT
        {
            get
            {
                return WebApiHost + "api/Queue/InsertQueue";
            }
        }

        public static string API_QUEUE_UPDATE
        {
            get
            {
                return WebApiHost + "api/Queue/UpdateQueue";
            }
        }

        public static string API_MEMBER_UPDATE
        {
            get
            {
                return WebApiHost + "api/clientmember/memberupdate";
            }
        }
        public static string API_MEMBER_REMAINAMOUNT_GET
        {
            get
            {
                return WebApiHost + "api/clientmember/getmemberremainamount";
            }
        }

        public static string API_MEMBER_EXISTSAVE
        {
            get
            {
                return WebApiHost + "api/clientmember/memberexistsave";
            }
        }

        public static string API_MEMBER_PASSWORD_UPDATE
        {
            get
            {
                return WebApiHost + "api/clientmember/memberpasswordupdate";
            }
        }

        public static string API_MEMBER_SAVINGPAY_CHECK
        {
            get
            {
                return WebApiHost + "api/clientmember/membersavingpaycheck";
            }
        }

        public static string API_MEMBER_SAVING
        {
            get
            {
                return WebApiHost + "api/clientmember/newmembersaving";
            }
        }

        public static string API_MEMBER_DEPOSITONLY
        {
            get
            {
                return WebApiHost + "api/clientmember/memberdepositonly";
            }
        }

        public static string API_MEMBER_STOREDTICKET
        {
            get
            {
                return WebApiHost + "api/clientmember/memberstoredticket";
            }
        }

        public static string API_MEMBER_SAVINGDETAIL
        {
            get
            {
                return WebApiHost + "api/clientmember/membersavingdetail";
            }
        }

        public static string API_MEMBER_ONLINESAVINGDETAIL
        {
            get 
            {
                return WebApiHost + "api/clientmember/onlinesavingdetail";
            }
        }

        public static string API_MEMBER_SAVINGLIST
        {
            get
            {
                return WebApiHost + "api/clientmember/newmembersavinglist";
            }
        }

        public static string API_MEMBER_SAVING_VERIFY
        {
            get
            {
                return WebApiHost + "api/clientmember/membersavingverify";
            }
        }

        public static string API_MEMBER_CHANGECARDNO
        {
            get
            {
                return WebApiHost + "api/clientmember/ChangeCardNo";
            }
        }

        public static string API_MEMBER_NEWCHANGECARDNO
        {
            get
            {
                return WebApiHost + "api/clientmember/NewChangeCardNo";
            }
        }

        /// <summary>
        /// 更新会员消费统计次数接口
        /// </summary>
        public static string API_MEMBER_UPDATAMEMBERSTATIC
        {
            get { return WebApiHost + "api/clientmember/UpdataMemberStatic"; }
        }

        public static string API_MEMBER_MEMBERCONSUME
        {
            get
            {
                return WebApiHost + "api/clientmember/MemberConsume";
            }
        }
        
        public static string API_GET_MEMBER_COUPONS
        {
            get
            {
                return WebApiHost + "api/clientmember/getmembercoupons";
            }
        }

        /// <summary>
        /// 20210202添加获取会员券状态
        /// </summary>
        public static string API_GET_MEMBER_COUPONS_STATUS
        {
            get 
            {
                return WebApiHost + "api/clientmember/getmembercouponstatus";
            }
        }

        public static string API_MEMBER_GETMEMBERSAVINGLIST
        {
            get 
            {
                return WebApiHost + "api/clientmember/getmembersavinglist";
            }
        }
                                                                                                  
        /// <summary>
        /// 获取会员优惠券统计信息
        /// </summary>
        public static string API_GET_MEMBER_COUPONS_INCOMEAMOUNT
        {
            get
            {
                return WebApiHost + "api/clientmember/GetMemberCouponIncomeAmount";
            }
        }

        public static string API_GET_SALESMAN
        {
            get
            {
                return WebApiHost + "api/clientbill/salesmanquery";
            }
        }

        public static string API_CASHIERREPORT
        {
            get
            {
                return WebApiHost + "api/clientsystem/cashierreport";
            }
        }

        public static string API_CHECKANDGETPRICE
        {
            get
            {
                return WebApiHost + "api/clientbill/checkgetprice";
            }
        }

        public static string API_COMMITBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/commit";
            }
        }

        /// <summary>
        ///  POS挂单结单API接口
        /// </summary>
        public static string API_SAVCOMMITBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/SavCommit";
            }
        }

        /// <summary>
        /// 消费扣费接口
        /// </summary>
        public static string API_MemberPayCheck
        {
            get
            {
                return WebApiHost + "api/clientbill/MemberPayCheck";
            }
        }

        public static string API_SAVTEMPORARYCOMMITBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/SavTemporaryCommit";
            }
        }

        public static string API_RefundTemporaryCommit
        {
            get
            {
                return WebApiHost + "api/clientbill/RefundTemporaryCommit";
            }
        }
        
        
        public static string API_PartRefundTemporaryCommit
        {
            get
            {
                return WebApiHost + "api/clientbill/PartRefundTemporaryCommit";
            }
        }

        public static string API_OFFCOMMITBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/offcommit ";
            }
        }

        public static string API_COMMITTRANSFERITEM
        {
            get
            {
                return WebApiHost + "api/clientbill/committransferitem";
            }
        }

        public static string API_COMMITTRANSFERDESK
        {
            get
            {
                return WebApiHost + "api/clientbill/committransferdesk";
            }
        }

        public static string API_OFFCOMMITPROSALEFLOW
        {
            get
            {
                return WebApiHost + "api/clientbill/salepromotioncommit";
            }
        }
        
        public static string API_OFFVERIFYBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/NewOffVerify";
            }
        }

        public static string API_CHECKWRITEOFFBILL
        {
            get 
            {
                return WebApiHost + "api/clientbill/checkwriteoffBill";
            }
        }

        public static string API_QUERYBYBILLNO
        {
            get
            {
                return WebApiHost + "api/clientbill/getbillbyno";
            }
        }

        public static string API_QUERYMOBILEBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/billmobilequery";
            }
        }

        public static string API_SELECTMOBILEBILLS
        {
            get
            {
                return WebApiHost + "api/clientbill/selectmobilebills";
            }
        }

        public static string API_CANCELMOBILEBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/BillUpdateMorder";
            }
        }

        public static string API_RETURNQUERYBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/returnquery";
            }
        }

        public static string API_DELETEBILL
        {
            get
            {
                return WebApiHost + "api/clientbill/Delete"; 
            }
        }

        public static string API_MOBILEBILLUPDATEORDER
        {
            get
            {
                return WebApiHost + "api/clientbill/mobilebillupdateorder";
            }
        }

        public static string API_MOBILEBILLADDITEMS
        {
            get
            {
                return WebApiHost + "api/clientbill/mobilebilladditems";
            }
        }

        public static string API_MOBILEBILLUPDATEITEM
        {
            get
            {
                return WebApiHost + "api/clientbill/mobilebillupdateitem";
            }
        }

        public static string API_STOCKQUERY
        {
            get
            {
                return WebApiHost + "api/clientitems/stockqty";
            }
        }



        public static string API_COMMITRETURNITEMLOG
        {
            get
            {
                return WebApiHost + "api/clientlog/commitreturnitemlog";
            }
        }

        public static string API_BillPrinters
        {
            get
            {
                return WebApiHost + "api/clientsystem/billprinters";
            }
        }

        public static string API_POSDISPLAIES
        {
            get
            {
                return WebApiHost + "api/clientsystem/posdisplaies";
            }
        }

        public static string API_HUIQUERYMAPPED
        {
            get
            {
                return WebApiHost + "api/clientdpreceive/querymappingstatus";
            }
        }

        public static string API_TESTCONNECTION
        {
            get
            {
                return WebApiHost + "api/clientsystem/testconnection";
            }
        }

        public static string API_STOPSALEITEM
        {
            get
            {
                return WebApiHost + "api/clientitem/stopsaleitem";
            }
        }

        public static string API_RESETITEMEXCEPTSALEQTY
        {
            get
            {
                return WebApiHost + "api/clientitem/resetitemexceptsaleqty";
            }
        }

        public static string API_ESTIMATECLEARITEM
        {
            get
            {
                return WebApiHost + "api/clientitem/estimateclearitem";
            }
        }
        public static string API_ESTIMATECLEARITEMFORQTY
        {
            get
            {
                return WebApiHost + "api/clientitem/estimateclearitemforqty";
            }
        }
        public static string API_CANCELCLEARITEM
        {
            get
            {
                return WebApiHost + "api/clientitem/cancelclearitem";
            }
        }

        public static string API_QUERYBILLMASTERS
        {
            get
            {
                return WebApiHost + "api/clientbill/querybillmasters";
            }
        }

        public static string API_ADJUSTMEMBERSCORE
        {
            get
            {
                return WebApiHost + "api/clientmember/adjustmemberScore";
            }
        }

        public static string API_REJECTMOBILEORDER
        {
            get
            {
                return WebApiHost + "api/clientbill/rejectmobileorder";
            }
        }
        
        public static string API_PROMOTIONITEMS
        {
            get
            {
                return WebApiHost + "api/clientitem/promotionitems";
            }
        }

        public static string API_DISCOUNTSCHEMEDETAILS
        {
            get
            {
                return WebApiHost + "api/clientitem/GetDiscountSchemeDetails";
            }
        }

        public static string API_TABLES
        {
            get
            {
                return WebApiHost + "api/clientitem/tables";
            }
        }

        public static string API_TABLEAREAS
        {
            get
            {
                return WebApiHost + "api/clientitem/tableareas";
            }
        }

        public static string API_QUEUETYPES
        {
            get
            {
                return WebApiHost + "api/clientitem/queuetypes";
            }
        }

        public static string API_ITEMSPECS
        {
            get
            {
                return WebApiHost + "api/clientitem/newitemspecs";
            }
        }

        public static string API_PREMIUMITEMS
        {
            get
            {
                return WebApiHost + "api/clientitem/premiumitems";
            }
        }

        public static string API_INGREDIENTCATEGORIES
        {
            get
            {
                return WebApiHost + "api/clientitem/ingredientcategies";
            }
        }

        public static string API_INGREDIENTS
        {
            get
            {
                return WebApiHost + "api/clientitem/ingredients";
            }
        }


        public static string API_CLIENTBILL_COMMITTRANSFERSHIFT
        {
            get
            {
                return WebApiHost + "api/clientbill/committransfershift ";
            }
        }

        public static string API_CLIENTBILL_VERIFYTRANSFERSHIFT
        {
            get
            {
                return WebApiHost + "api/clientbill/verifytransfershift ";
            }
        }
        public static string API_CLIENTBILL_COMMITPOSCLIENT
        {
            get
            {
                return WebApiHost + "api/clientbill/commitPosClients ";
            }
        }

        public static string API_CLIENTBILL_COMMITORDERRESETTLEMENT
        {
            get
            {
                return WebApiHost + "api/clientbill/commitorderresettlement ";
            }
        }
        

        public static string API_CLIENTMEITUAN_ORDERS
        {
            get
            {
                return WebApiHost + "api/clientmeituan/orders";
            }
        }

        public static string API_CLIENTMEITUAN_SELECTORDERS
        {
            get
            {
                return WebApiHost + "api/clientmeituan/selectorders";
            }
        }

        public static string API_CLIENTMEITUAN_GETWAITCONFIRMORDERS
        {
            get
            {
                return WebApiHost + "api/clientmeituan/getwaitconfirmorders";
            }
        }

        public static string API_CLIENTMEITUAN_ORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/order";
            }
        }

        public static string API_CLIENTMEITUAN_CONFIRMORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/confirmorder";
            }
        }

        public static string API_CLIENTMEITUAN_CANCELORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/cancelorder";
            }
        }

        public static string API_CLIENTMEITUAN_DELIVERINGORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/deliveringorder";
            }
        }

        public static string API_CLIENTMEITUAN_DELIVEREDORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/deliveredorder";
            }
        }

        public static string API_CLIENTMEITUAN_DISPATCHSHIP
        {
            get
            {
                return WebApiHost + "api/clientmeituan/dispatchship";
            }
        }

        public static string API_CLIENTMEITUAN_CANCELDISPATCH
        {
            get
            {
                return WebApiHost + "api/clientmeituan/canceldispatch";
            }
        }

        public static string API_CLIENTMEITUAN_QUERYZBSHIPPINGFEE
        {
            get
            {
                return WebApiHost + "api/clientmeituan/queryzbshippingfee";
            }
        }

        public static string API_CLIENTMEITUAN_PREPAREZBDISPATCH
        {
            get
            {
                return WebApiHost + "api/clientmeituan/preparezbdispatch";
            }
        }

        public static string API_CLIENTMEITUAN_UPDATEZBDISPATCHTIP
        {
            get
            {
                return WebApiHost + "api/clientmeituan/updatezbdispatchtip";
            }
        }

        public static string API_CLIENTMEITUAN_CONFIRMZBDISPATCH
        {
            get
            {
                return WebApiHost + "api/clientmeituan/confirmzbdispatch";
            }
        }

        public static string API_CLIENTMEITUAN_ARGEEREFUND
        {
            get
            {
                return WebApiHost + "api/clientmeituan/argeerefund";
            }
        }

        public static string API_CLIENTMEITUAN_REJECTREFUND
        {
            get
            {
                return WebApiHost + "api/clientmeituan/rejectrefund";
            }
        }

        public static string API_CLIENTMEITUAN_GETPOIINFO
        {
            get
            {
                return WebApiHost + "api/clientmeituan/getpoiinfo";
            }
        }

        public static string API_CLIENTMEITUAN_POIUPATESTATUS
        {
            get
            {
                return WebApiHost + "api/clientmeituan/poiupatestatus";
            }
        }

        public static string API_CLIENTMEITUAN_POIUPDATEOPENTIME
        {
            get
            {
                return WebApiHost + "api/clientmeituan/poiupdateopentime";
            }
        }

        public static string API_CLIENTMEITUAN_POIUPDATEATUOCONFIRM
        {
            get
            {
                return WebApiHost + "api/clientmeituan/poiupdateatuoconfirm";
            }
        }



        /// <summary>
        /// The first properties of this group use their own controller path, not the one used by
        /// the preceding group.
        /// </summary>
        public static string API_CLIENTCANDAOMEITUAN_ORDERS
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/GetOrderList";
            }
        }
        public static string API_CLIENTCANDAOMEITUAN_ORDER
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/GetOrderDetail";
            }
        }
        public static string API_CLIENTCANDAOMEITUAN_BALANCEOFFLINE
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/GetMemberBalanceOffline";
            }
        }
        /// <summary>
        /// POS点击离线后线上核销
        /// </summary>
        public static string API_CLIENTCANDAOMEITUAN_MEITUANTICKETVERIFICATION
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/MeituanTicketVerification";
            }
        }
        /// <summary>
        /// 线下核销通知
        /// </summary>
        public static string API_SX_SxTakeawayTicketPrepare
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeawayTicketPrepare";
            }
        }
        /// <summary>
        /// 发起线上核销
        /// </summary>
        public static string API_SX_SxTakeawayTicketConsume
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeawayTicketConsume";
            }
        }
        /// <summary>
        /// 取消核销
        /// </summary>
        public static string API_SX_SxTakeawayTicketCancelConsume
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeawayTicketCancelConsume";
            }
        }
        public static string API_GetSxInvoice
        {
            get
            {
                return WebApiHost + "api/clientsystem/GetSxInvoice";
            }
        }



        public static string API_CLIENTCANDAOMEITUAN_STORECOUPONHISTORY
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/GetStoreCouponHistory";
            }
        }
        public static string API_CLIENTCANDAOMEITUAN_UPDATEORDERSTATUS
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/UpdateOrderStatusApi";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_UPDATEREFUNDSTATUS
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/UpdateRefundStatusApi";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_UPDATEDELIVERYSTATUS
        {
            get
            {
                return WebApiHost + "api/CandaoMeituanClient/UpdateDeliveryStatusApi";
            }
        }

        /// <summary>
        /// From here to the end of the group, the properties reuse the controller paths of the
        /// preceding group, so each returns the same address as the like-named property there.
        /// </summary>
        public static string API_CLIENTCANDAOMEITUAN_CONFIRMORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/confirmorder";
            }
        }


        public static string API_CLIENTCANDAOMEITUAN_CANCELORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/cancelorder";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_DELIVERINGORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/deliveringorder";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_DELIVEREDORDER
        {
            get
            {
                return WebApiHost + "api/clientmeituan/deliveredorder";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_DISPATCHSHIP
        {
            get
            {
                return WebApiHost + "api/clientmeituan/dispatchship";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_CANCELDISPATCH
        {
            get
            {
                return WebApiHost + "api/clientmeituan/canceldispatch";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_QUERYZBSHIPPINGFEE
        {
            get
            {
                return WebApiHost + "api/clientmeituan/queryzbshippingfee";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_PREPAREZBDISPATCH
        {
            get
            {
                return WebApiHost + "api/clientmeituan/preparezbdispatch";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_UPDATEZBDISPATCHTIP
        {
            get
            {
                return WebApiHost + "api/clientmeituan/updatezbdispatchtip";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_CONFIRMZBDISPATCH
        {
            get
            {
                return WebApiHost + "api/clientmeituan/confirmzbdispatch";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_ARGEEREFUND
        {
            get
            {
                return WebApiHost + "api/clientmeituan/argeerefund";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_REJECTREFUND
        {
            get
            {
                return WebApiHost + "api/clientmeituan/rejectrefund";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_GETPOIINFO
        {
            get
            {
                return WebApiHost + "api/clientmeituan/getpoiinfo";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_POIUPATESTATUS
        {
            get
            {
                return WebApiHost + "api/clientmeituan/poiupatestatus";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_POIUPDATEOPENTIME
        {
            get
            {
                return WebApiHost + "api/clientmeituan/poiupdateopentime";
            }
        }

        public static string API_CLIENTCANDAOMEITUAN_POIUPDATEATUOCONFIRM
        {
            get
            {
                return WebApiHost + "api/clientmeituan/poiupdateatuoconfirm";
            }
        }

        public static string API_COMMITWMBILL
        {
            get
            {
                return WebApiHost + "api/clientWwm/commit";
            }
        }

        public static string API_GETWMBILL
        {
            get
            {
                return WebApiHost + "api/clientWwm/getbills";
            }
        }

        public static string API_UPDATESTATE
        {
            get
            {
                return WebApiHost + "api/clientWwm/updatestate";
            }
        }

        public static string API_ORDERMSGSEND
        {
            get
            {
                return WebApiHost + "api/clientWwm/ordermsgsend";
            }
        }

        public static string API_GETDUBS
        {
            get
            {
                return WebApiHost + "api/ClientSubscribe/GetSubscribes";
            }
        }

        public static string API_GETSUBCOUNT
        {
            get
            {
                return WebApiHost + "api/ClientSubscribe/GetSubscribesCount";
            }
        }

        public static string API_UPDATESUBSTATUS
        {
            get
            {
                return WebApiHost + "api/ClientSubscribe/UpdateSubscribeStatus";
            }
        }

        public static string API_TENANTKF
        {
            get
            {
                return WebApiHost + "api/clientsystem/tenantkf";
            }
        }

        /// <summary>
        /// 校验微传tokenid
        /// </summary>
        public static string API_ANONYMOUS_CHECK_USER_INFO
        {
            get
            {
                return WebApiHost + "api/clientsystem/anonymouscheckuserInfo";
            }
        }


        /// <summary>
        /// 金额核对
        /// </summary>
        public static string API_MONEYCHECK
        {
            get
            {
                return WebApiHost + "api/clientsystem/Moneycheck";
            }
        }

        /// <summary>
        /// 获取日结单中的储值统计数据
        /// </summary>
        public static string API_OnlineSavingStatistics
        {
            get
            {
                return WebApiHost + "api/clientsystem/GetOnlineSavingStatisticsNew";
            }
        }

        public static string API_GetOnlineSavingStatisticsForOperId
        {
            get
            {
                return WebApiHost + "api/clientsystem/GetOnlineSavingStatisticsForOperId";

            }
        }

        /// <summary>
        /// 更新palemobile单头verptype
        /// </summary>
        public static string API_UPDATEMORDER
        {
            get
            {
                return WebApiHost + "api/clientbill/updatemorder";
            }
        }

        /// <summary>
        /// 抖音获取30天前的单据服务地址
        /// </summary>
        public static string IPMS_GetIPMSBingSouces
        {
            get
            {
                return WebApiHost + "api/IPMSBingSouce/GetIPMSBingSouces";
            }
        }

        public static string API_GETSUGGESTURL
        {
            get 
            {
                return WebApiHost + "api/ClientSuggest/GetSuggestUrl";
            }
        }

        /// <summary>
        /// 提交客户端Log
        /// </summary>
        public static string API_CommitClientLogs
        {
            get
            {
                return WebApiHost + "api/ClientLog/CommitClientLogs";
            }
        }

        /// <summary>
        /// 验证客户端的Log是否可以提交
        /// </summary>
        public static string API_CheckClientLogs
        {
            get
            {
                return WebApiHost + "api/ClientLog/CheckClientLogs";
            }
        }

        /// <summary>
        /// 上传出品打印的状态
        /// </summary>
        public static string API_CLIENTDESK_UPLOADSTATE
        {
            get
            {
                return WebApiHost + "api/clientdesk/uploadstate";
            }
        }

        public static string API_UPDATEKITPRINTSCHEMES
        {
            get
            {
                return WebApiHost + "api/clientsystem/updatekitprintschemes";
            }
        }

        
        /// <summary>
        /// Incremental-download variants. Each mirrors the API_DOWN_ member with the same suffix,
        /// with clientdatadownload in place of clientitem.
        /// </summary>
        public static string API_INCREMENT_DOWN_BRANCHS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetBranchList";
            }
        }

        public static string API_INCREMENT_DOWN_PAYMENTS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/payments";
            }
        }

        public static string API_INCREMENT_DOWN_CATEGORIES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/categories";
            }
        }

        public static string API_INCREMENT_DOWN_ITMES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/items";
            }
        }

        public static string API_INCREMENT_DOWN_MULTCODES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemdetails";
            }
        }

        public static string API_INCREMENT_DOWN_OPERATORS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/operators";
            }
        }

        public static string API_INCREMENT_DOWN_FLAVORS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/flavors";
            }
        }

        public static string API_INCREMENT_DOWN_FLAVORTYPES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemflavorscategory";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMFLAVORS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemflavors";
            }
        }


        public static string API_INCREMENT_DOWN_PROMOTIONITEMS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/promotionitems";
            }
        }

        public static string API_INCREMENT_DOWN_DISCOUNTSCHEMEDETAILS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetDiscountSchemeDetails";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMSPECS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/newitemspecs";
            }
        }

        public static string API_INCREMENT_DOWN_TABLES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/tables";
            }
        }

        public static string API_INCREMENT_DOWN_TABLEAREAS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/tableareas";
            }
        }

        public static string API_INCREMENT_DOWN_QUEUETYPES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/queuetypes";
            }
        }

        public static string API_INCREMENT_DOWN_PREMIUMITEMS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/premiumitems";
            }
        }

        public static string API_INCREMENT_DOWN_INGREDIENTCATEGORIES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/ingredientcategies";
            }
        }

        public static string API_INCREMENT_DOWN_INGREDIENTS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/ingredients";
            }
        }

        public static string API_INCREMENT_DOWN_TAKEAWAYITEMS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/takeawayitems";
            }
        }

        public static string API_INCREMENT_DOWN_SAVINGGIFTSHEETS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/SavingGiftItems";
            }
        }
        public static string API_INCREMENT_DOWN_SMALLSAVINGSHEETS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/SmallSavingItems";
            }
        }
        public static string API_INCREMENT_DOWN_SELLOFFITEMS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/SellOffItems";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMSALETIME
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemsaletimes";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMPACKAGEGROUP
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itempackagegroups";
            }
        }

        public static string API_INCREMENT_DOWN_KITCHENPRINTSCHEMES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/kitchenprintschemes";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMINGREDIENTS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemingredients";
            }
        }

        public static string API_INCREMENT_DOWN_SUBDS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/subds";
            }
        }

        public static string API_INCREMENT_DOWN_REGIONALDETAILS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/regionaldetails";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMREGIONALS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemregionals";
            }
        }

        public static string API_INCREMENT_DOWN_ITEMRECOMMENDS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/itemrecommends";
            }
        }

        
        public static string API_INCREMENT_DOWN_LOGINIMAGES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/LoginImages";
            }
        }

        public static string API_INCREMENT_DOWN_CHRONOGRAPHY
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetChronographyConfigs";
            }
        }
        public static string API_INCREMENT_DOWN_MARKETSETTINGS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetMarketSettings";
            }
        }
        public static string API_INCREMENT_DOWN_TABLEPRINTSCHEMES
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetTablePrintSchemes";
            }
        }
        public static string API_INCREMENT_DOWN_ITEMPOSITIONS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetItemPositions";
            }
        }
        /// <summary>
        /// An exception to the mirroring rule: this ends in GetInvoiceSetDowns, while
        /// API_DOWN_INVOICESETDOWNS ends in GetInvoiceSets.
        /// </summary>
        public static string API_INCREMENT_DOWN_INVOICESETDOWNS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetInvoiceSetDowns";
            }
        }
        public static string API_INCREMENT_DOWN_FlavorRegionals
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetFlavorRegionals";
            }
        }

        public static string API_INCREMENT_DOWN_ALLOWANCESHEETS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetAllowanceItems";
            }
        }
        public static string API_INCREMENT_DOWN_DeleteSaleItems
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetDeleteSaleItems";
            }
        }

        public static string API_INCREMENT_DOWN_GetMemberStoredTicketItems
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetMemberStoredTicketItems";
            }
        }

        public static string API_INCREMENT_DOWN_GetMemberPackItems
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetMemberPackItems";
            }
        }

        public static string API_INCREMENT_DOWN_GETTICKETSETLIST
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/GetTicketSetList";
            }
        }

        public static string API_INCREMENT_DOWN_GETGETORDERCHANNELS
        {
            get
            {
                return WebApiHost + "api/clientdatadownload/getorderchannels";
            }
        }

        public static string API_UPDATEBARSCALE
        {
            get
            {
                return WebApiHost + "api/clientsystem/updatebarscale";
            }
        }

        public static string API_GetClientLogDateTime
        {
            get
            {
                return WebApiHost + "api/ClientLog/GetClientLogDateTime";
            }
        }

        public static string API_CommitSpecOperLogs
        {
            get
            {
                return WebApiHost + "api/ClientLog/CommitSpecOperLogs";
            }
        }

        public static string API_GETSCANORDERMSG
        {
            get
            {
                return WebApiHost + "api/clientbill/getscanordermsg";
            }
        }

        public static string API_GETWKBORDERMSG
        {
            get
            {
                return WebApiHost + "api/clientbill/getwkbordermsg";
            }
        }

        /// <summary>
        /// Unlike the API_ properties around it, this does not use WebApiHost. The ?? fallback
        /// applies only to a null result, which is what a missing key produces, and the value is
        /// used without slash handling.
        /// </summary>
        public static string API_DisplayerCheck
        {
            get
            { 
                // The appSettings key DisplayerCheckUrl overrides the built-in address.
                return GetKeyValue("DisplayerCheckUrl") ?? "http://displayer.vendor.example:8168/Query/Check"; 
            }                      
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public static string AssemblyProduct
        {
            // Product attribute of the Evmetor.Client.WinApps.POS.SmartPosPro assembly, whichever
            // executable is running. An empty string comes back when that assembly cannot be
            // loaded or has no AssemblyProductAttribute. Nothing is cached.
            get
            {
                try
                {
                    string appAssembly = "Evmetor.Client.WinApps.POS.SmartPosPro";
                    object[] Info = System.Reflection.Assembly.Load(appAssembly).GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                    if (Info.Length == 0)
                    {
                        return "";
                    }
                    return ((System.Reflection.AssemblyProductAttribute)Info[0]).Product;
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 微信消息通知 等待接入点餐微信accesstoken
        /// </summary>
        public static string API_SENDWECHATMESSAGE
        {
            get
            {
                return WebApiHost + "api/clientsystem/SendWeChatMessage";
            }
        }

        /// <summary>
        /// 微信模版消息通知
        /// </summary>
        public static string API_SENDWECHATMSG
        {
            get
            {
                return WebApiHost + "api/clientsystem/SendWeChatMsg";
            }
        }

        /// <summary>
        /// 微信模版消息通知
        /// </summary>
        public static string API_SENDWECHATCategoryMSG
        {
            get
            {
                return WebApiHost + "api/clientsystem/SendWeChatCategoryMsg";
            }
        }

        /// <summary>
        /// 微信小未点餐订阅消息通知
        /// </summary>
        public static string API_SENDWKBSUBMSG
        {
            get
            {
                return WebApiHost + "api/clientsystem/WkbSendSubscribe";
            }
        }

        /// <summary>
        /// 短消息通知
        /// </summary>
        public static string API_SENDSMS
        {
            get
            {
                return WebApiHost + "api/clientsystem/SendSms";
            }
        }

        /// <summary>
        /// 模板
        /// </summary>
        public static string API_SENDSMSFORTEMPLATE
        {
            get
            {
                return WebApiHost + "api/clientsystem/SendSmsForTemplate";
            }
        }
        /// <summary>
        /// 是否下载微信码
        /// </summary>
        public static string API_DOWNLOADWXCODE
        {
            get
            {
                return WebApiHost + "api/clientsystem/downloadWxCode";
            }
        }

        public static string API_CLIENTTAKEAWAY_ORDER
        {
            get
            {
                return WebApiHost + "api/ClientTakeawayOrder/GetOrderList";
            }
        }

        /// <summary>
        /// 会员错误返还
        /// </summary>
        public static string API_MEMBER_ERRORBILLRETURN
        {
            get
            {
                return WebApiHost + "api/clientmember/errorbillreturn";
            }
        }

        /// <summary>
        /// 计算会员积分要换取的金额
        /// </summary>
        public static string API_MEMBER_COMPUTEMEMBERPOINT
        {
            get
            {
                return WebApiHost + "api/clientmember/computememberpoint";
            }
        }

        public static string API_WriteOffTikTokTicket
        {
            get
            {
                return WebApiHost+ "api/clientmember/WriteOffTikTokTicket";
            }
        }

        public static string API_TikTokCashTicketList
        {
            get
            {
                return WebApiHost+ "api/clientmember/TikTokCashTicketList";
            }
        }

        public static string API_WriteOffTikTokCashTicket
        {
            get
            {
                return WebApiHost+ "api/clientmember/WriteOffTikTokCashTicket";
            }
        }
        public static string API_CancleWriteOffTikTokTicket
        {
            get
            {
                return WebApiHost + "api/clientmember/CancleWriteOffTikTokTicket";
            }
        }

        /// <summary>
        /// POS 系统功能点击统计
        /// </summary>
        public static string API_UploadPosFuncClickStatistics
        {
            get
            {
                return WebApiHost + "api/clientaccount/UploadPosFuncClickStatistics";
            }
        }

        public static string API_SX_RETURNBILL
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeAwayOrderCancel";
            }
        }

        public static string API_SX_REFUND
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeAwayOrderRejectreFund";
            }
        }

        public static string API_SX_AGREEREFUND
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeAwayOrderAgreereFund";
            }
        }

        public static string API_SX_SXTAKEAWAY
        {
            get
            {
                return WebApiHost+ "api/AbnormalOrder/SxTakeawayWriteAbnormalOrder";
            }
        }

        public static string API_SX_GETSXTAKEAWAY
        {
            get
            {
                return WebApiHost + "api/AbnormalOrder/GetSxTakeawayAbnormalOrder";
            }
        }

        public static string API_SX_TakeAwayUpdatePushStatus
        {
            get
            {
                return WebApiHost + "api/Order/SxTakeAwayUpdatePushStatus";
            }
        }

        public static string API_SX_DiningOut
        {
            get
            {
                return WebApiHost + "api/poi/SxTakeAwayOrderDiningOut";
            }
        }

        #endregion

        #region 获取值

        /// <summary>
        /// 获取配置文件中key的值
        /// </summary>
        /// <param name="_key">键值</param>
        public static string GetKeyValue(string _key)
        {
        	// Single appSettings reader used throughout. A missing key gives null from the
        	// collection. A failure reading the configuration is logged at error level and turned
        	// into an empty string, so callers see null and empty as the two unset cases.
        	try 
	        {
                return ConfigurationManager.AppSettings[_key];
	        }
	        catch (Exception ex)
	        {
                string str_error = string.Format("获取[{0}]配置异常：{1}", _key, ex.Message);
                GLog.Instance.WriteLog(str_error, GLogEnum.Error);
	        }



            // Reached only after an exception; a missing key returns null from the try block
            // instead.
            return "";
        }


        /// <summary>
        /// There is no instance state: the constructor does nothing, and all behavior is reached
        /// through static members.
        /// </summary>
        public SysConfig()
		{            
        
        }

        #endregion

        #region 功能页面
        /// <summary>
        /// 弹框带参数扫码url:增加品牌号，门店号。
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
		public static string SetScanCodeUrl(string url)
        {   
            // Appends the logged-in tenant and branch ids, read at call time, as the evmetor_mno
            // and evmetor_sno query parameters. For url 'base/page', tenant 'T1' and branch 'B2',
            // the result is 'base/page?evmetor_mno=T1&evmetor_sno=B2'. A '?' is always added, so
            // the url is expected to carry no query string of its own.
            return string.Format("{0}?evmetor_mno={1}&evmetor_sno={2}", url, SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
        }

        public static string API_UPDATEREFUNDNOTES
        {
            get
            {
                return WebApiHost + "api/clientsystem/updaterefundnotes";
            }
        }

        public static string API_GETREFUNDNOTES
        {
            get
            {
                return WebApiHost + "api/clientsystem/getrefundnotes";
            }
        }

        public static string API_SAVEREFUNDNOTE
        {
            get
            {
                return WebApiHost + "api/clientsystem/SaveRefundNote";
            }
        }

        public static string API_SaveSettings
        {
            get
            {
                return WebApiHost + "api/clientaccount/SaveSettings";
            }
        }

        /// <summary>
        /// Read on every access. Only a null result, meaning a missing key, falls back to the
        /// built-in host. A trailing '/' is then ensured so that URL_CREATEQRCODE can append its
        /// path directly.
        /// </summary>
        public static string Wct3ApiHost_QRCODE
        {
            get
            {
                string qrcodeHost = SysConfig.GetKeyValue("Wct3UrlQrCode");
                if (qrcodeHost == null)
                {
                    qrcodeHost = "http://user.vendor.example/";
                }

                if (!qrcodeHost.EndsWith("/"))
                {
                    qrcodeHost += "/";
                }

                return qrcodeHost;
            }
        }

        public static string URL_CREATEQRCODE
        {
            get
            {
                // Rebuilt on each read from Wct3ApiHost_QRCODE, which already ends with '/'.
                return Wct3ApiHost_QRCODE + "wx/AuthrizeUser";
            }
        }

        /// <summary>
        /// Only a missing key (null) selects the built-in product type; there is no caching or
        /// trimming.
        /// </summary>
        public static string Wct3QrcodeProductType
        {
            get
            {
                string productType = SysConfig.GetKeyValue("Wct3QrcodeProductType");
                if (productType == null)
                {
                    productType = "WCTYDCPRO";
                }
                return productType;
            }
        }

        /// <summary>
        /// Built from WctbaseUrl on each read, so unlike the SCAN_ fields it follows later
        /// assignments to WctbaseUrl.
        /// </summary>
        public static string WctCheckPopularized
        {
            get
            {
                return WctbaseUrl + "api/shop/CheckPopularized";
            }
        }

        /// <summary>
        /// Same formatting as SetScanCodeUrl: the current tenant and branch ids become evmetor_mno
        /// and evmetor_sno after an added '?'.
        /// </summary>
        public static string SetWctCheckPopularizedUrl(string url)
        {
            return string.Format("{0}?evmetor_mno={1}&evmetor_sno={2}", url, SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
        }

        public static string API_PreBillQRCodeSwitch
        {
            get
            {
                return WebApiHost + "api/clientsystem/PreBillQRCodeSwitch";
            }
        }

        public static string API_BOOK
        {
            get
            {
                return WebApiHost + "api/ClientBaking/Book ";
            }
        }

        public static string API_BAKING_ORDER
        {
            get
            {
                return WebApiHost + "api/ClientBaking/GetBakingOrder";
            }
        }

        public static string API_UDATE_BAKING_ORDER
        {
            get
            {
                return WebApiHost + "api/ClientBaking/UpdateBakingOrderDetailStatus";
            }
        }

        public static string API_UDATE_BAKING_STATUS
        {
            get
            {
                return WebApiHost + "api/ClientBaking/UpdateBakingOrderStatus";
            }
        }

        public static string API_UDATE_BAKING_ORDERCANCANEL
        {
            get
            {
                return WebApiHost + "api/ClientBaking/BakingOrderCanCanel";
            }
        }

        public static string API_GETLOGINADVERTISEMENTIMG
        {
            get
            {
                return WebApiHost + "api/clientaccount/GetLoginAdvertisementImg";
            }
        }

        public static string API_WinPcFunctionClick
        {
            get
            {
                return WebApiHost + "api/clientaccount/WinPcFunctionClick";
            }
        }

        public static string GETGENERICADVERTISEMENTIMG
        {
            get
            {
                return WebApiHost + "api/clientaccount/GetGenericAdvertisementImg";
            }
        }

        public static string API_GENERICFUNCTIONCLICK
        {
            get
            {
                return WebApiHost + "api/clientaccount/GenericFunctionClick";
            }
        }

        public static string API_GETSTOCKDATA
        {
            get
            {
                return WebApiHost + "api/ClientStock/GetStockData";
            }
        }

        #endregion
        #region 微传餐地址
        /// <summary>
        /// 扫描餐台活着
        /// </summary>
        public static string SCAN_SHOPALIVE = (WctbaseUrl + "api/services/IShopConfigService/ShopAlive");
        
        /// <summary>
        /// 清理扫描餐台缓存
        /// </summary>
        public static string SCAN_SHOPCACHE = (WctbaseUrl + "api/services/IShopConfigService/ClearShopCache");


        /// <summary>
        /// 获取扫描订单
        /// </summary>
        public static string SCAN_GETTABLEORDER = (WctbaseUrl + "api/services/IOrderClientService/GetTableCacheOrder");

        /// <summary>
        /// 获取扫描支付订单
        /// </summary>
        public static string SCAN_GETTABLEPAYORDER = (WctbaseUrl + "api/services/IOrderClientService/GetTableCachePayOrder");

        /// <summary>
        /// 获取收银的二次下单单据
        /// </summary>
        public static string SCAN_GETCONFIRMCACHE = (WctbaseUrl + "api/services/IOrderClientService/GetConfirmCache");

        /// <summary>
        /// 获取扫描结账金额
        /// </summary>
        public static string SCAN_GETCHECKOUTSUMCACHE = (WctbaseUrl + "api/services/IOrderClientService/GetCheckOutSumCache");

        /// <summary>
        /// 保存错误的订单，异常订单信息提示
        /// </summary>
        public static string SCAN_SAVEERRORBILLS = (WctbaseUrl + "api/order/SaveErrorBill");

        /// <summary>
        /// 获取扫描出错单据
        /// </summary>
        public static string SCAN_ERRORBILLS = (WctbaseUrl + "api/order/GetErrorBills");

        /// <summary>
        /// 微传发送单据失败，本地有发送成功，则清理微传订单
        /// </summary>
        public static string SCAN_CLEARERRORBILL = (WctbaseUrl + "api/order/SetErrorBillSuccess");

        /// <summary>
        /// 重发微传异常单据
        /// </summary>
        public static string SCAN_RESENDERRORBILL = (WctbaseUrl + "api/order/ReSendErrorBill");

        /// <summary>
        /// 退单下单异常信息，只保存返回给微传。异常信息在微传点单端显示
        /// </summary>
        public static string SCAN_RETURNERRORBILL = (WctbaseUrl + "api/order/ReturnErrorBill");

        /// <summary>
        /// 清理扫描订单
        /// </summary>
        public static string SCAN_REMOVEREDISORDER = (WctbaseUrl + "api/services/IOrderClientService/RemoveRedisOrder");
        
        /// <summary>
        ///清理桌台扫描订单
        /// </summary>
        public static string SCAN_REMOVETABLECACHEORDER = (WctbaseUrl + "api/services/IOrderClientService/RemoveTableCacheOrder");
        
        /// <summary>
        /// 清理扫描桌台支付订单
        /// </summary>
        public static string SCAN_REMOVETABLECACHEPAYORDER = (WctbaseUrl + "api/services/IOrderClientService/RemoveTableCachePayOrder");

        /// <summary>
        /// 获取微传配置
        /// </summary>
        public static string SCAN_GETCONFIG = (WctbaseUrl + "api/services/IOrderClientService/GetConfig");

        /// <summary>
        /// 添加清空购物车
        /// </summary>
        public static string SCAN_ADDSELLOFF = (WctbaseUrl + "api/services/IOrderClientService/AddSellOff");

        /// <summary>
        /// 删除清空购物车
        /// </summary>
        public static string SCAN_DELSELLOFF = (WctbaseUrl + "api/services/IOrderClientService/DelSellOff");
        
        /// <summary>
        /// 闪惠清理扫描订单
        /// </summary>
        public static string WTA_REMOVEREDISORDER = (WctbaseUrl + "api/services/IWMOrderClientService/RemoveRedisOrder");
 
        #endregion

        #region 跳转页面地址
        /// <summary>
        /// 注册跳转地址
        /// </summary>
        public static string SKIP_REGISTER = (WebLoginHost + "account/register");
        
        /// <summary>
        /// 忘记密码跳转地址
        /// </summary>
        public static string SKIP_FORGETPASSWORD = (WebLoginHost + "account/getpassword");

        /// <summary>
        /// The SKIP_ fields are computed once, during static initialization, from WebLoginHost as
        /// it stands then. If the passport setting is empty at that point, this includes the tenant
        /// PassportUrl. Later changes to tenant data are not reflected in these fields.
        /// </summary>
        public static string SKIP_linkagree = (WebLoginHost + "Account/Agreement");

       
        /// <summary>
        /// 检查APK 是否需要更开跳转地址
        /// </summary>
        public static string API_APKVERSION = (PlatformWebsiteHostUrl + "clientsystem/version");
        /// <summary>
        /// Static initializers like these run once, in declaration order. The API_APKVERSION
        /// initializer just above has already read PlatformWebsiteHostUrl, which fills
        /// m_platformWebsiteHostUrl. As a result, the SHWebsiteHostUrl-based fields further down
        /// pick their host from the platform address rather than from the initial value.
        /// </summary>
        public static string API_APKGETBETAVERSION = (PlatformWebsiteHostUrl + "clientsystem/GetBetaVersion");
        public static string API_APKREMOVEBETAVERSION = (PlatformWebsiteHostUrl + "clientsystem/RemoveBetaVersion");
        public static string API_SHAKEHANDS = (PlatformWebsiteHostUrl + "clientsystem/shakehands");
        public static string API_CONTROLCASHVIEW = (PlatformWebsiteHostUrl + "clientsystem/ControlCashView");
        /// <summary>
        /// 提交系统授权参数的跳转地址
        /// </summary>
        public static string API_ACTIVATEINIT = (PlatformWebsiteHostUrl + "clientsystem/activateinit");

        /// <summary>
        /// ERP系统授权地址
        /// </summary>
        public static string API_ACTIVATETENANT = (PlatformWebsiteHostUrl + "clientsystem/activatetenant");
       

        /// <summary>
        /// 支付宝订单确认接口
        /// </summary>
        public static string API_ALIPAYCOMMIT = (PlatformWebsiteHostUrl + "clientalipay/alipaycommit");


        /// <summary>
        /// 获取客户端首次加载消息链接
        /// </summary>
        public static string API_MESSAGEMANAGER = (PlatformWebsiteHostUrl + "Tenant/GetMessageCarousel");

        /// <summary>
        /// 获取客户端redis链接
        /// </summary>
        public static string API_GETTENANTFORREDIS = (PlatformWebsiteHostUrl + "Tenant/GetTenantForRedis");

        #region 生活网
        /// <summary>
        /// 全渠道通过网单号将对应的交易单的状态返回商户
        /// </summary>
        public static string API_HUIQUERYORDERNOTIFY = (SHWebsiteHostUrl + "/mpi/Hui/huiQueryOrderNotify");
        /// <summary>
        /// 全渠道会员优惠券核销通知接口
        /// </summary>
        public static string API_HUIORDERVERIFYNOTIFY = (SHWebsiteHostUrl + "/mpi/Hui/huiOrderVerifyNotify");
        /// <summary>
        /// 生活网已完结订单退款
        /// </summary>
        public static string API_HUIORDERREFUNDNOTIFY = (SHWebsiteHostUrl + "/mpi/Hui/huiOrderRefundNotify");
        /// <summary>
        /// 全渠道记录扫码枪扫码消费
        /// </summary>
        public static string API_HUIVENDORSWIPENOTIFY = (SHWebsiteHostUrl + "/mpi/Hui/huiVendorSwipeNotify");

        #endregion

        /// <summary>
        /// Captured once from offBillHost during static initialization, after its load and the 6.1
        /// rewrite; assigning offBillHost later does not change this field.
        /// </summary>
        public static string URL_OffBillCommit = (offBillHost + "api/v2/record/offCommitData/save");

        /// <summary>
        /// These URL_YKT paths carry no host; the caller must join them to whatever base serves
        /// them.
        /// </summary>
        public static string URL_YKTINFO = ("api/v1/third/Member/pay/infos");

        public static string URL_YKTPAY = ("api/v1/third/Member/pay/saving");

        public static string URL_YKTCANCEL = ("api/v1/third/Member/pay/saving/cancel");

        public static string URL_YKTQUERSAVING = ("api/v1/third/Member/pay/querysaving");

        public static string URL_YKTTOKEN = ("api/v1/third/Authorization/token");

        /// <summary>
        /// Coupon variants of the same host-less path scheme as the member payment paths above.
        /// </summary>
        public static string URL_YKTQINFO = "api/v1/third/Coupon/pay/infos";

        public static string URL_YKTQPAY = "api/v1/third/Coupon/pay";

        public static string URL_YKTQPAYCANCEL = "api/v1/third/Coupon/pay/cancel";

        #endregion

        #region 订单类型
        /// <summary>
        /// Holds only constant bill-number prefixes and no fields. Every prefix has two characters
        /// except WCT, which has three.
        /// </summary>
        public struct OrderNoPrefix
        {
            /// <summary>
            /// 快餐 #
            /// </summary>
            public const string FastFood = "FF";
            /// <summary>
            /// 堂吃 #
            /// </summary>
            public const string TangFood = "TF";
            /// <summary>
            /// 手机 #
            /// </summary>
            public const string MobileScan = "MB";

            /// <summary>
            /// 美团 #
            /// </summary>
            public const string MeiTuan = "MT";

            /// <summary>
            /// 饿了么 #
            /// </summary>
            public const string ElM = "ET";

            /// <summary>
            /// 微传 #
            /// </summary>
            public const string WCT = "WCT";

            /// <summary>
            /// 微网免 #
            /// </summary>
            public const string WWM = "WM";

            /// <summary>
            /// MPOS #
            /// </summary>
            public const string MPos = "MP";

            /// <summary>
            /// PadPOS #
            /// </summary>
            public const string PadPos = "PD";

            /// <summary>
            /// 自助点单 #
            /// </summary>
            public const string SelfOrder = "SF";
        }
        #endregion

        #region 美食家云服务2.0版本
        /// <summary>
        /// IPMS申请安全会话层密钥
        /// </summary>
        public const string IPMS_ApplySecurityToken = "applySecurityToken";
        /// <summary>
        /// IPMS生成会计记账单的预提交单
        /// </summary>
        public const string IPMS_QueryPostRalvibexList = "queryPostRalvibexList";
        /// <summary>
        /// IPMS调整科目的活动记账额度
        /// </summary>
        public const string IPMS_QueryPostLimit = "queryPostLimit";
        /// <summary>
        /// IPMS查询账套借贷双方科目对应关系表
        /// </summary>
        public const string IPMS_QueryPackageItem = "queryPackageItem";
        /// <summary>
        /// IPMS提交账务
        /// </summary>
        public const string IPMS_DoRalvibexPost = "doRalvibexPost";
        /// <summary>
        /// IPMS特权类账务时使用
        /// </summary>
        public const string IPMS_DoOffsetTrans = "doOffsetTrans";
        /// <summary>
        /// IPMS对预提交的清单进行算账处理（特殊客户端采用）
        /// </summary>
        public const string IPMS_DoPackageListPost = "doPackageListPost";
        /// <summary>
        /// IPMS冲销特殊客户端账务时使用（特殊客户端采用）
        /// </summary>
        public const string IPMS_DoPackageListVoid = "doPackageListVoid";
        /// <summary>
        /// 抖音获取30天前的单据服务地址
        /// </summary>
        public const string IPMS_GetIPMSPackageItems = "api/IPMSBingSouce/GetIPMSPackageItems";
        #endregion

    }
}
