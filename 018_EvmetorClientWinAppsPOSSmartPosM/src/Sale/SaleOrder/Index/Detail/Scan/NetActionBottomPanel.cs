/*
 * Drives the bottom action bar for the selected online takeaway order. It decides which of its ten
 * buttons are shown and enabled from three inputs: the selected status tab, the order-list source
 * code and the order state. It then runs the action a user picks. Every button's MouseDown goes to
 * buttons_click, which dispatches on the control's Name, and SetEnabled renames btnDispatch
 * between btnDispatch and btnFinish so that one control serves two actions. Each action stamps the
 * logged-in operator on mainForm.Bean.OrderData and calls a proxy on a background task guarded by
 * a bool flag; when the call ends the flag is cleared and m_loaddata_view, stored on load, is
 * invoked on the UI thread to reload the list. Rejecting a WEIWAIMAI order first runs FullRefund,
 * which reverses the server copy of the order, refunds each payment and posts the return before
 * the platform is told.
 */
using Microsoft.Common;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan
{
    /// <summary>
    /// 外卖订单操作面板
    /// </summary>
    public class NetActionBottomPanel : UserControl
    {
        /// <summary>
        /// 主界面
        /// </summary>
        FrmMain mainForm;

        /// <summary>
        /// 主界面右侧明细界面
        /// </summary>
        DefaultView view;

        /// <summary>
        /// 外卖订单详情界面
        /// </summary>
        NetDetail NetDetail;

        /// <summary>
        /// 全局单据服务
        /// </summary>
        SaleOrderProxy saleOrderProxy = new SaleOrderProxy();

        /// <summary>
        /// 通讯状态
        /// </summary>
        bool m_conn_receive = false;

        /// <summary>
        /// 退单通讯状态
        /// </summary>
        bool m_conn_reject = false;

        /// <summary>
        /// 派送通讯状态
        /// </summary>
        bool m_conn_dispatch = false;

        /// <summary>
        /// 拒绝退款通讯状态
        /// </summary>
        bool m_conn_rejectrefund = false;

        /// <summary>
        /// 同意退款通讯状态
        /// </summary>
        bool m_conn_argeerefund = false;

        /// <summary>
        /// 刷新界面
        /// </summary>
        Action m_loaddata_view = null;

        /// <summary>
        /// InitializeComponent runs before the three references are stored, and its Size assignment
        /// raises OnSizeChanged while view and mainForm are still null; the null checks in SetFace
        /// let that early call pass. Later calls to SetEnabled dereference view.orderList and
        /// mainForm.Bean without checks, so the arguments are expected to be non-null.
        /// </summary>
        public NetActionBottomPanel(FrmMain _mainForm, DefaultView _view, NetDetail _netDetail)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.NetDetail = _netDetail;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // SetEnabled runs before InitFace, so button state is settled for the current order
            // first. Until InitFace stores LoadData_View in m_loaddata_view, an action that
            // finishes would skip the list refresh.
            SetEnabled();
            InitFace();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Resizing splits the button widths again and, once mainForm is set, reapplies the
            // per-order visibility and enabled state through SetEnabled.
            SetFace();
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            // Without a current order nothing is dispatched. This also blocks the pickup reminder,
            // even though that action works on the checked rows of the list rather than on the
            // current order.
            if (mainForm == null || mainForm.Bean.OrderData == null)
                return;

            // Each click is logged with the control's Name and caption and the current order
            // number, before any busy check, so refused clicks are logged too.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]单据[{2}]:{3}", (sender as Control).Name, (sender as Control).Text, mainForm.Bean.OrderData.OrderNo, nameof(NetActionBottomPanel))
                , GLogEnum.DataLog);


            // The switch reads the control's Name rather than comparing fields. btnDispatch
            // therefore reaches Finish whenever SetEnabled has renamed it to btnFinish for a
            // CandaoMeituan order.
            switch ((sender as Control).Name)
            {
                case "btnReject"://拒单
                    Reject();
                    break;
                // Both cancel buttons reuse Reject with printing turned on, so a successful cancel
                // also sends an order-cancel kitchen print. The plain reject button does not
                // print.
                case "btnCancle"://取消订单
                case "btnCancelWm"://取消订单
                    Reject(true);
                    break;
                case "btnReceive"://接单
                    Receive();
                    break;
                case "btnDispatch"://立即配送
                    Dispatch();
                    break;
                case "btnRejectRefund"://拒绝退款
                    RejectRefund();
                    break;
                case "btnArgeeRefund"://同意退款
                    ArgeeRefund();
                    break;
                case "btnFinish"://完成
                    Finish();
                    break;
                case "btnTakeOrder"://取餐
                    TakeOrder();
                    break;
                case "btnTaleMsg"://取餐提醒
                    OrderMsgSend();
                    break;
            }

            // The actions return as soon as their task is queued, so focus goes back to the search
            // box at once, before the platform has answered.
            view.orderList.searchPanel.SetFocus();
        }

        public void SetFace()
        {
            //因为只有接应，字段配送两个按钮，所以如果是微外卖订单
            if (view?.orderList?.SourceCode != null && view.orderList.SourceCode != "WTA")
                btnReceive.Width = this.Width / 2 - 5;

            // Each of these buttons takes just under half the panel; with the designer width of
            // 530 that is 530 / 2 - 5 = 260 pixels. btnReceive is resized above only for non-WTA
            // sources, where it shares the row with btnReject; for WTA it is docked to fill the
            // row instead.
            btnRejectRefund.Width = btnArgeeRefund.Width = btnReject.Width = btnCancle.Width = btnDispatch.Width = this.Width / 2 - 5;

            // During InitializeComponent mainForm is still null, so only the layout is adjusted
            // there and order state is not touched.
            if (mainForm == null)
                return;
            SetEnabled();
        }

        /// <summary>
        /// 设置按钮的状态,即根据订单的状态显隐
        /// </summary>
        public void SetEnabled()
        {
            //先关掉所有的
            btnReject.Enabled = false;
            //1、WTA直接显示接单按钮
            //2、其他美团、饿了么平台订单则直接判断是否有可以操作的项目
            if (view.orderList.SourceCode == "WTA" && mainForm.Bean.OrderData != null)
            {
                // btnReceive is enabled here only for WTA sources with a current order, but it is
                // hidden again a few lines below; it appears only when a state branch makes it
                // visible.
                btnReceive.Enabled = true;
            } else
            {
                btnReceive.Enabled = false;
            }
            // Every control is reset to disabled and then hidden before the branches below run,
            // because the same panel is reused across orders and tabs. Each branch only turns on
            // what its case needs, so anything a branch leaves alone stays off.
            btnRejectRefund.Enabled = false;
            btnArgeeRefund.Enabled = false;
            btnCancle.Enabled = false;
            btnDispatch.Enabled = false;
            lblNote.Enabled = false;
            btnTakeOrder.Enabled = false;
            btnTaleMsg.Enabled = false;
            btnCancelWm.Enabled = false;

            btnReject.Visible = false;
            btnReceive.Visible = false;
            btnRejectRefund.Visible = false;
            btnArgeeRefund.Visible = false;
            btnCancle.Visible = false;
            btnDispatch.Visible = false;
            lblNote.Visible = false;
            btnTakeOrder.Visible = false;
            btnTaleMsg.Visible = false;
            btnCancelWm.Visible = false;

            SaleOrderData order = mainForm.Bean.OrderData;

            #region 根据状态显隐操作按钮

            // With no selected order, visibility follows only the selected status tab. The
            // enabling switch runs only when an order exists, so the buttons shown here stay
            // disabled, apart from the CandaoMeituan finish button set below.
            if (order == null)
            {
                switch (view.orderList.statusPanel.CurrentData.Name)
                {
                    case "all":
                        lblNote.Visible = true;
                        lblNote.Text = "没有单据";
                        break;
                    case "unReceive":
                        // WTA orders get no reject button in this state: btnReceive fills the row
                        // alone. Other sources show Reject docked left and Receive docked right.
                        if (view.orderList.SourceCode == "WTA")
                        {
                            btnReceive.Dock = DockStyle.Fill;
                            btnReject.Visible = false;
                            btnReceive.Visible = true;
                        }
                        else
                        {
                            btnReject.Visible = true;
                            btnReceive.Visible = true;
                            btnReceive.Dock = DockStyle.Right;
                        }
                        break;
                    case "confirmed":
                        btnCancle.Visible = true;
                        btnDispatch.Visible = true;
                        btnDispatch.Text = "立即配送";
                        // For CandaoMeituan in the confirmed tab, the dispatch button becomes a
                        // preparing-status caption and stays disabled.
                        if (view.orderList.SourceCode == "CandaoMeituan")
                        {
                            btnDispatch.Text = "备餐中";
                            //美团外卖堂食订单还未要求完成订单
                            btnDispatch.Enabled = false;
                        }
                        break;
                    case "Received":
                        btnCancle.Visible = true;
                        btnDispatch.Visible = true;
                        btnDispatch.Text = "立即配送";
                        // Resetting the Name matters because a previous CandaoMeituan order may
                        // have left this control named btnFinish. If it kept that Name,
                        // buttons_click would send a plain dispatch click to Finish.
                        btnDispatch.Name = "btnDispatch";
                        if (view.orderList.SourceCode == "CandaoMeituan")
                        {
                            btnDispatch.Text = "完成";
                            btnDispatch.Enabled = true;
                            // Renaming the control is what makes buttons_click call Finish for
                            // this source; only the caption and Name change, not the control.
                            btnDispatch.Name = "btnFinish";
                        }
                        break;
                    case "dispatching":
                        btnCancle.Visible = true;
                        btnDispatch.Visible = true;
                        btnDispatch.Text = "配送完成";
                        btnDispatch.Name = "btnDispatch";
                        if (view.orderList.SourceCode == "CandaoMeituan")
                        {
                            btnDispatch.Text = "完成";
                            btnDispatch.Enabled = true;
                            btnDispatch.Name = "btnFinish";
                        }
                        break;
                    case "refund":
                        btnRejectRefund.Visible = true;
                        btnArgeeRefund.Visible = true;
                        break;
                    case "cancel":
                        lblNote.Visible = true;
                        lblNote.Text = "已取消";
                        break;
                    case "finished":
                        lblNote.Visible = true;
                        lblNote.Text = "已结束";
                        break;
                    case "selfTake":
                        btnTakeOrder.Visible = true;
                        btnTaleMsg.Visible = true;
                        btnCancelWm.Visible = true;
                        break;
                }
            }
            else
            {
                //先把退菜放进去
                switch (view.orderList.statusPanel.CurrentData.Name)
                {
                    // The refund tab overrides the order's own state. Only the two refund buttons
                    // are shown and enabled, and the method returns before either state switch
                    // runs.
                    case "refund":
                        btnRejectRefund.Visible = true;
                        btnArgeeRefund.Visible = true;
                        btnRejectRefund.Enabled = true;
                        btnArgeeRefund.Enabled = true;
                        return;
                    default:
                        {
                            // For any other tab, this first pass over the order state decides only
                            // visibility. The second switch below decides enabled state, caption
                            // and Name.
                            switch ((OrderState)order.State)
                            {
                                case OrderState.Created:
                                    if (view.orderList.SourceCode == "WTA")
                                    {
                                        btnReceive.Dock = DockStyle.Fill;
                                        btnReject.Visible = false;
                                        btnReceive.Visible = true;
                                    }
                                    else
                                    {
                                        btnReject.Visible = true;
                                        btnReceive.Visible = true;
                                        btnReceive.Dock = DockStyle.Right;
                                    }
                                    break;
                                case OrderState.ConfrimOrder:
                                case OrderState.Paied:
                                case OrderState.Received:
                                case OrderState.TechnicianInstall:
                                    //自取订单
                                    if (view.orderList.statusPanel.CurrentData.Name == "selfTake" && view.orderList.SourceCode == "WTA")
                                    {
                                        btnTakeOrder.Visible = true;
                                        btnTaleMsg.Visible = true;
                                        btnCancelWm.Visible = true;
                                    }
                                    else
                                    {
                                        btnCancle.Visible = true;
                                        btnDispatch.Visible = true;
                                    }
                                    break;
                                case OrderState.Dispatched:
                                    btnCancle.Visible = true;
                                    btnDispatch.Visible = true;
                                    break;
                                case OrderState.Cancel:
                                case OrderState.DispatchingCancel:
                                case OrderState.RefuseOrder:
                                    // lblNote is made visible here; its text comes from the second
                                    // switch.
                                    lblNote.Visible = true;
                                    break;
                                case OrderState.Complete:
                                case OrderState.Refund:
                                    lblNote.Visible = true;
                                    break;
                            }
                        }
                        break;
                }

                // This second pass enables what the first pass showed and sets the dispatch
                // caption and Name. A control enabled here but not made visible above stays out of
                // sight; for example, btnTakeOrder is enabled in the non-selfTake branch while
                // still hidden.
                switch ((OrderState)order.State)
                {
                    case OrderState.Created:
                        {
                            // Same WTA split as the visibility pass: WTA keeps Reject disabled and
                            // lets Receive fill the row, while other sources enable both side by
                            // side.
                            if (view.orderList.SourceCode == "WTA")
                            {
                                btnReceive.Dock = DockStyle.Fill;
                                btnReject.Enabled = false;
                                btnReceive.Enabled = true;
                            }
                            else
                            {
                                btnReject.Enabled = true;
                                btnReceive.Enabled = true;
                                btnReceive.Dock = DockStyle.Right;
                            }
                        }
                        break;
                    case OrderState.ConfrimOrder:
                    case OrderState.Received:
                    case OrderState.TechnicianInstall:
                        //自取订单
                        if (view.orderList.statusPanel.CurrentData.Name == "selfTake" && view.orderList.SourceCode == "WTA")
                        {
                            btnTakeOrder.Enabled = true;
                            btnTaleMsg.Enabled = true;
                            btnCancelWm.Enabled = true;
                        }
                        else
                        {
                            btnCancle.Enabled = true;
                            btnDispatch.Enabled = true;
                            btnDispatch.Text = "立即配送";
                            btnDispatch.Name = "btnDispatch";
                            // For CandaoMeituan orders in these states, the dispatch button is
                            // relabelled as finish and renamed, so a click goes to Finish rather
                            // than Dispatch.
                            if (view.orderList.SourceCode == "CandaoMeituan")
                            {
                                btnDispatch.Text = "完成";
                                btnDispatch.Name = "btnFinish";
                            }
                            btnTakeOrder.Enabled = true;
                            btnCancelWm.Enabled = true;
                        }
                        break;
                    case OrderState.Dispatched:
                        btnCancle.Enabled = true;
                        btnDispatch.Enabled = true;
                        // In Dispatched the same button reads as delivery complete and still
                        // routes to Dispatch, unless the source is CandaoMeituan.
                        btnDispatch.Text = "配送完成";
                        btnDispatch.Name = "btnDispatch";
                        if (view.orderList.SourceCode == "CandaoMeituan")
                        {
                            btnDispatch.Text = "完成";
                            btnDispatch.Enabled = true;
                            btnDispatch.Name = "btnFinish";
                        }
                        break;
                    case OrderState.Cancel:
                    case OrderState.DispatchingCancel:
                        // lblNote only displays text: it stays disabled and has no MouseDown
                        // handler, so it never dispatches an action.
                        lblNote.Enabled = false;
                        lblNote.Text = "已取消";
                        break;
                    case OrderState.Complete:
                        lblNote.Enabled = false;
                        lblNote.Text = "已结束";
                        break;
                    case OrderState.Refund:
                        lblNote.Enabled = false;
                        lblNote.Text = "同意退款";
                        break;
                    case OrderState.RefuseOrder:
                        lblNote.Enabled = false;
                        lblNote.Text = "拒绝退款";
                        break;
                    // These states are listed without any action, so every control keeps the
                    // hidden, disabled state from the reset at the top.
                    case OrderState.RefundApply:
                    case OrderState.Dispatchpresidence:
                    case OrderState.Undelivered:
                    case OrderState.NonAssuredWithdraw:
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            // Storing the delegate here lets the background actions reload the list once the panel
            // has loaded. While it is null, they skip the refresh.
            m_loaddata_view = LoadData_View;
        }

        #region 外卖按钮操作
        /// <summary>
        /// 接单
        /// </summary>
        private void Receive()
        {
            #region 判断与远端交互是否结束
            // m_conn_receive is shared with TakeOrder, ScanTakeOrder, OrderMsgSend and Finish.
            // While any of these is talking to the platform, the others are refused with the wait
            // prompt.
            if (this.m_conn_receive == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            // The operator is written onto the live order before the copy is made, so the data
            // sent to the platform carries who accepted it.
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            // The flag is raised here on the UI thread as well as inside the task. A second click
            // that arrives before the task starts is therefore already refused.
            this.m_conn_receive = true;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_receive = true;
                try
                {
                    //先把数据处理一下
                    SaleOrderData orderDataCopy = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                    // Only an error message is shown; on success the refresh below is what shows
                    // the new state.
                    SQLResult<SaleOrderData> result = new TakeawayProxy().Receive(orderDataCopy);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                // The flag is cleared whether the call succeeded or threw, because the catch above
                // absorbs the exception. this.Invoke then runs the refresh on the UI thread and
                // blocks the task until it returns.
                this.m_conn_receive = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }

        /// <summary>
        /// 取餐
        /// </summary>
        private void TakeOrder()
        {
            #region 判断与远端交互是否结束
            if (this.m_conn_receive == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            // The flow matches Receive, with two differences: the order is passed to the proxy
            // without CopySaleOrderData, and the flag is raised only once the task is running.
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_receive = true;
                try
                {
                    SQLResult<string> result = new TakeawayProxy().TakeOrder(_saleOrderData);
                    // A non-empty Data string from the proxy is shown as the success message; an
                    // empty one shows nothing.
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                    else if (!string.IsNullOrEmpty(result.Data))
                    {
                        SysUIAssistor.ShowPromptWithOffset(result.Data);
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_receive = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }

        /// <summary>
        /// 扫码取餐
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public void ScanTakeOrder(SaleOrderData _saleOrderData)
        {
            #region 判断与远端交互是否结束
            if (this.m_conn_receive == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            // The order comes from the caller, not from mainForm, and is not checked for null. A
            // null argument therefore throws here, on the calling thread, before any task starts.
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_receive = true;
                try
                {
                    SQLResult<string> result = new TakeawayProxy().TakeOrder(_saleOrderData);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                    else if (!string.IsNullOrEmpty(result.Data))
                    {
                        SysUIAssistor.ShowPromptWithOffset(result.Data);
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_receive = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }

        /// <summary>
        /// 发短信
        /// </summary>
        private void OrderMsgSend()
        {
            //先拿到选中的订单，结果，多选，赋值出来
            List<SaleOrderData> checkdata = view.orderList.GetCheckList();
            // Works on every checked row of the order list rather than on the current order. A
            // null or empty selection stops with a prompt before any confirmation is shown.
            if (checkdata == null || checkdata.Count() == 0)
            {
                SysUIAssistor.ShowPrompt("请选择订单");
                return;
            }
            // The confirmation includes the count; for example, three checked rows ask about 3
            // orders. Any answer other than OK stops.
            var dialogResult = SysUIAssistor.ShowConfirmWithOffset("已选中" + checkdata.Count() + "条订单，确认发送短信提醒客户？");
            if (dialogResult != DialogResult.OK) return;
            #region 判断与远端交互是否结束
            // The busy check comes after the confirmation, so a user can confirm and still be
            // turned away while another call that uses the same flag is running.
            if (this.m_conn_receive == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            Task.Factory.StartNew(() =>
            {
                this.m_conn_receive = true;
                try
                {
                    SQLResult<string> result = new TakeawayProxy().OrderMsgSend(checkdata);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                    else if (!string.IsNullOrEmpty(result.Data))
                    {
                        SysUIAssistor.ShowPromptWithOffset(result.Data);
                    }

                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                // Unlike the other actions, this one clears the flag without refreshing the list.
                this.m_conn_receive = false;
            });
        }

        /// <summary>
        /// 拒单操作
        /// </summary>
        private void Reject(bool _print = false)
        {
            #region 判断与远端交互是否结束
            // m_conn_reject guards only reject and cancel, so these can run while a call guarded
            // by m_conn_receive is still in progress.
            if (this.m_conn_reject == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_reject = true;
                try
                {
                    //先把数据处理一下
                    SaleOrderData _orderData = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                    // A WEIWAIMAI order must be fully refunded first. If FullRefund returns false,
                    // the platform reject is never sent, and the flag is cleared and the list
                    // refreshed before leaving the task.
                    if (_orderData.FromType == OrderFromType.WEIWAIMAI)
                    {
                        //如果是微外卖（除WTA不知道，目前只做Wwm的数据）的订单，要走退货的流程呀
                        if (!FullRefund(_orderData))
                        {
                            this.m_conn_reject = false;
                            //刷新界面
                            if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
                            return;
                        }
                    }
                    // The same fixed cancel reason object is sent for every reject and cancel made
                    // from this panel.
                    SQLResult<SaleOrderData> result = new TakeawayProxy().Reject(_orderData, new MeituanCancelReason() { reasonCode = 2007, reason = "其他原因" });
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                    else
                    {
                        SysUIAssistor.ShowPromptWithOffset("成功取消订单");
                        // The kitchen cancel print is sent only after the platform accepted the
                        // cancel, and only when called from the cancel buttons.
                        if (_print)
                        {
                            new KitchenPrintProxy().KitPrint(_orderData, _orderData.ItemList, KitPrintType.OrderCancel);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_reject = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }

        /// <summary>
        /// 获取退菜单
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public SaleOrderData GetReturnData(SaleOrderData _data)
        {
            // Turns a sold order into its return in place and returns the same object. For each
            // top-level line with a positive quantity, the sold quantity is kept in ReturnAbleQty
            // and SaleQuantity is negated, so 3 becomes ReturnAbleQty 3 and SaleQuantity -3.
            // ReturnAbleQty is set on every line before the skip check, children and zero lines
            // included.
            foreach (SaleItemData _saleItem in _data.ItemList)
            {
                _saleItem.ReturnAbleQty = _saleItem.SaleQuantity;
                // Lines with an Owner are skipped here; the loop below reverses them through their
                // parent's ChildItems, so no line is flipped twice.
                if (_saleItem.ReturnAbleQty <= 0 || _saleItem.Owner != null)
                    continue;

                // A line with children is reversed together with all of its children in one step.
                if (_saleItem.ChildItems.Count > 0)//套餐
                {
                    _saleItem.SaleQuantity = 0 - _saleItem.ReturnAbleQty;
                    _saleItem.ActionType = SeleItemActionType.退菜;//1 退菜
                    _saleItem.ChildItems.ForEach(f =>
                    {
                        f.ActionType = SeleItemActionType.退菜;//1退菜
                        f.ReturnAbleQty = f.SaleQuantity;
                        // A child's whole sold quantity is reversed, like its parent's.
                        // For example, a child with 4 under a parent with 2 gets -4, while the
                        // parent itself is set to -2.
                        f.SaleQuantity = 0 - f.ReturnAbleQty;

                        #region 如果是实收的则需要把原价也反过来
                        // Amounts are flipped only when SaleRealAmount is positive. A child with
                        // SaleAmount 18 and SaleRealAmount 18 ends with SaleAmount -18, while one
                        // with SaleRealAmount 0 gets a negative quantity but keeps its positive
                        // amounts.
                        if (f.SaleRealAmount > 0)
                        {
                            f.OriginalAmount = -f.OriginalAmount;
                            f.SaleAmount = -f.SaleAmount;
                        }
                        #endregion
                    });

                    #region 如果是实收的则需要把原价也反过来

                    if (_saleItem.SaleRealAmount > 0)
                    {
                        _saleItem.OriginalAmount = -_saleItem.OriginalAmount;
                        _saleItem.SaleAmount = -_saleItem.SaleAmount;
                    }
                    #endregion
                }
                else
                {
                    // A line without children follows the same rule as a parent: its quantity is
                    // negated, and its amounts only when SaleRealAmount is positive.
                    _saleItem.SaleQuantity = 0 - _saleItem.ReturnAbleQty;
                    _saleItem.ActionType = SeleItemActionType.退菜;//1 退菜

                    #region 如果是实收的则需要把原价也反过来
                    if (_saleItem.SaleRealAmount > 0)
                    {
                        _saleItem.OriginalAmount = -_saleItem.OriginalAmount;
                        _saleItem.SaleAmount = -_saleItem.SaleAmount;
                    }
                    #endregion
                }
            }
            return _data;
        }

        /// <summary>
        /// WTA或微外卖的单据作整单退货
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public bool FullRefund(SaleOrderData _data)
        {
            // Steps: reload the order from the server, reverse its lines, convert it to return
            // data, refund each payment, post the return trade, then save locally and write logs.
            // Any blocking failure shows a prompt and returns false, which stops Reject before the
            // platform call.
            var wctProxy = new WctTakeAwayProxy();

            //先查出服务端的单据信息吧
            SQLResult<SaleOrderData> serverData = new SaleOrderService().SelectByNo(_data.OrderNo);
            // The order passed in is not used for the return; the server copy fetched by its order
            // number is. A failed lookup therefore ends the refund.
            if (!string.IsNullOrEmpty(serverData.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("获取信息失败，请检查网络");
                return false;
            }

            //正常操作流程，经网络校验后应从服务端重新拿数据
            _data = GetReturnData(serverData.Data);

            // Conversion errors and a null result both end the refund with a prompt, in the else
            // branches at the bottom.
            SQLResult<SaleOrderData> ConvertResult = wctProxy.ConvertToReturnData(_data);
            if (string.IsNullOrEmpty(ConvertResult.ErrMessage))
            {
                if (ConvertResult.Data != null)
                {
                    SaleOrderData returndata = ConvertResult.Data;

                    //移动支付
                    string[] mobilePay = new string[] { "ZFB", "WX", "SXP", "SXP_ALI", "SXP_WX" };

                    List<PayItemData> paylist = new List<PayItemData>();
                    var payModeProxy = new PayModeProxy();
                    var payModeQuery = new PayModeQuery();
                    // Local pay modes are loaded once, so each refunded pay item can be re-pointed
                    // at the matching local record by PayModeCode. FirstOrDefault leaves PayMode
                    // null when no local code matches.
                    SQLResult<List<PayModeData>> querypayResult = payModeProxy.Select(payModeQuery);
                    if (!string.IsNullOrEmpty(querypayResult.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt("退款失败", "查询本地支付方式时出现异常：" + querypayResult.ErrMessage);
                        return false;
                    }

                    bool isZjd = false;
                    bool isXjd = false;
                    //处理支付方式问题
                    foreach (PayItemData _payItem in returndata.PayList)
                    {
                        // Payment-action items are reversed directly, without contacting any
                        // channel. Their amounts are added to _data.SaleAmount; for example,
                        // payments of 20 and 15 add 35 and are stored as -20 and -15.
                        if (_payItem.PayAction == PayAction.Payment)
                        {
                            _data.SaleAmount += _payItem.PayAmount;
                            _payItem.PayAmount = -_payItem.PayAmount;
                            _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                            _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                            _payItem.PayMode = querypayResult.Data.FirstOrDefault(p => p.PayModeCode == _payItem.PayMode.PayModeCode);
                            paylist.Add(_payItem);
                        }
                        else
                        {
                            string _payModeCode = _payItem.PayMode.PayModeCode;
                            string payModeName = _payItem.PayMode.PayModeName;
                            // Only codes in mobilePay go through PaymentTool.MobileReturn to
                            // refund by the original channel. Any other code is simply recorded as
                            // a negative pay item.
                            if (!isZjd && !isXjd && mobilePay.Contains(_payItem.PayMode.PayModeCode))
                            {
                                GLog.Instance.WriteLog(string.Format("订单[{0}]移动退款", _data.OrderNo), GLogEnum.Pay);
                                SQLResult<MobilePayReturnResult> mobileResult = PaymentTool.MobileReturn(_payModeCode, _payItem, _payItem.PayAmount, this.FindForm());
                                if (!string.IsNullOrEmpty(mobileResult.ErrMessage))
                                {
                                    SysUIAssistor.ShowPrompt(payModeName + "退款失败", mobileResult.ErrMessage);
                                    return false;
                                }
                                // A cancelled channel refund asks the operator what to do: Yes
                                // records the refund as cash by switching the code to CAS, No runs
                                // FullRefund again, and Cancel aborts with false.
                                if (mobileResult.Data.DialogResult == DialogResult.Cancel)
                                {
                                    DialogResult retryResult = MessageBox.Show(this, "原路退回失败，是否线下处理 \r\n，是：退回现金 否：再试一次 取消：退出?", "退款提示", MessageBoxButtons.YesNoCancel);
                                    if (retryResult == DialogResult.Yes)
                                    {
                                        _payModeCode = "CAS";
                                    }
                                    else if (retryResult == DialogResult.No)
                                    {
                                        // The retry fetches the server order again by order
                                        // number, so the reversal already applied in this call is
                                        // not applied a second time.
                                        return FullRefund(_data);
                                    }
                                    else if (retryResult == DialogResult.Cancel)
                                    {
                                        return false;
                                    }
                                }
                            }
                            // Math.Abs makes the amount negative whatever its stored sign: 25 and
                            // -25 both become -25.
                            _payItem.PayAmount = -Math.Abs(_payItem.PayAmount);
                            _payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                            _payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                            // _payModeCode is either the item's own code or CAS after the cash
                            // fallback, so the local pay mode follows that choice.
                            _payItem.PayMode = querypayResult.Data.FirstOrDefault(p => p.PayModeCode == _payModeCode);
                            paylist.Add(_payItem);
                        }
                    }
                    // The rebuilt list replaces the converted PayList, now with negative amounts,
                    // the operator's tenant and branch, and the local pay modes.
                    returndata.PayList = paylist;

                    #region 生成退菜记录
                    List<ReturnItemData> _returnItemList = new List<ReturnItemData>();
                    // One return-log record is made for each line of the converted order, carrying
                    // its SalePrice and signed SaleQuantity. They start as NonUpload whatever the
                    // server outcome.
                    returndata.ItemList.ForEach(f =>
                    {
                        ReturnItemData returnItemData = new ReturnItemData();
                        returnItemData.BillNo = returndata.OrderNo;
                        returnItemData.TenantId = returndata.TenantId;
                        returnItemData.BranchId = returndata.BranchId;
                        returnItemData.ItemId = f.ItemId;
                        returnItemData.ItemName = f.ItemData.ItemName;
                        returnItemData.UnitName = f.UnitName;
                        returnItemData.Price = f.SalePrice;
                        returnItemData.Quantity = f.SaleQuantity;
                        returnItemData.OperDate = SysEnvironment.WorkTime;
                        returnItemData.Reason = returndata.ReturnReason;
                        returnItemData.IsPaid = "Y";
                        returnItemData.Flag = 1;
                        returnItemData.DataStatus = ReturnItemDataStatus.NonUpload;
                        _returnItemList.Add(returnItemData);
                    });
                    #endregion

                    SQLResult<bool> result = saleOrderProxy.RefundTrade(returndata);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        // An error saying the returnable quantity is exceeded counts as success:
                        // true lets Reject go on to the platform, and nothing is saved locally in
                        // that case.
                        if (result.ErrMessage.Contains("超出可退数量"))
                        {
                            return true;
                        }
                        // On any other failure, the return-log records are still stored locally as
                        // NonUpload before the error prompt, and false is returned.
                        foreach (ReturnItemData returnItemData in _returnItemList)
                        {
                            returnItemData.DataStatus = ReturnItemDataStatus.NonUpload;
                        }
                        new ReturnItemProxy().InsertList(_returnItemList);

                        SysUIAssistor.ShowPrompt("退菜失败", result.ErrMessage);
                        return false;
                    }
                    else
                    {
                        // Once the server accepts the return, the order is marked Processing and
                        // saved offline. Failures of this save and of the log insert are only
                        // logged, and true is still returned.
                        returndata.UploadStatus = UploadState.Processing;

                        //忽略结果
                        SQLResult<SaleOrderData> operResult = saleOrderProxy.SaveToOffline(returndata, false);

                        if (!string.IsNullOrEmpty(operResult.ErrMessage))
                        {
                            GLog.Instance.WriteLog(operResult.ErrMessage, GLogEnum.Error);
                        }

                        SQLResult<List<ReturnItemData>> returnLog = new ReturnItemProxy().InsertList(_returnItemList);
                        if (!string.IsNullOrEmpty(returnLog.ErrMessage))
                        {
                            GLog.Instance.WriteLog(returnLog.ErrMessage, GLogEnum.Error);
                        }

                        // Negating SaleAmount shows a negative return total as a positive figure;
                        // for example, -36.5 is written as 36.5 by the #.## pattern.
                        SpecialOperLogService.WriteSpecialOperLog(string.Format("微外卖单号：{0}，进行了退款，金额：{1}元", returndata?.OrderNo, (-returndata.SaleAmount).ToString("#.##")),
                            returndata?.OrderNo,
                            Evmetor.Client.WinApps.POS.SmartLog.LogAction.Cashier,
                            "", Evmetor.Client.WinApps.POS.SmartLog.BillLogType.Order, Evmetor.Client.WinApps.POS.SmartLog.LogType.Normal);
                    }
                }
                else
                {
                    SysUIAssistor.ShowPrompt($"订单[{_data.OrderNo}]转成退菜订单时返回空订单");
                    return false;
                }
            }
            else
            {
                SysUIAssistor.ShowPrompt($"订单[{_data.OrderNo}]转成退菜订单时出错，原因:{ConvertResult.ErrMessage}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 配送
        /// </summary>
        private void Dispatch()
        {
            #region 判断与远端交互是否结束
            if (this.m_conn_dispatch == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_dispatch = true;
                try
                {
                    SaleOrderData _orderData = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                    if (_orderData != null)
                    {
                        // A WEIWAIMAI order needs a courier chosen in FrmSelectOper first, and its
                        // SendName is written onto the copy sent to the platform. Closing the
                        // dialog without OK clears the flag and returns without refreshing.
                        if (_orderData.FromType == OrderFromType.WEIWAIMAI)
                        {
                            FrmSelectOper frmOper = new FrmSelectOper();
                            var result1 = SysUIAssistor.ShowDialog(frmOper, false);
                            if (result1 != DialogResult.OK)
                            {
                                this.m_conn_dispatch = false;
                                return;
                            }
                            _orderData.CustomerInfo.SendName = frmOper.SendName;
                        }
                        // On success only the Data text, if any, is shown; on failure the error
                        // message is shown.
                        SQLResult<string> result = new TakeawayProxy().Dispatch(_orderData);
                        if (string.IsNullOrEmpty(result.ErrMessage))
                        {
                            if (!string.IsNullOrEmpty(result.Data))
                                SysUIAssistor.ShowPromptWithOffset(result.Data);
                        }
                        else
                        {
                            SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_dispatch = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);

            });
        }

        /// <summary>
        /// 拒绝退款
        /// </summary>
        private void RejectRefund()
        {
            #region 判断与远端交互是否结束
            if (this.m_conn_rejectrefund == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_rejectrefund = true;
                try
                {
                    //先把数据处理一下
                    SaleOrderData _orderData = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                    // A fixed reason string is sent with every refused refund, and success is
                    // shown through ShowMessage instead of a prompt.
                    SQLResult<string> result = new TakeawayProxy().RejectRefund(_orderData, "其他原因");
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                    else
                    {
                        SysUIAssistor.ShowMessage("已拒绝退款", true);
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_rejectrefund = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        private void ArgeeRefund()
        {
            #region 判断与远端交互是否结束
            if (this.m_conn_argeerefund == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_argeerefund = true;
                try
                {
                    //先把数据处理一下
                    SaleOrderData _orderData = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                    // Agreeing needs no reason; success shows a prompt, and the refresh below
                    // moves the order out of the refund state.
                    SQLResult<string> result = new TakeawayProxy().ArgeeRefund(_orderData);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                    else
                    {
                        SysUIAssistor.ShowPrompt("已同意退款");
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_argeerefund = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }

        /// <summary>
        /// 完成
        /// </summary>
        private void Finish()
        {
            #region 判断与远端交互是否结束
            // Finish shares m_conn_receive, so it is blocked while a receive, pickup or reminder
            // call runs, and each of those is blocked while it runs. It is reached only through
            // btnDispatch renamed to btnFinish, since no designer control has that Name.
            if (this.m_conn_receive == true)
            {
                SysUIAssistor.ShowPrompt("正在与外卖平台通讯，请稍等...");
                return;
            }
            #endregion
            SaleOrderData _saleOrderData = mainForm.Bean.OrderData;
            if (_saleOrderData == null) return;
            _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            Task.Factory.StartNew(() =>
            {
                this.m_conn_receive = true;
                try
                {
                    //先把数据处理一下
                    SaleOrderData _orderData = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                    // Only an error is reported; on success the refresh shows the finished order.
                    SQLResult<SaleOrderData> result = new TakeawayProxy().Finish(_orderData);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    }
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowErrorMessage(ex.Message);
                }
                this.m_conn_receive = false;
                //刷新界面
                if (m_loaddata_view != null) this.Invoke(m_loaddata_view);
            });
        }
        #endregion

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void LoadData_View()
        {
            // Runs on the UI thread through Invoke. It refreshes the list tip, clears the search
            // text, then reloads the view. Any exception is only logged, so a failed refresh never
            // reaches the background task that called it.
            try
            {
                view.orderList.RefreshTip();

                view.orderList.searchPanel.ClearSearchText();

                view.LoadData();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("外面调用刷新界面出错，原因:{0}", ex.Message), GLogEnum.Error);
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the buttons are released through
            // base.Dispose as children in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the ten ButtonEx controls. Every one except lblNote hooks MouseDown to
        /// buttons_click, so lblNote only displays text. The Fill-docked controls take whatever
        /// space the edge-docked ones leave, and dock layout follows the order of the Controls.Add
        /// calls at the end. Setting the panel Size near the end raises OnSizeChanged before the
        /// constructor stores mainForm and view.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancle = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnDispatch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnReject = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnReceive = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnRejectRefund = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnArgeeRefund = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblNote = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancelWm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnTakeOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnTaleMsg = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.SuspendLayout();
            // 
            // btnCancle
            // 
            this.btnCancle.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.BackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancle.BorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancle.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancle.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancle.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancle.CornerTip.Height = 20;
            this.btnCancle.CornerTip.MinValue = 99;
            this.btnCancle.CornerTip.OffsetY = 0;
            this.btnCancle.CornerTip.OffseX = 0;
            this.btnCancle.CornerTip.Value = 0;
            this.btnCancle.CornerTip.Width = 25;
            this.btnCancle.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancle.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancle.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancle.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCancle.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancle.FocusBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancle.FocusBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancle.FocusForeColor = System.Drawing.Color.White;
            this.btnCancle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancle.ForeColor = System.Drawing.Color.White;
            this.btnCancle.IgnoreFocused = false;
            this.btnCancle.IgnoreMouseOver = true;
            this.btnCancle.IgnoreMouseOverOffset = false;
            this.btnCancle.Image = null;
            this.btnCancle.ImageGrayLevelWhenDisable = 0;
            this.btnCancle.ImageOffsetX = 0;
            this.btnCancle.ImageOffsetY = 0;
            this.btnCancle.IsAloneLayoutImage = false;
            this.btnCancle.IsCallMouseDownWhenEnter = true;
            this.btnCancle.IsHideVriticalBorder = false;
            this.btnCancle.IsIgnoreBrushBorder = false;
            this.btnCancle.IsIgnoreEnter = false;
            this.btnCancle.IsProcessImageWhenDisable = true;
            this.btnCancle.IsProcessTransparentBackground = true;
            this.btnCancle.IsShowTip = false;
            this.btnCancle.Location = new System.Drawing.Point(176, 0);
            this.btnCancle.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancle.MouseOverBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancle.MouseOverBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancle.MouseOverForeColor = System.Drawing.Color.White;
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnCancle.Radius = 10;
            this.btnCancle.Size = new System.Drawing.Size(114, 56);
            this.btnCancle.TabIndex = 40;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "取消订单";
            this.btnCancle.TextOffsetX = 0;
            this.btnCancle.TextOffsetY = 0;
            this.btnCancle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancle.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancle.Tip.Count = 0;
            this.btnCancle.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancle.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancle.Tip.OffsetY = 0;
            this.btnCancle.Tip.OffseX = 0;
            this.btnCancle.Tip.Radius = 8;
            this.btnCancle.UseVisualStyleBackColor = false;
            this.btnCancle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnDispatch
            // 
            this.btnDispatch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDispatch.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnDispatch.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnDispatch.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDispatch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDispatch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDispatch.CornerTip.Height = 20;
            this.btnDispatch.CornerTip.MinValue = 99;
            this.btnDispatch.CornerTip.OffsetY = 0;
            this.btnDispatch.CornerTip.OffseX = 0;
            this.btnDispatch.CornerTip.Value = 0;
            this.btnDispatch.CornerTip.Width = 25;
            this.btnDispatch.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnDispatch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnDispatch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnDispatch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDispatch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDispatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDispatch.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnDispatch.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnDispatch.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnDispatch.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDispatch.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnDispatch.IgnoreFocused = false;
            this.btnDispatch.IgnoreMouseOver = true;
            this.btnDispatch.IgnoreMouseOverOffset = false;
            this.btnDispatch.Image = null;
            this.btnDispatch.ImageGrayLevelWhenDisable = 60;
            this.btnDispatch.ImageOffsetX = 0;
            this.btnDispatch.ImageOffsetY = 0;
            this.btnDispatch.IsAloneLayoutImage = false;
            this.btnDispatch.IsCallMouseDownWhenEnter = true;
            this.btnDispatch.IsHideVriticalBorder = false;
            this.btnDispatch.IsIgnoreBrushBorder = false;
            this.btnDispatch.IsIgnoreEnter = false;
            this.btnDispatch.IsProcessImageWhenDisable = true;
            this.btnDispatch.IsProcessTransparentBackground = true;
            this.btnDispatch.IsShowTip = false;
            this.btnDispatch.Location = new System.Drawing.Point(271, 0);
            this.btnDispatch.Margin = new System.Windows.Forms.Padding(0);
            this.btnDispatch.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnDispatch.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnDispatch.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnDispatch.Name = "btnDispatch";
            this.btnDispatch.Radius = 10;
            this.btnDispatch.Size = new System.Drawing.Size(83, 56);
            this.btnDispatch.TabIndex = 41;
            this.btnDispatch.TabStop = false;
            this.btnDispatch.Text = "立即配送";
            this.btnDispatch.TextOffsetX = 0;
            this.btnDispatch.TextOffsetY = 0;
            this.btnDispatch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnDispatch.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnDispatch.Tip.Count = 0;
            this.btnDispatch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDispatch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDispatch.Tip.OffsetY = 0;
            this.btnDispatch.Tip.OffseX = 0;
            this.btnDispatch.Tip.Radius = 8;
            this.btnDispatch.UseVisualStyleBackColor = false;
            this.btnDispatch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnReject
            // 
            this.btnReject.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReject.BackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnReject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnReject.BorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnReject.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnReject.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReject.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReject.CornerTip.Height = 20;
            this.btnReject.CornerTip.MinValue = 99;
            this.btnReject.CornerTip.OffsetY = 0;
            this.btnReject.CornerTip.OffseX = 0;
            this.btnReject.CornerTip.Value = 0;
            this.btnReject.CornerTip.Width = 25;
            this.btnReject.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnReject.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReject.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReject.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReject.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReject.FocusBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnReject.FocusBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnReject.FocusForeColor = System.Drawing.Color.White;
            this.btnReject.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReject.ForeColor = System.Drawing.Color.White;
            this.btnReject.IgnoreFocused = false;
            this.btnReject.IgnoreMouseOver = true;
            this.btnReject.IgnoreMouseOverOffset = false;
            this.btnReject.Image = null;
            this.btnReject.ImageGrayLevelWhenDisable = 0;
            this.btnReject.ImageOffsetX = 0;
            this.btnReject.ImageOffsetY = 0;
            this.btnReject.IsAloneLayoutImage = false;
            this.btnReject.IsCallMouseDownWhenEnter = true;
            this.btnReject.IsHideVriticalBorder = false;
            this.btnReject.IsIgnoreBrushBorder = false;
            this.btnReject.IsIgnoreEnter = false;
            this.btnReject.IsProcessImageWhenDisable = true;
            this.btnReject.IsProcessTransparentBackground = true;
            this.btnReject.IsShowTip = false;
            this.btnReject.Location = new System.Drawing.Point(93, 0);
            this.btnReject.Margin = new System.Windows.Forms.Padding(0);
            this.btnReject.MouseOverBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnReject.MouseOverBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnReject.MouseOverForeColor = System.Drawing.Color.White;
            this.btnReject.Name = "btnReject";
            this.btnReject.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnReject.Radius = 10;
            this.btnReject.Size = new System.Drawing.Size(83, 56);
            this.btnReject.TabIndex = 42;
            this.btnReject.TabStop = false;
            this.btnReject.Text = "拒单";
            this.btnReject.TextOffsetX = 0;
            this.btnReject.TextOffsetY = 0;
            this.btnReject.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnReject.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnReject.Tip.Count = 0;
            this.btnReject.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReject.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReject.Tip.OffsetY = 0;
            this.btnReject.Tip.OffseX = 0;
            this.btnReject.Tip.Radius = 8;
            this.btnReject.UseVisualStyleBackColor = false;
            this.btnReject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnReceive
            // 
            this.btnReceive.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReceive.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnReceive.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnReceive.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnReceive.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReceive.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReceive.CornerTip.Height = 20;
            this.btnReceive.CornerTip.MinValue = 99;
            this.btnReceive.CornerTip.OffsetY = 0;
            this.btnReceive.CornerTip.OffseX = 0;
            this.btnReceive.CornerTip.Value = 0;
            this.btnReceive.CornerTip.Width = 25;
            this.btnReceive.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnReceive.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReceive.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReceive.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnReceive.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReceive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReceive.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnReceive.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnReceive.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReceive.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReceive.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReceive.IgnoreFocused = false;
            this.btnReceive.IgnoreMouseOver = true;
            this.btnReceive.IgnoreMouseOverOffset = false;
            this.btnReceive.Image = null;
            this.btnReceive.ImageGrayLevelWhenDisable = 60;
            this.btnReceive.ImageOffsetX = 0;
            this.btnReceive.ImageOffsetY = 0;
            this.btnReceive.IsAloneLayoutImage = false;
            this.btnReceive.IsCallMouseDownWhenEnter = true;
            this.btnReceive.IsHideVriticalBorder = false;
            this.btnReceive.IsIgnoreBrushBorder = false;
            this.btnReceive.IsIgnoreEnter = false;
            this.btnReceive.IsProcessImageWhenDisable = true;
            this.btnReceive.IsProcessTransparentBackground = true;
            this.btnReceive.IsShowTip = false;
            this.btnReceive.Location = new System.Drawing.Point(354, 0);
            this.btnReceive.Margin = new System.Windows.Forms.Padding(0);
            this.btnReceive.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnReceive.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnReceive.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Radius = 10;
            this.btnReceive.Size = new System.Drawing.Size(83, 56);
            this.btnReceive.TabIndex = 43;
            this.btnReceive.TabStop = false;
            this.btnReceive.Text = "接单";
            this.btnReceive.TextOffsetX = 0;
            this.btnReceive.TextOffsetY = 0;
            this.btnReceive.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnReceive.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnReceive.Tip.Count = 0;
            this.btnReceive.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReceive.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReceive.Tip.OffsetY = 0;
            this.btnReceive.Tip.OffseX = 0;
            this.btnReceive.Tip.Radius = 8;
            this.btnReceive.UseVisualStyleBackColor = false;
            this.btnReceive.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnRejectRefund
            // 
            this.btnRejectRefund.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRejectRefund.BackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnRejectRefund.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRejectRefund.BorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnRejectRefund.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnRejectRefund.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRejectRefund.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRejectRefund.CornerTip.Height = 20;
            this.btnRejectRefund.CornerTip.MinValue = 99;
            this.btnRejectRefund.CornerTip.OffsetY = 0;
            this.btnRejectRefund.CornerTip.OffseX = 0;
            this.btnRejectRefund.CornerTip.Value = 0;
            this.btnRejectRefund.CornerTip.Width = 25;
            this.btnRejectRefund.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnRejectRefund.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRejectRefund.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnRejectRefund.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRejectRefund.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejectRefund.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejectRefund.FocusBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnRejectRefund.FocusBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnRejectRefund.FocusForeColor = System.Drawing.Color.White;
            this.btnRejectRefund.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRejectRefund.ForeColor = System.Drawing.Color.White;
            this.btnRejectRefund.IgnoreFocused = false;
            this.btnRejectRefund.IgnoreMouseOver = true;
            this.btnRejectRefund.IgnoreMouseOverOffset = false;
            this.btnRejectRefund.Image = null;
            this.btnRejectRefund.ImageGrayLevelWhenDisable = 0;
            this.btnRejectRefund.ImageOffsetX = 0;
            this.btnRejectRefund.ImageOffsetY = 0;
            this.btnRejectRefund.IsAloneLayoutImage = false;
            this.btnRejectRefund.IsCallMouseDownWhenEnter = true;
            this.btnRejectRefund.IsHideVriticalBorder = false;
            this.btnRejectRefund.IsIgnoreBrushBorder = false;
            this.btnRejectRefund.IsIgnoreEnter = false;
            this.btnRejectRefund.IsProcessImageWhenDisable = true;
            this.btnRejectRefund.IsProcessTransparentBackground = true;
            this.btnRejectRefund.IsShowTip = false;
            this.btnRejectRefund.Location = new System.Drawing.Point(10, 0);
            this.btnRejectRefund.Margin = new System.Windows.Forms.Padding(0);
            this.btnRejectRefund.MouseOverBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnRejectRefund.MouseOverBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnRejectRefund.MouseOverForeColor = System.Drawing.Color.White;
            this.btnRejectRefund.Name = "btnRejectRefund";
            this.btnRejectRefund.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnRejectRefund.Radius = 10;
            this.btnRejectRefund.Size = new System.Drawing.Size(83, 56);
            this.btnRejectRefund.TabIndex = 42;
            this.btnRejectRefund.TabStop = false;
            this.btnRejectRefund.Text = "拒绝退款";
            this.btnRejectRefund.TextOffsetX = 0;
            this.btnRejectRefund.TextOffsetY = 0;
            this.btnRejectRefund.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRejectRefund.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnRejectRefund.Tip.Count = 0;
            this.btnRejectRefund.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRejectRefund.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRejectRefund.Tip.OffsetY = 0;
            this.btnRejectRefund.Tip.OffseX = 0;
            this.btnRejectRefund.Tip.Radius = 8;
            this.btnRejectRefund.UseVisualStyleBackColor = false;
            this.btnRejectRefund.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnArgeeRefund
            // 
            this.btnArgeeRefund.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnArgeeRefund.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnArgeeRefund.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnArgeeRefund.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnArgeeRefund.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnArgeeRefund.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnArgeeRefund.CornerTip.Height = 20;
            this.btnArgeeRefund.CornerTip.MinValue = 99;
            this.btnArgeeRefund.CornerTip.OffsetY = 0;
            this.btnArgeeRefund.CornerTip.OffseX = 0;
            this.btnArgeeRefund.CornerTip.Value = 0;
            this.btnArgeeRefund.CornerTip.Width = 25;
            this.btnArgeeRefund.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnArgeeRefund.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnArgeeRefund.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnArgeeRefund.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnArgeeRefund.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnArgeeRefund.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnArgeeRefund.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnArgeeRefund.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnArgeeRefund.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnArgeeRefund.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnArgeeRefund.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnArgeeRefund.IgnoreFocused = false;
            this.btnArgeeRefund.IgnoreMouseOver = true;
            this.btnArgeeRefund.IgnoreMouseOverOffset = false;
            this.btnArgeeRefund.Image = null;
            this.btnArgeeRefund.ImageGrayLevelWhenDisable = 60;
            this.btnArgeeRefund.ImageOffsetX = 0;
            this.btnArgeeRefund.ImageOffsetY = 0;
            this.btnArgeeRefund.IsAloneLayoutImage = false;
            this.btnArgeeRefund.IsCallMouseDownWhenEnter = true;
            this.btnArgeeRefund.IsHideVriticalBorder = false;
            this.btnArgeeRefund.IsIgnoreBrushBorder = false;
            this.btnArgeeRefund.IsIgnoreEnter = false;
            this.btnArgeeRefund.IsProcessImageWhenDisable = true;
            this.btnArgeeRefund.IsProcessTransparentBackground = true;
            this.btnArgeeRefund.IsShowTip = false;
            this.btnArgeeRefund.Location = new System.Drawing.Point(437, 0);
            this.btnArgeeRefund.Margin = new System.Windows.Forms.Padding(0);
            this.btnArgeeRefund.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnArgeeRefund.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnArgeeRefund.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnArgeeRefund.Name = "btnArgeeRefund";
            this.btnArgeeRefund.Radius = 10;
            this.btnArgeeRefund.Size = new System.Drawing.Size(83, 56);
            this.btnArgeeRefund.TabIndex = 43;
            this.btnArgeeRefund.TabStop = false;
            this.btnArgeeRefund.Text = "同意退款";
            this.btnArgeeRefund.TextOffsetX = 0;
            this.btnArgeeRefund.TextOffsetY = 0;
            this.btnArgeeRefund.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnArgeeRefund.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnArgeeRefund.Tip.Count = 0;
            this.btnArgeeRefund.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnArgeeRefund.Tip.ForeColor = System.Drawing.Color.White;
            this.btnArgeeRefund.Tip.OffsetY = 0;
            this.btnArgeeRefund.Tip.OffseX = 0;
            this.btnArgeeRefund.Tip.Radius = 8;
            this.btnArgeeRefund.UseVisualStyleBackColor = false;
            this.btnArgeeRefund.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // lblNote
            // 
            this.lblNote.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblNote.BorderColor = System.Drawing.Color.Silver;
            this.lblNote.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.lblNote.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.lblNote.CornerTip.ForeColor = System.Drawing.Color.White;
            this.lblNote.CornerTip.Height = 20;
            this.lblNote.CornerTip.MinValue = 99;
            this.lblNote.CornerTip.OffsetY = 0;
            this.lblNote.CornerTip.OffseX = 0;
            this.lblNote.CornerTip.Value = 0;
            this.lblNote.CornerTip.Width = 25;
            this.lblNote.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.lblNote.DisabledBorderColor = System.Drawing.Color.Silver;
            this.lblNote.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Enabled = false;
            this.lblNote.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNote.FocusBackColor = System.Drawing.Color.WhiteSmoke;
            this.lblNote.FocusBorderColor = System.Drawing.Color.WhiteSmoke;
            this.lblNote.FocusForeColor = System.Drawing.Color.Silver;
            this.lblNote.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNote.ForeColor = System.Drawing.Color.Silver;
            this.lblNote.IgnoreFocused = false;
            this.lblNote.IgnoreMouseOver = true;
            this.lblNote.IgnoreMouseOverOffset = false;
            this.lblNote.Image = null;
            this.lblNote.ImageGrayLevelWhenDisable = 60;
            this.lblNote.ImageOffsetX = 0;
            this.lblNote.ImageOffsetY = 0;
            this.lblNote.IsAloneLayoutImage = false;
            this.lblNote.IsCallMouseDownWhenEnter = true;
            this.lblNote.IsHideVriticalBorder = false;
            this.lblNote.IsIgnoreBrushBorder = false;
            this.lblNote.IsIgnoreEnter = false;
            this.lblNote.IsProcessImageWhenDisable = true;
            this.lblNote.IsProcessTransparentBackground = true;
            this.lblNote.IsShowTip = false;
            this.lblNote.Location = new System.Drawing.Point(290, 0);
            this.lblNote.Margin = new System.Windows.Forms.Padding(0);
            this.lblNote.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.lblNote.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.lblNote.MouseOverForeColor = System.Drawing.Color.White;
            this.lblNote.Name = "lblNote";
            this.lblNote.Radius = 10;
            this.lblNote.Size = new System.Drawing.Size(0, 56);
            this.lblNote.TabIndex = 44;
            this.lblNote.TabStop = false;
            this.lblNote.Text = "已取消";
            this.lblNote.TextOffsetX = 0;
            this.lblNote.TextOffsetY = 0;
            this.lblNote.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblNote.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.lblNote.Tip.Count = 0;
            this.lblNote.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblNote.Tip.ForeColor = System.Drawing.Color.White;
            this.lblNote.Tip.OffsetY = 0;
            this.lblNote.Tip.OffseX = 0;
            this.lblNote.Tip.Radius = 8;
            this.lblNote.UseVisualStyleBackColor = false;
            // 
            // btnCancelWm
            // 
            this.btnCancelWm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelWm.BackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancelWm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancelWm.BorderColor = System.Drawing.Color.White;
            this.btnCancelWm.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancelWm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancelWm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancelWm.CornerTip.Height = 20;
            this.btnCancelWm.CornerTip.MinValue = 99;
            this.btnCancelWm.CornerTip.OffsetY = 0;
            this.btnCancelWm.CornerTip.OffseX = 0;
            this.btnCancelWm.CornerTip.Value = 0;
            this.btnCancelWm.CornerTip.Width = 25;
            this.btnCancelWm.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancelWm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancelWm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancelWm.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCancelWm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelWm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelWm.FocusBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancelWm.FocusBorderColor = System.Drawing.Color.White;
            this.btnCancelWm.FocusForeColor = System.Drawing.Color.White;
            this.btnCancelWm.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelWm.ForeColor = System.Drawing.Color.White;
            this.btnCancelWm.IgnoreFocused = false;
            this.btnCancelWm.IgnoreMouseOver = true;
            this.btnCancelWm.IgnoreMouseOverOffset = false;
            this.btnCancelWm.Image = null;
            this.btnCancelWm.ImageGrayLevelWhenDisable = 0;
            this.btnCancelWm.ImageOffsetX = 0;
            this.btnCancelWm.ImageOffsetY = 0;
            this.btnCancelWm.IsAloneLayoutImage = false;
            this.btnCancelWm.IsCallMouseDownWhenEnter = true;
            this.btnCancelWm.IsHideVriticalBorder = false;
            this.btnCancelWm.IsIgnoreBrushBorder = false;
            this.btnCancelWm.IsIgnoreEnter = false;
            this.btnCancelWm.IsProcessImageWhenDisable = true;
            this.btnCancelWm.IsProcessTransparentBackground = true;
            this.btnCancelWm.IsShowTip = false;
            this.btnCancelWm.Location = new System.Drawing.Point(290, 0);
            this.btnCancelWm.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancelWm.MouseOverBackColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancelWm.MouseOverBorderColor = System.Drawing.Color.FromArgb(122, 125, 136);
            this.btnCancelWm.MouseOverForeColor = System.Drawing.Color.White;
            this.btnCancelWm.Name = "btnCancelWm";
            this.btnCancelWm.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnCancelWm.Radius = 10;
            this.btnCancelWm.Size = new System.Drawing.Size(130, 56);
            this.btnCancelWm.TabIndex = 45;
            this.btnCancelWm.TabStop = false;
            this.btnCancelWm.Text = "取消订单";
            this.btnCancelWm.TextOffsetX = 0;
            this.btnCancelWm.TextOffsetY = 0;
            this.btnCancelWm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancelWm.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancelWm.Tip.Count = 0;
            this.btnCancelWm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancelWm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancelWm.Tip.OffsetY = 0;
            this.btnCancelWm.Tip.OffseX = 0;
            this.btnCancelWm.Tip.Radius = 8;
            this.btnCancelWm.UseVisualStyleBackColor = false;
            this.btnCancelWm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnTakeOrder
            // 
            this.btnTakeOrder.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTakeOrder.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTakeOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTakeOrder.BorderColor = System.Drawing.Color.White;
            this.btnTakeOrder.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnTakeOrder.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnTakeOrder.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnTakeOrder.CornerTip.Height = 20;
            this.btnTakeOrder.CornerTip.MinValue = 99;
            this.btnTakeOrder.CornerTip.OffsetY = 0;
            this.btnTakeOrder.CornerTip.OffseX = 0;
            this.btnTakeOrder.CornerTip.Value = 0;
            this.btnTakeOrder.CornerTip.Width = 25;
            this.btnTakeOrder.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnTakeOrder.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnTakeOrder.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnTakeOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTakeOrder.Enabled = false;
            this.btnTakeOrder.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTakeOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTakeOrder.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTakeOrder.FocusBorderColor = System.Drawing.Color.White;
            this.btnTakeOrder.FocusForeColor = System.Drawing.Color.Black;
            this.btnTakeOrder.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTakeOrder.ForeColor = System.Drawing.Color.Black;
            this.btnTakeOrder.IgnoreFocused = false;
            this.btnTakeOrder.IgnoreMouseOver = true;
            this.btnTakeOrder.IgnoreMouseOverOffset = false;
            this.btnTakeOrder.Image = null;
            this.btnTakeOrder.ImageGrayLevelWhenDisable = 0;
            this.btnTakeOrder.ImageOffsetX = 0;
            this.btnTakeOrder.ImageOffsetY = 0;
            this.btnTakeOrder.IsAloneLayoutImage = false;
            this.btnTakeOrder.IsCallMouseDownWhenEnter = true;
            this.btnTakeOrder.IsHideVriticalBorder = false;
            this.btnTakeOrder.IsIgnoreBrushBorder = false;
            this.btnTakeOrder.IsIgnoreEnter = false;
            this.btnTakeOrder.IsProcessImageWhenDisable = true;
            this.btnTakeOrder.IsProcessTransparentBackground = true;
            this.btnTakeOrder.IsShowTip = false;
            this.btnTakeOrder.Location = new System.Drawing.Point(420, 0);
            this.btnTakeOrder.Margin = new System.Windows.Forms.Padding(0);
            this.btnTakeOrder.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTakeOrder.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTakeOrder.MouseOverForeColor = System.Drawing.Color.Black;
            this.btnTakeOrder.Name = "btnTakeOrder";
            this.btnTakeOrder.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnTakeOrder.Radius = 10;
            this.btnTakeOrder.Size = new System.Drawing.Size(0, 56);
            this.btnTakeOrder.TabIndex = 46;
            this.btnTakeOrder.TabStop = false;
            this.btnTakeOrder.Text = "取餐";
            this.btnTakeOrder.TextOffsetX = 0;
            this.btnTakeOrder.TextOffsetY = 0;
            this.btnTakeOrder.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnTakeOrder.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnTakeOrder.Tip.Count = 0;
            this.btnTakeOrder.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnTakeOrder.Tip.ForeColor = System.Drawing.Color.White;
            this.btnTakeOrder.Tip.OffsetY = 0;
            this.btnTakeOrder.Tip.OffseX = 0;
            this.btnTakeOrder.Tip.Radius = 8;
            this.btnTakeOrder.UseVisualStyleBackColor = false;
            this.btnTakeOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnTaleMsg
            // 
            this.btnTaleMsg.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTaleMsg.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnTaleMsg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTaleMsg.BorderColor = System.Drawing.Color.White;
            this.btnTaleMsg.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnTaleMsg.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnTaleMsg.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnTaleMsg.CornerTip.Height = 20;
            this.btnTaleMsg.CornerTip.MinValue = 99;
            this.btnTaleMsg.CornerTip.OffsetY = 0;
            this.btnTaleMsg.CornerTip.OffseX = 0;
            this.btnTaleMsg.CornerTip.Value = 0;
            this.btnTaleMsg.CornerTip.Width = 25;
            this.btnTaleMsg.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnTaleMsg.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnTaleMsg.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnTaleMsg.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTaleMsg.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTaleMsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTaleMsg.FocusBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnTaleMsg.FocusBorderColor = System.Drawing.Color.White;
            this.btnTaleMsg.FocusForeColor = System.Drawing.Color.Black;
            this.btnTaleMsg.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTaleMsg.ForeColor = System.Drawing.Color.Black;
            this.btnTaleMsg.IgnoreFocused = false;
            this.btnTaleMsg.IgnoreMouseOver = true;
            this.btnTaleMsg.IgnoreMouseOverOffset = false;
            this.btnTaleMsg.Image = null;
            this.btnTaleMsg.ImageGrayLevelWhenDisable = 0;
            this.btnTaleMsg.ImageOffsetX = 0;
            this.btnTaleMsg.ImageOffsetY = 0;
            this.btnTaleMsg.IsAloneLayoutImage = false;
            this.btnTaleMsg.IsCallMouseDownWhenEnter = true;
            this.btnTaleMsg.IsHideVriticalBorder = false;
            this.btnTaleMsg.IsIgnoreBrushBorder = false;
            this.btnTaleMsg.IsIgnoreEnter = false;
            this.btnTaleMsg.IsProcessImageWhenDisable = true;
            this.btnTaleMsg.IsProcessTransparentBackground = true;
            this.btnTaleMsg.IsShowTip = false;
            this.btnTaleMsg.Location = new System.Drawing.Point(141, 0);
            this.btnTaleMsg.Margin = new System.Windows.Forms.Padding(0);
            this.btnTaleMsg.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnTaleMsg.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnTaleMsg.MouseOverForeColor = System.Drawing.Color.Black;
            this.btnTaleMsg.Name = "btnTaleMsg";
            this.btnTaleMsg.Padding = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.btnTaleMsg.Radius = 10;
            this.btnTaleMsg.Size = new System.Drawing.Size(130, 56);
            this.btnTaleMsg.TabIndex = 47;
            this.btnTaleMsg.TabStop = false;
            this.btnTaleMsg.Text = "取餐提醒";
            this.btnTaleMsg.TextOffsetX = 0;
            this.btnTaleMsg.TextOffsetY = 0;
            this.btnTaleMsg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnTaleMsg.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnTaleMsg.Tip.Count = 0;
            this.btnTaleMsg.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnTaleMsg.Tip.ForeColor = System.Drawing.Color.White;
            this.btnTaleMsg.Tip.OffsetY = 0;
            this.btnTaleMsg.Tip.OffseX = 0;
            this.btnTaleMsg.Tip.Radius = 8;
            this.btnTaleMsg.UseVisualStyleBackColor = false;
            this.btnTaleMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // NetActionBottomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTaleMsg);
            this.Controls.Add(this.btnTakeOrder);
            this.Controls.Add(this.btnCancelWm);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnDispatch);
            this.Controls.Add(this.btnReject);
            this.Controls.Add(this.btnReceive);
            this.Controls.Add(this.btnRejectRefund);
            this.Controls.Add(this.btnArgeeRefund);
            this.Name = "NetActionBottomPanel";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(530, 56);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// btnDispatch's Name changes at run time between btnDispatch and btnFinish, so code that
        /// looks these controls up by Name must allow for both values.
        /// </summary>
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancle;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDispatch;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReject;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReceive;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRejectRefund;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnArgeeRefund;
        private Microsoft.WinControls.Default.Buttons.ButtonEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancelWm;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTakeOrder;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTaleMsg;
    }
}
