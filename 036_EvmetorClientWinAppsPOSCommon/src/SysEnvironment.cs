/*
 * Holds the POS session state in static members: the logged-in operator and store data, the
 * business date and time segment, network and discount flags, payment parameters, cached data and
 * many feature switches that other code sets. LoginData and TenantData are created on first read
 * when null, so their getters never return null, and GrantOptions reads through LoginData to the
 * operator's grant option. The product variant is read once from the AppProduct app setting and
 * cached, and it drives SysProcedureName and ProductName. RecordSpentTime and ReSetLastRecordTime
 * share one timestamp to log the time elapsed between calls, and Restart exits the application and
 * starts its executable again.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Tenant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.Common.Extend;
using System.Windows.Forms;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class SysEnvironment
    {
        #region 属性
        /// <summary>
        /// Starts null and is created by the LoginData getter on first read.
        /// </summary>
        private static LoginData m_loginData = null;
        private static Form m_maskForm = null;
        /// <summary>
        /// 下一个登录需要的窗体
        /// </summary>
        public static Form MaskForm
        {
            get { return m_maskForm; }
            set { m_maskForm = value; }
        }

        /// <summary>
        /// 支付窗体
        /// </summary>
        public static Form saleForm { get; set; }

        private static TenantData m_tenantData = new TenantData();
        /// <summary>
        /// 登录店铺基本信息
        /// </summary>
        public static TenantData TenantData
        {
            get
            {
                // The setter accepts null, and the next read then replaces it with a fresh empty
                // instance, so the earlier data is gone.
                if (m_tenantData == null)
                {
                    m_tenantData = new TenantData();
                }
                return m_tenantData;
            }
            set { m_tenantData = value; }
        }

        /// <summary>
        /// 登录用户基本信息
        /// </summary>
        public static LoginData LoginData
        {
            get
            {
                if (m_loginData == null)
                {
                    m_loginData = new LoginData();
                }
                return m_loginData;
            }
            set { m_loginData = value; }
        }

        /// <summary>
        /// 收银员权限范围
        /// </summary>
        public static GrantData GrantOptions { get { return LoginData.OperatorData.GrantOption; } }

        /// <summary>
        /// 初始化启动的模块代码
        /// </summary>
        public static string InitStartModuleCode { get; set; }

        /// <summary>
        /// Set once with seconds when the type is initialized and fixed until assigned, unlike
        /// WorkTime, which reads the clock on every access.
        /// </summary>
        private static string m_workDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// 营业日
        /// </summary>
        public static string WorkDate
        {
            get { return m_workDate; }
            set { m_workDate = value; }
        }
        
        private static string m_workTimeSegment = "";

        /// <summary>
        /// 营业时段
        /// </summary>
        public static string WorkTimeSegment
        {
            get { return m_workTimeSegment; }
            set { m_workTimeSegment = value; }
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        public static string WorkTime
        {
            // Each read formats the current clock, so two reads can differ.
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        /// <summary>
        /// Starts true, so the POS counts as offline until other code sets it to false.
        /// </summary>
        private static bool m_isBreakNetwork = true;/// true正在断网     false已经恢复
        /// <summary>
        /// 是否断网
        /// </summary>
        public static bool IsBreakNetwork
        {
            get {
                // When the configuration forces offline with "1", each read overwrites the field
                // with true, so a false set through the setter is never seen while that flag is
                // on. A missing configuration or environment section falls through to the stored
                // value.
                if (EasyConfig.EasyConfigCy.Instance.Config?.environmentConfig?.ForceOffline == "1")
                {
                    m_isBreakNetwork = true;
                }
                return m_isBreakNetwork;
            }
            set { m_isBreakNetwork = value; }
        }

        private static bool m_isCanUseBreakMember = true;// true没有断网  false断网
        /// <summary>
        /// 是否可以使用全量优惠
        /// </summary>
        public static bool IsCanUseBreakMember
        {
            get { return m_isCanUseBreakMember; }
            set { m_isCanUseBreakMember = value; }
        }

        /// <summary>
        /// 体系版本号
        /// </summary>
        public static string SysVersionsNo { get; set; }

        /// <summary>
        /// 获取体系版本号的标识
        /// </summary>
        public static string SysProcedureName
        {
            get
            {
                // Baked is checked first, then Clique, then AppCode "buffet"; every other
                // combination yields the default identifier.
                if (SysEnvironment.IsBaked) return "cloud.cybake.win.v1";
                if (SysEnvironment.IsClique) return "cloud.cygroup.win.v1";
                if (SysConfig.AppCode == "buffet")
                {
                    return "cloud.buffet.cy.v1";
                }
                else
                {
                    return "cloud.cy.win.v1";
                }
            }
        }

        private static Dictionary<string, string> m_PayParms = new Dictionary<string, string>();
        /// <summary>
        /// 支付孔参数
        /// </summary>
        public static Dictionary<string, string> PayParms
        {
            get { return m_PayParms; }
            set { m_PayParms = value; }
        }

        private static CacheData m_cachData = new CacheData();

        /// <summary>
        /// 缓存的商品中市场价
        /// </summary>
        public static CacheData CacheData
        {
            get { return m_cachData; }
            set { m_cachData = value; }
        }

        public static object _OpenDeskLockHelper = new object();
        #endregion
        /// <summary>
        /// Shared by RecordSpentTime and ReSetLastRecordTime; it starts at type initialization, so
        /// the first measurement counts from then unless reset.
        /// </summary>
        private static DateTime m_lastRecordTime = DateTime.Now;
        private static string m_kitSettingValues = string.Empty;

        public static string KitSettingValues
        {
            get { return m_kitSettingValues; }
            set { m_kitSettingValues = value; }
        }

        public static bool KitchenPrintVisible { get; set; } = false;




        public static bool IsOpenDinnerMain { get; set; } = false;
        public static bool IsRunVoice { get; set; } = true;
        public static void RecordSpentTime(string msg)
        {
            try
            {
                // The helper receives the shared timestamp by reference and returns elapsed
                // seconds. The log line keeps up to four decimals, e.g. 1.23456 is written as
                // "msg:1.2346".
                double temp = DateTimeExtend.GetTotalSeconds(DateTime.Now,ref m_lastRecordTime);
                GLog.Instance.WriteLog(string.Format("{0}:{1}", msg, temp.ToString("0.####")), GLogEnum.日志性能);
            }
            catch (Exception ex)
            {
                // A failure while measuring or writing the performance entry is logged as an
                // exception entry instead of reaching the caller.
                GLog.Instance.WriteLog(string.Format("{0}:{1}", "记录耗时异常", ex.Message), GLogEnum.日志异常);
            }

        }


        public static void ReSetLastRecordTime()
        {
            // Call before a measured section so the next RecordSpentTime reports time from this
            // point.
            m_lastRecordTime = DateTime.Now;
            GLog.Instance.WriteLog(string.Format("{0}", "重置耗时最近时间"), GLogEnum.日志性能);
        }

        /// <summary>
        /// Null means the setting has not been read yet. A missing setting becomes an empty string,
        /// so the configuration is read at most once.
        /// </summary>
        private static string appProduct = null;
        public static bool IsBaked
        {
            get
            {
                if(appProduct is null)
                {
                    appProduct = System.Configuration.ConfigurationManager.AppSettings["AppProduct"] ?? "";
                }
                // The comparison is exact and case-sensitive; any other value, including empty,
                // makes both IsBaked and IsClique false.
                return appProduct == "Baked";
            }
        }  

        public static bool IsClique
        {
            get
            {
                if (appProduct is null)
                {
                    appProduct = System.Configuration.ConfigurationManager.AppSettings["AppProduct"] ?? "";
                }
                return appProduct == "Clique";
            }
        }

        public static string ProductName
        {
            get
            {
                var product = "美食家3";
                // Clique takes precedence over Baked; when neither applies, the default name is
                // returned.
                if (SysEnvironment.IsClique) product = "美食家集团版";
                else if (SysEnvironment.IsBaked) product = "美食家烘焙";

                return product;
            }
        }

        /// <summary>
        /// ExitThread ends the message loop on the calling thread, and the executable path is
        /// captured. After a two-second pause a new thread launches a fresh process of the same
        /// executable, and Application.Exit then closes the remaining windows. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        public static void Restart()
        {
            try
            {
                Application.ExitThread();
                Thread thread = new Thread(RunStart);
                var yareg = Application.ExecutablePath;
                Thread.Sleep(2000);
                thread.Start(yareg);
                Application.Exit();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("{0}:{1}", "美食家3重启异常", ex.Message), GLogEnum.日志异常);
            }
        }

        /// <summary>
        /// 获取测试用的登录数据
        /// </summary>
        /// <returns></returns>
        private static LoginData CreateLoginData()
        {
            LoginData loginData = new LoginData()
            { 
                    OperatorData = new UserData
                    { 
                        TenantId = 188401,
                        BranchId=1278,
                        UserId = 39745,
                        UserCode = "1001",
                        UserName = "管理员"
                    }
                };
            return loginData;
        }
        private static void RunStart(object obj)
        {
            // obj is the executable path handed over by Thread.Start in Restart.
            System.Diagnostics.Process pro = new System.Diagnostics.Process();
            pro.StartInfo.FileName = obj.ToString();
            pro.Start();
        }

        /// <summary>
        /// 是否选择结账才能进行会员设置
        /// </summary>
        public static bool IsSaleFirstSetMember { get; set; }

        /// <summary>
        /// 是否启用临时收银
        /// </summary>
        public static bool IsTemporaryPay { get; set; }

        /// <summary>
        /// 整单优惠模糊化
        /// </summary>
        public static bool IsTradeVague { get; set; }

        /// <summary>
        /// 是否启动点单系统
        /// </summary>
        public static bool IsOrderingSys { get; set; }

        /// <summary>
        /// AES加密密钥
        /// </summary>
        public static string AESSecretKey { get; set; }

        /// <summary>
        /// 是否使用新的抬头布局
        /// </summary>
        public static bool IsNewKitchenDesignScheme { get; set; }

        /// <summary>
        /// 增加相同菜品
        /// </summary>
        public static bool IsAddSameItem { get; set; }
        public static bool KitchenPrintExecute { get; set; }

        public static bool KitchenPrintAbnormalExecute { get; set; }

        public static bool IsResetChooseListGridView = false;
        /// <summary>
        /// 结账后跳转当前页面
        /// </summary>
        public static bool IsJumpCurrentPage { get; set; }

        /// <summary>
        /// 收据打印字体
        /// </summary>
        public static string ReceiptFont { get; set; }

        /// <summary>
        /// 开启判断扫码来源方式
        /// true：判断输入框被限制时间内的最大输入数字量、false：判断时间内的输入字符长度统计
        /// </summary>
        public static bool IsCheckScannerInputRule { get; set; }

        /// <summary>
        /// 限制时间内的最大输入数字量
        /// IsCheckScannerInputRule为true时
        /// </summary>
        public static int ScannerInputRuleValue { get; set; }
    }

}
