/*
 * Puts a quick pay-mode list and a single account button under the desk's order detail, and routes
 * both into checkout for the order held in mainForm.Bean. A pay-mode click or the account button
 * goes through mainForm.Bean.LockHandel to Pay, QuickPay or Pay(string). Each of these checks the
 * current order, may gather the desk's linked orders through a selection dialog, and weighs
 * unweighed online items. It then either shows the shared FrmPay dialog or hands a merged order to
 * PaymentTool.MobilePay, and on success clears the orders and redraws the desk. OpenCookBook opens
 * the ordering form for one or all linked desks and sends newly added items to kitchen, receipt
 * and label printing. Most paths switch mainForm.IsAutoRefresh off or leave it off while they run,
 * and turn it back on at the end.
 */
#region INCLUDE

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectMutilOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Microsoft.WinControls;
using Microsoft.WinControls.Default;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Microsoft.Common.Extensoin;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.CookBook;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;

#endregion

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail
{
    /// <summary>
    /// Holds no order state of its own: the desk, the current order and the pre-member snapshot are
    /// all read from mainForm.Bean when an action runs, so the panel always works on whatever desk
    /// the main form has selected at that moment.
    /// </summary>
    public class ActionBottomPanel : UserControl
    {

        /// <summary>
        /// Used only by WeightHandle to save an order to the proxy after one of its items has been
        /// weighed.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy m_saleOrderProxy = new SaleOrderProxy();
        private SaleOrderDao saleOrderDao = new SaleOrderDao();

        private FrmMain mainForm;
        private DefaultView view;
        private Detail cart;
        private FrmPay payForm;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label btnAccount;

        /// <summary>
        /// InitializeComponent creates only btnAccount here; the quick-pay list is not built until
        /// OnLoad, so InitData and InitChildOrder must not run before the control has loaded.
        /// </summary>
        public ActionBottomPanel(FrmMain _mainForm, DefaultView _view, Detail _cart)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.cart = _cart;
        }

        #region LOAD & INIT FACE
        /// <summary>
        /// InitFace must come before SetEnabled and before any later InitData call, because it is
        /// where quickPayView is created and filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            SetEnabled();

        }

        QuickPayView quickPayView;

        /// <summary>
        /// Each call creates a new QuickPayView, docks it to fill the panel, hooks its item clicks
        /// to paylist_click and adds it to Controls, then loads its data.
        /// </summary>
        public void InitFace()
        {
            quickPayView = new QuickPayView(mainForm);
            quickPayView.Dock = DockStyle.Fill;
            quickPayView.OnItemClick += new EventHandler(paylist_click);
            this.Controls.Add(quickPayView);
            InitData();
        }

        /// <summary>
        /// Reloads the pay modes shown in the quick-pay list and then rebinds the current order.
        /// frmChild_closed calls it again, so changes made in the settings form show up in the
        /// list.
        /// </summary>
        public void InitData()
        {
            quickPayView.LoadData();
            InitChildOrder();
        }

        /// <summary>
        /// Points the quick-pay view at the order mainForm.Bean holds right now. It needs calling
        /// again whenever the bean switches to another order, or the list keeps the old one.
        /// </summary>
        public void InitChildOrder()
        {
            quickPayView.SaleOrder = mainForm.Bean.OrderData;
        }

        #endregion

        /// <summary>
        /// The sender is the CheckBoxEx that was clicked, and its Data carries the PayModeData it
        /// stands for. The SXP, WX, ZFB and ZDY codes go to Pay(string), the mobile-pay path. Every
        /// other code, including CAS, goes to QuickPay. Each call is wrapped by
        /// mainForm.Bean.LockHandel with a caption built from the code.
        /// </summary>
        private void paylist_click(Object sender,EventArgs e)
        {
            var obj = sender as Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx;
            // Only a click that leaves the item checked starts a payment. A click that unchecks it
            // returns at once and skips the SetEnabled calls below.
            if (!obj.Checked)
            {
                return;
            }
            var item = obj.Data as PayModeData;
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx).Text, "paylist_click"), GLogEnum.Operate);
            switch (item.PayModeCode)
            {
                //多平台支付
                case "SXP":
                    mainForm.Bean.LockHandel("SXP快捷结账", Pay, "SXP");
                    break;
                case "WX":
                    mainForm.Bean.LockHandel("WX快捷结账", Pay, "WX");
                    break;
                case "ZFB":
                    mainForm.Bean.LockHandel("ZFB快捷结账", Pay, "ZFB");
                    break;
                case "ZDY":
                    mainForm.Bean.LockHandel("ZDY快捷结账", Pay, "ZDY");
                    break;
                default:
                    mainForm.Bean.LockHandel(item.PayModeCode + "快捷结账", QuickPay, item.PayModeCode);
                    break;
            }

            
            // Runs after LockHandel returns, so both this panel and the cart re-evaluate their
            // state once the checkout path has finished or stopped.
            SetEnabled();
            cart.SetEnabled();
        }

        #region SYSTEM MENU

        /// <summary>
        /// Hosts FrmSet_Other inside the main form as a docked, non-top-level child. When it
        /// closes, frmChild_closed reloads the quick-pay list, so any pay-mode changes made there
        /// are picked up.
        /// </summary>
        private void ShowOtherSetting()
        {
            var form = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.FrmSet_Other();
            if (form != null)
            {
                mainForm.Controls.Add(form);
                form.Dock = DockStyle.Fill;
                form.TopMost = false;
                form.TopLevel = false;
                form.FormClosed += frmChild_closed;                
            }
            if (form != null)
            {
                form.Caption = "其他";
                form.Show();
                form.BringToFront();
            }
            else
            {
                MessageBox.Show("功能未实现！");
            }
        }

        /// <summary>
        /// Reloads the pay modes and rebinds the current order after the embedded settings form
        /// closes.
        /// </summary>
        private void frmChild_closed(object sender, FormClosedEventArgs e)
        {
            InitData();
        }
        #endregion

        #region ACTIONS

        /// <summary>
        /// Wired to MouseDown rather than Click. The action is chosen by the control's Name, so
        /// renaming btnAccount in the designer without changing the case in DispatchAction leaves
        /// the button doing nothing.
        /// </summary>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "SaleDesk.Index.Detail.ActionBottomPanel", (sender as Control).Name, (sender as Control).Text), GLogEnum.Operate);
            string name = ((Control)sender).Name;
            this.DispatchAction(name);
        }
        /// <summary>
        /// 支付
        /// </summary>
        public void Pay()
        {
            // Settles the current order through the full FrmPay dialog. It uses no preset pay mode
            // and is what the account button runs.
            DeskData deskData = mainForm.Bean.DeskData;
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData order =mainForm.Bean.OrderData;
            // An order with no items stops here with a prompt, before any checked flags or dialogs
            // are touched.
            if (order.ItemList.Count == 0)
            {
                Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！");
                return;
            }
            order.AuxState.Checked = "1";
            // Clears the checked flag on every order of the desk and then sets it again on the
            // current one. If the current order is in deskData.OrderList, it ends as the only
            // checked order there. GetAccountOrders returns the orders whose AuxState.Checked is
            // "1".
            foreach (var drder in deskData.OrderList)
            {
                drder.AuxState.Checked = "0";
            }
            order.AuxState.Checked = "1";
            
            List<SaleOrderData> _orderList = null;
            // Merging is needed when the desk has more than one order, is a child of a master
            // desk, or its order spans several desks. For example, a desk with two orders opens
            // the selection dialog. A null result means the query failed or the dialog was
            // cancelled, so checkout stops.
            if (deskData.OrderList.Count > 1 || deskData.MasterDesk != null || deskData.OrderData.DeskList.Count > 1)
            {
                _orderList = GetAccountOrders();
                if (_orderList == null)
                {
                    return;
                }
            }
            // Builds the list checked for weight items: the current order plus any selected
            // orders. The current order may also be among the selected ones, but WeightHandle
            // skips items already marked weighed, so a second visit does not prompt again.
            var _weightorderList = new List<SaleOrderData>();
            if (order != null)
                _weightorderList.Add(order);
            if (_orderList != null && _orderList.Count > 0)
                _weightorderList.AddRange(_orderList);
            // HasWeightItem shows the prompt when an online order still has unweighed weight
            // items. WeightHandle then runs the weigh dialogs, and checkout continues only if that
            // returns true.
            if (HasWeightItem(_weightorderList) && !WeightHandle(_weightorderList))
            {
                return;
            }
            // FrmPay.Instance is a shared instance, so every bean field used here is set again on
            // each call. OrderList is reset to null, and the merged orders come in only through
            // SetMergeOrder. The dialog gets the result of Serial.Copy(order) rather than the
            // bean's order itself.
            var frmPay = FrmPay.Instance;
            frmPay.Bean.SaleOrder = Serial.Copy(order) as SaleOrderData;
            frmPay.Bean.OrderList = null;
            // The pre-member snapshot is passed only when the order has a member and the bean
            // holds such a snapshot. Otherwise BeforeSetMemberOrder keeps whatever value the
            // shared form already had.
            if (order.MemberInfo != null && mainForm.Bean.BeforeSetMemberOrder!=null)
            {
                frmPay.Bean.BeforeSetMemberOrder = Serial.Copy(mainForm.Bean.BeforeSetMemberOrder) as SaleOrderData;
            }
            frmPay.SetMergeOrder(_orderList);
            // Only a confirmed payment uploads data, removes the paid orders from the bean and
            // redraws the desk. A cancelled dialog leaves the bean's orders unchanged.
            if (frmPay.ShowDialog() == DialogResult.OK)
            {
                DataExchangeProxy exProxy = new DataExchangeProxy();
                exProxy.UploadData(true);

                mainForm.Bean.ClearOrders(order, _orderList);

                this.view.detail.ShowDesk(this.mainForm.Bean.DeskData);

                
            }
            else
            {
                var result = frmPay.IsPrintedBill;
            }


            // Runs whether the dialog was confirmed or cancelled, so the desk order reception flag
            // and the main form's auto refresh are back on after a finished checkout. The early
            // returns above skip it.
            Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            mainForm.IsAutoRefresh = true;
            GC.Collect();
        }
        public void QuickPay(string _payModeCode)
        {
            // Same preparation as Pay: empty check, checked flags, linked-order selection and
            // weighing. After that, CAS is settled through PayByCash, and any other code opens
            // FrmPay with that pay mode preselected.
            DeskData desdDeskData = mainForm.Bean.DeskData;
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData order = mainForm.Bean.OrderData;
            if (order.ItemList.Count == 0)
            {
                SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！", "", 30, null, true);
                return;
            }
            order.AuxState.Checked = "1";
            foreach (var drder in desdDeskData.OrderList)
            {
                drder.AuxState.Checked = "0";
            }
            order.AuxState.Checked = "1";

            List<SaleOrderData> _orderList = null;
            if (desdDeskData.OrderList.Count > 1 || desdDeskData.MasterDesk != null || desdDeskData.OrderData.DeskList.Count > 1)
            {
                _orderList = GetAccountOrders();
                if (_orderList == null)
                {
                    return;
                }
            }
            var _weightorderList = new List<SaleOrderData>();
            if (order != null)
                _weightorderList.Add(order);
            if (_orderList != null && _orderList.Count > 0)
                _weightorderList.AddRange(_orderList);
            if (HasWeightItem(_weightorderList) && !WeightHandle(_weightorderList))
            {
                return;
            }
            if (_payModeCode == "CAS")
            {
                // CAS is settled through PayByCash rather than ShowDialog. The outcome is then
                // read from processor.Face.DialogResult, not from a dialog return value.
                var cashFrmPay = FrmPay.Instance;
                cashFrmPay.Bean.SaleOrder = Serial.Copy(order) as SaleOrderData;
                cashFrmPay.Bean.OrderList = null;
                if (order.MemberInfo != null && mainForm.Bean.BeforeSetMemberOrder != null)
                {
                    cashFrmPay.Bean.BeforeSetMemberOrder = Serial.Copy(mainForm.Bean.BeforeSetMemberOrder) as SaleOrderData;
                }
                cashFrmPay.SetMergeOrder(_orderList);
                // When PayByCash returns false, the method returns here without setting
                // IsReceivedDeskOrder and IsAutoRefresh at the end.
                if (!cashFrmPay.PayByCash())
                {
                    return;
                }
                if (cashFrmPay.processor.Face.DialogResult == DialogResult.OK)
                {
                    DataExchangeProxy exProxy = new DataExchangeProxy();
                    exProxy.UploadData(true);
                    mainForm.Bean.ClearOrders(order, _orderList);
                    this.view.RefreshDeskList();
                }
                else
                {
                    // Even without a confirmed payment, a bill that the form reports as printed
                    // still causes the desk list to refresh.
                    var result = cashFrmPay.IsPrintedBill;
                    if (result)
                        this.view.RefreshDeskList();
                }
            }
            else
            {
                var _frmPay = FrmPay.Instance;
                _frmPay.Bean.SaleOrder = Serial.Copy(order) as SaleOrderData;
                _frmPay.Bean.OrderList = null;
                // A one-shot handler: it clears itself first, so later uses of the shared FrmPay
                // do not preselect this pay mode again. It then selects the pay mode through
                // paySelectPanel.QuickPayByCode after the form has been shown.
                _frmPay.AfterShow = (send, ev) =>
                {
                    _frmPay.AfterShow = null;
                    _frmPay.paySelectPanel.QuickPayByCode(_payModeCode);
                };
                if (order.MemberInfo != null && mainForm.Bean.BeforeSetMemberOrder != null)
                {
                    _frmPay.Bean.BeforeSetMemberOrder = Serial.Copy(mainForm.Bean.BeforeSetMemberOrder) as SaleOrderData;
                }
                _frmPay.SetMergeOrder(_orderList);
                if (_frmPay.ShowDialog() == DialogResult.OK)
                {
                    DataExchangeProxy exProxy = new DataExchangeProxy();
                    exProxy.UploadData(true);
                    mainForm.Bean.ClearOrders(order, _orderList);
                    this.view.RefreshDeskList();
                }
                else
                {
                    var result = _frmPay.IsPrintedBill;
                    if (result)
                        this.view.RefreshDeskList();
                }
            }
            
            Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            mainForm.IsAutoRefresh = true;
            GC.Collect();
        }
        public void Pay(string _payModeCode)
        {
            // Mobile-pay path for the four codes routed from paylist_click. The order and its
            // selected linked orders are merged into one, any odd amount is trimmed into a pay
            // item, and the result goes to PaymentTool.MobilePay. Clean-up runs in the
            // AfterShowDialog callback, not after the call returns.
            DeskData deskData = mainForm.Bean.DeskData;
            SaleOrderData _order = mainForm.Bean.OrderData;
            if (_order.ItemList.Count == 0)
            {
                Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！");
                return;
            }
            _order.AuxState.Checked = "1";
            foreach (var drder in deskData.OrderList)
            {
                drder.AuxState.Checked = "0";
            }
            _order.AuxState.Checked = "1";

            List<SaleOrderData> _orderList = null;
            if (deskData.OrderList.Count > 1 || deskData.MasterDesk != null || deskData.OrderData.DeskList.Count > 1)
            {
                _orderList = GetAccountOrders();
                if (_orderList == null)
                {
                    return;
                }
            }
            var _weightorderList = new List<SaleOrderData>();
            if (_order != null)
                _weightorderList.Add(_order);
            if (_orderList != null && _orderList.Count > 0)
                _weightorderList.AddRange(_orderList);
            if (HasWeightItem(_weightorderList) && !WeightHandle(_weightorderList))
            {
                return;
            }

            // With no linked orders, SetMergeOrder returns _order itself. In that case the odd pay
            // item below is added straight to the bean's current order's PayList.
            SaleOrderData order = SetMergeOrder(_order, _orderList);
            // OddFace.TrimOdd supplies the amount to trim. CreatPayItem_Odd replaces any earlier
            // odd pay item with one for this amount, or only removes it when the amount is zero.
            decimal odd = OddFace.TrimOdd(order);

            CreatPayItem_Odd(order, odd);
            var param = new MobilePayParameters();
            param.CallerForm = mainForm;
            // The bean is cleared, the desk list refreshed and the auto-refresh flags restored
            // only when MobilePay invokes this callback.
            param.AfterShowDialog = (s, e) =>
            {
                mainForm.Bean.ClearOrders(_order, _orderList);
                this.view.RefreshDeskList();

                Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                mainForm.IsAutoRefresh = true;
                GC.Collect();
            };
            Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.PaymentTool.MobilePay(order, _payModeCode, Evmetor.Client.WinApps.POS.Common.SysEnvironment.MaskForm, param, "");
        }

        /// <summary>
        /// 合并订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="_orderList"></param>
        /// <returns></returns>
        public SaleOrderData SetMergeOrder(SaleOrderData order, List<SaleOrderData> _orderList)
        {
            // A lone order is returned as is, with its id and number wrapped in single quotes as
            // the source lists. For example, OrderId A1 gives SourceIds 'A1'.
            if (_orderList == null || _orderList.Count == 0)
            {
                order.SourceIds = "'" + order.OrderId + "'";
                order.SourceNos = "'" + order.OrderNo + "'";
                return order;
            }

            // The combined order is a new order created by the proxy with the "TF" prefix. If
            // creation fails, an error box is shown and the original order is returned unmerged.
            SaleOrderData _combineOrder = CreateInitOrder(null, "TF");
            if (_combineOrder == null)
            {
                return order;
            }
            // Items and pay entries of every selected order are appended, and consumer counts and
            // sale amounts are summed. Orders with 2 and 3 guests and amounts 50 and 30 give 5
            // guests and 80. Desks are added once per DeskId. Only orders in _orderList are
            // merged, so the order passed in counts only if it is in that list.
            foreach (var someorder in _orderList)
            {
                foreach (var item in someorder.ItemList)
                {
                    _combineOrder.ItemList.Add(item);
                }
                foreach (var item in someorder.PayList)
                {
                    _combineOrder.PayList.Add(item);
                }
                _combineOrder.ConsumerCount += someorder.ConsumerCount;
                _combineOrder.SaleAmount += someorder.SaleAmount;
                foreach (var deskd in someorder.DeskList)
                {
                    if (!_combineOrder.DeskList.Select(f => f.DeskId).Contains(deskd.DeskId))
                        _combineOrder.DeskList.Add(deskd);
                }
            }
            // The order number and FromType are taken from the first selected order. CardNo joins
            // the desk names: desks A and B build ",A,B", and Substring(1) drops the leading comma
            // to give "A,B".
            if (_orderList.Count > 0)
            {
                _combineOrder.OrderNo = _orderList[0].OrderNo;
                _combineOrder.FromType = _orderList[0].FromType;
                string _cardno = string.Empty;
                _combineOrder.DeskList.ForEach(f =>
                {
                    _cardno += "," + f.DeskName;
                });
                _combineOrder.CardNo = _cardno.Substring(1);
            }
            _combineOrder.SourceIds = _orderList.GetIDS<SaleOrderData>("OrderId");
            _combineOrder.SourceNos = _orderList.GetIDS<SaleOrderData>("OrderNo");
            // For an order number starting with MB, or an order whose FromType is 外卖, the
            // UpdateTime values of the source orders are also gathered.
            if (_combineOrder.OrderNo.StartsWith("MB") || _combineOrder.FromType == OrderFromType.外卖)
            {
                _combineOrder.UpdateTime = _orderList.GetIDS<SaleOrderData>("UpdateTime", false);
            }
            return _combineOrder;
        }

        /// <summary>
        /// Removes the first existing odd pay item. The break right after Remove is required,
        /// because continuing a foreach over a list that has just changed throws. When the new
        /// amount is zero, the order is left with no odd item.
        /// </summary>
        private void CreatPayItem_Odd(SaleOrderData _order, decimal _odd)
        {
            foreach (var item in _order.PayList)
            {
                if (item.PayAction == PayAction.抹零)
                {
                    _order.PayList.Remove(item);
                    break;
                }
            }
            if (_odd == Decimal.Zero)
                return;
            // The new item takes its order id and number from the order, and its tenant and branch
            // from the logged-in environment. An odd amount of 0.3 gives a pay item with PayAmount
            // 0.3 under the pay mode returned by SelectPayMode.
            var oddStatus = new PayItemData();
            oddStatus.OrderId = _order.OrderId;
            oddStatus.OrderNo = _order.OrderNo;
            oddStatus.PayCardNo = "";
            oddStatus.TenantId = SysEnvironment.TenantData.TenantId;
            oddStatus.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            oddStatus.PayAction = PayAction.抹零;
            oddStatus.PayMode = SelectPayMode();
            oddStatus.PayAmount = _odd;
            _order.PayList.Add(oddStatus);
        }
        public void SetEnabled()
        {
        }

        public void OpenCookBook(DeskData _sourcDeskData = null, SaleOrderData _sourceOrderData = null, bool AllDesk = false)
        {
           
            // Auto refresh is turned off while ordering. It is turned back on only at the end of
            // the confirmed path; a cancelled form returns before that.
            mainForm.IsAutoRefresh = false;
            var mainBean = mainForm.Bean;

            // A child desk that has no order of its own yet needs confirmation before ordering. In
            // single-desk mode, the bean then creates an order for the current desk.
            if (mainBean.OrderData == null && _sourceOrderData == null && IsChildDesk())
            {
                if (SysUIAssistor.ShowConfirmWithOffset(AllDesk ? "真的要【多台】点菜吗？" : "真的要【单独】点菜吗？") != DialogResult.OK)//是否继续确认
                {
                    return;
                }
                if (!AllDesk)
                {
                    mainForm.Bean.InitCurrentDeskOrder();
                }
            }


            List<SaleOrderData> orderList = new List<SaleOrderData>();
            var _order = _sourceOrderData;//选中订单
            if (_order == null)
            {
                // Without a source order, the bean's current order is used. A missing order or an
                // order without a number ends the method quietly.
                _order = mainForm.Bean.GetCurrentOrder();//当前单号
                if (_order == null || String.IsNullOrEmpty(_order.OrderNo))
                {
                    return;
                }
            }
            if (AllDesk == true)  // 所有的桌台的单据
            {
                // In all-desk mode, orders are gathered only when the desk has several orders or
                // linked desks. Otherwise orderList stays empty and the form gets an empty
                // SaleOrderList.
                if (mainBean.DeskData.OrderList.Count > 1
                    || mainBean.DeskData.MasterDesk != null
                    || mainBean.DeskData.OrderData.DeskList.Count > 1)
                {
                    orderList = GetAccountOrdersForBind();
                    if (orderList == null)
                    {
                        return;
                    }
                }
            }
            else  // 当前点选中的桌台
            {
                // In single-desk mode, the form works on one copy made by
                // SaleOrderTool.CopySaleOrderData, not on the bean's order.
                orderList.Add(SaleOrderTool.CopySaleOrderData(_order));
            }

            foreach (SaleOrderData order in orderList)
            {
                // Any order with pay entries blocks adding items for the whole batch. The error
                // names the first paid order found.
                if (order.PayList != null && order.PayList.Count > 0)
                {
                    SysUIAssistor.ShowErrorMessage(String.Format("订单[{0}]已支付,不能进行加菜！", order.OrderNo));
                    return;
                }
            }
            mainForm.InitSellOffData();

            GLog.Instance.WriteLog(String.Format("点击[{1}]订单[{2}]:{0}", "SaleDesk.Index.Detail.ActionBottomPanel", "点菜", _order.OrderNo), GLogEnum.Operate);

            //主单的OrderData对象
            SaleOrderData orderData = SaleOrderTool.CopySaleOrderData(_order);


            // FrmCookBook.Instance is shared. A cached instance only refreshes its data, and a new
            // one builds its UI first. Either way, every property set above replaces what an
            // earlier call left there.
            var form = FrmCookBook.Instance;
            form.DeskData = (_sourcDeskData == null ? mainBean.DeskData : _sourcDeskData);
            form.SaleOrder = orderData;
            form.OriSaleOrder = orderData;
            form.SaleOrderList = orderList;
            form.Caller = "desk";

            if (FrmCookBook.IsCache)
            {
                form.RefreshData();
            }
            else
            {
                form.InitUI();
            }

            if (SysUIAssistor.ShowDialog(form, true) == DialogResult.OK)
            {
                List<SaleOrderData> list = form.SaleOrderList;

                // The order whose CardNo matches the one ordered from becomes the bean's current
                // order. Every returned order is printed with its own ItemNewList.
                foreach (SaleOrderData item in list)
                {
                    if (item.CardNo == _order.CardNo)
                    {
                        mainForm.Bean.ReplaceCurrentOrder(item);
                    }
                    PrintOrder(item, item.ItemNewList);
                }
                // An empty CardNo marks the main order. In that case the last order in the
                // returned list becomes the current one.
                if (_order.CardNo == "")
                {
                    mainForm.Bean.ReplaceCurrentOrder(list[list.Count - 1]);//主单的话默认是最后一次
                }
                this.view.RefreshOrder(false);
                this.view.deskList.dg.Refresh();
            }
            else
            {
                form.Visible = false;
                SetEnabled();
                return;
            }

            this.view.deskList.wsSearch.Text = "";
            SetEnabled();

            GC.Collect();
            form.Visible = false;
            mainForm.IsAutoRefresh = true;
        }

        /// <summary>
        /// Public entry that logs which caller asked for printing before running the private
        /// PrintOrder.
        /// </summary>
        public void PrintOrder(SaleOrderData _newOrder, List<SaleItemData> _newitemDatas, string from)
        {
            GLog.Instance.WriteLog(string.Format("[{0}]调用桌台的打印订单", from), GLogEnum.Debug);
            PrintOrder(_newOrder, _newitemDatas);
        }

        private bool IsChildDesk()
        {
            return mainForm.Bean.DeskData.MasterDesk != null ? true : false;
        }

        /// <summary>
        /// Each action first stops auto refresh and clears the desk search box. Names other than
        /// btnAccount do nothing but still run the steps after the switch.
        /// </summary>
        public void DispatchAction(string _name)
        {
            this.mainForm.IsAutoRefresh = false;
            this.mainForm.defaultView.deskList.wsSearch.Text = "";
            switch (_name)
            {
                case "btnAccount":
                    // An operator without the settle-accounts grant must pass FrmGaveAuthority for
                    // that grant. Cancelling it returns early, so the steps after the switch do
                    // not run and auto refresh stays off.
                    if (!SysEnvironment.LoginData.OperatorData.GrantOption.SettleAccounts)
                    {
                        FrmGaveAuthority frm = new FrmGaveAuthority(PosOperatorGrant.结账, 0);
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    mainForm.Bean.LockHandel("结账", Pay);
                    break;
                   

            }
            this.SetEnabled();

            // After the action, keyboard focus goes back to the desk search box.
            Evmetor.Client.WinApps.POS.Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            this.mainForm.defaultView.deskList.wsSearch.TextBox.Focus();
            this.mainForm.defaultView.deskList.wsSearch.SetFocus(false);

        }

        private List<SaleOrderData> GetAccountOrders()
        {
            // For a desk that belongs to a desk group, the orders come from SelectMasterOrders,
            // which marks every one as checked; otherwise the desk's own OrderList is used. The
            // group id is the master desk's id for a child desk, or this desk's id when it is
            // itself the master. The dialog returns null on cancel, and only checked orders on OK.
            DeskData deskData = mainForm.Bean.DeskData;
            List<SaleOrderData> _orderList = deskData.OrderList;
            if (deskData.MasterDesk != null || deskData.OrderData.DeskList.Count > 1)
            {
                int _master = deskData.MasterDesk != null ? deskData.MasterDesk.DeskId : deskData.DeskId;
                _orderList = SelectMasterOrders(_master);
                if (_orderList == null || _orderList.Count == 0)
                {
                    return null;
                }
            }

            FrmSelectDeskOrderMutil frm = new FrmSelectDeskOrderMutil();
            frm.Action = "pay";
            frm.Title = "请选择要结算的单据";
            frm.OrderList = _orderList;
            if (SysUIAssistor.ShowMaskFlatDialog(frm) != DialogResult.OK) { return null; }
            return frm.OrderList.GetChildList<SaleOrderData>("AuxState.Checked", "1");
        }
        private List<SaleOrderData> GetAccountOrdersForBind()
        {
            // Like GetAccountOrders but with no dialog. In a desk group, any desk with no order
            // among the master's orders gets a new blank order from mainForm.Bean.CreateInitOrder,
            // linked both ways. With desks 1, 2 and 3 and orders only on 1 and 3, desk 2 gets one.
            // Without a group, the desk's own OrderList is returned as is.
            DeskData selectDeskData = mainForm.Bean.DeskData;
            List<DeskData> allDeskList = new List<DeskData>();
            SaleOrderData addOrder = null;
            List<SaleOrderData> orderList = selectDeskData.OrderList;
            if (selectDeskData.MasterDesk != null || selectDeskData.OrderData.DeskList.Count > 1)
            {
                if (selectDeskData.MasterDesk == null)
                {
                    allDeskList = selectDeskData.OrderData.DeskList;
                }
                else
                {
                    allDeskList = selectDeskData.MasterDesk.OrderData.DeskList;
                }
                int _master = selectDeskData.MasterDesk != null ? selectDeskData.MasterDesk.DeskId : selectDeskData.DeskId;
                orderList = SelectMasterOrders(_master);
                if (orderList == null)
                {
                    return null;
                }
                foreach (DeskData data in allDeskList)
                {
                    if (!orderList.Exists(p => { return p.DeskData.DeskId == data.DeskId; }))
                    {
                       
                        addOrder = mainForm.Bean.CreateInitOrder();
                        data.OrderList.Add(addOrder);
                        addOrder.DeskList.Add(data);
                        orderList.Add(addOrder);
                    }
                }


            }
            return orderList;
        }

        private bool IsExistItems()
        {
            // Returns true on the first cart row whose item Memo is not "Premium", and false when
            // every row is Premium or the grid is empty.
            foreach (DataGridViewRow row in this.view.detail.cartList.dg.Rows)
            {
                SaleItemData itme = row.DataBoundItem as SaleItemData;
                if (itme.Memo != "Premium")
                {
                    return true;
                }

            }
            return false;
        }
        private void PrintOrder(SaleOrderData _newOrder, List<SaleItemData> _newitemDatas)
        {
            KitPrintType _kitPrintType;
            //厨打 只打加菜的 菜品
            try
            {
                // The standard kitchen print is used when the order's non-Premium items are
                // exactly as many as the new non-Premium items, as on a brand new order. An order
                // of 5 such items with 2 new ones gets the add/remove type instead. Kitchen print
                // failures are logged, not thrown.
                if (_newOrder.ItemList.Where(f => f.Memo != "Premium").Count() == _newitemDatas.Where(f => f.Memo != "Premium").Count())
                    _kitPrintType = KitPrintType.标准;
                else
                    _kitPrintType = KitPrintType.加菜减菜菜品;

                KitchenPrintProxy kitchenPrintProxy = new KitchenPrintProxy();
                kitchenPrintProxy.KitPrint(_newOrder, _newitemDatas, _kitPrintType);
            }
            catch (Exception e)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("厨打失败：{0}", e), GLogEnum.Debug);
            }
            // The receipt prints on a background task. Its errors are shown unless the message
            // contains 未开启.
            Task.Factory.StartNew(new Action(() =>
            {
                PrintTemplate template = new PrintTemplate();
                var result = template.TotalReceipt(_newOrder, _newitemDatas, true, false, tryagain: 1);
                if (!string.IsNullOrEmpty(result.ErrMessage) && !result.ErrMessage.Contains("未开启"))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    return;
                }
            }));



            //标签打印 标签机会重复打印
            Task.Factory.StartNew(new Action(() =>
            {
                try
                {
                    PrintTemplate template = new PrintTemplate();

                    template.PrintLabel(_newOrder, _newitemDatas, true, 1);

                }
                catch (Exception e)
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("标签打印失败：{0}", e), GLogEnum.Debug);
                }
            }));

            // Runs right after the two print tasks are started, without waiting for them.
            UpdateProgressState(_newOrder);



        }

        private bool WeightHandle(List<SaleOrderData> saleOrderDatas)
        {
            // Only orders from online ordering are weighed. Each unweighed weight item opens
            // FrmWeigh, and a cancelled dialog or a failed save returns false. An exception is
            // logged, and b is still returned as true.
            bool b = true;
            try
            {
                if (saleOrderDatas == null || saleOrderDatas.Count == 0) return true;
                foreach (var _saleOrder in saleOrderDatas)
                {
                    //只有线上点餐才会进行称重处理
                    if (_saleOrder.FromType == OrderFromType.线上点菜)
                    {
                        foreach (var sellItem in _saleOrder.ItemList)
                        {
                            //如果存在称重菜，那么进行相关处理
                            if (sellItem.ItemData != null && sellItem.ItemData.DefaultOptionData != null &&
                                sellItem.ItemData.DefaultOptionData.IsWeight == "Y" &&
                                sellItem.WeightState == Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SaleItemWeightStatus.未称)
                            {
                                decimal _oldsalequantity = sellItem.SaleQuantity;

                                if (SysUIAssistor.ShowDialog(new SaleDefault.Weigh.FrmWeigh(sellItem)) != DialogResult.OK) return false;                                

                                foreach (var childitem in sellItem.ChildItems)
                                {
                                    decimal _dec = 1;
                                    if (_oldsalequantity != 0)
                                        _dec = _oldsalequantity;
                                        // Runs for every child item; the if above only picks the
                                        // divisor, falling back to 1 when the old quantity is 0.
                                        // Old 1 and new 1.5 turn a child quantity of 2 into 3.
                                        childitem.SaleQuantity = childitem.SaleQuantity * sellItem.SaleQuantity / _dec;
                                }

                                // Rounding to three places happens after the children were scaled
                                // with the unrounded quantity. The stock update then receives the
                                // rounded change in quantity.
                                sellItem.SaleQuantity = Math.Round(sellItem.SaleQuantity, 3);
                                sellItem.WeightState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SaleItemWeightStatus.已称;
                                SellAssistor.UpdateQuantity(sellItem.ItemData, sellItem.SaleQuantity - _oldsalequantity);
                                // Each weighed item saves its whole order through the proxy right
                                // away, so several weight items in one order cause several saves.
                                var resultItem = m_saleOrderProxy.Update(_saleOrder);
                                if (!string.IsNullOrEmpty(resultItem.ErrMessage))
                                {
                                    SysUIAssistor.ShowErrorMessage(resultItem.ErrMessage);
                                    return false;
                                }
                            }
                        }

                    }
                }
                cart.RefreshOrder(true);
            }
            catch (Exception EX)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(String.Format("结账处理称重菜时出错:{0}", EX.Message), GLogEnum.Debug);
            }
            return b;
        }

        private bool HasWeightItem(List<SaleOrderData> _weightorderList)
        {
            // Stops at the first unweighed weight item in an online order and shows the prompt
            // once. With no such item, or an empty or null list, it returns false without any
            // prompt.
            var b = false;
            if (_weightorderList != null && _weightorderList.Count > 0)
            {
                foreach (var _saleorder in _weightorderList)
                {
                    if (b) break;
                    if (_saleorder.FromType == OrderFromType.线上点菜)
                    {
                        foreach (var sellItem in _saleorder.ItemList)
                        {
                            //如果存在称重菜，那么不能结账需要先进行称重
                            if (sellItem.ItemData != null && sellItem.ItemData.DefaultOptionData != null &&
                                sellItem.ItemData.DefaultOptionData.IsWeight == "Y" &&
                                sellItem.WeightState == Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SaleItemWeightStatus.未称)
                            {
                                b = true;
                                break;
                            }
                        }
                    }
                }
                if (b)
                {SysUIAssistor.ShowPromptWithOffset("线上称重菜需先称重修改重量后才能结账！", "可以点击菜品列表中对应的称重菜进行修改", 30, null, true); }
            }
            return b;
        }

        /// <summary>
        /// 选择支付方式
        /// </summary>
        /// <returns></returns>
        private PayModeData SelectPayMode()
        {
            // 设置查询数据
            PayModeQuery payModeQuery = new PayModeQuery();
            // Looks up the ODD pay mode for the tenant. On a lookup error the message is shown,
            // and a local PayModeData with code ODD and name 抹零 is returned so the odd item still
            // has a pay mode.
            payModeQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            payModeQuery.PayModeCode = "ODD";
            // 根据查询条件查询
            SQLResult<PayModeData> res = new SmartPosPro.Proxy.BaseInfo.PayMode.PayModeProxy().SelectById(payModeQuery);
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(res.ErrMessage);
                var _oddpay = new PayModeData();
                _oddpay.PayModeCode = "ODD";
                _oddpay.PayModeName = "抹零";
                return _oddpay;
            }
            return res.Data;
        }


        /// <summary>
        /// 查询所有订单
        /// </summary>
        /// <returns>所有订单对象.</returns>
        public List<SaleOrderData> SelectMasterOrders(int _deskId)
        {
            // Fetches every order of a desk group by master desk id, with items, member info and
            // desks attached, in ascending order. Each order is marked checked, so the selection
            // dialog starts with all of them selected. Query errors show a message box and return
            // null.
            List<SaleOrderData> saleorderdatas = null;
            try
            {
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.MasterDeskId = _deskId;
                query.IsAttachItems = "1";
                query.IsAttachMemberInfo = "1";
                query.IsAttachDesks = "1";
                query.IsAscOrderBy = "1";
                var proxy = new SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy();
                SQLResult<List<SaleOrderData>> sqlResult = proxy.SelectMasterDeskOrders(query);
                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("ActionBottomPanel->1:[{0}]", sqlResult.ErrMessage), GLogEnum.Debug);
                    MessageBox.Show("ActionBottomPanel->1:" + sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                saleorderdatas = sqlResult.Data;
                foreach (SaleOrderData order in saleorderdatas)
                {
                    order.AuxState.Checked = "1";
                }
            }
            catch (Exception ex)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("ActionBottomPanel->2:[{0}]", ex.Message), GLogEnum.Debug);
                MessageBox.Show("ActionBottomPanel->2:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return saleorderdatas;
        }

        /// <summary>
        /// 将未厨打菜品的状态改为已厨打
        /// </summary>
        /// <param name="_newOrder">订单.</param>
        /// <returns>SaleItemData.SQLResult</returns>
        private bool UpdateProgressState(SaleOrderData _newOrder)
        {
            // The proxy moves every item of the order number from 未处理 to 已处理. On failure a message
            // box is shown and false is returned, and the local items are left as they were.
            _newOrder.ItemList.GetIDS<SaleItemData>("SaleItemId", "ProgressState", SaleItemProgressStatus.未处理.ToString(), false);


            // 调用更新菜品方案
            SQLResult<SaleItemData> res = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy().UpdateItemListProgressState(_newOrder.OrderNo, SaleItemProgressStatus.未处理, SaleItemProgressStatus.已处理);


            // 判断是否有错误
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("ActionBottomPanel->3:[{0}]", res.ErrMessage), GLogEnum.Debug);
                MessageBox.Show("ActionBottomPanel->3:" + res.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Mirrors the server change on the in-memory items so the order matches the stored
            // state without being reloaded.
            foreach (var item in _newOrder.ItemList)
            {
                if (item.ProgressState == SaleItemProgressStatus.未处理)
                {
                    item.ProgressState = SaleItemProgressStatus.已处理;
                }
            }
            return true;
        }
        private SaleOrderData CreateInitOrder(SaleOrderData _order, string _pix)
        {
            // Asks the proxy for a blank order with the given prefix. Errors are logged and shown,
            // and null is returned, which SetMergeOrder treats as "do not merge".
            SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy proxy = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy();
            SQLResult<SaleOrderData> res = proxy.CreateInitOrder(_order, _pix);

            // 判断是否有错误
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog(string.Format("ActionBottomPanel->4:[{0}]", res.ErrMessage), GLogEnum.Debug);
                MessageBox.Show("ActionBottomPanel->4:" + res.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return res.Data;
        }
        #endregion

        #region DESIGNER

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnAccount is a Label, not a Button. It reacts on MouseDown through buttons_click, and
        /// its Name value is the key DispatchAction switches on.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAccount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnAccount
            // 
            this.btnAccount.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAccount.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAccount.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccount.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnAccount.Location = new System.Drawing.Point(282, 0);
            this.btnAccount.Margin = new System.Windows.Forms.Padding(0);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(122, 66);
            this.btnAccount.TabIndex = 32;
            this.btnAccount.Text = "结账Enter";
            this.btnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // ActionBottomPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnAccount);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ActionBottomPanel";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(404, 66);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
