/*
 * Lets the user pick a member by member code, phone, card or scan, check the member's password,
 * and view the member's usable coupons as cards in a grid. OnLoad runs InitFace to build the grid
 * and wire the inputs, then InitData shows any member already passed in through MemberInfo. A
 * search runs SelectMember, then Proxy.SelectById, then ShowData, which fills the labels and hands
 * coupons to SelectMemberCoupon or ShowMemberCouponData for filtering and binding. SetEnabled is
 * called after almost every step to recompute which controls are usable from MemberInfo, the
 * shared state every path reads and writes. m_initMemberData keeps the member the form opened with
 * so that Cancel can restore it, and Save closes with OK only after a fresh query for edited
 * search text and a password check.
 */
#region 引用
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.KeyBoard;
using Microsoft.WinControls.Default.ListView;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon;
using System.Web.Security;

#endregion 引用

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.SetMember
{
    /// <summary>
    /// 设置会员窗口。
    /// </summary>
    public class FrmSetMember : FrmPayBase
    {

        #region 变量
        /// <summary>
        /// Created only when m_membersettingproxy reports that member cards must not be typed by
        /// hand; otherwise it stays null.
        /// </summary>
        private Timer m_inputTimer;
        /// <summary>
        /// Number of coupon cards per grid row. SetGridStyle builds this many cross columns (C0,
        /// C1, …) and ShowMemberCouponData passes the same count to SetListViewSource.
        /// </summary>
        private int m_columnCount = 2;
        private decimal m_maxPayAmount = 0m;
        /// <summary>
        /// Trimmed search text from the last lookup that ShowData accepted. Save compares the box
        /// against it to tell whether the text was edited after that lookup and needs a new query.
        /// </summary>
        string m_lastSearchCode = "";
        private Dictionary<string, string> m_dictSysParameters;
        /// <summary>
        /// 初始化会员信息
        /// </summary>
        private MemberData m_initMemberData;
        //- 标识是否正在弹出输入框，避免重复弹出
        private bool m_isProcessing = false; 
        /// <summary>
        /// Created once per form. InitFace reads its IsMemberCardNotManualInput flag to decide
        /// whether to start the clearing timer.
        /// </summary>
        private MemberSettingProxy m_membersettingproxy=new MemberSettingProxy(); 
        
        #endregion 变量

        #region 控件
        private System.ComponentModel.IContainer components;
        private Microsoft.WinControls.Base.SysLabel lblTitle;
        private Microsoft.WinControls.Default.PanelEx areaRight;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRecharge;
        private System.Windows.Forms.Label txtStoreAmount;
        private System.Windows.Forms.Label txtPhone;
        private System.Windows.Forms.Label txtMemberName;
        private System.Windows.Forms.Label txtMemberCode;
        private System.Windows.Forms.Label lblStoreAmount;
        private System.Windows.Forms.Label lblMemberCode;
        private System.Windows.Forms.Label spStoreAmount;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label spMemberName;
        private System.Windows.Forms.Label lblMemberName;
        private System.Windows.Forms.Label spPhone;
        private System.Windows.Forms.Label spMember;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardPassword;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardMember;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnModifyPassword;
        private Microsoft.WinControls.Default.TextBoxUC txtSearchCode;
        private Microsoft.WinControls.Default.TextBoxUC txtPassword;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRead;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private System.Windows.Forms.Label txtStoreScore;
        private System.Windows.Forms.Label lblSotreScore;
        private System.Windows.Forms.Label spStoreScore;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancelMember;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        /// <summary>
        /// The coupon grid. SetGridStyle switches it to cross-column virtual mode, where each cell
        /// carries one MemberCoupon drawn through GetCellItemContent.
        /// </summary>
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.Panel dgcc;
        /// <summary>
        /// Shown by SetEnabled whenever there is no member or the member's filtered coupon list is
        /// empty.
        /// </summary>
        private System.Windows.Forms.Label lblEmpty;
        private Microsoft.WinControls.Default.PanelEx areaLeft;
        private Microsoft.WinControls.Default.PanelEx areaBottom;
        #endregion 控件

        #region 属性

        /// <summary>
        /// Returns a new MemberProxy on every access, so no proxy state carries over between the
        /// ReadCard and SelectMember calls.
        /// </summary>
        protected MemberProxy Proxy
        {
            get
            {
                return new MemberProxy();
            }
        }

        #endregion 属性

        #region Ctor
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSetMember()
        {
            InitializeComponent();
        }
        #endregion Ctor

        #region 属性

        /// <summary>
        /// Must be set before OnLoad to have any effect, because SetGridStyle builds the columns
        /// from this value only once, during InitFace.
        /// </summary>
        protected int ColumnCount
        {
            get
            {
                return m_columnCount;
            }
            set
            {
                m_columnCount = value;
            }
        }
        #endregion 属性
   

        #region Windows Form Designer generated code

        #region 系统事件
        /// <summary>
        /// 窗口加载时初始化界面和数据。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // InitFace must run before InitData, because InitData may call ShowData, which binds
            // coupons to the grid and needs its columns and callbacks in place. SetEnabled runs
            // last to bring the buttons in line with whatever member is now set.
            base.OnLoad(e);
            InitFace();
            InitData();
            SetEnabled();
        }

        /// <summary>
        /// 取消时还原初始会员信息。
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Every path that closes with Cancel (Esc, the cancel button or the window close) puts
            // back the member the form was opened with. This undoes both lookups and
            // CancelMember's null.
            base.OnClosing(e);
            if (this.DialogResult == DialogResult.Cancel)
            {
                MemberInfo = m_initMemberData;
            }
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 处理窗口按键事件。
        /// </summary>
        protected void frm_keyDown(object sender, KeyEventArgs e)
        {
            // The function keys mirror the buttons, with Enter and F5 both going through Save. F4
            // here only recharges, while the recharge button also re-queries the member
            // afterwards.
            switch (e.KeyCode)
            {
                case Keys.F1: //查询
                    SearchMember();
                    break;
                case Keys.F2: //读卡
                    ReadCard();
                    break;
                case Keys.F3: //修改密码
                    ModifyPassword();
                    break;
                case Keys.F4: //充值
                    Recharge();
                    break;
                case Keys.F5: //确认
                    Save();
                    break;
                case Keys.F6: //取消会员
                    CancelMember();
                    break;
                case Keys.Enter: //确认
                    Save();
                    break;
                case Keys.Escape: //取消
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// 处理按钮事件。
        /// </summary>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            // 记录按键事件。
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmSetMember", (sender as Control).Name, (sender as Control).Text), GLogEnum.BTN);

            // 隐藏键盘。
            this.keyBoardMember.HideKeyBoard();
            // Both on-screen keyboards are hidden first so that a popup does not stay open over a
            // dialog opened by the action.
            this.keyBoardPassword.HideKeyBoard();

            // 判断按下的是哪个键。
            switch ((sender as Control).Name)
            {
                // Dispatch is by the control's Name, so a button whose name does not match a case
                // here triggers no action.
                case "btnSearch": //查询
                    SearchMember();
                    break;
                case "btnRead": //读卡
                    ReadCard();
                    break;
                case "btnModifyPassword": //修改密码
                    ModifyPassword();
                    break;
                case "btnRecharge": //充值
                    Recharge();
                    // After FrmRecharge closes, the member is fetched again so the shown stored
                    // balance reflects the recharge.
                    SelectMember();
                    break;
                case "btnCancelMember": //取消会员
                    CancelMember();
                    break;
                case "btnConfirm": //确认
                    Save();
                    break;
                case "btnCancel": //取消
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case "btnPrevious": // 上一页
                    // The page step is the grid's pixel height divided by the row height. With the
                    // height of 150 set in InitializeComponent and the MinRowHeight of 146 set in
                    // SetGridStyle, 150 / 146 = 1 row per press.
                    dg.FixPageUp((int)(((Control)dg).Height) / dg.MinRowHeight);
                    break;
                case "btnNext": // 下一页
                    dg.FixPageDown((int)(((Control)dg).Height) / dg.MinRowHeight);
                    break;
            }
            ((Control)dg).Refresh();
            // Recomputed after every button so that the paging buttons and password controls match
            // the new scroll position and member.
            SetEnabled();

        }

        /// <summary>
        /// 会员键盘按下时，判断按下的是否是回车。
        /// </summary>
        private bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            // The method returns false on every path; only Enter has any effect.
            bool returnValue = false;

            // 判断按下的键。
            if (_keyCode != "enter")
            {
                return returnValue;
            }

            string keyboarKey = _keyboard.LinkControl.Name;

            // Enter on the password keyboard does nothing here. The password is checked on a
            // physical Enter in txt_onKeyup, or when the box loses focus.
            if (keyboarKey == "txtSearchCode")
            {
                SearchMember();
            }
            return returnValue;
        }



        /// <summary>
        /// 处理会员信息文本框键盘按下时事件。
        /// </summary>
        private void txt_onKeyup(object sender, KeyEventArgs e)
        {
            // 判断按下的是否是回车。
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            // The handler is attached to the inner TextBox of each TextBoxUC, so the parent's name
            // tells which box raised the event.
            switch ((sender as Control).Parent.Name)
            {
                case "txtSearchCode":
                    //查询会员
                    SearchMember();

                    break;
                case "txtPassword":

                    //校验密码
                    ValidateData();
                    break;

            }

        }

        /// <summary>
        /// 处理会员密码文本框失去焦点时事件，验证密码是否正确。
        /// </summary>
        private void txtPassword_leave(object sender, EventArgs e)
        {
            // Focus moves to confirm only on success. On failure, ValidatePassword has already set
            // the note and put focus back in the password box.
            if (ValidatePassword())
            {
                btnConfirm.Focus();
            }
        }


        #endregion

        #region 初始化方法
        /// <summary>
        /// 处理页面初始化事件。
        /// </summary>
        private void InitFace()
        {
        
            // The grid's columns and cell callbacks are built before any data can be bound.
            SetGridStyle();
            // 打开 KeyPreview，用户处理功能键。
            KeyPreview = true;
            // With KeyPreview on, the form sees keys before the focused control does, so F1–F6,
            // Enter and Esc work from any field.
            KeyDown += new KeyEventHandler(frm_keyDown);
            //初始化会员信息TextBox
            txtSearchCode.TextBox.InputPrompt = "会员号/手机号/卡号/扫码+回车";
            // Enter must stay in the box so that its KeyUp reaches txt_onKeyup and starts a search
            // instead of moving focus.
            txtSearchCode.TextBox.IsSendTabWhenEnter = false;
            (txtSearchCode.TextBox).KeyUp += new KeyEventHandler(txt_onKeyup);
            keyBoardMember.LinkControl = txtSearchCode;
            keyBoardMember.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            keyBoardMember.BeforeKeyPress = keyBoard_keyPress;

            //初始化会员密码TextBox
            txtPassword.TextBox.MaxLength = 20;
            // The password is capped at 20 characters and echoed as asterisks.
            txtPassword.TextBox.PasswordChar = '*';
            (txtPassword.TextBox).KeyUp += new KeyEventHandler(txt_onKeyup);
            (txtPassword.TextBox).Leave += new EventHandler(txtPassword_leave);
            keyBoardPassword.LinkControl = txtPassword;
            keyBoardPassword.LocationReferForm = SysEnvironment.MaskForm;
            keyBoardPassword.SetKeyboardStyleHandler = SetKeyBoardStyleHandler;
            keyBoardPassword.BeforeKeyPress = keyBoard_keyPress;

            //是否取消抵扣
            if (MemberInfo == null)
                btnCancelMember.Enabled = false;
          
            // 当开启防卡时，新开timer，接收到输入后，停止500毫秒后，清空会员卡卡号
            if (m_membersettingproxy.IsMemberCardNotManualInput)
            {
                // Each tick clears the search box. The timer is started once here with a 500 ms
                // interval and nothing in this form stops or restarts it, so text stays in the box
                // for at most about half a second. Slowly typed input is wiped before it can be
                // searched, while input that ends in Enter within that window still reaches
                // SearchMember.
                m_inputTimer = new Timer();
                m_inputTimer.Interval = 500;
                m_inputTimer.Tick += new EventHandler(inputTimer_Tick);
                m_inputTimer.Start();
            }

        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after OnLoad, once the form is visible, and puts focus in the search box.
            txtSearchCode.Focus();
        }


        /// <summary>
        /// 切换键盘触发事件。
        /// </summary>
        public void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard)
        {
            // Shared by both keyboard icons and called whenever their style is switched.
            SysUIAssistor.SetKeyboardStyle(_keyBoard, true);
        }

        /// <summary>
        /// 查询会员信息。
        /// </summary>
        private void SearchMember()
        {
            // The old password is cleared so that the next member is not checked against text
            // typed for the previous one.
            txtPassword.Text = "";
            SelectMember();
        }

        /// <summary>
        /// 读取会员卡号。
        /// </summary>
        private void ReadCard()
        {
            try
            {
                // The card ID comes from the proxy. A non-empty ErrMessage means the read failed,
                // and no search is made.
                SQLResult<string> result = Proxy.GetCardID();
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt( "读卡失败", result.ErrMessage);
                    return;
                }

                // Putting the ID in the search box makes SelectMember, and the later Save
                // comparison, treat it exactly like typed input.
                txtSearchCode.Text = result.Data;
                SelectMember();
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("读卡失败", ex.Message);
            }
        }


        private void Recharge()
        {
            // Stops when no member is set, when the member's type has IsSaving "0", when the
            // operator lacks the saving grant and the authority dialog is not confirmed with OK,
            // or when the recharge button is disabled or hidden.
            if (MemberInfo == null)
                return;

            if (MemberInfo.MemberTypeData.IsSaving == "0")
            {
                SysUIAssistor.ShowPrompt("充值提示", "当前会员不是储值会员，不能充值");
                return;
            }

            // 验证操作员是否具有会员储值的权限 
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.MemberSaving && SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.MemberSaving), false) != System.Windows.Forms.DialogResult.OK)
            { return; }

            if (!btnRecharge.Enabled || !btnRecharge.Visible)
                return;
            m_isProcessing = true;
            // FrmRecharge receives the same MemberInfo object and is shown modally, so control
            // returns here only after it closes.
            FrmRecharge m_child = new FrmRecharge();
            m_child.MemberInfo = MemberInfo;
            m_child.ShowDialog();
            m_isProcessing = false;
        }

        /// <summary>
        /// 验证登录账户。
        /// </summary>
        public bool ValidateSearchCode()
        {
            lblNote.Text = "";
            // Only null or empty text fails. Text made of spaces passes here and becomes empty
            // once SelectMember trims it for the query.
            if (string.IsNullOrEmpty(txtSearchCode.Text))
            {
                lblNote.Text = "注意：必须输入会员号/手机号/卡号！";
                txtSearchCode.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 处理修改密码事件。
        /// </summary>
        private void ModifyPassword()
        {

            // Opens the password dialog modally for the current MemberInfo. F3 calls this method
            // directly, just as the button does.
            FrmPasswordMember m_child = new FrmPasswordMember();
            m_child.MemberInfo = MemberInfo;
            m_child.ShowDialog();
        }


        /// <summary>
        /// 验证密码是否正确
        /// </summary>
        private bool ValidatePassword()
        {
            // SetEnabled runs before the checks so that the password box state matches the current
            // member.
            MemberData member = MemberInfo;

            SetEnabled();
            lblNote.Text = "";
            // Without a member there is nothing to verify, so the result is false and no note is
            // shown.
            if (member == null)
                return false;

            // A member whose stored Password is empty passes without any input. A member with a
            // password needs a non-blank entry.
            if (!string.IsNullOrEmpty(member.Password)
                && string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                lblNote.Text = "注意：请输入密码！";

                txtPassword.Focus();
                member.IsValidateSuccess = false;
                return false;
            }

            // The trimmed input is joined with a fixed suffix, hashed with MD5 through
            // FormsAuthentication.HashPasswordForStoringInConfigFile, and compared as text with
            // the stored Password. Any difference fails.
            if (!string.IsNullOrEmpty(member.Password)
                && FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text.Trim() + "<PASSWORD_SALT>", "MD5") != member.Password
                )
            {
                lblNote.Text = "注意：密码不正确！";
                txtPassword.Focus();
                member.IsValidateSuccess = false;
                return false;
            }
            // Success is recorded on the member object itself. SetEnabled and later callers read
            // it through IsValidateSuccess.
            member.IsValidateSuccess = true;

            member.IsNotUsePass = true;
            // lblNote was cleared above and is not set on this path, so this returns true.
            return string.IsNullOrEmpty(lblNote.Text);
        }


        /// <summary>
        /// 取消会员(隐藏会员卡抵付方式)
        /// </summary>
        private void CancelMember()
        {
            //抵扣，取消取消会员功能
            if (btnCancelMember.Enabled)
            {
                // Closing with OK and a null MemberInfo hands the caller no member. OnClosing
                // keeps this null because the result is not Cancel.
                this.MemberInfo = null;
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// 当开启防卡时，新开timer，接收到输入后，停止500毫秒后，清空会员卡卡号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inputTimer_Tick(object sender, EventArgs e)
        {
            // Also clears text the user is still in the middle of typing.
            txtSearchCode.Text = string.Empty;
        }
        #endregion

        /// <summary>
        /// 设置优惠券表格。        
        /// </summary>
        private void SetGridStyle()
        {
            int columnCount = ColumnCount;
            DataGridViewEx gridControl = dg as DataGridViewEx;
            // Columns are cleared first, so calling this again rebuilds the grid instead of
            // appending columns.
            gridControl.Columns.Clear();
            gridControl.CrossColumns.Clear();
            // SetListViewSource later lays the coupon list out across the ColumnCount cross
            // columns built below.
            gridControl.ViewMode = GridViewMode.CrossColumn;

            // 数据采用虚拟模式
            gridControl.VirtualMode = true;

            gridControl.ScrollBars = ScrollBars.None;

            // 表格不捕捉功能键
            gridControl.SuppressKeyPress = true;

            // 修补边框
            gridControl.IsRepairBorder = true;

            #region 定义表格样式
            gridControl.RowHeadersVisible = false;
            gridControl.AutoGenerateColumns = false;
            gridControl.AllowUserToAddRows = false;
            gridControl.AllowUserToResizeColumns = false;
            gridControl.AllowUserToResizeRows = false;
            gridControl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridControl.MultiSelect = false;
            gridControl.HideSelection = false;
            gridControl.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            gridControl.IsDrawCellOutBorder = true;
            gridControl.ShowCellToolTips = false;
            // One height of 146 px is shared by the row template, the list item and MinRowHeight.
            // The paging step in buttons_click divides by MinRowHeight.
            gridControl.RowTemplate.Height = gridControl.ListViewItemParameters.Height = gridControl.MinRowHeight = 146;
            gridControl.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            gridControl.Font = new Font("微软雅黑", 12f);
            gridControl.BackgroundColor = Color.White;
            gridControl.CellBorderColor = Color.FromArgb(220, 220, 220);
            gridControl.RowsDefaultCellStyle.BackColor = Color.White;
            gridControl.CellBorderWidth = 1;
            gridControl.SelectedCellBorderColor = Color.FromArgb(220, 220, 220);
            gridControl.SelectedCellBorderWidth = 1;
            gridControl.IsIgnoreCurrentCellBackground = true;

            //设置统一的样式
            gridControl.ColumnHeadersVisible = false;
            gridControl.ColumnHeadersHeight = 22;
            // Uses the same ColumnCount that the column loop below uses.
            gridControl.ColumnHeaderRowCount = ColumnCount;
            gridControl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridControl.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gridControl.ListViewItemParameters.Space = 8;
            gridControl.ListViewItemParameters.Radius = 12;
            gridControl.DisableForeColor = Color.Gray;
            gridControl.DisableBackColor = Color.White;
            gridControl.DisableBorderWidth = 5;
            gridControl.DisableCircleScale = 5;
            gridControl.DisableFont = new Font("微软雅黑", 24f, FontStyle.Bold);
            gridControl.IsRepairBorder = true;
            gridControl.RepairBottomLineColor = System.Drawing.Color.Empty;
            gridControl.RepairBottomLineOffsetY = -43;

            #region 代码加载表格数据

            #region 加载按钮点击事件

            // Cell button clicks, cell content, formatting and border colour are routed to this
            // form's methods. GetCellItemContent supplies the text of every drawn item.
            gridControl.BeforeButtonClick = new CellButtonClickHandler(dg_buttonClick);
            gridControl.GetCellItemContentHandler = GetCellItemContent;
            gridControl.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            // 设置单元格边框颜色。
            gridControl.GetCellBorderColorHandler = GetCellBorderColor;
            #endregion 加载按钮点击事件

            #region 加列

            for (int j = 0; j < columnCount; j++)
            {
                DataGridViewRichLabelColumnEx simpleListViewColumn = new DataGridViewRichLabelColumnEx();
                simpleListViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                simpleListViewColumn.CellPadding = new Padding(6);
                simpleListViewColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Columns bind to properties C0, C1 and so on. SetCellItems prefixes each item's
                // DisplayMember with this name, for example "C0.CouponName".
                simpleListViewColumn.DataPropertyName = "C" + j;
                simpleListViewColumn.ReadOnly = true;
                gridControl.CrossColumns.Add(simpleListViewColumn);
                SetCellItems(simpleListViewColumn);
            }
            #endregion 加列
            // Column styles are created only after all cross columns exist.
            gridControl.CreateStyleColumns();
            #endregion 代码加载表格数据

            #endregion 定义表格样式

        }

        public void InitData()
        {
            // Keeps the member passed in, so that OnClosing can restore it on Cancel and
            // SetEnabled can tell the form was opened with a real member (MemberId not 0). Once
            // the password is verified, that case locks the search fields.
            m_initMemberData = MemberInfo;
            lblNote.Text = "";
            if (MemberInfo != null && MemberInfo.MemberId != 0)
            {
                // A member passed in is shown as if it had been searched, with its MemberCode
                // placed in the search box.
                txtSearchCode.Text = MemberInfo.MemberCode;

                bool isVerifyPassword = MemberInfo.IsValidateSuccess;
                ShowData(MemberInfo);  // 扫码时传过来的会员信息需要赋值
                SetEnabled();
                // Focus goes to the password box only when the member has a stored password.
                if (!string.IsNullOrEmpty(MemberInfo.Password)) //是否需要密码验证
                    txtPassword.Focus();
            }
        }
        /// <summary>
        /// 查询会员信息。
        /// </summary>
        /// <returns></returns>
        public bool SelectMember()
        {

            // A failed local-connection test stops the search before any query is made.
            if (!SysTool.TestLocalConnection())
            {
                SysUIAssistor.ShowPrompt("无网络，请检查网线是否插好。", "");
                return false;
            }
            if (!ValidateSearchCode())
                return false;

            bool result = false;
            MemberQuery qry = new MemberQuery();
            // The same trimmed text is sent as both MemberCode and Phone, so one box serves either
            // kind of lookup.
            qry.MemberCode = txtSearchCode.Text.Trim();
            qry.Phone = txtSearchCode.Text.Trim();
            qry.IsSupportBreakNetwork = true;
            // A waiting message is shown during the query. It is hidden both after the call
            // returns and in the catch block.
            SysUIAssistor.ShowMessage(this, true);
            SQLResult<MemberData> memberRtn = null;
            try
            {
                memberRtn = Proxy.SelectById(qry);
                SysUIAssistor.HideMessage(this, true);
                //会员不存在时的错误提示
                string errmsg = memberRtn.ErrMessage;
                // The original message is kept in errmsg and handed to ShowData. ShowData shows it
                // only for a null result whose search text starts with 8800, ends with 4040 and is
                // 22 characters long; otherwise a missing member gets the generic not-found note.
                memberRtn.ErrMessage = "";   //找不到时，为了继续进行优惠券查询，先不返回错误提示     
                if (string.IsNullOrEmpty(memberRtn.ErrMessage))
                {
                    result = ShowData(memberRtn.Data, errmsg);
                  
                }
                else
                {
                    if (txtSearchCode.Text.StartsWith("8800") && txtSearchCode.Text.EndsWith("4040") && txtSearchCode.Text.Length == 22)
                    {
                        txtSearchCode.TextBox.SelectAll();
                    }
                    SysUIAssistor.ShowErrorMessage(memberRtn.ErrMessage);
                    
                }

            }
            catch (Exception e)
            {
                SysUIAssistor.HideMessage(this, true);
                // On an exception, search text matching the same 8800…4040 pattern of 22
                // characters is selected, so the next input replaces it.
                if (txtSearchCode.Text.StartsWith("8800") && txtSearchCode.Text.EndsWith("4040") && txtSearchCode.Text.Length == 22)
                {
                    txtSearchCode.TextBox.SelectAll();
                }

                // The error is shown in a message box and written to the error log; result stays
                // false.
                MessageBox.Show("FrmSetMember:" + e.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GLog.Instance.WriteLog(string.Format("FrmSetMember:[{0}]", e.Message), GLogEnum.ERR);
            }
            // The buttons are refreshed whether the lookup succeeded, found nothing or threw.
            SetEnabled();

            // True only when ShowData accepted a member whose status is 0.
            return result;
        }
        public void SelectMemberCoupon(MemberData member)
        {
            if (member == null)
                return;
            SQLResult<MemberData> result = null;
            
            try
            {
                // When the environment reports a network break, only a prompt is shown and no
                // coupon query is made.
                if (SysEnvironment.IsBreakNetwork)  // 断网时
                {
                    if (SysUIAssistor.ShowPrompt("无网络", "请检查网线是否插好！") != DialogResult.OK)
                        return;
                }
                else
                {
                    // A non-null list, even an empty one, is shown as it is without a query.
                    if (member.CouponList != null)  //登陆时已获取优惠券信息
                    {
                        ShowMemberCouponData(member.CouponList);
                        return;
                    }
                    MemberCouponQuery qry = GetMemberCouponParameters(member);
                    // Asks for every unused coupon of the member, from row 0 up to int.MaxValue,
                    // so no paging is done.
                    result = new MemberCouponProxy().Select(qry, 0, int.MaxValue, true);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                        return;
                    }
                }
                
                ShowMemberCouponData(result.Data.CouponList);
            }
            catch (Exception e)
            {
                // Any failure hides the waiting message and shows the exception text in a prompt.
                SysUIAssistor.HideMessage(this, true);
                //录入会员搜索条件获取优惠券信息
                SysUIAssistor.ShowPrompt("系统错误", "FrmSetMember1:" + e.Message);
            }
        }

        public MemberCouponQuery GetMemberCouponParameters(MemberData member)
        {
            // The query filters by tenant, member id and unused status, with the MemberCode as
            // keyword.
            MemberCouponQuery qry = new MemberCouponQuery();
            qry.TenantId = member.TenantId;
            qry.MemberId = member.MemberId;
            qry.Status = CouponUseStatus.NoUse;
            qry.Keywords = member.MemberCode;
            return qry;
        }

        /// <summary>
        /// 刷新优惠券信息
        /// </summary>
        /// <param name="_list"></param>
        public void ShowMemberCouponData(List<MemberCoupon> _list)
        {
            // Only coupons that pass CheckUsageCoupon reach the grid.
            List<MemberCoupon> arrCoupon = CheckUsageCoupon(_list);
            dg.SetListViewSource(arrCoupon, ColumnCount);

            // The visible range is reset against the parent panel's height once the new data is
            // bound.
            dg.ResetVisibleRange(((Control)dg).Parent.Height, -1, false, true);
            // The member's list is replaced by the filtered one, so lblEmpty and any later reader
            // see only usable coupons. MemberInfo must already be set when this runs.
            MemberInfo.CouponList = arrCoupon;
            SetEnabled();
            ((Control)dg).Focus();
            ((Control)dg).Refresh();

        }

        /// <summary>
        /// 检查优惠券可用性
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        private List<MemberCoupon> CheckUsageCoupon(List<MemberCoupon> _list)
        {
            // The result starts empty, so a null input gives an empty list and never null.
            List<MemberCoupon> list = new List<MemberCoupon>();
            if (_list == null)
                return list;
            // Lists taken straight from MemberData.CouponList never pass through the NoUse query,
            // so status is filtered here as well.
            _list = _list.Where(s => s.Status == CouponUseStatus.NoUse).ToList();
            if (_list == null)
                return list;
            foreach (MemberCoupon item in _list)
            {
                // A coupon is kept only when both its date and time window and its branch list
                // allow it right now.
                if (ValidateUsableTime(item) && ValidateBranch(item.BranchList))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        private bool ValidateBranch(List<CouponBranch> couponBranches)
        {
            bool result = false;
            // A null list drops the coupon. An empty list also drops it, because the loop below
            // finds no match.
            if (couponBranches == null)
            { return false; }
            //所有门店都可使用
            if (couponBranches.Count == 1 && couponBranches[0].BranchId == 0)
                return true;
            // A single entry with BranchId 0 allows every branch. Otherwise the logged-in
            // operator's BranchId must be in the list: a list of 3 and 7 passes at branch 7 and
            // fails at branch 5.
            foreach (CouponBranch c in couponBranches)
            {
                if (SysEnvironment.LoginData.OperatorData.BranchId == c.BranchId)
                {
                    return true;
                }
            }
            return result;
        }

        private bool ValidateUsableTime(MemberCoupon _coupon)
        {
            // A null coupon is never usable.
            if (_coupon == null) return false;
            bool rsDate = true;
            DateTime nowDate = DateTime.Now;
            //有效性验证
            if (_coupon.ValidityType == ECouponValidType.Relative)
            {
                // For relative validity, a coupon not marked usable on its issue day fails
                // whenever its CreateTime falls on today.
                if (!_coupon.IsTotdayUse && _coupon.CreateTime.Date.CompareTo(DateTime.Now.Date) == 0)  //当天不可使用
                    return false;
                if (!string.IsNullOrEmpty(_coupon.CreateTime.ToString()))
                    rsDate = rsDate && nowDate >= _coupon.CreateTime.Date;
                // ValidDay is nullable; a missing value gives an empty ToString and skips the end
                // check. Otherwise the end is CreateTime plus ValidDay days, cut to midnight, and
                // compared with the current time. Created on the 10th with ValidDay 7, the end is
                // the 17th at 00:00, so the coupon passes through the 16th and fails on the 17th
                // after midnight.
                if (!string.IsNullOrEmpty(_coupon.ValidDay.ToString()))
                    rsDate = rsDate && nowDate <= _coupon.CreateTime.AddDays(_coupon.ValidDay.Value).Date;
            }
            else
            {
                // For fixed validity, a missing begin or end date skips that bound. Present dates
                // are cut to midnight: nowDate ≥ begin passes from the start of the begin day, and
                // nowDate ≤ end fails on the end day after 00:00.
                if (!string.IsNullOrEmpty(_coupon.ValidBeginDate.ToString()))
                    rsDate = rsDate && nowDate >= DateTime.Parse(_coupon.ValidBeginDate.ToString()).Date;
                if (!string.IsNullOrEmpty(_coupon.ValidEndDate.ToString()))
                    rsDate = rsDate && nowDate <= DateTime.Parse(_coupon.ValidEndDate.ToString()).Date;
            }
            //判断可使用时间
            bool rsTime = true;
            bool rsWeek = true;
            // The current time as six digits, for example 14:05:09 becomes "140509", so times
            // compare as strings.
            string curTime = DateTime.Now.ToString("HHmmss");
            // Coupons of type AllDayWeek skip both the time and the weekday checks.
            if (_coupon.UsableType != ECouponUsableType.AllDayWeek)
            {
                if (!string.IsNullOrEmpty(_coupon.BeginTimeView))
                {
                    string begintime = _coupon.BeginTimeView;
                    // BeginTimeView is compared as stored, without FormatTime, so the string order
                    // is right only if it is already six digits.
                    rsTime = rsTime && (curTime.CompareTo(begintime) >= 0);
                }
                if (!string.IsNullOrEmpty(_coupon.EndTimeView))
                {
                    // The end time is normalized to six digits first by FormatTime.
                    string endtime = FormatTime(_coupon.EndTimeView);
                    rsTime = rsTime && (curTime.CompareTo(endtime) <= 0);
                }
                // A Week of -1 allows any weekday. Any other value is treated as a bit mask and
                // checked by ValidateWeek.
                int week = (int)_coupon.Week.Value;
                rsWeek = (week == -1 || ValidateWeek(week));
            }
            return rsDate && rsTime && rsWeek;
        }

        private string FormatTime(string oritime)
        {
            // Empty input gives "000000".
            string converttime = "000000";
            if (string.IsNullOrEmpty(oritime)) return converttime;
            // Dashes and colons are removed, and four characters or fewer get "00" seconds
            // appended. "9:30" becomes "930", then "93000", and padding gives "093000"; "18:30"
            // becomes "183000"; "18:30:15" stays "183015".
            converttime = oritime.Replace("-", "").Replace(":", "").Trim();
            if (converttime.Length <= 4)
                converttime = converttime + "00";
            converttime = "000000" + converttime;
            // Keeps the last six characters, so longer input loses its leading characters.
            converttime = converttime.Substring(converttime.Length - 6);
            return converttime;
        }
        private bool ValidateWeek(int _week)
        {
            DateTime today = System.DateTime.Now;
            // Today's bit is 1 shifted by DayOfWeek (Sunday 0 gives 1, Wednesday 3 gives 8,
            // Saturday 6 gives 64), cast through byte to WeekEnum.
            var todayweek = (WeekEnum)((byte)(1 << (int)today.DayOfWeek));
            WeekEnum checkweek = (WeekEnum)((byte)_week);
            // AllWeek passes at once. Otherwise today's bit must be set in the mask: a mask of 9
            // passes on Wednesday, since 9 & 8 = 8, and fails on Monday, since 9 & 2 = 0.
            if (checkweek == WeekEnum.AllWeek) return true;
            return (checkweek & todayweek) == todayweek;
        }
        /// <summary>
        /// 显示会员数据。
        /// </summary>
        public bool ShowData(MemberData _memberData, string errmsg = "")
        {
            // MemberInfo is assigned first, even when null, so a failed lookup leaves no member
            // selected.
            MemberInfo = _memberData;

            bool result = false;
            lblNote.Text = "";
            if (_memberData!= null)
            {
                // Status 1 shows the member as lost and 2 as disabled; any other positive value
                // shows that the card cannot be used. MemberInfo is then cleared, so the member
                // cannot be confirmed.
                if (_memberData.Stauts > 0)
                {
                    lblNote.Text = string.Format("提示：会员已{0}！", _memberData.Stauts == 1 ? "挂失" : _memberData.Stauts == 2 ? "停用" : "不能正常使用");
                    MemberInfo = null;
                    result = false;
                }
                else
                {
                    txtMemberCode.Text = _memberData.MemberCode;
                    txtMemberName.Text = _memberData.MemberName;
                    txtPhone.Text = _memberData.Phone;
                    // The "#.00" format gives 12.5 as "12.50" and zero as ".00".
                    txtStoreAmount.Text = _memberData.RemainAmount.ToString("#.00");
                    txtStoreScore.Text = _memberData.RemainScore.ToString();
                    // Recorded only when a member is accepted, so Save re-queries whenever the box
                    // differs from this value.
                    m_lastSearchCode = txtSearchCode.Text.Trim();

                    // A member without a password counts as verified at once.
                    if (string.IsNullOrEmpty(_memberData.Password))
                    {
                        _memberData.IsValidateSuccess = true;
                    }
                    // Coupons carried on the member are shown directly. A null or empty list falls
                    // through to SelectMemberCoupon.
                    if (_memberData.CouponList != null && _memberData.CouponList.Count > 0)  //扫码时，会员卡中带优惠券信息
                    {
                        ShowMemberCouponData(_memberData.CouponList);
                    }
                    else
                    {
                        SelectMemberCoupon(_memberData);
                    }
                    result = true;
                }
                // Search text of the 22-character 8800…4040 form is replaced by the member's
                // MemberCode. This also happens when the status check rejected the member.
                if (txtSearchCode.Text.StartsWith("8800") && txtSearchCode.Text.EndsWith("4040") && txtSearchCode.Text.Length == 22)
                {
                    txtSearchCode.Text = _memberData.MemberCode;
                }
            }
            else
            {
                //会员不存在，会员信息不正确时
                txtMemberCode.Text = "";
                txtMemberName.Text = "";
                txtPhone.Text = "";
                txtStoreAmount.Text = "";
                txtStoreScore.Text = "";
                // Set after the labels are cleared. ShowData checks this exact text at the end to
                // decide where focus goes.
                lblNote.Text = "提示：会员不存在！";
                if (txtSearchCode.Text.StartsWith("8800") && txtSearchCode.Text.EndsWith("4040") && txtSearchCode.Text.Length == 22)
                {
                    // For the 22-character 8800…4040 form, a non-empty service message replaces
                    // the note and the text is selected for the next input.
                    if (!string.IsNullOrEmpty(errmsg))  //未知错误不能直接提示 会员不存在
                        lblNote.Text = errmsg;
                    txtSearchCode.TextBox.SelectAll();
                }
            }
            // SetEnabled decides first whether the password box is enabled, and the focus choice
            // below depends on that.
            SetEnabled();
            //如需密码验证，则把焦点设置到密码框
            if (txtPassword.Enabled)
            {
                txtPassword.Focus();
            }
            // The not-found note takes focus back to the search box, because this check runs after
            // the password check.
            if (lblNote.Text == "提示：会员不存在！")
            {
                txtSearchCode.Focus();
            }
            return result;
        }

        /// <summary>
        /// 设置控件是否可用。
        /// </summary>
        public void SetEnabled()
        {
            // An empty grid disables both paging buttons. Otherwise Previous is enabled while the
            // first row is scrolled out of view, and Next while the last row is not visible.
            if (dg.Rows.Count == 0)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
            }
            else
            {
                btnPrevious.Enabled = !dg.Rows[0].Visible;
                btnNext.Enabled
                  = !dg.Rows[dg.Rows.Count - 1].Visible;
            }
            //有会员无优惠券时，提示无优惠券信息
            MemberData member = MemberInfo;
            // The empty-coupon label follows MemberInfo's list, which ShowMemberCouponData has
            // already filtered.
            if (member == null)
            {
                lblEmpty.Visible = true;
            }
            else
            {
                if (member.CouponList != null && member.CouponList.Count > 0)
                {
                    lblEmpty.Visible = false;
                }
                else
                {
                    lblEmpty.Visible = true;
                }
            }

            // First case: no member, a MemberId of 0, or pay mode "SCO" with a RemainScore of 0.
            // Password entry, modify, recharge and confirm are all disabled.
            if (member == null || member.MemberId == 0 || (PayModeCode == "SCO" && member != null && member.RemainScore == 0))
            {
                lblPassword.Enabled = false;
                txtPassword.Enabled = false;
                keyBoardPassword.Enabled = false;
                btnModifyPassword.Enabled = false;
                btnRecharge.Enabled = false;
                btnConfirm.Enabled = false;
                if (PayModeCode == "SCO" && member != null && member.MemberId != 0 && member.RemainScore == 0)
                {
                    // Only a real member in "SCO" mode with no score left gets this explanation.
                    lblNote.Text = "积分已用完，不能抵付！";
                }
            }
            else if (member != null && member.IsValidateSuccess && m_initMemberData!=null && m_initMemberData.MemberId != 0)
            {
                // Second case: the member is verified and the form was opened with a real member.
                // Search and password inputs are locked, while confirm, recharge and modify keep
                // their current state.
                lblMember.Enabled = false;
                txtSearchCode.Enabled = false;
                keyBoardMember.Enabled = false;
                lblPassword.Enabled = false;
                txtPassword.Enabled = false;
                keyBoardPassword.Enabled = false;
                btnSearch.Enabled = false;
                btnRead.Enabled = false;
            }
            else
            {
                // Every other real member, including one not yet verified, gets password entry and
                // the action buttons back.
                lblPassword.Enabled = true;
                txtPassword.Enabled = true;
                keyBoardPassword.Enabled = true;
                btnModifyPassword.Enabled = true;
                btnRecharge.Enabled = true;
                btnConfirm.Enabled = true;
            }
        }

        /// <summary>
        /// 检查用户是否修改了查询条件，如果有修改，需先查询一次
        /// </summary>
        private void Save()
        {
            m_isProcessing = true;
            // A re-query happens only when the trimmed text is non-empty and differs from
            // m_lastSearchCode. An empty box confirms with whatever member is already set.
            if (m_lastSearchCode != txtSearchCode.Text.Trim() && !string.IsNullOrEmpty(txtSearchCode.Text.Trim()))
            {
                // If that search fails, the dialog stays open.
                bool selected = SelectMember();
                m_isProcessing = false;
                if (!selected)
                    return;
            }

            // The password check runs even right after a fresh query.
            if (!ValidateData())
            {
                SetEnabled();
                m_isProcessing = false;
                return;
            }
            // Setting DialogResult to OK closes the modal form with the current MemberInfo.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 校验输入数据
        /// </summary>
        private bool ValidateData()
        {
            lblNote.Text = "";
            if (!ValidatePassword())
                return false;
            return true;
        }
        #region 设置单元格上的文本内容

        /// <summary>
        /// 设置优惠券列表单元格中的内容。
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, System.Drawing.Rectangle _referBounds)
        {
            // Each cell's data is one MemberCoupon. The switch picks text by the item names
            // assigned in SetCellItems.
            MemberCoupon coupon = _cellData as MemberCoupon;
            object returnValue = _defaultData;
            string value = _defaultData == null ? "" : _defaultData.ToString();
            // 根据列取值。
            switch (_item.Name)
            {
                case "CouponName":
                    returnValue = coupon.CouponName;
                    break;
                case "MiniConsume":
                    // A MiniConsume of zero or more shows a threshold, so 50 appears as 50.00
                    // inside the text. A negative value shows that there is no minimum.
                    if (coupon.MiniConsume >= 0)
                        returnValue = string.Format("消费满{0}元可用", coupon.MiniConsume.ToString(".00"));
                    else
                        returnValue = "不限最低消费";
                    break;
                case "TermValidity":
                    // Relative coupons show the issue date through the issue date plus ValidDay,
                    // with 0 days when it is missing. Fixed coupons show begin through end, with
                    // today filling any missing date.
                    if (coupon.ValidityType == ECouponValidType.Relative) //按天
                    {
                        returnValue = "有效期:" + coupon.CreateTime.ToString("yyyy-MM-dd") + " 至 " + coupon.CreateTime.AddDays(coupon.ValidDay ?? 0).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        returnValue = "有效期:" + (coupon.ValidBeginDate ?? DateTime.Now).ToString("yyyy-MM-dd") + " 至 " + (coupon.ValidEndDate ?? DateTime.Now).ToString("yyyy-MM-dd");
                    }
                    break;
                case "CouponType":
                    returnValue = coupon.CouponType;
                    break;
                case "Status":
                    returnValue = coupon.Status;
                    break;
                case "Value":
                    // Discount coupons show their Value. Other types show the first linked item's
                    // OrignalPrice, so they need a non-empty ItemList.
                    if (coupon.CouponType == ECouponType.Discounts)
                        returnValue = "￥" + (coupon.Value ?? 0).ToString(".00");
                    else
                        returnValue = "￥" + coupon.ItemList[0].OrignalPrice.ToString(".00");
                    break;
                case "buttons":
                    returnValue = _item.Text;
                    break;
                case "Checked":
                    // A tick is drawn when AuxState.Checked is "1".
                    returnValue = coupon.AuxState.Checked == "1" ? "√" : "";
                    break;
            }
            // Without a sale order, the item's enabled state is left as it is and only the text is
            // returned.
            if (SaleOrder == null)
            { return returnValue; }
            MemberData member = SaleOrder.MemberInfo;
            // The enabled state is recomputed only when the sale order's member has a coupon list.
            if (member != null && member.CouponList != null)
            {

                bool useFlag = false;
                foreach (SaleItemData sale in SaleOrder.ItemList)
                {

                    // The coupon's item ids are rebuilt for each sale line.
                    long[] useitem = coupon.ItemList.Select(s => s.ItemId).ToArray();
                    // A sale line counts only when the order's SaleAmount reaches the coupon's
                    // MiniConsume.
                    if (SaleOrder.SaleAmount >= coupon.MiniConsume)
                    {

                        // SE coupons and Part-scope discount coupons need the sale item among the
                        // coupon's items; Rest-scope discounts need it outside them. One
                        // qualifying line is enough: in a three-line order, a single listed item
                        // enables the card.
                        if (coupon.CouponType == ECouponType.SE)
                        {
                            if (useitem.Contains(sale.ItemId))
                            {
                                useFlag = true;
                            }
                        }
                        else if (coupon.CouponType == ECouponType.Discounts)
                        {
                            switch (coupon.ApplyCommodity)
                            {
                                case ECouponApplyType.Part:
                                    if (useitem.Contains(sale.ItemId))
                                        useFlag = true;
                                    break;
                                case ECouponApplyType.Rest:
                                    if (!useitem.Contains(sale.ItemId))
                                        useFlag = true;
                                    break;

                            }
                        }

                    }


                }
                // The card item is greyed out when no sale line qualified.
                _item.Enabled = useFlag;
            }
            return returnValue;
        }

        /// <summary>
        /// 处理单元格事件。
        /// </summary>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            ((Control)dg).Refresh();
            // Refresh and SetEnabled keep the paging buttons in step after a click scrolls the
            // grid.
            SetEnabled();
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Negative indexes belong to header cells and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewColumn column = dg.Columns[e.ColumnIndex];
            object lcellData = dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        /// <summary>
        /// 优惠券表格的按钮处理事件。
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, System.Windows.Forms.Button _button, int _lastCurrentRowIndex)
        {
            // 记录按键事件。
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmCoupon.dg_buttonClick", _button.Name, _button.Text), GLogEnum.BTN);
            // 根据点击的按钮处理。
            switch (_button.Name)
            {
                // "ViewRegulation" is the same string that SetCellItems passes as the Action of
                // each card's button.
                case "ViewRegulation":
                    ShowRegulation();
                    break;
            }
        }

        /// <summary>
        /// 设置优惠券表格单元格的边框颜色。
        /// </summary>
        private System.Drawing.Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, System.Drawing.Color _color)
        {
            // Every cell keeps the grid's default border colour unchanged.
            return _color;
        }
        /// <summary>
        /// 控件列表选优惠券信息展现部分  
        /// </summary>
        /// <param name="_col"></param>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            //1.文本和焦点状态的颜色；2.文本的大小；3.文本的X,Y偏移量;4.左右对齐;5..
            Color lblColor = Color.FromArgb(40, 40, 40);//优惠券文本颜色 默认颜色
            // Shared point size for the smaller text items on each card.
            int fontSize = 10;

            #region 设置优惠券文本内容

            #region 优惠券名称

            // The coupon name fills a 155 × 120 area docked left. The other text items start at
            // OffsetX 165 so that they sit to its right.
            RichLabelItem item = new RichLabelItem();
            item.Name = "CouponName";
            item.Dock = ContentItemDockStyle.Left;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, 14f, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = lblColor;
            item.IsFillLine = false;
            item.OffsetX = 5;
            item.OffsetY = 0;
            // DisplayMember ties the item to the coupon in this column's property, for example
            // "C1.CouponName".
            item.DisplayMember = _col.DataPropertyName + ".CouponName";
            item.IsDefaultContent = false;
            item.Width = 155;
            item.Height = 120;
            item.RightMargin = 5;
            item.TextVerticalAlign = TextVerticalAlign.Middle;
            _col.Items.Add(item);

            #endregion 优惠券名称

            #region 最低消费

            item = new RichLabelItem();
            item.Name = "MiniConsume";
            item.Dock = ContentItemDockStyle.Top;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dg.Font.FontFamily, fontSize, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(173, 173, 173);//灰色
            item.IsFillLine = false;
            item.OffsetX = 165;
            item.OffsetY = 10;
            item.DisplayMember = _col.DataPropertyName + ".MiniConsume";
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            #endregion 最低消费

            #region 抵扣值
            item = new RichLabelItem();
            item.Name = "Value";
            item.LabelType = RichLabelType.Geometry;
            item.Dock = ContentItemDockStyle.Bottom;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", fontSize, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(173, 173, 173);//灰色
            item.DisplayMember = _col.DataPropertyName + ".Value";
            item.IsFillLine = true;
            item.OffsetX = -10;
            item.OffsetY = 10;
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            #endregion 抵扣值

            #region 使用时间

            item = new RichLabelItem();
            item.Name = "TermValidity";
            item.LabelType = RichLabelType.Geometry;
            item.Dock = ContentItemDockStyle.Left | ContentItemDockStyle.Bottom;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", fontSize, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(173, 173, 173);//灰色
            item.IsFillLine = true;
            item.OffsetX = 165;
            item.OffsetY = 0;
            // TermValidity has no DisplayMember; its text comes only from GetCellItemContent.
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            #endregion 使用时间

            #region 选中状态

            item = new RichLabelItem();
            item.Name = "Checked";
            item.LabelType = RichLabelType.Geometry;
            item.Dock = ContentItemDockStyle.Bottom;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 25, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.Green;
            item.IsFillLine = true;
            item.OffsetX = 0;
            item.OffsetY = -5;
            item.IsDefaultContent = false;
            // The tick item likewise gets its text only from GetCellItemContent.
            _col.Items.Add(item);
            #endregion 选中状态

            #region 按钮

            // Each card gets one rule button, which opens FrmUsageRule through dg_buttonClick.
            RichLabelItem lblButton = CreateCellButtonItem("ViewRegulation", "使用规则∨", 1);
            _col.Items.Add(lblButton);

            #endregion 按钮

            #endregion 设置优惠券文本内容
        }


        /// <summary>
        /// 生成如锁的按钮
        /// </summary>
        /// <param name="_index"></param>
        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            // The Name "buttons" makes GetCellItemContent return the item's own Text. IsHotArea
            // marks it as the clickable region.
            RichLabelItem item = new RichLabelItem() { Name = "buttons", Action = _action, Dock = ContentItemDockStyle.Top | ContentItemDockStyle.Right, LabelType = RichLabelType.Geometry, Radius = 8 };
            item.ForeColor = item.SelectedForeColor = item.MouseOverForeColor = Color.Gray;
            item.DisplayMember = "";
            item.Font = new Font("微软雅黑", 10, FontStyle.Bold);
            item.Text = _text;
            item.OffsetX = -10;
            item.OffsetY = -10;
            item.TextHorizontalAlign = TextHorizontalAlign.Right;
            item.IsFillLine = false;
            item.ClickOffsetX = 0;
            item.ClickOffsetY = 0;
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            return item;
        }

        /// <summary>
        /// 显示优惠券详情窗口。
        /// </summary>
        private void ShowRegulation()
        {
            // 生成优惠券使用规则窗口。
            FrmUsageRule frm = new FrmUsageRule();
            frm.IsShowCloseButton = true;
            // The coupon is taken from the grid's current cell, which is the card whose button was
            // pressed.
            frm.CouponInfo = ((DataGridViewEx)dg).CurrentCell.Value as MemberCoupon;

            // 显示窗口。
            SysUIAssistor.ShowMaskFlatDialog(frm);
        }
        #endregion 设置单元格上的文本内容

        #region Dispose
        /// <summary>
        /// 清除所用的资源。
        /// </summary>
        /// <param name="disposing">是否清除托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container is disposed only on a managed dispose, before the base class
                // cleans up.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        /// <summary>
        /// 设置窗口界面元素。
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.SetMember.FrmSetMember));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.txtStoreScore = new System.Windows.Forms.Label();
            this.lblSotreScore = new System.Windows.Forms.Label();
            this.spStoreScore = new System.Windows.Forms.Label();
            this.txtStoreAmount = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.Label();
            this.txtMemberName = new System.Windows.Forms.Label();
            this.txtMemberCode = new System.Windows.Forms.Label();
            this.lblStoreAmount = new System.Windows.Forms.Label();
            this.lblMemberCode = new System.Windows.Forms.Label();
            this.spStoreAmount = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.spMemberName = new System.Windows.Forms.Label();
            this.lblMemberName = new System.Windows.Forms.Label();
            this.spPhone = new System.Windows.Forms.Label();
            this.spMember = new System.Windows.Forms.Label();
            this.btnRecharge = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.areaRight = new Microsoft.WinControls.Default.PanelEx();
            this.keyBoardPassword = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.keyBoardMember = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.btnModifyPassword = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.txtSearchCode = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtPassword = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblMember = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnRead = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancelMember = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.areaLeft = new Microsoft.WinControls.Default.PanelEx();
            this.areaBottom = new Microsoft.WinControls.Default.PanelEx();
            this.dgcc = new System.Windows.Forms.Panel();
            this.lblEmpty = new System.Windows.Forms.Label();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.contentPanel.SuspendLayout();
            this.areaRight.SuspendLayout();
            this.areaLeft.SuspendLayout();
            this.areaBottom.SuspendLayout();
            this.dgcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.areaBottom);
            this.contentPanel.Controls.Add(this.areaLeft);
            this.contentPanel.Controls.Add(this.btnPrevious);
            this.contentPanel.Controls.Add(this.btnNext);
            this.contentPanel.Controls.Add(this.btnCancelMember);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnConfirm);
            this.contentPanel.Controls.Add(this.areaRight);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(4);
            this.contentPanel.Size = new System.Drawing.Size(915, 655);
            this.contentPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.areaRight, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnConfirm, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnCancel, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnCancelMember, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnNext, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnPrevious, 0);
            this.contentPanel.Controls.SetChildIndex(this.areaLeft, 0);
            this.contentPanel.Controls.SetChildIndex(this.areaBottom, 0);

            //
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = false;
            this.lblTitle.Location = new System.Drawing.Point(410, 34);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(96, 28);
            this.lblTitle.TabIndex = 190;
            this.lblTitle.Text = "设置会员";
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // txtStoreScore
            // 
            this.txtStoreScore.AutoSize = true;
            this.txtStoreScore.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStoreScore.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtStoreScore.Location = new System.Drawing.Point(100, 263);
            this.txtStoreScore.Name = "txtStoreScore";
            this.txtStoreScore.Size = new System.Drawing.Size(45, 21);
            this.txtStoreScore.TabIndex = 220;
            this.txtStoreScore.Text = "       ";
            // 
            // lblSotreScore
            // 
            this.lblSotreScore.AutoSize = true;
            this.lblSotreScore.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSotreScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSotreScore.Location = new System.Drawing.Point(16, 263);
            this.lblSotreScore.Name = "lblSotreScore";
            this.lblSotreScore.Size = new System.Drawing.Size(74, 22);
            this.lblSotreScore.TabIndex = 218;
            this.lblSotreScore.Text = "可用积分";
            // 
            // spStoreScore
            // 
            this.spStoreScore.AutoSize = true;
            this.spStoreScore.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spStoreScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.spStoreScore.Location = new System.Drawing.Point(80, 265);
            this.spStoreScore.Name = "spStoreScore";
            this.spStoreScore.Size = new System.Drawing.Size(26, 22);
            this.spStoreScore.TabIndex = 219;
            this.spStoreScore.Text = "：";
            // 
            // txtStoreAmount
            // 
            this.txtStoreAmount.AutoSize = true;
            this.txtStoreAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStoreAmount.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtStoreAmount.Location = new System.Drawing.Point(100, 209);
            this.txtStoreAmount.Name = "txtStoreAmount";
            this.txtStoreAmount.Size = new System.Drawing.Size(45, 21);
            this.txtStoreAmount.TabIndex = 217;
            this.txtStoreAmount.Text = "       ";
            // 
            // txtPhone
            // 
            this.txtPhone.AutoSize = true;
            this.txtPhone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPhone.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtPhone.Location = new System.Drawing.Point(100, 155);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(45, 21);
            this.txtPhone.TabIndex = 216;
            this.txtPhone.Text = "       ";
            // 
            // txtMemberName
            // 
            this.txtMemberName.AutoSize = true;
            this.txtMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemberName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtMemberName.Location = new System.Drawing.Point(100, 101);
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new System.Drawing.Size(45, 21);
            this.txtMemberName.TabIndex = 215;
            this.txtMemberName.Text = "       ";
            // 
            // txtMemberCode
            // 
            this.txtMemberCode.AutoSize = true;
            this.txtMemberCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemberCode.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtMemberCode.Location = new System.Drawing.Point(100, 47);
            this.txtMemberCode.Name = "txtMemberCode";
            this.txtMemberCode.Size = new System.Drawing.Size(45, 21);
            this.txtMemberCode.TabIndex = 214;
            this.txtMemberCode.Text = "       ";
            // 
            // lblStoreAmount
            // 
            this.lblStoreAmount.AutoSize = true;
            this.lblStoreAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStoreAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblStoreAmount.Location = new System.Drawing.Point(16, 209);
            this.lblStoreAmount.Name = "lblStoreAmount";
            this.lblStoreAmount.Size = new System.Drawing.Size(74, 22);
            this.lblStoreAmount.TabIndex = 209;
            this.lblStoreAmount.Text = "储值金额";
            // 
            // lblMemberCode
            // 
            this.lblMemberCode.AutoSize = true;
            this.lblMemberCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMemberCode.Location = new System.Drawing.Point(16, 47);
            this.lblMemberCode.Name = "lblMemberCode";
            this.lblMemberCode.Size = new System.Drawing.Size(58, 22);
            this.lblMemberCode.TabIndex = 206;
            this.lblMemberCode.Text = "会员号";
            // 
            // spStoreAmount
            // 
            this.spStoreAmount.AutoSize = true;
            this.spStoreAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spStoreAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.spStoreAmount.Location = new System.Drawing.Point(80, 208);
            this.spStoreAmount.Name = "spStoreAmount";
            this.spStoreAmount.Size = new System.Drawing.Size(26, 22);
            this.spStoreAmount.TabIndex = 213;
            this.spStoreAmount.Text = "：";
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPhone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPhone.Location = new System.Drawing.Point(16, 155);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(58, 22);
            this.lblPhone.TabIndex = 207;
            this.lblPhone.Text = "手机号";
            // 
            // spMemberName
            // 
            this.spMemberName.AutoSize = true;
            this.spMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spMemberName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.spMemberName.Location = new System.Drawing.Point(80, 100);
            this.spMemberName.Name = "spMemberName";
            this.spMemberName.Size = new System.Drawing.Size(26, 22);
            this.spMemberName.TabIndex = 212;
            this.spMemberName.Text = "：";
            // 
            // lblMemberName
            // 
            this.lblMemberName.AutoSize = true;
            this.lblMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMemberName.Location = new System.Drawing.Point(16, 101);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(57, 22);
            this.lblMemberName.TabIndex = 208;
            this.lblMemberName.Text = "姓   名";
            // 
            // spPhone
            // 
            this.spPhone.AutoSize = true;
            this.spPhone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spPhone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.spPhone.Location = new System.Drawing.Point(80, 154);
            this.spPhone.Name = "spPhone";
            this.spPhone.Size = new System.Drawing.Size(26, 22);
            this.spPhone.TabIndex = 211;
            this.spPhone.Text = "：";
            // 
            // spMember
            // 
            this.spMember.AutoSize = true;
            this.spMember.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.spMember.Location = new System.Drawing.Point(80, 46);
            this.spMember.Name = "spMember";
            this.spMember.Size = new System.Drawing.Size(26, 22);
            this.spMember.TabIndex = 210;
            this.spMember.Text = "：";
            // 
            // btnRecharge
            // 
            this.btnRecharge.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnRecharge.BackColor = System.Drawing.Color.White;
            this.btnRecharge.BorderColor = System.Drawing.Color.Silver;
            this.btnRecharge.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRecharge.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRecharge.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRecharge.CornerTip.Height = 20;
            this.btnRecharge.CornerTip.MinValue = 99;
            this.btnRecharge.CornerTip.OffsetY = 0;
            this.btnRecharge.CornerTip.OffseX = 0;
            this.btnRecharge.CornerTip.Value = 0;
            this.btnRecharge.CornerTip.Width = 25;
            this.btnRecharge.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRecharge.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRecharge.DisableForeColor = System.Drawing.Color.Gray;
            this.btnRecharge.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecharge.FocusBackColor = System.Drawing.Color.White;
            this.btnRecharge.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnRecharge.FocusForeColor = System.Drawing.Color.Black;
            this.btnRecharge.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRecharge.ForeColor = System.Drawing.Color.Black;
            this.btnRecharge.IgnoreFocused = false;
            this.btnRecharge.IgnoreMouseOver = true;
            this.btnRecharge.IgnoreMouseOverOffset = false;
            this.btnRecharge.Image = null;
            this.btnRecharge.ImageGrayLevelWhenDisable = 60;
            this.btnRecharge.ImageOffsetX = 6;
            this.btnRecharge.ImageOffsetY = 3;
            this.btnRecharge.IsAloneLayoutImage = false;
            this.btnRecharge.IsCallMouseDownWhenEnter = true;
            this.btnRecharge.IsHideVriticalBorder = false;
            this.btnRecharge.IsIgnoreBrushBorder = false;
            this.btnRecharge.IsIgnoreEnter = false;
            this.btnRecharge.IsProcessImageWhenDisable = true;
            this.btnRecharge.IsProcessTransparentBackground = true;
            this.btnRecharge.IsShowTip = false;
            this.btnRecharge.Location = new System.Drawing.Point(189, 198);
            this.btnRecharge.Margin = new System.Windows.Forms.Padding(12, 5, 1, 5);
            this.btnRecharge.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnRecharge.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnRecharge.MouseOverForeColor = System.Drawing.Color.White;
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Radius = 8;
            this.btnRecharge.Size = new System.Drawing.Size(73, 42);
            this.btnRecharge.TabIndex = 200;
            this.btnRecharge.Text = "充值F4";
            this.btnRecharge.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRecharge.TextOffsetX = 0;
            this.btnRecharge.TextOffsetY = 2;
            this.btnRecharge.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRecharge.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRecharge.Tip.Count = 0;
            this.btnRecharge.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRecharge.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRecharge.Tip.OffsetY = 0;
            this.btnRecharge.Tip.OffseX = 0;
            this.btnRecharge.Tip.Radius = 8;
            this.btnRecharge.UseVisualStyleBackColor = false;
            this.btnRecharge.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // areaRight
            // 
            this.areaRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.areaRight.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.areaRight.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaRight.ArrowHeight = 0;
            this.areaRight.ArrowOffset = 50;
            this.areaRight.ArrowWidth = 0;
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.BorderColor = System.Drawing.Color.Gainsboro;
            this.areaRight.BottomBorderIndent = 0;
            this.areaRight.Controls.Add(this.keyBoardPassword);
            this.areaRight.Controls.Add(this.btnSearch);
            this.areaRight.Controls.Add(this.keyBoardMember);
            this.areaRight.Controls.Add(this.btnModifyPassword);
            this.areaRight.Controls.Add(this.txtSearchCode);
            this.areaRight.Controls.Add(this.txtPassword);
            this.areaRight.Controls.Add(this.lblMember);
            this.areaRight.Controls.Add(this.lblPassword);
            this.areaRight.Controls.Add(this.lblNote);
            this.areaRight.Controls.Add(this.btnRead);
            this.areaRight.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
            this.areaRight.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineOffsetWidth = 0;
            this.areaRight.HeaderBottomLineOffsetX = 0;
            this.areaRight.HeaderBottomLineOffsetY = 0;
            this.areaRight.HeaderBottomLineVisible = false;
            this.areaRight.HeaderHeight = 0;
            this.areaRight.HeaderWidth = 0;
            this.areaRight.IsHideBottomBorder = false;
            this.areaRight.IsHideLeftBorder = false;
            this.areaRight.IsHideRightBorder = false;
            this.areaRight.IsHideTopBorder = false;
            this.areaRight.IsIgnoreBorder = false;
            this.areaRight.IsIgnoreFillHeaderBackColor = false;
            this.areaRight.LeftBorderIndent = 0;
            this.areaRight.Location = new System.Drawing.Point(303, 80);
            this.areaRight.Margin = new System.Windows.Forms.Padding(0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Padding = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.areaRight.Radius = 8;
            this.areaRight.RightBorderIndent = 0;
            this.areaRight.ShadowColor = System.Drawing.Color.Silver;
            this.areaRight.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaRight.ShadowWidth = 0;
            this.areaRight.Size = new System.Drawing.Size(590, 296);
            this.areaRight.TabIndex = 193;
            // 
            // keyBoardPassword
            // 
            this.keyBoardPassword.BackColor = System.Drawing.Color.LightGray;
            this.keyBoardPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardPassword.BackgroundImage")));
            this.keyBoardPassword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardPassword.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardPassword.Enabled = false;
            this.keyBoardPassword.IsDisabledHideKey = false;
            this.keyBoardPassword.IsEnterAsTab = false;
            this.keyBoardPassword.IsFocused = false;
            this.keyBoardPassword.IsSelectTextWhenEnter = false;
            this.keyBoardPassword.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyboardOffsetX = -400;
            this.keyBoardPassword.KeyboardOffsetY = 10;
            this.keyBoardPassword.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardPassword.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardPassword.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.Horizontal;
            this.keyBoardPassword.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPassword.KeyBorderIndent = 2;
            this.keyBoardPassword.KeyBorderRadius = 16;
            this.keyBoardPassword.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPassword.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardPassword.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardPassword.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardPassword.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.DeleteBackword;
            this.keyBoardPassword.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardPassword.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardPassword.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardPassword.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardPassword.KeySpace = 2;
            this.keyBoardPassword.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardPassword.LinkControl = null;
            this.keyBoardPassword.Location = new System.Drawing.Point(360, 100);
            this.keyBoardPassword.LocationReferForm = null;
            this.keyBoardPassword.Margin = new System.Windows.Forms.Padding(4);
            this.keyBoardPassword.Name = "keyBoardPassword";
            this.keyBoardPassword.Radius = 8;
            this.keyBoardPassword.Size = new System.Drawing.Size(54, 43);
            this.keyBoardPassword.TabIndex = 210;
            // 
            // btnSearch
            // 
            this.btnSearch.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.BorderColor = System.Drawing.Color.Silver;
            this.btnSearch.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.CornerTip.Height = 20;
            this.btnSearch.CornerTip.MinValue = 99;
            this.btnSearch.CornerTip.OffsetY = 0;
            this.btnSearch.CornerTip.OffseX = 0;
            this.btnSearch.CornerTip.Value = 0;
            this.btnSearch.CornerTip.Width = 25;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.DisableForeColor = System.Drawing.Color.Gray;
            this.btnSearch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FocusBackColor = System.Drawing.Color.White;
            this.btnSearch.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.FocusForeColor = System.Drawing.Color.Black;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.IgnoreFocused = false;
            this.btnSearch.IgnoreMouseOver = true;
            this.btnSearch.IgnoreMouseOverOffset = false;
            this.btnSearch.Image = null;
            this.btnSearch.ImageGrayLevelWhenDisable = 60;
            this.btnSearch.ImageOffsetX = 6;
            this.btnSearch.ImageOffsetY = 3;
            this.btnSearch.IsAloneLayoutImage = false;
            this.btnSearch.IsCallMouseDownWhenEnter = true;
            this.btnSearch.IsHideVriticalBorder = false;
            this.btnSearch.IsIgnoreBrushBorder = false;
            this.btnSearch.IsIgnoreEnter = false;
            this.btnSearch.IsProcessImageWhenDisable = true;
            this.btnSearch.IsProcessTransparentBackground = true;
            this.btnSearch.IsShowTip = false;
            this.btnSearch.Location = new System.Drawing.Point(421, 32);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(12, 5, 1, 5);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new System.Drawing.Size(73, 42);
            this.btnSearch.TabIndex = 100;
            this.btnSearch.Text = "查询F1";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextOffsetX = 0;
            this.btnSearch.TextOffsetY = 2;
            this.btnSearch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSearch.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.Tip.Count = 0;
            this.btnSearch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSearch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Tip.OffsetY = 0;
            this.btnSearch.Tip.OffseX = 0;
            this.btnSearch.Tip.Radius = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // keyBoardMember
            // 
            this.keyBoardMember.BackColor = System.Drawing.Color.Gainsboro;
            this.keyBoardMember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardMember.BackgroundImage")));
            this.keyBoardMember.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardMember.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardMember.IsDisabledHideKey = false;
            this.keyBoardMember.IsEnterAsTab = false;
            this.keyBoardMember.IsFocused = false;
            this.keyBoardMember.IsSelectTextWhenEnter = false;
            this.keyBoardMember.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyboardOffsetX = -400;
            this.keyBoardMember.KeyboardOffsetY = 0;
            this.keyBoardMember.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardMember.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardMember.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.Horizontal;
            this.keyBoardMember.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMember.KeyBorderIndent = 2;
            this.keyBoardMember.KeyBorderRadius = 16;
            this.keyBoardMember.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMember.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardMember.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardMember.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardMember.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.DeleteBackword;
            this.keyBoardMember.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardMember.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardMember.KeyMoneyBackColor = System.Drawing.Color.Linen;
            this.keyBoardMember.KeyMoneyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.keyBoardMember.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardMember.KeySpace = 2;
            this.keyBoardMember.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardMember.LinkControl = null;
            this.keyBoardMember.Location = new System.Drawing.Point(358, 33);
            this.keyBoardMember.LocationReferForm = null;
            this.keyBoardMember.Margin = new System.Windows.Forms.Padding(4);
            this.keyBoardMember.Name = "keyBoardMember";
            this.keyBoardMember.Radius = 8;
            this.keyBoardMember.Size = new System.Drawing.Size(54, 43);
            this.keyBoardMember.TabIndex = 199;
            // 
            // btnModifyPassword
            // 
            this.btnModifyPassword.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnModifyPassword.BackColor = System.Drawing.Color.White;
            this.btnModifyPassword.BorderColor = System.Drawing.Color.Silver;
            this.btnModifyPassword.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnModifyPassword.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnModifyPassword.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnModifyPassword.CornerTip.Height = 20;
            this.btnModifyPassword.CornerTip.MinValue = 99;
            this.btnModifyPassword.CornerTip.OffsetY = 0;
            this.btnModifyPassword.CornerTip.OffseX = 0;
            this.btnModifyPassword.CornerTip.Value = 0;
            this.btnModifyPassword.CornerTip.Width = 25;
            this.btnModifyPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifyPassword.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnModifyPassword.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnModifyPassword.DisableForeColor = System.Drawing.Color.Gray;
            this.btnModifyPassword.Enabled = false;
            this.btnModifyPassword.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifyPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifyPassword.FocusBackColor = System.Drawing.Color.White;
            this.btnModifyPassword.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnModifyPassword.FocusForeColor = System.Drawing.Color.Black;
            this.btnModifyPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyPassword.ForeColor = System.Drawing.Color.Black;
            this.btnModifyPassword.IgnoreFocused = false;
            this.btnModifyPassword.IgnoreMouseOver = true;
            this.btnModifyPassword.IgnoreMouseOverOffset = false;
            this.btnModifyPassword.Image = null;
            this.btnModifyPassword.ImageGrayLevelWhenDisable = 60;
            this.btnModifyPassword.ImageOffsetX = 6;
            this.btnModifyPassword.ImageOffsetY = 3;
            this.btnModifyPassword.IsAloneLayoutImage = false;
            this.btnModifyPassword.IsCallMouseDownWhenEnter = true;
            this.btnModifyPassword.IsHideVriticalBorder = false;
            this.btnModifyPassword.IsIgnoreBrushBorder = false;
            this.btnModifyPassword.IsIgnoreEnter = false;
            this.btnModifyPassword.IsProcessImageWhenDisable = true;
            this.btnModifyPassword.IsProcessTransparentBackground = true;
            this.btnModifyPassword.IsShowTip = false;
            this.btnModifyPassword.Location = new System.Drawing.Point(421, 100);
            this.btnModifyPassword.Margin = new System.Windows.Forms.Padding(12, 5, 1, 5);
            this.btnModifyPassword.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnModifyPassword.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnModifyPassword.MouseOverForeColor = System.Drawing.Color.White;
            this.btnModifyPassword.Name = "btnModifyPassword";
            this.btnModifyPassword.Radius = 8;
            this.btnModifyPassword.Size = new System.Drawing.Size(73, 42);
            this.btnModifyPassword.TabIndex = 120;
            this.btnModifyPassword.Text = "更改F3";
            this.btnModifyPassword.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnModifyPassword.TextOffsetX = 0;
            this.btnModifyPassword.TextOffsetY = 2;
            this.btnModifyPassword.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnModifyPassword.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnModifyPassword.Tip.Count = 0;
            this.btnModifyPassword.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnModifyPassword.Tip.ForeColor = System.Drawing.Color.White;
            this.btnModifyPassword.Tip.OffsetY = 0;
            this.btnModifyPassword.Tip.OffseX = 0;
            this.btnModifyPassword.Tip.Radius = 8;
            this.btnModifyPassword.UseVisualStyleBackColor = false;
            this.btnModifyPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // txtSearchCode
            // 
            this.txtSearchCode.BackColor = System.Drawing.Color.White;
            this.txtSearchCode.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtSearchCode.ClearButtonClickWidth = 40;
            this.txtSearchCode.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtSearchCode.ClearButtonOffsetX = -12;
            this.txtSearchCode.ClearButtonOffsetY = -1;
            this.txtSearchCode.ClearButtonSize = 9;
            this.txtSearchCode.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtSearchCode.DecimalPlaces = 0;
            this.txtSearchCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtSearchCode.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSearchCode.IsAutoModifyEmptyToZero = true;
            this.txtSearchCode.IsInputOnlyInputChinese = false;
            this.txtSearchCode.IsOnlyInputNumeric = false;
            this.txtSearchCode.IsSelectTextWhenEnter = true;
            this.txtSearchCode.IsShowClearButton = true;
            this.txtSearchCode.IsShowZero = false;
            this.txtSearchCode.IsTrimTailZero = false;
            this.txtSearchCode.KeyBoardIcon = null;
            this.txtSearchCode.Location = new System.Drawing.Point(68, 32);
            this.txtSearchCode.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearchCode.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtSearchCode.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSearchCode.Name = "txtSearchCode";
            this.txtSearchCode.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtSearchCode.Radius = 16;
            this.txtSearchCode.Size = new System.Drawing.Size(284, 47);
            this.txtSearchCode.TabIndex = 10;
            this.txtSearchCode.Tail = "";
            this.txtSearchCode.TailOffsetX = 0;
            this.txtSearchCode.TailOffsetY = 0;
            this.txtSearchCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtPassword.ClearButtonClickWidth = 40;
            this.txtPassword.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtPassword.ClearButtonOffsetX = -12;
            this.txtPassword.ClearButtonOffsetY = -1;
            this.txtPassword.ClearButtonSize = 9;
            this.txtPassword.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtPassword.DecimalPlaces = 0;
            this.txtPassword.Enabled = false;
            this.txtPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtPassword.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPassword.IsAutoModifyEmptyToZero = true;
            this.txtPassword.IsInputOnlyInputChinese = false;
            this.txtPassword.IsOnlyInputNumeric = false;
            this.txtPassword.IsSelectTextWhenEnter = true;
            this.txtPassword.IsShowClearButton = true;
            this.txtPassword.IsShowZero = false;
            this.txtPassword.IsTrimTailZero = false;
            this.txtPassword.KeyBoardIcon = null;
            this.txtPassword.Location = new System.Drawing.Point(68, 99);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txtPassword.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPassword.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtPassword.Radius = 16;
            this.txtPassword.Size = new System.Drawing.Size(284, 47);
            this.txtPassword.TabIndex = 20;
            this.txtPassword.Tail = null;
            this.txtPassword.TailOffsetX = 0;
            this.txtPassword.TailOffsetY = 0;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMember.Location = new System.Drawing.Point(11, 46);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(57, 22);
            this.lblMember.TabIndex = 196;
            this.lblMember.Text = "会   员";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Enabled = false;
            this.lblPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPassword.Location = new System.Drawing.Point(11, 112);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(57, 22);
            this.lblPassword.TabIndex = 208;
            this.lblPassword.Text = "密   码";
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNote.ForeColor = System.Drawing.Color.Red;
            this.lblNote.Location = new System.Drawing.Point(11, 210);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(54, 28);
            this.lblNote.TabIndex = 209;
            this.lblNote.Text = "提示";
            // 
            // btnRead
            // 
            this.btnRead.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRead.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRead.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRead.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRead.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRead.CornerTip.Height = 20;
            this.btnRead.CornerTip.MinValue = 99;
            this.btnRead.CornerTip.OffsetY = 0;
            this.btnRead.CornerTip.OffseX = 0;
            this.btnRead.CornerTip.Value = 0;
            this.btnRead.CornerTip.Width = 25;
            this.btnRead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRead.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRead.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRead.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnRead.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRead.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRead.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRead.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRead.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRead.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRead.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRead.IgnoreFocused = false;
            this.btnRead.IgnoreMouseOver = true;
            this.btnRead.IgnoreMouseOverOffset = false;
            this.btnRead.Image = null;
            this.btnRead.ImageGrayLevelWhenDisable = 60;
            this.btnRead.ImageOffsetX = 6;
            this.btnRead.ImageOffsetY = 3;
            this.btnRead.IsAloneLayoutImage = false;
            this.btnRead.IsCallMouseDownWhenEnter = true;
            this.btnRead.IsHideVriticalBorder = false;
            this.btnRead.IsIgnoreBrushBorder = false;
            this.btnRead.IsIgnoreEnter = false;
            this.btnRead.IsProcessImageWhenDisable = true;
            this.btnRead.IsProcessTransparentBackground = true;
            this.btnRead.IsShowTip = false;
            this.btnRead.Location = new System.Drawing.Point(501, 32);
            this.btnRead.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnRead.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRead.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRead.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRead.Name = "btnRead";
            this.btnRead.Radius = 8;
            this.btnRead.Size = new System.Drawing.Size(73, 42);
            this.btnRead.TabIndex = 110;
            this.btnRead.Text = "读卡F2";
            this.btnRead.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRead.TextOffsetX = 0;
            this.btnRead.TextOffsetY = 0;
            this.btnRead.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRead.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRead.Tip.Count = 0;
            this.btnRead.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRead.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRead.Tip.OffsetY = 0;
            this.btnRead.Tip.OffseX = 0;
            this.btnRead.Tip.Radius = 8;
            this.btnRead.UseVisualStyleBackColor = false;
            this.btnRead.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = false;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(485, 568);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(128, 55);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "取消Esc";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(764, 568);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(128, 55);
            this.btnConfirm.TabIndex = 40;
            this.btnConfirm.Text = "确认F5";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnCancelMember
            // 
            this.btnCancelMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelMember.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancelMember.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnCancelMember.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnCancelMember.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancelMember.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancelMember.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancelMember.CornerTip.Height = 20;
            this.btnCancelMember.CornerTip.MinValue = 99;
            this.btnCancelMember.CornerTip.OffsetY = 0;
            this.btnCancelMember.CornerTip.OffseX = 0;
            this.btnCancelMember.CornerTip.Value = 0;
            this.btnCancelMember.CornerTip.Width = 25;
            this.btnCancelMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelMember.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancelMember.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancelMember.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancelMember.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelMember.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnCancelMember.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnCancelMember.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancelMember.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnCancelMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancelMember.IgnoreFocused = false;
            this.btnCancelMember.IgnoreMouseOver = true;
            this.btnCancelMember.IgnoreMouseOverOffset = false;
            this.btnCancelMember.Image = null;
            this.btnCancelMember.ImageGrayLevelWhenDisable = 60;
            this.btnCancelMember.ImageOffsetX = 6;
            this.btnCancelMember.ImageOffsetY = 3;
            this.btnCancelMember.IsAloneLayoutImage = false;
            this.btnCancelMember.IsCallMouseDownWhenEnter = true;
            this.btnCancelMember.IsHideVriticalBorder = false;
            this.btnCancelMember.IsIgnoreBrushBorder = false;
            this.btnCancelMember.IsIgnoreEnter = false;
            this.btnCancelMember.IsProcessImageWhenDisable = true;
            this.btnCancelMember.IsProcessTransparentBackground = true;
            this.btnCancelMember.IsShowTip = false;
            this.btnCancelMember.Location = new System.Drawing.Point(626, 568);
            this.btnCancelMember.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancelMember.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnCancelMember.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnCancelMember.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancelMember.Name = "btnCancelMember";
            this.btnCancelMember.Radius = 8;
            this.btnCancelMember.Size = new System.Drawing.Size(128, 55);
            this.btnCancelMember.TabIndex = 210;
            this.btnCancelMember.Text = "取消会员F6";
            this.btnCancelMember.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelMember.TextOffsetX = 0;
            this.btnCancelMember.TextOffsetY = 1;
            this.btnCancelMember.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancelMember.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancelMember.Tip.Count = 0;
            this.btnCancelMember.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancelMember.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancelMember.Tip.OffsetY = 0;
            this.btnCancelMember.Tip.OffseX = 0;
            this.btnCancelMember.Tip.Radius = 8;
            this.btnCancelMember.UseVisualStyleBackColor = false;
            this.btnCancelMember.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnPrevious.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new System.Drawing.Point(20, 568);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(83, 55);
            this.btnPrevious.TabIndex = 10;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNext.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new System.Drawing.Point(120, 568);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(83, 55);
            this.btnNext.TabIndex = 20;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // areaLeft
            // 
            this.areaLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.areaLeft.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.areaLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaLeft.ArrowHeight = 0;
            this.areaLeft.ArrowOffset = 50;
            this.areaLeft.ArrowWidth = 0;
            this.areaLeft.BackColor = System.Drawing.Color.White;
            this.areaLeft.BorderColor = System.Drawing.Color.Gainsboro;
            this.areaLeft.BottomBorderIndent = 0;
            this.areaLeft.Controls.Add(this.txtStoreScore);
            this.areaLeft.Controls.Add(this.lblMemberCode);
            this.areaLeft.Controls.Add(this.lblSotreScore);
            this.areaLeft.Controls.Add(this.btnRecharge);
            this.areaLeft.Controls.Add(this.spStoreScore);
            this.areaLeft.Controls.Add(this.spMember);
            this.areaLeft.Controls.Add(this.txtStoreAmount);
            this.areaLeft.Controls.Add(this.spPhone);
            this.areaLeft.Controls.Add(this.txtPhone);
            this.areaLeft.Controls.Add(this.lblMemberName);
            this.areaLeft.Controls.Add(this.txtMemberName);
            this.areaLeft.Controls.Add(this.spMemberName);
            this.areaLeft.Controls.Add(this.txtMemberCode);
            this.areaLeft.Controls.Add(this.lblPhone);
            this.areaLeft.Controls.Add(this.lblStoreAmount);
            this.areaLeft.Controls.Add(this.spStoreAmount);
            this.areaLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
            this.areaLeft.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaLeft.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaLeft.HeaderBottomLineOffsetWidth = 0;
            this.areaLeft.HeaderBottomLineOffsetX = 0;
            this.areaLeft.HeaderBottomLineOffsetY = 0;
            this.areaLeft.HeaderBottomLineVisible = false;
            this.areaLeft.HeaderHeight = 0;
            this.areaLeft.HeaderWidth = 0;
            this.areaLeft.IsHideBottomBorder = false;
            this.areaLeft.IsHideLeftBorder = false;
            this.areaLeft.IsHideRightBorder = false;
            this.areaLeft.IsHideTopBorder = false;
            this.areaLeft.IsIgnoreBorder = false;
            this.areaLeft.IsIgnoreFillHeaderBackColor = false;
            this.areaLeft.LeftBorderIndent = 0;
            this.areaLeft.Location = new System.Drawing.Point(18, 80);
            this.areaLeft.Margin = new System.Windows.Forms.Padding(0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.areaLeft.Radius = 8;
            this.areaLeft.RightBorderIndent = 0;
            this.areaLeft.ShadowColor = System.Drawing.Color.Silver;
            this.areaLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaLeft.ShadowWidth = 0;
            this.areaLeft.Size = new System.Drawing.Size(277, 296);
            this.areaLeft.TabIndex = 211;
            // 
            // areaBottom
            // 
            this.areaBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left| System.Windows.Forms.AnchorStyles.Right)));
                                      
            this.areaBottom.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.areaBottom.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaBottom.ArrowHeight = 0;
            this.areaBottom.ArrowOffset = 50;
            this.areaBottom.ArrowWidth = 0;
            this.areaBottom.BackColor = System.Drawing.Color.White;
            this.areaBottom.BorderColor = System.Drawing.Color.Gainsboro;
            this.areaBottom.BottomBorderIndent = 0;
            this.areaBottom.Controls.Add(this.dgcc);
            this.areaBottom.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
            this.areaBottom.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaBottom.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaBottom.HeaderBottomLineOffsetWidth = 0;
            this.areaBottom.HeaderBottomLineOffsetX = 0;
            this.areaBottom.HeaderBottomLineOffsetY = 0;
            this.areaBottom.HeaderBottomLineVisible = false;
            this.areaBottom.HeaderHeight = 0;
            this.areaBottom.HeaderWidth = 0;
            this.areaBottom.IsHideBottomBorder = false;
            this.areaBottom.IsHideLeftBorder = false;
            this.areaBottom.IsHideRightBorder = false;
            this.areaBottom.IsHideTopBorder = false;
            this.areaBottom.IsIgnoreBorder = false;
            this.areaBottom.IsIgnoreFillHeaderBackColor = false;
            this.areaBottom.LeftBorderIndent = 0;
            this.areaBottom.Location = new System.Drawing.Point(18, 384);
            this.areaBottom.Margin = new System.Windows.Forms.Padding(0);
            this.areaBottom.Name = "areaBottom";
            this.areaBottom.Padding = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.areaBottom.Radius = 8;
            this.areaBottom.RightBorderIndent = 0;
            this.areaBottom.ShadowColor = System.Drawing.Color.Silver;
            this.areaBottom.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaBottom.ShadowWidth = 0;
            this.areaBottom.Size = new System.Drawing.Size(875, 170);
            this.areaBottom.TabIndex = 211;
            // 
            // dgcc
            // 
            this.dgcc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcc.Controls.Add(this.lblEmpty);
            this.dgcc.Controls.Add(this.dg);
            this.dgcc.Location = new System.Drawing.Point(10, 10);
            this.dgcc.Name = "dgcc";
            this.dgcc.Padding = new System.Windows.Forms.Padding(10);
            this.dgcc.Size = new System.Drawing.Size(855, 150);
            this.dgcc.TabIndex = 89;
            // 
            // lblEmpty
            // 
            this.lblEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEmpty.AutoSize = true;
            this.lblEmpty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmpty.ForeColor = System.Drawing.Color.DarkGray;
            this.lblEmpty.Location = new System.Drawing.Point(350, 60);
            this.lblEmpty.Name = "lblEmpty";
            this.lblEmpty.Size = new System.Drawing.Size(159, 22);
            this.lblEmpty.TabIndex = 3;
            this.lblEmpty.Text = " 暂无可用的优惠券！";
            this.lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmpty.Visible = false;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 1;
            this.dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersVisible = false;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Default;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            gridListViewItemParameters1.Height = 150;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 400;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.ReadOnly = true;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new System.Drawing.Size(855, 150);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 84;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Rectangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Default;
            this.dg.VirtualMode = true;
            this.dg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_cellClick);

            // 
            // FrmSetMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 675);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmSetMember";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmBank";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.areaRight.ResumeLayout(false);
            this.areaRight.PerformLayout();
            this.areaLeft.ResumeLayout(false);
            this.areaLeft.PerformLayout();
            this.areaBottom.ResumeLayout(false);
            this.dgcc.ResumeLayout(false);
            this.dgcc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
        }

   



        #endregion


    }
}
