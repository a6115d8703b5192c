/*
 * Gives the sale-desk screen a left column of buttons that act on the current desk and its order.
 * The buttons include wake-up, urge, whole-order discount, pre-settlement print, whole-order
 * return, member, merge and split desks, add a shared order, transfer desk or items, clear a desk
 * and delete an empty order. Every button press goes through buttons_click, which logs it, blocks
 * re-entry and requires a server connection, then calls DispatchAction. DispatchAction maps the
 * control name to an action method, most of them wrapped in mainForm.Bean.LockHandel. The actions
 * read and change the shared desk and order held in mainForm.Bean, save through the sale-order,
 * desk and sub-desk proxies, and then refresh the view. The main form's IsAutoRefresh flag is
 * switched off during an action and back on at its end, and m_isProcessing keeps a second press
 * from starting while one is still running.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk
{
    /// <summary>
    /// 左侧操作面板用户控件
    /// </summary>
    public class ActionLeftPanel : UserControl
    {
        /// <summary>
        /// Source of the shared state: Bean holds the current desk and order, IsAutoRefresh is
        /// toggled around actions, and defaultView gives access to the desk list search box.
        /// </summary>
        private FrmMain mainForm;
        /// <summary>
        /// The view supplies deskList.IsLoading, which gates several actions, and the RefreshOrder
        /// and RefreshDeskList calls that redraw the screen after a change.
        /// </summary>
        private ViewDefault.DefaultView view;
        private Modules.Sale.SaleDesk.Index.Detail.Detail cart; //是指指，包含了该用户控件的容器 

        //阻止重入
        private bool m_isProcessing;

        /// <summary>
        /// Proxies shared by the action methods. orderProxy handles update, return, delete,
        /// transfer and progress-state writes, deskProxy looks up a master desk by name, and
        /// deskSubProxy saves sub-desk state in Open.
        /// </summary>
        SaleOrderProxy orderProxy = new SaleOrderProxy();
        DeskProxy deskProxy = new DeskProxy();
        DeskSubProxy deskSubProxy = new DeskSubProxy();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ActionLeftPanel(FrmMain _mainForm, ViewDefault.DefaultView _view,
            Modules.Sale.SaleDesk.Index.Detail.Detail _cart)
        {
            // Builds the buttons and layout first; the references stored next are only used later,
            // from OnLoad and from button presses.
            InitializeComponent();
            // 初始化所有变量和常量
            this.mainForm = _mainForm;
            this.view = _view;
            this.cart = _cart;
        }

        /// <summary>
        /// Runs the empty InitFace and then SetEnabled once the control loads, so the auto-refresh
        /// checkbox is hidden from the start.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //初始化面板
            InitFace();
            SetEnabled();
        }

        //经典事件
        private void buttons_click(object sender, MouseEventArgs e)
        {
            // Logs every press, including ones the guards below ignore. The format places the
            // panel name last ({0}) after the control name and its text.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Desk.ActionLeftPanel", (sender as Control).Name, (sender as Control).Text), GLogEnum.UserActionInfo);

            // Early exit while an action is still running. DispatchAction checks the flag again
            // because it is also called directly.
            if (m_isProcessing)
            {
                return;
            }

            //没有连接服务端不允许操作
            if (!DataSyncProxy.TryConnect())
            {
                // Shown when DataSyncProxy.TryConnect fails; the press is dropped and no action
                // runs.
                SysUIAssistor.ShowPromptWithOffset("连接主收银失败", "", 30);
                return;
            }

            // The control's Name must match one of the case labels in DispatchAction; any other
            // name falls to the default branch and does nothing.
            string btnName = (sender as Control).Name;
            this.DispatchAction(btnName);
        }

        /// <summary>
        /// Filter callback that the desk picker calls before it loads desks. _action is the Action
        /// string set on the picker and _data is cast to DeskQuery, so the work date, time segment
        /// and excluded desks are filled in before the query runs.
        /// </summary>
        void frmSelectDeskList_beforeLoadDesks(object sender, string _action, object _data)
        {
            DeskQuery q = _data as DeskQuery;
            switch (_action)
            {
                // Moving a whole order excludes the current desk. For a merged order with more
                // than one desk, it also excludes every desk of that order: desks 3, 7 and 9 give
                // RemoveId_All "3,7,9". State is set to DeskState.All for this case only.
                case "transfer-order":
                    q.BillDate = SysEnvironment.WorkDate;
                    q.TimeSegment = SysEnvironment.WorkTimeSegment;
                    q.RemoveId = this.mainForm.Bean.DeskData.DeskId;
                    q.State = DeskState.All;
                    if (this.mainForm.Bean.DeskData.OrderData != null)
                    {
                        List<DeskData> deskDataList = this.mainForm.Bean.DeskData.OrderData.DeskList;
                        if (deskDataList != null && deskDataList.Count > 1) //如果换台可能是并台，并台则从集合中移除亲友台
                        {
                            int[] ids = deskDataList.Select(f => f.DeskId).ToArray();
                            q.RemoveId_All = string.Join(",", ids);
                        }
                    }
                    break;
                // Moving items sets the same date, segment and RemoveId as a whole-order move, but
                // leaves RemoveId_All and State unset.
                case "transfer-item":
                    q.BillDate = SysEnvironment.WorkDate;
                    q.TimeSegment = SysEnvironment.WorkTimeSegment;
                    q.RemoveId = this.mainForm.Bean.DeskData.DeskId; //默认在当前桌台换
                    break;
            }
        }

        /// <summary>
        /// Rewrites the checkbox caption to show whether auto refresh is started or paused;
        /// SetEnabled keeps the box hidden.
        /// </summary>
        private void ckAutoRefresh_checkedChanged(object sender, EventArgs e)
        {
            this.ckAutoRefresh.Text = string.Format("自动刷新\r\n({0})", this.ckAutoRefresh.Checked ? "已启动" : "已暂停");
        }

        //开单
        public void CreateDeskOrder()
        {
            // Public entry point for opening an order; it runs the same flow as Open.
            this.Open();
        }

        //添加附加费用并保存订单
        public bool AddPremium(SaleOrderData _saleOrderData)
        {
            // Two steps that stop at the first error: first the premium proxy adds surcharges to
            // the order, then orderProxy saves it. The order is only saved if the surcharge step
            // reports no error, and either error is shown and gives false.
            var premiumResult = new SmartPosPro.Proxy.BaseInfo.Premium.PremiumProxy().AddPremium(_saleOrderData);
            if (!string.IsNullOrEmpty(premiumResult.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this, premiumResult.ErrMessage, premiumResult);
                return false;
            }

            var updateResult = this.orderProxy.Update(_saleOrderData);
            if (!string.IsNullOrEmpty(updateResult.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this, updateResult.ErrMessage, updateResult);
                return false;
            }

            return true;
        }

        //设置按钮状态
        public void SetEnabled()
        {
            // Called after most actions and on load. Its only effect is to hide the auto-refresh
            // checkbox; no button enabled state is computed here.
            this.ckAutoRefresh.Visible = false;
        }

        //初始化面板
        private void InitFace()
        {
        }

        //主操作方法
        public void DispatchAction(string btnName)
        {

            // The guards run in order: a loading desk list, then re-entry, then a disabled button.
            // Each of them drops the request silently.
            if (view.deskList.IsLoading)
            {
                return;
            }

            if (m_isProcessing)
            {
                return;
            }
            // Set before any dialog opens. Modal dialogs pump messages, so a second press could
            // otherwise start another action while this one waits for input.
            this.m_isProcessing = true;

            // Searches only the direct children of tbl. A name that has no button there, such as
            // btnCreateOrder, finds nothing and skips the disabled check.
            var rlabArray = this.tbl.Controls.Find(btnName, false);
            if (rlabArray != null && rlabArray.Length > 0)
            {
                if (!rlabArray[0].Enabled)
                {
                    // This exit happens before the try block, so the flag has to be cleared here;
                    // the finally block below does not cover it.
                    m_isProcessing = false;
                    return;
                }
            }

            // Auto refresh is turned off for the whole action and back on after the switch. A
            // return from inside the switch, as in the wake-up case, skips that step, while
            // finally still clears m_isProcessing.
            this.mainForm.IsAutoRefresh = false;
            try
            {
                switch (btnName)
                {
                    // The wake-up case does not use LockHandel. It calls Bean.Locked directly
                    // before the update and then again with the two lock types swapped, and it
                    // returns early if the first call fails.
                    case "btnWakeup":
                        if (!this.IsCanWakeUp())
                        {
                            SysUIAssistor.ShowPrompt("提示", "不存在待叫菜品，不需要整单即起!");
                            return;
                        }

                        if (!this.mainForm.Bean.Locked(TableLockType.ClickButton, TableLockType.Input, string.Empty, "起叫"))
                        {
                            return;
                        }

                        // Only items now in WaitKitOrder move to WakeUped; see UpdateProgressState
                        // for the filter.
                        this.UpdateProgressState(SaleItemProgressStatus.WakeUped, SaleItemProgressStatus.WaitKitOrder);

                        this.mainForm.Bean.Locked(TableLockType.Input, TableLockType.ClickButton, string.Empty, "起叫");
                        break;
                    case "btnUrge":
                        // The remaining cases hand a label and the action method to LockHandel,
                        // which runs the method inside the bean's lock handling.
                        this.mainForm.Bean.LockHandel("催菜", this.Urge);
                        break;
                    case "btnDiscount":
                        this.mainForm.Bean.LockHandel("整单打折", this.Discount);
                        break;
                    case "btnPrint":
                        this.mainForm.Bean.LockHandel("预结帐单", this.PrintBill);
                        break;
                    case "btnReturn":
                        this.mainForm.Bean.LockHandel("整单退", this.ReturnBill);
                        break;
                    case "btnDescription":
                        this.mainForm.Bean.LockHandel("备注", this.Description);
                        break;
                    case "btnAdd":
                        this.mainForm.Bean.LockHandel("并桌", this.AddDesk);
                        break;
                    case "btnDel":
                        this.mainForm.Bean.LockHandel("拆桌", this.DelDesk);
                        break;
                    case "btnTransferDesk":
                        this.mainForm.Bean.LockHandel("换桌", this.TransferOrder);
                        break;
                    case "btnTransferItem":
                        this.mainForm.Bean.LockHandel("转菜", this.TransferItem);
                        break;
                    case "btnCreateOrder":
                        // Creating an order and adding a shared order both run AddOrder; the
                        // string passed in becomes FrmOpen.Action.
                        this.mainForm.Bean.LockHandel("开单", this.AddOrder, "createOrder");
                        break;
                    case "btnAddOrder":
                        this.mainForm.Bean.LockHandel("拼桌", this.AddOrder, "addOrder");
                        break;
                    case "btnDeleteOrder":
                        this.mainForm.Bean.LockHandel("删单", this.DeleteOrder);
                        break;
                    case "btnClear":
                        this.mainForm.Bean.LockHandel("清桌", this.ClearDesk);
                        break;
                    case "btnMember":
                        this.mainForm.Bean.LockHandel("设置会员", this.SetMember);
                        break;
                    default:
                        break;
                }

                //设置按钮功能
                this.SetEnabled();
                // Restores auto refresh, then clears and refocuses the desk list search box so the
                // next typed desk search starts empty.
                this.mainForm.IsAutoRefresh = true;
                this.mainForm.defaultView.deskList.wsSearch.Text = "";
                this.mainForm.defaultView.deskList.wsSearch.TextBox.Focus();
                this.mainForm.defaultView.deskList.wsSearch.SetFocus(false);
            }
            catch (Exception ex)
            {
                // An exception from any action is only written to the log, with no message to the
                // user; finally still releases the re-entry flag.
                GLog.Instance.WriteLog(ex.Message, GLogEnum.Error);
            }
            finally
            {
                m_isProcessing = false;
            }

        }

        //催菜功能
        private void Urge()
        {
            // Urging needs at least one active item and at least one minute since the last urge.
            // For example, a last urge at 10:00:30 and a press at 10:01:10 gives 0.67 minutes, so
            // the prompt is shown and nothing is sent.
            if (!this.IsExistEffectItems())
            {
                SysUIAssistor.ShowPrompt("提示", "没有需要催菜的菜品!");
                return;
            }

            if ((System.DateTime.Now - this.m_lastUrgeTime).TotalMinutes < 1)
            {
                SysUIAssistor.ShowPrompt("1分钟之前刚催过！", "注意：连续【催菜】必须大于1分钟");
                return;
            }

            // NOSET as the where-state means no filter, so every item that has not been cancelled
            // becomes Uraged.
            if (this.UpdateProgressState(SaleItemProgressStatus.Uraged, SaleItemProgressStatus.NOSET))
            {
                SysUIAssistor.ShowPromptWithOffset("催菜成功！");
            }

            // The time is stamped whether or not the update succeeded, so a failed urge also
            // starts the one-minute wait.
            this.m_lastUrgeTime = System.DateTime.Now;
        }

        /// <summary>
        /// Sets the current order's progress state, saves it through the proxy with _whereState as
        /// a filter, and then applies the same change to the in-memory items. After that it
        /// refreshes the order view and sends a kitchen print matching the new state. It returns
        /// false only when the proxy reports an error, and in that case the items and the view are
        /// left unchanged.
        /// </summary>
        private bool UpdateProgressState(SaleItemProgressStatus _modifyState, SaleItemProgressStatus _whereState)
        {
            SaleOrderData orderData = this.mainForm.Bean.GetCurrentOrder();
            orderData.ProgressState = _modifyState;
            var sqlresult = this.orderProxy.UpdateOrderProgressState(orderData, _whereState);
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("ActionLeftPanel:[{0}]", sqlresult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("ActionLeftPanel:" + sqlresult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //更新订单中所有菜品进度状态
            foreach (SaleItemData item in orderData.ItemList)
            {
                // Cancelled items are never touched, whatever the filter.
                if (item.ProgressState == SaleItemProgressStatus.Cancel)
                {
                    continue; //已退菜的进度状态不做处理
                }

                // With a filter, only matching items change. For example, with where WaitKitOrder
                // and new state WakeUped, an Added item stays Added and a WaitKitOrder item
                // becomes WakeUped.
                if ((_whereState == SaleItemProgressStatus.NOSET) || ((_whereState != SaleItemProgressStatus.NOSET) && item.ProgressState == _whereState))
                {
                    item.ProgressState = _modifyState;
                }
            }

            //刷新列表
            this.view.RefreshOrder(true);

            //厨打 
            KitPrintType printType = KitPrintType.PrintCancel;
            // WakeUped maps to a start print and Uraged to an urge print. Any other state keeps
            // PrintCancel, and nothing is printed.
            switch (_modifyState)
            {
                case SaleItemProgressStatus.WakeUped:
                    printType = KitPrintType.PrintStart;
                    break;
                case SaleItemProgressStatus.Uraged:
                    printType = KitPrintType.PrintUrge;
                    break;
            }
            if (printType != KitPrintType.PrintCancel)
            {
                var kitProxy = new SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy();
                // The print gets every item that has not been cancelled, not just the ones changed
                // above.
                var itemDatas = orderData.ItemList.Where(s => s.ProgressState != SaleItemProgressStatus.Cancel).ToList();
                kitProxy.KitPrint(orderData, itemDatas, printType, null);

                if (printType == KitPrintType.PrintReturnItem)
                {
                    //打印客户单
                    Task.Factory.StartNew(() =>
                    {
                        var recRes = new SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().TotalReceipt(orderData,
                            orderData.ItemList, false, true, tryagain: 1);
                        if (!string.IsNullOrEmpty(recRes.ErrMessage) && (!recRes.ErrMessage.Contains("未开启")))
                            SysUIAssistor.ShowErrorMessage(recRes.ErrMessage);
                    });
                }
            }
            return true;
        }

        //整单打折
        private void Discount()
        {
            // Guards before the dialog: there must be active items, and no payment may be on the
            // order.
            if (!this.IsExistEffectItems())
            {
                SysUIAssistor.ShowPrompt("提示", "没有需要折扣的菜品!");
                return;
            }

            SaleOrderData orderData = mainForm.Bean.GetCurrentOrder();

            if (orderData != null && orderData.PayList != null && orderData.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage($"订单[{orderData.OrderNo}]已支付,不能进行折扣！");
                return;
            }

            FrmInputDiscount frm = new FrmInputDiscount("整单折扣");
            frm.IsShowCloseButton = true;

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The first attempt passes a limit: the operator's DiscountLimitAmount if the operator
            // holds the bill-discount grant, otherwise 101.
            var sqlresult = SaleOrderTool.SetSaleOrderDiscount(orderData, frm.DiscountMode, frm.Value,
                                SysEnvironment.LoginData.OperatorData.GrantOption.DiscountBill
                                    ? SysEnvironment.LoginData.OperatorData.DiscountLimitAmount
                                    : 101,
                                DiscountType.ClickItemDiscounts);
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //判断是否要授权
            string strAuthUserCode = "";
            // Authorization is asked for when the operator lacks the grant or the first result's
            // ErrKey is "nogrant". The text before the first dot in Tag becomes the level passed
            // to the authority dialog and to the second attempt, so "85.5" gives 85. A Tag that is
            // not numeric makes short.Parse throw, and DispatchAction's catch logs it.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DiscountBill || sqlresult.ErrKey == "nogrant")
            {
                string[] splitter = sqlresult.Tag.ToString().Split('.');
                string percent = splitter.Length > 0 ? splitter[0] : sqlresult.Tag.ToString();


                FrmGaveAuthority frmAuthority = new FrmGaveAuthority(PosOperatorGrant.Discount, short.Parse(percent));
                if (SysUIAssistor.ShowMaskFlatDialog(frmAuthority, false, null, true) != DialogResult.OK)
                {
                    return;
                }
                // The authorizing operator's code is kept so the special-operation log below
                // records who approved the discount.
                strAuthUserCode = frmAuthority.OperCode;

                // The second attempt reuses the same mode and value from the discount dialog, with
                // the parsed level as the limit.
                sqlresult = SaleOrderTool.SetSaleOrderDiscount(orderData, frm.DiscountMode, frm.Value,
                                short.Parse(percent),
                                DiscountType.ClickItemDiscounts);

                if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
                {
                    MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            //保存订单
            var osSqlresult = this.orderProxy.Update(orderData);
            // The discount is only persisted here; an error leaves the in-memory order discounted
            // but unsaved.
            if (!string.IsNullOrEmpty(osSqlresult.ErrMessage))
            {
                MessageBox.Show(osSqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Redraws the order detail and repaints the desk grid so the new amounts show.
            this.view.RefreshOrder(true);
            this.view.deskList.dg.Refresh();
            //write special log
            SpecialOperLogService.WriteSpecialOperLog($@"订单号：{orderData.OrderNo}，整单打折：{
                (frm.DiscountMode == DiscountMode.ByMoney ? "按金额折让" : $"按比例折让，折让比例：{frm.Value}%")
                },折让后金额：{orderData.SaleAmount.ToString("#.##")}元", orderData?.OrderNo,
                LogAction.ChangePriceDiscount, strAuthUserCode);
        }


        //整单退菜
        public void ReturnBill()
        {
            // Guards run in order: active items must exist, nothing may have been paid, and the
            // operator needs the return grant or an authorization from the dialog.
            if (!this.IsExistEffectItems())
            {
                SysUIAssistor.ShowPrompt("提示", "没有需要退单的菜品!");
                return;
            }

            DeskData deskData = mainForm.defaultView.deskList.CurrentDesk;
            SaleOrderData orderData = mainForm.Bean.GetCurrentOrder();
            // Any paid amount above zero blocks a whole-order return.
            if (orderData.PayAmount > 0)
            {
                SysUIAssistor.ShowPrompt("系统提示", $"订单[{orderData.OrderNo}]已支付金额[{orderData.PayAmount}],不能整单退");
                return;
            }


            //退菜权限判断
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ReturnItem)
            {
                // Asks for authorization at level 0. The authorizer's code is not kept for the
                // log, unlike in Discount.
                FrmGaveAuthority frmAuthority = new FrmGaveAuthority(PosOperatorGrant.ReturnItem, 0);
                if (SysUIAssistor.ShowMaskFlatDialog(frmAuthority, false, null, false) != DialogResult.OK)
                {
                    return;
                }
            }

            FrmInputDescription frm = new FrmInputDescription();
            frm.Prompt = "请输入退菜理由：";
            frm.IsShowCloseButton = true;

            if (SysUIAssistor.ShowMaskFlatDialog(frm, false, null, false) != DialogResult.OK)
            {
                return;
            }
            orderData.ReturnReason = frm.Value;
            // A desk carrying exactly one order passes its own id. A desk with two or more orders
            // passes -1; for example, two orders on desk 12 give AssistDeskId -1.
            orderData.AssistDeskId = deskData.OrderList.Count == 1 ? deskData.DeskId : -1; //如果是亲友台，退单的时候传-1，否则传真实桌台ID

            // Mobile orders are rejected on the mobile side first, and the rejection returns the
            // order locally itself; a rejection that fails or is cancelled leaves the order as it is.
            if (orderData.FromType == OrderFromType.MobileOrder)
            {
                if (!RejectOrder())
                {
                    return;
                }
            }
            else
            {
                // Non-mobile orders are returned directly through orderProxy.
                var sqlresult = this.orderProxy.ReturnOrder(orderData);
                if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
                {
                    MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Only items with CategoryId above zero are adjusted. The cast happens before
            // negation, so a quantity of 2.5 passes -2 to SellAssistor.UpdateQuantity.
            orderData.ItemList.ForEach(f =>
            {
                if (f.ItemData.CategoryId > 0)
                {
                    SellAssistor.UpdateQuantity(f.ItemData, (int)f.SaleQuantity * -1);
                }
            });

            //厨打
            var kitProxy = new SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy();
            // The kitchen return print gets the full item list, including items that were already
            // cancelled.
            kitProxy.KitPrint(orderData, orderData.ItemList, KitPrintType.PrintReturnItem, null);

            //预结账单
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Prints the total receipt on a background task so the UI thread does not wait.
                // Errors whose message contains "未开启" are not shown.
                var rstRes = new SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().TotalReceipt(orderData,
                    orderData.ItemList, false, true, tryagain: 1);
                if (!string.IsNullOrEmpty(rstRes.ErrMessage) && (!rstRes.ErrMessage.Contains("未开启")))
                    SysUIAssistor.ShowErrorMessage(rstRes.ErrMessage);
            });

            //更新界面
            this.view.RefreshDeskList();
            // Reloads the desk list after the return and re-runs SetEnabled.
            this.SetEnabled();

            //write special log
            SpecialOperLogService.WriteSpecialOperLog($"整单退菜：金额：{orderData.SaleAmount}元", orderData?.OrderNo,
                LogAction.Back);
        }

        //预结订单
        private void PrintBill()
        {
            // Requires active items and no recorded payments, then prints the pre-settlement
            // receipt and marks the order Printed.
            if (!this.IsExistEffectItems())
            {
                SysUIAssistor.ShowPrompt("提示", "没有需要预结的菜品!");
                return;

            }

            // Reads Bean.OrderData, not GetCurrentOrder as Discount and ReturnBill do.
            SaleOrderData orderData = mainForm.Bean.OrderData;

            if (orderData != null && orderData.PayList != null && orderData.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage($"订单[{orderData.OrderNo}]已支付,不能进行预结账单！");
                return;
            }

            SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate print = new SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
            try
            {
                // tryagain: 1 is passed to the receipt print. A print error stops here, before the
                // order state is touched.
                var sqlresult = print.SaleReceipt(orderData, orderData.ItemList, "预结账单", tryagain: 1);
                if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(sqlresult.ErrMessage);
                    return;
                }

                // The state is set in memory before UpdateState runs, so a failed update leaves
                // the in-memory order marked Printed.
                orderData.State = OrderState.Printed;
                var osoSqlresult = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy().UpdateState(orderData); //调用消息接口
                if (!string.IsNullOrEmpty(osoSqlresult.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(osoSqlresult.ErrMessage);
                    return;
                }

                this.view.RefreshDeskList();
            }
            catch (Exception ex)
            {
                // The "ActionLeftPanel1:" prefix tells this message apart from the
                // "ActionLeftPanel2:" errors shown by refreshOrder.
                SysUIAssistor.ShowPrompt("系统错误", "ActionLeftPanel1:" + ex.Message);
            }
        }

        //删单
        private void DeleteOrder()
        {

            // Deletes only an empty order. The desk must exist, no active item may remain, and an
            // order must exist, and the prompts appear in that order.
            DeskData deskData = mainForm.Bean.DeskData;
            SaleOrderData orderData = mainForm.Bean.OrderData;

            //验证是否可以删单
            bool isExistItem = this.IsExistEffectItems();
            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不能删单!");
                return;
            }

            if (isExistItem)
            {
                SysUIAssistor.ShowPrompt("提示", "存在已点菜品不能删单!");
                return;
            }

            if (orderData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开单不能删单!");
                return;
            }

            FrmConfirmDialog customizeFrm = new FrmConfirmDialog();
            customizeFrm.Prompt = "真的删除吗?";
            customizeFrm.Note = "";
            customizeFrm.OffsetTop = 30;
            GLog.Instance.WriteLog("真的删除吗?", GLogEnum.FlatDialogBox);
            if (customizeFrm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The special log is written only on success, but the desk list reload and SetEnabled
            // run either way.
            var sqlresult = orderProxy.Delete(orderData); //调用消息接口
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //write special log
                SpecialOperLogService.WriteSpecialOperLog($"对餐桌{orderData.DeskData.DeskName}进行删除空单操作，订单号：{orderData.OrderNo}", orderData?.OrderNo, LogAction.DeleteEmptyOrder);
            }

            this.view.RefreshDeskList();

            this.SetEnabled();
        }

        //备注
        private void Description()
        {
            // The dialog is prefilled from Bean.OrderData.Memo, while the edited text is written
            // to the order from GetCurrentOrder.
            FrmInputDescription frm = new FrmInputDescription();
            frm.Prompt = "请输入备注：";
            frm.IsShowCloseButton = true;
            frm.Value = this.mainForm.Bean.OrderData.Memo;

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SaleOrderData orderData = this.mainForm.Bean.GetCurrentOrder();
            orderData.Memo = frm.Value;

            // Saves through UpdateSaleOrderData, then redraws the order view; an error stops
            // before the redraw.
            var sqlresult = this.orderProxy.UpdateSaleOrderData(orderData); //调用消息接口
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.view.RefreshOrder(true);
        }

        //开台
        public void Open()
        {
            // Skipped while the desk list loads. Auto refresh is paused until the end of the
            // method or a cancel.
            if (view.deskList.IsLoading)
            {
                return;
            }
            this.mainForm.IsAutoRefresh = false;

            DeskData deskData = this.mainForm.Bean.DeskData;
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk.FrmOpen frmOpen = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk.FrmOpen();
            frmOpen.CurrentDate = SysEnvironment.WorkDate;
            frmOpen.TimeSegment = SysEnvironment.WorkTimeSegment;
            frmOpen.MasterDesk = deskData;

            // A desk with sub-desk data asks what to do first. OK opens that sub-desk number,
            // marks it UnSettled and continues without showing the open dialog. Abort marks the
            // sub-desk Settled, reloads the list and stops. Any other answer stops with no change.
            if (deskData.DeskSubdata != null)
            {
                DialogResult dialogResult = SysUIAssistor.ShowDeskSubConfirm("选择操作");

                switch (dialogResult)
                {
                    case DialogResult.OK:
                        //OK:选择开第几台
                        frmOpen.OpenDeskSub(deskData.DeskSubdata.SubNum.ToString());
                        deskData.DeskSubdata.Desksubstate = DeskSubState.UnSettled;
                        var sqlresult = deskSubProxy.Update(deskData.DeskSubdata);
                        if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
                        {
                            SysUIAssistor.ShowErrorMessage(this.ParentForm, sqlresult.ErrMessage, sqlresult);
                        }
                        break;
                    case DialogResult.Abort:
                        //Abort:开新台
                        deskData.DeskSubdata.Desksubstate = DeskSubState.Settled;
                        var sqlresult1 = deskSubProxy.Update(deskData.DeskSubdata);
                        if (!string.IsNullOrEmpty(sqlresult1.ErrMessage))
                        {
                            SysUIAssistor.ShowErrorMessage(this.ParentForm, sqlresult1.ErrMessage, sqlresult1);
                        }
                        this.view.RefreshDeskList();
                        return;
                    default:
                        //Cancel:取消
                        return;
                }

            }
            else if (frmOpen.ShowDialog() != DialogResult.OK)
            {
                // Cancelling the plain open dialog turns auto refresh back on before leaving.
                this.mainForm.IsAutoRefresh = true;
                return;
            }


            //开台自动开单
            if (deskData.DeskId == frmOpen.ResultOrder.DeskId || frmOpen.ResultOrder.DeskId == 0) //判断是否为本人
            {
                // The order menu opens only when the new order belongs to this desk or carries
                // DeskId 0.
                this.view.detail.footer.OpenCookBook(deskData, frmOpen.ResultOrder, false);
            }

            // Processes pending window messages so the closed dialog is repainted away before the
            // reloads that follow.
            Application.DoEvents();

            this.view.RefreshDeskList();
            this.view.detail.Refresh();
            this.SetEnabled();
            this.view.detail.SetEnabled();

            this.mainForm.IsAutoRefresh = true;
        }

        //并桌
        public void AddDesk()
        {
            // Requires an opened desk and an order, and the desk must not be in the InActived
            // state. A missing order returns with no prompt.
            DeskData deskData = this.mainForm.Bean.DeskData;
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不能并桌!");
                return;
            }

            if (orderData == null)
            {
                return;
            }

            if (deskData.UseState == DeskState.InActived)
            {
                SysUIAssistor.ShowPrompt("提示", "未清桌不能并桌!");
                return;
            }

            this.mainForm.IsAutoRefresh = false;

            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk.FrmOpen frmOpen = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk.FrmOpen();
            frmOpen.CurrentDate = SysEnvironment.WorkDate;
            frmOpen.TimeSegment = SysEnvironment.WorkTimeSegment;
            frmOpen.MasterDesk = this.mainForm.Bean.DeskData;
            frmOpen.Title = "请调整人数，并设置桌台";

            // The open dialog, titled for adjusting guests and desks, does the merge itself; this
            // method only reloads and resets the screen afterwards.
            if (frmOpen.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Application.DoEvents();

            this.view.RefreshDeskList();

            this.SetEnabled();
            this.view.detail.SetEnabled();

            this.mainForm.IsAutoRefresh = true;
        }

        //拆桌
        public void DelDesk()
        {
            // Splitting applies to a master desk that has merged children, or to a child desk that
            // has a master.
            DeskData deskData = this.mainForm.Bean.DeskData;

            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不能拆桌!");
                return;
            }

            // Returns silently when the desk has no master and is not a usable master. For
            // example, a master whose order lists just one desk returns here.
            if (((deskData.OrderData == null) || (deskData.OrderData.DeskList.Count <= 1) || !deskData.IsExistChildDesk) && deskData.MasterDesk == null)
            {
                return;
            }

            this.mainForm.IsAutoRefresh = false;

            SaleOrderData orderDataResult = null;
            // Master case: the master's order keeps only the master's own desk, and the ids of the
            // other desks are collected with a trailing comma. For example, master 5 with children
            // 6 and 8 gives "6,8,", which is trimmed to "6,8" below.
            if (mainForm.Bean.DeskData.IsExistChildDesk && mainForm.Bean.DeskData.MasterDesk == null)
            {
                if (SysUIAssistor.ShowConfirmWithOffset("此桌为主桌，拆桌将会拆去所有并桌，确认进行拆桌？") != DialogResult.OK)
                    return;

                orderDataResult = this.mainForm.Bean.DeskData.OrderData;
                List<DeskData> deskDataListResult = new List<DeskData>();
                string currentDeskIdsStr = "";
                foreach (DeskData MoreDesk in mainForm.Bean.DeskData.OrderData.DeskList)
                {
                    if (MoreDesk.DeskId == mainForm.Bean.DeskData.DeskId)
                    {
                        deskDataListResult.Add(MoreDesk);
                        orderDataResult.DeskList = deskDataListResult;
                    }
                    else
                    {
                        currentDeskIdsStr = currentDeskIdsStr + MoreDesk.DeskId + ",";
                    }
                }

                // The query asks for each former child desk's orders with items, member info and
                // desk lists attached, in ascending order.
                SaleOrderQuery saleOrderQuery = new SaleOrderQuery();
                saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

                saleOrderQuery.Action = "desk-orders";

                saleOrderQuery.IsAttachItems = "1";

                saleOrderQuery.IsAttachMemberInfo = "1";

                //是否查询桌台集合
                saleOrderQuery.IsAttachDesks = "1";

                saleOrderQuery.IsAscOrderBy = "1";

                saleOrderQuery.DeskIds = currentDeskIdsStr.Substring(0, currentDeskIdsStr.Length - 1);

                var ds = new DeskProxy().SelectMasterDeskOrders(saleOrderQuery);
                var orderList = ds.Data;
                //在桌台移动栏设置正确的桌台状态和当前桌台條的設置為主桌台
                refreshOrder(orderDataResult);
                // A former child whose order now lists one desk has that desk flagged as master,
                // and the order is then re-saved through refreshOrder.
                foreach (SaleOrderData orderData1 in orderList)
                {
                    if (orderData1.DeskList.Count == 1)
                    {
                        orderData1.DeskList[0].IsMaster = "1";
                        refreshOrder(orderData1);
                    }
                }

            }
            else if (mainForm.Bean.DeskData.MasterDesk != null)
            {
                // Child case: the master desk is looked up by name and the first result's order is
                // used. This desk is removed from its desk list and the result saved, and then
                // each order on this desk flags its first desk as master.
                if (SysUIAssistor.ShowConfirmWithOffset("确认拆去此桌？", "", 0) != DialogResult.OK)
                    return;

                string masterDeskName = mainForm.Bean.DeskData.MasterDesk.DeskName;

                var sqlres = deskProxy.GetTableByDeskName(masterDeskName, ib: false);
                if (!string.IsNullOrEmpty(sqlres.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage($"主桌台{masterDeskName}订单查询失败！");
                    return;
                }
                orderDataResult = sqlres.Data[0].OrderData;
                List<DeskData> deskDataListResult = sqlres.Data[0].OrderData.DeskList
                    .FindAll(f => f.DeskId != mainForm.Bean.DeskData.DeskId);
                orderDataResult.DeskList = deskDataListResult;
                refreshOrder(orderDataResult);

                foreach (SaleOrderData orderData1 in mainForm.Bean.DeskData.OrderList)
                {
                    orderData1.DeskList[0].IsMaster = "1";
                    refreshOrder(orderData1);
                }
            }

            // Lets pending paint messages run before the desk list reloads.
            Application.DoEvents();//主要用与刷新界面

            this.view.RefreshDeskList();

            this.SetEnabled();
            this.view.detail.SetEnabled();

            this.mainForm.IsAutoRefresh = true;
        }

        //加桌台
        private void AddOrder(string _action)
        {
            // The result of the item check is not used here; only the desk and order guards below
            // decide.
            DeskData deskData = this.mainForm.Bean.DeskData;
            this.IsExistEffectItems();

            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不能加桌!");
                return;
            }

            // A shared order can be added only to a desk that has an order and is neither a master
            // with children nor a child of a master.
            if (deskData.OrderData == null || deskData.IsExistChildDesk || deskData.MasterDesk != null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开单不能加桌!");
                return;
            }

            //拼桌时打开新开桌窗口
            if (SysUIAssistor.ShowMaskFlatDialog(new Modules.Sale.SaleDesk.OpenDesk.FrmOpen()
            {
                Action = _action,
                MasterDesk = this.mainForm.Bean.DeskData
            }, false, null, false) != DialogResult.OK)
            {
                return;
            }
            // Sets the cache flag before UploadData reloads the desk list, then scrolls the view
            // to the newest order.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            this.view.deskList.UploadData();

            this.view.SkipToBottomOrder();
        }

        //换桌
        private void TransferOrder()
        {
            // Requires an opened desk, an order, and at least one active item before the desk
            // picker opens.
            DeskData deskData = this.mainForm.Bean.DeskData;
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            //验证是否可以转桌
            bool isExistItem = this.IsExistEffectItems();
            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不能转桌!");
                return;
            }

            if (orderData == null || (!isExistItem))
            {
                SysUIAssistor.ShowPrompt("提示", "未点菜不需要转桌!");
                return;
            }

            var sourceOrder = mainForm.Bean.GetCurrentOrder();
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk.FrmSelectDesk frm = new Modules.Sale.SaleDesk.SelectDesk.FrmSelectDesk();

            frm.Action = "transfer-order";

            frm.SelectedDeskTitle = "转移至 :";

            frm.SourceOrderTitle = "订单 :";

            frm.SelectedOrderTitle = "";

            frm.OrderData = sourceOrder;

            // The picker calls this panel's filter with action "transfer-order", which hides the
            // current desk and any desks merged with it.
            frm.BeforeLoadDesk = this.frmSelectDeskList_beforeLoadDesks;

            var dialogResult = SysUIAssistor.ShowDialog(frm, true);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            DeskData sourceDesk = this.mainForm.Bean.DeskData;

            // The first selected desk is the destination.
            DeskData destDesk = frm.ResultDeskList[0];

            //进行转桌
            var sqlresult = this.orderProxy.TransferDeskOrder(sourceOrder, sourceDesk, destDesk);
            // An error is shown but the method goes on, so the desk list reloads even when the
            // transfer failed.
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            this.view.deskList.UploadData();
        }

        //转菜
        private void TransferItem()
        {
            // Same guards as TransferOrder. No proxy call follows the picker here; after OK the
            // panel only repaints the cart grid and reloads the desk list.
            DeskData deskData = this.mainForm.Bean.DeskData;
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            bool isExistItem = this.IsExistEffectItems();

            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不能转菜!");
                return;
            }

            if (orderData == null || (!isExistItem))
            {
                SysUIAssistor.ShowPrompt("提示", "未点菜不需要转菜!");
                return;
            }

            var sourceOrder = mainForm.Bean.GetCurrentOrder();

            //弹出菜品转移界面
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk.FrmSelectDesk frm = new Modules.Sale.SaleDesk.SelectDesk.FrmSelectDesk();

            frm.Action = "transfer-item";

            frm.SelectedDeskTitle = "菜品转移至 :";

            frm.SourceOrderTitle = "订单 :";

            frm.SelectedOrderTitle = "";

            frm.OrderData = sourceOrder;

            frm.BeforeLoadDesk = this.frmSelectDeskList_beforeLoadDesks;

            var dialogResult = SysUIAssistor.ShowDialog(frm, true);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            this.view.detail.cartList.dg.Refresh();

            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            this.view.deskList.UploadData();
        }

        //清桌
        private void ClearDesk()
        {
            // Only a desk in the InActived state can be cleared. It is set to Vacancy, together
            // with today's date as a short date string.
            DeskData deskData = this.mainForm.Bean.DeskData;

            if (deskData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开台不需要清桌!");
                return;
            }

            if (deskData.UseState != DeskState.InActived)
            {
                SysUIAssistor.ShowPrompt("提示", "不是未清理状态不需要清桌!");
                return;
            }

            // Reads the same Bean.DeskData as above and wraps it in a one-item list for
            // UpdataState.
            DeskData desk_data = this.mainForm.Bean.DeskData;
            List<DeskData> deskList = new List<DeskData>();
            deskList.Add(desk_data);

            var sqlresult = new DeskProxy().UpdataState(deskList, DeskState.Vacancy, System.DateTime.Now.ToShortDateString());
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(sqlresult.ErrMessage, "");
                return;
            }

            this.view.RefreshDeskList();

            this.SetEnabled();
        }

        /// <summary>
        /// Starts ten minutes in the past so that the first urge always passes the one-minute check
        /// in Urge.
        /// </summary>
        private DateTime m_lastUrgeTime = System.DateTime.Now.AddMinutes(-10);

        #region 帮助函数

        //检测是否存在未支付的菜品
        private bool IsExistEffectItems()
        {
            // Returns true at the first item that is neither a "Premium" memo line nor Cancel nor
            // Completed. An empty item list or a missing order gives false.
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            if (orderData == null)
            {
                return false;
            }

            foreach (SaleItemData orderItem in orderData.ItemList)
            {
                if (orderItem.Memo == "Premium")
                {
                    continue;
                }

                if (orderItem.ProgressState == SaleItemProgressStatus.Cancel || orderItem.ProgressState == SaleItemProgressStatus.Completed)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as SaleOrderTool.IsCanWakeUp accepts any item; a missing order or
        /// an empty list gives false.
        /// </summary>
        private bool IsCanWakeUp()
        {
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            if (orderData == null)
            {
                return false;
            }

            foreach (SaleItemData orderItem in orderData.ItemList)
            {
                if (SaleOrderTool.IsCanWakeUp(orderItem))
                {
                    return true;
                }
            }

            return false;
        }

        //是否存在未打印的Item
        private bool IsExistNonePrintItems()
        {
            // Counts Added, NOSET and WakeUped items that are not "Premium" lines; the first match
            // returns true.
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            if (orderData == null)
            {
                return false;
            }

            foreach (SaleItemData orderItem in orderData.ItemList)
            {
                SaleItemProgressStatus state = orderItem.ProgressState;
                if (orderItem.Memo == "Premium")
                {
                    continue;
                }

                if (state == SaleItemProgressStatus.Added || state == SaleItemProgressStatus.NOSET ||
                    state == SaleItemProgressStatus.WakeUped)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when any item other than a "Premium" line is still NOSET.
        /// </summary>
        private bool IsExistNoneItems()
        {
            SaleOrderData orderData = this.mainForm.Bean.OrderData;

            if (orderData == null)
            {
                return false;
            }

            foreach (SaleItemData orderItem in orderData.ItemList)
            {
                if (orderItem.Memo == "Premium")
                {
                    continue;
                }

                if (orderItem.ProgressState == SaleItemProgressStatus.NOSET)
                {
                    return true;
                }
            }

            return false;
        }

        private string GetCurrentDeskLinkIds()
        {
            // Merges the DeskList of every order on the current desk and returns the distinct
            // DeskId values as one string.
            return mainForm.Bean.DeskData.OrderList.MergeChildList<SaleOrderData, DeskData>("DeskList")
                .GetDistinctValueString("DeskId");
        }

        //手机拒单
        private bool RejectOrder()
        {
            // Requires an order with an order number; otherwise nothing is sent and false is
            // returned.
            SaleOrderData orderData = mainForm.Bean.OrderData;
            if (orderData == null || string.IsNullOrEmpty(orderData.OrderNo))
            {
                return false;
            }

            // For a fully paid order the user must confirm first, because the refund goes back by
            // the original route; Cancel gives false.
            if (orderData.PayState == OrderPayState.PaidAll)
            {
                if (MessageBox.Show("是否拒单，拒单金额将直接原路退回?", "系统错误", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return false;
                }
            }

            var proxy = new SmartPosPro.Proxy.Mobile.MobileProxy();

            // The first attempt asks the mobile side to cancel with refund type TuidanyuanJia.
            var sqlresult = proxy.UpdateOrderStatus(orderData, SmartPosPro.LocalDAL.Mobile.MOrderStatus.outbiz_cancel,
                SmartPosPro.LocalDAL.Mobile.PayType.TuidanyuanJia);
            bool rejectStatus = true;
            // Loops until an attempt succeeds or the user leaves. For a fully paid order: Yes
            // retries with Xianjin, No retries with TuidanyuanJia, and Cancel returns false. For
            // an unpaid order: Yes retries with Xianjin and No returns false.
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                do
                {
                    try
                    {
                        DialogResult ret;
                        if (orderData.PayState == OrderPayState.PaidAll)
                        {
                            ret = MessageBox.Show("原路退回失败，是否线下处理？ \r\n是：退回现金 否：再试一次 取消：退出。", "退款异常", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                        }
                        else
                        {
                            ret = MessageBox.Show("拒单失败，是否重试？", "拒单异常", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        }


                        if (ret == DialogResult.Yes)
                        {
                            if (orderData != null && !string.IsNullOrEmpty(orderData.OrderNo))
                            {
                                rejectStatus =
                                    string.IsNullOrEmpty(proxy.UpdateOrderStatus(orderData, SmartPosPro.LocalDAL.Mobile.MOrderStatus.outbiz_cancel, SmartPosPro.LocalDAL.Mobile.PayType.Xianjin)
                                        .ErrMessage);
                            }
                        }
                        else if (ret == DialogResult.No && orderData.PayState == OrderPayState.PaidAll)
                        {
                            rejectStatus =
                                string.IsNullOrEmpty(proxy.UpdateOrderStatus(orderData, SmartPosPro.LocalDAL.Mobile.MOrderStatus.outbiz_cancel,
                                    SmartPosPro.LocalDAL.Mobile.PayType.TuidanyuanJia).ErrMessage);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception from a retry is shown and ends the rejection with false.
                        MessageBox.Show(e.Message);
                        return false;
                    }

                } while (!rejectStatus);
            }

            // After a successful rejection, the mobile proxy deletes its copy of the order and
            // then the order is returned locally. A local return error gives false even though the
            // mobile side already accepted the cancel.
            if (rejectStatus)
            {
                MessageBox.Show("手机拒单成功");
                proxy.DeleteSaleOrderData(orderData.OrderNo);

                var sqlrest = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy().ReturnOrder(orderData);
                if (!string.IsNullOrEmpty(sqlrest.ErrMessage))
                {
                    MessageBox.Show(sqlrest.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return rejectStatus;
        }

        #endregion

        //刷新会员
        public void SetMember()
        {
            // Requires an order, a desk list that is not loading, and no recorded payments. Auto
            // refresh is paused from the loading check on.
            if (mainForm.Bean.OrderData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "未开单不能刷会员!");
                return;
            }

            if (view.deskList.IsLoading)
            {
                return;
            }
            mainForm.IsAutoRefresh = false;
            SaleOrderData orderData = mainForm.Bean.OrderData;
            if (orderData != null && orderData.PayList != null && orderData.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage($"订单[{orderData.OrderNo}]已支付,不能重置会员！");
                mainForm.IsAutoRefresh = true;
                return;
            }

            Modules.Member.SetMember.FrmSetMember frm = new Modules.Member.SetMember.FrmSetMember();

            frm.StartPosition = FormStartPosition.CenterParent;
            frm.IsShowCloseButton = true;
            // The dialog opens with the order's current member, so the user can change or clear
            // it.
            frm.MemberInfo = orderData.MemberInfo;

            if (SysUIAssistor.ShowDialog(frm, false) != DialogResult.OK)
            {
                return;
            }

            // A chosen member is written to the order, and a deep copy of the order is stored in
            // Bean.BeforeSetMemberOrder.
            if (frm.MemberInfo != null)
            {
                orderData.MemberInfo = frm.MemberInfo;
                mainForm.Bean.BeforeSetMemberOrder = Serial.Copy(orderData) as SaleOrderData;
            }
            else
            {
                // Clearing the member undoes member pricing on each MemberPrice item: rate 100 and
                // price set back to original. If price × quantity differs from SaleRealAmount,
                // SaleAmount is zeroed; for example, 20 × 2 = 40 against a real amount of 36 gives
                // 0. Promotion results from the "Member" source are dropped from Tag.
                orderData.MemberInfo = null;
                orderData.MemberId = 0;

                orderData.ItemList.ForEach(i =>
                {

                    if (i.DiscountType == DiscountType.MemberPrice)
                    {
                        i.DiscountReason = DiscountReason.Null;
                        i.DiscountType = DiscountType.Null;
                        i.DiscountRate = 100;
                        i.SalePrice = i.OriginalPrice;
                        if (i.SalePrice * i.SaleQuantity != i.SaleRealAmount)
                        {
                            i.SaleAmount = 0;
                        }

                        if (i.Tag != null)
                        {
                            i.Tag = (i.Tag as List<SmartPosPro.Proxy.AOP.Promotion.ApplyResultData>)?.Where(l => l.Source != "Member").ToList();
                        }
                    }
                });
            }

            //计算促销活动，不能自己新建一个订单计算，因为行的原始价格计算优惠券需要取Tag中原始订单信息
            new SmartPosPro.Proxy.AOP.Promotion.Calculator().BrushMember(orderData);
            // Runs the "add" promotion calculation on Bean.OrderData, which is the same object as
            // orderData here. Its false result does not stop the save below.
            CalculatePromotion();

            SaleOrderData resultData = null;
            // Adds surcharges and takes the returned order.
            var sqlresult = orderProxy.AddPremium(orderData); //调用消息接口
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            resultData = sqlresult.Data;

            // The total is recomputed from four parts per item. For example, one item with 30
            // real, 2 attached, 0 child attached and 1 child price gives 33.
            resultData.SaleAmount = resultData.ItemList.Sum(x => (x.SaleRealAmount + x.AttachAmount + x.ChildAttachAmount + x.ChildddPriceAmount));
            sqlresult = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy().Update(resultData);
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                MessageBox.Show(sqlresult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Repaints both grids and reloads the detail for the current desk before auto refresh
            // resumes.
            view.detail.cartList.dg.Refresh();
            view.deskList.dg.Refresh();
            view.detail.ShowDesk(mainForm.Bean.DeskData);

            mainForm.IsAutoRefresh = true;
        }

        /// <summary>
        /// Hover colour for any RoundLabel; other senders are ignored.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            RoundLabel rlab = sender as RoundLabel;
            if (rlab == null) return;
            rlab.ForColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Restores the colour chosen by button name on mouse leave. Names without their own case,
        /// which covers every button in this panel except btnDescription, get the default light
        /// grey.
        /// </summary>
        private void btn_MouseLeave(object sender, EventArgs e)
        {

            RoundLabel rlab = sender as RoundLabel;
            if (rlab == null) return;
            switch (rlab.Name)
            {
                case "btnIncrease":
                case "btnDescription":
                    rlab.ForColor = Color.FromArgb(255, 195, 0);
                    break;
                case "btnSubtract":
                    rlab.ForColor = Color.FromArgb(80, 255, 195, 0);
                    break;
                default:
                    rlab.ForColor = Color.FromArgb(232, 233, 238);
                    break;
            }
        }


        private void btnFillingOrder_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the promotion calculation in "add" mode on the bean's order. An error is shown at
        /// the top of the screen and gives false.
        /// </summary>
        public bool CalculatePromotion()
        {
            var sqlresult = SmartPosPro.Proxy.AOP.Promotion.CalculateFace.Calculate(mainForm.Bean.OrderData, "add");
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(sqlresult.ErrMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves an order after a desk split: surcharges are added first, then SaleAmount is
        /// rebuilt from its four parts, then the order is updated. A local proxy is used instead of
        /// the field. The passed-in order is returned in every case, including on errors.
        /// </summary>
        private SaleOrderData refreshOrder(SaleOrderData orderData)
        {
            var sqlresult = new SQLResult<SaleOrderData>();
            var orderProxy = new SaleOrderProxy();

            try
            {
                sqlresult = orderProxy.AddPremium(orderData);
                if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, sqlresult.ErrMessage, sqlresult);
                    return orderData;
                }



                // The total is zeroed and summed again from every item, surcharge lines included.
                // Two items of 30 + 2 and 10 give 42.
                orderData.SaleAmount = 0;
                foreach (SaleItemData saleItemData in orderData.ItemList)
                {
                    orderData.SaleAmount += saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                }

                sqlresult = orderProxy.Update(orderData);
                if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this, sqlresult.ErrMessage, sqlresult);
                    return orderData;
                }
                else
                {
                    return orderData;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("ActionLeftPanel2:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("ActionLeftPanel2:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return orderData;
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer container, disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Button fields; each Name matches a DispatchAction case, which is how a press finds its
        /// action.
        /// </summary>
        private RoundLabel btnDiscount;
        private RoundLabel btnPrint;
        private RoundLabel btnReturn;
        private RoundLabel btnUrge;
        private System.Windows.Forms.TableLayoutPanel tbl;
        private RoundLabel btnAdd;
        private RoundLabel btnDel;
        private RoundLabel btnWakeup;
        private RoundLabel btnDeleteOrder;
        private RoundLabel btnTransferDesk;
        private RoundLabel btnTransferItem;
        private RoundLabel btnAddOrder;
        private RoundLabel btnClear;
        private System.Windows.Forms.Panel bottomcc;
        /// <summary>
        /// Public so the caption can be set from outside; it is created hidden and SetEnabled keeps
        /// it hidden.
        /// </summary>
        public CheckBoxEx ckAutoRefresh;
        private RoundLabel btnMember;

        /// <summary>
        /// Releases designer components on explicit disposal, then defers to the base control.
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
        /// Lays out one column with a 5-pixel spacer row, then a 47-pixel row for each button.
        /// btnMember, btnTransferDesk, btnTransferItem and btnClear fire buttons_click on
        /// MouseClick; the other buttons fire it on MouseDown, as soon as they are pressed.
        /// btnCreateOrder is not created here, so it reaches DispatchAction only through a direct
        /// call.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl = new System.Windows.Forms.TableLayoutPanel();
            this.btnWakeup = new RoundLabel();
            this.btnUrge = new RoundLabel();
            this.btnDiscount = new RoundLabel();
            this.btnPrint = new RoundLabel();
            this.btnReturn = new RoundLabel();
            this.btnMember = new RoundLabel();
            this.btnAdd = new RoundLabel();
            this.btnDel = new RoundLabel();
            this.btnAddOrder = new RoundLabel();
            this.btnTransferDesk = new RoundLabel();
            this.btnTransferItem = new RoundLabel();
            this.btnClear = new RoundLabel();
            this.btnDeleteOrder = new RoundLabel();
            this.bottomcc = new System.Windows.Forms.Panel();
            this.ckAutoRefresh = new CheckBoxEx();
            this.tbl.SuspendLayout();
            this.bottomcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl
            // 
            this.tbl.BackColor = System.Drawing.Color.White;
            this.tbl.ColumnCount = 1;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl.Controls.Add(this.btnWakeup, 0, 1);
            this.tbl.Controls.Add(this.btnUrge, 0, 2);
            this.tbl.Controls.Add(this.btnDiscount, 0, 3);
            this.tbl.Controls.Add(this.btnPrint, 0, 4);
            this.tbl.Controls.Add(this.btnReturn, 0, 5);
            this.tbl.Controls.Add(this.btnMember, 0, 6);
            this.tbl.Controls.Add(this.btnAdd, 0, 7);
            this.tbl.Controls.Add(this.btnDel, 0, 8);
            this.tbl.Controls.Add(this.btnAddOrder, 0, 9);
            this.tbl.Controls.Add(this.btnTransferDesk, 0, 10);
            this.tbl.Controls.Add(this.btnTransferItem, 0, 11);
            this.tbl.Controls.Add(this.btnClear, 0, 12);
            this.tbl.Controls.Add(this.btnDeleteOrder, 0, 13);
            this.tbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbl.Location = new System.Drawing.Point(1, 0);
            this.tbl.Margin = new System.Windows.Forms.Padding(0);
            this.tbl.Name = "tbl";
            this.tbl.Padding = new System.Windows.Forms.Padding(5, 0, 4, 0);
            this.tbl.RowCount = 13;
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl.Size = new System.Drawing.Size(100, 668);
            this.tbl.TabIndex = 84;
            // 
            // btnWakeup
            // 
            this.btnWakeup.BackColor = System.Drawing.Color.White;
            this.btnWakeup.BorderLableColor = System.Drawing.Color.White;
            this.btnWakeup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWakeup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWakeup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWakeup.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWakeup.FontColor = System.Drawing.Color.Black;
            this.btnWakeup.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnWakeup.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnWakeup.Location = new System.Drawing.Point(7, 10);
            this.btnWakeup.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnWakeup.Name = "btnWakeup";
            this.btnWakeup.Radian = 12;
            this.btnWakeup.Size = new System.Drawing.Size(87, 37);
            this.btnWakeup.TabIndex = 74;
            this.btnWakeup.Text = "整单即起";
            this.btnWakeup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWakeup.ViewWay = ImageView.WayView.Top;
            this.btnWakeup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnWakeup.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnWakeup.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnUrge
            // 
            this.btnUrge.BackColor = System.Drawing.Color.White;
            this.btnUrge.BorderLableColor = System.Drawing.Color.White;
            this.btnUrge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUrge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUrge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUrge.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUrge.FontColor = System.Drawing.Color.Black;
            this.btnUrge.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnUrge.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnUrge.Location = new System.Drawing.Point(7, 57);
            this.btnUrge.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnUrge.Name = "btnUrge";
            this.btnUrge.Radian = 12;
            this.btnUrge.Size = new System.Drawing.Size(87, 37);
            this.btnUrge.TabIndex = 76;
            this.btnUrge.Text = "整单催菜";
            this.btnUrge.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUrge.ViewWay = ImageView.WayView.Top;
            this.btnUrge.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnUrge.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnUrge.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnDiscount
            // 
            this.btnDiscount.BackColor = System.Drawing.Color.White;
            this.btnDiscount.BorderLableColor = System.Drawing.Color.White;
            this.btnDiscount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDiscount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDiscount.FontColor = System.Drawing.Color.Black;
            this.btnDiscount.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnDiscount.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnDiscount.Location = new System.Drawing.Point(7, 104);
            this.btnDiscount.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Radian = 12;
            this.btnDiscount.Size = new System.Drawing.Size(87, 37);
            this.btnDiscount.TabIndex = 73;
            this.btnDiscount.Text = "打折 F3";
            this.btnDiscount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDiscount.ViewWay = ImageView.WayView.Top;
            this.btnDiscount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnDiscount.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnDiscount.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.White;
            this.btnPrint.BorderLableColor = System.Drawing.Color.White;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.FontColor = System.Drawing.Color.Black;
            this.btnPrint.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnPrint.Location = new System.Drawing.Point(7, 151);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Radian = 12;
            this.btnPrint.Size = new System.Drawing.Size(87, 37);
            this.btnPrint.TabIndex = 77;
            this.btnPrint.Text = "预结 F1";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrint.ViewWay = ImageView.WayView.Top;
            this.btnPrint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnPrint.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnPrint.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.White;
            this.btnReturn.BorderLableColor = System.Drawing.Color.White;
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.FontColor = System.Drawing.Color.Black;
            this.btnReturn.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReturn.Location = new System.Drawing.Point(7, 198);
            this.btnReturn.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Radian = 12;
            this.btnReturn.Size = new System.Drawing.Size(87, 37);
            this.btnReturn.TabIndex = 83;
            this.btnReturn.Text = "整单退菜";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturn.ViewWay = ImageView.WayView.Top;
            this.btnReturn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnReturn.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnReturn.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnMember
            // 
            this.btnMember.BackColor = System.Drawing.Color.White;
            this.btnMember.BorderLableColor = System.Drawing.Color.White;
            this.btnMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMember.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMember.FontColor = System.Drawing.Color.Black;
            this.btnMember.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnMember.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnMember.Location = new System.Drawing.Point(7, 245);
            this.btnMember.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnMember.Name = "btnMember";
            this.btnMember.Radian = 12;
            this.btnMember.Size = new System.Drawing.Size(87, 37);
            this.btnMember.TabIndex = 89;
            this.btnMember.Text = "会员";
            this.btnMember.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMember.ViewWay = ImageView.WayView.Top;
            this.btnMember.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnMember.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnMember.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BorderLableColor = System.Drawing.Color.White;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.FontColor = System.Drawing.Color.Black;
            this.btnAdd.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnAdd.Location = new System.Drawing.Point(7, 292);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Radian = 12;
            this.btnAdd.Size = new System.Drawing.Size(87, 37);
            this.btnAdd.TabIndex = 82;
            this.btnAdd.Text = "并桌 \\";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAdd.ViewWay = ImageView.WayView.Top;
            this.btnAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnAdd.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnAdd.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.White;
            this.btnDel.BorderLableColor = System.Drawing.Color.White;
            this.btnDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.FontColor = System.Drawing.Color.Black;
            this.btnDel.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnDel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnDel.Location = new System.Drawing.Point(7, 339);
            this.btnDel.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnDel.Name = "btnDel";
            this.btnDel.Radian = 12;
            this.btnDel.Size = new System.Drawing.Size(87, 37);
            this.btnDel.TabIndex = 82;
            this.btnDel.Text = "拆桌";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDel.ViewWay = ImageView.WayView.Top;
            this.btnDel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnDel.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnDel.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnAddOrder
            // 
            this.btnAddOrder.BackColor = System.Drawing.Color.White;
            this.btnAddOrder.BorderLableColor = System.Drawing.Color.White;
            this.btnAddOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddOrder.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddOrder.FontColor = System.Drawing.Color.Black;
            this.btnAddOrder.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnAddOrder.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnAddOrder.Location = new System.Drawing.Point(7, 386);
            this.btnAddOrder.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnAddOrder.Name = "btnAddOrder";
            this.btnAddOrder.Radian = 12;
            this.btnAddOrder.Size = new System.Drawing.Size(87, 37);
            this.btnAddOrder.TabIndex = 87;
            this.btnAddOrder.Text = "拼桌 ]";
            this.btnAddOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAddOrder.ViewWay = ImageView.WayView.Top;
            this.btnAddOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnAddOrder.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnAddOrder.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnTransferDesk
            // 
            this.btnTransferDesk.BackColor = System.Drawing.Color.White;
            this.btnTransferDesk.BorderLableColor = System.Drawing.Color.White;
            this.btnTransferDesk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransferDesk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransferDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransferDesk.FontColor = System.Drawing.Color.Black;
            this.btnTransferDesk.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnTransferDesk.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnTransferDesk.Location = new System.Drawing.Point(7, 433);
            this.btnTransferDesk.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnTransferDesk.Name = "btnTransferDesk";
            this.btnTransferDesk.Radian = 12;
            this.btnTransferDesk.Size = new System.Drawing.Size(87, 37);
            this.btnTransferDesk.TabIndex = 85;
            this.btnTransferDesk.Text = "转桌 [";
            this.btnTransferDesk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTransferDesk.ViewWay = ImageView.WayView.Top;
            this.btnTransferDesk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnTransferDesk.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnTransferDesk.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnTransferItem
            // 
            this.btnTransferItem.BackColor = System.Drawing.Color.White;
            this.btnTransferItem.BorderLableColor = System.Drawing.Color.White;
            this.btnTransferItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransferItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransferItem.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransferItem.FontColor = System.Drawing.Color.Black;
            this.btnTransferItem.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnTransferItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnTransferItem.Location = new System.Drawing.Point(7, 480);
            this.btnTransferItem.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnTransferItem.Name = "btnTransferItem";
            this.btnTransferItem.Radian = 12;
            this.btnTransferItem.Size = new System.Drawing.Size(87, 37);
            this.btnTransferItem.TabIndex = 85;
            this.btnTransferItem.Text = "转菜";
            this.btnTransferItem.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTransferItem.ViewWay = ImageView.WayView.Top;
            this.btnTransferItem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnTransferItem.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnTransferItem.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.White;
            this.btnClear.BorderLableColor = System.Drawing.Color.White;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.FontColor = System.Drawing.Color.Black;
            this.btnClear.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnClear.Location = new System.Drawing.Point(7, 527);
            this.btnClear.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Radian = 12;
            this.btnClear.Size = new System.Drawing.Size(87, 37);
            this.btnClear.TabIndex = 89;
            this.btnClear.Text = "清桌 Del";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClear.ViewWay = ImageView.WayView.Top;
            this.btnClear.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnClear.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnClear.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnDeleteOrder
            // 
            this.btnDeleteOrder.BackColor = System.Drawing.Color.White;
            this.btnDeleteOrder.BorderLableColor = System.Drawing.Color.White;
            this.btnDeleteOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteOrder.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteOrder.FontColor = System.Drawing.Color.Black;
            this.btnDeleteOrder.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnDeleteOrder.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnDeleteOrder.Location = new System.Drawing.Point(7, 574);
            this.btnDeleteOrder.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.btnDeleteOrder.Name = "btnDeleteOrder";
            this.btnDeleteOrder.Radian = 12;
            this.btnDeleteOrder.Size = new System.Drawing.Size(87, 37);
            this.btnDeleteOrder.TabIndex = 88;
            this.btnDeleteOrder.Text = "删除空单";
            this.btnDeleteOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeleteOrder.ViewWay = ImageView.WayView.Top;
            this.btnDeleteOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            this.btnDeleteOrder.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnDeleteOrder.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // bottomcc
            // 
            this.bottomcc.BackColor = System.Drawing.Color.White;
            this.bottomcc.Controls.Add(this.ckAutoRefresh);
            this.bottomcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomcc.Location = new System.Drawing.Point(1, 668);
            this.bottomcc.Name = "bottomcc";
            this.bottomcc.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.bottomcc.Size = new System.Drawing.Size(100, 48);
            this.bottomcc.TabIndex = 85;
            // 
            // ckAutoRefresh
            // 
            this.ckAutoRefresh.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckAutoRefresh.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckAutoRefresh.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.ckAutoRefresh.CheckBoxStyle = CheckBoxCustomStyle.Button;
            this.ckAutoRefresh.Checked = true;
            this.ckAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAutoRefresh.ClickScaleX = 0;
            this.ckAutoRefresh.ClickScaleY = 0;
            this.ckAutoRefresh.CornerTip.BackColor = System.Drawing.Color.FromArgb(255, 100, 89);
            this.ckAutoRefresh.CornerTip.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.ckAutoRefresh.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckAutoRefresh.CornerTip.Height = 20;
            this.ckAutoRefresh.CornerTip.MinValue = 99;
            this.ckAutoRefresh.CornerTip.OffsetY = -1;
            this.ckAutoRefresh.CornerTip.OffseX = 0;
            this.ckAutoRefresh.CornerTip.Value = 0;
            this.ckAutoRefresh.CornerTip.Width = 25;
            this.ckAutoRefresh.Data = null;
            this.ckAutoRefresh.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckAutoRefresh.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckAutoRefresh.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckAutoRefresh.DisplayMember = null;
            this.ckAutoRefresh.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ckAutoRefresh.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.ckAutoRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckAutoRefresh.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckAutoRefresh.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ckAutoRefresh.GetItemContentHandler = null;
            this.ckAutoRefresh.IsFullBounds = true;
            this.ckAutoRefresh.IsIgnoreChecked = false;
            this.ckAutoRefresh.ItemBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.ckAutoRefresh.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckAutoRefresh.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckAutoRefresh.ItemForeColor = System.Drawing.Color.DarkGray;
            this.ckAutoRefresh.Items = null;
            this.ckAutoRefresh.Location = new System.Drawing.Point(5, -10);
            this.ckAutoRefresh.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.ckAutoRefresh.MouseOverForeColor = System.Drawing.Color.White;
            this.ckAutoRefresh.Name = "ckAutoRefresh";
            this.ckAutoRefresh.OffsetWidth = 0;
            this.ckAutoRefresh.ParentObject = null;
            this.ckAutoRefresh.Radius = 8;
            this.ckAutoRefresh.SelectedBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.ckAutoRefresh.SelectedBorderColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.ckAutoRefresh.SelectedBottomLineOffsetY = 0;
            this.ckAutoRefresh.SelectedBottomLineWidth = 3;
            this.ckAutoRefresh.SelectedFont = null;
            this.ckAutoRefresh.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ckAutoRefresh.SelectedStyle = SelectedStyle.None;
            this.ckAutoRefresh.Size = new System.Drawing.Size(90, 53);
            this.ckAutoRefresh.TabIndex = 15;
            this.ckAutoRefresh.Text = "自动刷新";
            this.ckAutoRefresh.TextOffsetY = 0;
            this.ckAutoRefresh.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckAutoRefresh.UseVisualStyleBackColor = false;
            this.ckAutoRefresh.Visible = false;
            this.ckAutoRefresh.CheckedChanged += new System.EventHandler(this.ckAutoRefresh_checkedChanged);
            // 
            // ActionLeftPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.Controls.Add(this.bottomcc);
            this.Controls.Add(this.tbl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ActionLeftPanel";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Size = new System.Drawing.Size(101, 716);
            this.tbl.ResumeLayout(false);
            this.bottomcc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
