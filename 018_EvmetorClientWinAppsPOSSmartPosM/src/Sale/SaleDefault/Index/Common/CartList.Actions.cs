/*
 * Implements the cart grid's actions on single lines and on the whole order: changing a line's
 * quantity, showing the attribute panel, applying or cancelling a manual line discount,
 * authorizing return mode, clearing the order, editing order and line memos, and updating the
 * panels around the cart. Most actions read the selected row's SaleItemData from dg and change it,
 * or change the shared order held by mainForm.Bean. They then refresh the summary, the grid, the
 * second screen and the customer display. When the self-regulation setting is on, edits that can
 * affect promotions call SelfReGular, and if it succeeds they swap SaleOrder for SaleProOrder.
 * _bind mirrors the order's item list, with each child item placed directly after its parent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using FrmNewConfirmDialog = Evmetor.Client.WinApps.POS.SysBase.ComDialogs.FrmConfirmDialog;
using EasyConfig.Model;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPos.Controls;
using Evmetor.Client.WinApps.POS.SmartPosPro;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartList : UserControl
    {
        /// <summary>
        /// 许改菜品数量
        /// </summary>
        public void SetQuantity()
        {
            // With no current cell there is no selected line, so the quantity edit does nothing.
            if (dg.CurrentCell == null)
            {
                return;
            }

            SaleItemData item = dg.Rows[dg.CurrentCell.RowIndex].DataBoundItem as SaleItemData;
            decimal oldquantit = item.SaleQuantity;
            // A null item or a missing RecNo is refused here, as is a RecNo containing a dash,
            // which the prompt treats as a set-menu detail line whose quantity follows its parent.
            if (item == null || item.RecNo == null || item.RecNo.Contains("-"))
            {
                SysUIAssistor.ShowPrompt("提示", "套菜明细不允许单独改数量!");
                return;
            }
            // Lines created by full-quantity or full-gift promotions belong to the promotion, so
            // their quantity cannot be edited by hand.
            if (item.DiscountType == DiscountType.FullGift || item.DiscountType == DiscountType.PromotionFulfillment)
            {
                SysUIAssistor.ShowPrompt("提示", "满量或满赠不允许单独改数量!");
                return;
            }

            // The numeric dialog accepts 0 to 999 with two decimals and is prefilled with the
            // current quantity; zero is allowed and shown because it means delete.
            SysBase.ComDialogs.FrmInputNumeric f = new SysBase.ComDialogs.FrmInputNumeric();
            f.Prompt = "请输入销量数量";
            f.MinValue = Decimal.Zero;
            f.MaxValue = new Decimal(999);
            f.DecimalPlace = 2;
            f.Value = item.SaleQuantity;
            f.IsShowZero = true;
            decimal oldQuantity = item.SaleQuantity;
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            decimal newQuantity = f.Value;
            // Only an increase needs the add-item check, and only for the added amount: raising 2
            // to 5 checks 3 more units against the order's item list and the return status. If the
            // check fails, the panels are re-enabled and the line stays unchanged.
            if (newQuantity > oldQuantity)
            {
                //检查前置菜品是不是存在，加菜是否合法
                if (!this.SelectSaleNewStatus(item.ItemData, mainForm.Bean.SaleOrder.ItemList, newQuantity - oldQuantity, cart.IsReturnStatus).Data)
                {
                    SetEnabled();
                    return;
                }
            }
            // Entering zero asks for confirmation first; cancelling keeps the line as it was.
            if (f.Value == Decimal.Zero && SysUIAssistor.ShowConfirmWithOffset("菜品将被删除，真的要继续吗？") != DialogResult.OK)
            {
                return;
            }
            // A confirmed zero removes the line through Delete instead of storing a zero quantity.
            if (f.Value <= Decimal.Zero)
            {
                Delete();
                return;
            }

            decimal quantityvalue;
            quantityvalue = new decimal();

            quantityvalue = f.Value;
            // quantity is the signed change, for example 5 - 2 = 3 for an increase or 1 - 4 = -3
            // for a reduction.
            decimal quantity = quantityvalue - oldquantit;

            //ProPoint:如果是加菜的情况，累计时用减掉的真实菜量
            decimal realQuantity = item.DiscountReason == DiscountReason.PromotionSale && item.SalePrice == 0 ? 2 * quantity : quantity;
            // realQuantity doubles the change for a zero-priced promotional line, so a change of 1
            // counts as 2. A non-negative LimitQuantity caps that value, and a larger change
            // returns before anything on the line is modified.
            if (item.ItemData.LimitQuantity >= 0 && realQuantity > item.ItemData.LimitQuantity)
            {
                return;
            }
            //初始化
            item.OriginalAmount = 0;
            // Both amounts are zeroed before the quantities change; this method does not set them
            // again afterwards.
            item.SaleAmount = 0;
            //根据设置mi价格，算出新的菜量对应的套菜子菜信息
            foreach (SaleItemData sub in item.ChildItems)
            {

                // Each child quantity is scaled by new over old parent quantity: a parent going
                // from 2 to 3 turns a child of 4 into 4 * 3 / 2 = 6. The divisor falls back to 1
                // when the old quantity is zero, which avoids dividing by zero.
                decimal ch = Decimal.One;
                if (item.SaleQuantity != Decimal.Zero)
                {
                    ch = item.SaleQuantity;
                }
                sub.SaleQuantity = sub.SaleQuantity * quantityvalue / ch;
            }
            // The parent quantity is set only after the loop, because the loop divides by the old
            // SaleQuantity.
            item.SaleQuantity = quantityvalue;
            // With self-regulation on, a successful SelfReGular replaces the working order with
            // SaleProOrder before the order refresh.
            if (otherSettingProxy.GetSelfRegu())
            {
                if (this.SelfReGular(false))
                {
                    this.mainForm.Bean.SaleOrder = this.mainForm.Bean.SaleProOrder;
                }
            }
            //ProPoint:发生退菜之后对整单促销的影响
            this.RefreshOrderAndNotifyPrint(true, "add");

            // Keeps the chooser's list in step with the edited line.
            mainForm.chooseView.chooseList.RefreshData(true, "", item, 3);

            //加入商品的数量变更写入到特殊操作日志
            SpecialOperLogService.WriteSpecialOperLog(string.Format("修改数量退菜：“{0}”，数量：{1}，金额：{2}元", item.ItemName, -quantity, (item.SalePrice * -quantity).ToString("#.##")), mainForm.Bean.SaleOrder?.OrderNo, LogAction.ReturnItem);
        }

        /// <summary>
        /// 显示属性
        /// </summary>
        /// <param name="_defaultPropertyCode"></param>
        /// <returns></returns>
        public bool ShowOptions(string _defaultPropertyCode = "all")
        {
            // Without a current row the panel is left exactly as it is.
            if (dg.CurrentRow == null)
                return false;
            SaleItemData item = dg.CurrentRow.DataBoundItem as SaleItemData;

            // Each guard below hides an open panel and returns false. The guards cover promotion
            // gift lines, items with child items or child item groups, items with no option data
            // for the requested property code, items with a null or empty attribute list, and
            // lines whose ItemCategoryId is 0.
            if (item.DiscountType == DiscountType.FullGift || item.DiscountType == DiscountType.PromotionFulfillment)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }
            if (item.ItemData.ChildItems != null && item.ItemData.ChildItems.Count > 0)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }
            if (item.ItemData.ChildItemGroups != null && item.ItemData.ChildItemGroups.Count > 0)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }

            // IsExistOptionData is filtered by _defaultPropertyCode, which defaults to "all".
            if (!IsExistOptionData(item, _defaultPropertyCode))
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }

            if (item.ItemData.AttachPropertyList == null)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }

            if (item.ItemData.AttachPropertyList.Count <= 0)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }
            if (item.ItemCategoryId == 0)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return false;
            }
            // A visible panel is only reloaded with the new line, so moving between rows reuses
            // one FrmOptions.
            if (frmoptions != null && frmoptions.Visible)
            {
                frmoptions.loadrefresh(item);
                return true;
            }
            // A hidden panel is shown again and reloaded rather than created anew.
            if (frmoptions != null)
            {
                frmoptions.Visible = true;
                frmoptions.loadrefresh(item);
                frmoptions.BringToFront();
                return true;
            }

            // The first call creates the panel as a non-top-level child of the chooser's right
            // area. Its property code is fixed at creation, and later calls with another code
            // reuse the panel without passing that code to it.
            frmoptions = new SetOptions.FrmOptions(mainForm, view, _defaultPropertyCode);
            frmoptions.SaleItemData = item;

            frmoptions.TopLevel = false;
            // sparameter is wired to OptionClose, so closing the panel recalculates promotions and
            // refreshes the views.
            frmoptions.sparameter += OptionClose;
            frmoptions.Dock = DockStyle.None;
            frmoptions.Visible = true;
            this.mainForm.chooseView.areaRight.Controls.Add(frmoptions);
            frmoptions.BringToFront();
            return true;
        }
        /// <summary>
        /// 属性窗口关闭事件
        /// </summary>
        public void OptionClose()
        {
            // Promotions are recalculated with the new attributes first; if self-regulation then
            // replaces the order with SaleProOrder, promotions run a second time on the replaced
            // order.
            this.CalculatePromotion("add");
            if (otherSettingProxy.GetSelfRegu())
            {
                if (this.SelfReGular(true))
                {
                    this.mainForm.Bean.SaleOrder = this.mainForm.Bean.SaleProOrder;
                    this.CalculatePromotion("add");
                }

                // Rebinding and moving to the last row happen only on the self-regulation path.
                _bind.ResetBindings(true);
                _bind.MoveLast();
            }


            dg.Focus();

            dg.Refresh();

            // Summary, second screen and customer display are refreshed after the grid so that
            // they show the recalculated values.
            RefreshSummary();
            SecondScreenRefresh(true);
            CustDispllay();
        }
        /// <summary>
        /// 手工折扣
        /// </summary>
        public void Discount()
        {
            if (dg.CurrentRow == null)
            {
                return;
            }

            SaleItemData itemData = dg.CurrentRow.DataBoundItem as SaleItemData;

            // Gift lines, items whose default option disallows discount, zero-priced promotional
            // lines, category 0 lines and full-quantity or full-gift lines are each rejected with
            // a prompt before the dialog opens.
            if (itemData.DiscountReason == DiscountReason.ManualGive)
            {
                SysUIAssistor.ShowPrompt("提示", "赠送菜品不允许折扣");
                return;
            }
            if (itemData.ItemData.DefaultOptionData.IsAllowDiscount != "Y")
            {
                SysUIAssistor.ShowPrompt("提示", "菜品不允许手工折扣");
                return;
            }
            // && binds tighter than ||, so this rejects either a zero-priced promotional line or
            // any line whose ItemCategoryId is 0.
            if (itemData.DiscountReason == DiscountReason.PromotionSale && itemData.SalePrice == 0 || itemData.ItemCategoryId == 0)
            {
                SysUIAssistor.ShowPrompt("提示", "已促销菜品且价格为0，不允许手工折扣");
                return;
            }
            if (itemData.DiscountType == DiscountType.FullGift || itemData.DiscountType == DiscountType.PromotionFulfillment)
            {
                SysUIAssistor.ShowPrompt("提示", "满量或满赠促销菜品不允许手工折扣");
                return;
            }

            SysBase.ComDialogs.FrmInputDiscount f = new SysBase.ComDialogs.FrmInputDiscount("单品折扣");
            f.IsShowCloseButton = true;
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData saleItem = dg.CurrentRow.DataBoundItem as SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData;

            // The limit passed is the operator's DiscountLimitAmount when they hold the
            // single-item discount grant, otherwise 101. A non-empty ErrMessage aborts the action.
            SQLResult<bool> _bl = SaleOrderTool.SetSaleItemDiscountPrice(saleItem, f.DiscountMode, f.Value,
                POS.Common.SysEnvironment.LoginData.OperatorData.GrantOption.DiscountOne
                ? POS.Common.SysEnvironment.LoginData.OperatorData.DiscountLimitAmount
                : 101);

            if (!string.IsNullOrEmpty(_bl.ErrMessage))
            {
                MessageBox.Show(_bl.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string operCode = "";
            //无单品折扣权限时需二次授权
            if (!POS.Common.SysEnvironment.LoginData.OperatorData.GrantOption.DiscountOne || _bl.ErrKey == "nogrant")
            {
                // Tag is cut to its whole part by dropping everything from the first dot, so
                // "85.50" becomes "85", because short.Parse rejects decimals.
                string limit = _bl.Tag.ToString();
                if (limit.IndexOf('.') > 0)
                {
                    limit = limit.Split('.')[0];
                }
                // The authorization dialog uses the discount grant and that limit; the
                // authorizer's OperCode is kept for the log entry.
                FrmGaveAuthority frmGave = new FrmGaveAuthority(PosOperatorGrant.GrantDiscountNew, short.Parse(limit));

                if (SysUIAssistor.ShowMaskFlatDialog(frmGave) != DialogResult.OK)
                {
                    return;
                }
                operCode = frmGave.OperCode;
                //授权后重新设置折扣
                _bl = SaleOrderTool.SetSaleItemDiscountPrice(saleItem, f.DiscountMode, f.Value, decimal.Zero);
                // After authorization the discount is applied again with a zero limit, and an
                // error message still aborts.
                if (!string.IsNullOrEmpty(_bl.ErrMessage))
                {
                    MessageBox.Show(_bl.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // Totals, grid and second screen are refreshed only after a discount has been applied
            // without error.
            RefreshSummary();

            dg.Refresh();

            SecondScreenRefresh(true);
            // CustDispllay receives the discounted line here, while the other actions call it
            // without an argument.
            CustDispllay(saleItem);

            //加入商品的数量变更写入到特殊操作日志
            SpecialOperLogService.WriteSpecialOperLog(string.Format("菜品：“{0}”,{1},折让后金额：{2}元", saleItem.ItemName, string.Format(f.DiscountMode == DiscountMode.ByMoney ? "按金额折让" : ("按比例折让，折让比例：{0}%"), f.Value), saleItem.SaleRealAmount.ToString("#.##")), mainForm.Bean.SaleOrder?.OrderNo, LogAction.Discount, operCode);
        }
        /// <summary>
        /// 取消折扣
        /// </summary>
        public void CancelDiscount()
        {
            if (dg.CurrentRow == null)
            {
                return;
            }
            SaleItemData itemData = dg.CurrentRow.DataBoundItem as SaleItemData;

            // Discounts caused by promotions or member prices are refused with a prompt; every
            // other reason is reverted.
            if (itemData.DiscountReason == DiscountReason.PromotionSale || itemData.DiscountReason == DiscountReason.MemberPrice)
            {
                SysUIAssistor.ShowPrompt("不可撤消！", "说明：促销、会员引起的优惠不可撤消，只能更改后台完成。", 0, 0, 20);
                return;
            }

            // Reverting clears both the reason and the type and restores SalePrice to
            // OriginalPrice; the totals are refreshed afterwards.
            itemData.DiscountReason = DiscountReason.NoDesign;
            itemData.DiscountType = DiscountType.NoDesign;
            itemData.SalePrice = itemData.OriginalPrice;

            RefreshSummary();

            dg.Refresh();

            SecondScreenRefresh(true);
            CustDispllay();
        }
        /// <summary>
        /// 退菜
        /// </summary>
        public void Return()
        {
            // IsReturnStatus is read as already set. In return status, an operator without the
            // return grant needs authorization, and cancelling flips the flag back.
            if (cart.IsReturnStatus)
            {
                decimal orderAmount = POS.Common.SysEnvironment.LoginData.OperatorData.DiscountLimitAmount;
                if (!POS.Common.SysEnvironment.LoginData.OperatorData.GrantOption.ReturnItem)
                {
                    // The operator's discount limit is cast to short for the authorization dialog,
                    // which drops any fractional part.
                    FrmGaveAuthority frmGave = new FrmGaveAuthority(PosOperatorGrant.GrantRefundDishNew, (short)orderAmount);

                    if (SysUIAssistor.ShowMaskFlatDialog(frmGave) != DialogResult.OK)
                    {
                        cart.IsReturnStatus = !cart.IsReturnStatus;
                        return;
                    }
                }

            }

            // SetEnabled runs on every path except a cancelled authorization, updating the status
            // tip and the panels.
            SetEnabled();
        }

        /// <summary>
        /// 清单
        /// </summary>
        /// <returns></returns>
        public bool Clear(bool _isShowPrompt = true, string message = "")
        {
            // The confirmation dialog is always built but shown only when _isShowPrompt is true; a
            // silent clear also skips the log entry.
            FrmNewConfirmDialog f = new FrmNewConfirmDialog();
            f.Prompt = "真的清空吗(Y/N)?";
            f.Note = "";
            if (_isShowPrompt && f.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // The binding is emptied and the order reset; if the cart is in return mode, the fresh
            // order becomes a Return order.
            _bind.Clear();
            mainForm.Bean.ReSetOrder();

            if (mainForm.Bean.SaleOrder != null && view.cart.IsReturnStatus)
            {
                mainForm.Bean.SaleOrder.SaleType = SmartPosPro.LocalMode.BizCom.OrderType.Return;
            }

            RefreshSummary();

            // Rebuilds _bind from the reset order, with each child right after its parent, in the
            // same layout InitFace uses.
            foreach (SaleItemData item in mainForm.Bean.SaleOrder.ItemList)
            {
                _bind.Add(item);
                if (item.ChildItems != null)
                {
                    foreach (SaleItemData sub in item.ChildItems)
                    {
                        _bind.Add(sub);
                    }
                }
            }

            _bind.ResetBindings(true);

            _bind.MoveLast();
            SecondScreenRefresh(true);
            CustDispllay();
            if (_isShowPrompt)
            {
                // An empty message falls back to the default delete-order text.
                message = String.IsNullOrEmpty(message) ? "进行删单操作" : message;
                //加入商品的数量变更写入到特殊操作日志
                SpecialOperLogService.WriteSpecialOperLog(string.Format("{0}，单号：{1}", message, mainForm.Bean.SaleOrder.OrderNo), mainForm.Bean.SaleOrder?.OrderNo, LogAction.DeleteOrder);
            }
            return true;
        }
        /// <summary>
        /// 整单备注
        /// </summary>
        public void SetOrderDescription()
        {
            // A missing order is created first so that the memo has an order to be stored on.
            if (mainForm.Bean.SaleOrder == null)
            {
                mainForm.Bean.SaleOrder = mainForm.Bean.CreateInitOrder();
            }
            string str = mainForm.Bean.SaleOrder.Memo;
            SysBase.ComDialogs.FrmInputDescription f = new SysBase.ComDialogs.FrmInputDescription();
            f.Prompt = "请输入整单备注信息:";
            f.Value = str;
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            str = f.Value;
            // The memo is written only on OK; SetEnabled then updates the tip and the panels.
            mainForm.Bean.SaleOrder.Memo = str;

            SetEnabled();
        }
        /// <summary>
        /// 单品备注
        /// </summary>
        public void SetDescription(SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData _data = null)
        {
            // A line passed in is kept; otherwise the current cell's row supplies it, and with
            // neither the method returns.
            if (_data == null && dg.CurrentCell != null)
            {
                _data = dg.CurrentCell.OwningRow.DataBoundItem as SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData;
            }
            if (_data == null)
            {
                return;
            }
            // The memo is read from and written to the line at the current cell.
            SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData itemData = dg.Rows[dg.CurrentCell.RowIndex].DataBoundItem as SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData;
            //特殊情况整单满量或赠送不允许单独设置菜品备注
            if (itemData.DiscountType == DiscountType.FullGift || itemData.DiscountType == DiscountType.PromotionFulfillment)
            {
                // Promotion lines of these two types with ItemId -1 are skipped; other lines of
                // the same types can still take a memo.
                if (itemData.ItemId == -1)
                {
                    return;
                }
            }
            string str = itemData.Memo;
            SysBase.ComDialogs.FrmInputDescription f = new SysBase.ComDialogs.FrmInputDescription();
            f.Prompt = "请输入单品备注信息:";
            f.Value = str;
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            str = f.Value;
            itemData.Memo = str;
            // Refreshes the chooser and the grid so the new memo appears in both.
            mainForm.chooseView.chooseList.RefreshData(true, "");

            dg.Refresh();
        }
        /// <summary>
        /// list控件可用性设置
        /// </summary>
        public void SetEnabled()
        {

            DataGridViewEx _dg = dg;
            // The "desk" caller always shows the ordering tip, other callers show return or sale
            // mode, and red text marks return mode.
            if (mainForm.Caller != "desk")
            {
                lblTip.Text = cart.IsReturnStatus ? "提示：现在处于【退菜】状态" : "提示：现在处于【销售】状态";
            }
            else
            {
                lblTip.Text = "提示：现在处于【点菜】状态";
            }

            //退菜标示修改字体颜色
            lblTip.ForeColor = cart.IsReturnStatus ? Color.Red : Color.Gray;

            // With an empty grid the tip is shown on top and only the default bottom panel is
            // updated, guarded against a missing cart or panel.
            if (_dg.Rows.Count == 0)
            {
                this.lblTip.Visible = true;
                this.lblTip.BringToFront();

                if (cart != null && cart.bottomPanel != null)
                {
                    cart.bottomPanel.SetEnabled();
                }
            }
            else
            {
                // With rows present the tip is hidden, and the left panel plus the bottom panel
                // for the caller ("desk", "trade" or default) are updated.
                this.lblTip.Visible = false;

                cart.leftPanel.SetEnabled();
                if (mainForm.Caller == "desk")
                {
                    cart.bottomPanel_desk.SetEnabled();
                }
                else if (mainForm.Caller == "trade")
                {
                    cart.bottomPanel_trade.SetEnabled();
                }
                else
                {
                    cart.bottomPanel.SetEnabled();
                }


            }
        }
        /// <summary>
        /// Non-desk callers, and the desk caller before initialization, get the grid style and
        /// _bind as data source; an initialized desk form only empties _bind and rebinds it.
        /// </summary>
        void InitFace()
        {
            if (mainForm.Caller != "desk")
            {
                SetGridStyle();
                dg.DataSource = _bind;
            }
            else if (!mainForm.IsInit)
            {
                SetGridStyle();
                dg.DataSource = _bind;
            }
            else
            {
                _bind.Clear();
                dg.DataSource = _bind;
            }

            // The hand-up flag and the waiting button text are reset on every initialization.
            this.isAllHandUp = false;

            this.btnWaiting.Text = "整单待叫";
            if (this.m_config != null)
            {
                if (this.m_config.wct3Config != null)
                {
                    // When confirmation before making an order is set to "1", an unfinished
                    // POS-originated order is reloaded into _bind with children after parents, and
                    // the last row is selected.
                    if (this.m_config.wct3Config.ConfirmBeforeMakeOrder == "1")
                    {
                        SaleOrderData data = mainForm.Bean.SaleOrder;

                        //外卖汇总
                        if (data != null && data.FromType == OrderFromType.PosOrder && data.State != OrderState.CompleteBill)
                        {
                            _bind.Clear();
                            foreach (SaleItemData item in mainForm.Bean.SaleOrder.ItemList)
                            {
                                _bind.Add(item);
                                if (item.ChildItems != null)
                                {
                                    foreach (SaleItemData sub in item.ChildItems)
                                    {
                                        _bind.Add(sub);
                                    }
                                }
                            }

                            _bind.ResetBindings(true);

                            _bind.MoveLast();
                        }
                    }
                }


            }
        }
    }
}
