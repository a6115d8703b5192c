/*
 * Popup settings panel that reads a store's takeaway-platform configuration and lets the operator
 * switch the store open or closed, switch automatic order acceptance and change the business
 * hours. The source type string in m_fromType picks the platform that every TakeawayProxy call
 * targets, and also the prerequisite check and control visibility that apply. LoadData validates
 * the setup, fetches the store info into m_config, fills the controls and sets visibility; OnLoad
 * fills the controls from a fresh fetch and then again from m_config when it is set. Every edit
 * goes through buttons_click, which dispatches on the clicked control's Name to a setter that
 * calls the proxy. For auto-confirm and hours, the setter checks m_lastCallOk before it updates
 * local state.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.Common;
using Microsoft.WinControls.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main
{
    /// <summary>
    /// Popup form built on FlatPopupBase; its controls sit inside the inherited contentPanel, which
    /// InitializeComponent fills.
    /// </summary>
    public class FldSetting : FlatPopupBase
    {
        /// <summary>
        /// Source type passed to every proxy call and switched on in ValidateInit and SetEnabled.
        /// Its default matches the first case in ValidateInit.
        /// </summary>
        private string m_fromType = "MeiTuan";

        /// <summary>
        /// Store info from the last LoadData call, with Status, AutoConfirm and OpenTime keys.
        /// ShowData reads it and does nothing while it is null.
        /// </summary>
        private JObject m_config = null;

        /// <summary>
        /// Outcome of the last AutoConfirm or UpdateOpenTime call; only those two methods write it.
        /// Each sets it false before calling the proxy, so an exception leaves it false.
        /// </summary>
        private bool m_lastCallOk = true;

        public FldSetting()
        {
            InitializeComponent();
        }

        public FrmIndex FrmIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Set this before LoadData or before the form loads, because the getters and every proxy
        /// call read the backing field at call time.
        /// </summary>
        public string FromType
        {
            get
            {
                return m_fromType;
            }
            set
            {
                m_fromType = value;
            }
        }



        /// <summary>
        /// InitFace runs before InitData, so when m_config is already filled, ShowData overwrites
        /// whatever InitFace set from its own fetch.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            InitData();
        }

        #region 界面

        #region 按钮
        /// <summary>
        /// The switch keys on the control's Name, so the strings below must match the Name values
        /// assigned in InitializeComponent; an unmatched name does nothing after the log line.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]来源[{2}]:{3}", (sender as Control).Name, (sender as Control).Text, m_fromType, "FldSetting"), GLogEnum.Debug);
            string tag = (sender as Control).Name;
            switch (tag)
            {
                // The checkbox's current Value is sent as the requested state.
                case "chkPoiStatus":
                    SetShopInfo();
                    break;
                case "chkAutoConfirm":
                    SetAutoReceiveTag();
                    break;
                case "btnUpdateOpenTime":
                    SetWorkPeriod();
                    break;
                // Hide leaves the instance alive, so the same form can be shown again and
                // refreshed with LoadData.
                case "btnClose":
                    this.Hide();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when the prerequisite check passes and the fetch returns data. On
        /// false, the controls keep their previous values and error messages have already been
        /// shown.
        /// </summary>
        public bool LoadData()
        {
            if (!ValidateInit())
            {
                return false;
            }
            m_config = GetPoiInfo();
            if (m_config != null)
            {
                ShowData();
                SetEnabled();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置设置界面中按钮是否可用
        /// </summary>
        public void SetEnabled()
        {
            // "WTA" hides the store-status row and the hour editors; any other source type shows
            // both.
            switch(m_fromType)
            {
                case "WTA":
                    SetBranchEnabled(false);
                    SetTimeEnabled(false);
                    break;
                default:
                    SetBranchEnabled(true);
                    SetTimeEnabled(true);
                    break;
            }
        }

        #endregion

        #region 方法

        #region 初始化

        /// <summary>
        /// Fills the controls from a separate GetPoiInfo call. A Status of "0" leaves the status
        /// switch as it is, "1" turns it on and any other value turns it off.
        /// </summary>
        private void InitFace()
        {
            JObject state = GetPoiInfo();
            if (state == null)
            {
                return;
            }
            if (state["Status"].ToString() != "0")
            {
                chkPoiStatus.Value = state["Status"].ToString() == "1" ? true : false;
            }
            chkAutoConfirm.Value = (bool)state["AutoConfirm"];
            // OpenTime may hold several comma-separated periods; only the first is shown. For
            // example, "10:00-22:00,23:00-23:30" fills the boxes with 10, 00, 22, 00.
            if (!string.IsNullOrEmpty(state["OpenTime"].ToString()))
            {
                string[] _timeArr = state["OpenTime"].ToString().Split(new char[] { ',' });
                if ((_timeArr.Length > 0 ) && !string.IsNullOrEmpty(_timeArr.First()))
                {
                    string _timeString = _timeArr.First();
                    string[] _timeArrs = SplitTimeSring(_timeString);
                    // An invalid stored period shows an error dialog during load and leaves the
                    // boxes and label unchanged.
                    if (ValidateTime(_timeArrs))
                    {
                        txtBeginTime1.Text = _timeArrs[0];
                        txtBeginTime2.Text = _timeArrs[1];
                        txtEndTime1.Text = _timeArrs[2];
                        txtEndTime2.Text = _timeArrs[3];
                        RefreshWorkTime(_timeArrs);
                    }
                }
            }
        }
        private void InitData()
        {
            ShowData();
        }

        #endregion

        #region 设置
        /// <summary>
        /// PoiStatus reports its own errors and does not set m_lastCallOk, so nothing here depends
        /// on the outcome.
        /// </summary>
        private void SetShopInfo()
        {
            TakeawayMtProxy _proxy = new TakeawayMtProxy();
            try
            {
                bool isOpened = chkPoiStatus.Value;
                PoiStatus(isOpened);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }
        private void SetAutoReceiveTag()
        {
            TakeawayMtProxy _proxy = new TakeawayMtProxy();
            try
            {
                bool isOpened = chkAutoConfirm.Value;
                AutoConfirm(isOpened);
                // The local setting is saved only when the platform accepted the change. AutoConfirm
                // shows errors itself and never throws.
                if (m_lastCallOk)
                {
                    MeituanHelper.SaveAutoConfirm(chkAutoConfirm.Value);
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }

        }
        /// <summary>
        /// Normalizes the four boxes in place before building the request, so the user sees the
        /// exact values that were sent.
        /// </summary>
        private void SetWorkPeriod()
        {
            TakeawayMtProxy _proxy = new TakeawayMtProxy();
            var time = "";
            try
            {
                // Removes minus signs so that only digits remain before the two-digit padding.
                txtBeginTime1.Text = txtBeginTime1.Text.Replace("-", "");
                txtBeginTime2.Text = txtBeginTime2.Text.Replace("-", "");
                txtEndTime1.Text = txtEndTime1.Text.Replace("-", "");
                txtEndTime2.Text = txtEndTime2.Text.Replace("-", "");
                // Prefixing "00" and keeping the last two characters pads to two digits; for
                // example, 9 becomes "09" and an empty box becomes "00".
                txtBeginTime1.Text = this.SubstrRight("00" + txtBeginTime1.Text, 2);
                txtBeginTime2.Text = this.SubstrRight("00" + txtBeginTime2.Text, 2);
                txtEndTime1.Text = this.SubstrRight("00" + txtEndTime1.Text, 2);
                txtEndTime2.Text = this.SubstrRight("00" + txtEndTime2.Text, 2);
                // The boxes 9, 0, 21, 30 produce "09:00-21:30", the same form that SplitTimeSring
                // parses and UpdateOpenTime sends.
                time = string.Format("{0}:{1}-{2}:{3}", txtBeginTime1.Text, txtBeginTime2.Text, txtEndTime1.Text, txtEndTime2.Text);
                string[] _timeArr = SplitTimeSring(time);
                if (ValidateTime(_timeArr))
                {
                    // The label is refreshed only when the update call succeeded. UpdateOpenTime
                    // shows the error itself and does not throw.
                    UpdateOpenTime(time);
                    if (m_lastCallOk)
                    {
                        RefreshWorkTime(_timeArr);
                    }
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Same parsing as InitFace, except that Status is always applied here, so "0" turns
            // the switch off.
            JObject state = m_config;
            if (state == null)
            {
                return;
            }
            chkPoiStatus.Value = state["Status"].ToString() == "1" ? true : false;
            chkAutoConfirm.Value = (bool)state["AutoConfirm"];
            if (!string.IsNullOrEmpty(state["OpenTime"].ToString()))
            {
                string[] _timeArr = state["OpenTime"].ToString().Split(new char[] { ',' });
                if ((_timeArr.Length > 0) && !string.IsNullOrEmpty(_timeArr.First()))
                {
                    string _timeString = _timeArr.First();
                    string[] _timeArrs = SplitTimeSring(_timeString);
                    if (ValidateTime(_timeArrs))
                    {
                        txtBeginTime1.Text = _timeArrs[0];
                        txtBeginTime2.Text = _timeArrs[1];
                        txtEndTime1.Text = _timeArrs[2];
                        txtEndTime2.Text = _timeArrs[3];
                        RefreshWorkTime(_timeArrs);
                    }
                }
            }

        }

        #endregion

        #region 验证
        /// <summary>
        /// Expects hour, minute, hour, minute. It shows a dialog and returns false on the first
        /// failed rule: fewer than four items, a non-numeric item (the int.Parse exception is
        /// caught and logged), a start later than the end, or a value outside 0–23 / 0–59.
        /// </summary>
        private bool ValidateTime(string[] _timeString)
        {
            try
            {
                if (_timeString.Count() < 4)
                {
                    SysUIAssistor.ShowErrorMessage("时间有误，原因：元素个数为" + _timeString.Count().ToString());
                    return false;
                }
                int _beginHour = int.Parse(_timeString[0]);
                int _beginMinute = int.Parse(_timeString[1]);
                int _endHour = int.Parse(_timeString[2]);
                int _endMinute = int.Parse(_timeString[3]);
                // The order is checked before the ranges, so "18:00-09:30" fails here; equal start
                // and end times pass.
                if (_beginHour > _endHour || (_beginHour == _endHour && _beginMinute > _endMinute))
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("开始时间[{0}:{1}]需小于结束时间[{2}:{3}]", _timeString[0], _timeString[1], _timeString[2], _timeString[3]));
                    return false;
                }
                if( _beginHour > 23 || _beginHour < 0 || _beginMinute > 59 || _beginMinute < 0 || _endHour > 23 || _endHour < 0 || _endMinute > 59 || _endMinute < 0 )
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("开始时间[{0}:{1}]-[{2}:{3}]", _timeString[0], _timeString[1], _timeString[2], _timeString[3]));
                    return false;
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("时间有误，原因：" + ex.Message);
                GLog.Instance.WriteLog("时间有误，原因：" + ex.Message, GLogEnum.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证初始化
        /// </summary>
        /// <returns></returns>
        private bool ValidateInit()
        {
            try
            {
                // Source types without a case pass the check.
                switch (m_fromType)
                {
                    case "MeiTuan":
                        if (!MeituanHelper.ItemMapped || string.IsNullOrEmpty(MeituanHelper.Token))
                        {
                            SysUIAssistor.ShowErrorMessage("没有关联美团商户，请在后台关联并进行数据下传");
                            return false;
                        }
                        break;
                    case "ELM":
                        if (!EleHelper.Enable)
                        {
                            SysUIAssistor.ShowErrorMessage("没有关联饿了么商户，请在后台关联并进行数据下传");
                            return false;
                        }
                        break;
                    case "CandaoMeituan":
                        if (EleHelper.Enable)
                        {
                            SysUIAssistor.ShowErrorMessage("没有关联餐道美团商户，请在后台关联并进行数据下传");
                            return false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("初始验证有误，原因：" + ex.Message);
                GLog.Instance.WriteLog("初始验证有误，原因：" + ex.Message, GLogEnum.Exception);
                return false;
            }
            return true;
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 模板化时间
        /// </summary>
        /// <param name="_timeString"></param>
        /// <returns></returns>
        private string[] SplitTimeSring(string _timeString)
        {
            // Defaults used when the input lacks a '-' or either side lacks a ':', so a malformed
            // string still yields four items, namely 00:00 to 23:59.
            string[] _tempTime = new string[4] { "00", "00", "23", "59" };
            var _timeArr = _timeString.Split(new char[] { '-' });
            if (_timeArr != null && _timeArr.Count() >= 2)
            {
                var _beginTime = _timeArr[0].Split(new char[] { ':' });
                var _endTime = _timeArr[1].Split(new char[] { ':' });
                if (_beginTime != null && _endTime != null && _beginTime.Count() >= 2 && _endTime.Count() >= 2)
                {
                    // Each part keeps its last two characters after padding; "9:5-18:30" yields
                    // "09", "05", "18", "30", while "123" becomes "23".
                    _tempTime[0] = this.SubstrRight("00" + _beginTime[0], 2);
                    _tempTime[1] = this.SubstrRight("00" + _beginTime[1], 2);
                    _tempTime[2] = this.SubstrRight("00" + _endTime[0], 2);
                    _tempTime[3] = this.SubstrRight("00" + _endTime[1], 2);
                }
            }
            else
            {
                // Only a missing '-' is logged; a side without ':' falls back to the defaults
                // silently.
                GLog.Instance.WriteLog(string.Format("传入时间[{0}]格式出错", _timeString), GLogEnum.Error);
            }
            return _tempTime;
        }

        /// <summary>
        /// 截时间
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_length"></param>
        /// <returns></returns>
        private string SubstrRight(string _str, int _length)
        {
            // Strings not longer than _length come back unchanged; every caller prefixes "00", so
            // results are at least two characters.
            if (_str.Length > _length)
            {
                _str = _str.Substring(_str.Length - _length, _length);
            }
            return _str;
        }

        /// <summary>
        /// 刷新当前间隔时间
        /// </summary>
        /// <param name="_timeArr"></param>
        private void RefreshWorkTime(string[] _timeArr)
        {
            // Shows the applied period as "HH:mm  至  HH:mm" in the label beside the business-hours
            // caption.
            this.lblupdatetime.Text = string.Format("{0}:{1}  至  {2}:{3}", _timeArr[0], _timeArr[1], _timeArr[2], _timeArr[3]);
        }

        /// <summary>
        /// 这是时间是否可用
        /// </summary>
        /// <param name="isTo"></param>
        private void SetTimeEnabled(bool isTo)
        {
            // Hides the editors, separators and update button together; the period label
            // lblupdatetime stays visible.
            this.txtBeginTime1.Visible = isTo;
            this.spChar1.Visible = isTo;
            this.txtBeginTime2.Visible = isTo;
            this.spChar2.Visible = isTo;
            this.txtEndTime1.Visible = isTo;
            this.spChar3.Visible = isTo;
            this.txtEndTime2.Visible = isTo;
            this.btnUpdateOpenTime.Visible = isTo;
        }

        /// <summary>
        /// 门店状态是否可用
        /// </summary>
        /// <param name="isTo"></param>
        private void SetBranchEnabled(bool isTo)
        {
            // Also hides the business-hours caption, although it belongs to the time row.
            this.lblShopStatus.Visible = isTo;
            this.chkPoiStatus.Visible = isTo;
            this.lblWorkPeriod.Visible = isTo;
        }


        #endregion

        #region 外卖平台功能

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public JObject GetPoiInfo()
        {
            // Error text from the proxy is shown, but Data is still returned, so callers can get a
            // non-null object alongside a message. Null comes back only when the call throws or
            // Data itself is null.
            TakeawayProxy _proxy = new TakeawayProxy();
            try
            {
                var _result = _proxy.GetPoiInfo(m_fromType);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage("获取门店信息失败！\r\n错误信息：" + _result.ErrMessage);
                }
                return _result.Data;
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("获取门店信息失败！\r\n错误信息：" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// 修改门店状态
        /// </summary>
        /// <param name="_isOpened"></param>
        public void PoiStatus(bool _isOpened)
        {
            TakeawayProxy _proxy = new TakeawayProxy();
            try
            {
                // Replaced by whichever of OpenPoi or ClosePoi runs.
                SQLResult<JObject> _result = new SQLResult<JObject>();
                if (_isOpened)
                {
                    _result = _proxy.OpenPoi(m_fromType);
                }
                else
                {
                    _result = _proxy.ClosePoi(m_fromType);
                }
                
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(_result.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 设置自动接单在线状态
        /// </summary>
        /// <param name="_isOpened"></param>
        public void AutoConfirm(bool _isOpened)
        {
            TakeawayProxy _proxy = new TakeawayProxy();
            // Reset first, so a thrown exception counts as failure for the caller's check.
            m_lastCallOk = false;
            try
            {
                var _result = _proxy.PoiUpdateAtuoConfirm(m_fromType, _isOpened);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(_result.ErrMessage);
                }
                // Success means an empty or null ErrMessage.
                m_lastCallOk = string.IsNullOrEmpty(_result.ErrMessage);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 修改营业时间
        /// </summary>
        /// <param name="time"></param>
        public void UpdateOpenTime(string time)
        {
            TakeawayProxy _proxy = new TakeawayProxy();
            // Reset first for the same reason as in AutoConfirm; SetWorkPeriod refreshes the label
            // only when this ends true.
            m_lastCallOk = false;
            try
            {
                var _result = _proxy.UpdateOpenTime(m_fromType, time);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(_result.ErrMessage);
                }
                m_lastCallOk = string.IsNullOrEmpty(_result.ErrMessage);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        #endregion

        #region 组件代码

        /// <summary>
        /// Designer container disposed in Dispose; the controls below are created and placed by
        /// InitializeComponent.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Label lblIsAutoRecive;
        private System.Windows.Forms.Label lblWorkPeriod;
        private System.Windows.Forms.Label lblShopStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        public Microsoft.WinControls.Default.CheckIconEx chkPoiStatus;
        public Microsoft.WinControls.Default.CheckIconEx chkAutoConfirm;
        private Microsoft.WinControls.Default.TextBoxUC txtEndTime2;
        private Microsoft.WinControls.Default.TextBoxUC txtEndTime1;
        private Microsoft.WinControls.Default.TextBoxUC txtBeginTime2;
        private Microsoft.WinControls.Default.TextBoxUC txtBeginTime1;
        private System.Windows.Forms.Label spChar3;
        private System.Windows.Forms.Label spChar1;
        private System.Windows.Forms.Label spChar2;
        private System.Windows.Forms.Label lblupdatetime;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClose;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUpdateOpenTime;
        /// <summary>
        /// Disposes the container only on explicit disposal, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside contentPanel. It wires the two switches, btnClose and
        /// btnUpdateOpenTime to buttons_click and caps the hour boxes at 23 and the minute boxes at
        /// 59.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FldSetting));
            this.lblIsAutoRecive = new System.Windows.Forms.Label();
            this.lblWorkPeriod = new System.Windows.Forms.Label();
            this.lblShopStatus = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkPoiStatus = new Microsoft.WinControls.Default.CheckIconEx();
            this.chkAutoConfirm = new Microsoft.WinControls.Default.CheckIconEx();
            this.txtBeginTime1 = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtBeginTime2 = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtEndTime1 = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtEndTime2 = new Microsoft.WinControls.Default.TextBoxUC();
            this.spChar1 = new System.Windows.Forms.Label();
            this.spChar3 = new System.Windows.Forms.Label();
            this.spChar2 = new System.Windows.Forms.Label();
            this.lblupdatetime = new System.Windows.Forms.Label();
            this.btnClose = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnUpdateOpenTime = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnUpdateOpenTime);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.txtEndTime2);
            this.contentPanel.Controls.Add(this.txtEndTime1);
            this.contentPanel.Controls.Add(this.txtBeginTime2);
            this.contentPanel.Controls.Add(this.txtBeginTime1);
            this.contentPanel.Controls.Add(this.lblupdatetime);
            this.contentPanel.Controls.Add(this.spChar2);
            this.contentPanel.Controls.Add(this.spChar3);
            this.contentPanel.Controls.Add(this.spChar1);
            this.contentPanel.Controls.Add(this.chkAutoConfirm);
            this.contentPanel.Controls.Add(this.chkPoiStatus);
            this.contentPanel.Controls.Add(this.lblIsAutoRecive);
            this.contentPanel.Controls.Add(this.lblWorkPeriod);
            this.contentPanel.Controls.Add(this.lblShopStatus);
            this.contentPanel.Controls.Add(this.pictureBox1);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Size = new System.Drawing.Size(295, 427);
            // 
            // lblIsAutoRecive
            // 
            this.lblIsAutoRecive.AutoSize = true;
            this.lblIsAutoRecive.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIsAutoRecive.Location = new System.Drawing.Point(35, 139);
            this.lblIsAutoRecive.Name = "lblIsAutoRecive";
            this.lblIsAutoRecive.Size = new System.Drawing.Size(90, 21);
            this.lblIsAutoRecive.TabIndex = 11;
            this.lblIsAutoRecive.Text = "自动接单：";
            // 
            // lblWorkPeriod
            // 
            this.lblWorkPeriod.AutoSize = true;
            this.lblWorkPeriod.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWorkPeriod.Location = new System.Drawing.Point(32, 188);
            this.lblWorkPeriod.Name = "lblWorkPeriod";
            this.lblWorkPeriod.Size = new System.Drawing.Size(90, 21);
            this.lblWorkPeriod.TabIndex = 9;
            this.lblWorkPeriod.Text = "营业周期：";
            // 
            // lblShopStatus
            // 
            this.lblShopStatus.AutoSize = true;
            this.lblShopStatus.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShopStatus.Location = new System.Drawing.Point(36, 97);
            this.lblShopStatus.Name = "lblShopStatus";
            this.lblShopStatus.Size = new System.Drawing.Size(90, 21);
            this.lblShopStatus.TabIndex = 8;
            this.lblShopStatus.Text = "门店状态：";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(109, 33);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(42, 21);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "设置";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.hline;
            this.pictureBox1.Location = new System.Drawing.Point(21, 73);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(244, 1);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // chkPoiStatus
            // 
            this.chkPoiStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPoiStatus.BackgroundImage")));
            this.chkPoiStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.chkPoiStatus.Location = new System.Drawing.Point(164, 90);
            this.chkPoiStatus.Name = "chkPoiStatus";
            this.chkPoiStatus.Size = new System.Drawing.Size(86, 36);
            this.chkPoiStatus.TabIndex = 28;
            this.chkPoiStatus.Value = false;
            this.chkPoiStatus.Click += new System.EventHandler(this.buttons_click);
            // 
            // chkAutoConfirm
            // 
            this.chkAutoConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoConfirm.BackgroundImage")));
            this.chkAutoConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.chkAutoConfirm.Location = new System.Drawing.Point(166, 132);
            this.chkAutoConfirm.Name = "chkAutoConfirm";
            this.chkAutoConfirm.Size = new System.Drawing.Size(86, 36);
            this.chkAutoConfirm.TabIndex = 29;
            this.chkAutoConfirm.Value = false;
            this.chkAutoConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // txtBeginTime1
            // 
            this.txtBeginTime1.BackColor = System.Drawing.Color.White;
            this.txtBeginTime1.BorderColor = System.Drawing.Color.Silver;
            this.txtBeginTime1.ClearButtonClickWidth = 40;
            this.txtBeginTime1.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtBeginTime1.ClearButtonOffsetX = -12;
            this.txtBeginTime1.ClearButtonOffsetY = -1;
            this.txtBeginTime1.ClearButtonSize = 12;
            this.txtBeginTime1.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txtBeginTime1.DecimalPlaces = 0;
            this.txtBeginTime1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBeginTime1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtBeginTime1.IsOnlyInputNumeric = true;
            this.txtBeginTime1.IsSelectTextWhenEnter = true;
            this.txtBeginTime1.IsShowClearButton = false;
            this.txtBeginTime1.IsShowZero = true;
            this.txtBeginTime1.KeyBoardIcon = null;
            this.txtBeginTime1.Location = new System.Drawing.Point(35, 237);
            this.txtBeginTime1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtBeginTime1.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.txtBeginTime1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtBeginTime1.Name = "txtBeginTime1";
            this.txtBeginTime1.Padding = new System.Windows.Forms.Padding(2, 6, 3, 6);
            this.txtBeginTime1.Radius = 16;
            this.txtBeginTime1.Size = new System.Drawing.Size(40, 32);
            this.txtBeginTime1.TabIndex = 96;
            this.txtBeginTime1.Tail = null;
            this.txtBeginTime1.TailOffsetX = 0;
            this.txtBeginTime1.TailOffsetY = 0;
            this.txtBeginTime1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtBeginTime2
            // 
            this.txtBeginTime2.BackColor = System.Drawing.Color.White;
            this.txtBeginTime2.BorderColor = System.Drawing.Color.Silver;
            this.txtBeginTime2.ClearButtonClickWidth = 40;
            this.txtBeginTime2.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtBeginTime2.ClearButtonOffsetX = -12;
            this.txtBeginTime2.ClearButtonOffsetY = -1;
            this.txtBeginTime2.ClearButtonSize = 12;
            this.txtBeginTime2.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txtBeginTime2.DecimalPlaces = 0;
            this.txtBeginTime2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBeginTime2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtBeginTime2.IsOnlyInputNumeric = true;
            this.txtBeginTime2.IsSelectTextWhenEnter = true;
            this.txtBeginTime2.IsShowClearButton = false;
            this.txtBeginTime2.IsShowZero = true;
            this.txtBeginTime2.KeyBoardIcon = null;
            this.txtBeginTime2.Location = new System.Drawing.Point(90, 237);
            this.txtBeginTime2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtBeginTime2.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.txtBeginTime2.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtBeginTime2.Name = "txtBeginTime2";
            this.txtBeginTime2.Padding = new System.Windows.Forms.Padding(2, 6, 3, 6);
            this.txtBeginTime2.Radius = 16;
            this.txtBeginTime2.Size = new System.Drawing.Size(40, 32);
            this.txtBeginTime2.TabIndex = 97;
            this.txtBeginTime2.Tail = null;
            this.txtBeginTime2.TailOffsetX = 0;
            this.txtBeginTime2.TailOffsetY = 0;
            this.txtBeginTime2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtEndTime1
            // 
            this.txtEndTime1.BackColor = System.Drawing.Color.White;
            this.txtEndTime1.BorderColor = System.Drawing.Color.Silver;
            this.txtEndTime1.ClearButtonClickWidth = 40;
            this.txtEndTime1.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtEndTime1.ClearButtonOffsetX = -12;
            this.txtEndTime1.ClearButtonOffsetY = -1;
            this.txtEndTime1.ClearButtonSize = 12;
            this.txtEndTime1.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txtEndTime1.DecimalPlaces = 0;
            this.txtEndTime1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEndTime1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtEndTime1.IsOnlyInputNumeric = true;
            this.txtEndTime1.IsSelectTextWhenEnter = true;
            this.txtEndTime1.IsShowClearButton = false;
            this.txtEndTime1.IsShowZero = true;
            this.txtEndTime1.KeyBoardIcon = null;
            this.txtEndTime1.Location = new System.Drawing.Point(159, 237);
            this.txtEndTime1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtEndTime1.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.txtEndTime1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtEndTime1.Name = "txtEndTime1";
            this.txtEndTime1.Padding = new System.Windows.Forms.Padding(2, 6, 3, 6);
            this.txtEndTime1.Radius = 16;
            this.txtEndTime1.Size = new System.Drawing.Size(40, 32);
            this.txtEndTime1.TabIndex = 98;
            this.txtEndTime1.Tail = null;
            this.txtEndTime1.TailOffsetX = 0;
            this.txtEndTime1.TailOffsetY = 0;
            this.txtEndTime1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtEndTime2
            // 
            this.txtEndTime2.BackColor = System.Drawing.Color.White;
            this.txtEndTime2.BorderColor = System.Drawing.Color.Silver;
            this.txtEndTime2.ClearButtonClickWidth = 40;
            this.txtEndTime2.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtEndTime2.ClearButtonOffsetX = -12;
            this.txtEndTime2.ClearButtonOffsetY = -1;
            this.txtEndTime2.ClearButtonSize = 12;
            this.txtEndTime2.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txtEndTime2.DecimalPlaces = 0;
            this.txtEndTime2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEndTime2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtEndTime2.IsOnlyInputNumeric = true;
            this.txtEndTime2.IsSelectTextWhenEnter = true;
            this.txtEndTime2.IsShowClearButton = false;
            this.txtEndTime2.IsShowZero = true;
            this.txtEndTime2.KeyBoardIcon = null;
            this.txtEndTime2.Location = new System.Drawing.Point(216, 237);
            this.txtEndTime2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.txtEndTime2.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.txtEndTime2.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtEndTime2.Name = "txtEndTime2";
            this.txtEndTime2.Padding = new System.Windows.Forms.Padding(2, 6, 3, 6);
            this.txtEndTime2.Radius = 16;
            this.txtEndTime2.Size = new System.Drawing.Size(40, 32);
            this.txtEndTime2.TabIndex = 99;
            this.txtEndTime2.Tail = null;
            this.txtEndTime2.TailOffsetX = 0;
            this.txtEndTime2.TailOffsetY = 0;
            this.txtEndTime2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // spChar1
            // 
            this.spChar1.AutoSize = true;
            this.spChar1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spChar1.Location = new System.Drawing.Point(70, 241);
            this.spChar1.Name = "spChar1";
            this.spChar1.Size = new System.Drawing.Size(26, 21);
            this.spChar1.TabIndex = 102;
            this.spChar1.Text = "：";
            // 
            // spChar3
            // 
            this.spChar3.AutoSize = true;
            this.spChar3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spChar3.Location = new System.Drawing.Point(195, 242);
            this.spChar3.Name = "spChar3";
            this.spChar3.Size = new System.Drawing.Size(26, 21);
            this.spChar3.TabIndex = 103;
            this.spChar3.Text = "：";
            // 
            // spChar2
            // 
            this.spChar2.AutoSize = true;
            this.spChar2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spChar2.Location = new System.Drawing.Point(133, 241);
            this.spChar2.Name = "spChar2";
            this.spChar2.Size = new System.Drawing.Size(24, 21);
            this.spChar2.TabIndex = 104;
            this.spChar2.Text = "--";
            // 
            // lblupdatetime
            // 
            this.lblupdatetime.AutoSize = true;
            this.lblupdatetime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblupdatetime.Location = new System.Drawing.Point(148, 190);
            this.lblupdatetime.Name = "lblupdatetime";
            this.lblupdatetime.Size = new System.Drawing.Size(0, 21);
            this.lblupdatetime.TabIndex = 106;
            // 
            // btnClose
            // 
            this.btnClose.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnClose.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnClose.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnClose.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.FocusBorderColor = System.Drawing.Color.Empty;
            this.btnClose.FocusForeColor = System.Drawing.Color.White;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.IgnoreFocused = false;
            this.btnClose.IgnoreMouseOver = true;
            this.btnClose.IgnoreMouseOverOffset = false;
            this.btnClose.Image = null;
            this.btnClose.ImageGrayLevelWhenDisable = ((byte)(255));
            this.btnClose.ImageOffsetX = 0;
            this.btnClose.ImageOffsetY = 0;
            this.btnClose.IsAloneLayoutImage = false;
            this.btnClose.IsCallMouseDownWhenEnter = true;
            this.btnClose.IsHideVriticalBorder = false;
            this.btnClose.IsIgnoreBrushBorder = false;
            this.btnClose.IsIgnoreEnter = false;
            this.btnClose.IsProcessImageWhenDisable = false;
            this.btnClose.IsProcessTransparentBackground = false;
            this.btnClose.Location = new System.Drawing.Point(27, 351);
            this.btnClose.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnClose.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnClose.MouseOverForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.Radius = 8;
            this.btnClose.Size = new System.Drawing.Size(240, 40);
            this.btnClose.TabIndex = 107;
            this.btnClose.Text = "   退出";
            this.btnClose.TextOffsetX = 0;
            this.btnClose.TextOffsetY = 0;
            this.btnClose.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnClose.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnClose.Tip.Count = 0;
            this.btnClose.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Tip.ForeColor = System.Drawing.Color.White;
            this.btnClose.Tip.OffsetY = 0;
            this.btnClose.Tip.OffseX = 0;
            this.btnClose.Tip.Radius = 8;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnUpdateOpenTime
            // 
            this.btnUpdateOpenTime.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateOpenTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnUpdateOpenTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnUpdateOpenTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdateOpenTime.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnUpdateOpenTime.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnUpdateOpenTime.DisableForeColor = System.Drawing.Color.Gray;
            this.btnUpdateOpenTime.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateOpenTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateOpenTime.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnUpdateOpenTime.FocusBorderColor = System.Drawing.Color.Empty;
            this.btnUpdateOpenTime.FocusForeColor = System.Drawing.Color.White;
            this.btnUpdateOpenTime.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdateOpenTime.ForeColor = System.Drawing.Color.White;
            this.btnUpdateOpenTime.IgnoreFocused = false;
            this.btnUpdateOpenTime.IgnoreMouseOver = true;
            this.btnUpdateOpenTime.IgnoreMouseOverOffset = false;
            this.btnUpdateOpenTime.Image = null;
            this.btnUpdateOpenTime.ImageGrayLevelWhenDisable = ((byte)(255));
            this.btnUpdateOpenTime.ImageOffsetX = 0;
            this.btnUpdateOpenTime.ImageOffsetY = 0;
            this.btnUpdateOpenTime.IsAloneLayoutImage = false;
            this.btnUpdateOpenTime.IsCallMouseDownWhenEnter = true;
            this.btnUpdateOpenTime.IsHideVriticalBorder = false;
            this.btnUpdateOpenTime.IsIgnoreBrushBorder = false;
            this.btnUpdateOpenTime.IsIgnoreEnter = false;
            this.btnUpdateOpenTime.IsProcessImageWhenDisable = false;
            this.btnUpdateOpenTime.IsProcessTransparentBackground = false;
            this.btnUpdateOpenTime.Location = new System.Drawing.Point(51, 277);
            this.btnUpdateOpenTime.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnUpdateOpenTime.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnUpdateOpenTime.MouseOverForeColor = System.Drawing.Color.White;
            this.btnUpdateOpenTime.Name = "btnUpdateOpenTime";
            this.btnUpdateOpenTime.Radius = 32;
            this.btnUpdateOpenTime.Size = new System.Drawing.Size(190, 27);
            this.btnUpdateOpenTime.TabIndex = 108;
            this.btnUpdateOpenTime.Text = "   修改时间";
            this.btnUpdateOpenTime.TextOffsetX = 0;
            this.btnUpdateOpenTime.TextOffsetY = 0;
            this.btnUpdateOpenTime.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnUpdateOpenTime.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnUpdateOpenTime.Tip.Count = 0;
            this.btnUpdateOpenTime.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnUpdateOpenTime.Tip.ForeColor = System.Drawing.Color.White;
            this.btnUpdateOpenTime.Tip.OffsetY = 0;
            this.btnUpdateOpenTime.Tip.OffseX = 0;
            this.btnUpdateOpenTime.Tip.Radius = 8;
            this.btnUpdateOpenTime.UseVisualStyleBackColor = false;
            this.btnUpdateOpenTime.Click += new System.EventHandler(this.buttons_click);
            // 
            // FldSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 427);
            this.Name = "FldSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmAccountSummary";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
