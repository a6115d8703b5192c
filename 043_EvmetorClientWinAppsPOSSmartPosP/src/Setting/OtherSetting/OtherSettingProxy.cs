/*
 * Loads and saves the POS client's miscellaneous settings, such as automatic card numbers, daily
 * bill numbers, close-pay, timed screen capture, layout sizes and many Y/N switches, through
 * SystemParmProxy and SQLiteSystemParmProxy. The constructor takes a type name that picks which
 * groups are read into the properties, and keeps it so that Save later writes back the group
 * chosen by that same name. An unlisted or empty name reads nearly every group, and Save then runs
 * a long chain of writers. Most writers store a value locally first and copy it into the
 * Npgsysparm store only when that write succeeds. Card numbers come from GetCardNo or
 * GetCurrentCardNum, which both advance a stored counter and fall back to MinCardNo, and both
 * depend on GetAutoCardNoData having loaded the limits first.
 */
using System;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting
{
    /// <summary>
    /// Each property keeps the value from the last load or assignment. Getters read storage again
    /// each time they are called, and Save writes the current property values rather than rereading
    /// anything.
    /// </summary>
    public class OtherSettingProxy
    {
        /// <summary>
        /// The type name given to the constructor. Save switches on it to choose what to write, so
        /// an instance is saved under the same name it was created with.
        /// </summary>
        private string _type = "";

        /// <summary>
        /// Filled by GetAutoCardNoData. GetCardNo and GetCurrentCardNum read its MaxCardNo,
        /// MinCardNo, LastDate and AutoCardResetTime, so those values only reflect storage after
        /// that load has run.
        /// </summary>
        private AutoCardNoData _autoCardNoData = new AutoCardNoData();
        /// <summary>
        /// 自动牌号
        /// </summary>
        public AutoCardNoData AutoCardNoData
        {
            get { return _autoCardNoData; }
            set { _autoCardNoData = value; }
        }

        /// <summary>
        /// Loaded by GetClosePay from the AutoClosePay and ClosePayTime keys and written back by
        /// SaveClosePay.
        /// </summary>
        private ClosePayData _closePay = new ClosePayData();
        /// <summary>
        /// 自动备用金
        /// </summary>
        public ClosePayData ClosePay
        {
            get { return _closePay; }
            set { _closePay = value; }
        }
        /// <summary>
        /// 日单号
        /// </summary>
        private DateBiilNoData _dateBiilNo = new DateBiilNoData();
        /// <summary>
        /// Filled by GetDateBiilNo from the IsOpen, MinNum and MaxNum keys, which are read from the
        /// Npgsysparm store.
        /// </summary>
        public DateBiilNoData DateBiilNo
        {
            get { return _dateBiilNo; }
            set { _dateBiilNo = value; }
        }

        /// <summary>
        /// 牌号设置
        /// </summary>
        private CardNoTipData m_cardNoTip = new CardNoTipData();
        /// <summary>
        /// Only the CardNoTip flag of this object is read and written here, and only through the
        /// local CardNoTip key.
        /// </summary>
        public CardNoTipData CardNoTip
        {
            get { return m_cardNoTip; }
            set { m_cardNoTip = value; }
        }

        /// <summary>
        /// Stays false until GetAutoClearDesk runs, even though that getter uses "Y" as its default
        /// argument.
        /// </summary>
        private bool m_AutoClearDesk;
        /// <summary>
        /// 是否自动清台
        /// </summary>
        public bool AutoClearDesk
        {
            get { return m_AutoClearDesk; }
            set { m_AutoClearDesk = value; }
        }

        /// <summary>
        /// Backing value of ShowScanTime. It holds 10, the same default GetShowScanTime passes,
        /// until that method loads the stored interval.
        /// </summary>
        private int m_showscanTime = 10;
        /// <summary>
        /// 模块启动
        /// </summary>
        public string StartModuleCode
        {
            // Filled from the startMainMenuItem key by GetStartModuleCode, with saleDefault as the
            // default argument.
            get;
            set;
        }
        /// <summary>
        /// 是否显示定时被截图
        /// </summary>
        private bool m_showscan;
        public bool ShowScan
        {
            get { return m_showscan; }
            set { m_showscan = value; }
        }
        /// <summary>
        /// 定时被截图间隔时间
        /// </summary>
        public int ShowScanTime
        {
            get { return m_showscanTime; }
            set { m_showscanTime = value; }
        }

        /// <summary>
        /// Loaded from the Wct3AutoAccount key in the Npgsysparm store, with "Y" as the default
        /// argument.
        /// </summary>
        private bool m_wct3AutoAccount;
        /// <summary>
        /// wctWebPos管理营业自动对账
        /// </summary>
        public bool Wct3AutoAccount
        {
            get { return m_wct3AutoAccount; }
            set { m_wct3AutoAccount = value; }
        }

        /// <summary>
        /// Loaded by GetWctTakeAwayAuto. GetWctTakeAwayAutoDelivery rereads the stored key instead
        /// of using this field, so assigning the property does not change the delivery result.
        /// </summary>
        private bool m_wctTakeAwayAuto;
        public bool WctTakeAwayAuto
        {
            get { return m_wctTakeAwayAuto; }
            set { m_wctTakeAwayAuto = value; }
        }

        /// <summary>
        /// 标准版闪点外卖配送费
        /// </summary>
        private bool m_wctTakeAwayAutoDelivery;
        /// <summary>
        /// Set by GetWctTakeAwayAutoDelivery, which forces it to false whenever the take-away
        /// switch is off in storage.
        /// </summary>
        public bool WctTakeAwayAutoDelivery
        {
            get { return m_wctTakeAwayAutoDelivery; }
            set { m_wctTakeAwayAutoDelivery = value; }
        }

        /// <summary>
        /// Starts true. SaveLockable writes it as Y or N to the Lockable key in both stores.
        /// </summary>
        private bool m_lockable = true;
        /// <summary>
        /// 是否启用锁屏
        /// </summary>
        public bool Lockable
        {
            get { return m_lockable; }
            set { m_lockable = value; }
        }
        /// <summary>
        /// Loaded from the QuickPay key by GetQuickPay, which turns a null or blank stored value
        /// into an empty string.
        /// </summary>
        private string m_quickpay;
        /// <summary>
        ///快捷键 
        /// </summary>
        public string QuickPay
        {
            get { return m_quickpay; }
            set { m_quickpay = value; }
        }
        /// <summary>
        /// 菜品签名
        /// </summary>
        public bool ItemSignShow
        {
            get;
            set;
        }

        /// <summary>
        /// Loaded from the CodePayOpen key with "Y" as the default argument, and written back by
        /// SaveCodePayOpen.
        /// </summary>
        public bool CodePayOpen
        {
            get;
            set;
        }
        /// <summary>
        /// 是否手工调整菜价
        /// </summary>
        public bool SelfRegu
        {
            get;
            set;
        }

        /// <summary>
        /// 菜品区分类型
        /// </summary>
        private String m_typeVisible;
        /// <summary>
        /// Unlike most settings here, this text lives only in the SQLite parameter store, through
        /// GetTypeVisible and SaveTypeVisible.
        /// </summary>
        public String TypeVisible
        {
            get { return m_typeVisible; }
            set { m_typeVisible = value; }
        }
        /// <summary>
        /// Loaded from the SubdVisible key with "Y" as the default argument. The backing field is
        /// declared just below the property.
        /// </summary>
        public bool SubdVisible
        {
            get { return m_subdVisible; }
            set { m_subdVisible = value; }
        }
        private bool m_subdVisible;

        /// <summary>
        /// Loaded by GetKitWeightConfrim from the Npgsysparm store, with "Y" as the default
        /// argument.
        /// </summary>
        public bool KitWeightConfrim
        {
            get { return m_KitWeightConfrim; }
            set { m_KitWeightConfrim = value; }
        }
        private bool m_KitWeightConfrim;

        /// <summary>
        /// Read and written only in the local store, through GetIsFullScreen and SaveIsFullScreen.
        /// </summary>
        public bool IsFullScreen
        {
            get;
            set;
        }
        /// <summary>
        /// Dish tile size and font defaults. They hold until GetdishWidth, GetdishHeigh and
        /// GetdishFont load the stored values, and those getters fall back to the same numbers.
        /// </summary>
        private int m_dishwidth = 120;
        private int m_dishheight = 120;
        private int m_dishfont = 10;
        public int dishWidth
        {
            get { return m_dishwidth; }
            set { m_dishwidth = value; }
        }
        public int dishHeight
        {
            get { return m_dishheight; }
            set { m_dishheight = value; }
        }
        public int dishFont
        {
            get { return m_dishfont; }
            set { m_dishfont = value; }
        }

        private int m_rbselect;
        /// <summary>
        /// Loaded from the rbSelect key with 0 as the default and written back by SaverbSelect.
        /// </summary>
        public int rbSelect
        {
            get { return m_rbselect; }
            set { m_rbselect = value; }
        }

        /// <summary>
        /// Table tile defaults of 202 by 128. GetTableWidth and GetTableHeigh use the same numbers
        /// as their default parameter values.
        /// </summary>
        private int m_tablewidth = 202;
        private int m_tableheight = 128;
        public int tableWidth
        {
            get { return m_tablewidth; }
            set { m_tablewidth = value; }
        }
        public int tableHeight
        {
            get { return m_tableheight; }
            set { m_tableheight = value; }
        }
        public int tableColumns
        {
            get { return m_tableColumns; }
            set { m_tableColumns = value; }
        }
        /// <summary>
        /// The column count starts at 0, the same default GetTableColumns passes.
        /// </summary>
        private int m_tableColumns;

        /// <summary>
        /// Starts at 3, the same value GetWaiterInType parses when the key is absent.
        /// </summary>
        private int m_WaiterInType = 3;
        public int WaiterInType
        {
            get { return m_WaiterInType; }
            set { m_WaiterInType = value; }
        }

        /// <summary>
        /// Loaded with "N" as the default argument, so it stays false unless storage holds exactly
        /// "Y".
        /// </summary>
        private bool m_ItemIsCurOper = false;
        public bool ItemIsCurOper
        {
            get { return m_ItemIsCurOper; }
            set { m_ItemIsCurOper = value; }
        }

        /// <summary>
        /// Loaded with "Y" as the default argument, whereas the field itself starts false until
        /// GetItemIsSaleter runs.
        /// </summary>
        private bool m_ItemIsSaleter = false;
        public bool ItemIsSaleter
        {
            get { return m_ItemIsSaleter; }
            set { m_ItemIsSaleter = value; }
        }

        /// <summary>
        ///AES加密密钥
        /// </summary>
        private String m_aesSecretKey = "";
        /// <summary>
        /// Per-tenant value handled only by GetAESSecretKey and SaveAESSecretKey. Neither the
        /// constructor nor Save touches it.
        /// </summary>
        public String AESSecretKey
        {
            get { return m_aesSecretKey; }
            set { m_aesSecretKey = value; }
        }

        /// <summary>
        /// Keeps the type name for Save and loads only the matching group, so every property
        /// outside that group keeps its field initializer. For example, new
        /// OtherSettingProxy("ShowScan") reads ShowScan and ShowScanTime and nothing else. "NULL"
        /// loads nothing, and any name not listed, including the empty default, takes the default
        /// branch. The getters use int.Parse and DateTime.Parse, so malformed stored text throws
        /// out of the constructor.
        /// </summary>
        public OtherSettingProxy(string _typename = "")
        {
            _type = _typename;
            switch (_typename)
            {
                case "AutoCardNoData":
                    GetAutoCardNoData();
                    break;
                case "DateBiilNoData":
                    GetDateBiilNo();
                    break;
                case "ClosePay":
                    GetClosePay();
                    break;
                case "CardNoTip":
                    GetCardNoTip();
                    break;
                case "AutoClearDesk":
                    GetAutoClearDesk();
                    break;
                case "SubdVisible":
                    GetSubdVisible();
                    break;
                case "ItemSignShow":
                    GetItemSignShow();
                    break;
                case "SelfRegu":
                    GetSelfRegu();
                    break;
                case "CodePayOpen":
                    GetCodePayOpen();
                    break;
                case "StartModuleCode":
                    GetStartModuleCode();
                    break;
                // The switch and its interval are loaded together because SaveShowScan writes both
                // of them.
                case "ShowScan":
                    GetShowScan();
                    GetShowScanTime();
                    break;
                case "Wct3AutoAccount":
                    GetWct3AutoAccount();
                    break;

                case "KitchenPrintVisible":
                    GetKitchenPrintVisible();
                    break;

                case "Lockable":
                    GetLockable();
                    break;
                case "QuickPay":
                    GetQuickPay();
                    break;
                case "TypeVisible":
                    GetTypeVisible();
                    break;
                case "dishWidth":
                    GetdishWidth();
                    break;
                case "dishHeight":
                    GetdishHeigh();
                    break;
                case "dishFont":
                    GetdishFont();
                    break;
                case "rbSelect":
                    GetrbSelect();
                    break;
                case "AllSearch":
                    GetAllSearch();
                    break;
                case "IsFullScreen":
                    GetIsFullScreen();
                    break;
                case "WctTakeAwayAuto":
                    GetWctTakeAwayAuto();
                    break;
                case "WctTakeAwayAutoDelivery":
                    GetWctTakeAwayAutoDelivery();
                    break;
                case "KitWeightConfrim":
                    GetKitWeightConfrim();
                    break;
                case "WaiterInType":
                    GetWaiterInType();
                    break;
                case "ItemIsCurOper":
                    GetItemIsCurOper();
                    break;
                case "ItemIsSaleter":
                    GetItemIsSaleter();
                    break;
                // Width, height and column count of the table tiles are loaded in one step.
                case "TableSize":
                    GetTableWidth();
                    GetTableHeigh();
                    GetTableColumns();
                    break;
                case "PageSetting":
                    // Only computes screen-based default page sizes. The stored sizes are read
                    // later through GetDishPageRow and the related getters, which fall back to
                    // these defaults.
                    GetPageSetting();
                    break;
                // Leaves every property at its field initializer. This suits callers that only use
                // members which read storage themselves, such as Taxrate or GetdishQuick.
                case "NULL":
                    break;
                default:
                    // Each getter reads its own keys and fills only its own property, so the order
                    // of these calls does not change the loaded values.
                    GetAutoCardNoData();
                    GetClosePay();
                    GetCardNoTip();
                    GetAutoClearDesk();
                    GetSubdVisible();
                    GetKitWeightConfrim();
                    GetStartModuleCode();
                    GetShowScan();
                    GetShowScanTime();
                    GetWct3AutoAccount();
                    GetWctTakeAwayAuto();
                    GetLockable();
                    GetQuickPay();
                    GetTypeVisible();
                    GetItemSignShow();
                    GetSelfRegu();
                    GetDateBiilNo();
                    GetCodePayOpen();
                    GetdishHeigh();
                    GetdishWidth();
                    GetdishFont();
                    GetTableWidth();
                    GetTableHeigh();
                    GetTableColumns();
                    GetrbSelect();
                    GetIsFullScreen();
                    GetWaiterInType();
                    GetItemIsCurOper();
                    GetItemIsSaleter();
                    GetKitchenPrintVisible();
                    break;
            }
        }
        /// <summary>
        /// The enabled flag, reset time and limits come from the Npgsysparm store. The last-used
        /// date and the current number come from the local store.
        /// </summary>
        public void GetAutoCardNoData()
        {
            _autoCardNoData.IsAutoCardNoEnabled = ("Y" == SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoCardNo", "Y"));
            // A time-only value such as the default parses to that clock time on today's date. A
            // full date and time, as GetCurrentCardNum writes it, keeps its own date.
            _autoCardNoData.AutoCardResetTime = DateTime.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoCardResetTime", "23:59:59"));
            // The default here is a time-only string, so a missing AutoCardLastDate parses to
            // today and LastDate then falls on today.
            DateTime LastDate = DateTime.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AutoCardLastDate", "23:59:59"));
            // Combines the date of the last use with the clock time of the reset. Example: a last
            // use on day 61 and a reset time of 04:00:00 give LastDate on day 61 at 04:00:00.
            string resetTime = string.Format("{0} {1}", LastDate.ToString("yyyy-MM-dd"), _autoCardNoData.AutoCardResetTime.ToString("HH:mm:ss"));

            _autoCardNoData.LastDate = DateTime.Parse(resetTime);

            // MaxCardNo defaults to 100 and MinCardNo to 1. int.Parse throws if either limit is
            // stored as non-numeric text.
            _autoCardNoData.MaxCardNo = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoMaxCardNo", "100"));
            _autoCardNoData.MinCardNo = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoMinCardNo", "1"));
            // This is the next number to hand out, because GetCurrentCardNum stores the number
            // after the one it returns.
            _autoCardNoData.CurrentCardNo = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AutoCurrentCardNo", "1"));
        }
        /// <summary>
        /// 日单号
        /// </summary>
        public void GetDateBiilNo()
        {
            // Only exactly "Y" turns daily bill numbers on. The range defaults to 1 through 5, and
            // a non-numeric bound throws.
            _dateBiilNo.IsOpen = (SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOpen", "N") == "Y");
            _dateBiilNo.MinNum = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "MinNum", "1"));
            _dateBiilNo.MaxNum = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "MaxNum", "5"));
        }
        public void GetClosePay()
        {
            _closePay.IsClosePayViewEnabled = (SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoClosePay", "N") == "Y");
            // ClosePayTime defaults to 0 and must parse as an integer.
            _closePay.ClosePayTime = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ClosePayTime", "0"));
        }
        public void GetCardNoTip()
        {

            // Reads the local store only. Any stored value other than "Y" turns the tip off, and
            // "Y" is the default argument.
            m_cardNoTip.CardNoTip = SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("CardNoTip", "Y").Equals("Y");
        }
        /// <summary>
        /// Hands out a number from the local counter and compares only calendar days, not the reset
        /// time. It uses MinCardNo and MaxCardNo as loaded by GetAutoCardNoData. Example with
        /// limits 1 and 100 and a stored 100 today: it returns 100 and stores 101. The next call
        /// sees 101 above 100, returns 1 and stores 2.
        /// </summary>
        public int GetCardNo(bool preview = false)
        {
            DateTime LastDate = new DateTime();
            int cardNo = 0;
            // The default date lies long before today, so a missing value leads to MinCardNo on
            // the first call.
            LastDate = DateTime.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AutoCardLastDate", "1990-01-01"));
            cardNo = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AutoCurrentCardNo", "1"));
            // Resets to MinCardNo when the stored number has passed MaxCardNo, or when the stored
            // last date falls on a different calendar day from now.
            if (cardNo > _autoCardNoData.MaxCardNo || LastDate.Date != DateTime.Now.Date)
            {
                cardNo = _autoCardNoData.MinCardNo;
            }
            // In preview the stored counter and last-used date are left unchanged, so the same
            // number comes back on the next call.
            if (!preview)
            {
                // Both writes go to the local store only, with no Npgsysparm copy. The counter is
                // stored as the returned number plus one.
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCurrentCardNo", (cardNo + 1).ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCardLastDate", DateTime.Now.ToString("yyyy-MM-dd"), -1L, null, 0, SysParmsCategory.SettingOther);
            }

            return cardNo;

        }

        /// <summary>
        /// 是否自动清台
        /// </summary>
        /// <returns></returns>
        public bool GetAutoClearDesk()
        {
            AutoClearDesk = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoClearDesk", "Y") == "Y";
            return AutoClearDesk;
        }
        /// <summary>
        /// 显示标签
        /// </summary>
        /// <returns></returns>
        public bool GetSubdVisible()
        {
            SubdVisible = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "SubdVisible", "Y") == "Y";
            return SubdVisible;
        }

        /// <summary>
        /// Only exactly "Y" in the stored text sets the property true.
        /// </summary>
        public bool GetKitWeightConfrim()
        {
            KitWeightConfrim = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "KitWeightConfrim", "Y") == "Y";
            return KitWeightConfrim;
        }
        /// <summary>
        /// 手持点餐类型
        /// </summary>
        /// <returns></returns>
        public bool GetWaiterInType()
        {
            WaiterInType = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "WaiterInType", "3"));
            return KitWeightConfrim;
        }
        /// <summary>
        /// 售卖人是否必填
        /// </summary>
        /// <returns></returns>
        public bool GetItemIsSaleter()
        {
            ItemIsSaleter = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ItemIsSaleter", "Y") == "Y";
            return ItemIsSaleter;
        }
        /// <summary>
        /// 售卖人是否从当前用户获取
        /// </summary>
        /// <returns></returns>
        public bool GetItemIsCurOper()
        {
            ItemIsCurOper = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ItemIsCurOper", "N") == "Y";
            return ItemIsCurOper;
        }
        /// <summary>
        /// Loaded with "N" as the default argument and written back by SaveItemSignShow.
        /// </summary>
        public bool GetItemSignShow()
        {
            ItemSignShow = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ItemSignShow", "N") == "Y";
            return ItemSignShow;
        }
        /// <summary>
        /// Loaded with "N" as the default argument, so manual price changes stay off unless storage
        /// holds "Y".
        /// </summary>
        public bool GetSelfRegu()
        {
            SelfRegu = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "SelfRegu", "N") == "Y";
            return SelfRegu;
        }
        public bool GetCodePayOpen()
        {
            CodePayOpen = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "CodePayOpen", "Y") == "Y";
            return CodePayOpen;
        }
        /// <summary>
        /// Reads the local store only, matching SaveIsFullScreen, which makes no Npgsysparm copy.
        /// </summary>
        public bool GetIsFullScreen()
        {
            IsFullScreen = SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("IsFullScreen", "Y") == "Y";
            return IsFullScreen;
        }
        /// <summary>
        /// Uses the key startMainMenuItem, the same key SaveStartModuleCode writes.
        /// </summary>
        public string GetStartModuleCode()
        {
            StartModuleCode = SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("startMainMenuItem", "saleDefault");
            return StartModuleCode;
        }
        public bool GetShowScan()
        {
            ShowScan = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ShowScan", "Y") == "Y";
            return ShowScan;
        }
        /// <summary>
        /// The interval defaults to 10, the same value the field starts with. A non-numeric stored
        /// interval throws.
        /// </summary>
        public int GetShowScanTime()
        {
            ShowScanTime = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ShowScanTime", "10"));
            return ShowScanTime;
        }
        public bool GetWct3AutoAccount()
        {
            Wct3AutoAccount = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "Wct3AutoAccount", "Y") == "Y";
            return Wct3AutoAccount;
        }
        public bool GetWctTakeAwayAuto()
        {
            WctTakeAwayAuto = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAuto", "Y") == "Y";
            return WctTakeAwayAuto;
        }

        /// <summary>
        /// 标准版闪点外卖配送费
        /// </summary>
        /// <returns></returns>
        public bool GetWctTakeAwayAutoDelivery()
        {
            if (SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAuto", "Y") == "Y")
            {
                WctTakeAwayAutoDelivery = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAutoDelivery", "Y") == "Y";
            }
            else
            {
                WctTakeAwayAutoDelivery = false;
            }
            return WctTakeAwayAutoDelivery;
        }

        public bool GetLockable()
        {
            Lockable = true;
            return Lockable;
        }
        /// <summary>
        /// Uses IsNullOrWhiteSpace, so the property and the return value are never null.
        /// </summary>
        public string GetQuickPay()
        {
            string quickpay = SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "QuickPay", "");
            QuickPay = !string.IsNullOrWhiteSpace(quickpay) ? quickpay : "";
            return QuickPay;
        }

        /// <summary>
        /// Normalises the value the same way GetQuickPay does, but reads it from
        /// SQLiteSystemParmProxy rather than the Npgsysparm store.
        /// </summary>
        public String GetTypeVisible()
        {
            string quickpay = SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("TypeVisible", "");
            TypeVisible = !string.IsNullOrWhiteSpace(quickpay) ? quickpay : "";
            return TypeVisible;
        }
        /// <summary>
        /// 点菜页面中菜牌的宽度
        /// </summary>
        /// <returns></returns>
        public int GetdishWidth(string defaultWidth = "120")
        {
            dishWidth = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("dishWidth", "120"));
            return dishWidth;
        }
        /// <summary>
        /// 点菜页面中菜牌的高度
        /// </summary>
        /// <returns></returns>
        public int GetdishHeigh(string defaultHeight = "120")
        {
            dishHeight = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("dishHeight", "120"));
            return dishHeight;
        }
        /// <summary>
        /// 点菜页面中菜牌中字体大小
        /// </summary>
        /// <returns></returns>
        public int GetdishFont()
        {
            dishFont = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("dishFont", "10"));
            return dishFont;
        }
        /// <summary>
        /// 点菜页面中菜牌上方明细窗口显示方式
        /// </summary>
        /// <returns></returns>
        public int GetrbSelect()
        {
            rbSelect = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("rbSelect", "0"));
            return rbSelect;
        }
        /// <summary>
        /// 快速点菜模式
        /// </summary>
        /// <returns></returns>
        public int GetdishQuick()
        {
            return int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("dishQuick", "0"));
        }
        /// <summary>
        /// 开台点菜模式
        /// </summary>
        /// <returns></returns>
        public int GetdishTable()
        {
            return int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("dishTable", "0"));
        }
        /// <summary>
        /// table的宽度
        /// </summary>
        /// <returns></returns>
        public int GetTableWidth(string defaultWidth = "202")
        {
            tableWidth = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("tableWidth", defaultWidth));
            return tableWidth;
        }
        /// <summary>
        /// table的高度
        /// </summary>
        /// <returns></returns>
        public int GetTableHeigh(string defaultHeigh = "128")
        {
            tableHeight = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("tableHeight", defaultHeigh));
            return tableHeight;
        }

        /// <summary>
        /// Defaults to 0 and is written back by SaveTableColumns.
        /// </summary>
        public int GetTableColumns()
        {
            tableColumns = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("tableColumns", "0"));
            return tableColumns;
        }

        /// <summary>
        /// Read from storage on each call, with no backing property. SetAllSearch writes the same
        /// key.
        /// </summary>
        public int GetAllSearch()
        {
            return int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AllSearch", "0"));
        }

        /// <summary>
        /// Writes back the group chosen at construction and returns what the writers report. When
        /// adding a group, add matching labels to both switches, because Save only knows the name
        /// that was passed to the constructor.
        /// </summary>
        public bool Save()
        {
            // Starts false, so a type that reaches no writer, such as AllSearch or NULL, makes
            // Save return false.
            bool result = false;
            switch (_type)
            {
                case "AutoCardNoData":
                    result = SaveAutoCardNoData();
                    break;
                case "ClosePay":
                    result = SaveClosePay();
                    break;
                case "DateBiilNoData":
                    result = SaveDateBiilNo();
                    break;
                case "CardNoTip":
                    result = SaveCardNoTip();
                    break;
                case "AutoClearDesk":
                    result = SaveAutoClearDesk();
                    break;
                case "SubdVisible":
                    result = SaveSubdVisible();
                    break;
                case "KitchenPrintVisible":
                    result = SaveKitchenPrintVisible();
                    break;
                case "ItemSignShow":
                    result = SaveItemSignShow();
                    break;
                case "SelfRegu":
                    result = SaveSelfRegu();
                    break;
                case "CodePayOpen":
                    result = SaveCodePayOpen();
                    break;
                case "IsFullScreen":
                    result = SaveIsFullScreen();
                    break;
                case "ShowScan":
                    result = SaveShowScan();
                    break;
                case "Wct3AutoAccount":
                    result = SaveWct3AutoAccount();
                    break;
                case "WctTakeAwayAuto":
                    result = SaveWctTakeAwayAuto();
                    break;
                case "WctTakeAwayAutoDelivery":
                    result = SaveWctTakeAwayAutoDelivery();
                    break;
                case "Lockable":
                    result = SaveLockable();
                    break;
                case "QuickPay":
                    result = SaveQuickPay();
                    break;
                case "TypeVisible":
                    result = SaveTypeVisible();
                    break;
                case "dishWidth":
                    result = SavedishWidth();
                    break;

                case "dishHeight":
                    result = SavedishHeight();
                    break;
                case "dishFont":
                    result = SavedishFont();
                    break;
                case "rbSelect":
                    result = SaverbSelect();
                    break;
                case "WaiterInType":
                    result = SaveWaiterInType();
                    break;
                case "SaveItemIsSaleter":
                    result = SaveItemIsSaleter();
                    break;
                case "SaveItemIsCurOper":
                    result = SaveItemIsCurOper();
                    break;
                case "tableWidth":
                    result = SaveTableWidth();
                    break;
                case "tableHeight":
                    result = SaveTableHeight();
                    break;
                case "tableColumns":
                    result = SaveTableColumns();
                    break;
                case "StartModuleCode":
                    result = SaveStartModuleCode();
                    break;
                // These types load no settings group, so there is nothing to write.
                case "AllSearch":
                case "NULL":
                    break;

                default:
                    // The chain stops at the first writer that returns false. Settings written
                    // before it stay written, and the ones after it are not attempted.
                    // SetdishQuickParamete and SetdishTableParamete run with their default
                    // argument, so a full save stores 1 for both modes.
                    result = SaveClosePay();
                    if (result)
                    {
                        result = SaveAutoCardNoData();
                    }
                    if (result)
                    {
                        result = SaveKitchenPrintVisible();
                    }
                    if (result)
                    {
                        result = SaveDateBiilNo();
                    }
                    if (result)
                    {
                        result = SaveCardNoTip();
                    }
                    if (result)
                    {
                        result = SaveAutoClearDesk();
                    }
                    if (result)
                    {
                        result = SaveSubdVisible();
                    }
                    if (result)
                    {
                        result = SaveWaiterInType();
                    }
                    if (result)
                    {
                        result = SaveItemSignShow();
                    }
                    if (result)
                    {
                        result = SaveSelfRegu();
                    }

                    if (result)
                    {
                        result = SaveStartModuleCode();
                    }
                    if (result)
                    {
                        result = SaveShowScan();
                    }
                    if (result)
                    {
                        result = SaveWct3AutoAccount();
                    }

                    if (result)
                    {
                        result = SaveLockable();
                    }
                    if (result)
                    {
                        result = SaveQuickPay();
                    }
                    if (result)
                    {
                        result = SaveTypeVisible();
                    }
                    if (result)
                    {
                        result = SaveCodePayOpen();
                    }
                    if (result)
                    {
                        result = SaveIsFullScreen();
                    }
                    if (result)
                    {
                        result = SavedishWidth();
                    }

                    if (result)
                    {
                        result = SavedishHeight();
                    }
                    if (result)
                    {
                        result = SavedishFont();
                    }
                    if (result)
                    {
                        result = SaverbSelect();
                    }
                    if (result)
                    {
                        result = SetdishQuickParamete();
                    }
                    if (result)
                    {
                        result = SetdishTableParamete();
                    }
                    if (result)
                    {
                        result = SaveWctTakeAwayAuto();
                    }
                    if (result)
                    {
                        result = SaveItemIsSaleter();
                    }
                    if (result)
                    {
                        result = SaveItemIsCurOper();
                    }
                    if (result)
                    {
                        result = SaveTableWidth();
                    }
                    if (result)
                    {
                        result = SaveTableColumns();
                    }

                    break;
            }


            return result;
        }
        /// <summary>
        /// Returns the current card number and advances the stored counter. It resets to MinCardNo
        /// once the reset moment has passed or the day has changed. It needs LastDate,
        /// AutoCardResetTime and the limits from GetAutoCardNoData. Any parse or storage exception
        /// is caught and logged, and its message goes into ErrMessage with Data left unset.
        /// </summary>
        public SQLResult<int> GetCurrentCardNum()
        {
            SQLResult<int> result = new SQLResult<int>();
            // ErrMessage is cleared here and set again only in the catch block.
            result.ErrMessage = string.Empty;
            try
            {
                // The counter is reread from storage rather than taken from the value
                // GetAutoCardNoData loaded earlier.
                _autoCardNoData.CurrentCardNo = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AutoCurrentCardNo", "1"));
                // The difference in day of year between now and the last use. Example: today on
                // day 62 and the last use on day 61 give 1, which forces a reset.
                int sub_day_num = DateTime.Now.DayOfYear - _autoCardNoData.LastDate.DayOfYear;

                // Example: with the reset moment today at 04:00:00, a call at 09:00:00 compares
                // below zero and resets, while a call at 03:00:00 continues unless the day
                // differs. The reset moment then moves forward and LastDate becomes now, so later
                // calls on the same day do not reset again.
                if (DateTime.Compare(_autoCardNoData.AutoCardResetTime, DateTime.Now) < 0 || sub_day_num != 0)
                {
                    _autoCardNoData.CurrentCardNo = _autoCardNoData.MinCardNo;
                    // This moves the reset moment to the day after today at the same clock time.
                    // Example: a reset time on day 60, with today being day 62, gives subday 2,
                    // and the reset moves to day 63. Whole calendar days are counted, so a reset
                    // time from an earlier year also lands on the day after today.
                    int subday = (DateTime.Now.Date - _autoCardNoData.AutoCardResetTime.Date).Days;
                    _autoCardNoData.AutoCardResetTime = _autoCardNoData.AutoCardResetTime.AddDays(subday + 1);
                    // The new reset moment is saved with its full date to both stores.
                    // GetAutoCardNoData then parses that stored date rather than today's.
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCardResetTime", _autoCardNoData.AutoCardResetTime.ToString("yyyy-MM-dd HH:mm:ss"), -1L, null, 0, SysParmsCategory.SettingOther);
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardResetTime", _autoCardNoData.AutoCardResetTime.ToString("yyyy-MM-dd HH:mm:ss"));

                    GLog.Instance.WriteLog(string.Format("重置自动牌号:[{0}],重置时间[{1}],当前时间[{2}]", _autoCardNoData.CurrentCardNo.ToString(), _autoCardNoData.LastDate.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), GLogEnum.Warning);
                }
                // The next number wraps past MaxCardNo. Example: limits 1 and 100 with a current
                // 100 give 101, which becomes 1.
                int cardNo_new = _autoCardNoData.CurrentCardNo + 1;
                if (cardNo_new > _autoCardNoData.MaxCardNo)
                {
                    cardNo_new = _autoCardNoData.MinCardNo;
                }
                // LastDate is set to now, so the day-of-year check passes on later calls today.
                _autoCardNoData.LastDate = DateTime.Now;

                // Unlike GetCardNo, the last date is stored with its time of day as well.
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCardLastDate", _autoCardNoData.LastDate.ToString("yyyy-MM-dd HH:mm:ss"), -1L, null, 0, SysParmsCategory.SettingOther);

                SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCurrentCardNo", cardNo_new.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);

                // The caller gets the number before the increment. The property and the stored
                // counter then hold the next number.
                result.Data = _autoCardNoData.CurrentCardNo;

                GLog.Instance.WriteLog(string.Format("获取自动牌号:[{0}]", result.Data.ToString()), GLogEnum.Warning);
                _autoCardNoData.CurrentCardNo = cardNo_new;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "获取自动牌号出错:" + ex.Message;
                GLog.Instance.WriteLog("error from OtherSettingProxy.SaveCurrentCardNum():获取自动牌号出错" + ex.Message, GLogEnum.Error);
            }
            return result;
        }
        /// <summary>
        /// Each value goes to the local store first and is copied to Npgsysparm only after that
        /// write succeeds. The return value reflects only the AutoClosePay write, and ClosePayTime
        /// is written only when that write succeeded.
        /// </summary>
        private bool SaveClosePay()
        {
            bool saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoClosePay", _closePay.IsClosePayViewEnabled ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (saveResult)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoClosePay", (_closePay.IsClosePayViewEnabled ? "Y" : "N"));

                if (SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("ClosePayTime", _closePay.ClosePayTime.ToString(), -1L, null, 0, SysParmsCategory.SettingOther))
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ClosePayTime", _closePay.ClosePayTime.ToString());

            }
            return saveResult;
        }
        /// <summary>
        /// 日单号
        /// </summary>
        /// <returns></returns>
        private bool SaveDateBiilNo()
        {
            bool saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("IsOpen", _dateBiilNo.IsOpen ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (saveResult)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsOpen", (_dateBiilNo.IsOpen ? "Y" : "N"));

                if (SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("MinNum", _dateBiilNo.MinNum.ToString(), -1L, null, 0, SysParmsCategory.SettingOther))

                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "MinNum", _dateBiilNo.MinNum.ToString());

                if (SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("MaxNum", _dateBiilNo.MaxNum.ToString(), -1L, null, 0, SysParmsCategory.SettingOther))
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "MaxNum", _dateBiilNo.MaxNum.ToString());

            }
            return saveResult;
        }
        /// <summary>
        /// 自动牌号
        /// </summary>
        /// <returns></returns>
        private bool SaveAutoCardNoData()
        {

            bool saveResult = false;

            saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCardNo", _autoCardNoData.IsAutoCardNoEnabled ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (saveResult)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardNo", (_autoCardNoData.IsAutoCardNoEnabled ? "Y" : "N"));

                // Only the clock time is saved, so the reset moment parses to the current day
                // again when it is next loaded.
                saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCardResetTime", _autoCardNoData.AutoCardResetTime.ToString("HH:mm:ss"), -1L, null, 0, SysParmsCategory.SettingOther);
                if (saveResult)
                {
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardResetTime", _autoCardNoData.AutoCardResetTime.ToString("HH:mm:ss"));

                }
                _autoCardNoData.LastDate = DateTime.Now;
                // Written in the default DateTime format of the current culture, unlike the
                // yyyy-MM-dd text GetCardNo writes. The readers parse both forms with
                // DateTime.Parse.
                saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCardLastDate", _autoCardNoData.LastDate.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
                if (saveResult)
                {
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardLastDate", _autoCardNoData.LastDate.ToString());

                }

            }


            if (saveResult)
            {
                saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoMaxCardNo", _autoCardNoData.MaxCardNo.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
                if (saveResult)
                {
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoMaxCardNo", _autoCardNoData.MaxCardNo.ToString());

                }
            }

            if (saveResult)
            {
                saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoMinCardNo", _autoCardNoData.MinCardNo.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
                if (saveResult)
                {
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoMinCardNo", _autoCardNoData.MinCardNo.ToString());

                }
            }

            if (saveResult)
            {
                // Restarting at MinCardNo keeps the counter inside limits that may just have
                // changed. Example: with MaxCardNo lowered from 100 to 50 and a stored counter of
                // 80, GetCurrentCardNum would otherwise return 80.
                _autoCardNoData.CurrentCardNo = _autoCardNoData.MinCardNo;

                saveResult = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoCurrentCardNo", _autoCardNoData.CurrentCardNo.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
                if (saveResult)
                {
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCurrentCardNo", _autoCardNoData.CurrentCardNo.ToString());

                }
            }
            return saveResult;
        }
        /// <summary>
        /// 牌号设置
        /// </summary>
        /// <returns></returns>
        private bool SaveCardNoTip()
        {
            // Writes the local store only, matching GetCardNoTip, which reads it there.
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("CardNoTip", m_cardNoTip.CardNoTip ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);

        }
        private bool SaveAutoClearDesk()
        {
            // Returns the result of the local write. The Npgsysparm copy is made only after that
            // write succeeds.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AutoClearDesk", AutoClearDesk ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoClearDesk", AutoClearDesk ? "Y" : "N");

                return true;
            }
            return false;
        }
        private bool SaveSubdVisible()
        {
            // Uses the same local-then-Npgsysparm pattern as SaveAutoClearDesk.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("SubdVisible", SubdVisible ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "SubdVisible", SubdVisible ? "Y" : "N");

                return true;
            }
            return false;
        }

        public bool SaveKitchenPrintVisible()
        {
            // When SysEnvironment.IsBaked is set, the running environment's KitchenPrintVisible is
            // updated right away, in addition to being stored.
            if (Evmetor.Client.WinApps.POS.Common.SysEnvironment.IsBaked)
            {
                Evmetor.Client.WinApps.POS.Common.SysEnvironment.KitchenPrintVisible = KitchenPrintVisible;
            }
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("KitchenPrintVisible", KitchenPrintVisible ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            return true;
		}		

        public bool GetKitchenPrintVisible()
        {
            // Reads the local store only, with "N" as the default argument.
            KitchenPrintVisible = SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintVisible", "N") == "Y";
            return KitchenPrintVisible;
        }		

        private bool SaveKitWeightConfrim()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("KitWeightConfrim", KitWeightConfrim ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "KitWeightConfrim", KitWeightConfrim ? "Y" : "N");

                return true;
            }
            return false;
        }
        private bool SaveItemIsSaleter()
        {
            // Stores Y or N locally and then copies it to Npgsysparm, returning the result of the
            // local write.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("ItemIsSaleter", ItemIsSaleter ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ItemIsSaleter", ItemIsSaleter ? "Y" : "N");

                return true;
            }
            return false;
        }
        private bool SaveItemIsCurOper()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("ItemIsCurOper", ItemIsCurOper ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ItemIsCurOper", ItemIsCurOper ? "Y" : "N");
                return true;
            }
            return false;
        }
        /// <summary>
        /// The number is stored as plain decimal text so GetWaiterInType can parse it back.
        /// </summary>
        private bool SaveWaiterInType()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("WaiterInType", WaiterInType.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "WaiterInType", WaiterInType.ToString());
                return true;
            }
            return false;
        }
        private bool SaveItemSignShow()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("ItemSignShow", ItemSignShow ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ItemSignShow", ItemSignShow ? "Y" : "N");
            }
            return result;
        }
        private bool SaveSelfRegu()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("SelfRegu", SelfRegu ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "SelfRegu", SelfRegu ? "Y" : "N");
            }
            return result;
        }
        private bool SaveCodePayOpen()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("CodePayOpen", CodePayOpen ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "CodePayOpen", CodePayOpen ? "Y" : "N");
            }
            return result;
        }
        private bool SaveIsFullScreen()
        {
            // Local store only, matching GetIsFullScreen.
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("IsFullScreen", IsFullScreen ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 模块启动
        /// </summary>
        /// <returns></returns>
        private bool SaveStartModuleCode()
        {
            // SysEnvironment.InitStartModuleCode is set before the write, so the running value
            // changes even if storing fails.
            Evmetor.Client.WinApps.POS.Common.SysEnvironment.InitStartModuleCode = StartModuleCode;

            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("startMainMenuItem", StartModuleCode, -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 点菜中是否定时截图
        /// </summary>
        /// <returns></returns>
        private bool SaveShowScan()
        {
            // The interval is written only after the switch has been stored, and the return value
            // reflects only the switch write.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("ShowScan", ShowScan ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ShowScan", ShowScan ? "Y" : "N");

                if (SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("ShowScanTime", ShowScanTime.ToString(), -1L, null, 0, SysParmsCategory.SettingOther))
                {
                    SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ShowScanTime", ShowScanTime.ToString());

                }

            }
            return result;
        }
        /// <summary>
        /// 营业管理于wctWebPos3.0对账
        /// </summary>
        /// <returns></returns>
        private bool SaveWct3AutoAccount()
        {
            return true;
        }
        public bool SaveWctTakeAwayAuto()
        {
            // Stored under the WmOrderSetting category rather than SettingOther, the same category
            // SaveWctTakeAwayAutoDelivery uses.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("WctTakeAwayAuto", WctTakeAwayAuto ? "Y" : "N", -1L, null, 0, SysParmsCategory.WmOrderSetting);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAuto", WctTakeAwayAuto ? "Y" : "N");

                return true;
            }
            return false;
        }

        /// <summary>
        /// 标准版闪点外卖配送费
        /// </summary>
        /// <returns></returns>
        public bool SaveWctTakeAwayAutoDelivery()
        {
            // Stores the delivery flag as held in the property. GetWctTakeAwayAutoDelivery still
            // reports false while the take-away switch is off.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("WctTakeAwayAutoDelivery", WctTakeAwayAutoDelivery ? "Y" : "N", -1L, null, 0, SysParmsCategory.WmOrderSetting);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAutoDelivery", WctTakeAwayAutoDelivery ? "Y" : "N");

                return true;
            }
            return false;
        }

        private bool SaveLockable()
        {
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("Lockable", Lockable ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "Lockable", Lockable ? "Y" : "N");

                return true;
            }
            return false;
        }

        private bool SaveQuickPay()
        {
            // Writes the text exactly as QuickPay holds it to the local store, then copies it to
            // Npgsysparm.
            var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("QuickPay", QuickPay, -1L, null, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "QuickPay", QuickPay);

                return true;
            }
            return false;
        }

        private bool SaveTypeVisible()
        {
            // Writes to the SQLite store only, which is where GetTypeVisible reads the value.
            var result = SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("TypeVisible", TypeVisible, -1L, 0, SysParmsCategory.SettingOther);
            if (result)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 点菜页面中菜牌的宽度
        /// </summary>
        /// <returns></returns>
        public bool SavedishWidth()
        {
            // Layout sizes are written to the local store only, as decimal text that the matching
            // getters parse.
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("dishWidth", dishWidth.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 点菜页面中菜牌的高度
        /// </summary>
        /// <returns></returns>
        public bool SavedishHeight()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("dishHeight", dishHeight.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 点菜页面中菜牌中字体大小
        /// </summary>
        /// <returns></returns>
        public bool SavedishFont()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("dishFont", dishFont.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 点菜页面中菜牌上方明细窗口显示方式
        /// </summary>
        /// <returns></returns>
        private bool SaverbSelect()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("rbSelect", rbSelect.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 快速点菜模式
        /// </summary>
        /// <returns></returns>
        public bool SetdishQuickParamete(int _ivalue = 1)
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("dishQuick", _ivalue.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 开台点菜模式
        /// </summary>
        /// <returns></returns>
        public bool SetdishTableParamete(int _ivalue = 1)
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("dishTable", _ivalue.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// table的宽度
        /// </summary>
        /// <returns></returns>
        private bool SaveTableWidth()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("tableWidth", tableWidth.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// table的高度
        /// </summary>
        /// <returns></returns>
        private bool SaveTableHeight()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("tableHeight", tableHeight.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        private bool SaveTableColumns()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("tableColumns", tableColumns.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// Defaults to 0, the same value GetAllSearch falls back to.
        /// </summary>
        public bool SetAllSearch(int _ivalue = 0)
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AllSearch", _ivalue.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }
        /// <summary>
        /// 获取外卖税率
        /// </summary>
        /// <returns></returns>
        public decimal Taxrate
        {
            get
            {
                decimal rate;
                // Reads storage on every get. Text that decimal.TryParse rejects yields 0, because
                // TryParse sets its output to zero on failure.
                decimal.TryParse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("GetTaxrate", "0.13"), out rate);
                return rate;
            }
            set
            {
                // Writes decimal.ToString output, which the getter reads back with TryParse under
                // the same current culture.
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("GetTaxrate", value.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
            }
        }
        /// <summary>
        /// 外卖是否计算税费
        /// </summary>
        /// <returns></returns>
        public bool IsCheckTaxrate
        {
            get
            {

                // Each get and set goes straight to storage with no cached field. Only exactly "Y"
                // counts as true.
                var result = SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("IsCheckTaxrate", "N");
                bool _result = result == "Y" ? true : false;
                return _result;
            }
            set
            {
                SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("IsCheckTaxrate", value ? "Y" : "N", -1L, null, 0, SysParmsCategory.SettingOther);
            }
        }

        /// <summary>
        /// Filled by GetDishSelect and written by SaveDishSelect. The constructor and Save touch
        /// none of the three dish page fields.
        /// </summary>
        private int m_dishSelect;
        /// <summary>
        /// 帮助页面还是菜品页面
        /// </summary>
        public int DishSelect
        {
            get { return m_dishSelect; }
            set { m_dishSelect = value; }
        }

        private int m_dishRow;
        /// <summary>
        /// 帮助页面还是菜品页面  rows
        /// </summary>
        public int DishRow
        {
            get { return m_dishRow; }
            set { m_dishRow = value; }
        }
        private int m_dishColumn;
        /// <summary>
        /// 帮助页面还是菜品页面  column
        /// </summary>
        public int DishColumn
        {
            get { return m_dishColumn; }
            set { m_dishColumn = value; }
        }

        private bool m_kitchenPrintVisible;
        /// <summary>
        /// 是否需要打印厨打
        /// </summary>
        public bool KitchenPrintVisible
        {
            get { return m_kitchenPrintVisible; }
            set { m_kitchenPrintVisible = value; }
        }

        /// <summary>
        /// 帮助页面还是菜品页面
        /// </summary>
        public bool SaveDishSelect()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("DishSelect", m_dishSelect.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }

        public void GetDishSelect()
        {
            // Missing values fall back to 0, and non-numeric stored text throws FormatException.
            m_dishSelect = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("DishSelect", "0"));
        }

        public void GetDishRow()
        {
            // Same parsing as GetDishSelect, for the DishRow key.
            m_dishRow = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("DishRow", "0"));
        }
        public bool SaveDishRow()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("DishRow", m_dishRow.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }

        public void GetDishColumn()
        {
            // Same parsing as GetDishSelect, for the DishColumn key.
            m_dishColumn = int.Parse(SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("DishColumn", "0"));
        }
        public bool SaveDishColumn()
        {
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("DishColumn", m_dishColumn.ToString(), -1L, null, 0, SysParmsCategory.SettingOther);
        }

        public string GetAESSecretKey(long tenantId)
        {
            // Passes the given tenant id to GetValue, and turns a null or blank result into an
            // empty string.
            string tmp = SmartPosPro.Proxy.SystemParm.SystemParmProxy.GetValue("AESSecretKey", "", tenantId);
            AESSecretKey = !string.IsNullOrWhiteSpace(tmp) ? tmp : "";
            return AESSecretKey;
        }

        public bool SaveAESSecretKey(long tenantId)
        {
            // Refuses a null or blank key and returns false before any write, so a blank value
            // never replaces the stored one.
            if (string.IsNullOrWhiteSpace(AESSecretKey))
            {
                return false;
            }
            return SmartPosPro.Proxy.SystemParm.SystemParmProxy.SetValue("AESSecretKey", AESSecretKey, tenantId, null, 0, SysParmsCategory.SettingOther);
        }

        /// <summary>
        /// 取菜品分页行数
        /// </summary>
        /// <returns></returns>
        public int GetDishPageRow()
        {
            // Falls back to the default set by GetPageSetting, or to the field initializer if that
            // method has not run. Non-numeric stored text throws.
            return int.Parse(SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("DishPageRow", String.Format("{0}", _dishPageRow)));
        }
        /// <summary>
        /// 取菜品分页列数
        /// </summary>
        /// <returns></returns>
        public int GetDishPageColumn()
        {
            // Uses the same fallback rule as GetDishPageRow, for the column count.
            return int.Parse(SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("DishPageColumn", String.Format("{0}", _dishPageColumn)));
        }
        /// <summary>
        /// 取餐台分页行数
        /// </summary>
        /// <returns></returns>
        public int GetDeskPageRow()
        {
            // Falls back to the desk row default chosen by GetPageSetting.
            return int.Parse(SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("DeskPageRow", String.Format("{0}", _deskPageRow)));
        }
        /// <summary>
        /// 取餐台分页列数
        /// </summary>
        /// <returns></returns>
        public int GetDeskPageColumn()
        {
            // Falls back to the desk column default chosen by GetPageSetting.
            return int.Parse(SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("DeskPageColumn", String.Format("{0}", _deskPageColumn)));
        }

        /// <summary>
        /// 默认菜品分页行数
        /// </summary>
        public int DefaultDishPageRow
        {
            // Returns the fallback that GetDishPageRow uses, which depends on whether
            // GetPageSetting has run.
            get { return _dishPageRow; }
        }
        /// <summary>
        /// 默认菜品分页列数
        /// </summary>
        public int DefaultDishPageColumn
        {
            get { return _dishPageColumn; }
        }
        /// <summary>
        /// 默认餐台分页行数
        /// </summary>
        public int DefaultDeskPageRow
        {
            get { return _deskPageRow; }
        }
        /// <summary>
        /// 默认餐台分页列数
        /// </summary>
        public int DefaultDeskPageColumn
        {
            get { return _deskPageColumn; }
        }

        /// <summary>
        /// These initial values match the branch of GetPageSetting for widths of 1920 and more.
        /// </summary>
        private int _dishPageRow = 6;
        private int _dishPageColumn = 7;
        private int _deskPageRow = 6;
        private int _deskPageColumn = 9;

        /// <summary>
        /// 点菜界面菜品分页 餐台分页大小设置
        /// </summary>
        public void GetPageSetting()
        {
            // Uses the working area of the primary screen, which leaves out taskbars, so a docked
            // taskbar can move the screen into a smaller band. Example: a working width of 1600
            // falls in the band from 1440 up to 1920 and gives 5 rows by 6 columns of dishes and 4
            // by 6 desks. The method only changes the defaults, never the stored values.
            int X = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;

            //屏幕分辨率太高时特殊处理
            if (X >= 1920)
            {
                _dishPageRow = 6;     //菜品分页默认行数
                _dishPageColumn = 7;  //菜品分页默认列数

                _deskPageRow = 6;     //餐台分页默认行数
                _deskPageColumn = 9;  //餐台分页默认列数

                return;
            }
            //屏幕分辨率中等时特殊处理
            if (X >= 1440 && X < 1920)
            {
                _dishPageRow = 5;     //菜品分页默认行数
                _dishPageColumn = 6;  //菜品分页默认列数

                _deskPageRow = 4;     //餐台分页默认行数
                _deskPageColumn = 6;  //餐台分页默认列数

                return;
            }
            //屏幕分辨率相当时特殊处理
            if (X >= 1366 && X < 1440)
            {
                _dishPageRow = 4;     //菜品分页默认行数
                _dishPageColumn = 5;  //菜品分页默认列数

                _deskPageRow = 4;     //餐台分页默认行数
                _deskPageColumn = 6;  //餐台分页默认列数

                return;
            }
            //屏幕分辨率小时特殊处理
            if (X < 1366 )
            {
                _dishPageRow = 4;     //菜品分页默认行数
                _dishPageColumn = 3;  //菜品分页默认列数

                _deskPageRow = 4;     //餐台分页默认行数
                _deskPageColumn = 5;  //餐台分页默认列数
            }
        }
        //保存点菜界面菜品分页 餐台分页大小设置
        public void SavePageSetting(int dishPageRow, int dishPageColumn, int deskPageRow, int deskPageColumn)
        {
            if (dishPageRow > 0)
            {
                SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("DishPageRow", String.Format("{0}", dishPageRow), -1L, 0, SysParmsCategory.SettingOther);
            }

            if (dishPageColumn > 0)
            {
                SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("DishPageColumn", String.Format("{0}", dishPageColumn), -1L, 0, SysParmsCategory.SettingOther);
            }

            if (deskPageRow > 0)
            {
                SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("DeskPageRow", String.Format("{0}", deskPageRow), -1L, 0, SysParmsCategory.SettingOther);
            }

            if (deskPageColumn > 0)
            {
                SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("DeskPageColumn", String.Format("{0}", deskPageColumn), -1L, 0, SysParmsCategory.SettingOther);
            }
        }
    }
}
