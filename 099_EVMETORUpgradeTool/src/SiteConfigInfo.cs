/*
 * Holds one site's upgrade state: where it is installed, its database name and connection strings,
 * whether the monitor and messaging parts are running, the chosen upgrade mode, and the flags that
 * record how the upgrade ended. The constructor gives most members a known starting value: strings
 * are empty, flags are false, upgradeSuccess is true, the mode is NORMAL_SPEED and
 * eshopToolSetting is a new instance. Callers can therefore read those members before filling them
 * in without hitting null. ClientServiceIP, databaseVersion, send_type and onlySendWx get no
 * starting value and stay null until assigned.
 */
namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 站点配置信息
    /// </summary>
    public class SiteConfigInfo
    {
        /// <summary>
        /// Each auto-property gets its starting value here and nowhere else, so a member left out
        /// of this list starts as null or false.
        /// </summary>
        public SiteConfigInfo()
        {
            this.strInstallPath = string.Empty;
            // Created here so that callers can set fields on eshopToolSetting at once without
            // first checking it for null.
            this.eshopToolSetting = new eShopToolSetting();

            this.custName = string.Empty;
            databaseName = string.Empty;
            this.connectionString = string.Empty;
            this.readDBStr = string.Empty;
            this.bCountDBStr = string.Empty;

            this.eshopMonitorStartName = string.Empty;
            
            this.upgradeEnable = false;

            this.isSendMsgActive = false;
            this.isMonitorToolsActive = false;
            this.isMonitorServiceActive = false;

            this.up2ServerVSuccess = false;

            // The mode is stored on each site rather than shared, so two sites can hold different
            // modes.
            this.upgradeModel = UpgradeMode.NORMAL_SPEED;//默认是正常升级模式

            this.finishedUpgrade = false;

            // Starts as true, so this flag reads as a success unless a step sets it to false.
            this.upgradeSuccess = true;

            this.regPath = string.Empty;
        }

        /// <summary>
        /// 是否可以升级
        /// </summary>
        public bool upgradeEnable
        {
            get;
            set;
        }

        /// <summary>
        /// 客户描述
        /// </summary>
        public string custName
        {
            get;
            set;
        }
        /// <summary>
        /// 安装路径
        /// </summary>
        public string strInstallPath
        {
            get;
            set;
        }
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string databaseName
        {
            get;
            set;
        }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string connectionString
        {
            get;
            set;
        }
        /// <summary>
        /// 只读连接字符串
        /// </summary>
        public string readDBStr
        {
            get;
            set;
        }
        /// <summary>
        /// 盘点连接字符串
        /// </summary>
        public string bCountDBStr
        {
            get;
            set;
        }
        /// <summary>
        /// 辅助分销ip
        /// </summary>
        public string ClientServiceIP
        {
            // Not set in the constructor, so it is null rather than empty until assigned; check it
            // with string.IsNullOrEmpty.
            get;
            set;
        }
        /// <summary>
        /// 数据库版本
        /// </summary>
        public string databaseVersion
        {
            get;
            set;
        }
        /// <summary>
        /// eshop监控启动[服务器]名
        /// </summary>
        public string eshopMonitorStartName
        {
            get;
            set;
        }
        /// <summary>
        /// eshop监控启动[服务器]是否启动
        /// </summary>
        public bool isMonitorToolsActive
        {
            get;
            set;
        }
        /// <summary>
        /// eshop监控服务是否启动
        /// </summary>
        public bool isMonitorServiceActive
        {
            get;
            set;
        }
        /// <summary>
        /// 消息是否启动
        /// </summary>
        public bool isSendMsgActive
        {
            get;
            set;
        }
        /// <summary>
        /// 消息的类型
        /// </summary>
        public string send_type
        {
            // Not set in the constructor, so it is null until assigned.
            get;
            set;
        }
        /// <summary>
        /// 是否仅仅发送微信通知
        /// </summary>
        public string onlySendWx
        {
            // Held as a string, not a bool, and starts as null; check it for null before comparing
            // it with text.
            get;
            set;
        }
        /// <summary>
        /// 上传server端版本是否成功
        /// </summary>
        public bool up2ServerVSuccess
        {
            get;
            set;
        }
        /// <summary>
        /// 注册信息及配置信息
        /// </summary>
        public eShopToolSetting eshopToolSetting
        {
            get;
            set;
        }
        /// <summary>
        /// 升级模式
        /// </summary>
        public UpgradeMode upgradeModel
        {
            get;
            set;
        }
        /// <summary>
        /// 是否完成升级(false表示不执行本升级流程，直接报升级失败；正常流程，默认设置为true)
        /// </summary>
        public bool finishedUpgrade
        {
            get;
            set;
        }
        /// <summary>
        /// 是否升级成功(默认true),false表示执行,但失败
        /// </summary>
        public bool upgradeSuccess
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty string from the constructor and has no other default.
        /// </summary>
        public string regPath
        {
            get;
            set;
        }
    }
}
