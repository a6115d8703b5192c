/*
 * Configuration for mobile ordering devices: a request model string, last sync time, auto-login,
 * run mode, server socket address and port, plus a nested set of display and printing switches.
 * Both constructors fill in defaults. A new object therefore has a non-null DownloadSetting with
 * every switch off and PrintCheckOrderEnd empty.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    public class DownloadMobileConfig
    {
        public DownloadMobileConfig()
        {
            // Created here so callers can set nested switches without a null check.
            DownloadSetting = new DownloadSettingModel();
        }
        /// <summary>
        /// 请求rsa解密的Model
        /// </summary>
        public string requestModel { get; set; }
        /// <summary>
        /// 最后同步时间
        /// </summary>
        public DateTime lastDate { get; set; }
        /// <summary>
        /// 是否自动登录
        /// </summary>
        public bool autoLogin { get; set; }
        /// <summary>
        /// 系统类型 O2O、Normal单机版，DT-PAD，DT-PHONE
        /// </summary>
        public string runMode { get; set; }
        /// <summary>
        /// 服务端Ip
        /// </summary>
        public string SocketIp { get; set; }
        /// <summary>
        /// 服务端端口号
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// Separate from autoLogin above; the nested IsAutoLogin is a distinct flag and neither
        /// updates the other.
        /// </summary>
        public DownloadSettingModel DownloadSetting { set; get; }
    }

    public class DownloadSettingModel
    {
        /// <summary>
        /// IsShowPublicBehavior and IsShowBehave are not assigned here but still start false as
        /// bool defaults; BunessMode is left at its default, Dinner_menu_waiter.
        /// </summary>
        public DownloadSettingModel()
        {
            IsCustomDishType = false;
            IsShowDishSpec = false;
            IsOfflinePrintTotal = false;
            IsOfflineCheckPrint = false;
            IsUseGuestScreen = false;
            IsUseFirstSendOrder = false;
            IsAllowInputMemberCard = false;
            IsSscanningMemberCard = false;
            PrintCheckOrderEnd = "";
            EnableAccessControl = false;
            IsAutoLogin = false;
            UserPointDiKou = false;
        }

        /// <summary>
        /// 移动点菜的营业模式(下发给设备, 设备也可有自己的)
        /// </summary>
        public BunessMode BunessMode { set; get; }

        public bool EnableAccessControl { set; get; }

        public bool IsCustomDishType { set; get; }

        public bool IsShowDishSpec { set; get; }

        public bool IsOfflinePrintTotal { set; get; }

        public bool IsOfflineCheckPrint { set; get; }

        public bool IsUseGuestScreen { set; get; }

        public bool IsUseFirstSendOrder { set; get; }

        public bool IsAllowInputMemberCard { set; get; }

        public bool IsSscanningMemberCard { set; get; }

        /// <summary>
        /// The only text setting; it starts as an empty string rather than null.
        /// </summary>
        public string PrintCheckOrderEnd { set; get; }

        public bool IsShowPublicBehavior { set; get; }

        public bool IsAutoLogin { set; get; }
        public bool UserPointDiKou { get; set; }
        public bool IsShowBehave { get; set; }
    }

    /// <summary>
    /// 移动点菜的营业模式, 服务按它决定开台、结账与折扣的做法
    /// </summary>
    public enum BunessMode
    {
        /// <summary>
        /// Members have no explicit values, so each takes its position: Dinner_menu_waiter is 0,
        /// BookTable 1, and so on. Inserting or reordering members changes the numbers of those
        /// after it.
        /// </summary>
        Dinner_menu_waiter,
        BookTable,
        FastFoodPrePay,
        FastFoodSaveOrder,
        FastFoodUIDSave,
        TakeMeal,
        Multi,
        MultiBilling,
        User,
        Dinner,
        JingDongOrder,
        MeiTunWaiMai,
        UploadDown,
        CSharpCF,
        JAVA,
        Cy,
        Hy,
        FastFood,
        快餐,
        中餐,
        甜品水吧,
        Retail,
        Restful,
        StoreMode,
        FixedMode,
        SupermarkMode,
        SupermarkFixedMode,
        SelfService,
        SelfOrder,
        SelfAndService,
        WctQrOrder,
        WctSeatOrder,
        WctPrepaid
    }
}
