/*
 * Loads the functions the current user may see, shows one flow diagram per navigation module on
 * the first tab, and opens chosen functions as forms hosted in further tabs or as modal dialogs.
 * The constructor calls LoadData to fill _dicCurFuncsList, and tlMain_NavClick, GetFuncMode,
 * SpecFunc and OpenFunction all read that dictionary afterwards. Clicks on diagram icons and side
 * lists go through Func_Click, where SpecFunc handles fixed ids first and OpenFunction then checks
 * grants, reuses a matching tab or creates the form from its type name. Tabs close by Escape,
 * double-click or the tab closer, and ReMoveTabpage asks the hosted form to close first. A
 * one-second timer refreshes the operator and licence text in the footer.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using FrmAbout = EVMETOR.Renbenor.Client.FormCommon.FrmAbout;
using FrmOnline = EVMETOR.Renbenor.Client.FrmOnline;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using System.Runtime.InteropServices;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControl.FlowDiagram;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model.Sys;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Client.Properties;

namespace EVMETOR.FOOD.Client
{
    public partial class FrmMainEx : FrmBase
    {
        #region 变量


        private FrmWin8 _frmWin8 = null;

        /// <summary>
        /// Background window that SpecFunc opens for id 4101; each new opening replaces the
        /// reference.
        /// </summary>
        private Pos.FrmBackground _frmbackgroup = null;

        /// <summary>
        /// 导航当前模块
        /// </summary>
        private string _curModel = "4000";

        /// <summary>
        /// 显示在流程图上的功能清单
        /// </summary>
        private Dictionary<string, FuncMode> _dicCurFuncsList = new Dictionary<string, FuncMode>();
        /// <summary>
        /// 预警信息
        /// </summary>
        private List<AlertEntity> _listAlert = new List<AlertEntity>();

        #endregion


        /// <summary>
        /// Win32 window-long accessors; the constructor uses them to add a bit to an existing
        /// window value.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        extern public static int GetWindowLong(HandleRef hWnd, int nIndex);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        extern public static IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);
        public FrmMainEx()
        {
            // Must run first, because every following step touches designer-created controls.
            InitializeComponent();

            // With Is_Tg_Branch the alert panel is hidden, and LoadData also skips loading alerts,
            // so _listAlert stays an empty list.
            if (GVar.Is_Tg_Branch)
            {
                this.ucAlert.Visible = false;
            }

            // Fills _dicCurFuncsList before SetControl and before Load builds the first diagram
            // from it.
            LoadData();
            //初始化控件
            SetControl(this);
            // Called directly once so the footer labels have text at once rather than after the
            // first 1000 ms tick.
            timerIdle_Tick(null, null);
            timerIdle.Interval = 1000;
            timerIdle.Start();
            //让maxsize为最大
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;

            // The demo label from the designer is shown only when the licence reports demo mode.
            lbDemo.Visible = LockInfo.IsDemo;
            // The pop-up menu starts hidden; the "func" status button toggles it and any hooked
            // click hides it.
            this.ucMenu.Visible = false;

            // The designer gave tblMain a fixed 904x647 size; docking it here makes it follow the
            // window.
            this.tblMain.Dock = DockStyle.Fill;
            this.plTopLeft.BackgroundImage = null;

            // Reads the window value at index -16 and writes it back with this bit ORed in, so all
            // existing bits are kept; reading Handle here creates the window handle inside the
            // constructor.
            int FLAG = 0x00080000;
            int oldCount = GetWindowLong(new HandleRef(this, Handle), -16);
            SetWindowLong(new HandleRef(this, Handle), -16, oldCount | FLAG);
           

        }


       /// <summary>
       /// 加载数据
       /// </summary>
        private void LoadData()
        {
            // Only menu rows whose net_flag equals "1" are read; every returned row becomes one
            // FuncMode keyed by menu_id.
            SYSMenuBll menuBll = new SYSMenuBll();
            
            //获取当前用户权限所有的功能
            ListParams lp = new ListParams();
            lp.Add("net_flag",  
                ComparOperators.Equal, 
                ParamDataType.String,"1");//是否在运营端显示

            DataTable dt = menuBll.Select(lp); 
            // Clearing first lets LoadData run again without duplicate keys; Add still throws if
            // one result holds the same menu_id twice.
            _dicCurFuncsList.Clear();
            //为当前窗口添加功能
            foreach (DataRow dr in dt.Rows)
            {
                FuncMode key = new FuncMode();

                key.FuncName = dr["menu_name"].ToString();
                key.FuncId = dr["menu_id"].ToString();
                // FuncType starts empty; tlMain_NavClick reuses it as a per-diagram mark.
                key.FuncType = "";
                // FuncFrm is the form type name that OpenFunction resolves by reflection.
                key.FuncFrm = dr["net_menu_code"].ToString();
                key.OpenType = dr["open_type"].ToString();
                key.FuncParam = dr["net_open_parameter"].ToString();
                // SuperFunc holds the module code that tlMain_NavClick compares with _curModel
                // when filling the side list.
                key.SuperFunc = dr["net_parent_mode"].ToString();

                _dicCurFuncsList.Add(key.FuncId, key);
            }

            // Alerts are fetched for the current branch number only outside Is_Tg_Branch mode.
            if (!GVar.Is_Tg_Branch)
            {
                SYSAlertBll alertBll = new SYSAlertBll();
                _listAlert = alertBll.GetToolList(GVar.BranchNo);//获取提醒代码
            }

        }



        #region 事件

        //窗体加载
        private void FrmMainEx_Load(object sender, EventArgs e)
        {

            // For a top row wider than 800 px a tiled background is painted and ucMode keeps a
            // fixed 455x90 size at the left; narrower rows let ucMode fill its cell.
            if (this.tblTop.Width > 800)
            {
                this.tblTop.BackgroundImage = GetTileImg();
                ucMode.Dock = DockStyle.Left;
                ucMode.Size = new Size(455, 90);

               
            }
            else
            {
                ucMode.Dock = DockStyle.Fill;
            }
            // Puts the pop-up menu against the right edge of the top row, 2 px in, just below the
            // status buttons.
            ucMenu.Location = new System.Drawing.Point(this.tblTop.Width - ucMenu.Width - 2, this.ucWinStatus.Height);


            //初始化导航
            tlMain_NavClick(this._curModel, null);

            //进入登陆
            EnterWin8();
        }
        //判断窗体大小变化
        private void FrmMainEx_SizeChanged(object sender, EventArgs e)
        {
            // Any change to the minimized state is undone at once by setting the window back to
            // maximized.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        /// <summary>
        /// 主导航 导航
        /// </summary>
        private void tlMain_NavClick(object sender, EventArgs e)
        {
            // The sender is a module code, either the string raised by ucMode or _curModel passed
            // from Load; an empty result falls back to "4000", which reaches the default sales
            // diagram.
            _curModel = sender.TryStr().ToString();
            if (_curModel == string.Empty)
            {
                _curModel = "4000";
            }
            // The old diagram is removed before the new one is added, so only one module diagram
            // is hosted at a time; the removed one is disposed.
            Control[] oldFlows = new Control[this.plFlow.Controls.Count];
            // The old diagram is copied out before Clear, because disposing controls while
            // enumerating the collection would change it.
            this.plFlow.Controls.CopyTo(oldFlows, 0);
            this.plFlow.Controls.Clear();
            foreach (Control oldFlow in oldFlows) oldFlow.Dispose();
            Control plMode = null;//模块流程图容器

            //模块名称
            string modelName = "导航";

            //根据不同模块显示不同的流程图
            switch (_curModel)
            {
                // Example: code "7000" builds the stock diagram and titles the first tab with the
                // stock name; any code not listed, "4000" included, builds the sales diagram.
                case "6000"://会员管理&储值卡管理
                    plMode = new UControl.FlowDiagram.UCFlowForVip();
                    modelName += "-会员管理";
                    break;
                case "7000"://库存管理
                    plMode = new UControl.FlowDiagram.UCFlowForStm();
                    modelName += "-库存管理";
                    break;
                case "8000"://连锁管理
                    plMode = new EVMETOR.Renbenor.Client.UControls.FlowDiagram.UCFlowForDcm();
                    modelName += "-连锁配送";
                    break;
                case "B000"://系统管理
                    plMode = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFlowForSys();
                    modelName += "-门店管理";
                    break;
                case "5000"://团购管理
                    plMode = new UControl.FlowDiagram.UCFlowForWsm();
                    modelName += "-批发团购";
                    break;
                default:
                    plMode = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFlowForMivotor();
                    modelName += "-门店销售";
                    break;
            }

            //设置首页名称
            tpFlow.Text = modelName;

            // Returns the view to the navigation tab whenever a module is chosen.
            this.tpMain.SelectedIndex =0;

            // The diagram is centred only when the panel is larger in both directions; with a
            // 666x508 panel and a 600x400 diagram the location is (33, 54), otherwise it keeps its
            // own location.
            plMode.Dock = DockStyle.None;
            if (this.plFlow.Width>plMode.Width && this.plFlow.Height > plMode.Height)
            {
                plMode.Location = new Point(this.plFlow.Width / 2 - plMode.Width / 2,
                this.plFlow.Height / 2 - plMode.Height / 2);
            }
            
            this.plFlow.Controls.Add(plMode);


            //订阅流程图点击事件
            foreach (var func in _dicCurFuncsList.Values) func.FuncType = "";
            // Only direct children of the diagram that are UCFunctionICO are looked at; icons
            // whose id is not in the dictionary get no Tag and no click handler.
            string funid = string.Empty;
            foreach (Control c in plMode.Controls)
            {
                if (c is UCFunctionICO)
                {
                    funid = (c as UCFunctionICO).FuncID.TryStr().Trim();
                    if (_dicCurFuncsList.ContainsKey(funid))
                    {//有权限的功能
                        // Marking a function "BROW" keeps it out of the "more functions" list
                        // below. The mark is cleared before each diagram is built.
                        _dicCurFuncsList[funid].FuncType = "BROW";
                        // The Tag carries the FuncMode that Func_Click reads back; it is the same
                        // instance held in the dictionary.
                        c.Tag = this.GetFuncMode((c as UCFunctionICO).FuncID.TryStr());
                        (c as UCFunctionICO).FuncName = _dicCurFuncsList[funid].FuncName.TryStr().Trim();
                        // Each new diagram has new icon instances, so every handler is attached
                        // once; the old diagram and its handlers were disposed above.
                        c.Click += new EventHandler(Func_Click);
                    }
                }
            }

            //将当前模块下的功能右侧列举
            List<FuncMode> listShow = new List<FuncMode>();
            List<FuncMode> listShow1 = new List<FuncMode>();
            // The side list takes functions of the current module that the diagram did not show,
            // leaving out B206, which is shown through the alert panel instead.
            foreach (string key in _dicCurFuncsList.Keys)
            {
                if (_dicCurFuncsList[key].SuperFunc != _curModel) continue;//不是当前模块
                if (_dicCurFuncsList[key].FuncType == "BROW") continue;//内容已经显示过
                if (_dicCurFuncsList[key].FuncId == "B206") continue;//预警信息
                listShow.Add(_dicCurFuncsList[key]);
            }

            // Shown functions go to the "more functions" panel, whose ClientClick is also routed
            // to Func_Click.
            this.ucFunc.SetOtherFunc(listShow);

            // GetFuncMode returns null here when the user has no B206 entry.
            this.ucAlert.SetAlertFunc(_listAlert, this.GetFuncMode("B206"));
        
        }

        /// <summary>
        /// Entry point for icon clicks reaching the base form: the sender is read as a
        /// UCFunctionICO, SpecFunc gets the first chance, and only ids in the dictionary are
        /// opened.
        /// </summary>
        public override void CustomFunction(object sender)
        {
            UCFunctionICO ucFun = sender as UCFunctionICO;
            string funid = ucFun.FuncID.TryStr();

            //一些个性化功能  收银、补收银
            if (SpecFunc(funid))
            {
                return;
            }

            if (this._dicCurFuncsList.ContainsKey(funid))
            {
                this.OpenFunction(this._dicCurFuncsList[funid]);
            }
        }


        /// <summary>
        /// 打开功能窗体
        /// </summary>
        private void Func_Click(object sender, EventArgs e)
        {
            // Senders whose Tag is missing or not a FuncMode are ignored, which covers icons the
            // user has no entry for.
            Control func = (sender as Control);
            if (func.Tag == null)
            {
                return;
            }
            FuncMode funInfo = func.Tag as FuncMode;
            if (funInfo == null)
            {
                return;
            }

            if(SpecFunc(funInfo.FuncId))
            {
                return;
            }

            OpenFunction(funInfo);
        }

        //权限检查
        private bool OpenGrant(FuncMode funInfo)
        {
            // The grant string is read by position, each character "1" meaning granted: open,
            // edit, delete, print, setting, approve, change price, excel. For "10010000" only open
            // and print are set. At least eight characters are needed for the Substring calls.
            string grant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, funInfo.FuncId);

            funInfo.GrantOpen = grant.Substring(0, 1) == "1";
            funInfo.GrantEdit = grant.Substring(1, 1) == "1";
            funInfo.GrantDelete = grant.Substring(2, 1) == "1"; ;
            funInfo.GrantPrint = grant.Substring(3, 1) == "1";
            funInfo.GrantSetting = grant.Substring(4, 1) == "1";
            funInfo.GrantApprove = grant.Substring(5, 1) == "1";
            funInfo.GrantChangePrice = grant.Substring(6, 1) == "1";
            funInfo.GrantExcel = grant.Substring(7, 1) == "1";

            // The flags stay on the shared FuncMode even when opening is refused; the opened form
            // later receives that object through MenuModel.
            if (!funInfo.GrantOpen)
            {
                MsgBox.Show("用户[" + GOper.OperId + "]没有[" + funInfo.FuncName + "]打开权限！");
                return false;
            }

            return true;
        }


        //打开功能窗体
        private void OpenFunction(FuncMode funInfo)
        {
            // Steps run in order: null check, membership in the loaded list, grant check, reuse of
            // an open tab, then creation.
            if (funInfo == null)
            {
                return;
            }

            // Membership in _dicCurFuncsList stands for permission to see the function.
            if (!this._dicCurFuncsList.ContainsKey(funInfo.FuncId))
            {//没有权限
                return;
            }

            if (!OpenGrant(funInfo))
            {
                return;
            }

            

            //存在该标签则调用
            foreach (TabPage  tpp in this.tpMain.TabPages)
            {
                // A tab is reused when name and parameter both match; tabs with no FuncMode Tag,
                // such as the navigation and online tabs, never match.
                FuncMode fm = tpp.Tag as FuncMode;
                if (fm != null && funInfo.FuncName==fm.FuncName && funInfo.FuncParam == fm.FuncParam)
                {
                    this.tpMain.SelectedTab = tpp;
                    return;
                }
            }
            FrmBase frmDetail = null;
            Type typ = null;
            // Document functions build the class name from FrmSheetList plus the parameter with
            // "TransNo=" removed; FuncParam "TransNo=PI" gives
            // EVMETOR.FOOD.Client.Modules.FrmSheetListPI.
            if (funInfo.FuncFrm.ToUpper() == "FRMSHEET")
            {//操作单据

                typ = Type.GetType("EVMETOR.FOOD.Client.Modules.FrmSheetList" + funInfo.FuncParam.Replace("TransNo=", string.Empty));
            }
            else
            {
                typ = Type.GetType("EVMETOR.FOOD.Client.Modules." + funInfo.FuncFrm);
            }

            // The type must have a public parameterless constructor and derive from FrmBase for
            // this cast.
            frmDetail = (FrmBase)Activator.CreateInstance(typ);
            frmDetail.MenuModel = funInfo;
            //根据配置源来打开窗体
            if (funInfo.FuncFrm.ToUpper() == "FRMRPTS")
            {//报表查询
                // Report forms always open in a tab, whatever OpenType says, and also receive the
                // selected node.
                TabPage tpRpt = new TabPage();
                FrmRpts rptFrom = frmDetail as EVMETOR.FOOD.Client.Modules.FrmRpts;
                rptFrom.TopLevel = false;
                rptFrom.SelectNode = funInfo.SelectNode;
                rptFrom.Visible = true;
                rptFrom.Dock = DockStyle.Fill;
                tpRpt.Text = funInfo.FuncName;
                tpRpt.Tag = funInfo;
                tpRpt.Controls.Add(rptFrom);
                this.tpMain.TabPages.Add(tpRpt);
                this.tpMain.SelectedTab = tpRpt;
                return;
            }
            
            else
            {
                // OpenType "S" hosts the form in a new tab; TopLevel must be false before a Form
                // can be added as a child control.
                if (funInfo.OpenType == "S")
                {//打开
                    TabPage tp = new TabPage();
                    frmDetail.TopLevel = false;
                    frmDetail.Visible = true;
                    frmDetail.Dock = DockStyle.Fill;
                    tp.Text = funInfo.FuncName;
                    tp.Tag = funInfo;
                    tp.Controls.Add(frmDetail);
                    this.tpMain.TabPages.Add(tp);
                    this.tpMain.SelectedTab = tp;
                    return;
                }
                else
                {//弹出
                   
                    // The document viewer is hosted in a tab even when OpenType is not "S".
                    if (funInfo.FuncFrm.ToUpper() == "FRMSYSVIEWDOC")
                    {
                        TabPage tpRpt = new TabPage();
                        FrmSysViewDoc rptFrom = frmDetail as EVMETOR.FOOD.Client.Modules.FrmSysViewDoc;
                        rptFrom.TopLevel = false;
                        rptFrom.Visible = true;
                        rptFrom.Dock = DockStyle.Fill;
                        tpRpt.Text = funInfo.FuncName;
                        tpRpt.Tag = funInfo;
                        tpRpt.Controls.Add(rptFrom);
                        this.tpMain.TabPages.Add(tpRpt);
                        this.tpMain.SelectedTab = tpRpt;
                        return;
                    }
                    
                    // All other forms run modally and are disposed once the dialog closes.
                    frmDetail.ShowDialog();
                    frmDetail.Dispose();
                }
            }
        }

        //这部分个性化来实现 收银员收银、收银员补收银、手工POS收银
        /// <summary>
        /// 特殊功能处理
        /// </summary>
        /// <param name="funid"></param>
        /// <returns></returns>
        private bool SpecFunc(string funid)
        {
            // A true result means the id was handled here, refusals included, and callers stop;
            // false lets normal opening go ahead.
            if (funid == "4101")
            {
                // Only a cashier, or operator "1001", may open this function.
                if (!GOper.CashierFlag && GOper.OperId != "1001")
                {
                    MsgBox.Show("当前用户[" + GOper.OperId + "]不为收银员！");
                    return true;
                }
                // The grant check runs only when the id is in the loaded list; otherwise the
                // background window opens without it.
                FuncMode funInfo = GetFuncMode(funid);
                if (funInfo != null)
                {
                    if (!OpenGrant(funInfo))
                    {
                        return true;
                    }
                }


                //开启背景
                if (!FrmMain.ThisOpened)
                {
                    // A new background window is created only when FrmMain reports none open.
                    this._frmbackgroup = new Pos.FrmBackground(GOper.OperId);
                    this._frmbackgroup.Show();
                }
                else
                {
                    MsgBox.Show("POS销售已打开！");
                }

                return true;
            }
            else if (funid == "4113")
            {
                // Unlike 4101, this id does nothing at all when it is not in the loaded list.
                FuncMode funInfo = GetFuncMode(funid);
                if (funInfo == null)
                {
                    return true;
                }
                if (funInfo != null)
                {
                    if (!OpenGrant(funInfo))
                    {
                        return true;
                    }
                }


                // OpenGrant has just filled GrantEdit, and that flag is passed on to the
                // re-transfer.
                GInit.ReTransfer(funInfo.GrantEdit);//补传单据

                return true;
            }
            else if (funid == "9999")
            {
                // The system parameter defaults to "0"; either branch only shows a message, so
                // this id never opens a form.
                if (GCommonBll.GetSysParm("000", "part_approve_in_hq", "0") == "1")
                {
                    MsgBox.Show("请在总部的\"店间直调申请单\"中进行审批!");
                }
                else
                {
                    MsgBox.Show("分店不能使用该功能!");
                }
                return true;
            }
            else if (funid == "9998")//狗注册
            {
                // The registration dialog is also reachable from the pop-up menu.
                FrmSysDogReg frmreg = new FrmSysDogReg();
                frmreg.ShowDialog();
                return true;
            }
            else
                 if (GVar.TradeType == "4" && funid == "2102")
                 {
                     // Ids 2102, 2104, 6204, 6205, 6206, 6207, 6305 and 6403 are refused only when
                     // TradeType is "4"; with other trade types they fall through to false and
                     // open normally.
                     MsgBox.Show("加盟店不能使用采购收货功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "2104")
                 {

                     MsgBox.Show("加盟店不能使用采购退货功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "6204")
                 {
                     MsgBox.Show("加盟店不能使用卡挂失功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "6205")
                 {
                     MsgBox.Show("加盟店不能使用卡挂失后恢复功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "6206")
                 {

                     MsgBox.Show("加盟店不能使用退卡功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "6207")
                 {
                     MsgBox.Show("加盟店不能使用卡作废功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "6305")
                 {
                     MsgBox.Show("加盟店不能使用储值卡充值功能！");
                     return true;
                 }
            else if (GVar.TradeType == "4" && funid == "6403")
                 {
                     MsgBox.Show("加盟店不能使用储值卡项目充值功能！");
                     return true;
                 }
            else if(funid == "Z000")
                 {
                     // EnterWin8 has an empty body, so this id just returns true.
                     EnterWin8();
                     return true;
                 }
            // Every id not matched above is left to the caller.
            return false;
        }

        /// <summary>
        /// 进入登陆页面
        /// </summary>
        private void EnterWin8()
        {
        }


        //根据功能ID获得功能信息
        private FuncMode GetFuncMode(string funcId)
        {
            // Ids that TryStr turns into an empty string give null; otherwise the loaded list
            // decides.
            if (funcId.TryStr() == string.Empty)
            {
                return null;
            }


            if (_dicCurFuncsList.ContainsKey(funcId))
            {
                return _dicCurFuncsList[funcId];
            }

            return null;
        }



        /// <summary>
        /// 按键Esc
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape goes to the base class first; only when the base does not handle it does it
            // close the current tab or, on the navigation tab, ask whether to quit.
            if (keyData == Keys.Escape)
            {
                if (!base.ProcessCmdKey(ref msg, keyData))
                {//esc不是按键自动切换的情况下
                    TabPage cur = this.tpMain.SelectedTab;
                    //主页无法关闭
                    if (cur == this.tpMain.TabPages[0])
                    {
                        if (MsgBox.ShowYesNo("是否要退出" + AppInfo.AppName + "？") == DialogResult.Yes)
                        {
                            this.Close();
                        }
                        return true;
                    }
                    else
                    {
                        // The tab is removed only when its hosted form actually closed.
                        if (ReMoveTabpage(cur))
                        {
                            this.tpMain.TabPages.Remove(cur);
                            cur.Dispose();
                            return true;
                        }
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void tpMain_KeyDown(object sender, KeyEventArgs e)
        {
        }

        //双击关闭当前标签
        private void tpMain_DoubleClick(object sender, EventArgs e)
        {
            // Removes the selected tab without calling ReMoveTabpage; disposing the page also
            // disposes the hosted form. The navigation tab is never removed.
            TabPage cur = this.tpMain.SelectedTab;
            //主页无法关闭
            if (cur == this.tpMain.TabPages[0])
            {
                return;
            }
            this.tpMain.TabPages.Remove(cur);
            cur.Dispose();
        }
     

        /// <summary>
        /// The returned value reports whether the selected tab's form closed.
        /// </summary>
        private bool tpMain_ClosingTabPage(object sender, EventArgs e)
        {
           return ReMoveTabpage(this.tpMain.SelectedTab);
        }


        /// <summary>
        /// Null or empty pages return true; otherwise the first child is closed as FrmBase and true
        /// is returned only if it became invisible, so a form that cancels closing keeps its tab.
        /// </summary>
        private bool ReMoveTabpage(TabPage tabpage)
        {
            if (tabpage == null)
            {
                return true;
            }
            if (tabpage.Controls.Count > 0)
            {
                FrmBase cur = tabpage.Controls[0] as FrmBase;
                cur.Close();
                return !cur.Visible;
            }
            return true;
        }



        //刷新操作员及授权信息
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            // Runs every second from the timer, and once from the constructor.
            this.lbOperator.Text = "   " + GOper.OperName + ",欢迎进入" + GVar.BranchName + "!";
            string dn = string.Empty;
            // The licence user prefix appears only when a user number is set.
            if (LockInfo.UserNo != string.Empty)
            {
                dn = string.Format("授权用户 [{0}] ", LockInfo.UserNo);
            }
            // With no lock number a fixed eight-zero placeholder is shown.
            if (LockInfo.LockNo == string.Empty)
            {
                dn += string.Format("DN: {0}", "00000000");
            }
            else
            {
                dn += string.Format("DN: {0}", LockInfo.LockNo);
            }
            this.lbTime.Text = dn;

        }

        #endregion

        #region 背景

        /// <summary>
        /// Draws the top-row background: the centre image is tiled across, then the left image is
        /// drawn at the right edge. Width 1024 with a 100 px tile draws 10 tiles over 0–999. The
        /// caller owns the returned bitmap.
        /// </summary>
        private Image GetTileImg()
        {
            Bitmap bitMap = new Bitmap(tblTop.Width, tblTop.Height);
            Graphics bitG = Graphics.FromImage(bitMap);
            bitG.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            bitG.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Integer division drops a partial tile; the final image drawn at the right edge
            // covers that end of the row.
            int max = tblTop.Width / Resources.main_top_center.Width;

            for (int i = 0; i < max; i++)
            {
                bitG.DrawImage(Resources.main_top_center, i * Resources.main_top_center.Width, 0);
            }
            bitG.DrawImage(Resources.main_top_left, tblTop.Width - Resources.main_top_left.Width, 0);
            bitG.Dispose();

            return bitMap;

        }
        /// <summary>
        /// Recursively hooks MouseClick on the form and its descendants, skipping the menu, the
        /// status buttons and ButtonForPos children, so clicks elsewhere hide the menu. It runs
        /// once in the constructor, so controls added later are not hooked.
        /// </summary>
        private void SetControl(Control father)
        {
            if (father == this.ucMenu || father == this.ucWinStatus) return;

            father.MouseClick += new MouseEventHandler(c_MouseClick);

            if (father.Controls.Count > 0)
            {
                foreach (Control c in father.Controls)
                {
                    if (c is ButtonForPos)
                    {
                        continue;
                    }
                    else
                        SetControl(c);
                }
            }
        }

        private void c_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.ucMenu.Visible)
                this.ucMenu.Visible = false;
        }


        #endregion

        #region 右上角按钮
        /// <summary>
        /// The sender converts to one of the strings "close", "min" or "func"; any other value does
        /// nothing.
        /// </summary>
        private void ucWinStatus_StautsClick(object sender, EventArgs e)
        {
            string cur = sender.TryStr();
            if (cur == "close")
            {
                this.ucMenu.Visible = false;
                //询问退出系统
                if (MsgBox.ShowYesNo("是否要退出" + AppInfo.AppName + "？") == DialogResult.Yes)
                {
                    this.Close();
                    return;
                }
            }
            else if (cur == "min")
            {
                this.ucMenu.Visible = false;
                // SizeChanged sets the window back to maximized as soon as it is minimized.
                this.WindowState = FormWindowState.Minimized;
            }
            else if (cur == "func")
            {
                this.ucMenu.Visible = !this.ucMenu.Visible;
            }
        }

        /// <summary>
        /// The sender must be a ButtonForPos, and its caption picks the action; any other caption
        /// only hides the menu.
        /// </summary>
        private void ucMenu_Click(object sender, EventArgs e)
        {
            ButtonForPos cur = sender as ButtonForPos;
            if (cur == null) return;
            this.ucMenu.Visible = false;
            if (cur.MyText == "思迅在线")
            {
                OpenEvmetorOnline();
                return;
            }
            else if (cur.MyText == "最新产品")
            {
                // Opens the product web page through the shell's default handler.
                System.Diagnostics.Process.Start("http://www.vendor.example/product/index.aspx");
                return;
            }
            else if (cur.MyText == "系统注册")
            {
                FrmSysDogReg frmreg = new FrmSysDogReg();
                frmreg.ShowDialog();
                return;
            }
            else if (cur.MyText == "关于本系统")
            {
                FrmAbout frm = new FrmAbout();
                frm.ShowDialog();
                return;
            }
        }
        #endregion

        #region 公用方法
        //打开在线页面
        private void OpenEvmetorOnline()
        {
            //存在该标签则调用
            foreach (TabPage tpp in this.tpMain.TabPages)
            {
                // The online tab is found by its caption because its Tag is null.
                if (tpp.Text == "思迅在线")
                {
                    this.tpMain.SelectedTab = tpp;
                    return;
                }
            }
            //直接从table页
            TabPage tp = new TabPage();
            // The online page is hosted as a child form in a new tab, in the same way OpenFunction
            // hosts forms.
            FrmOnline ol = new FrmOnline("http://www.vendor.example/online/Index2.aspx");
            ol.TopLevel = false;
            ol.Visible = true;
            ol.Dock = DockStyle.Fill;
            tp.Text = "思迅在线";
            // A null Tag keeps this tab out of OpenFunction's FuncMode search.
            tp.Tag = null;
            tp.Controls.Add(ol);
            this.tpMain.TabPages.Add(tp);
            this.tpMain.SelectedTab = tp;
            return;
        }
        #endregion

    }
}
