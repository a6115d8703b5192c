/*
 * Handles the cashier form's runtime events: a background loop that uploads pending records and
 * downloads base item tables, timers that refresh data, reminders and the screen saver, keyboard
 * and on-screen button input, and the load and close sequences. On-screen PictureBox buttons
 * become synthetic key presses or bare function records and go through FrmMain_KeyDown or
 * CallKeyFunc, so touch and keyboard input share one dispatch path. TransferData loops until
 * NotStopBackTransferThread is cleared, and SendActivePackMethod loops with no exit condition;
 * FrmMain_FormClosing clears that flag and aborts both threads when they exist. FrmMain_Load
 * starts the micro-order timer and the heartbeat thread, and FrmMain_FormClosing refuses to close
 * while sale lines exist before it stops timers and threads and releases scale and display
 * devices.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.WcfService;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using ViceController;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Transfer;
using EVMETOR.FOOD.Device.Printer;

namespace EVMETOR.FOOD.Client.Pos
{
    using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
    /// <summary>
    /// 收银主界面类
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 传输数据方法
        /// <summary>
        /// 传送数据到中心，包括上传和下载数据，下载功能在传输子系统
        /// </summary>
        private void TransferData()
        {
            // Created once per thread run and reused for the WCF connection check on every pass of
            // the loop.
            ServiceManager serviceManager = new ServiceManager();
            // Read once as whole minutes, so a later change to GParam.AutoTransferTime only takes
            // effect when the thread restarts. Example: 5 gives 5 * 1000 * 60 = 300000 ms between
            // passes.
            int transferTime = Convert.ToInt32(GParam.AutoTransferTime);

            // Because of this first wait, nothing is uploaded or downloaded during the first
            // interval after the thread starts.
            Thread.Sleep(transferTime * 1000 * 60);//线程初始停留一个传输间隔，让系统启动
            while (NotStopBackTransferThread)
            {
                // Any one of four conditions skips the pass: no server connection, auto transfer
                // switched off, WCF disabled, or the WCF check failing; the thread then waits one
                // interval and tries again. CheckWcfConnect comes last, so it is only called when
                // the three flags all pass.
                if (!GConn.IsConnectServer || !GParam.IsAutoTransfer || !AppInfo.EnableWCF || !serviceManager.CheckWcfConnect())//是否连接数据库
                {
                    Thread.Sleep(transferTime * 1000 * 60);
                }
                else//连接数据库成功
                {
                    // _uploadBll decides which upload kinds are pending; each entry carries its
                    // own Result state, which UploadData reads while sending.
                    List<UploadParm> uploadParmList = _uploadBll.GetUpload();//获取上传参数
                    #region 数据上传该操作不会独立开启线程
                    foreach (UploadParm upload in uploadParmList)//循环发送上传数据
                    {
                        // A fresh ResultParam is set on every pass so the row count and index from
                        // an earlier pass do not carry over.
                        upload.Result = new ResultParam();
                        upload.Result.RowCount = _uploadBll.GetCount(upload);
                        // sheet_no is cleared before the rows so the first UploadData call for
                        // this kind starts without a sheet number.
                        upload.sheet_no = string.Empty;
                        // Rows are sent one per call, with CurIndex telling UploadData which row
                        // to send; with RowCount 3 the calls run with CurIndex 0, 1 and 2. A
                        // RowCount of zero or less sends nothing for this kind.
                        for (int i = 0; i < upload.Result.RowCount; i++)
                        {//记录一行数据，处理一行数据
                            // A failing row is swallowed so the remaining rows and upload kinds
                            // are still attempted; nothing records the failure here.
                            try
                            {
                                upload.Result.CurIndex = i;
                                _uploadBll.UploadData(upload);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    #endregion
                    #region 商品基础数据下载操作
                    // count and decCheckValue are passed by ref to every table download in this
                    // pass and are not reset between tables.
                    long count = 0;
                    decimal decCheckValue = 0;
                    int size = 0;
                    // Only the six table names in the switch below are fetched, compared in lower
                    // case; any other name in the list is skipped.
                    List<DownloadParm> listData = _downloadBll.GetDownloadParam();
                    foreach (var item in listData)
                    {
                        size++;
                        if (size > 100)
                        {
                            size = 95;
                        }
                        // The try wraps each table on its own, so an exception from one download
                        // is swallowed and the loop moves on to the next table.
                        try
                        {
                            switch (item.TableName.ToLower())
                            {
                                case "t_bd_item_cls":
                                    _downloadBll.DownLoadItemCls(GSale.StoreNo, GSale.PosId, false, ref count, ref decCheckValue);
                                    break;
                                case "t_bd_item_brand":
                                    _downloadBll.DownLoadItemBrand(GSale.StoreNo, GSale.PosId, false, ref count, ref decCheckValue);
                                    break;
                                case "t_bd_item_info":
                                    _downloadBll.DownLoadItemInfo(GSale.StoreNo, GSale.PosId, false, ref count, ref decCheckValue);
                                    break;
                                case "t_pc_branch_price":
                                    _downloadBll.DownLoadBranchPrice(GSale.StoreNo, GSale.PosId, false, ref count, ref decCheckValue);
                                    break;
                                case "t_rm_plan_master":
                                    _downloadBll.DownLoadPlanMaster(GSale.StoreNo, GSale.PosId, false, ref count, ref decCheckValue);
                                    break;
                                case "t_rm_plan_detail":
                                    _downloadBll.DownLoadPlanDetail(GSale.StoreNo, GSale.PosId, false, ref count, ref decCheckValue);
                                    break;
                                default:
                                    break;
                            }
                            size += 5;
                            if (size > 100)
                            {
                                size = 100;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    #endregion
                    // After a completed pass the thread waits a full interval again, so passes
                    // start at least one interval plus the transfer time apart.
                    Thread.Sleep(transferTime * 1000 * 60);
                }
            }
        }
        #endregion


        #region 热键操作及事件
        /// <summary>
        /// 处理键弹起的相关事件
        /// </summary>
        /// <param name="sender">发送事件对象</param>
        /// <param name="e">传输键盘的键值</param>

        private void FrmMain_KeyUp(object sender, KeyEventArgs e)
        {
            // FrmMain_KeyDown does nothing for these four navigation keys; refreshing here on key
            // release sends the row the grid has moved to.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next)
            {
                SendSellDataToVice();
            }
        }

        /// <summary>
        /// 数据交换定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _timerDown_Tick(object sender, EventArgs e)
        {
            // ok stays false when the server is not connected, so the label then reports failure
            // without attempting a download.
            bool ok = false;
            if (GConn.IsConnectServer)
            {
                ok = _frmTrans.DownLoad(false);//下载数据
            }
            // The label shows the local time of the attempt and its result, and stays visible
            // after the first tick.
            lblDown.Text = string.Format("{0} 基础信息更新{1}!", DateTime.Now.ToLongTimeString(), ok ? "成功" : "失败");
            lblDown.Visible = true;
        }

        /// <summary>
        /// 刷新助记码EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _timerRefreshdtZjm_Tick(object sender, EventArgs e)
        {
            // The refresh is skipped when offline or when dtZjm has not been loaded yet, so this
            // timer only replaces an existing table.
            if (GConn.IsConnectServer && dtZjm != null)
            {
                // The current table is kept in dt so that a reload returning null, or throwing,
                // puts the previous table back.
                System.Data.DataTable dt = dtZjm;
                try
                {
                    dtZjm = null;
                    // The last argument of GetItemAllData is true only when ExistSaleCls reports
                    // sale classes for this POS id; the other arguments are the same in both
                    // calls.
                    if (this._touchScreenBll.ExistSaleCls(GSale.PosId))
                    {
                        dtZjm = _touchScreenBll.GetItemAllData(GVar.BranchNo, GParam.ItemSort, GParam.ItemNoComponent, true);
                    }
                    else
                    {
                        dtZjm = _touchScreenBll.GetItemAllData(GVar.BranchNo, GParam.ItemSort, GParam.ItemNoComponent, false);
                    }
                    if (dtZjm == null)
                    {
                        dtZjm = dt;
                    }
                }
                catch (Exception)
                {
                    dtZjm = dt;
                }
            }
        }

        #endregion

        #region Mouse_Click_Function

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GvSaleFlow_CurrentCellChanged(object sender, EventArgs e)
        {
            // The as-cast yields null when there is no current row or it is not a t_rm_saleflow,
            // and then no price is shown.
            t_rm_saleflow drv = BindingSaleFlow.Current as t_rm_saleflow;
            if (drv != null)
            {
                _operBll.ShowPriceVIVA(drv);
            }
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GvSaleFlow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, so a header click does not resend sale data to
            // the secondary display, though the price display below still updates.
            if (e.RowIndex > -1)
            {
                SendSellDataToVice();
            }
            t_rm_saleflow drv = BindingSaleFlow.Current as t_rm_saleflow;
            if (drv != null)
            {
                _operBll.ShowPriceVIVA(drv);
            }
        }

        /// <summary>
        /// 注册所有控件点击时的事件
        /// </summary>
        /// <param name="father"></param>
        private void SetControl(Control father)
        {
            // Every control in the tree gets c_MouseClick, so a click anywhere runs ResetData;
            // ButtonForPos controls, and everything inside them, are not wired. Running this twice
            // on the same tree adds the handler twice.
            father.MouseClick += new MouseEventHandler(c_MouseClick);
            if (father.Controls.Count > 0)
            {
                foreach (Control c in father.Controls)
                {
                    if (c is ButtonForPos)
                    {
                        continue;
                    }
                    SetControl(c);
                }
            }
        }

        /// <summary>
        /// 控件点击时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void c_MouseClick(object sender, MouseEventArgs e)
        {
            ResetData();
        }

        /// <summary>
        /// 按键处理事件
        /// </summary>
        /// <param name="sender">发送事件对象</param>
        /// <param name="e">传输键盘的键值</param>
        protected void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // keyZjm is the function bound to the id "zjm"; a visible mnemonic-entry window is
            // closed by any key other than that function's key.
            t_rm_function keyZjm = GetKeyFunc("zjm");
            //--助记码输入时取消操作
            if (frmAbcKey != null && frmAbcKey.Visible && keyZjm != null && keyZjm.pos_key != SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode))
            {
                // With GParam.IsZjmPLU set, Enter leaves the mnemonic window open so it can
                // confirm a choice; without it, every key except the zjm key closes the window.
                if (GParam.IsZjmPLU)
                {
                    if (e.KeyCode != Keys.Return)
                    {
                        frmAbcKey.Visible = false;
                        ShowMessage("取消助记码操作！");
                    }
                }
                else
                {
                    frmAbcKey.Visible = false;
                    ShowMessage("取消助记码操作！");
                }
            }
            try
            {
                // ResetData runs before every key is handled, the same call that SetControl wires
                // to mouse clicks.
                ResetData();


                // Fixed keys are matched by Keys value first; only keys not listed here fall to
                // default and are looked up in the configurable GParam.FunKeys table.
                switch (e.KeyCode)
                {
                    case Keys.Home://最小化窗口

                        this.WindowState = FormWindowState.Minimized;
                        break;
                    case Keys.Escape:
                        // Escape exits only in the idle state and only when ExitCheckHungBill
                        // allows it; the shared weighing values in GWeight are cleared first so no
                        // item or weight is left over. Close raises FormClosing, where the exit
                        // can still be cancelled.
                        if (_posState == PosOpState.None)
                        {
                            if (_operBll.ExitCheckHungBill())
                            {
                                EVMETOR.FOOD.Client.Pos.Commen.GWeight.CurItemNoWeight = 0;
                                EVMETOR.FOOD.Client.Pos.Commen.GWeight.CurItemNo = "";
                                EVMETOR.FOOD.Client.Pos.Commen.GWeight.AccumulativeWeight = 0;
                                EVMETOR.FOOD.Client.Pos.Commen.GWeight.CurPCTareWeight = 0;
                                EVMETOR.FOOD.Client.Pos.Commen.GWeight.CurPCWeight = 0;
                                this.Close();
                            }
                        }
                        break;
                    case Keys.F1:
                        FrmHelpInfo frm = new FrmHelpInfo();
                        frm.ShowDialog();
                        break;
                    case Keys.F2://复制上条销售记录
                        if (_posState == PosOpState.None)
                        {
                            // F2 repeats the last sale line by loading its item_no into _inputText
                            // and running the PLU function, as if the cashier had typed the code.
                            if (_bindingSaleFlow.Count <= 0)
                            {
                                ShowMessage("当前销售列表无数据！不能复制！");
                                return;
                            }
                            // When PaiedByWx is set, a last line carrying a micro-order sheet
                            // number (wxddSheetNo) is not copied.
                            if (PaiedByWx)//如果微信支付
                            {
                                t_rm_saleflow t = _bindingSaleFlow[_bindingSaleFlow.Count - 1] as t_rm_saleflow;
                                if (!string.IsNullOrEmpty(t.wxddSheetNo))//如果有微订单
                                {
                                    ShowMessage("微订单已付款！不能复制！");
                                    return;
                                }
                            }
                            _inputText = (_bindingSaleFlow[_bindingSaleFlow.Count - 1] as t_rm_saleflow).item_no;
                            _operBll.FunKeyPLU(false);
                            SendSellDataToViceOrEndSell();

                        }
                        break;
                    case Keys.F3://暂停、恢复打印机操作
                        _operBll.FunForStopPrint();
                        break;
                    case Keys.F4://会员查询
                        _operBll.QureyForVip();
                        break;
                    case Keys.F5://商品查询
                        _operBll.QureyForItem();
                        break;
                    case Keys.F6://小票查询
                        _operBll.QureyForBill();
                        break;
                    case Keys.F7://本店库存查询
                        // F7 to F11 each call CheckDbConnect before their database-backed
                        // function; F1 to F6 do not.
                        CheckDbConnect();
                        _operBll.QureyForStock(true);
                        break;
                    case Keys.F8://全店库存查询
                        CheckDbConnect();
                        _operBll.QureyForStock(false);
                        break;
                    case Keys.F9:
                        CheckDbConnect();
                        _operBll.FunForOperPwd();
                        break;
                    case Keys.F10:
                        CheckDbConnect();
                        _operBll.FunForSysSetup();
                        break;
                    case Keys.F11:
                        CheckDbConnect();
                        // The system time is set before the account function runs.
                        SetSysTime();
                        _operBll.FunForAccount();
                        break;
                    case Keys.F12:
                        // _frmScreen stops a second screen form opening, here or from
                        // _timerIdle_Tick; ShowDialog returns only when it closes, then _intIdle
                        // restarts from zero.
                        if (_frmScreen == null)
                        {
                            _frmScreen = new FrmScreen(GSale.CashierNo);
                            _frmScreen.ShowDialog(this);
                            _intIdle = 0;
                            _frmScreen = null;
                        }
                        break;
                    case Keys.Back:
                        // Backspace removes the last typed character and does nothing on empty
                        // input; the message appears only once the input has become empty,
                        // reporting 0 characters.
                        if (_inputText.Length >= 1)
                        {
                            _inputText = _inputText.Substring(0, _inputText.Length - 1);
                            SetCursorText();
                            if (_inputText.Length == 0)
                            {
                                this.ShowMessage(string.Format("已键入{0}字符.", _inputText.Length.ToString()));
                            }
                        }
                        break;
                    case Keys.Enter://回车键
                        if (_posState == PosOpState.None)
                        {
                            // Enter is run as the plu function so typed input is looked up as an
                            // item; the record is built here, so no GParam.FunKeys entry for Enter
                            // is consulted.
                            t_rm_function func = new t_rm_function() { pos_key = "Enter", func_id = "plu" };
                            CallKeyFunc(func);
                            //助记查询后按下回车结束之后
                            if (GParam.IsZjmPLU && _itemOrKeyFlag && frmAbcKey != null && !frmAbcKey.Focused)
                            {
                                // After a mnemonic lookup in item mode, focus returns to the
                                // mnemonic window and its text is cleared for the next search.
                                frmAbcKey.Focus();
                                frmAbcKey.Clear();
                            }
                        }
                        break;
                    // PageUp, PageDown and the arrow keys are left to the focused control;
                    // FrmMain_KeyUp handles the display refresh for four of them.
                    case Keys.PageUp:
                        break;
                    case Keys.PageDown:
                        break;
                    case Keys.Left:
                        break;
                    case Keys.Up:
                        break;
                    case Keys.Right:
                        break;
                    case Keys.Down:
                        break;
                    default:
                        // ParseKeyCode builds the key name, with Shift taken into account, that
                        // serves as the key of FunKeys and is compared with pos_key for the zjm
                        // function.
                        string funcKey = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
                        if (GParam.FunKeys.ContainsKey(funcKey))
                        {
                            ShowMessage("按下了按键[" + funcKey + "]");
                            if (funcKey.Equals("."))
                            {
                                ShowMessage("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                            }
                            // A function key mapped to "." is not run; the press ends here and
                            // nothing is added to the input.
                            if (funcKey.Equals("."))
                            {
                                ShowMessage("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                                return;
                            }
                            // In item-cancel mode the num, plu, zbm and bul functions pass
                            // through; any other function key pressed with empty input leaves the
                            // mode and clears input instead of running. With input typed, the
                            // function runs normally.
                            if (this._isItemCancel)
                            {
                                #region 处理商品取消状态
                                switch (GParam.FunKeys[funcKey].func_id.ToLower())
                                {
                                    case "num":
                                    case "plu":
                                    case "zbm":
                                    case "bul":
                                        break;
                                    default:
                                        if (this._inputText == string.Empty)
                                        {
                                            _isItemCancel = false;
                                            ShowMessage("退出商品取消状态");
                                            ClearInput();
                                            return;
                                        }
                                        break;
                                }
                                #endregion
                            }
                            // The configured function record for this key name is dispatched
                            // through the same CallKeyFunc used for Enter and the on-screen
                            // buttons.
                            CallKeyFunc(GParam.FunKeys[funcKey]);
                        }
                        else
                        {
                            // An unmapped one-character key name is taken as typed input; with
                            // input "12" a key name of "5" gives "125" and reports 3 characters.
                            // Longer unmapped names are reported as undefined, and an empty name
                            // is ignored.
                            if (funcKey.Length == 1)
                            {
                                this._inputText += funcKey;
                                SetCursorText();
                                this.ShowMessage(string.Format("已键入{0}字符.", _inputText.Length.ToString()));
                            }
                            else if (funcKey != string.Empty)
                            {
                                ShowMessage(string.Format("功能键[{0}]未定义！", funcKey));
                            }
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                // Any exception from the dispatch above is handed to GError as an application
                // exception instead of escaping the event.
                GError.ThrowException(ExceptionType.AppException, exp);
            }
        }

        /// <summary>
        /// 按键调用
        /// </summary>
        /// <param name="sender">事件发送的对象</param>
        /// <param name="e">事件传送的参数</param>
        public void CallKeyDown(object sender, KeyEventArgs e)
        {
            // Lets other code feed key presses into the same dispatch that keyboard input uses.
            FrmMain_KeyDown(sender, e);
        }

        /// <summary>
        /// POS机退出操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while any sale line is in the list, whatever started the close;
            // otherwise the user must confirm.
            if (_bindingSaleFlow.Count > 0)
            {
                ShowMessage("只能在正常销售状态下且无商品销售时，才退出收银状态！");
                e.Cancel = true;
                return;
            }
            if (MsgBox.ShowYesNo("您确定要退出前台收银系统吗？") == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            //关闭高亮字体显示
            if (GParam.DefaultScalesType == PCScalesTypeEnum.宜美特)
            {
                string runInfo = string.Empty;
                ACS_L.GetDataInfo("18", ref runInfo);
            }
            // Shutdown starts by clearing the WCF address and the transfer flag, then aborts the
            // transfer thread if it is still running.
            AppInfo.WcfAddress = string.Empty;
            // Clearing this flag ends the TransferData loop at its next check.
            this.NotStopBackTransferThread = false;
            if (_transferThread != null && _transferThread.IsAlive)
            {
                _transferThread.Abort();
            }
            if (_timerDown != null)
            {
                _timerDown.Enabled = false;
            }
            if (_timerRefreshdtZjm != null)
            {
                _timerRefreshdtZjm.Enabled = false;
            }
            // For a PC_LM balance the price display is cleared with null, and exceptions from
            // aborting _thread or closing _father are ignored so shutdown continues.
            if (BalanceFatory.Balance == BalanceType.PC_LM)
            {
                _operBll.ShowPriceVIVA(null);
                if (_thread != null)
                {
                    try
                    {
                        _thread.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
                if (_father != null)
                {
                    try
                    {
                        _father.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // For these three scale types _isExit is set only when a balance is configured.
            if (GParam.DefaultScalesType == PCScalesTypeEnum.KzMemberPay ||
                GParam.DefaultScalesType == PCScalesTypeEnum.Sunoom ||
                GParam.DefaultScalesType == PCScalesTypeEnum.kangFu)
            {
                if (BalanceFatory.Balance != BalanceType.BalanceNULL)
                {
                    _isExit = true;
                }
            }
            if (BalanceFatory.Balance == BalanceType.PC_APIOS)
            {
                ps1x.Close();
            }
            ThisOpened = false;
            if (frmAbcKey != null)
            {
                frmAbcKey.Visible = false;
                frmAbcKey.Close();
            }
            // The idle count is reset and the idle, refresh and micro-order timers are stopped
            // before the remaining threads and devices are released.
            _intIdle = 0;
            _timerIdle.Enabled = false;
            timerIsmart.Enabled = false;
            wddNumRefreshTimer.Enabled = false;
            if (_sendActivePackThread != null)
            {
                try
                {
                    _sendActivePackThread.Abort();
                }
                catch (Exception)
                {
                }
            }
            ViceManager.GetViceManager().Close();
            if (GParam.DefaultScalesType.Equals(PCScalesTypeEnum.锦江地称))
            {
                string strMsg = string.Empty;
                // Any result other than 240 from the close command is logged with the message the
                // call filled in; the close continues either way.
                if (DIBALCS1100N.SendMessage(DIBALCS1100N.CloseDevices, ref strMsg) != 240)
                {
                    GLog.WriteErrorLog(strMsg);
                }
            }
            if (BalanceFatory.Balance == BalanceType.PC_LM)
            {
                try
                {
                    if (_thread != null)
                    {
                        _thread.Abort();
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (_father != null)
                    {
                        _father.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
            // The scale API is closed only when GParam.IsUseScaleAPI is set.
            if (GParam.IsUseScaleAPI)
            {
                GDevice.EvmetorBalanceFactory.PCScaleClose();
            }
            // For TradeType "5" with a server connection, the operator's cashier status is updated
            // to false; an offline close skips this update.
            if (GVar.TradeType == "5")
            {
                SYSOperatorBll sbll = new SYSOperatorBll();
                if (GConn.IsConnectServer)
                {
                    sbll.UpdateCashierStatus(GOper.OperId, false);
                }
            }

            // Only reached when neither check at the top cancelled the close.
            GLog.WriteLocalOperLog(string.Format("{0}退出POS", GSale.CashierNo));
        }

        /// <summary>
        /// 窗体被激活时显示助记码窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FrmMain_Activated(object sender, EventArgs e)
        {
            // Only on the first activation, and only in item mode with DefaultZjm set, the
            // mnemonic window is opened by simulating a click on a button tagged for it;
            // _isFirstZjm is then cleared on every path so later activations do nothing.
            if (this._itemOrKeyFlag && GParam.DefaultZjm && _isFirstZjm)
            {//商品模式并且助记码
                ButtonForPos button = new ButtonForPos();
                button.Tag = "助记码";
                ListFunc_Click(button, new EventArgs());
            }
            _isFirstZjm = false;
        }

        /// <summary>
        /// 非激活处理原有界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FrmMain_Deactivate(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender">事件发送的对象</param>
        /// <param name="e">事件传送的参数</param>
        protected void FrmMain_Load(object sender, EventArgs e)
        {
            // The alert sound is loaded asynchronously with a 20-second timeout only when the file
            // exists in the start-up folder; errors are ignored so form load continues.
            if (System.IO.File.Exists(Application.StartupPath + "\\Alert.wav"))
            {
                try
                {
                    wddNumSoundPlayer.SoundLocation = Application.StartupPath + "\\Alert.wav";
                    wddNumSoundPlayer.LoadTimeout = 20000;
                    wddNumSoundPlayer.LoadAsync();
                }
                catch
                {
                }
            }
            _Time = DateTime.Now;
            // Text and Tag of this button switch together on GParam.DZSwapGdj.
            this.btnForDZ.MyText = GParam.DZSwapGdj ? "挂单" : "对账";
            this.btnForDZ.Tag = GParam.DZSwapGdj ? "挂单" : "收银对账";

            ResetRowSize();
            if (GParam.IsPosButtonShowQuick)
            {
                ResetFuncKey();
            }
            ResetOtherFunc();
            // 底部按键栏排好（窗体显示、最大化）后，其他功能列表的格子随按键的大小重排
            this.btnSaleForRet.SizeChanged += (s, ev) => ResetOtherFunc();
            //添加翻页按钮
            ResetSaleCursor();
            //添加触摸屏
            InitTouchScreen();
            //已支付微订单数量按钮位置
            btnWddNum.Location = new Point((btnSaleForWdd.Location.X + (btnSaleForWdd.Size.Width - btnWddNum.Size.Width) / 2), btnSaleForWdd.Location.Y + 1);
            //微订单取货提醒定时器初始化
            wddNumRefreshTimer = new System.Timers.Timer();
            // The interval is GParam.WddNumTimer minutes; 2 gives 120000 ms, and a value of 0 or
            // less makes the Interval setter throw. Elapsed runs on a thread-pool thread because
            // no SynchronizingObject is set.
            wddNumRefreshTimer.Enabled = true;
            wddNumRefreshTimer.Interval = GParam.WddNumTimer * 60000;
            wddNumRefreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(wddNumRefreshTimer_Elapsed);
            wddNumRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(wddNumRefreshTimer_Elapsed);
            WddBll wdd = new WddBll();
            // The micro-order count is shown once at load so the button is filled before the first
            // timer tick.
            displayWddNum(wdd);

            if (GParam.IsSendActivePack)
            {//发送心跳包
                // The heartbeat thread is a foreground thread with no exit condition;
                // FrmMain_FormClosing aborts it.
                _sendActivePackThread = new Thread(SendActivePackMethod);
                _sendActivePackThread.Start();
            }
            // 开始交易：取回掉电前未结算的商品行（流水号已由 GInit.CheckSysInfo 取得）
            ResetSaleState(true, false);
            //重启之后查找未支付完成的小票且数据库连接可用
            if (new LostSaveBll().IsExistPay())
            {
                // An unfinished payment found by LostSaveBll reopens the total function, and the
                // stored-value credit check below is then skipped.
                _operBll.FunKeyTot(true);
            }
            else//若非小票未保存，则查询数据库是否有储值卡授信，并还款
                if (GConn.IsConnectServer)
                {
                    try
                    {
                        //授权单号
                        string trace_no = GFunc.GetFlowNo();
                        Decimal pay_amount = 0;
                        string card_no = string.Empty;
                        VipBll bll = new VipBll();
                        // The current flow number is used as the trace number; IsExistStorPay
                        // fills in the amount and card number when a stored-value payment exists
                        // for it.
                        bool supply = bll.IsExistStorPay(trace_no, ref pay_amount, ref card_no);
                        if (supply)
                        {
                            // The amount is scaled by 10000 and encrypted as text; 12.5 becomes
                            // "125000.0" before encryption.
                            string pay = SIEncrypt.Encrypt((pay_amount * 10000).ToString());
                            bll.ReBackStorPay(trace_no, pay, card_no);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged and loading continues.
                        GLog.WriteErrorLog(ex.Message);
                    }
                }
            // isFirstLoad is cleared only after the steps above, and _dtBefore starts the reminder
            // span checked in _timerIdle_Tick.
            isFirstLoad = false;
            _dtBefore = DateTime.Now;
            GInit.CheckSysInfo();
        }

        #region 心跳包发送处理
        /// <summary>
        /// 发送心跳数据包
        /// </summary>
        private void SendActivePackMethod()
        {
            // The loop has no exit condition; it ends only when the thread is aborted on close.
            while (true)
            {
                if (GConn.IsConnectServer)
                {
                    try
                    {
                        // While the connection flag is set, DbConnect is called on every pass to
                        // keep the database link in use; failures are ignored and tried again next
                        // pass.
                        GConn.DbConnect();
                    }
                    catch (Exception)
                    {
                    }
                }
                int interval = 60000;//默认为60000毫秒
                // The interval is SendActivePackInterval minutes turned into milliseconds through
                // text; 1.5 gives "90000" and parses to 90000. A fractional result such as
                // "90000.6" fails to parse, TryParse then sets interval to 0, and the fallback
                // below waits 60000; zero or negative values fall back too.
                int.TryParse((GParam.SendActivePackInterval * 1000.0 * 60.0).ToString(), out interval);
                if (interval > 0)
                {
                    Thread.Sleep(interval);
                }
                else
                {
                    Thread.Sleep(60000);
                }
            }
        }
        #endregion

        /// <summary>
        /// 显示业务和系统状态定时函数
        /// </summary>
        /// <param name="sender">事件发送的对象</param>
        /// <param name="e">事件传送的参数</param>
        protected void _timerIdle_Tick(object sender, EventArgs e)
        {
            // Any non-blank input ends the tick at once, so the cursor blink, idle counting,
            // reminders, screen saver and clock all pause while the cashier types.
            if ((InputText ?? "").Trim().Length > 0)
            {//有输入时取消
                return;
            }
            // Each tick toggles the cursor label and counts one idle tick; _intIdle drives both
            // the screen-saver limit and the banner position.
            lbCursor.Visible = !lbCursor.Visible;
            _intIdle++;
            _intTimes++;

            _dtNow = DateTime.Now;
            // Messages are fetched at most once per GParam.AlertMsgSpan minutes, only when online
            // and when AutoRefresh is not "2"; fetch errors are only logged.
            if (!GParam.AutoRefresh.Equals("2") && _dtNow >= _dtBefore.AddMinutes(GParam.AlertMsgSpan) && GConn.IsConnectServer)
            {
                // _dtBefore is moved before the fetch, so a failed fetch still waits a full span
                // before the next try.
                _dtBefore = _dtNow;
                try
                {
                    GSale.IsMailMsg = this.Sysmsg.CheckNewMailMsg(GSale.BranchNo);
                    GSale.AlertMsgDic = this.Sysmsg.GetDayMsgData(GSale.BranchNo);
                }
                catch (Exception ex)
                {
                    GLog.WriteErrorLog(ex.Message);
                }
            }
            // The banner adds one tag for a mail notice and one per key of AlertMsgDic; mail plus
            // a key "A" gives the announcement tag followed by "[A]".
            if (GSale.IsMailMsg || (GSale.AlertMsgDic != null && GSale.AlertMsgDic.Count > 0))
            {
                string strMsg = "";
                if (GSale.IsMailMsg)
                {
                    strMsg += "[系统公告]";
                }
                if (GSale.AlertMsgDic != null)
                {
                    foreach (KeyValuePair<string, int> kvp in GSale.AlertMsgDic)
                    {
                        strMsg = strMsg + "[" + kvp.Key + "]";
                    }
                }
                lblMsg.Text = string.Format("您有新的{0}信息，请注意查收！", strMsg);
                lblMsg.Visible = true;
                // The banner steps across plTop in 20 positions: with _intIdle 27, 27 % 20 = 7
                // places it at 7/20 of the width. It is red on ticks where _intIdle is a multiple
                // of 3 and black on the others.
                int mul;
                int.TryParse((_intIdle % 20).ToString(), out mul);
                lblMsg.Location = new Point(mul * this.plTop.Width / 20, lblMsg.Location.Y);
                int.TryParse((_intIdle % 3).ToString(), out mul);
                if (mul == 0)
                {
                    lblMsg.ForeColor = Color.Red;
                }
                else
                {
                    lblMsg.ForeColor = Color.Black;
                }
            }
            else
            {
                lblMsg.Visible = false;
            }
            // ScreenTime 0 disables the screen saver; otherwise it opens once _intIdle exceeds
            // ScreenTime ticks, except during a sale, where the count just restarts.
            if ((GParam.ScreenTime != 0) && (GParam.ScreenTime < _intIdle))
            {
                //销售中或支付中
                if (_posState == PosOpState.IsSale)
                {
                    _intIdle = 0;
                }
                else if (_frmScreen == null)
                {
                    _frmScreen = new FrmScreen(GSale.CashierNo);
                    _frmScreen.ShowDialog(this);
                    _intIdle = 0;
                    _frmScreen = null;
                }
            }
            lbMTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion

        #region 业务处理

        /// <summary>
        /// Pos业务界面点击时产生超时中断处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picSaleFunc_Click(object sender, EventArgs e)
        {
            // _isVisableBefore records whether the mnemonic window was showing before this click
            // hides it.
            if (frmAbcKey != null)
            {
                _isVisableBefore = frmAbcKey.Visible;
            }
            //--助记码输入框显示情况下的取消操作
            if (frmAbcKey != null && frmAbcKey.Visible)
            {
                frmAbcKey.Visible = false;
                ShowMessage("取消助记码操作！");
            }
            // The panel's visibility is read before ResetData and before the panel is hidden
            // below, so the "other" tag toggles from the state the user saw.
            var otherFun = this.plOtherFuncEx.Visible;
            ResetData();
            PictureBox p = sender as PictureBox;
            if (p == null)
            {
                return;
            }
            // A missing or blank tag ends the handler after the reset, so untagged pictures only
            // reset.
            string tag = SIString.TryStr(p.Tag).Trim();
            if (tag == string.Empty)
            {
                return;
            }
            t_rm_function saleFunc = null;
            // Every tag except "other", unknown tags included, hides the other-functions panel.
            if (tag.ToLower() != "other")
            {
                this.plOtherFuncEx.Visible = false;
            }
            switch (tag.ToLower())
            {
                // Digit, dot, div, enter, backspace and exit tags are replayed as key presses
                // through FrmMain_KeyDown, so they follow the keyboard rules; "00" sends NumPad0
                // twice, and div sends Subtract.
                case "00":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad0));
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "0":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Decimal));
                    break;
                case "div":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Subtract));
                    break;
                case "enter":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Return));
                    break;
                case "backspace":
                    this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Back));
                    break;
                case "reset":
                    // reset clears typed input directly, without passing through the key handler.
                    this._inputText = string.Empty;
                    this.SetCursorText();
                    this.ShowMessage("取消输入！");
                    break;
                case "exit":
                    FrmMain_KeyDown(this, new KeyEventArgs(Keys.Escape));
                    break;
                case "tot":
                    // Function tags build a t_rm_function with only func_id set, leaving pos_key
                    // empty, and run it through CallKeyFunc after the switch.
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "tot";
                    break;
                case "num":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "num";
                    break;
                case "dct":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "dct";
                    break;
                case "prc":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "prc";
                    break;
                case "giv":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "giv";
                    break;
                case "can":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "can";
                    break;
                case "swe":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "swe";
                    break;
                case "ret":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "ret";
                    break;
                case "vip":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "vip";
                    break;
                case "dou":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "dou";
                    break;
                case "cus":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "cus";
                    break;
                case "other":
                    this.plOtherFuncEx.Visible = !otherFun;
                    break;
                case "key":
                    // key and itemchange set _itemOrKeyFlag, which FrmMain_Activated and the Enter
                    // handling read to tell item-selection mode from keyboard mode.
                    this._itemOrKeyFlag = false;
                    ChangeKeyBoard();
                    break;
                case "itemchange":
                    this._itemOrKeyFlag = true;
                    ChangeItemSelect();
                    break;
                case "wdd":
                    saleFunc = new t_rm_function();
                    saleFunc.func_id = "wdd";
                    break;
                default:
                    break;
            }
            // Only the function-tag cases leave saleFunc set; every other tag has already done its
            // work inside the switch.
            if (saleFunc != null)
            {
                CallKeyFunc(saleFunc);
            }
        }

        #endregion
    }
}
