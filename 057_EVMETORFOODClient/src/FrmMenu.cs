/*
 * Drives the full-screen main menu of the client. On load it reads the menu table into a function
 * dictionary, fills the right-hand list of frequently used functions and wires the eight main
 * buttons; it then swaps between the main panel and a 16-slot submenu panel with a slide
 * animation. Mouse clicks and keyboard shortcuts both reach Menu_Click, SubMenu_Click,
 * NormalMenu_Click or OnlineSubMenu_Click, and every function launch ends in OpenFunction, which
 * checks grants, special cases and the network before creating a form by reflection. The _doOK
 * flag is shared by SwithMenu, the sale branch of Menu_Click, picture_Click and ProcessCmdKey, so
 * input is ignored while a panel slides or the form is hidden. InitBizerScale starts or releases
 * the scale and its printer from the configured scale type, and FrmMenu_FormClosing releases them
 * again.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using DisplayStyle = EVMETOR.Win.Controls.DisplayStyle;
using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
using FrmAbout = EVMETOR.Renbenor.Client.FormCommon.FrmAbout;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.Common;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Transfer;


namespace EVMETOR.FOOD.Client
{
    public partial class FrmMenu : Form
    {

        #region 声明变量 15

        /// <summary>
        /// Font given to every submenu button by ResetSubMenu and SetSubMenu; FrmMenu_Load swaps it
        /// for a 9 pt font on short screens before the menus are built, so the swap must happen
        /// before InitSubMenu runs.
        /// </summary>
        Font _myButtonFont = new Font("微软雅黑", 13F, FontStyle.Bold);
        /// <summary>
        /// Font for the right-hand list buttons, assigned in ResetNormalMenu and SetNormalMenu; it
        /// is replaced on short screens in the same way as _myButtonFont.
        /// </summary>
        Font _myNormalButtonFont = new Font("微软雅黑", 12F, FontStyle.Bold);
        /// <summary>
        /// Reset colours: ResetNormalMenu and ResetSubMenu copy these into BeginColor and BaseColor
        /// so a cleared slot shows no colour of its own.
        /// </summary>
        Color _BeginColor = Color.Transparent;
        Color _EndColor = Color.Transparent;
        Color _FontColor = Color.FromArgb(80, 80, 80);
      
        /// <summary>
        /// One colour per submenu slot, filled by InitSubMenu; SetSubMenu indexes it with the slot
        /// counter, so slot 15 (the first filled) takes _colors[15].
        /// </summary>
        Color[] _colors = new Color[20];
        /// <summary>
        /// Eight colours filled by InitNormalMenu before SetNormalMenu lays out the right-hand
        /// list.
        /// </summary>
        Color[] _colorsNormal = new Color[8];
        /// <summary>
        /// The main or right-hand button that currently has its border drawn; LightMainMenu keeps
        /// only this one bordered, and ProcessCmdKey reads its Tag after highlighting a key's
        /// target.
        /// </summary>
        ButtonForPos _curMainButtonForPos = null;
        /// <summary>
        /// The submenu button currently bordered, kept by LightSubMenu and read by ProcessCmdKey
        /// for the submenu shortcuts.
        /// </summary>
        ButtonForPos _curSubButtonForPos = null;
        /// <summary>
        /// Input gate: false while SwithMenu animates and while the sale screen is open with this
        /// form hidden; picture_Click and ProcessCmdKey do nothing while it is false.
        /// </summary>
        bool _doOK = true;
        bool _doOnce = true;

        // 按键矩阵
        ButtonForPos[,] _arryButtonForPos = new ButtonForPos[4, 4];
        // 主菜单按钮矩阵
        ButtonForPos[,] _arryMainButtonForPos = new ButtonForPos[4, 4];
        /// <summary>
        /// Every menu function keyed by FuncId, plus the scale entry added at the end of LoadData;
        /// OpenFunction refuses any FuncMode whose id is not in here, and SetSubMenu walks it to
        /// fill a submenu.
        /// </summary>
        Dictionary<string, FuncMode> _dicCurFuncsList = new Dictionary<string, FuncMode>();
        /// <summary>
        /// 排序后的AT功能，排序用以确定放到界面上的位置
        /// </summary>
        SortedDictionary<string, FuncMode> _sortNorFuncsList = new SortedDictionary<string, FuncMode>();
        /// <summary>
        /// Counter field; no method in this file reads or writes it after this initialiser.
        /// </summary>
        private int _timerCount = 1;
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmMenu()
        {
            // The designer code places the menu panels directly on the form; FrmMenu_Load later
            // moves them into plMainMenu, so the designer layout is only a starting point.
            InitializeComponent();
            // Manual placement lets SetBounds cover the whole primary screen; together with the
            // borderless, maximized settings from the designer the menu fills the display.
            this.StartPosition = FormStartPosition.Manual;
            this.SetBounds(0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        #region FrmMenu_Load
        private void FrmMenu_Load(object sender, EventArgs e)
        {
            // The header label text comes from the application info instead of the designer text.
            this.lbType.Text = AppInfo.LastName;
           
            // The caption and back colour set here override the designer values.
            this.Text = AppInfo.AppName;
            this.BackColor = Color.FromArgb(251, 179, 68);
            // The closing handler is hooked here rather than in the designer, so it is attached
            // once per Load.
            this.FormClosing += new FormClosingEventHandler(FrmMenu_FormClosing);

            // 数据装载:15
            LoadData();

            // Left column shrinks to 10% and the menu column grows to 90%, replacing the designer
            // split of about 17.5/82.5.
            tlpMain.ColumnStyles[0].SizeType = SizeType.Percent;
            tlpMain.ColumnStyles[1].SizeType = SizeType.Percent;
            tlpMain.ColumnStyles[0].Width = 10;
            tlpMain.ColumnStyles[1].Width = 90;
            tplMain.Dock = DockStyle.Fill;
            // Margins shrink the menu area; the right margin of 110 keeps the panel clear of the
            // right edge and is narrowed to 80 on short screens below.
            plMainMenu.Margin = new Padding(0, 20, 110, 0);
            // WorkingArea excludes the taskbar, so a 600-pixel screen with a taskbar falls into
            // the small-screen branch even more readily.
            Rectangle rex = Screen.PrimaryScreen.WorkingArea;
            // Short screens (600 or less) get 9 pt fonts and a narrower header; the fonts change
            // before InitNormalMenu and InitSubMenu, which copy them into the buttons.
            if (rex.Height <= 600)
            {
                _myButtonFont = new Font("微软雅黑", 9F, FontStyle.Bold);
                _myNormalButtonFont = new Font("微软雅黑", 9F, FontStyle.Bold);
                plMainMenu.Margin = new Padding(20, 20, 80, 0);
                // Larger screens keep the designer font; here the label is also moved 25 pixels
                // down so it sits lower in the shorter header.
                lbType.Font = new Font("幼圆", 15.75F, FontStyle.Bold);
                lbType.Location = new Point(lbType.Location.X, lbType.Location.Y + 25);
                // The header columns are rebuilt from scratch: 80 pixels fixed, then 45/15/40
                // percent, giving plMenuHead more width than the designer's 35%.
                tlphead.ColumnStyles.Clear();
                tlphead.ColumnCount = 4;
                tlphead.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
                tlphead.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
                tlphead.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15));
                tlphead.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
                // Adding a control that is already a child moves it to cell (1,0) under the new
                // column styles instead of duplicating it.
                tlphead.Controls.Add(this.plMenuHead, 1, 0);
                tlphead.Dock = DockStyle.Fill;
                tlphead.Location = new System.Drawing.Point(0, 0);
                tlphead.Margin = new Padding(0);
                tlphead.Name = "tlphead";
                tlphead.RowCount = 1;
                tlphead.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                tlphead.Size = new System.Drawing.Size(464, 121);
                tlphead.TabIndex = 3;
            }
            else if (Screen.PrimaryScreen.WorkingArea.Height <= 768)
            {
                // Medium screens (601 to 768) only nudge the header label 12 pixels down.
                lbType.Location = new Point(lbType.Location.X, lbType.Location.Y + 12);
            }
            // Both panels are sized to the host before docking so the first frame matches
            // plMainMenu even before layout runs.
            tlpMainMenu.Size = new System.Drawing.Size(plMainMenu.Width, plMainMenu.Height);
            tlpSubMenu.Size = new System.Drawing.Size(plMainMenu.Width, plMainMenu.Height);
            // Re-parenting both panels into plMainMenu makes them overlap in the same area;
            // SwithMenu relies on this to show one at a time.
            plMainMenu.Controls.Add(tlpMainMenu);
            tlpMainMenu.Dock = DockStyle.Fill;
            plMainMenu.Controls.Add(tlpSubMenu);
            tlpSubMenu.Dock = DockStyle.Fill;
            tlpMainMenu.Location = new Point(0, 0);
            tlpSubMenu.Location = new Point(0, 0);
            // The form opens on the main panel with the submenu hidden, which is the state
            // ProcessCmdKey and SwithMenu expect at start.
            tlpMainMenu.Visible = true;
            tlpSubMenu.Visible = false;

            // 初始化菜单栏
            InitNormalMenu(); // 初始化普通菜单:5
            // InitNormalMenu must run first: SetNormalMenu already marks btnPOSSale as current,
            // and when InitMainMenu clears all borders and calls LightMainMenu on the same button,
            // the same-button branch redraws the border.
            InitMainMenu(); // 创建主菜单:10
            // InitSubMenu fills the colour table and clears all sixteen submenu slots; no submenu
            // content is set until a main button is pressed.
            InitSubMenu(); // 创建子菜单项:10 
            // 初始化电子秤:1
            InitBizerScale();
        }
        #endregion

        #region 窗体隐藏方法

        /// <summary>
        /// Runs whatever the close trigger (exit icon, Escape or the Exit tag); the cashier update
        /// comes first so it still sees the current operator and connection state.
        /// </summary>
        void FrmMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            //退出系统，更新收银员状态
            UpdateCashierStatus();
            // TransferEnableSet is created per close; BacData is called before DeleteRenbenorData,
            // and that order is kept here.
            TransferEnableSet tes = new TransferEnableSet();
            tes.BacData();
            tes.DeleteRenbenorData();
            // Scale and printer are released only if InitBizerScale or an earlier call started
            // them; the IsInit checks make a second release a no-op.
            if (BizerXC100Scale.IsInit)
            {
                BizerXC100Scale.Dispos();
            }
            if (BizerXC100Printer.IsInit)
            {
                BizerXC100Printer.Dispos();
            }
        }
        #region 更新收银员状态
        /// <summary>
        /// 更新收银员状态
        /// </summary>
        void UpdateCashierStatus()
        {
            // Any failure is swallowed so that closing the form never stops on a status update.
            try
            {
                SYSOperatorBll optBll = new SYSOperatorBll();
                // The status is only written when a server connection is flagged; offline, the
                // call is skipped.
                if (GConn.IsConnectServer)
                {
                    optBll.UpdateCashierStatus(GOper.OperId, false);
                }             
            }
            catch { }
        }
        #endregion
        #endregion

        #region SwithMenu 切换菜单
        /// <summary>
        /// 切换菜单:15
        /// </summary>
        /// <param name="direction">要显示的菜单位置</param>
        private void SwithMenu(MoveFlag direction)
        {   
            // Input is blocked for the whole switch, so keys or clicks arriving during the 500 ms
            // slide are ignored by picture_Click and ProcessCmdKey.
            this._doOK = false;

            // 获取当前主菜单是否显示在前面
            bool isMenuShow = tlpMainMenu.Visible;

            // 隐藏两个菜单
            tlpSubMenu.Visible = false;
            // Both panels are hidden before animating so the slide draws the target panel onto an
            // empty area.
            tlpMainMenu.Visible = false;

            // 修改菜单位置
            tlpMainMenu.Location = new Point(0, 0);
            tlpSubMenu.Location = new Point(0, 0);
            // Docking is turned off while animating and restored to Fill afterwards, so the panel
            // slides from its (0,0) location instead of being repositioned by layout
            // mid-animation.
            tlpMainMenu.Dock = DockStyle.None;
            tlpSubMenu.Dock = DockStyle.None;

            // SubMenu2Menu slides the main panel down, Menu2SubMenu slides the submenu up;
            // DownHidng and UpHidng slide horizontally; any other value shows neither panel.
            if (direction ==  MoveFlag.SubMenu2Menu)
            {
                Win32.AnimateWindow(tlpMainMenu.Handle, 500, (int)Win32.AW_SLIDE | (int)Win32.AW_VER_POSITIVE);
                tlpMainMenu.Visible = true;
            }
            else 
                if (direction ==  MoveFlag.Menu2SubMenu)
                {
                    Win32.AnimateWindow(tlpSubMenu.Handle, 500, (int)Win32.AW_SLIDE | (int)Win32.AW_VER_NEGATIVE);
                    tlpSubMenu.Visible = true;
            }
            else
                 if (direction ==  MoveFlag.DownHidng)
                 {
                     Win32.AnimateWindow(tlpMainMenu.Handle, 500, (int)Win32.AW_SLIDE | (int)Win32.AW_HOR_POSITIVE);
                     tlpMainMenu.Visible = true;
                 }
            else if (direction == MoveFlag.UpHidng)
            {
                Win32.AnimateWindow(tlpSubMenu.Handle, 500, (int)Win32.AW_SLIDE | (int)Win32.AW_HOR_NEGATIVE);
                tlpSubMenu.Visible = true; 
            }

            // 重新设置菜单位置
            tlpMainMenu.Dock = DockStyle.Fill;
            tlpSubMenu.Dock = DockStyle.Fill;

            // 设置上下按钮显示
            if (isMenuShow)
            {
                picClose.Visible = false;
                picUp.Visible = true;
            }
            else
            {
                picClose.Visible = true;
                picUp.Visible = false;
            }
            this._doOK = true;
        }
        /// <summary>
        /// Re-reads the configured scale type for this machine each call; it runs at load, after
        /// the device settings form closes and when returning from a submenu with picUp.
        /// </summary>
        private void InitBizerScale()
        {
            SYSSystemBll systemBll = new SYSSystemBll();
            // The POS id comes from the machine name, and the scale type id from the branch and
            // that POS id.
            string posId = systemBll.GetMachinePosId(SysEnvironment.ComputerName);
            string scalsId = systemBll.GetDefaultScalesTypeId(GVar.BranchNo, posId);
            // Scale type id "6" starts the scale and the printer; any other value releases them,
            // so changing the setting takes effect on the next call.
            if (scalsId == "6")
            {
                if (!BizerXC100Scale.IsInit)
                {
                    // The IsInit guards make repeated calls harmless: an already started device is
                    // neither started twice nor reset.
                    BizerXC100Scale.Init();
                }
                if (!BizerXC100Printer.IsInit)
                {
                    BizerXC100Printer.Init();
                    // Ticket mode is set once, right after the printer is started.
                    BizerXC100Printer.SetTicketMode();
                }
            }
            else
            {
                if (BizerXC100Scale.IsInit)
                {
                    BizerXC100Scale.Dispos();
                }
                if (BizerXC100Printer.IsInit)
                {
                    BizerXC100Printer.Dispos();
                }
            }
        }
        #endregion


        #region InitMainMenu - 创建主菜单:5
        /// <summary>
        /// 高亮当前主菜单按钮
        /// </summary>
        private void LightMainMenu(ButtonForPos curButton)
        {
            // Selecting the current button again still redraws its border, because InitMainMenu
            // clears every border after SetNormalMenu already made btnPOSSale current.
            if (_curMainButtonForPos == curButton)
            {
                curButton.IsDrawBorder = true;
                return;
            }
            // On first use there is no previous button, so only the new one is bordered.
            if (_curMainButtonForPos != null)
            {
                _curMainButtonForPos.IsDrawBorder = false;
            }
            _curMainButtonForPos = curButton;
            _curMainButtonForPos.IsDrawBorder = true;
        }
        private void LightSubMenu(ButtonForPos curButton)
        {
            // Unlike LightMainMenu there is no same-button shortcut: a repeat press clears and
            // then sets the same border, ending bordered.
            if (_curSubButtonForPos != null)
            {
                _curSubButtonForPos.IsDrawBorder = false;
            }
            _curSubButtonForPos = curButton;
            _curSubButtonForPos.IsDrawBorder = true;
        }
        /// <summary>
        /// Fills the eight list colours and then lays out the right-hand list from
        /// _sortNorFuncsList, so LoadData must have run first; OpenFunction calls it again after a
        /// FrmNormal reports changes.
        /// </summary>
        private bool InitNormalMenu()
        {
            this._colorsNormal[0] = Color.FromArgb(0xdf, 0x65, 60);
            this._colorsNormal[1] = Color.FromArgb(0xe8, 140, 0x3f);
            this._colorsNormal[2] = Color.FromArgb(8, 0xa7, 0x27);
            this._colorsNormal[3] = Color.FromArgb(0x44, 0x24, 0xb6);
            this._colorsNormal[4] = Color.FromArgb(0x2d, 0x51, 0xd6);
            this._colorsNormal[5] = Color.FromArgb(0x91, 60, 0x8e);
            this._colorsNormal[6] = Color.FromArgb(9, 0x90, 0xf7);
            this._colorsNormal[7] = Color.FromArgb(8, 0xa7, 0x27);

            //只需重新排顺序不需重新绑定菜单
            this.SetNormalMenu();
            return true;
        }
        private bool SetNormalMenu()
        {
            // An empty right-hand table means the designer layout is absent, and the list is left
            // untouched.
            if(this.tblRightMenu.Controls.Count <= 0)
            {
                return false;
            }
            // Clears every list button first, so functions dropped from the sorted list leave
            // blank slots rather than stale text.
            this.ResetNormalMenu();

            List<ButtonForPos> list = new List<ButtonForPos>();
            // Buttons are taken in the order of tblRightMenu.Controls, which is the order the
            // designer added them, and then reversed; which button gets the first function depends
            // on that add order, not on the button names or rows.
            foreach(Control item in this.tblRightMenu.Controls)
            {
                if(item is ButtonForPos)
                {
                    list.Add(item as ButtonForPos);
                }
            }
            list.Reverse();

            int index = 0;

            // Keys are SortNo followed by FuncId and sort as strings, so sort number 10 ("10...")
            // comes before 2 ("2..."); at most as many functions as there are list buttons (eight
            // in the designer) are shown, the rest are skipped.
            foreach(string key in _sortNorFuncsList.Keys)
            {
                FuncMode funcMode = this._sortNorFuncsList[key];
                if(funcMode.NormalFlag == "1" && index < list.Count)
                {
                    ButtonForPos btn = list[index];

                    btn.MyText = funcMode.FuncName;
                    btn.Tag = funcMode;
                    // Removing before adding keeps exactly one NormalMenu_Click subscription even
                    // though this runs again after each reload.
                    btn.Click -= NormalMenu_Click;
                    btn.Click += NormalMenu_Click;
                    btn.MyFont = _myNormalButtonFont;
                    btn.DisplayStyle = DisplayStyle.Text;
                    btn.BackgroundImageLayout = ImageLayout.Center;
                    btn.Dock = DockStyle.Fill;
                    btn.IsTextLeftFlag = true;

                    index++;
                }
            }  
            // The main menu's default highlight is restored after the list is rebuilt.
            LightMainMenu(this.btnPOSSale);
            return true;
        }
        private void ResetNormalMenu()
        {
            // Counts only ButtonForPos children, so the 1-pixel divider panels and icon panels in
            // the same table do not shift the index.
            int index = 0;
            for(int i = 0; i < this.tblRightMenu.Controls.Count; i++)
            {
                if(this.tblRightMenu.Controls[i] is ButtonForPos)
                {
                    ButtonForPos btn = this.tblRightMenu.Controls[i] as ButtonForPos;

                    btn.MyText = string.Empty;
                    btn.Tag = null;
                    // All three menu handlers are detached; removing a handler that was never
                    // attached does nothing, so this works on any slot.
                    btn.Click -= Menu_Click;
                    btn.Click -= SubMenu_Click;
                    btn.Click -= NormalMenu_Click;
                    btn.MyFont = _myNormalButtonFont;
                    btn.BeginColor = _BeginColor;
                    btn.BaseColor = _EndColor;
                    btn.Image = null;
                    btn.MyForeColor = Color.White;
                    btn.RoundStyle = RoundStyle.None;
                    btn.DisplayStyle = DisplayStyle.None;
                    btn.IsDrawBorder = false;

                    // The list buttons fill columns 2 and 3 of the 4x4 main grid, two per row:
                    // index 5 lands at [2, 3]; InitMainMenu fills columns 0 and 1 with the eight
                    // main buttons.
                    _arryMainButtonForPos[index / 2, 2 + index % 2] = btn;
                    index++;
                }
            }
        }
        private void ResetSubMenu()
        {
            // Every child of tlpSubMenu is cast to ButtonForPos; a child of another type would
            // give null and the next line would throw, so the panel must hold only these buttons.
            for (int i = 0; i < this.tlpSubMenu.Controls.Count; i++)
            {
                ButtonForPos btn = this.tlpSubMenu.Controls[i] as ButtonForPos;

                // 改变菜单内容
                btn.MyText = string.Empty;
                btn.Tag = null;
                btn.Click -= Menu_Click;
                btn.Click -= SubMenu_Click;
                btn.Click -= NormalMenu_Click;
                btn.MyFont = _myButtonFont;
                btn.BeginColor = _BeginColor;
                btn.BaseColor = _EndColor;
                btn.Image = null;

                btn.MyForeColor = Color.White;
                btn.RoundStyle = RoundStyle.None;
                btn.DisplayStyle = DisplayStyle.None;
                btn.IsDrawBorder = false;

                // Slots are recorded row by row in Controls order: index 6 goes to [1, 2] and
                // index 15 to [3, 3].
                _arryButtonForPos[i / 4, i % 4] = btn;
            }
        }
        /// <summary>
        /// 数据装载
        /// </summary>
        private void LoadData()
        {
            // Only menu rows whose net_flag is "1" are read for the current branch.
            SYSMenuBll menuBll = new SYSMenuBll();
            ListParams par = new ListParams();
            par.Add("net_flag", ComparOperators.Equal, ParamDataType.String, "1");
            DataTable dt = menuBll.Select(par, GVar.BranchNo);
            // Both collections are emptied first so a reload after HaveChange starts fresh.
            this._dicCurFuncsList.Clear();
            this._sortNorFuncsList.Clear();
            FuncMode funInfo = null;
            foreach (DataRow row in dt.Rows)
            {
                funInfo = new FuncMode();
                funInfo.FuncName = row["menu_name"].ToString();
                funInfo.FuncId = row["menu_id"].ToString();
                funInfo.FuncType = row["menu_type"].ToString();
                funInfo.FuncFrm = row["net_menu_code"].ToString();
                funInfo.OpenType = row["open_type"].ToString();
                funInfo.FuncParam = row["net_open_parameter"].ToString();
                funInfo.NormalFlag = row["normal"].ToString();
                // SortNo is an int parsed from sort_no_branch; it is later concatenated with
                // FuncId into a string key.
                funInfo.SortNo = SIString.TryInt(row["sort_no_branch"]);
                funInfo.SuperFunc = row["net_parent_mode"].ToString();
                // FuncId must be unique across rows: Dictionary.Add throws on a duplicate, and a
                // row that already uses the scale entry's id would make the Add below throw.
                this._dicCurFuncsList.Add(funInfo.FuncId, funInfo);
                if (funInfo.NormalFlag == "1")
                {
                    // Only entries flagged as normal go into the sorted list; the key order
                    // decides their slot in the right-hand list.
                    this._sortNorFuncsList.Add(funInfo.SortNo + funInfo.FuncId, funInfo);
                }
            }

            //加入电子秤
            FuncMode funInfoDZC = new FuncMode();
            // The scale entry is added by code, not from the table: its SuperFunc starts with "B",
            // so it appears in the SYSsys submenu, and OpenFunction skips the grant and network
            // checks for it.
            funInfoDZC.FuncId = "B213";
            funInfoDZC.FuncName = "电子秤";
            funInfoDZC.FuncType = "OTHR";
            funInfoDZC.FuncFrm = "FrmStartScale";
            funInfoDZC.OpenType = "R";
            funInfoDZC.NormalFlag = "0";
            funInfoDZC.SortNo = 999;
            funInfoDZC.SuperFunc = "B000";
            this._dicCurFuncsList.Add(funInfoDZC.FuncId, funInfoDZC);
        }
        private bool InitMainMenu()
        {
            // Screens 600 pixels high or less use the smaller image set for the eight main
            // buttons.
            if (Screen.PrimaryScreen.WorkingArea.Height <= 600)
            {
                this.btnPOSSale.Image = Resources.posSale800;
                this.btnVIPSys.Image = Resources.vipManage800;
                this.btnSTMSys.Image = Resources.stmManage800;
                this.btnWSSys.Image = Resources.whsManage800;
                this.btnDCMSys.Image = Resources.dcmManage800;
                this.btnPOSSys.Image = Resources.brcManage800;
                this.btnSYSsys.Image = Resources.sysManage800;
                this.btnOLnSys.Image = Resources.onlManage800;
            }
            // Borders drawn by the designer are cleared so only the button chosen by LightMainMenu
            // stays bordered.
            btnPOSSale.IsDrawBorder = false;
            btnVIPSys.IsDrawBorder = false;
            btnSTMSys.IsDrawBorder = false;
            btnWSSys.IsDrawBorder = false;
            btnDCMSys.IsDrawBorder = false;
            btnPOSSys.IsDrawBorder = false;
            btnSYSsys.IsDrawBorder = false;
            btnOLnSys.IsDrawBorder = false;
           
            // The main buttons fill columns 0 and 1 of the 4x4 grid in the same row/column layout
            // as their designer cells.
            this._arryMainButtonForPos[0, 0] = this.btnPOSSale;
            this._arryMainButtonForPos[0, 1] = this.btnVIPSys;
            this._arryMainButtonForPos[1, 0] = this.btnSTMSys;
            this._arryMainButtonForPos[1, 1] = this.btnWSSys;
            this._arryMainButtonForPos[2, 0] = this.btnDCMSys;
            this._arryMainButtonForPos[2, 1] = this.btnPOSSys;
            this._arryMainButtonForPos[3, 0] = this.btnSYSsys;
            this._arryMainButtonForPos[3, 1] = this.btnOLnSys;
            LightMainMenu(this.btnPOSSale);
            return true;
        }
        #endregion

        #region InitSubMenu - 创建子菜单项:5
        /// <summary>
        /// 创建子菜单项
        /// </summary>
        /// <returns></returns>
        private bool InitSubMenu()
        {
            // 第1排的颜色
            this._colors[0] = Color.FromArgb(0xdf, 101, 60);
            // Colour per submenu slot; slot i gets _colors[i], so these values follow the slot
            // counter in SetSubMenu, not the on-screen row.
            this._colors[1] = Color.FromArgb(0, 0x75, 0xcd);
            this._colors[2] = Color.FromArgb(6, 0xa7, 0x26);
            this._colors[3] = Color.FromArgb(0, 190, 0xbc);

            // 第2排的颜色
            this._colors[4] = Color.FromArgb(0x88, 0x34, 0x85);
            this._colors[5] = Color.FromArgb(0xe7, 0xab, 0x9e);
            this._colors[6] = Color.FromArgb(6, 0x8d, 0xf6);
            this._colors[7] = Color.FromArgb(0x3e, 0x22, 0x98);

            // 第3排的颜色
            this._colors[8] = Color.FromArgb(0xea, 0x70, 0x76);
            this._colors[9] = Color.FromArgb(0, 0x75, 0xcd);
            this._colors[10] = Color.FromArgb(0x91, 60, 0x8e);
            this._colors[11] = Color.FromArgb(0x2d, 0x51, 0xd6);

            // 第4排的颜色
            this._colors[12] = Color.FromArgb(0, 0x80, 0xd4);
            this._colors[13] = Color.FromArgb(8, 0xa7, 0x27);
            this._colors[14] = Color.FromArgb(0x37, 0x1d, 0x88);
            this._colors[15] = Color.FromArgb(0x80, 0x80, 0x80);

            // 第5排的颜色与第1排颜色一致
            this._colors[16] = Color.FromArgb(0xdf, 101, 60);
            this._colors[17] = Color.FromArgb(0, 0x75, 0xcd);
            this._colors[18] = Color.FromArgb(6, 0xa7, 0x26);
            this._colors[19] = Color.FromArgb(0, 190, 0xbc);
            // Clears all slots once at startup so the submenu shows nothing until SetSubMenu fills
            // it.
            this.ResetSubMenu();
            return true;
        }

        /// <summary>
        /// 切换菜单时候触发
        /// </summary>
        private void Menu_Click(object sender, EventArgs e)
        {
            // The designer sets Tag to a group name on each main button; an empty tag means the
            // button is not a menu group and the click is ignored.
            string tag = (sender as ButtonForPos).Tag.TryStr();
            if (string.IsNullOrEmpty(tag))
            {
                return;
            }
            LightMainMenu(sender as ButtonForPos);
            MoveFlag direction = MoveFlag.Menu2SubMenu;
            switch (tag)
            {
                case "POSSale": 
                    // The sale screen needs a cashier; operator id "1001" is let through even
                    // without the cashier flag.
                    if (!GOper.CashierFlag && GOper.OperId != "1001")
                    {
                        MsgBox.Show("当前用户[" + GOper.OperId + "]不为收银员！");
                        return;
                    }
                    ((ButtonForPos)btnPOSSale).Tag = "none";
                    this._doOK = false;
                    this.Hide();
                    // ShowDialog blocks until the sale screen closes; only then is the tag
                    // restored, the menu shown again and input re-enabled.
                    new Pos.FrmBackground(GOper.OperId) { TradeType = "5" }.ShowDialog();
                    ((ButtonForPos)btnPOSSale).Tag = "POSSale";
                    base.Show();
                    this._doOK = true;
                    break;
                case "VIPSys": 
                    // Each group passes the first character of SuperFunc that SetSubMenu matches:
                    // "6", "7", "5", "8", "4", "B", or "O" for the fixed online list.
                    SetSubMenu("6");
                    SwithMenu(direction);
                    break;
                case "STMSys": 
                    SetSubMenu("7");
                    SwithMenu(direction);
                    break;
                case "WSSys": 
                    // Wholesale and distribution groups are refused for hosted branches, and the
                    // panel stays on the main menu.
                    if(!GVar.Is_Tg_Branch)
                    {
                        SetSubMenu("5");
                        SwithMenu(direction);
                    }
                    else
                    {
                        MsgBox.Show("托管门店不能使用此功能！");
                    }
                    break;
                case "DCMSys":
                    if(!GVar.Is_Tg_Branch)
                    {
                        SetSubMenu("8");
                        SwithMenu(direction);
                    }
                    else
                    {
                        MsgBox.Show("托管门店不能使用此功能！");
                    }
                    break;
                case "POSSys": 
                    SetSubMenu("4");
                    SwithMenu(direction);
                    break;
                case "SYSsys": 
                    SetSubMenu("B");
                    SwithMenu(direction);
                    break;
                case "OLnSys": 
                    SetSubMenu("O");
                    SwithMenu(direction);
                    break;
                case "Exit": 
                    if (MsgBox.ShowYesNo("是否要退出" + AppInfo.AppName + "？") == DialogResult.Yes)
                    {
                        this.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// 设置子菜单的图片
        /// </summary>
        /// <param name="imgFlag"></param>
        /// <returns></returns>
        private Image SetSubMenuImg(int imgFlag)
        {
            Image img = null;
            // The slot number is reduced modulo 9, so slots 9 and 18 give 0 and take the default
            // image, and slot 15 gives 6.
            switch (imgFlag % 9)
            {
                case 1:
                    img = Resources.返回类;
                    break;
                case 2:
                    img = Resources.查询类;
                    break;
                case 3:
                    img = Resources.会员类;
                    break;
                case 4:
                    img = Resources.金额类;
                    break;
                case 5:
                    img = Resources.其它类;
                    break;
                case 6:
                    img = Resources.商品类;
                    break;
                case 7:
                    img = Resources.设置类;
                    break;
                case 8:
                    img = Resources.收银类;
                    break;
                case 9:
                    img = Resources.显示类;
                    break;
                default:
                    img = Resources.显示类;
                    break;
            }

            return img;
        }
        #region 设置SubMenu
        /// <summary>
        /// 设置sunmenu显示
        /// </summary>
        /// <param name="menuTag">菜单项</param>
        /// <returns></returns>
        private bool SetSubMenu(string menuTag)
        {
            // An empty submenu table returns false and leaves the current panel unchanged.
            if (this.tlpSubMenu.Controls.Count <= 0)
            {
                return false;
            }
            // table格式设置:5
            ResetSubMenu();

            //设置菜单显示
            if (menuTag == "O")
            {
                string[,] arryOnlineSys = new string[4, 1];
                arryOnlineSys[0, 0] = "关于本系统";
                arryOnlineSys[1, 0] = "系统注册";
                arryOnlineSys[2, 0] = "最新产品";
                for (int i = 2; i >= 0; i--)
                {
                    ButtonForPos btn = this.tlpSubMenu.Controls[i + 13] as ButtonForPos;

                    btn.MyText = arryOnlineSys[i, 0];
                    // Tag "Online" routes keyboard presses to OnlineSubMenu_Click in
                    // ProcessCmdKey; the mouse uses the handler attached below.
                    btn.Tag = "Online";
                    btn.Click -= OnlineSubMenu_Click;
                    btn.Click += OnlineSubMenu_Click;
                    btn.MyFont = _myButtonFont;
                    btn.BeginColor = this._colors[i];
                    btn.BaseColor = this._colors[i];
                    btn.ImagePart = true;
                    btn.Image = SetSubMenuImg(i);
                    btn.DisplayStyle = DisplayStyle.None;
                    btn.MyForeColor = Color.White;
                    btn.RoundStyle = RoundStyle.None;
                    // The image takes half of the button height, so it scales with the screen.
                    btn.ImageWidth = btn.Height / 2;
                }
                return true;
            }

            // Slots are filled from the last control down; in the designer add order the last
            // control is btnSubMenu0 (top left), and the first control, btnRtnMenu, receives the
            // sixteenth function if there is one.
            int i1 = 0;
            i1 = this.tlpSubMenu.Controls.Count - 1;
            foreach (System.Collections.Generic.KeyValuePair<string, FuncMode> funGroup in this._dicCurFuncsList)
            {
                // Entries with no parent group are skipped instead of throwing on Substring.
                if (funGroup.Value.SuperFunc == null)
                    continue;
                if (funGroup.Value.SuperFunc.Length < 1)
                    continue;
                // Matches the group by the first character of SuperFunc and skips group headers
                // whose FuncId characters 1 to 3 are "000"; FuncId must be at least four
                // characters. More than sixteen matches are dropped once i1 passes 0.
                if (funGroup.Value.SuperFunc.Substring(0, 1) == menuTag
                    && funGroup.Key.Substring(1, 3) != "000" && i1 >= 0)
                {
                    ButtonForPos btn = this.tlpSubMenu.Controls[i1] as ButtonForPos;
                    FuncMode funInfo = funGroup.Value;
                    // 功能名称，图片，颜色，样式
                    btn.MyText = funInfo.FuncName.ToString();
                    btn.Tag = funInfo;
                    btn.Click -= SubMenu_Click;
                    btn.Click += SubMenu_Click;
                    btn.MyFont = _myButtonFont;
                    // The slot counter picks both colour and image: the first match (slot 15) gets
                    // _colors[15] and the image for 15 % 9 = 6.
                    btn.BeginColor = this._colors[i1];
                    btn.BaseColor = this._colors[i1];
                    btn.ImagePart = true;
                    btn.Image = SetSubMenuImg(i1);

                    btn.DisplayStyle = DisplayStyle.None;
                    btn.MyForeColor = Color.White;
                    btn.RoundStyle = RoundStyle.None;
                    btn.ImageWidth = btn.Height / 2;
                    i1--;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 普通菜单项切换
        /// </summary>
        private void SubMenu_Click(object sender, EventArgs e)
        {
            // The Tag is null for blank slots after ResetSubMenu, so those presses end here.
            Control ctl = sender as Control;
            if (ctl.Tag == null)
            {
                return;
            }
            // Hosted branches may not open functions of group "7" except the one named in this
            // check; the cast assumes Tag holds a FuncMode whenever this branch is taken.
            if (GVar.Is_Tg_Branch && ((FuncMode)ctl.Tag).SuperFunc[0] == '7' && ((FuncMode)ctl.Tag).FuncName != "存货盘点单")
            {
                MsgBox.Show("托管门店不能使用此功能！");
                return;
            }
          
            string tag = (sender as ButtonForPos).Tag.TryStr();
            
            if (string.IsNullOrEmpty(tag))
            {
                return;
            }
            // Tag "RtnMenu" is handled as a back button that slides to the main panel without
            // opening anything.
            if (tag == "RtnMenu")
            {
                SwithMenu(MoveFlag.SubMenu2Menu);
                return;
            }
          
            FuncMode srcMode = ctl.Tag as FuncMode;
            if (srcMode == null)
            {
                return;
            }
            // The pressed button is bordered before the function opens, so the border stays on it
            // while the form is shown.
            LightSubMenu(sender as ButtonForPos);
            OpenFunction(srcMode);
        }
        /// <summary>
        /// 在线系统子菜单栏事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnlineSubMenu_Click(object sender, EventArgs e)
        {
            // The action is chosen by the button text set in SetSubMenu, so the texts here must
            // match that list exactly; any other text does nothing.
            ButtonForPos btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }
            if (btn.MyText == "厂商在线")
            {
                return;
            }
            if (btn.MyText == "最新产品")
            {
                // Opens a fixed web address with the default handler through Process.Start and
                // leaves the menu as it is.
                System.Diagnostics.Process.Start("http://www.vendor.example/product/index.aspx"); 
                return;
            }
            if (btn.MyText == "系统注册")
            {
                FrmSysDogReg frm = new FrmSysDogReg();
                frm.ShowDialog();
                return;
            }
            if (btn.MyText == "关于本系统")
            {
                FrmAbout frm = new FrmAbout();
                frm.ShowDialog();
                return;
            }
        }
        /// <summary>
        /// 常用功能菜单栏点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NormalMenu_Click(object sender, EventArgs e)
        {
            // Right-hand list buttons carry a FuncMode in Tag; blank slots have a null Tag and are
            // ignored.
            Control ctl = sender as Control;
            if (ctl.Tag == null)
            {
                return;
            }

            FuncMode srcMode = ctl.Tag as FuncMode;
            if (srcMode == null)
            {
                return;
            }
            OpenFunction(srcMode);
        }



        #endregion
        #region 检查权限
        /// <summary>
        /// Fills the eight grant flags on the shared FuncMode so the opened form sees them through
        /// MenuModel; only the open flag decides here.
        /// </summary>
        private bool OpenGrant(FuncMode funInfo)
        {
            // The grant string must have at least eight characters; each position is "1" for
            // granted: "10010000" gives open and print only.
            string grant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, funInfo.FuncId);
            funInfo.GrantOpen = grant.Substring(0, 1) == "1";
            funInfo.GrantEdit = grant.Substring(1, 1) == "1";
            funInfo.GrantDelete = grant.Substring(2, 1) == "1";
            funInfo.GrantPrint = grant.Substring(3, 1) == "1";
            funInfo.GrantSetting = grant.Substring(4, 1) == "1";
            funInfo.GrantApprove = grant.Substring(5, 1) == "1";
            funInfo.GrantChangePrice = grant.Substring(6, 1) == "1";
            funInfo.GrantExcel = grant.Substring(7, 1) == "1";
            // Without the open right a message names the operator and function and OpenFunction
            // stops.
            if (!funInfo.GrantOpen)
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]打开权限！", GOper.OperId, funInfo.FuncName));
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// 特殊功能处理，返回true表示已处理，不再打开窗体
        /// </summary>

        private bool SpecFunc(string funid)
        {
            // Every path through this branch returns true, so OpenFunction stops here for this id
            // after the cashier check and a second grant check.
            if (funid == "4101")//退货单，此处判断调用者是否是收银员
            {
                if (!GOper.CashierFlag && GOper.OperId != "1001")
                {
                    MsgBox.Show("当前用户[" + GOper.OperId + "]不为收银员！");
                    return true;
                }
                FuncMode func = GetFuncMode(funid);
                if (func != null)
                {
                    if (!OpenGrant(func))
                        return true;
                }
                return true;
            }
            if(funid == "9999")
            {
                // The system parameter only changes the message; the function is always stopped.
                if(GCommonBll.GetSysParm("000", "part_approve_in_hq", "0") == "1")
                {
                    MsgBox.Show("请在总部的\"店间直调申请单\"中进行审批!");
                }
                else
                {
                    MsgBox.Show("分店不能使用该功能!");
                }
                return true;
            }
            if (funid == "9998")
            {
                
                // This id opens the registration dialog directly instead of a form from the menu
                // table.
                FrmSysDogReg frm = new FrmSysDogReg();
                frm.ShowDialog();
                return true;
            }
            //限制加盟店功能权限
            if (GVar.TradeType == "4" && funid == "2102")
            {
                MsgBox.Show("加盟店不能使用采购收货功能！");
                return true;
            }
            if (GVar.TradeType == "4" && funid == "2104")
            {
                MsgBox.Show("加盟店不能使用采购退货功能！");
                return true;
            }
            // For trade type "4" the card functions 6204 to 6207 are allowed only when UseVipInJM
            // is "1"; otherwise a message is shown and the call stops.
            if (GVar.TradeType == "4" && funid == "6204")
            {
                string useVipInJM =
             EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "UseVipInJM", "0");
                bool isUse =
                  !string.IsNullOrEmpty(useVipInJM) && useVipInJM.Equals("1");
                if (isUse)
                {
                    return false;
                }
                MsgBox.Show("加盟店不能使用卡挂失功能！");
                return true;
            }
            if (GVar.TradeType == "4" && funid == "6205")
            {
                string useVipInJM =
             EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "UseVipInJM", "0");
                bool isUse =
                  !string.IsNullOrEmpty(useVipInJM) && useVipInJM.Equals("1");
                if(isUse)
                {
                    return false;
                }
                MsgBox.Show("加盟店不能使用卡挂失后恢复功能！");
                return true;
            }
            if (GVar.TradeType == "4" && funid == "6206")
            {
                string useVipInJM =
                EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "UseVipInJM", "0");
                bool isUse =
                  !string.IsNullOrEmpty(useVipInJM) && useVipInJM.Equals("1");
                if (isUse)
                {
                    return false;
                }
                MsgBox.Show("加盟店不能使用退卡能！");
                return true;
            }
            if (GVar.TradeType == "4" && funid == "6207")
            {
                string useVipInJM =
              EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "UseVipInJM", "0");
                bool isUse =
                  !string.IsNullOrEmpty(useVipInJM) && useVipInJM.Equals("1");
                if (isUse)
                {
                    return false;
                }
                MsgBox.Show("加盟店不能使用卡作废功能！");
                return true;
            }
            // For trade type "4" a top-up needs a grant row for the branch and unused quota in the
            // current period.
            if (GVar.TradeType == "4" && funid == "6305")
            {
                RMVipInfoBll vipBll = new RMVipInfoBll();
                DataTable dtGrant = vipBll.GetSavingGrant(GVar.BranchNo);
                t_sys_saving_grant item = new t_sys_saving_grant();
                if (dtGrant == null || dtGrant.Rows.Count == 0)
                {
                    MsgBox.Show("加盟店没有设置储值卡充值权限，请在总部[会员管理——基础设置——加盟店储值授权设置]进行设置！");
                    return true;
                }
                else
                {
                    item.Grant_amt = Convert.ToDecimal(dtGrant.Rows[0]["grant_amt"]);
                    item.Grant_type = dtGrant.Rows[0]["Grant_type"].ToString().Trim();
                    //计算开始结束日
                    DateTime dtNow = GCommonBll.GetServerTime();
                    DateTime dtBeginDate = dtNow;
                    DateTime dtEndDate = dtNow;
                    // The period comes from Grant_type: "y" whole year, "s" quarter, "m" month;
                    // any other value leaves both bounds at the server time. For "s" in month 5,
                    // the range is 1 April 00:00 to 30 June 23:59:59.
                    switch (item.Grant_type)
                    {
                        case "y":
                            //本年
                            dtBeginDate = new DateTime(dtNow.Year, 1, 1);
                            dtEndDate = new DateTime(dtNow.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            break;
                        case "s":
                            //本季
                            if (dtNow.Month <= 3)
                            {
                                dtBeginDate = new DateTime(dtNow.Year, 1, 1);
                                dtEndDate = new DateTime(dtNow.Year, 3, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            else if (dtNow.Month <= 6)
                            {
                                dtBeginDate = new DateTime(dtNow.Year, 4, 1);
                                dtEndDate = new DateTime(dtNow.Year, 6, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            else if (dtNow.Month <= 9)
                            {
                                dtBeginDate = new DateTime(dtNow.Year, 7, 1);
                                dtEndDate = new DateTime(dtNow.Year, 9, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            else if (dtNow.Month <= 12)
                            {
                                dtBeginDate = new DateTime(dtNow.Year, 10, 1);
                                dtEndDate = new DateTime(dtNow.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            break;
                        case "m":
                            //本月
                            dtBeginDate = new DateTime(dtNow.Year, dtNow.Month, 1);
                            // Adding one month and taking one day gives the last day of the month
                            // whatever its length, then 23:59:59 is added.
                            dtEndDate = dtBeginDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                            break;
                    }

                    // The amount already topped up in that range is summed by the server; no rows
                    // count as zero.
                    DataTable dtAmt = vipBll.GetSavingAmt(GVar.BranchNo, dtBeginDate, dtEndDate);
                    decimal amt = 0;
                    if (dtAmt != null && dtAmt.Rows.Count > 0)
                    {
                        amt = Convert.ToDecimal(dtAmt.Rows[0]["sav_amt"]);
                    }
                    // Remaining quota is Grant_amt minus amt: 5000 granted and 5000 used gives 0,
                    // which blocks the top-up.
                    if (item.Grant_amt - amt <= 0)
                    {
                        MsgBox.Show("充值金额已经超过授权金额，请在总部增加余额！");
                        return true;
                    }
                    // A threshold other than "0" only warns: 5000 granted and 4200 used leaves
                    // 800, so a threshold of 1000 shows the warning and the top-up still opens.
                    if (GVar.Grant_amt_below != "0")
                    {
                        if (item.Grant_amt - amt < Convert.ToDecimal(GVar.Grant_amt_below))
                        {
                            MsgBox.Show("剩余授权金额额度低于" + GVar.Grant_amt_below + "！");
                        }
                    }
                    return false;
                }
            }
            if (GVar.TradeType == "4" && funid == "6403")
            {
                MsgBox.Show("加盟店不能使用储值卡项目充值功能！");
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据从菜单管理的配置, 打开指定的窗体
        /// </summary>
        private void OpenFunction(FuncMode funInfo)
        {
            // Functions must be known in _dicCurFuncsList; a FuncMode not loaded from the current
            // menu data is ignored.
            if (funInfo == null)
            {
                return;
            }
            if (!this._dicCurFuncsList.ContainsKey(funInfo.FuncId))
            {
                return;
            }
            // The scale entry added in LoadData skips the grant check, since it has no grant of
            // its own.
            if (funInfo.FuncId != "B213")
            {
                if (!OpenGrant(funInfo))
                {
                    return;
                }
            }
       
            // SpecFunc returning true means the request was already handled or refused.
            if (SpecFunc(funInfo.FuncId))
            {
                return;
            }
            
            try
            {
                string tmpStr = string.Empty;
                // The scale form may open without a network connection; every other function first
                // needs a working connection.
                if (funInfo.FuncFrm != "FrmStartScale" && !AppInfo.TestConnection(ref tmpStr))
                {
                    MsgBox.Show("网络已经断开，不能继续操作，请检查网络，并重新启动程序！");
                    return;
                }
            }
            catch (Exception err)
            {
                MsgBox.Show("连接远程服务器失败，不能继续操作，请检查网络，并重新启动程序！\r\n" + err.Message);
                return;
            }
            //当用FuncFrm里含有FrmMivotorSettingForDevice的菜单时判断打印机是否安装
            if (funInfo.FuncFrm == "FrmMivotorSettingForDevice" && !GPrinter.IsInstalledPrintersAvailable())
            {
                MsgBox.Show("系统打印机信息获取失败!\n请您在计算机管理—服务和应用程序—服务中选择Print Spooler，开启此服务");
                return;
            }
 
           
            FormBase.FrmBase frm = null;
            Type type = null;
            // The sheet form name comes from FuncParam: "TransNo=AB" gives
            // "EVMETOR.FOOD.Client.Modules.FrmSheetAB".
            if (funInfo.FuncFrm.ToUpper() == "FRMSHEET")
            {
                type = Type.GetType("EVMETOR.FOOD.Client.Modules.FrmSheet" + funInfo.FuncParam.Replace("TransNo=", string.Empty));
            }
            else if (funInfo.FuncFrm == "FrmReTransfer")
            {
                // This entry runs a transfer directly with the edit grant and creates no form.
                GInit.ReTransfer(funInfo.GrantEdit);
            }
            else if (funInfo.FuncFrm == "FrmChangePwd")
            {
                if (GOper.OperId == "1001")
                {
                    MsgBox.Show("收银员[1001]的密码不允许在前台修改！");
                    return;
                }
                // The password change needs the server: after a successful connect the data layer
                // is switched to the server before the dialog opens.
                if (GConn.DbConnect())
                {
                    GConn.ChangeToServer();
                }
                else
                {
                    MsgBox.Show("“更改密码”功能必须在联网状态才能使用！");
                    return;
                }
                GConn.InitServDal();
                FrmChangePwd frmPwd = new FrmChangePwd(GOper.OperId);
                frmPwd.ShowDialog();
                return;
            }
            else
            {
                // FuncFrm must name a class in the Modules namespace that Type.GetType can find
                // and that derives from FrmBase; otherwise the instance below cannot be created.
                type = Type.GetType("EVMETOR.FOOD.Client.Modules." + funInfo.FuncFrm);
            }




            if (funInfo.FuncFrm != "FrmReTransfer")
            {
                // MenuModel hands the FuncMode, with its grant flags, to the new form.
                frm = (FormBase.FrmBase)Activator.CreateInstance(type);
                frm.MenuModel = funInfo;
                // Reports open as a maximized dialog and start at the node stored on the FuncMode.
                if (funInfo.FuncFrm.ToUpper() == "FRMRPTS")
                {
                    FrmRpts frmrpts = frm as FrmRpts;
                    frmrpts.TopLevel = true;
                    frmrpts.SelectNode = funInfo.SelectNode;
                    frmrpts.Dock = DockStyle.Fill;
                    frmrpts.WindowState = FormWindowState.Maximized;
                    frmrpts.ShowDialog();
                }
                else if (funInfo.OpenType == "S" || funInfo.FuncFrm.ToUpper() == "FRMSHEET")
                {
                    frm.WindowState = FormWindowState.Maximized;
                    frm.ShowDialog();
                }
                else
                {
                    if (funInfo.FuncFrm.ToUpper() == "FRMSYSVIEWDOC")
                    {
                        FrmSysViewDoc frmsysviewdoc = frm as FrmSysViewDoc;
                        frmsysviewdoc.TopLevel = false;
                        frmsysviewdoc.Visible = true;
                        frmsysviewdoc.Dock = DockStyle.Fill;
                    }
                    else
                    {
                        frm.ShowDialog();
                    }
                    // After the device settings dialog closes the scale type may have changed, so
                    // the scale and printer are set up again.
                    if (funInfo.FuncFrm == "FrmMivotorSettingForDevice")
                    {
                        //初始化自助秤:1
                        InitBizerScale();
                    }
                }
            }

            // A normal-functions form that reports changes triggers a reload of the menu data and
            // a rebuild of the right-hand list.
            if (frm is FrmNormal)
            {
                FrmNormal frmnormal = frm as FrmNormal;
                if (frmnormal.HaveChange)
                {
                    this.LoadData();
                    this.InitNormalMenu();
                }
            }
        }
        /// <summary>
        /// 根据菜单Code读取菜单信息
        /// </summary>
        /// <param name="funcId">菜单id</param>
        /// <returns></returns>
        private FuncMode GetFuncMode(string funcId)
        {
            // Ids that TryStr turns into an empty string return null, as do ids not in the
            // dictionary.
            if (funcId.TryStr() == string.Empty)
            {
                return null;
            }
            if (this._dicCurFuncsList.ContainsKey(funcId))
            {
                return this._dicCurFuncsList[funcId];
            }
          
            return null;
        }

        /// <summary>
        /// 本机毫秒计数
        /// </summary>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "GetTickCount")]
        private static extern uint GetTickCount();

        /// <summary>
        /// 延长特殊的函数调用时间
        /// </summary>
        /// <param name="ms">传入毫秒</param>
        private static void Delay(uint ms)
        {
            uint num = GetTickCount();
            while ((GetTickCount() - num) < ms)
            {
                Application.DoEvents();
            }
        }
        private void picture_Click(object sender, EventArgs e)
        {
            // Icons do nothing while a panel is sliding or the sale screen is open.
            if (!this._doOK)
            {
                return;
            }
            // The close icon asks for confirmation; closing runs FrmMenu_FormClosing.
            if (sender == this.picClose)
            {
                if (MsgBox.ShowYesNo("是否确定要退出[" + AppInfo.AppName + "]？") == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else if (sender == this.picUp && this._doOK)
            {
                // picUp is only visible on the submenu, so this returns to the main panel and
                // refreshes the scale setup.
                SwithMenu(MoveFlag.SubMenu2Menu);
                this.InitBizerScale();
            }
        }

        #region FrmMenu 键盘操作
        /// <summary>
        /// 系统快捷键:10
        /// </summary>
        /// <param name="msg">win32消息</param>
        /// <param name="keyData">转换了可用于操作系统消息的按键标志</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 如果当前不需要响应则屏蔽
            if (!this._doOK)
            {
                // Returning true while _doOK is false swallows every key, so no shortcut can start
                // a second switch or open a form mid-animation.
                return true;
            }

            // 执行退出操作
            if (keyData == Keys.Escape)
            {
                // 如果主菜单在前置则退出程序
                if (this.tlpMainMenu.Visible)
                {
                    // The base handler gets Escape first; only if it does not use it is the exit
                    // confirmed, otherwise the key goes on to the main-panel switch below, finds
                    // no button and is swallowed.
                    if (!base.ProcessCmdKey(ref msg, keyData))
                    {
                        if (MsgBox.ShowYesNo("是否确定要退出[" + AppInfo.AppName + "]？") == DialogResult.Yes)
                        {
                            this.Close();
                        }
                        return true;
                    }
                }
                else
                    // 如果是子菜单当前菜单则返回父菜单
                    if (this.tlpSubMenu.Visible)
                    {
                        // On the submenu, Escape goes back to the main panel instead of exiting.
                        SwithMenu(MoveFlag.SubMenu2Menu);
                        return true;
                    }
            }

            ButtonForPos tempBtn = null;

            string tag = string.Empty;


            // 当主菜单处于显示状态:15
            if (this.tlpMainMenu.Visible)
            {
                switch (keyData)
                {
                    // Digits 1 to 8 (top row or keypad) select the eight main buttons; letters A
                    // to H select the right-hand list buttons.
                    case Keys.D1:
                    case Keys.NumPad1:
                        tempBtn = this.btnPOSSale;
                        break;
                    case Keys.D2:
                    case Keys.NumPad2:
                        tempBtn = this.btnVIPSys;
                        break;
                    case Keys.D3:
                    case Keys.NumPad3:
                        tempBtn = this.btnSTMSys;
                        break;
                    case Keys.D4:
                    case Keys.NumPad4:
                        tempBtn = this.btnWSSys;
                        break;
                    case Keys.D5:
                    case Keys.NumPad5:
                        tempBtn = this.btnDCMSys;
                        break;
                    case Keys.D6:
                    case Keys.NumPad6:
                        tempBtn = this.btnPOSSys;
                        break;
                    case Keys.D7:
                    case Keys.NumPad7:
                        tempBtn = this.btnSYSsys;
                        break;
                    case Keys.D8:
                    case Keys.NumPad8:
                        tempBtn = this.btnOLnSys;
                        break;
                    case Keys.A:
                        tempBtn = this.buttonForPos1;
                        break;
                    case Keys.B:
                        tempBtn = this.buttonForPos2;
                        break;
                    case Keys.C:
                        tempBtn = this.buttonForPos3;
                        break;
                    case Keys.D:
                        tempBtn = this.buttonForPos4;
                        break;
                    case Keys.E:
                        tempBtn = this.buttonForPos5;
                        break;
                    case Keys.F:
                        tempBtn = this.buttonForPos6;
                        break;
                    case Keys.G:
                        tempBtn = this.buttonForPos7;
                        break;
                    case Keys.H:
                        tempBtn = this.buttonForPos8;
                        break;


                }

                // While the main panel is visible every key is consumed, even unmapped ones and
                // blank list slots, so none reaches the base handler.
                if (tempBtn == null)
                {
                    return true;
                }

                if (tempBtn.Tag == null)
                {
                    return true;
                }

                this.LightMainMenu(tempBtn);
                tag = _curMainButtonForPos.Tag.TryStr();
                // Group tags are found by substring in the slash-separated list; an empty tag
                // matches at index 0 and goes to Menu_Click, which returns on empty tags; other
                // tags go to NormalMenu_Click.
                if ("/POSSale/VIPSys/STMSys/WSSys/DCMSys/POSSys/SYSsys/OLnSys/".IndexOf(tag) >= 0)
                {
                    this.Menu_Click(_curMainButtonForPos, null);
                }
                else
                {
                    this.NormalMenu_Click(_curMainButtonForPos, null);
                }
                return true;
            }

            // 当前选中的是子菜单处于显示状态:15
            if (this.tlpSubMenu.Visible)
            {
                switch (keyData)
                {
                    // Letters A to O select btnSubMenu0 to btnSubMenu14; btnRtnMenu has no letter
                    // and is reached with Escape instead.
                    case Keys.A:
                        tempBtn = btnSubMenu0;
                        break;
                    case Keys.B:
                        tempBtn = btnSubMenu1;
                        break;
                    case Keys.C:
                        tempBtn = btnSubMenu2;
                        break;
                    case Keys.D:
                        tempBtn = btnSubMenu3;
                        break;
                    case Keys.E:
                        tempBtn = btnSubMenu4;
                        break;
                    case Keys.F:
                        tempBtn = btnSubMenu5;
                        break;
                    case Keys.G:
                        tempBtn = btnSubMenu6;
                        break;
                    case Keys.H:
                        tempBtn = btnSubMenu7;
                        break;
                    case Keys.I:
                        tempBtn = btnSubMenu8;
                        break;
                    case Keys.J:
                        tempBtn = btnSubMenu9;
                        break;
                    case Keys.K:
                        tempBtn = btnSubMenu10;
                        break;
                    case Keys.L:
                        tempBtn = btnSubMenu11;
                        break;
                    case Keys.M:
                        tempBtn = btnSubMenu12;
                        break;
                    case Keys.N:
                        tempBtn = btnSubMenu13;
                        break;
                    case Keys.O:
                        tempBtn = btnSubMenu14;
                        break;
                }

                if (tempBtn == null)
                {
                    return true;
                }

                if (tempBtn.Tag == null)
                {
                    return true;
                }

                this.LightSubMenu(tempBtn);
                tag = _curSubButtonForPos.Tag.TryStr();
                // Online slots go to their own handler; all others go through SubMenu_Click, which
                // checks the branch restriction and opens the function.
                if (tag == "Online")
                {
                    this.OnlineSubMenu_Click(_curSubButtonForPos, null);
                }
                else
                {
                    this.SubMenu_Click(_curSubButtonForPos, null);
                }
                return true;
            }

            // Reached only when neither panel is visible, so normal key processing applies.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    }
}
