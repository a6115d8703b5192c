/*
 * Handles cart-row edits on the sale screen: adding an item, switching a row between gift and
 * normal price, deleting a row, and stepping a row's quantity up or down, plus helpers for reward
 * rows, time strings and weekday masks. The add, delete and quantity edits change the item list of
 * mainForm.Bean.SaleOrder, and AddItem also changes SaleCurOrder. When the automatic promotion
 * switch from otherSettingProxy.GetSelfRegu is on and SelfReGular returns true, SaleOrder is
 * replaced by SaleProOrder. Delete and the quantity edits first refuse buy-one-get-one free rows,
 * package detail rows and promotion-made rows with a prompt. SubSaleQuantity sets
 * DisributeComeFrom to "sub" at its start and clears it at its end.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    using Microsoft.Common;
    using Microsoft.WinControls.Default.DataGrid;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartLog;
    using Evmetor.Client.WinApps.POS.SmartPosPro;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
    using Evmetor.Client.WinApps.POS.SysBase.Com;
    using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class CartList : UserControl
    {
        /// <summary>
        /// 减菜的来源（每次减菜后清空）
        /// </summary>
        public string DisributeComeFrom { get; set; }

        /// <summary>
        /// 标记本次改动来自减菜（"sub"，与 Delete/RefreshOrderAndNotifyPrint 的动作同名），减菜结束时清空
        /// </summary>
        private void changePrintStatus()
        {
            this.DisributeComeFrom = "sub";
        }

        /// <summary>
        /// Adds one reward row to SaleProOrder, but only for the MaintainPriceToWithdraw and
        /// CashForGoodsWithdraw types; every other type changes nothing. It always returns true,
        /// whether or not a row was added.
        /// </summary>
        private bool JionAmount(RegularData _regularData)
        {
            List<RegularData> param = null;
            if ((_regularData.FullReductionType == FullReductionType.MaintainPriceToWithdraw) || (_regularData.FullReductionType == FullReductionType.CashForGoodsWithdraw))
            {
                // Reward rows are the promotion rows that share this rule's SheetNo and ProId and
                // have ItemApplyMode Reward.
                param = SystemParmProxy.regularDataList.Where(x => (((x.SheetNo == _regularData.SheetNo) && (x.ProId == _regularData.ProId)) && (x.ItemApplyMode == PromotionItemApplyMode.Reward))).ToList<RegularData>();
                if (param != null)
                {
                    ItemDataView dataView = new ItemDataView();
                    // The loop ends with a break on every path, so only the first reward row is
                    // used. Its item and its "spec" property item are copied into dataView. A
                    // missing item, a missing property list or a missing spec stops the copy at
                    // that point.
                    foreach (RegularData rewardRow in param)
                    {
                        ItemData item = SystemParmProxy.itemDataList.Find(x => x.ItemId == rewardRow.ItemId);
                        if (item == null)
                        {
                            break;
                        }
                        dataView.ItemId = item.ItemId;
                        dataView.ItemCode = item.ItemCode;
                        dataView.ItemName = item.ItemName;
                        if (item.AttachPropertyList == null)
                        {
                            break;
                        }
                        if (item.AttachPropertyList.Where(x => x.PropertyCode == "spec").Count() <= 0)
                        {
                            break;
                        }
                        AttachPropertyItemData specItem = item.AttachPropertyList.Where(x => x.PropertyCode == "spec").FirstOrDefault().Items.Where(g => g.PropertyItemId == rewardRow.SpecId).FirstOrDefault();
                        if (specItem == null)
                        {
                            break;
                        }
                        dataView.Specid = specItem.PropertyItemId;
                        dataView.SpecCode = specItem.PropertyCode;
                        dataView.SpecName = specItem.PropertyItemName;
                        break;
                    }
                    if (dataView != null)
                    {
                        // The threshold is measured on checked rows only, using their original
                        // spec amount plus their original real amount.
                        decimal checkedTotal = this.mainForm.Bean.SaleProOrder.ItemList.Where(x => x.ischeck == "1").Sum(y => y.OriginalSpecAmount + y.OriginalRealAmount);
                        int rewardQuantity = Convert.ToInt32(_regularData.ReduceAmount);
                        // A FullAmount of zero throws DivideByZeroException. The cast to int drops
                        // the fraction, so the quantity scales by whole thresholds. For example,
                        // with ReduceAmount 3, FullAmount 100 and a checked total of 250, the
                        // multiple is 2 and 6 units are given. With a total of 80, the multiple is
                        // 0 and is treated as 1, so 3 units are given.
                        int thresholdMultiple = (int)(checkedTotal / _regularData.FullAmount);
                        rewardQuantity *= (thresholdMultiple == 0) ? 1 : thresholdMultiple;
                        ItemData itemData = SystemParmProxy.itemDataList.Where(x => x.ItemId == dataView.ItemId).FirstOrDefault<ItemData>();
                        if (itemData != null)
                        {
                            SaleItemData rewardItem = new SaleItemData();
                            rewardItem = this.SetSpec(this.CreateSaleItem(itemData).Data, dataView);
                            rewardItem.SaleQuantity = rewardQuantity;
                            // The outer test allows only two types, so within it only
                            // CashForGoodsWithdraw takes this branch and charges the add price.
                            // MaintainPriceToWithdraw rewards are free.
                            if ((_regularData.FullReductionType == FullReductionType.SaleAmountReduce) || (_regularData.FullReductionType == FullReductionType.CashForGoodsWithdraw))
                            {
                                // SalePrice is the add price per rewarded unit. DiscountRate is
                                // the percentage taken off the row's original amount. For example,
                                // AddPrice 5 with 2 units against an original 20 gives 100 - (10 /
                                // 20 × 100) = 50.
                                rewardItem.SalePrice = _regularData.AddPrice / _regularData.ReduceAmount;
                                rewardItem.DiscountRate = 100M - ((((_regularData.AddPrice * rewardQuantity) / (rewardItem.OriginalRealAmount + rewardItem.OriginalSpecPrice)) * 100));
                            }
                            else
                            {
                                rewardItem.SalePrice = 0M;
                                rewardItem.DiscountRate = 0M;
                            }
                            rewardItem.DiscountReason = DiscountReason.Present;
                            rewardItem.DiscountType = DiscountType.None;
                            rewardItem.ischeck = "1";
                            // The reward row is added as checked to SaleProOrder, not to
                            // SaleOrder.
                            this.mainForm.Bean.SaleProOrder.ItemList.Add(rewardItem);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Turns a time text into six digits. Null or empty input gives "000000". Dashes and colons
        /// are removed. Input of four characters or fewer gets "00" appended for the seconds. The
        /// result is then left-padded with zeros and cut to its last six characters. For example,
        /// "8:30" becomes "830", then "83000", then "083000".
        /// </summary>
        private string FormatTime(string oritime)
        {
            string str = "000000";
            if (string.IsNullOrEmpty(oritime))
            {
                return str;
            }
            else
                str = oritime.Replace("-", "").Replace(":", "").Trim();
            if (str.Length <= 4) str += "00";
            str = "000000" + str;
            return str.Substring(str.Length - 6);//取后6位
        }
        /// <summary>
        /// Tests a seven-bit weekday mask against today. Bit n stands for DayOfWeek n, so Sunday is
        /// 1 and Saturday is 64. For example, on a Wednesday (bit value 8), a mask of 0x0A passes
        /// and a mask of 0x05 fails. Casting to byte drops any bits above the eighth.
        /// </summary>
        private bool ValidateWeek(int _week)
        {
            System.DateTime now = System.DateTime.Now;
            WeekEnum time1 = (WeekEnum)(byte)(1 << ((int)now.DayOfWeek));
            WeekEnum time2 = (WeekEnum)(byte)_week;
            if (time2 == (WeekEnum)(byte)0x7F)//每天
            {
                return true;
            }
            return ((time2 & time1) == time1);//当天
        }
        public void AddItem(SaleItemData _saleItemData)
        {
            // In return mode, a newly added row is marked as a Charge action.
            if (this.cart.IsReturnStatus)
            {
                _saleItemData.ActionType = SeleItemActionType.Charge;
            }
            if (this.mainForm.Bean.SaleCurOrder != null)
            {
                // After this clear and the add below, SaleCurOrder holds only the newly added
                // item.
                this.mainForm.Bean.SaleCurOrder.ItemList.Clear();
            }

            // RecNo is the 1-based position the row takes in SaleOrder.
            _saleItemData.RecNo = (this.mainForm.Bean.SaleOrder.ItemList.Count + 1).ToString();
            this.mainForm.Bean.SaleOrder.ItemList.Add(_saleItemData);
            if (this.mainForm.Bean.SaleCurOrder != null)
            {
                this.mainForm.Bean.SaleCurOrder.ItemList.Add(_saleItemData);
            }
            // Child rows are bound to the grid as their own rows, but only the parent goes into
            // the order lists here.
            this._bind.Add(_saleItemData);
            if (_saleItemData.ChildItems != null)
            {
                foreach (SaleItemData item in _saleItemData.ChildItems)
                {
                    this._bind.Add(item);
                }
            }
            CalculatePromotionSing(_saleItemData);

            if (otherSettingProxy.GetSelfRegu())
            {//自动促销入购物车，促销计算开关
                if (SelfReGular(true))
                {
                    // The order that passed through automatic promotion replaces SaleOrder before
                    // the promotion is recalculated, so the recalculation works on that order.
                    this.mainForm.Bean.SaleOrder = this.mainForm.Bean.SaleProOrder;
                    CalculatePromotion("add");
                }
            }

            this._bind.ResetBindings(true);
            // MoveLast selects the row just added, so later grid commands act on it.
            this._bind.MoveLast();
            this.RefreshSummary();
            SecondScreenRefresh(true);
            CustDispllay(_saleItemData);
        }

        /// <summary>
        /// Switches the current row between gift and normal price. Rows are refused if they are
        /// zero-priced promotion rows or have no category, or if they come from overflow or
        /// satisfaction promotions. An operator without the ItemSalePresent grant must pass the
        /// authorization dialog first.
        /// </summary>
        public void Reward()
        {
            if (this.dg.CurrentRow == null)
            {
                return;
            }
            SaleItemData saleItem = (this.dg.CurrentRow.DataBoundItem as SaleItemData);
            if (((saleItem.DiscountReason == DiscountReason.Promotions) && (saleItem.SalePrice == 0M)) || (saleItem.ItemCategoryId == 0L))
            {
                SysUIAssistor.ShowPrompt("提示", "已促销且销售价格0不允许赠送!");
                return;
            }
            if ((saleItem.DiscountType == DiscountType.OverflowPresent) || (saleItem.DiscountType == DiscountType.SatisfactionPresent))
            {
                SysUIAssistor.ShowPrompt("提示", "满量或满赠促销不允许赠送!");
                return;
            }
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ItemSalePresent)
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.ItemSalePresent, 0), false, null, true) != DialogResult.OK)
                {
                    return;
                }
            }
            // A row with a price that is not yet a gift becomes a free single gift. Every other
            // row, including a zero-priced row, goes through the undo branch, which restores
            // OriginalPrice and a 100 discount rate.
            if ((saleItem.SalePrice > 0M) && (saleItem.DiscountType != DiscountType.FreeSingleDiscount) && (saleItem.DiscountReason != DiscountReason.Present))
            {
                SpecialOperLogService.WriteSpecialOperLog(string.Format("赠送菜品“{0}”，金额：{1}元", saleItem.ItemName, saleItem.OriginalRealAmount.ToString("0.##")), this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.PresentGoods, "");
                saleItem.SalePrice = 0M;
                saleItem.DiscountType = DiscountType.FreeSingleDiscount;
                saleItem.DiscountReason = DiscountReason.Present;
            }
            else
            {
                saleItem.DiscountReason =DiscountReason.None;
                saleItem.DiscountType =DiscountType.None;
                saleItem.SalePrice = saleItem.OriginalPrice;
                saleItem.DiscountRate = 100M;
                SpecialOperLogService.WriteSpecialOperLog(string.Format("撤赠菜品“{0}”，金额：{1}元", saleItem.ItemName, saleItem.OriginalRealAmount.ToString("0.##")), this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.UndoPresentGoods, "");
            }
            this.RefreshSummary();
            this.dg.Refresh();
            SecondScreenRefresh(true);
            CustDispllay(null);

        }

        /// <summary>
        /// Removes the grid's current row from SaleOrder. A row is refused if it is a
        /// buy-one-get-one free row, a package detail row (ParentId above zero), a zero-priced
        /// promotion row, or comes from an overflow or satisfaction promotion.
        /// </summary>
        public void Delete(string _action = "")
        {
            if (this.dg.CurrentRow == null)
            {
                return;
            }
            SaleItemData saleData = this.dg.CurrentCell.OwningRow.DataBoundItem as SaleItemData;
            if (saleData == null)
            {
                return;
            }
            if ((saleData.DiscountType == DiscountType.SaleGive) && (saleData.SalePrice == 0M))
            {
                SysUIAssistor.ShowPrompt("提示", "买一送一菜品不允许删除!");
                return;
            }

            if ((saleData.ItemData.ParentId > 0L) || ((saleData.DiscountReason == DiscountReason.Promotions) && (saleData.SalePrice == 0M)))
            {
                SysUIAssistor.ShowPrompt("提示", "赠送明细菜品不允许删除!");
                return;
            }
            if ((saleData.DiscountType == DiscountType.OverflowPresent) || (saleData.DiscountType == DiscountType.SatisfactionPresent))
            {
                SysUIAssistor.ShowPrompt("提示", "满量或满赠菜品不允许删除，需先取消促销!");
                return;
            }
            List<SaleItemData> itemList = this.mainForm.Bean.SaleOrder.ItemList;
            // This check runs while the row is still in the list, before it is removed.
            this.IsPromotionsTooferSource(itemList, saleData);
            itemList.Remove(saleData);

            if (otherSettingProxy.GetSelfRegu())
            {//自动促销入购物车，促销计算开关
                if (SelfReGular(false))
                {
                    this.mainForm.Bean.SaleOrder = this.mainForm.Bean.SaleProOrder;
                }
            }


            // The refresh runs with the "sub" action. The chooseList refresh uses code 2, which
            // the quantity methods don't use.
            this.RefreshOrderAndNotifyPrint(true, "sub");
            this.mainForm.chooseView.chooseList.RefreshData(true, "", saleData, 2);
            // The log is written after the refresh and reads the removed row's quantity and
            // amount. The order number comes from SaleOrder, which may have been replaced by
            // SaleProOrder above.
            SpecialOperLogService.WriteSpecialOperLog(string.Format("删除按钮 退菜：“{0}”，数量：{1}，金额：{2}元", saleData.ItemName, saleData.SaleQuantity, saleData.SaleRealAmount.ToString("#.##")), this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.Return, "");
        }

        /// <summary>
        /// Steps the given row, or the current row, by one unit. In return mode, quantities are
        /// negative, so one more unit means one lower. A row at 999 or more is left unchanged
        /// without a prompt.
        /// </summary>
        public void AddSaleQuantity(SaleItemData _data = null)
        {
            if ((_data == null) && (this.dg.CurrentCell != null))
            {
                _data = this.dg.CurrentCell.OwningRow.DataBoundItem as SaleItemData;
            }
            if (_data == null)
            {
                return;
            }
            if ((_data.DiscountType == DiscountType.SaleGive) && (_data.SalePrice == 0M))
            {
                SysUIAssistor.ShowPrompt("提示", "买一送一赠送菜品不允许单独增加!");
                return;
            }
            if ((_data.ItemData.ParentId > 0L) || ((_data.DiscountReason == DiscountReason.Promotions) && (_data.SalePrice == 0M)))
            {
                SysUIAssistor.ShowPrompt("提示", "套菜明细或促销菜品不允许单独增加!");
                return;
            }
            if ((_data.DiscountType == DiscountType.OverflowPresent) || (_data.DiscountType == DiscountType.SatisfactionPresent))
            {
                SysUIAssistor.ShowPrompt("提示", "满量或满赠促销菜品不允许单独增加!");
                return;
            }
            if (_data.SaleQuantity >= 999M)
            {
                return;
            }

            int inputValue = this.cart.IsReturnStatus ? -1 : 1;
            // SelectSaleNewStatus can veto the change. In that case, SetEnabled runs and nothing
            // is changed.
            var resultInfo = this.SelectSaleNewStatus(_data.ItemData, this.mainForm.Bean.SaleOrder.ItemList, inputValue, this.cart.IsReturnStatus);

            if (!resultInfo.Data)
            {
                this.SetEnabled();
                return;
            }
            if (this.cart.IsReturnStatus)
            {
                _data.SaleQuantity = _data.SaleQuantity - 1;
            }
            else
            {
                _data.SaleQuantity = _data.SaleQuantity + 1;
            }
            _data.OriginalAmount = 0M;
            _data.SaleAmount = 0M;

            // Each child moves by its per-package quantity in the parent's direction. This happens
            // before the automatic promotion copy and the order refresh, so both use the new child
            // quantities. ChildItems must not be null here.
            foreach (SaleItemData data in _data.ChildItems)
            {
                data.OriginalAmount = 0M;
                data.SaleAmount = 0M;

                decimal quantity = data.SaleQuantity;
                // For example, a child with PackageQuantity 2 and quantity 4 becomes 6 in normal
                // mode and 2 in return mode.
                data.SaleQuantity = this.cart.IsReturnStatus ? quantity - data.ItemData.PackageQuantity : quantity + data.ItemData.PackageQuantity;
            }

            #region -------------购物车货品先删除自动促销,再重新计算----------------

            if (otherSettingProxy.GetSelfRegu())
            {//自动促销入购物车，促销计算开关
                if (SelfReGular(false))
                {
                    this.mainForm.Bean.SaleOrder = this.mainForm.Bean.SaleProOrder;
                }
            }

            // Unlike Delete, the refresh here uses "add", and the chooseList refresh uses code 0.
            this.RefreshOrderAndNotifyPrint(true, "add");
            this.mainForm.chooseView.chooseList.RefreshData(true, "", _data, 0);
            this.dg.Refresh();
            #endregion
        }

        /// <summary>
        /// Reduces the given row, or the current row, by one unit, or deletes the row once it would
        /// reach zero. Delete acts on the grid's current row. This method also reads
        /// dg.CurrentCell.RowIndex, so a current cell is needed even when _data is passed.
        /// </summary>
        public void SubSaleQuantity(SaleItemData _data = null)
        {
            changePrintStatus();
            if ((_data == null) && (this.dg.CurrentCell != null))
            {
                _data = this.dg.CurrentCell.OwningRow.DataBoundItem as SaleItemData;
            }
            if (_data == null)
            {
                return;
            }
            if ((_data.DiscountType == DiscountType.SaleGive) && (_data.SalePrice == 0M))
            {
                SysUIAssistor.ShowPrompt("提示", "买一送一赠送菜品不允许单独减少!");
                return;
            }
            if ((_data.ItemData.ParentId > 0L) || ((_data.DiscountReason == DiscountReason.Promotions) && (_data.SalePrice == 0M)))
            {
                SysUIAssistor.ShowPrompt("提示", "套菜明细或促销菜品不允许单独减少!");
                return;
            }
            if ((_data.DiscountType == DiscountType.OverflowPresent) || (_data.DiscountType == DiscountType.SatisfactionPresent))
            {
                SysUIAssistor.ShowPrompt("提示", "满量或满赠促销菜品不允许单独减少!");
                return;
            }
            bool flag = false;
            bool isToofer = this.IsPromotionsToofer(this.dg.CurrentCell.RowIndex);
            _data.OriginalAmount = 0M;
            _data.SaleAmount = 0M;
            // In return mode, a quantity below -1 moves one unit toward zero, and each child moves
            // back by its PackageQuantity. A quantity of -1 or more deletes the row instead. This
            // branch skips the automatic promotion step.
            if (this.cart.IsReturnStatus)
            {
                if (_data.SaleQuantity < -1M)
                {
                    decimal num = _data.SaleQuantity;
                    _data.SaleQuantity = num + 1;
                    foreach (SaleItemData data in _data.ChildItems)
                    {
                        decimal quantity = data.SaleQuantity;
                        data.SaleQuantity = quantity + data.ItemData.PackageQuantity;
                    }
                    this.RefreshOrderAndNotifyPrint(false, "add");
                }
                else
                {
                    this.Delete("");
                    flag = true;
                }
            }
            else if (_data.SaleQuantity > 1)
            {
                decimal totalNum = _data.SaleQuantity;
                _data.SaleQuantity = totalNum - 1;
                foreach (SaleItemData childItem in _data.ChildItems)
                {
                    // Each child loses its share for one parent unit, which is its quantity
                    // divided by the parent's old quantity. For example, a parent going from 3 to
                    // 2 with a child quantity of 6 gives 6 - 6 / 3 = 4.
                    childItem.SaleQuantity = childItem.SaleQuantity - (childItem.SaleQuantity / (_data.SaleQuantity + 1));
                }

                #region -------------购物车货品先删除自动促销,再重新计算----------------

                if (otherSettingProxy.GetSelfRegu())
                {//自动促销入购物车，促销计算开关
                    if (SelfReGular(false))
                    {
                        this.mainForm.Bean.SaleOrder = this.mainForm.Bean.SaleProOrder;
                    }
                }

                #endregion

                this.RefreshOrderAndNotifyPrint(false, "add");
            }
            else
            {
                // A row at one unit or less is deleted instead of reaching zero. flag records this
                // so that the chooseList refresh below gets no item.
                this.Delete("sub");
                flag = true;
            }

            if (flag)
            {
                this.mainForm.chooseView.chooseList.RefreshData(true, "", null, 0);
            }
            else
            {
                this.mainForm.chooseView.chooseList.RefreshData(true, "", _data, 1);
            }
            this.dg.Refresh();
            #region 菜品删除日志
            // The log always records one unit at the row's SalePrice, also when the row was
            // deleted.
            SpecialOperLogService.WriteSpecialOperLog(string.Format("-号退菜：“{0}”，数量：{1}，金额：{2}元", _data.ItemName, 1, _data.SalePrice.ToString("#.##")), this.mainForm.Bean.SaleOrder?.OrderNo, LogAction.Return, "");
            #endregion
            // The marker set at the start is cleared here, after the refresh and the log have run.
            this.DisributeComeFrom = string.Empty;

        }

    }
}
