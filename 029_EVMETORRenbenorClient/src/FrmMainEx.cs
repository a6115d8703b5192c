/*
 * Builds the main navigation window and routes every function launch through one path. At
 * construction the menu table is read into a dictionary of function records keyed by menu id, some
 * ids are pruned, and click handlers are hooked. Choosing a module rebuilds the flow diagram in
 * the first tab, tags each diagram icon with its record, and fills the side panels with the
 * module's remaining functions. A click goes through SpecFunc for hard-wired ids, then a
 * connection check, then OpenFunction, which checks rights, resolves a form type by name and shows
 * it in a tab or as a dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using System.Diagnostics;
using System.Runtime.InteropServices;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Model.Sys;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client
{
   public partial class FrmMainEx : FrmBase
    {
        /// <summary>
        /// The constructor's order matters: the dictionary must be filled by LoadData before
        /// RemoveMenu prunes it, and SetControl only hooks the controls that exist at this point,
        /// so controls added later, such as each flow diagram, get no click-to-hide-menu handler.
        /// </summary>
        public FrmMainEx()
        {
            InitializeComponent();

            // In the branch mode flagged by Is_Tg_Branch the alert panel is hidden, and LoadData
            // also skips loading the alert list.
            if (GVar.Is_Tg_Branch)
            {
                this.ucAlert.Visible = false;
            }

            LoadData();
            RemoveMenu();
            SetControl(this);

            // Calling the tick handler directly fills the operator and license labels at once
            // instead of leaving the designer text on screen until the first one-second tick.
            timerIdle_Tick(null, null);
            timerIdle.Interval = 1000;
            timerIdle.Start();

            //限制全屏位置
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            // The demo label is shown only when the license reports a demo build.
            this.lbDemo.Visible = LockInfo.IsDemo;
            //插件菜单
            this.ucMenu.Visible = false;

            this.tblMain.Dock = DockStyle.Fill;
            this.plTopLeft.BackgroundImage = null;

            if (AppInfo.ProductFlag == ProductType.Restaurant)
            {
                this.lbCompay.Text = "";
            }

            // With system parameter ReSysAlert set to "1" the alert title advertises F5, which
            // ProcessCmdKey handles by reloading the alerts.
            if (GCommonBll.GetSysParm("000", "ReSysAlert", "0") == "1") {
                this.ucAlert.Title = "每日提醒(F5)";
            }

            //任务栏
            int WS_SYSMENU = 0x00080000; // Winuser.h中定义  
            // Get the current window style.  
            int style = GetWindowLong(new HandleRef(this, this.Handle), -16);
            // Set the window style to the current style plus the system menu.  
            SetWindowLong(new HandleRef(this, this.Handle), -16, style | WS_SYSMENU);
        }

        /// <summary>
        /// Reads the menu rows whose net_flag is "1" into _dicCurFuncsList, keyed by menu_id;
        /// Dictionary.Add throws if two rows share a menu_id. It also loads the alert list and the
        /// flag that decides whether the POS start window opens on Load.
        /// </summary>
        private void LoadData()
        {
            SYSMenuBll bllMenu = new SYSMenuBll();
            ListParams para = new ListParams();
            para.Add("net_flag", ComparOperators.Equal, ParamDataType.String, "1");       //过滤要显示的菜单

            DataTable dtMenuFuns = bllMenu.Select(para);
            this._dicCurFuncsList.Clear();
            EVMETOR.Renbenor.Client.FormBase.FuncMode tempFun;
            foreach (DataRow row in dtMenuFuns.Rows)
            {
                tempFun = new Client.FormBase.FuncMode();
                tempFun.FuncName = row["menu_name"].ToString();
                tempFun.FuncId = row["menu_id"].ToString();
                // FuncType starts empty; tlMain_NavClick later sets it to "BROW" for functions
                // shown on the current diagram.
                tempFun.FuncType = "";
                tempFun.FuncFrm = row["net_menu_code"].ToString();
                tempFun.OpenType = row["open_type"].ToString();
                tempFun.FuncParam = row["net_open_parameter"].ToString();
                tempFun.SuperFunc = row["net_parent_mode"].ToString();
                this._dicCurFuncsList.Add(tempFun.FuncId, tempFun);
            }

            if (!GVar.Is_Tg_Branch)
            {
                var bllAlert = new EVMETOR.Renbenor.BLL.SYSAlertBll();
                // The alert list is kept in a field so the alert panel can be refilled after each
                // module switch and after F5 without another query.
                this._listAlert = bllAlert.GetToolList(GVar.BranchNo);
            }

            // The start flag is looked up by this machine's name, so each computer can decide
            // separately whether the POS window opens at startup.
            _isStartPos =  bllMenu.CheckPosLoginStart(SysEnvironment.ComputerName);
        }

        /// <summary>
        /// Removes a fixed set of function ids from the dictionary; Dictionary.Remove on a missing
        /// key just returns false, so ids the menu table does not contain are harmless. Removed ids
        /// can no longer be opened, because OpenFunction rejects any record whose id is not in the
        /// dictionary.
        /// </summary>
        private void RemoveMenu()
        {
            this._dicCurFuncsList.Remove("5308");
            this._dicCurFuncsList.Remove("5309");
            this._dicCurFuncsList.Remove("5310");
            this._dicCurFuncsList.Remove("5311");
            this._dicCurFuncsList.Remove("5312");
            this._dicCurFuncsList.Remove("5313");
            this._dicCurFuncsList.Remove("5314");
            this._dicCurFuncsList.Remove("5315");
            this._dicCurFuncsList.Remove("5316");
            this._dicCurFuncsList.Remove("5317");
            this._dicCurFuncsList.Remove("5318");
            this._dicCurFuncsList.Remove("5319");
            this._dicCurFuncsList.Remove("5320");

            // For SysVerNo "18" the module bar is left unchanged; every other value hides the
            // module control named ucModelSH and moves ucModelSys into column 5 to take its place.
            switch (GVar.SysVerNo) {
                case "18":
                    break;
                default:
                    try
                    {
                        // If the module bar has no child named tbMain the cast yields null and the
                        // loop throws, which the catch below turns into a message instead of a
                        // failed constructor.
                        var tblModel = this.ucMode.Controls["tbMain"] as EVMETOR.Renbenor.ExControls.TableLayoutPanelEx;
                        foreach (Control ctrl in tblModel.Controls)
                        {
                            //仅操作模块，避免“经营主页”按钮出错
                            if (ctrl is Client.UControls.FlowDiagram.UCModel)
                            {
                                //隐藏上户管理，门店管理左移顶替
                                if (ctrl.Name == "ucModelSH")
                                {
                                    ctrl.Visible = false;
                                }
                                else if (ctrl.Name == "ucModelSys")
                                {
                                    tblModel.SetColumn(ctrl, 5);
                                }
                            }
                        }
                    }
                    catch
                    {
                        MsgBox.Show("隐藏上户管理菜单时出错。");
                    }
                    break;
            }

            //加盟店模式，隐藏部分功能
            if (GVar.Is_Tg_Branch)
            {
                // These two ids are pruned only in Is_Tg_Branch mode, so in that mode they neither
                // appear in the more-functions list nor open from a diagram icon.
                this._dicCurFuncsList.Remove("2104");
                this._dicCurFuncsList.Remove("2110");
            }
        }

        /// <summary>
        /// 显示加载校验
        /// </summary>
        private void FrmMainEx_Load(object sender, System.EventArgs e)
        {
            // The top band is sized by layout by the time Load runs, so its width decides the
            // banner: over 800 pixels a tiled banner is drawn to fit, otherwise the fixed narrow
            // image is used and the module bar fills the band.
            if (this.tblTop.Width > 800)
            {
                this.tblTop.BackgroundImage = GetTileImg();
                this.ucMode.Dock = DockStyle.Left;
                this.ucMode.Size = new Size(600, 90);
            }
            else
            {
                this.tblTop.BackgroundImage = Properties.Resources.main_top_800;
                this.ucMode.Dock = DockStyle.Fill;
            }

            // Builds the diagram for the current module, "4000" unless it was changed before Load,
            // which the switch in tlMain_NavClick maps to its default diagram.
            tlMain_NavClick(_curModel, null);

            EnterWin8();

            //pos标记
            if (_isStartPos)
            {
                // The start-up POS window is shown modally, so Load does not return until it is
                // closed.
                _frmbackgroup = new Client.POS.FrmBackground(GOper.OperId);
                _frmbackgroup.ShowDialog();
            }
        }
        /// <summary>
        /// 恢复这个毁坏了的 不能最大化问题
        /// </summary>
        private void FrmMainEx_SizeChanged(object sender, EventArgs e)
        {
            // Any return to the normal state is turned straight back into maximized, so the window
            // is only ever maximized or minimized.
            if (this.WindowState.ToString() == "Normal")
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// The sender is the module code itself, turned into a string; an empty result falls back
        /// to "4000". The method swaps the diagram, renames the first tab, links the diagram icons
        /// to their function records and refills both side panels.
        /// </summary>
        private void tlMain_NavClick(object sender, EventArgs e)
        {
            _curModel = SIString.TryStr(sender);
            if (_curModel == string.Empty) _curModel = "4000";

            // The previous diagram is removed before the new one is built, so only one diagram is
            // ever in plFlow; the removed one is disposed.
            Control[] oldFlows = new Control[this.plFlow.Controls.Count];
            this.plFlow.Controls.CopyTo(oldFlows, 0);
            this.plFlow.Controls.Clear();
            foreach (Control oldFlow in oldFlows) oldFlow.Dispose();

            //功能groupbox
            Control flowDiagram = null;
            string tabTitle = "导航";

            // Each known module code picks its own diagram control and tab suffix; any other code,
            // "4000" included, gets the sales diagram.
            switch (_curModel)
            {
                case "6000":
                    flowDiagram = new Client.UControl.FlowDiagram.UCFlowForVip(); tabTitle += "-会员管理";
                    break;
                case "7000":
                    flowDiagram = new Client.UControl.FlowDiagram.UCFlowForStm(); tabTitle += "-库存管理";
                    break;
                case "8000":
                    flowDiagram = new Client.UControls.FlowDiagram.UCFlowForDcm(); tabTitle += "-连锁配送";
                    break;
                case "B000":
                    flowDiagram = new Client.UControl.FlowDiagram.UCFlowForSys(); tabTitle += "-门店管理";
                    break;
                case "5000":
                    flowDiagram = new Client.UControl.FlowDiagram.UCFlowForWsm(); tabTitle += "-批发团购";
                    break;
                case "J000":
                    flowDiagram = new Client.UControl.FlowDiagram.UCFlowForMft(); tabTitle += "-门店加工";
                    break;
                default:
                    flowDiagram = new Client.UControl.FlowDiagram.UCFlowForMivotor(); tabTitle += "-门店销售";
                    break;
            }
            this.tpFlow.Text = tabTitle;

            // Switching modules always brings the navigation tab to the front, even if a function
            // tab was selected.
            this.tpMain.SelectedIndex = 0;
            flowDiagram.Dock = DockStyle.None;
            // The diagram is centered only when the panel is larger on both sides; otherwise it
            // stays at its default location. For example a 600x400 diagram in the 666x508 panel
            // goes to (333 - 300, 254 - 200) = (33, 54).
            if (plFlow.Width > flowDiagram.Width && plFlow.Height > flowDiagram.Height)
            {
                flowDiagram.Location = new Point(plFlow.Width / 2 - flowDiagram.Width / 2, plFlow.Height / 2 - flowDiagram.Height / 2);
            }
            this.plFlow.Controls.Add(flowDiagram);

            // Clearing the marks first means functions on the previous module's diagram show up
            // again in the list for a module whose diagram does not include them.
            foreach (var func in this._dicCurFuncsList.Values) func.FuncType = "";
            string funcKey = string.Empty;
            foreach (Control ctl in flowDiagram.Controls)
            {
                // Only direct children of the diagram that are function icons are examined; an
                // icon whose id is not in the dictionary keeps its own name, gets no Tag and no
                // click handler, so clicking it does nothing here.
                if (ctl is Client.UControl.FlowDiagram.UCFunctionICO)
                {
                    funcKey = (ctl as Client.UControl.FlowDiagram.UCFunctionICO).FuncID.TryStr().Trim();

                    if (this._dicCurFuncsList.ContainsKey(funcKey))
                    {
                        // "BROW" marks a function that is already shown as a diagram icon, so the
                        // "more functions" list below skips it. The mark is cleared before each
                        // diagram is built.
                        this._dicCurFuncsList[funcKey].FuncType = "BROW";

                        // The Tag carries the function record that Func_Click reads; the displayed
                        // name is replaced by the menu table's name so the icon matches what is
                        // stored.
                        ctl.Tag = GetFuncMode((ctl as Client.UControl.FlowDiagram.UCFunctionICO).FuncID.TryStr());

                        (ctl as Client.UControl.FlowDiagram.UCFunctionICO).FuncName = this._dicCurFuncsList[funcKey].FuncName.TryStr().Trim();

                        // The handler is added to a newly built icon each time, and the old
                        // diagram is disposed, so handlers do not pile up across module switches.
                        ctl.Click += new System.EventHandler(this.Func_Click);
                    }
                }
            }


            {
                // The more-functions list holds the current module's functions, SuperFunc equal to
                // the module code, that are not already icons on the diagram; A501 is kept out
                // because it is handed to the alert panel instead.
                List<EVMETOR.Renbenor.Client.FormBase.FuncMode> listCurFunc = new List<FormBase.FuncMode>();

                foreach (string key in this._dicCurFuncsList.Keys)
                {
                    if (_dicCurFuncsList[key].SuperFunc != _curModel) { continue; }

                    //流向图已存在
                    if (_dicCurFuncsList[key].FuncType == "BROW") { continue; }

                    //超值特惠
                    if (_dicCurFuncsList[key].FuncId == "A501") { continue; }
                                                 
                    listCurFunc.Add(_dicCurFuncsList[key]);
                }


                //其他功能
                this.ucFunc.SetOtherFunc(listCurFunc);
                // The alert panel gets the cached alert list plus the A501 record, which is null
                // if A501 is not in the dictionary.
                this.ucAlert.SetAlertFunc(this._listAlert, this.GetFuncMode("A501"));

            }
        }

        /// <summary>
        /// Base-class hook for launching a function from a diagram icon; the sender is expected to
        /// be a function icon. Unlike Func_Click it looks the record up by the icon's id and passes
        /// the container's name to OpenFunction so a module-specific sheet list can be found.
        /// </summary>
        public override void CustomFunction(object sender)
        {
            var uc = sender as Client.UControl.FlowDiagram.UCFunctionICO;
            string funid = uc.FuncID.TryStr();

            //特殊功能
            if (SpecFunc(funid)) return;

            if (!CheckDbConnect()) return;

            var c = sender as Control;
            // The container name with the "UCFlowFor" prefix removed gives the module part of a
            // namespace; for example a parent named UCFlowForStm yields "Stm", used in
            // OpenFunction's second type lookup.
            var parent = (c != null && c.Parent != null) ? c.Parent.Name.Replace("UCFlowFor", "") : "";

            if (_dicCurFuncsList.ContainsKey(funid))
            {
                OpenFunction(_dicCurFuncsList[funid], parent);
            }
        }

        /// <summary>
        /// Click handler for diagram icons and both side panels; only senders whose Tag holds a
        /// function record do anything. Special ids are handled before the connection check, and
        /// ordinary ones open only while the server is reachable.
        /// </summary>
        private void Func_Click(object sender, EventArgs e)
        {
            var ctl = sender as Control;
            if (ctl.Tag == null) return;

            var mode = ctl.Tag as Client.FormBase.FuncMode;
            if (mode == null) return;

            //特殊功能
            if (SpecFunc(mode.FuncId)) return;

            if (!CheckDbConnect()) return;

            OpenFunction(mode);
        }

        /// <summary>
        /// Reads the operator's rights string for the function and copies its first eight
        /// characters into the record's flags, "1" meaning granted; the string must be at least
        /// eight characters long or Substring throws. Because the flags are written onto the shared
        /// record, the window that receives it as MenuModel sees the same rights.
        /// </summary>
        private bool OpenGrant(FuncMode funInfo)
        {
            string grant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, funInfo.FuncId);
            funInfo.GrantOpen = grant.Substring(0, 1) == "1";
            funInfo.GrantEdit = grant.Substring(1, 1) == "1";
            funInfo.GrantDelete = grant.Substring(2, 1) == "1";
            funInfo.GrantPrint = grant.Substring(3, 1) == "1";
            funInfo.GrantSetting = grant.Substring(4, 1) == "1";
            funInfo.GrantApprove = grant.Substring(5, 1) == "1";
            funInfo.GrantChangePrice = grant.Substring(6, 1) == "1";
            funInfo.GrantExcel = grant.Substring(7, 1) == "1";

            if (!funInfo.GrantOpen)
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]打开权限！", GOper.OperId, funInfo.FuncName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a function after checking that its id is still in the dictionary and that the
        /// operator may open it. An existing tab whose record has the same name and parameter is
        /// brought forward instead of opening a second copy. Otherwise a form type is resolved by
        /// its full name and shown either in a new tab or as a modal dialog.
        /// </summary>
        private void OpenFunction(EVMETOR.Renbenor.Client.FormBase.FuncMode funInfo,string name="")
        {
            if (funInfo == null) return;
            if (!this._dicCurFuncsList.ContainsKey(funInfo.FuncId)) return;
            if (!OpenGrant(funInfo)) return;

            // Pages whose Tag is not a function record, such as the navigation tab and the online
            // page, are never matched here.
            foreach (TabPage page in this.tpMain.TabPages)
            {
                Client.FormBase.FuncMode m = page.Tag as Client.FormBase.FuncMode;
                if (m != null && funInfo.FuncName == m.FuncName && funInfo.FuncParam == m.FuncParam)
                {
                    this.tpMain.SelectedTab = page;
                    return;
                }
            }

            FrmBase _windowObj = null;

            Type tp = null;
            string className = "";


            // Type.GetType with a namespace-qualified name and no assembly name finds only types
            // in the calling assembly or the core library, so each form resolved below must live
            // in this client assembly.
            if (funInfo.FuncFrm.Equals("FrmRpts", StringComparison.CurrentCultureIgnoreCase))
            {
                className = "EVMETOR.Renbenor.Client.Modules.FormBase." + funInfo.FuncFrm;
                tp = Type.GetType(className);
            }
            else if (funInfo.FuncFrm.Equals("frmsheet", StringComparison.CurrentCultureIgnoreCase))
            {
                // These five TransNo values share one list form that takes the parsed SheetTransNo
                // in its constructor; Enum.Parse throws if the text after "TransNo=" is not a
                // member name of SheetTransNo.
                if (funInfo.FuncParam.Equals("TransNo=ME", StringComparison.CurrentCultureIgnoreCase)
                    || funInfo.FuncParam.Equals("TransNo=MC",StringComparison.CurrentCultureIgnoreCase)
                    || funInfo.FuncParam.Equals("TransNo=MK", StringComparison.CurrentCultureIgnoreCase)
                    || funInfo.FuncParam.Equals("TransNo=MB", StringComparison.CurrentCultureIgnoreCase)
                    || funInfo.FuncParam.Equals("TransNo=RE", StringComparison.CurrentCultureIgnoreCase))
                {
                    className = string.Format("EVMETOR.Renbenor.Client.Modules.Mft.FrmSheetListME");

                    SheetTransNo transNo = (SheetTransNo)System.Enum.Parse(typeof(SheetTransNo), funInfo.FuncParam.Replace("TransNo=", string.Empty));

                    tp = Type.GetType(className);
                    if (tp != null)
                    {
                        _windowObj = Activator.CreateInstance(tp, new object[] { transNo }) as FrmBase;
                    }
                }
                else
                {
                    // Other sheet lists are looked up by suffix: for FuncParam "TransNo=PI" the
                    // first try is Modules.FrmSheetListPI, and if that type is absent and a module
                    // name was passed, Modules.Stm.FrmSheetListPI for name "Stm".
                    className = "EVMETOR.Renbenor.Client.Modules.FrmSheetList" + funInfo.FuncParam.Replace("TransNo=", string.Empty);
                    tp = Type.GetType(className);

                    if (tp == null && !string.IsNullOrEmpty(name))
                    {
                        className = string.Format("EVMETOR.Renbenor.Client.Modules.{0}.FrmSheetList{1}", name, funInfo.FuncParam.Replace("TransNo=", string.Empty));
                        tp = Type.GetType(className);
                    }
                }
            }
            else
            {
                // The function named "POS销售" always maps to the POS background form, whatever its
                // FuncFrm says.
                className = (funInfo.FuncName == "POS销售") ? "EVMETOR.Renbenor.Client.POS.FrmBackground" : "EVMETOR.Renbenor.Client.Modules." + funInfo.FuncFrm;
                tp = Type.GetType(className);
            }

            if (tp == null)
            {
                MsgBox.ShowError(string.Format("功能未实现,请添加{0}窗体并实现相关业务功能!", className));
                return;
            }

            if (_windowObj == null)
            {
                // The POS window is shown modeless and only while the POS main form reports itself
                // closed; either way this path returns before any tab or dialog handling.
                if (funInfo.FuncName == "POS销售")
                {
                    if (Client.POS.FrmMain.ThisOpened == false)
                    {
                        _frmbackgroup = new Client.POS.FrmBackground(GOper.OperId);
                        _frmbackgroup.Show();//pos还要新建一个窗体..(用来随着登录账号的变化在主导航窗体的中间显示不同账号的开机窗体)
                    }
                    else
                    {
                        MsgBox.Show("POS销售已打开！");
                    }
                    return;
                }
                else if (funInfo.FuncName.Equals("采购收货") || funInfo.FuncName.Equals("采购退货"))//加盟店不能进行采购业务
                {
                    // Trade type "4" blocks both purchase functions, checked by name here in
                    // addition to the id checks in SpecFunc.
                    if (GVar.TradeType.Equals("4"))
                    {
                        MsgBox.Show("加盟店不能进行采购业务!");
                        return;
                    }
                    _windowObj = (FrmBase)Activator.CreateInstance(tp);
                }
                else
                {
                    _windowObj = (FrmBase)Activator.CreateInstance(tp);
                }
            }

            // The record, with the rights flags set by OpenGrant, is handed to the window before
            // it is shown.
            _windowObj.MenuModel = funInfo;

            // Report forms are embedded in a new tab and also get the record's SelectNode;
            // TopLevel must be false before a form can be added as a child control.
            if (funInfo.FuncFrm.ToUpper() == "FRMRPTS")
            {
                TabPage newPage = new TabPage();

                Modules.FormBase.FrmRpts frm = _windowObj as Modules.FormBase.FrmRpts;

                frm.TopLevel = false;
                frm.SelectNode = funInfo.SelectNode;
                frm.Dock = DockStyle.Fill;
                newPage.Text = funInfo.FuncName;
                newPage.Tag = funInfo;

                newPage.Controls.Add(frm);
                tpMain.TabPages.Add(newPage);
                frm.Visible = true;
                tpMain.SelectedTab = newPage;
            }
            else
            {
                // Open type "S" embeds the form in a tab whose Tag is the record, which is what
                // the duplicate check above matches on later.
                if (funInfo.OpenType == "S")//显示到tabpage
                {
                    TabPage newPage = new TabPage();

                    _windowObj.TopLevel = false;
                    _windowObj.Dock = DockStyle.Fill;
                    newPage.Text = funInfo.FuncName;
                    newPage.Tag = funInfo;

                    newPage.Controls.Add(_windowObj);
                    tpMain.TabPages.Add(newPage);
                    _windowObj.Visible = true;
                    tpMain.SelectedTab = newPage;
                }
                else
                {
                    // The document viewer is always embedded in a tab even when its open type is
                    // not "S"; every other form runs as a modal dialog and is disposed once it
                    // closes.
                    if (funInfo.FuncFrm.ToUpper() == "FRMSYSVIEWDOC")
                    {
                        TabPage newPage = new TabPage();
                        FrmSysViewDoc frm = _windowObj as FrmSysViewDoc;
                        frm.TopLevel = false;
                        frm.Dock = DockStyle.Fill;
                        newPage.Text = funInfo.FuncName;
                        newPage.Tag = funInfo;

                        newPage.Controls.Add(frm);
                        tpMain.TabPages.Add(newPage);
                        frm.Visible = true;
                        tpMain.SelectedTab = newPage;
                    }
                    else
                    {
                        _windowObj.ShowDialog();
                        _windowObj.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Handles function ids that bypass the normal open path. Returning true tells the caller
        /// the click is dealt with and it must stop; returning false lets the normal connection
        /// check and OpenFunction go ahead.
        /// </summary>
        private bool SpecFunc(string funid)
        {
            //新版POS
            if (funid == "4101")
            {
                // The new POS is refused for operators flagged Is2ndPwd, and for non-cashiers
                // other than operator "1001". The rights check runs only when 4101 is in the
                // dictionary; if it is absent the POS still opens.
                if (GOper.Is2ndPwd)
                {
                    MsgBox.Show("错误代码：SPN，请联系供应商！");
                    return true;
                }

                if (GOper.CashierFlag == false && GOper.OperId != "1001")
                {
                    MsgBox.Show("当前用户[" + GOper.OperId + "]不为收银员！");
                    return true;
                }

                var funMode = GetFuncMode(funid);
                if (funMode != null && !OpenGrant(funMode))
                {
                    return true;
                }
                if (Client.POS.FrmMain.ThisOpened == false)
                {
                    _frmbackgroup = new Client.POS.FrmBackground(GOper.OperId);
                    _frmbackgroup.Show();   //pos还要新建一个窗体..
                }
                else
                {
                    MsgBox.Show("POS销售已打开！");
                }
                return true;
            }
            //新仓库转配货功能
            if (funid == "4113")
            {
                // The transfer function needs both a record and the open right; it then runs with
                // the operator's edit right as its argument.
                var funMode = GetFuncMode(funid);
                if (funMode == null || !OpenGrant(funMode))
                {
                    return true;
                }

                GInit.ReTransfer(funMode.GrantEdit);
                return true;
            }
            if (funid == "9999")
            {
                // Id 9999 only shows a message, chosen by the part_approve_in_hq system parameter,
                // and never opens a window.
                if (GCommonBll.GetSysParm("000", "part_approve_in_hq", "0") == "1") {
                    MsgBox.Show("请在总部的\"店间直调申请单\"中进行审批!");
                } else {
                    MsgBox.Show("分店不能使用该功能!");
                }
                return true;
            }

            if (funid == "9998")
            {
                EVMETOR.Renbenor.Client.Modules.FrmSysDogReg frm = new EVMETOR.Renbenor.Client.Modules.FrmSysDogReg();
                frm.ShowDialog();
                return true;
            }
            // In trade type "4" a fixed set of purchase and card ids is refused with a message,
            // and stored-value top-up (6305) is checked against the branch's granted amount for
            // the current period.
            if (GVar.TradeType == "4")
            {
                if (funid == "2102")
                {
                    MsgBox.Show("加盟店不能使用采购收货功能！");
                    return true;
                }
                if (funid == "2104")
                {
                    MsgBox.Show("加盟店不能使用采购退货功能！");
                    return true;
                }
                if (funid == "6204")
                {
                    MsgBox.Show("加盟店不能使用卡挂失功能！");
                    return true;
                }
                if (funid == "6205")
                {
                    MsgBox.Show("加盟店不能使用卡挂失后恢复功能！");
                    return true;
                }
                if (funid == "6206")
                {
                    MsgBox.Show("加盟店不能使用退卡能！");
                    return true;
                }
                if (funid == "6207")
                {
                    MsgBox.Show("加盟店不能使用卡作废功能！");
                    return true;
                }
                if (funid == "6305")
                {
                    RMVipInfoBll sav = new RMVipInfoBll();
                    DataTable dt = sav.GetSavingGrant(GVar.BranchNo);
                    t_sys_saving_grant model = new t_sys_saving_grant();
                    // With no grant row for the branch, top-up is refused.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        MsgBox.Show("加盟店没有设置储值卡充值权限，请在总部[会员管理——基础设置——加盟店储值授权设置]进行设置！");
                        return true;
                    }
                    else
                    {
                        model.Grant_amt = Convert.ToDecimal(dt.Rows[0]["grant_amt"]);
                        model.Grant_type = dt.Rows[0]["Grant_type"].ToString().Trim();
                        var dtimenow = GCommonBll.GetServerTime();
                        DateTime beginDate = dtimenow;//开始日期
                        DateTime endDate = dtimenow;//结束日期
                        // The grant type sets the period over which top-ups are counted: "y" the
                        // whole year, "s" the quarter, "m" the month, each ending at 23:59:59 of
                        // its last day. For month 5, "s" gives the first day of month 4 through
                        // the last day of month 6. Any other type leaves both bounds at the
                        // current server time.
                        switch (model.Grant_type)
                        {
                            case "y":
                                beginDate = new DateTime(dtimenow.Year, 1, 1);
                                endDate = new DateTime(dtimenow.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                                break;
                            case "s":
                                if (dtimenow.Month <= 3)
                                {
                                    beginDate = new DateTime(dtimenow.Year, 1, 1);
                                    endDate = new DateTime(dtimenow.Year, 3, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                                }
                                else if (dtimenow.Month <= 6)
                                {
                                    beginDate = new DateTime(dtimenow.Year, 4, 1);
                                    endDate = new DateTime(dtimenow.Year, 6, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                                }
                                else if (dtimenow.Month <= 9)
                                {
                                    beginDate = new DateTime(dtimenow.Year, 7, 1);
                                    endDate = new DateTime(dtimenow.Year, 9, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                                }
                                else if (dtimenow.Month <= 12)
                                {
                                    beginDate = new DateTime(dtimenow.Year, 10, 1);
                                    endDate = new DateTime(dtimenow.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                                }
                                break;
                            case "m":
                                beginDate = new DateTime(dtimenow.Year, dtimenow.Month, 1);
                                // The month's last day is found by going to the first of the next
                                // month and back one day, so month 2 of a leap year ends on day
                                // 29.
                                endDate = beginDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                                break;
                        }
                        DataTable times = sav.GetSavAmt(GVar.BranchNo, beginDate, endDate);
                        decimal times_all = 0;
                        // With no rows the amount already used counts as zero.
                        if (times.Rows.Count > 0)
                        {
                            times_all = Convert.ToDecimal(times.Rows[0]["sav_amt"]);
                        }
                        // Remaining grant is the granted amount minus what was used; for a grant
                        // of 1000 with 1000 used the remainder is 0 and top-up is refused.
                        if ((model.Grant_amt - times_all) <= 0)
                        {
                            MsgBox.Show("充值金额已经超过授权金额，请在总部增加余额！");
                            return true;
                        }
                        else if (GVar.Grant_amt_below != "0" && (model.Grant_amt - times_all) < Convert.ToDecimal(GVar.Grant_amt_below))
                        {
                            MsgBox.Show("剩余授权金额额度低于" + GVar.Grant_amt_below + "！");
                            return false;
                        }
                    }
                }
                if (funid == "6403")
                {
                    MsgBox.Show("加盟店不能使用储值卡项目充值功能！");
                    return true;
                }
            }
            if (funid == "Z000")
            {
                EnterWin8();
                return true;
            }

            return false;
        }

        private void EnterWin8()
        {
        }

        /// <summary>
        /// Returns the record for an id, or null when the id is empty or not in the dictionary.
        /// </summary>
        private EVMETOR.Renbenor.Client.FormBase.FuncMode GetFuncMode(string funcId)
        {
            if (EVMETOR.Renbenor.Util.SIString.TryStr(funcId) == string.Empty) return null;
            if (_dicCurFuncsList.ContainsKey(funcId)) return _dicCurFuncsList[funcId];
            return null;
        }

        #region 过滤系统快捷键
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is handled here only when the base class did not consume it. On the
            // navigation tab it asks whether to exit and swallows the key either way.
            if (keyData == Keys.Escape
                && !base.ProcessCmdKey(ref msg, keyData))
            {
                var tp = this.tpMain.SelectedTab;
                if (tp == this.tpMain.TabPages[0])
                {
                    if (MsgBox.ShowYesNo("是否要退出" + AppInfo.AppName + "？") == DialogResult.Yes)
                    {
                        this.Close();
                    }
                    return true;
                }

                // A tab is removed only if its hosted form really closed; if the form cancels its
                // close and stays visible, nothing is removed and the key passes on to the base
                // class.
                if (ReMoveTabpage(tp))
                {
                    this.tpMain.TabPages.Remove(tp);
                    // After removal the last remaining tab is selected; with only the navigation
                    // tab left, index 0 is that same tab.
                    int index = (this.tpMain.TabPages.Count > 1) ? (this.tpMain.TabPages.Count - 1) : 0;
                    this.tpMain.SelectedTab = this.tpMain.TabPages[index];
                    tp.Dispose();
                    return true;
                }
            }

            // F5 reloads the alerts only when ReSysAlert is "1", and the key still goes on to the
            // base class afterwards.
            if (keyData == Keys.F5 && GCommonBll.GetSysParm("000", "ReSysAlert", "0") == "1") {
                var bllAlert = new EVMETOR.Renbenor.BLL.SYSAlertBll();
                this._listAlert = bllAlert.GetToolList(GVar.BranchNo);
                this.ucAlert.SetAlertFunc(this._listAlert, this.GetFuncMode("A501"));
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void tpMain_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking any tab but the first closes it; a sheet form is first sent its own
        /// close-button handler, but the page is removed and disposed whatever that handler does.
        /// </summary>
        private void tpMain_DoubleClick(object sender, EventArgs e)
        {
            var page = this.tpMain.SelectedTab;
            //桌面不关闭
            if (page == this.tpMain.TabPages[0]) return;

            var baseFrm = page.Controls[0] as Client.FormBase.FrmSheet;
            if (baseFrm != null)
            {
                baseFrm.btnClose_Click(null, EventArgs.Empty);
            }

            this.tpMain.TabPages.Remove(page);
            page.Dispose();
        }

        /// <summary>
        /// Runs the sheet form's close-button handler for the selected tab and always returns true.
        /// </summary>
        private bool tpMain_ClosingTabPage(object sender, EventArgs e)
        {
            var baseFrm = this.tpMain.SelectedTab.Controls[0] as Client.FormBase.FrmSheet;
            if (baseFrm != null)
            {
                baseFrm.btnClose_Click(null, EventArgs.Empty);
            }

            return true;
        }

        /// <summary>
        /// 删除窗口内容
        /// </summary>
        public bool ReMoveTabpage(TabPage tabPage)
        {
            if (tabPage == null) return true;

            if (tabPage.Controls.Count > 0)
            {
                var f = tabPage.Controls[0] as Client.FormBase.FrmBase;
                if (f != null)
                {
                    f.Close();
                    return !f.Visible;
                }
                
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 空闲计时
        /// </summary>
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            // Rebuilt on every one-second tick from the global operator and branch values, so a
            // change of login shows within a second.
            lbOperator.Text = "   " + GOper.OperName + "【" + GOper.OperId + "】,欢迎进入" + GVar.BranchName + "【" + GVar.BranchNo + "】!";

            string logInfo = string.Empty;
            // Despite its name, lbTime shows license text: the licensed user when set, followed by
            // the lock number, with a fixed placeholder when there is no lock number.
            if (LockInfo.UserNo != string.Empty) logInfo = string.Format("授权用户 [{0}] ", LockInfo.UserNo);
            if (LockInfo.LockNo == string.Empty)
            {
                logInfo += string.Format("DN: {0}", "00000000");
            }
            else
            {
                logInfo += string.Format("DN: {0}", LockInfo.LockNo);
            }

            lbTime.Text = logInfo;
        }

        /// <summary>
        /// Draws a banner the width of the top band by repeating the center image from the left,
        /// then drawing the end images over it. The tile count uses integer division, so a final
        /// partial tile is not drawn: a 1000-pixel band with 30-pixel tiles gets 33 tiles covering
        /// 990 pixels.
        /// </summary>
        private Image GetTileImg()
        {
            Bitmap newBmp = new Bitmap(this.tblTop.Width, this.tblTop.Height);
            Graphics g = Graphics.FromImage(newBmp);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            int tileCount = this.tblTop.Width / Properties.Resources.main_top_center.Width;
            for (int i = 0; i < tileCount; i++)
            {
                g.DrawImage(Properties.Resources.main_top_center, i * Properties.Resources.main_top_center.Width, 0);
            }
            g.DrawImage(Properties.Resources.main_top_right, 0, 0);
            g.DrawImage(Properties.Resources.main_top_left, this.tblTop.Width - Properties.Resources.main_top_left.Width, 0);
            g.Dispose();
            return newBmp;
        }

        #region 点击其他区域，隐藏菜单
        /// <summary>
        /// 设置窗口中所有的控件的MouseClick事件
        /// </summary>
        /// <param name="father">父控件</param>
        private void SetControl(Control father)
        {
            // The menu and the window-status control and all their children are skipped, so clicks
            // inside them do not hide the menu they open.
            if (father == this.ucMenu || father == this.ucWinStatus)
            {
                return;
            }

            father.MouseClick += new MouseEventHandler(c_MouseClick);
            if (father.Controls.Count > 0)
            {
                foreach (Control c in father.Controls)
                {
                    // ButtonForPos controls and their children get no handler either.
                    if (c is EVMETOR.Renbenor.ExControls.ButtonForPos)
                    {
                        continue;
                    }

                    SetControl(c);
                }
            }
        }

        /// <summary>
        /// Any hooked click elsewhere in the window hides the plug-in menu if it is open.
        /// </summary>
        private void c_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.ucMenu.Visible)
            {
                this.ucMenu.Visible = false;
            }
        }
        #endregion

        #region 语言、自定义界面

        /// <summary>
        /// 窗口状态按钮
        /// </summary>
        private void ucWinStatus_StautsClick(object sender, EventArgs e)
        {
            // The sender is a command string: "close" asks before exiting, "min" minimizes, and
            // "func" toggles the plug-in menu; close and minimize hide the menu first.
            string name = SIString.TryStr(sender);
            if (name == "close")
            {
                this.ucMenu.Visible = false;
                if (MsgBox.ShowYesNo("是否要退出" + AppInfo.AppName + "？") == DialogResult.Yes)
                {
                    this.Close();
                }

                return;
            }
            else if (name == "min")
            {
                this.ucMenu.Visible = false;
                this.WindowState = FormWindowState.Minimized;
                return;
            }
            else if (name == "func")
            {
                // The menu is placed 5 pixels in from the window's right edge, just below the
                // status control, before its visibility is toggled.
                ucMenu.Location = new Point(this.Width - ucMenu.Width - 5, this.ucWinStatus.Location.Y + this.ucWinStatus.Height);
                ucMenu.Visible = !ucMenu.Visible;
            }

            return;
        }

        /// <summary>
        /// 菜单插件类
        /// </summary>
        private void ucMenu_Click(object sender, EventArgs e)
        {
            // Wired to both the menu's FuncClick and its plain Click; only a ButtonForPos sender
            // does anything, and the action is chosen by the button's text.
            var btn = sender as EVMETOR.Renbenor.ExControls.ButtonForPos;
            if (btn == null) return;

            ucMenu.Visible = false;
            if (btn.MyText == "思迅在线")
            {
                OpenEvmetorOnline();
                return;
            }
            else if (btn.MyText == "最新产品")
            {
                // The web page opens through the shell, so it goes to the system's default
                // browser.
                System.Diagnostics.Process.Start("http://www.vendor.example/product/index.aspx");
                return;
            }
            else if (btn.MyText == "系统注册")
            {
                var frm = new EVMETOR.Renbenor.Client.Modules.FrmSysDogReg();
                frm.ShowDialog();
                return;
            }
            else if (btn.MyText == "关于本系统")
            {
                FrmAbout frm = new FrmAbout();
                frm.ShowDialog();
                return;
            }

        }

        /// <summary>
        /// 打开在线页面
        /// </summary>
        private void OpenEvmetorOnline()
        {
            // The online page is found again by its tab text and reused; its Tag is null, so
            // OpenFunction's duplicate check never matches it.
            foreach (TabPage page in this.tpMain.TabPages)
            {
                if (page.Text == "思迅在线")
                {
                    this.tpMain.SelectedTab = page;
                    return;
                }
            }

            TabPage newPage = new TabPage();

            FrmOnline frm = new FrmOnline("http://www.vendor.example/online/Index2.aspx");

            frm.TopLevel = false;
            frm.Visible = true;
            frm.Dock = DockStyle.Fill;
            newPage.Text = "思迅在线";
            newPage.Tag = null;

            newPage.Controls.Add(frm);
            tpMain.TabPages.Add(newPage);
            tpMain.SelectedTab = newPage;
        }

        #endregion

        /// <summary>
        /// Shows a message and returns false when the server cannot be reached, so callers stop
        /// before opening anything.
        /// </summary>
        private bool CheckDbConnect()
        {
            if (GCommonBll.CheckDbConnect() == false)
            {
                MsgBox.Show("无法连接到服务器，请检查连接后重试。");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a page only if it is not already in the tab control, then selects it whether or not
        /// it was added.
        /// </summary>
        public void AddNewPage(TabPage newPage)
        {
            if (newPage != null && !this.tpMain.TabPages.Contains(newPage))
            {
                this.tpMain.TabPages.Add(newPage);
            }

            this.tpMain.SelectedTab = newPage;
        }
    }
}
