/*
 * Gathers the upgrade tool's shared values: message texts, the WeChat auto-send tool's names and
 * paths, DLL name lists for each product, values read from the app config, a SQL batch that sets
 * the database compatibility level, and BOSS3 install values, along with enums and UI callback
 * delegates. Static fields are set in the order they are written when the type is initialised, so
 * SYSTEM_ROOT must stay above the paths built from it. The AppSettings reads also run at that
 * time, and a missing key makes .ToString() throw, which shows up as a
 * TypeInitializationException. Const members are compiled into their callers and do not cause that
 * initialisation.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ServiceProcess = System.ServiceProcess;
using System.Configuration;
using System.ServiceProcess;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 字符串常量类
    /// </summary>
    public class StrContants
    {
        #region 微信自动发送消息的一些常量
        /// <summary>
        /// Shown as a question to the user, so it fits a yes/no dialog.
        /// </summary>
        public const string AUTOMESSAGE_UPGRADE_MSG = "检测到当前站点微信通工具可升级为微信通服务版，是否更新？";
        public const string AUTOMESSAGE_MULTIV_UI_NAME = "AutoMessServer_SXEBAK";
        /// <summary>
        /// Also joined onto the install root below to give the service executable's full path.
        /// </summary>
        public const string AUTOMESSAGE_MULTIV_SERVICE_NAME = "WxMessageSend.exe";
        public const string AUTOMESSAGE_SITE_ROOTPATH = "AutoSendMessage";
        /// <summary>
        /// The install root sits on the system drive. The folder differs between 64-bit and 32-bit
        /// Windows, so the two XML and exe paths below are derived from it at type initialisation.
        /// </summary>
        /// <summary>
        /// 系统盘根目录（系统目录为空时取临时目录所在的根）
        /// </summary>
        public static string SYSTEM_ROOT = Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.GetTempPath() : Environment.SystemDirectory);
        /// <summary>
        /// Path.Combine appends the relative folder to the drive root; for example, SYSTEM_ROOT
        /// "C:\" on 64-bit Windows gives "C:\Program Files (x86)\evmetor\eRenbenorAutoSendMessage".
        /// </summary>
        public static string AUTOMESSAGE_MULTIV_ROOTPATH = Path.Combine(SYSTEM_ROOT, Environment.Is64BitOperatingSystem ? @"Program Files (x86)\evmetor\eRenbenorAutoSendMessage" : @"Program Files\evmetor\eRenbenorAutoSendMessage");
        public static string AUTOMESSAGE_MULTIV_XMLPATH = Path.Combine(AUTOMESSAGE_MULTIV_ROOTPATH, "AppDataConfig.xml");
        public static string AUTOMESSAGE_MULTIV_WINSERVICE_EXEPATH = Path.Combine(AUTOMESSAGE_MULTIV_ROOTPATH, AUTOMESSAGE_MULTIV_SERVICE_NAME);

        /// <summary>
        /// A mutable static list, so any code that adds or removes entries changes it for the whole
        /// process; every entry ends with a hyphen.
        /// </summary>
        public static List<string> AUTOMESSAGE_MULTIV_WINSERVICE_NAME_PREFIX = new List<string>()
        {
            "SXEBAK11-","ESHOP5-","ESHOPFS5-","EWEIGHT5-","EYBABY6-","EBEAUTY5_5-"
        };
        //微信通多线程工具当前对应的产品类型--0-eshop,1-tms,2-fs,3-eybaby,4-ebeauty
        public static Dictionary<string, string> AUTOMESSAGE_MULTIV_DB_MAPTO_PRODUCT = new Dictionary<string, string>(){{"EW","0"},{"EF","2"},{"WT","1"},{"EY","3"},{"EB","4"}};
        /// <summary>
        /// 微信自动发送消息的配置文件正则
        /// </summary>
        public const string AUTOMESSAGE_MULTIV_CONFIG_MATCH_PATTERN = @"[\s\S]*?key=""([\s\S]*?)""[\s\S]*?value=""([\s\S]*?)""[\s\S]*?";
        #endregion

        #region 一些注册表路径
        /// <summary>
        /// Ends with a backslash, so a service name can be appended directly; for example,
        /// appending "X" gives "...\services\X".
        /// </summary>
        public const string WINDOWSERVICE_REG_ROOT = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\";
        #endregion

        #region 各个版本的dll

         /// <summary>
         /// The names are stored in upper case, so a case-sensitive comparison needs the file names
         /// upper-cased too; like the other lists, it is mutable and shared.
         /// </summary>
         public static List<string> ESHOP5_DLL_LIST = new List<string>()
         {
           "EVMETOR.ESHOP5.APPLICATION.DLL",
            "EVMETOR.ESHOP5.WEBAPI.DLL",
            "EVMETOR.ESHOP5.WEB.DLL",
            "EVMETOR.ISHOP4.ESHOP4.DLL",
            "EVMETOR.ISHOP4.BLL.DLL",
            "EVMETOR.ISHOP4.WEBSERVICE.DLL",
         };

         /// <summary>
         /// Shares the EVMETOR.ISHOP4 entries with the ESHOP5 list, so a change to those shared
         /// assemblies affects both products.
         /// </summary>
         public static List<string> EYBABY6_DLL_LIST = new List<string>()
         {
            "JALVINO.EYBABY6.APPLICATION.DLL",
            "JALVINO.EYBABY6.WEBAPI.DLL",
            "EVMETOR.ISHOP4.ESHOP4.DLL",
            "JALVINO.EYBABY6.ENTITY.DLL",
            "EVMETOR.ISHOP4.WEBSERVICE.DLL",
            "EVMETOR.ISHOP4.BLL.DLL",
         };

         public static List<string> ESHOPFS5_DLL_LIST = new List<string>()
         {

         };
        #endregion

        #region 其他

        /// <summary>
        /// {0} takes the site name in string.Format, and the \r\n pairs split the message into
        /// lines for a dialog.
        /// </summary>
        public const string UPGRADE_FAIL_MSG = "经升级程序自检，\r\n站点【{0}】可能升级失败，\r\n建议在升级完成后进行必要的人工自检，如果发现确实存在问题，建议重新升级！";


        //解压升级文件的目录
        public static string ZIP_EXTRACT_POSITION = Path.Combine(System.Windows.Forms.Application.StartupPath, ConfigurationManager.AppSettings["MainBusinessSystemZipFile"].ToString().Split(new char[] { '.' })[0]);
        //站点编码
        public static string APP_CODE = System.Configuration.ConfigurationManager.AppSettings["AppCode"].ToString();
        //产品ID
        public static string PRODUCT_ID = System.Configuration.ConfigurationManager.AppSettings["ProductID"].ToString();
        //产品名称
        public static string PRODUCT_NAME = System.Configuration.ConfigurationManager.AppSettings["ProductName"].ToString();
        //产品当前版本
        public static string CURRENT_V = System.Configuration.ConfigurationManager.AppSettings["webVersion"].ToString();
        /// <summary>
        /// {0} takes the version text in string.Format.
        /// </summary>
        public const string UPGRADE_FINISH_MSG = "升级完成!当前版本为:{0}";

        //数据库升级兼容性设置sql
        public const string DB_COMPATIBLE_SETTING_SQL = @"DECLARE @DB_NAME SYSNAME,@SQL NVARCHAR(300)
                            SELECT @DB_NAME = db_name()
                            IF (SELECT CONVERT(INT,compatibility_level) FROM sys.databases WHERE name = @DB_NAME) < 90
                            BEGIN
                              IF (SELECT CONVERT(NUMERIC(8,4),LEFT(CONVERT(VARCHAR(20),SERVERPROPERTY('ProductVersion')),2))) >= 10
                              BEGIN
                                SELECT @SQL = 'ALTER DATABASE [' + @DB_NAME + '] SET COMPATIBILITY_LEVEL = 100'
                              END
                              ELSE
                              BEGIN
                                SELECT @SQL = 'ALTER DATABASE [' + @DB_NAME + '] SET COMPATIBILITY_LEVEL = 90'
                              END
                              EXEC(@SQL)
                            END"; 

        #region 补丁相关

        //补丁升级机sql名称路径常量
        public const string PATCH_SQL = "PatchSQL";

        #endregion
        //监控服务信息
        public const string COPY_MSG = "激活窗体后,按Ctrl+c即可复制该信息到剪贴板.";
        #endregion

        #region BOSS3
        /// <summary>
        /// Used as the registry value or key name under BOSS3_REG_PATH.
        /// </summary>
        public const string BOSS3_REG_KEY = "BossAssistV3";
        /// <summary>
        /// On 64-bit Windows the WOW6432Node branch is chosen, which is where HKLM\SOFTWARE entries
        /// for 32-bit programs are kept.
        /// </summary>
        public static string BOSS3_REG_PATH = Environment.Is64BitOperatingSystem ? @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\EVMETOR\sissboss3" : @"HKEY_LOCAL_MACHINE\SOFTWARE\EVMETOR\sissboss3";
        public static string BOSS3_ROOT = "BossAssist3";
        /// <summary>
        /// Built the same way as the auto-send root; for example, "C:\" on 32-bit Windows gives
        /// "C:\Program Files\evmetor\BossAssist3".
        /// </summary>
        public static string BOSS3_Install_ROOT=Path.Combine(SYSTEM_ROOT, Environment.Is64BitOperatingSystem ? @"Program Files (x86)\evmetor\BossAssist3" : @"Program Files\evmetor\BossAssist3");
        public const string BOSS3_AUTOREG_RAR = "boss3autoreg.zip";
        public const string BOSS3_WINSRV_RAR = "bosshelper3.zip";
        public const string BOSS3_WINSRV_STARTUP_EXE = "BossHelperOfflineServer.exe";
        public const string BOSS3_AUTOREG_STARTUP_EXE = "BossHelper_autoregServer.exe";
        public const string BOSS3_REGTXT = "boss3reg.txt";
        public const string BOSS3_REGINI = "autoreg.ini";
        /// <summary>
        /// A relative path, so callers must combine it with a base folder before using it.
        /// </summary>
        public const string POS_TEMP = @"POS\Temp4.0";
        #endregion


    }


    /// <summary>
    /// app编码常量
    /// </summary>
   public class AppCodeUpperEnum
    {
       /// <summary>
       /// The codes are upper-case text, so they match only upper-cased input when compared
       /// case-sensitively.
       /// </summary>
       public const string eShop5 = "ESHOP5";
       public const string eWeight5 = "EWEIGHT5";
       public const string eShopfs5 = "ESHOPFS5";
       /// <summary>
       /// The value contains a dot, while the service prefix list uses "EBEAUTY5_5-", so the two
       /// strings cannot stand in for each other.
       /// </summary>
       public const string eBeauty55 = "EBEAUTY5.5";
       public const string eybaby6 = "EYBABY6";
    }

    /// <summary>
    /// xml文件类型
    /// </summary>
    public enum XMLType
    {
        /// <summary>
        /// Tells the XML handling code which kind of document it is working on; the values follow
        /// declaration order starting at 0.
        /// </summary>
        WebConfig,
        AppConfig,
        NHibernate,
        XmlDoc
    } ;

    /// <summary>
    /// 配置文件格式类型
    /// </summary>
    public enum ConfigType
    {
        /// <summary>
        /// Tells apart web.config files from executable .config files, which are laid out
        /// differently.
        /// </summary>
        WebConfig,
        ExeConfig
    };

    /// <summary>
    /// 系统文件夹类型
    /// </summary>
    public enum EnSysFolderType
    {
        /// <summary>
        /// 桌面
        /// </summary>
        Desktop = 0x1,
        /// <summary>
        /// 收藏夹
        /// </summary>
        Favorites = 0x2,
        /// <summary>
        /// 常用文档
        /// </summary>
        Recent = 0x4,
        /// <summary>
        /// 开始菜单>程序
        /// </summary>
        Programe = 0x08,
        /// <summary>
        /// 发送到
        /// </summary>
        Sendto = 0x10,
        /// <summary>
        /// Cookies
        /// </summary>
        Cookies = 0x20,
        /// <summary>
        /// 启动
        /// </summary>
        Startup = 0x40
    }

    /// <summary>
    /// 升级模式
    /// </summary>
    public enum UpgradeMode
    {
        /// <summary>
        /// 高速模式：有退出工具等耗时操作
        /// </summary>
        HIGHT_SPEED ,
        /// <summary>
        /// 正常模式：时间比较长，保证稳定的升级环境
        /// </summary>
        NORMAL_SPEED
    }

    #region 委托

    /// <summary>
    /// 设置进度条
    /// </summary>
    internal delegate void SetProcessBarValueCallback(int step);

    /// <summary>
    /// 初始化进度条
    /// </summary>
    internal delegate void InitProcessBarValueCallback(int max);

    /// <summary>
    /// 设置日志内容
    /// </summary>
    internal delegate void SetLoggerValueCallback(string text, bool isAppend); 

    /// <summary>
    /// 设置状态
    /// </summary>
    internal delegate void SetStatusValueCallback(string status);

    /// <summary>
    /// 设置升级百分比
    /// </summary>
    internal delegate void SetPorcessBarPercentValueCallback(string percent);



    /// <summary>
    /// 弹出提示消息
    /// </summary>
    internal delegate System.Windows.Forms.DialogResult MessageBoxShow(string msg);

    /// <summary>
    /// 设置升级标签是否可见
    /// </summary>
    internal delegate void SetSpeedStatusCallback(bool visible);

    #endregion
}
