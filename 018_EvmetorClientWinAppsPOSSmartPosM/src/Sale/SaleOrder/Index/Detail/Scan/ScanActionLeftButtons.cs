/*
 * Drives the action buttons for the sale order currently held in mainForm.Bean.OrderData on the
 * scan detail screen: urge, whole-order discount, return, pre-settlement print, reprint, local
 * delete and download to local. One mouse handler logs the click, picks the action from the sender
 * control's Name, and then recomputes which buttons are enabled. The actions read or replace that
 * shared order, call SaleOrderProxy, MobileProxy, KitchenPrintProxy or PrintTemplate, and finish
 * by reloading the view's order list or calling scanDetail.RefreshOrder. SetEnabled decides
 * availability from both the order's State and the tab currently selected in
 * view.orderList.statusPanel.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan
{
    public partial class ScanActionLeftButtons : UserControl
    {
        /// <summary>
        /// Host form whose Bean.OrderData is the order every action reads; several actions replace
        /// it with a re-read copy or a new empty SaleOrderData.
        /// </summary>
        private FrmMain mainForm;
        /// <summary>
        /// Supplies the order list; actions call SelectData, DeleteRow or LoadData on it, and
        /// SetEnabled reads the name of its status panel's current tab.
        /// </summary>
        private DefaultView view;
        /// <summary>
        /// Refreshed through RefreshOrder after actions that change the order; Return also uses its
        /// footer to reject mobile orders.
        /// </summary>
        private ScanDetail scanDetail;
        /// <summary>
        /// Shared proxy for progress updates, discounts, returns and re-reading an order by
        /// OrderNo; PrePrint and DownOrder create their own instances instead.
        /// </summary>
        private SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// Only stores the collaborators; the initial button states are computed later in OnLoad,
        /// because SetEnabled reads mainForm and view.
        /// </summary>
        public ScanActionLeftButtons(FrmMain _mainForm, DefaultView _view, ScanDetail _scanDetail)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            scanDetail = _scanDetail;
        }

        /// <summary>
        /// Runs after the constructor has stored mainForm and view, so SetEnabled can read them
        /// when setting the first button states.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetEnabled();
        }

        /// <summary>
        /// Single click handler shared by the buttons. A sender whose Name matches no case is still
        /// logged and still triggers SetEnabled.
        /// </summary>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            if (mainForm == null || mainForm.Bean.OrderData == null) { return; }

            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]单据[{2}]:{3}", (sender as Control).Name, (sender as Control).Text, mainForm.Bean.OrderData.OrderNo, "ScanActionLeftButtons"), GLogEnum.ButtonOper);

            switch ((sender as Control).Name)
            {
                case "btnUrge":
                    UpdateProgressState(SaleItemProgressStatus.Urge, SaleItemProgressStatus.TakeOrder);
                    break;
                case "btnDiscount": Discount(); break;
                // An order with any PayList entry is refused here, before the type-specific return
                // runs. Mobile orders go through Return, which rejects through the footer; other
                // orders go through ReturnBill, which returns on the server and prints.
                case "btnReturn":
                    SaleOrderData saleOrderData = mainForm.Bean.OrderData;
                    if (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0)
                    {
                        SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,为了保留数据记录,请先结账后在查交易处进行退单！", saleOrderData.OrderNo));
                        break;
                    }
                    else if (saleOrderData != null && saleOrderData.FromType == OrderFromType.Mobile)
                    {
                        Return();
                    }
                    else
                    {
                        ReturnBill();
                    }
                    // Runs after Return or ReturnBill even when they exit early, but not after the
                    // paid-order refusal above, which breaks out first.
                    view.orderList.SelectData();
                    break;
                case "btnPrint": PrePrint(); break;
                case "btnRePrint": RePrint(); break;
                case "btnDelOrder": DelOrder(); break;
                case "btnDownOrder": DownOrder(); break;
            }

            // Re-evaluated after every action because actions can change the order's State or swap
            // OrderData for a new empty order.
            SetEnabled();
        }

        /// <summary>
        /// Public refresh entry that skips SetEnabled while the form or its order is missing.
        /// </summary>
        public void SetFace()
        {
            if (mainForm == null || mainForm.Bean.OrderData == null) { return; }
            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            SetEnabled();
        }

        /// <summary>
        /// Works in layers: it first enables all buttons except delete when an order exists, then
        /// disables groups by order state and status tab. Example: a Receive order on the
        /// "allonline" tab keeps urge, discount, return, print, reprint and download enabled. The
        /// same order on "finished" loses the first four and download, while reprint stays enabled
        /// unless the state is UnKnowOr.
        /// </summary>
        public void SetEnabled()
        {
            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            if (saleOrderData != null)
            {
                btnUrge.Enabled = true;
                btnDiscount.Enabled = true;
                btnReturn.Enabled = true;
                btnPrint.Enabled = true;
                btnRePrint.Enabled = true;
                btnDelOrder.Enabled = false;
                btnDownOrder.Enabled = true;
            }
            // The null test comes first, so statusPanel is only consulted when an order exists.
            // Any state other than Receive or AlreadyAdv disables the order-changing buttons on
            // every tab.
            if (saleOrderData == null || view.orderList.statusPanel.CurrentData.Name == "unReceive" || view.orderList.statusPanel.CurrentData.Name == "finished" || (saleOrderData.State != OrderState.Receive && saleOrderData.State != OrderState.AlreadyAdv))
            {
                btnUrge.Enabled = false;
                btnDiscount.Enabled = false;
                btnReturn.Enabled = false;
                btnPrint.Enabled = false;
                // Reprint survives the block above for most states; only a missing order or the
                // UnKnowOr state turns it off.
                if (saleOrderData == null || saleOrderData.State == OrderState.UnKnowOr)
                {
                    btnRePrint.Enabled = false;
                }
            }

            if (saleOrderData == null || view.orderList.statusPanel.CurrentData.Name == "finished" || view.orderList.statusPanel.CurrentData.Name == "allonline")
            {
                btnDelOrder.Enabled = false;
            }

            // Because && binds tighter than ||, this reads (state is neither Receive nor
            // AlreadyAdv) or tab is "finished" or tab is not "allonline". Download is therefore
            // possible only on the "allonline" tab for Receive or AlreadyAdv orders.
            if (saleOrderData == null || ((saleOrderData.State != OrderState.Receive && saleOrderData.State != OrderState.AlreadyAdv ||
                view.orderList.statusPanel.CurrentData.Name == "finished" || view.orderList.statusPanel.CurrentData.Name != "allonline")))
            {
                btnDownOrder.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the new progress state and persists it. Mobile orders go through MobileProxy and
        /// are then re-read into OrderData. Other orders go through SaleOrderProxy with _whereState
        /// as the extra argument, and their items are updated in memory. The urge button passes
        /// Urge with TakeOrder.
        /// </summary>
        private void UpdateProgressState(SaleItemProgressStatus _state, SaleItemProgressStatus _whereState)
        {
            SaleOrderProxy proxy = orderProxy;
            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            // Set before branching so that both proxies receive the order already carrying the new
            // state.
            saleOrderData.ProgressState = _state;

            if (saleOrderData != null && saleOrderData.FromType == OrderFromType.Mobile)
            {
                MobileProxy mobileProxy = new MobileProxy();
                SQLResult<SaleOrderData> updateResult = mobileProxy.UpdateProgressStateOrder(saleOrderData, _state);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    MessageBox.Show("更新手机订单制作进度到服务器失败->0！原因:" + updateResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // If the re-read fails, the in-memory order keeps the changed ProgressState and
                // the old OrderData stays in place.
                SQLResult<SaleOrderData> result = orderProxy.SelectSaleOrderData(saleOrderData.OrderNo);
                if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null)
                {
                    mainForm.Bean.OrderData = result.Data;
                }
            }
            else
            {
                SQLResult<SaleOrderData> updateResult = proxy.UpdateOrderProgressState(saleOrderData, _whereState);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("ScanActionLeftButtons->1:[{0}]", updateResult.ErrMessage), GLogEnum.Error);
                    MessageBox.Show("ScanActionLeftButtons->1:" + updateResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // Items are changed only after the store update succeeds, so a failed update
                // returns without touching them.
                foreach (SaleItemData itemData in saleOrderData.ItemList)
                {
                    itemData.ProgressState = _state;
                }
            }
            // Uses the local saleOrderData, not any re-read copy. Either failure branch above
            // returns before any kitchen ticket is printed.
            PrintStatus(_state, saleOrderData, saleOrderData.ItemList);
            scanDetail.RefreshOrder();
        }

        /// <summary>
        /// Applies or cancels a whole-order discount, escalates to an authorization dialog when the
        /// operator lacks the right, persists the result through DiscountOrder, and then re-reads
        /// the order.
        /// </summary>
        private void Discount()
        {
            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            if (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行打折！", saleOrderData.OrderNo));
                return;
            }

            // These defaults are applied only when cancelling an existing WholeOrderDiscount after
            // confirmation; otherwise the dialog supplies the mode and value.
            DiscountMode discountMode = DiscountMode.Discount;
            decimal discountValue = 100;

            if (saleOrderData.DiscountType == DiscountType.WholeOrderDiscount)
            {
                DialogResult confirmResult = SysUIAssistor.ShowConfirmWithOffset("已有折扣，是否取消折扣?", "", 30, null, true);
                if (confirmResult != DialogResult.OK)
                {
                    return;
                }
            }
            else
            {
                FrmInputDiscount dialog = new FrmInputDiscount("整单折扣");
                dialog.IsShowCloseButton = true;


                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                discountMode = dialog.DiscountMode;
                discountValue = dialog.Value;
            }

            // The first attempt uses the logged-in operator's DiscountLimitAmount. The
            // authorization branch below is reached only when this call returns an empty
            // ErrMessage.
            SQLResult<bool> result1 = SaleOrderTool.SetSaleOrderDiscount(saleOrderData, discountMode, discountValue, SysEnvironment.LoginData.OperatorData.DiscountLimitAmount, DiscountType.WholeOrderDiscountByAdmin);
            if (!string.IsNullOrEmpty(result1.ErrMessage))
            {
                MessageBox.Show(result1.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DiscountBill || result1.ErrKey == "nogrant")
            {
                // Tag text is cut at the first '.' and parsed as a short: "85.00" becomes 85. A
                // string without a dot after its first character is parsed whole, and short.Parse
                // throws on text that is not an integer.
                String oper = result1.Tag.ToString();
                if (oper.IndexOf('.') > 0)
                {
                    oper = oper.Split(new char[] { '.' })[0];
                }

                DialogResult result2 = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.DiscountBill, short.Parse(oper)), false, null, true);
                if (result2 != DialogResult.OK)
                {
                    return;
                }


                // Retried with the parsed value in place of the operator's limit, after the
                // authorization dialog returned OK.
                result1 = SaleOrderTool.SetSaleOrderDiscount(saleOrderData, discountMode, discountValue, short.Parse(oper), DiscountType.WholeOrderDiscountByAdmin);
                if (!string.IsNullOrEmpty(result1.ErrMessage))
                {
                    MessageBox.Show(result1.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            SQLResult<SaleOrderData> result3 = orderProxy.DiscountOrder(saleOrderData);
            if (!string.IsNullOrEmpty(result3.ErrMessage))
            {
                MessageBox.Show(result3.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Re-read so the form shows the stored discount; if the read fails, the locally
            // modified order remains.
            SQLResult<SaleOrderData> result = orderProxy.SelectSaleOrderData(saleOrderData.OrderNo);
            if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null)
            {
                mainForm.Bean.OrderData = result.Data;
            }
            scanDetail.RefreshOrder();
        }

        /// <summary>
        /// Returns a whole mobile order. Authorization is required unless the operator has the
        /// ReturnItem grant or the UserCode equals the literal string checked here. No ReturnOrder
        /// call is made; after a reason is entered, the footer's RejectOrder carries out the
        /// rejection.
        /// </summary>
        private void Return()
        {
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ReturnItem && !SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001"))
            {
                DialogResult dgresult = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.ReturnItem, 0), false);
                if (dgresult != DialogResult.OK)
                {
                    return;
                }
            }

            FrmInputDescription frm = new FrmInputDescription();
            frm.Prompt = "请输入退菜理由：";
            frm.IsShowCloseButton = true;
            DialogResult result = SysUIAssistor.ShowMaskFlatDialog(frm, false);
            if (result != DialogResult.OK)
            {
                return;
            }

            var saleOrderData = mainForm.Bean.OrderData;
            saleOrderData.ReturnReason = frm.Value;

            scanDetail.footer.RejectOrder("手机整单退菜成功");
            view.orderList.DeleteRow(saleOrderData.OrderNo);

            // A new empty order replaces the old one rather than null, so code reading OrderData
            // afterwards still gets an object with default values.
            mainForm.Bean.OrderData = new SaleOrderData();
            scanDetail.RefreshOrder();
        }

        /// <summary>
        /// Public, so it checks btnReturn.Enabled itself to respect SetEnabled's rules when called
        /// from outside the button. Order of steps: grant check, PayAmount refusal, reason, server
        /// ReturnOrder; only after that succeeds are stock, kitchen, receipt and list updated.
        /// </summary>
        public void ReturnBill()
        {
            if (!btnReturn.Enabled) { return; }
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ReturnItem)
            {
                DialogResult dgresult = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.ReturnItem, 0), false);
                if (dgresult != DialogResult.OK) { return; }
            }

            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            if (saleOrderData.PayAmount > 0)
            {
                SysUIAssistor.ShowPrompt("系统提示", string.Format("订单[{0}]已支付金额[{1}],不能整单退", saleOrderData.OrderNo, saleOrderData.PayAmount));
                return;
            }

            FrmInputDescription frm = new FrmInputDescription();
            frm.Prompt = "请输入退菜理由：";
            frm.IsShowCloseButton = true;
            DialogResult result = SysUIAssistor.ShowMaskFlatDialog(frm, false);
            if (result != DialogResult.OK) { return; }
            saleOrderData.ReturnReason = frm.Value;

            SQLResult<SaleOrderData> returnResult = orderProxy.ReturnOrder(saleOrderData);
            if (!string.IsNullOrEmpty(returnResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("系统提示", returnResult.ErrMessage);
                return;
            }

            // Restores stock for items with CategoryId above zero. The cast happens before
            // negation, so a SaleQuantity of 2.5 becomes (int)2.5 = 2 and then -2.
            saleOrderData.ItemList.ForEach((SaleItemData itemData) =>
            {
                if (itemData.ItemData.CategoryId > 0)
                {
                    SellAssistor.UpdateQuantity(itemData .ItemData, ((int)itemData.SaleQuantity * -1));
                }
            });

            // The kitchen return ticket is sent synchronously. The total receipt is printed on a
            // background task, and errors containing the marked text are not shown.
            new KitchenPrintProxy().KitPrint(saleOrderData, saleOrderData.ItemList, KitPrintType.Return);

            Task.Factory.StartNew(() =>
            {
                var templeteResult = new PrintTemplate().TotalReceipt(saleOrderData, saleOrderData.ItemList, false,true);
                if (!string.IsNullOrEmpty(templeteResult.ErrMessage) && !templeteResult.ErrMessage.Contains("未开启"))
                {
                    SysUIAssistor.ShowErrorMessage(templeteResult.ErrMessage);
                }
            });

            // The task above keeps its captured saleOrderData, so replacing OrderData here does
            // not affect the receipt being printed.
            view.orderList.DeleteRow(saleOrderData.OrderNo);
            mainForm.Bean.OrderData = new SaleOrderData();
            scanDetail.RefreshOrder();
        }

        /// <summary>
        /// Printing the pre-settlement receipt comes first; the state moves to PreSettled only if
        /// that print succeeded. If UpdateState fails, the in-memory order still carries
        /// PreSettled.
        /// </summary>
        private void PrePrint()
        {
            SaleOrderData saleOrderData = mainForm.Bean.OrderData;
            if (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能预结账单！", saleOrderData.OrderNo));
                return;
            }

            PrintTemplate template = new PrintTemplate();
            SQLResult<string> templateResult = template.SaleReceipt(saleOrderData, saleOrderData.ItemList, "预结账单");
            if (!string.IsNullOrEmpty(templateResult.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(templateResult.ErrMessage);
                return;
            }

            saleOrderData.State = OrderState.PreSettled;
            SQLResult<SaleOrderData> updateResult = new SaleOrderProxy().UpdateState(saleOrderData);
            if (!string.IsNullOrEmpty(updateResult.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(updateResult.ErrMessage);
                return;
            }

            // After a successful update, the re-read order is no longer Receive or AlreadyAdv, so
            // the SetEnabled call in buttons_click disables urge, discount, return and print.
            SQLResult<SaleOrderData> result = orderProxy.SelectSaleOrderData(saleOrderData.OrderNo);
            if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null)
            {
                mainForm.Bean.OrderData = result.Data;
            }
        }

        /// <summary>
        /// Sends kitchen, label and total-receipt prints on a background task, reporting each
        /// outcome separately and continuing past failures.
        /// </summary>
        private void RePrint()
        {
            var _order = mainForm.Bean.OrderData;
            if (_order == null)
            {
                SysUIAssistor.ShowErrorMessage("请选择需要重新打印的订单！");
                return;
            }

            try
            {
                Task.Factory.StartNew(() =>
                {
                    PrintTemplate template = new PrintTemplate();
                    KitchenPrintProxy kitProxy = new KitchenPrintProxy();
                    MobileProxy proxy = new MobileProxy();

                    if (kitProxy.Enable)
                    {
                        //发送厨打
                        kitProxy.KitPrint(_order, _order.ItemList, KitPrintType.Normal);
                        SysUIAssistor.ShowPromptWithOffset("已发送厨打打印指令！");
                    }
                    else
                    {
                        SysUIAssistor.ShowPromptWithOffset("厨打设置未开启");
                    }

                    //发送标签打印
                    SQLResult<string> lResult = template.PrintLabel(_order, _order.ItemList);
                    if (string.IsNullOrEmpty(lResult.ErrMessage))
                    {
                        SysUIAssistor.ShowPromptWithOffset("标签已打印！");
                    }
                    else
                    {
                        SysUIAssistor.ShowPromptWithOffset(lResult.ErrMessage);
                    }

                    //发送小票
                    SQLResult<string> sResult = template.TotalReceipt(_order, _order.ItemList);
                    if (string.IsNullOrEmpty(sResult.ErrMessage))
                    {
                        SysUIAssistor.ShowPromptWithOffset("小票总单已打印！");
                    }
                    else
                    {
                        SysUIAssistor.ShowPromptWithOffset(sResult.ErrMessage);
                    }
                }).ContinueWith(t =>
                {
                    Exception ex = t.Exception.GetBaseException();
                    GLog.Instance.WriteLog(string.Format("重新打印订单[{0}]失败:{1}", _order.OrderNo, ex.Message), GLogEnum.Error);
                    SysUIAssistor.ShowPrompt("重新打印订单异常", ex.Message);
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("重新打印订单[{0}]失败:{1}", _order.OrderNo, ex.Message), GLogEnum.Error);
                SysUIAssistor.ShowPrompt("重新打印订单异常", ex.Message);
            }
        }

        /// <summary>
        /// Refuses missing or paid orders. The confirmation text differs for mobile orders, but
        /// both order types are deleted through MobileProxy.DeleteSaleOrderData.
        /// </summary>
        private void DelOrder()
        {
            SaleOrderData _order = mainForm.Bean.OrderData;
            if (_order == null)
            {
                SysUIAssistor.ShowErrorMessage("请选择需要删除的订单！");
                return;
            }

            if (_order.PayList != null && _order.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能删除！", _order.OrderNo));
                return;
            }

            string msg = string.Empty;
            if (_order.FromType == OrderFromType.Mobile)
            {
                msg = string.Format("[{0}]订单将只在本地删除，不影响线上订单查询。确认删除？", _order.OrderNo);
            }
            else
            {
                msg = string.Format("[{0}]订单将被直接删除无法还原。确认删除？", _order.OrderNo);
            }

            DialogResult dialogResult = SysUIAssistor.ShowConfirm(msg);
            if (dialogResult != DialogResult.OK) { return; }

            GLog.Instance.WriteLog(string.Format("服务员[{0}/{1}]手动删除订单。", SysEnvironment.LoginData.OperatorData.UserCode, SysEnvironment.LoginData.OperatorData.UserName, _order.OrderNo), GLogEnum.DeleteOper);

            MobileProxy proxy = new MobileProxy();
            try
            {
                // The list reloads only when the delete returns true; a false result shows no
                // message.
                if (proxy.DeleteSaleOrderData(_order.OrderNo))
                {
                    SysUIAssistor.ShowPrompt(string.Format("本地成功删除订单[{0}]", _order.OrderNo));
                    view.orderList.LoadData();
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt(string.Format("本地删除订单[{0}]失败，原因:{1}", _order.OrderNo, ex.Message));
            }
        }

        /// <summary>
        /// Downloads a mobile order into local storage. A paid order already in Receive or
        /// AlreadyAdv is instead committed, marked Finish remotely, deleted locally and printed as
        /// a settlement receipt.
        /// </summary>
        private void DownOrder()
        {
            SaleOrderData _order = mainForm.Bean.OrderData;
            if (_order == null)
            {
                SysUIAssistor.ShowErrorMessage("请选择需要下传到本地的手机订单！");
                return;
            }

            // Orders in the Normal state are refused before any proxy call.
            if (_order.State == OrderState.Normal)
            {
                SysUIAssistor.ShowErrorMessage("已完成的手机订单不能下传！");
                return;
            }

            SaleOrderProxy proxy = new SaleOrderProxy();
            try
            {
                if (_order.PayState == OrderPayState.AlreadyPay && _order.PayList != null && _order.PayList.Count > 0)
                {
                    if (_order.State == OrderState.Receive || _order.State == OrderState.AlreadyAdv)
                    {
                        GLog.Instance.WriteLog(string.Format("手机订单[{0}]手动下传时,已接单且已付款，流转到订单上传中", _order.OrderNo), GLogEnum.DeleteOper);
                        MobileProxy mProxy = new MobileProxy();
                        SQLResult<bool> submitResult = mProxy.CommitMobileOrder(_order);
                        if (!string.IsNullOrEmpty(submitResult.ErrMessage))
                        {
                            SysUIAssistor.ShowErrorMessage(this.ParentForm, submitResult.ErrMessage, submitResult);
                            return;
                        }

                        // A status-update error is shown but does not stop the flow; the prompt,
                        // local delete, print and reload still follow.
                        SQLResult<JObject> statusResult = mProxy.UpdateOrderStatus(_order, MOrderStatus.Finish, SmartPosPro.LocalDAL.Mobile.PayType.AlreadyPay);
                        if (!string.IsNullOrEmpty(statusResult.ErrMessage))
                        {
                            SysUIAssistor.ShowErrorMessage(this.ParentForm, statusResult.ErrMessage, statusResult);
                        }

                        SysUIAssistor.ShowPrompt(string.Format("订单[{0}]已支付,自动进行结账！", _order.OrderNo));
                        mProxy.DeleteSaleOrderData(_order.OrderNo);


                        // The settlement receipt is printed from a copy made inside the background
                        // task, and only when PayState is AlreadyPay.
                        Task.Factory.StartNew(() =>
                        {
                            SaleOrderData data = SaleOrderTool.CopySaleOrderData(_order);
                            if (_order.PayState == OrderPayState.AlreadyPay)
                            {
                                new PrintTemplate().SaleReceipt(data, data.ItemList, "结账单");  //打印结账单
                            }
                        });
                        view.orderList.LoadData();


                        return;
                    }
                }


                SQLResult<bool> result = proxy.Exist(_order.OrderNo);

                // An existing local copy prompts for confirmation; only Cancel stops the download,
                // and any other dialog result goes on to overwrite it.
                if (result.Data && SysUIAssistor.ShowConfirm(string.Format("本地已存在手机订单[{0}],是否继续覆盖？", _order.OrderNo)) == DialogResult.Cancel)
                {
                    return;
                }

                var saveResult = proxy.Save(_order);
                if (!string.IsNullOrEmpty(saveResult.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]下传到本地失败,原因:{1}", _order.OrderNo, saveResult.ErrMessage));
                    return;
                }

                SysUIAssistor.ShowPrompt(string.Format("订单[{0}]成功下传到本地", _order.OrderNo));
                view.orderList.LoadData();
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("本地删除订单[{0}]失败，原因:{1}", _order.OrderNo, ex.Message));
            }
        }

        /// <summary>
        /// Maps the progress state to a kitchen ticket: Finish prints a Finish ticket, Urge prints
        /// a ChageStatus ticket, and any other state prints nothing.
        /// </summary>
        private void PrintStatus(SaleItemProgressStatus _status, SaleOrderData _saleOrderData, List<SaleItemData> _itemLists)
        {
            switch (_status)
            {
                case SaleItemProgressStatus.Finish:
                    new KitchenPrintProxy().KitPrint(_saleOrderData, _itemLists, KitPrintType.Finish);
                    break;
                case SaleItemProgressStatus.Urge:
                    new KitchenPrintProxy().KitPrint(_saleOrderData, _itemLists, KitPrintType.ChageStatus);
                    break;
            }
        }

    }
}
