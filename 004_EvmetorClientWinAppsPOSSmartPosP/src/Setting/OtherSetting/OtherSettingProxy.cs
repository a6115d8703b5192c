/*
 * Loads point-of-sale settings from the system parameter stores into properties, and writes them
 * back. The type string passed to the constructor picks which settings group is loaded, and Save
 * later switches on the same string to write back only that group. Reads and writes go through two
 * accessors: TryGetValue/TrySetValue with SystemParmProxy.Npgsysparm, and GetValue/SetValue. Many
 * save methods write with SetValue first and copy the value through TrySetValue only when that
 * succeeds, while the dish layout values live only in the SQLite parameter store. GetCardNo and
 * GetCurrentCardNum both hand out automatic card numbers, and they share the stored keys
 * AutoCurrentCardNo and AutoCardLastDate.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using System;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting
{
    /// <summary>
    /// 其他参数代理
    /// </summary>
    public class OtherSettingProxy
    {
        /// <summary>
        /// Set once by the constructor and read only by Save, so one string chooses both what is
        /// loaded and what is written back.
        /// </summary>
        string _type = "";

        /// <summary>
        /// Filled from storage only by GetAutoCardNoData. GetCardNo reads just its MinCardNo and
        /// MaxCardNo, while GetCurrentCardNum reads and updates every field.
        /// </summary>
        AutoCardNoData _autoCardNoData = new AutoCardNoData(); //自动牌号
        ClosePayData _closePay = new ClosePayData(); //自动关闭支付窗体
        /// <summary>
        /// Loaded by GetDateBiilNo and written by SaveDateBiilNo under the keys IsOpen, MinNum and
        /// MaxNum.
        /// </summary>
        DateBiilNoData _dateBiilNo = new DateBiilNoData();
        /// <summary>
        /// 初始化数据
        /// </summary>
        public OtherSettingProxy(string _typename = "")
        {
            this._type = _typename;
            // Each named case loads one group. "ShowScan" loads both the flag and the time because
            // SaveShowScan writes both. "NULL" loads nothing, so every property keeps its field
            // initializer. Any other string, including the empty default, falls to the default
            // branch.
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
                case "ItemSignShow":
                    this.GetItemSignShow();
                    break;
                case "SelfRegu":
                    this.GetSelfRegu();
                    break;
                case "CodePayOpen":
                    this.GetCodePayOpen();
                    break;
                case "StartModuleCode":
                    this.GetStartModuleCode();
                    break;
                case "ShowScan":
                    this.GetShowScan();
                    this.GetShowScanTime();
                    break;
                case "Wct3AutoAccount":
                    this.GetWct3AutoAccount();
                    break;
                case "Lockable":
                    this.GetLockable();
                    break;
                case "QuickPay":
                    this.GetQuickPay();
                    break;
                case "dishWidth":
                    this.GetdishWidth();
                    break;
                case "dishHeight":
                    this.GetdishHeith();
                    break;
                case "dishFont":
                    this.GetdishFont();
                    break;
                case "rbSelect":
                    this.GetrbSelect();
                    break;
                case "AllSearch":
                    this.GetAllSearch();
                    break;
                case "IsFullScreen":
                    GetIsFullScreen();
                    break;
                case "WctTakeAwayAuto":
                    GetWctTakeAwayAuto();
                    break;
                case "NULL":
                    break;
                // The default branch runs the getters one after another with nothing catching, so
                // a parse failure in one getter ends the constructor and the getters after it
                // never run.
                default:
                    GetAutoCardNoData();
                    this.GetClosePay();
                    this.GetCardNoTip();
                    this.GetAutoClearDesk();
					this.GetStartModuleCode();
                    this.GetShowScan();
                    this.GetShowScanTime();
                    this.GetWct3AutoAccount();
                    this.GetWctTakeAwayAuto();
                    this.GetLockable();
                    this.GetQuickPay();
                    this.GetItemSignShow();
                    this.GetSelfRegu();
                    this.GetDateBiilNo();
                    this.GetCodePayOpen();
                    this.GetdishHeith();
                    this.GetdishWidth();
                    this.GetdishFont();
                    this.GetrbSelect();
                    this.GetIsFullScreen();
                    break;
            }
        }

        /// <summary>
        /// 自动牌号数据
        /// </summary>
        public AutoCardNoData AutoCardNoData
        {
            get { return this._autoCardNoData; }
            set { this._autoCardNoData = value; }
        }

        /// <summary>
        /// 自动关闭支付窗体参数数据
        /// </summary>
        public ClosePayData ClosePay
        {
            get { return this._closePay; }
            set { this._closePay = value; }
        }

        /// <summary>
        /// 上带日期的单号
        /// </summary>
        public DateBiilNoData DateBiilNo
        {
            get { return this._dateBiilNo; }
            set { this._dateBiilNo = value; }
        }
 
        /// <summary>
        /// The card number tip flag is read and written only through GetValue/SetValue, never
        /// through the Npgsysparm accessors.
        /// </summary>
        CardNoTipData m_cardNoTip = new CardNoTipData();

        public CardNoTipData CardNoTip
        {
            get { return m_cardNoTip; }
            set { m_cardNoTip = value; }
        }

        bool m_AutoClearDesk;

        public bool AutoClearDesk
        {
            get { return m_AutoClearDesk; }
            set { m_AutoClearDesk = value; }
        }

        public bool ItemSignShow
        {
            get;
            set;
        }

        public bool CodePayOpen
        {
            get;
            set;
        }

        public bool SelfRegu
        {
            get;
            set;
        }

        public bool IsFullScreen
        {
            get;
            set;
        }

        public string StartModuleCode
        {
            get;
            set;
        }
        /// <summary>
        /// Field initializers only matter when the matching getter is skipped, for example with
        /// type "NULL". This one starts false, although GetShowScan treats a missing key as "Y".
        /// </summary>
        bool m_showscan = false;
        /// <summary>
        /// 是否显示扫描登陆
        /// </summary>
        public bool ShowScan
        {
            get { return this.m_showscan; }
            set { this.m_showscan = value; }
        }
        /// <summary>
        /// Starts at 10, the same value GetShowScanTime uses when the key is missing.
        /// </summary>
        int m_showscanTime = 10;
        /// <summary>
        /// 显示时间
        /// </summary>
        public int ShowScanTime
        {
            get { return this.m_showscanTime; }
            set { this.m_showscanTime = value; }
        }
        bool m_wct3AutoAccount = false;
        /// <summary>
        /// 是否开启WCT3自动关联
        /// </summary>
        public bool Wct3AutoAccount
        {
            get { return this.m_wct3AutoAccount; }
            set { this.m_wct3AutoAccount = value; }
        }

        bool m_wctTakeAwayAuto = false;
        public bool WctTakeAwayAuto
        {
            get { return this.m_wctTakeAwayAuto; }
            set { this.m_wctTakeAwayAuto = value; }
        }
        /// <summary>
        /// Starts true, matching the "Y" default that GetLockable applies to a missing key.
        /// </summary>
        bool m_lockable = true;
        /// <summary>
        /// 是否开启自动锁定功能
        /// </summary>
        public bool Lockable
        {
            get { return this.m_lockable; }
            set { this.m_lockable = value; }
        }

        /// <summary>
        /// Stays null until GetQuickPay runs. After that it is never blank, because a blank stored
        /// value is replaced by the fallback list.
        /// </summary>
        string m_quickpay;
        /// <summary>
        /// 快捷支付方式
        /// </summary>
        public string QuickPay
        {
            get { return this.m_quickpay; }
            set { this.m_quickpay = value; }
        }


        /// <summary>
        /// Starts at 120, the same default GetdishWidth uses. The value lives in the SQLite
        /// parameter store.
        /// </summary>
        int m_dishwidth = 120;
        public int dishWidth
        {
            get { return m_dishwidth; }
            set { m_dishwidth = value; }
        }

        int m_dishheight = 120;

        public int dishHeight
        {
            get { return m_dishheight; }
            set { m_dishheight = value; }
        }
        int m_dishfont = 10;

        public int dishFont
        {
            get { return m_dishfont; }
            set { m_dishfont = value; }
        }
        /// <summary>
        /// Integer held in the SQLite store, read as 0 when the key is missing.
        /// </summary>
        int m_rbselect;

        public int rbSelect
        {
            get { return m_rbselect; }
            set { m_rbselect = value; }
        }

        public void GetAutoCardNoData()
        {
            // The comparison is exact and case-sensitive, so only "Y" enables the feature and any
            // other text, "y" included, reads as disabled.
            this._autoCardNoData.IsAutoCardNoEnabled = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"AutoCardNo", "Y") == "Y";

            // The stored value may be clock time only, as SaveAutoCardNoData writes it, or a full
            // date-time, as GetCurrentCardNum writes it. DateTime.Parse gives a time-only string
            // today's date.
            this._autoCardNoData.AutoCardResetTime = DateTime.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"AutoCardResetTime", "23:59:59"));

            // Read through GetValue, not the Npgsysparm accessor. The default "23:59:59" parses as
            // today at that time, so a missing key yields today's date.
            DateTime lastDate = DateTime.Parse(SystemParmProxy.GetValue("AutoCardLastDate", "23:59:59", -1L, null, null));
            // Joins the date of the last use with the reset clock time. A last use on day D at
            // 14:00 with a reset time of 23:59:59 gives LastDate = D 23:59:59.
            string lastDateString = string.Format("{0} {1}", lastDate.ToString("yyyy-MM-dd"), this._autoCardNoData.AutoCardResetTime.ToString("HH:mm:ss"));
            this._autoCardNoData.LastDate = DateTime.Parse(lastDateString);
            // int.Parse throws on a non-numeric stored value, and nothing here catches it.
            this._autoCardNoData.MaxCardNo = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"AutoMaxCardNo", "100"));
            this._autoCardNoData.MinCardNo = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"AutoMinCardNo", "1"));
            // The current number comes from the GetValue store, the same key that GetCardNo and
            // GetCurrentCardNum update.
            this._autoCardNoData.CurrentCardNo = int.Parse(SystemParmProxy.GetValue("AutoCurrentCardNo", "1", -1L, null, null));
        }

        public void GetDateBiilNo()
        {
            // With the keys missing, the feature reads as closed and the range as 1 to 5.
            this._dateBiilNo.IsOpen = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOpen", "N").Equals("Y");
            this._dateBiilNo.MinNum = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "MinNum", "1"));
            this._dateBiilNo.MaxNum = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "MaxNum", "5"));
        }

        /// <summary>
        /// 获取关闭支付界面配置参数
        /// </summary>
        public void GetClosePay()
        {
            this._closePay.IsClosePayViewEnabled = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"AutoClosePay", "N").Equals("Y");
            // A missing ClosePayTime reads as 0, and int.Parse throws on non-numeric text.
            this._closePay.ClosePayTime = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm,"ClosePayTime", "0"));
        }

        public void GetCardNoTip()
        {
            // Read only from the GetValue store, which is also the only store SaveCardNoTip
            // writes, so the two stay paired.
            this.m_cardNoTip.CardNoTip = SystemParmProxy.GetValue("CardNoTip", "Y", -1L, null, null).Equals("Y");
        }
        /// <summary>
        /// 获取当前要使用的牌号
        /// </summary>
        /// <returns>当前牌号</returns>
        public int GetCardNo(bool preview = false)
        {

            // Reads the counter and last date fresh from storage on every call instead of using
            // _autoCardNoData.CurrentCardNo, but takes the bounds from memory. With MinCardNo 1
            // and MaxCardNo 100, a stored 100 on the same day returns 100 and stores 101, and the
            // next call returns 1 and stores 2. A missing date parses as 1990-01-01, so the first
            // call resets to MinCardNo.
            DateTime lastDate = DateTime.Parse(SystemParmProxy.GetValue("AutoCardLastDate", "1990-01-01", -1L, null, null));           
            int currentCardNo = int.Parse(SystemParmProxy.GetValue("AutoCurrentCardNo", "1", -1L, null, null));

            // Resets to MinCardNo when the stored number has passed MaxCardNo, or when the stored
            // last date falls on a different calendar day from now.
            if (currentCardNo > this._autoCardNoData.MaxCardNo || lastDate.Date != DateTime.Now.Date)
            {
                currentCardNo = this._autoCardNoData.MinCardNo;
            }
            if (!preview)
            {
                // Preview mode leaves the counter and the last date untouched so the same number is returned again
                // on the next call. A normal call stores currentCardNo + 1 with no upper check
                // here; the wrap is left to the next call through the MaxCardNo comparison above.
                SystemParmProxy.SetValue("AutoCurrentCardNo", (currentCardNo+1).ToString(), -1, null);
                // The last date is written only by a normal call, so a preview does not move the
                // day marker forward.
                SystemParmProxy.SetValue("AutoCardLastDate", DateTime.Now.ToString("yyyy-MM-dd"), -1, null);
            }
            // Returns the number before the increment, so the stored value always points at the
            // next number to hand out.
            return currentCardNo;
        }
        /// <summary>
        /// 获取自动清台设置状态
        /// </summary>
        /// <returns></returns>
        public bool GetAutoClearDesk()
        {
            // A missing key reads as enabled. The property is updated as well as returned, so
            // SaveAutoClearDesk writes back what was loaded.
            AutoClearDesk = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "AutoClearDesk", "Y") == "Y";
            return AutoClearDesk;
        }

        public bool GetItemSignShow()
        {
            ItemSignShow = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ItemSignShow", "N") == "Y";
            return ItemSignShow;
        }

        public bool GetSelfRegu()
        {
            SelfRegu = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "SelfRegu", "N") == "Y";
            return SelfRegu;
        }

        public bool GetCodePayOpen()
        {
            CodePayOpen = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "CodePayOpen", "N") == "Y";
            return CodePayOpen;
        }

        public bool GetIsFullScreen()
        {
            // Read only from the GetValue store, which is also the only store SaveIsFullScreen
            // writes. A missing key means full screen.
            IsFullScreen = SystemParmProxy.GetValue("IsFullScreen", "Y", -1L, null, null) == "Y";
            return IsFullScreen;
        }

        /// <summary>
        /// 获取系统启动默认界面模块代码
        /// </summary>
        /// <returns></returns>
        public string GetStartModuleCode()
        {
            // The stored key is "startMainMenuItem", not the property name, and "saleDefault" is
            // used when it is missing.
            StartModuleCode = SystemParmProxy.GetValue("startMainMenuItem", "saleDefault", -1L, null, null);
            return StartModuleCode;
        }
        /// <summary>
        /// 显示扫描状态
        /// </summary>
        /// <returns></returns>
        public bool GetShowScan()
        {
            // A missing key reads as "Y", which differs from the false initializer of m_showscan.
            ShowScan = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ShowScan", "Y") == "Y";
            return ShowScan;
        }

        /// <summary>
        /// 获取显示扫描时间
        /// </summary>
        /// <returns></returns>
        public int GetShowScanTime()
        {
            // Defaults to 10 seconds' worth of the stored unit. int.Parse throws on non-numeric
            // text.
            ShowScanTime = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "ShowScanTime", "10"));
            return ShowScanTime;
        }
        /// <summary>
        /// 获取是否开启WCT3自动关联
        /// </summary>
        /// <returns></returns>
        public bool GetWct3AutoAccount()
        {
            // A missing key reads as enabled. SaveWct3AutoAccount writes nothing back, so this
            // value only changes when the store is changed elsewhere.
            Wct3AutoAccount = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "Wct3AutoAccount", "Y") == "Y";
            return Wct3AutoAccount;
        }

        public bool GetWctTakeAwayAuto()
        {
            // A missing key reads as enabled, and the value is kept in the property for
            // SaveWctTakeAwayAuto.
            WctTakeAwayAuto = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAuto", "Y") == "Y";
            return WctTakeAwayAuto; 
        }

        /// <summary>
        /// 是否开启自动锁屏
        /// </summary>
        /// <returns></returns>
        public bool GetLockable()
        {
            // A missing key reads as enabled, matching the true initializer of m_lockable.
            Lockable = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "Lockable", "Y") == "Y";
            return Lockable;
        }

        /// <summary>
        /// 获取快捷支付方式
        /// </summary>
        /// <returns></returns>
        public string GetQuickPay()
        {               
            string _quickPay = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "QuickPay", "");
            // Empty or whitespace-only text falls back to the pipe-separated list. Because the
            // fallback is stored in QuickPay, saving after loading writes the list into both
            // stores even if they held nothing.
            QuickPay = !string.IsNullOrWhiteSpace(_quickPay) ? _quickPay : "SXP|WX|ZFB";
            return QuickPay;
        }

        /// <summary>
        /// 获取菜谱布局设置的宽度
        /// </summary>
        /// <returns></returns>
        public int GetdishWidth()
        {
            // The dish layout values come from the SQLite parameter store rather than the
            // SystemParmProxy stores, and int.Parse throws on non-numeric text.
            dishWidth = int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("dishWidth", "120", -1L));
            return dishWidth;
        }

        /// <summary>
        /// 获取菜谱布局设置的高度
        /// </summary>
        /// <returns></returns>
        public int GetdishHeith()
        {
            // Height defaults to 120, the same as the m_dishheight initializer.
            dishHeight = int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("dishHeight", "120", -1L));
            return dishHeight;
        }

        /// <summary>
        /// 获取菜谱布局设置的字体
        /// </summary>
        /// <returns></returns>
        public int GetdishFont()
        {
            // Font size defaults to 10, matching m_dishfont.
            dishFont = int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("dishFont", "10", -1L));
            return dishFont;
        }

        /// <summary>
        /// 获取菜谱布局设置的选择状态
        /// </summary>
        /// <returns></returns>
        public int GetrbSelect()
        {
            // A missing key reads as 0, which is also the m_rbselect default.
            rbSelect = int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("rbSelect", "0", -1L));
            return rbSelect;
        }

        public int GetdishQuick()
        {
            // Read-only counterpart of SetdishQuickParamete. A missing key reads as 0, while the
            // setter writes 1 unless told otherwise.
            return int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("dishQuick", "0", -1L));
        }

        public int GetdishTable()
        {
            // Read-only counterpart of SetdishTableParamete, with the same 0 default on read.
            return int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("dishTable", "0", -1L));
        }

        public int GetAllSearch()
        {
            // The value is returned but not kept in any property. SetAllSearch writes the same
            // key.
            return int.Parse(SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("AllSearch", "0", -1L));
        }

        public bool Save()
        {
            bool result = false;
            // The cases mirror the constructor, so each one writes back the group that the same
            // type string loaded.
            switch (this._type)
            {
                case "AutoCardNoData":
                    result = this.SaveAutoCardNoData();
                    break;
                case "ClosePay":
                    result = this.SaveClosePay();
                    break;
                case "DateBiilNoData":
                    result = this.SaveDateBiilNo();
                    break;
                case "CardNoTip":
                    result = this.SaveCardNoTip();
                    break;
                case "AutoClearDesk":
                    result = this.SaveAutoClearDesk();
                    break;
                case "ItemSignShow":
                    result = this.SaveItemSignShow();
                    break;
                case "SelfRegu":
                    result = this.SaveSelfRegu();
                    break;
                case "CodePayOpen":
                    result = this.SaveCodePayOpen();
                    break;
                case "IsFullScreen":
                    result = this.SaveIsFullScreen();
                    break;
                case "ShowScan":
                    result = this.SaveShowScan();
                    break;
                case "Wct3AutoAccount":
                    result = this.SaveWct3AutoAccount();
                    break;
                case "WctTakeAwayAuto":
                    result = this.SaveWctTakeAwayAuto();
                    break;
                case "Lockable":
                    result = this.SaveLockable();
                    break;
                case "QuickPay":
                    result = this.SaveQuickPay();
                    break;
                case "dishWidth":
                    result = this.SavedishWidth();
                    break;
                case "dishHeight":
                    result = this.SavedishHeight();
                    break;
                case "dishFont":
                    result = this.SavedishFont();
                    break;
                case "rbSelect":
                    result = this.SaverbSelect();
                    break;
                case "StartModuleCode":
                    result = this.SaveStartModuleCode();
                    break;
                // These types load no settings group, so there is nothing to write.
                case "AllSearch":
                case "NULL":
                    break;
                // Each save runs only if the one before returned true, so the first failure stops
                // the rest, and the writes already made stay in place. This chain also runs
                // SaveAutoCardNoData, which restarts the card counter at MinCardNo, and it writes
                // dishQuick and dishTable as 1 whatever they held before.
                default:
                    result = this.SaveClosePay();
                    if (result)
                    {
                        result = this.SaveAutoCardNoData();
                    }
                    if (result)
                    {
                        result = this.SaveDateBiilNo();
                    }
                    if (result)
                    {
                        result = this.SaveCardNoTip();
                    }
                    if (result)
                    {
                        result = this.SaveAutoClearDesk();
                    }
                    if (result)
                    {
                        result = this.SaveItemSignShow();
                    }
                    if (result)
                    {
                        result = this.SaveSelfRegu();
                    }
                    if (result)
                    {
                        result = this.SaveStartModuleCode();
                    }
                    if (result)
                    {
                        result = this.SaveShowScan();
                    }
                    if (result)
                    {
                        result = this.SaveWct3AutoAccount();
                    }
                    if (result)
                    {
                        result = this.SaveLockable();
                    }
                    if (result)
                    {
                        result = this.SaveQuickPay();
                    }
                    if (result)
                    {
                        result = this.SaveCodePayOpen();
                    }
                    if (result)
                    {
                        result = this.SaveIsFullScreen();
                    }
                    if (result)
                    {
                        result = this.SavedishWidth();
                    }
                    if (result)
                    {
                        result = this.SavedishHeight();
                    }
                    if (result)
                    {
                        result = this.SavedishFont();
                    }
                    if (result)
                    {
                        result = this.SaverbSelect();
                    }
                    if (result)
                    {
                        // Writes the parameter default of 1, not a loaded value, since no property
                        // holds dishQuick or dishTable.
                        result = this.SetdishQuickParamete();
                    }
                    if (result)
                    {
                        result = this.SetdishTableParamete();
                    }
                    if (result)
                    {
                        result = this.SaveWctTakeAwayAuto();
                    }
                    break;
            }
            return result;
        }



        /// <summary>
        /// 获取自动牌号（到重置时间或跨天时重置）
        /// </summary>
        /// <returns></returns>
        public SQLResult<int> GetCurrentCardNum()
        {
            // An empty ErrMessage marks success. Only the catch below fills it.
            SQLResult<int> result = new SQLResult<int>();
            result.ErrMessage=string.Empty;
            try
            {

                // Whole day-of-year difference, taken before LastDate is overwritten below. A last
                // use on day 100 and a call on day 101 give 1.
                int iRCount = DateTime.Now.DayOfYear - this._autoCardNoData.LastDate.DayOfYear;
              
                // Resets when the stored reset moment has passed or the day has changed. With a
                // reset time of 23:59:59 today and the last use earlier today, a call at 10:00
                // keeps counting, while a call just after 23:59:59 resets. After a reset the reset
                // moment moves to tomorrow, so later calls on the same day keep counting.
                if (DateTime.Compare(this._autoCardNoData.AutoCardResetTime, DateTime.Now) < 0 || iRCount!=0)
                {
                    this._autoCardNoData.CurrentCardNo = this._autoCardNoData.MinCardNo;

                    // Moves the reset moment to the day after today. With the reset time on day
                    // 100 and today being day 102, k = 2 and the new reset time lands on day 103
                    // at the same clock time. The difference is counted in whole calendar days,
                    // so a reset time from an earlier year also lands on the day after today.
                    int k = (DateTime.Now.Date - this._autoCardNoData.AutoCardResetTime.Date).Days;
                    this._autoCardNoData.AutoCardResetTime = this._autoCardNoData.AutoCardResetTime.AddDays(k + 1);
                    // Writes the full date and time to both stores, whereas SaveAutoCardNoData
                    // writes only the clock time. GetAutoCardNoData parses either form.
                    SystemParm.SystemParmProxy.SetValue("AutoCardResetTime",this._autoCardNoData.AutoCardResetTime.ToString("yyyy-MM-dd HH:mm:ss"),-1,null);
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardResetTime", this._autoCardNoData.AutoCardResetTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    //记录日志
                    GLog.Instance.WriteLog(string.Format("重置自动牌号:[{0}],重置时间[{1}],当前时间[{2}]" 
                        ,this._autoCardNoData.CurrentCardNo.ToString(),this._autoCardNoData.LastDate.ToString("yyyy-MM-dd HH:mm:ss"),DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), GLogEnum.普通日志);
                
                }

                // The returned number is the current one, and only the stored next number wraps.
                // With MinCardNo 1 and MaxCardNo 100, a current 100 is returned and 1 is stored.
                int next = this._autoCardNoData.CurrentCardNo + 1;
                if (next > this._autoCardNoData.MaxCardNo)
                {
                    next = this._autoCardNoData.MinCardNo;
                }
                this._autoCardNoData.LastDate = DateTime.Now;
                // The last date and the next number are written only through SetValue. Unlike the
                // reset time, they are not copied to Npgsysparm.
                SystemParm.SystemParmProxy.SetValue("AutoCardLastDate", this._autoCardNoData.LastDate.ToString("yyyy-MM-dd HH:mm:ss"), -1, null);
                SystemParm.SystemParmProxy.SetValue("AutoCurrentCardNo", next.ToString(), -1, null);
                result.Data = this._autoCardNoData.CurrentCardNo;
                GLog.Instance.WriteLog(string.Format("获取自动牌号:[{0}]",result.Data.ToString()), GLogEnum.普通日志);
                // Advancing the number in memory after the log lets the next call on this instance
                // continue without reloading from storage.
                this._autoCardNoData.CurrentCardNo = next;
            }
            catch (Exception ex)
            {
                // result.Data is not assigned on this path, so callers must check ErrMessage to
                // tell a failure from a real number.
                result.ErrMessage = "获取自动牌号出错:" + ex.Message;
                GLog.Instance.WriteLog("error from OtherSettingProxy.SaveCurrentCardNum():获取自动牌号出错" + ex.Message, GLogEnum.错误);
            }
            return result;
        }



        /// <summary>
        /// 保存关闭支付窗体参数数据
        /// </summary>
        private bool SaveClosePay()
        {
            // The return value reflects only the AutoClosePay write. The outcome of the
            // ClosePayTime write is not included.
            bool result = SystemParmProxy.SetValue("AutoClosePay", this._closePay.IsClosePayViewEnabled ? "Y" : "N", -1, null);
            if(result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoClosePay", this._closePay.IsClosePayViewEnabled ? "Y" : "N");
                if (SystemParmProxy.SetValue("ClosePayTime", this._closePay.ClosePayTime.ToString(), -1, null))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ClosePayTime", this._closePay.ClosePayTime.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 保存上带日期的单号
        /// </summary>
        /// <returns></returns>
        private bool SaveDateBiilNo()
        {
            // As in SaveClosePay, only the IsOpen write decides the result. MinNum and MaxNum are
            // written when it succeeds, but their outcomes are not reported.
            bool result = SystemParmProxy.SetValue("IsOpen", this._dateBiilNo.IsOpen ? "Y" : "N", -1, null);
            if (result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsOpen", this._dateBiilNo.IsOpen ? "Y" : "N");
                if (SystemParmProxy.SetValue("MinNum", this._dateBiilNo.MinNum.ToString(), -1, null))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "MinNum", this._dateBiilNo.MinNum.ToString());
                }
                if (SystemParmProxy.SetValue("MaxNum", this._dateBiilNo.MaxNum.ToString(), -1, null))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "MaxNum", this._dateBiilNo.MaxNum.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 保存自动牌号数据
        /// </summary>
        private bool SaveAutoCardNoData()
        {
            bool result = false;
            // result is reassigned at each step, and each later group is written only while it is
            // still true. The value returned is the outcome of the last write attempted.
            result = SystemParmProxy.SetValue("AutoCardNo", this._autoCardNoData.IsAutoCardNoEnabled ? "Y" : "N", -1, null);

            if (result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardNo", this._autoCardNoData.IsAutoCardNoEnabled ? "Y" : "N");
           
                // Only the clock time is stored, so the next GetAutoCardNoData call attaches that
                // day's date to it.
                result = SystemParmProxy.SetValue("AutoCardResetTime", this._autoCardNoData.AutoCardResetTime.ToString("HH:mm:ss"),-1,null);
                if (result)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardResetTime", this._autoCardNoData.AutoCardResetTime.ToString("HH:mm:ss"));
                }
                // Stamps LastDate with now and stores it using the current culture's default
                // DateTime format, which DateTime.Parse reads back under the same culture.
                this._autoCardNoData.LastDate = DateTime.Now;
                result = SystemParmProxy.SetValue("AutoCardLastDate", this._autoCardNoData.LastDate.ToString(), -1, null);
                if (result)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCardLastDate", this._autoCardNoData.LastDate.ToString());
                }               
            }

            if (result)
            {
                result = SystemParmProxy.SetValue("AutoMaxCardNo", this._autoCardNoData.MaxCardNo.ToString(), -1, null);
                if (result)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoMaxCardNo", this._autoCardNoData.MaxCardNo.ToString());
                }
            }

            if (result)
            {
                result = SystemParmProxy.SetValue("AutoMinCardNo", this._autoCardNoData.MinCardNo.ToString(), -1, null);
                if (result)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoMinCardNo", this._autoCardNoData.MinCardNo.ToString());
                }
            }

            if (result)
            {
                // The current number is reset to MinCardNo, so saving this group restarts the card
                // numbering from its minimum.
                this._autoCardNoData.CurrentCardNo = this._autoCardNoData.MinCardNo;
                result = SystemParmProxy.SetValue("AutoCurrentCardNo", this._autoCardNoData.CurrentCardNo.ToString(), -1, null);
                if (result)
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoCurrentCardNo", this._autoCardNoData.CurrentCardNo.ToString());
                }
            }

            return result;
        }

        private bool SaveCardNoTip()
        {
            // Writes only the GetValue store, matching where GetCardNoTip reads, with no
            // Npgsysparm copy.
            bool result = SystemParmProxy.SetValue("CardNoTip", this.m_cardNoTip.CardNoTip ? "Y" : "N", -1, null);
            return result;
        }

        /// <summary>
        /// 保存自动清台状态
        /// </summary>
        /// <returns></returns>
        private bool SaveAutoClearDesk()
        {
            // Npgsysparm is updated only after the main write succeeds, and its own outcome does
            // not change the returned true.
            if(SystemParmProxy.SetValue("AutoClearDesk", AutoClearDesk ? "Y" : "N", -1,null))
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "AutoClearDesk", AutoClearDesk ? "Y" : "N");
                return true;
            }
            return false;
        }

        private bool SaveItemSignShow()
        {
            // Same two-step pattern: the result comes from SetValue alone, and TrySetValue runs
            // only on success.
            var result = SystemParmProxy.SetValue("ItemSignShow", ItemSignShow ? "Y" : "N", -1, null);
            if(result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ItemSignShow", ItemSignShow ? "Y" : "N");
            }
            return result;
        }

        private bool SaveSelfRegu()
        {
            var result = SystemParmProxy.SetValue("SelfRegu", SelfRegu ? "Y" : "N", -1, null);
            if (result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "SelfRegu", SelfRegu ? "Y" : "N");
            }
            return result;
        }

        private bool SaveCodePayOpen()
        {
            var result = SystemParmProxy.SetValue("CodePayOpen", CodePayOpen ? "Y" : "N", -1, null);
            if (result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "CodePayOpen", CodePayOpen ? "Y" : "N");
            }
            return result;
        }

        private bool SaveIsFullScreen()
        {
            // Written only to the GetValue store, where GetIsFullScreen reads it.
            return SystemParmProxy.SetValue("IsFullScreen", IsFullScreen ? "Y" : "N", -1, null);
        }

        /// <summary>
        /// 保存系统启动默认界面模块代码
        /// </summary>
        /// <returns></returns>
        private bool SaveStartModuleCode()
        {
            // The environment value is set before the write, so it changes for the running process
            // even when SetValue returns false.
            SysEnvironment.InitStartModuleCode = StartModuleCode;
            return SystemParmProxy.SetValue("startMainMenuItem", StartModuleCode, -1, null);
        }

        /// <summary>
        /// 保存显示扫描状态
        /// </summary>
        /// <returns></returns>
        private bool SaveShowScan()
        {
           var result = SystemParmProxy.SetValue("ShowScan", ShowScan ? "Y" : "N", -1, null);
            if (result)
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ShowScan", ShowScan ? "Y" : "N");

                // ShowScanTime is written only after the ShowScan flag succeeds, and a failure
                // here is not reflected in the returned result.
                if (SystemParmProxy.SetValue("ShowScanTime", ShowScanTime.ToString(), -1, null))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "ShowScanTime", ShowScanTime.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// 保存是否开启WCT3自动关联
        /// </summary>
        /// <returns></returns>
        private bool SaveWct3AutoAccount()
        {
            // Writes nothing and always reports success, so in the default chain of Save it never
            // stops the saves that follow.
            return true;
        }

        /// <summary>
        /// Public, unlike the other save methods, so it can be called outside Save. It writes the
        /// GetValue store first and copies the value to Npgsysparm only on success.
        /// </summary>
        public bool SaveWctTakeAwayAuto()
        {
            if (SystemParmProxy.SetValue("WctTakeAwayAuto", WctTakeAwayAuto ? "Y" : "N", -1, null))
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "WctTakeAwayAuto", WctTakeAwayAuto ? "Y" : "N");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否开启自动锁屏
        /// </summary>
        /// <returns></returns>
        private bool SaveLockable()
        {
            // Returns false only when the main write fails. The Npgsysparm copy runs after success
            // and its result is not checked.
            if (SystemParmProxy.SetValue("Lockable", Lockable ? "Y" : "N", -1, null))
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "Lockable", Lockable ? "Y" : "N");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存快捷支付方式
        /// </summary>
        /// <returns></returns>
        private bool SaveQuickPay()
        {
            // Writes the pipe-separated list as one string. After GetQuickPay it holds either the
            // stored text or the fallback list.
            if (SystemParmProxy.SetValue("QuickPay", QuickPay, -1, null))
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "QuickPay", QuickPay);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存菜谱布局设置的宽度
        /// </summary>
        /// <returns></returns>
        private bool SavedishWidth()
        {
            // Writes only the SQLite store, the same store GetdishWidth reads.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("dishWidth", dishWidth.ToString(), -1L);
        }

        /// <summary>
        /// 保存菜谱布局设置的高度
        /// </summary>
        /// <returns></returns>
        private bool SavedishHeight()
        {
            // SQLite-only write, paired with GetdishHeith.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("dishHeight", dishHeight.ToString(), -1L);
        }

        /// <summary>
        /// 保存菜谱布局设置的字体
        /// </summary>
        /// <returns></returns>
        private bool SavedishFont()
        {
            // SQLite-only write, paired with GetdishFont.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("dishFont", dishFont.ToString(), -1L);
        }

        /// <summary>
        /// 保存菜谱布局设置的选择
        /// </summary>
        /// <returns></returns>
        private bool SaverbSelect()
        {
            // SQLite-only write, paired with GetrbSelect.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("rbSelect", rbSelect.ToString(), -1L);
        }

        /// <summary>
        /// 设置快去点菜模式是否保存
        /// </summary>
        /// <param name="_ivalue"></param>
        /// <returns></returns>
        public bool SetdishQuickParamete(int _ivalue = 1)
        {
            // Defaults to 1, while GetdishQuick reads a missing key as 0, so any call with the
            // default marks the key as set.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("dishQuick", _ivalue.ToString(), -1L);
        }
        /// <summary>
        /// 设置桌台点菜模式是否保存
        /// </summary>
        /// <param name="_ivalue"></param>
        /// <returns></returns>
        public bool SetdishTableParamete(int _ivalue = 1)
        {
            // Defaults to 1, the value the default chain of Save writes, while GetdishTable reads
            // a missing key as 0.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("dishTable", _ivalue.ToString(), -1L);
        }
        /// <summary>
        /// 设置时候全部商品搜索
        /// </summary>
        /// <param name="_ivalue"></param>
        /// <returns></returns>
        public bool SetAllSearch(int _ivalue = 0)
        {
            // Defaults to 0, the same value GetAllSearch returns for a missing key. This key is
            // not written by any branch of Save.
            return SystemParm.SQLite.SQLiteSystemParmProxy.SetValue("AllSearch", _ivalue.ToString(), -1L);
        }
    }
}
