/*
 * Applies the best automatic full-discount or full-reduction promotion to the cart. SelfReGular
 * works on a copy of the current sale order in Bean.SaleProOrder and first clears any earlier
 * automatic promotion from it. It then filters the promotion rules by time, weekday and member
 * type, and picks the highest-ProId rule whose quantity or amount threshold the eligible items
 * meet. It marks the cheapest eligible items as consumed and hands the pricing to JionNumber or
 * JionAmount. Finally it inserts a zero-priced header row for the promotion and rebuilds the item
 * list (and optionally the bound grid list) as untouched items, header, then promoted items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Microsoft.Common;
using System.Linq;
using SystemParm = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using ListDistinct = Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion.FrmSalesPromotion.ListDistinct;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    /// <summary>
    /// 购物车列表、名称编号改良 搜索词性
    /// </summary>
    public partial class CartList : UserControl
    {

        /// <summary>
        /// 自动促销
        /// </summary>
        public bool SelfReGular(bool _ibbind = true)
        {
            // The desk caller never gets automatic promotions. Returning false here leaves
            // SaleProOrder untouched.
            if (mainForm.Caller == "desk")
            {
                return false;
            }
            // No rules are loaded, so there is nothing to apply and no copy of the order is made.
            if (SystemParm.SystemParmProxy.regularDataList.Count < 1)
            {
                return false;
            }
            // All later changes go to this copy. Bean.SaleOrder itself is never modified in this
            // method, so a caller can throw the result away when the method returns false.
            mainForm.Bean.SaleProOrder = Serial.Copy(mainForm.Bean.SaleOrder) as SaleOrderData;
            // The bill date is split into a calendar date for the FromDate/ToDate range and an
            // "HHmmss" string. That string is compared as a string against FormatTime's output, so
            // both sides must use the same fixed-width format.
            var _date = DateTime.Parse(mainForm.Bean.SaleProOrder.BillDate).Date;
            var _time = DateTime.Parse(mainForm.Bean.SaleProOrder.BillDate).ToString("HHmmss");
            // A rule qualifies when the bill falls inside its date range, time window and weekday.
            // MemberTypeId -1 means anyone, -2 only sales without a member, 0 any member, and any
            // other value that exact member type. Only full-discount and full-reduction rules are
            // kept. After copying, duplicates are removed with ListDistinct, and the highest ProId
            // comes first, so it wins ties below.
            var _zdcxEntityList = SystemParm.SystemParmProxy.regularDataList.Where(x => _date >= DateTime.Parse(x.FromDate).Date && _date <= DateTime.Parse(x.ToDate).Date
              && _time.CompareTo(FormatTime(x.FromTime)) >= 0 && _time.CompareTo(FormatTime(x.ToTime)) <= 0 && ValidateWeek(x.Week)
              && (x.MemberTypeId == -1 || (mainForm.Bean.SaleProOrder.MemberInfo == null && x.MemberTypeId == -2) || (mainForm.Bean.SaleProOrder.MemberInfo != null && x.MemberTypeId == 0) || (mainForm.Bean.SaleProOrder.MemberInfo != null && x.MemberTypeId == mainForm.Bean.SaleProOrder.MemberInfo.MemberTypeId))
              && (x.DiscountType == DiscountType.FullDiscount || x.DiscountType == DiscountType.FullReduction)).
              Select(f => new RegularData()
              {
                  Name = f.Name,
                  FullAmount = f.FullAmount,
                  DiscountType = f.DiscountType,
                  ApplyType = f.ApplyType,
                  AddPrice = f.AddPrice,
                  AuxData = f.AuxData,
                  AuxState = f.AuxState,
                  BranchCode = f.BranchCode,
                  BranchId = f.BranchId,
                  CreateTime = f.CreateTime,
                  DisabledCategoryId = f.DisabledCategoryId,
                  DisabledItemId = f.DisabledItemId,
                  ReduceAmount = f.ReduceAmount,
                  Discount = f.Discount,
                  EnabledCategoryId = f.EnabledCategoryId,
                  EnabledItemId = f.EnabledItemId,
                  FromDate = f.FromDate,
                  ToDate = f.ToDate,
                  FromTime = f.FromTime,
                  ToTime = f.ToTime,
                  Week = f.Week,
                  MemberTypeId = f.MemberTypeId,
                  ScopeType = f.ScopeType,
                  FullReductionType = f.FullReductionType,
                  IsDisabled = f.IsDisabled,
                  IsMultiple = f.IsMultiple,
                  OrignalPrice = f.OrignalPrice,
                  ProId = f.ProId,
                  PromotionItemId = f.PromotionItemId,
                  SheetNo = f.SheetNo,
              }).Distinct(new ListDistinct()).OrderByDescending(xx => xx.ProId).ToList();



            // Walks backwards so that removing an entry does not shift the indexes still to be
            // visited. Ordinary items from an earlier full promotion are reset to their original
            // price. Rows with ItemId -1, such as the header row this method adds, are removed, as
            // are ReGularDiscount rows, so repeated calls do not stack promotions.
            for (int i = mainForm.Bean.SaleProOrder.ItemList.Count - 1; i >= 0; i--)
            {
                if (mainForm.Bean.SaleProOrder.ItemList[i].DiscountType == DiscountType.FullDiscount || mainForm.Bean.SaleProOrder.ItemList[i].DiscountType == DiscountType.FullReduction)
                {
                    if (mainForm.Bean.SaleProOrder.ItemList[i].ItemId != -1 && mainForm.Bean.SaleProOrder.ItemList[i].DiscountReason != DiscountReason.ReGularDiscount)
                    {
                        mainForm.Bean.SaleProOrder.ItemList[i].ischeck = "0";
                        mainForm.Bean.SaleProOrder.ItemList[i].PromotionID = 0;
                        mainForm.Bean.SaleProOrder.ItemList[i].PromotionName = "";
                        mainForm.Bean.SaleProOrder.ItemList[i].DiscountReason = DiscountReason.Non;
                        mainForm.Bean.SaleProOrder.ItemList[i].DiscountType = DiscountType.Non;
                        mainForm.Bean.SaleProOrder.ItemList[i].DiscountRate = 100;
                        mainForm.Bean.SaleProOrder.ItemList[i].SaleAmount = 0;
                        mainForm.Bean.SaleProOrder.ItemList[i].SalePrice = mainForm.Bean.SaleProOrder.ItemList[i].OriginalPrice;
                    }
                    else
                    {
                        mainForm.Bean.SaleProOrder.ItemList.Remove(mainForm.Bean.SaleProOrder.ItemList[i]);
                    }
                }
            }
            // This check runs after the reset, so even when no rule applies, SaleProOrder has
            // already lost any earlier automatic promotion.
            if (_zdcxEntityList.Count < 1)
            {
                return false;
            }

            #region

            // _reEntityOld ends up as the first rule in ProId order whose threshold is met.
            // _SaleItemDataList then holds that rule's eligible items, because the loop breaks
            // right after choosing it.
            RegularData _reEntityOld = null;
            List<SaleItemData> _SaleItemDataList = new List<SaleItemData>();
            foreach (var _reEntity in _zdcxEntityList)
            {
                // Rules with a scope other than Commodity or Category are skipped without being
                // tried.
                if (_reEntity.ScopeType == ScopeType.Commodity)
                {
                    // Exchange, top-up, group and premium lines are never eligible, and neither
                    // are items with child items. Disabled excludes items listed under the rule's
                    // SheetNo by item and spec, and Enabled keeps only those. Sorting by SalePrice
                    // puts the cheapest items first, so they are the ones consumed later.
                    _SaleItemDataList = mainForm.Bean.SaleProOrder.ItemList.Where(x => x.DiscountType != DiscountType.TaskwareExchange && x.DiscountType != DiscountType.Topup && x.DiscountType != DiscountType.Exchange && x.DiscountType != DiscountType.StockExchange && x.DiscountType != DiscountType.Group
                    && x.Memo != "Premium" && x.ChildItems.Count <= 0 &&
                    (_reEntity.ApplyType == ApplyType.All ||
                    (_reEntity.ApplyType == ApplyType.Disabled && !SystemParm.SystemParmProxy.regularDataList.Exists(f => f.SheetNo == _reEntity.SheetNo && f.ItemApplyMode == PromotionItemApplyMode.ApplyToDisabled && x.ItemId == f.ItemId && x.SpecId == f.SpecId)) ||
                    (_reEntity.ApplyType == ApplyType.Enabled && SystemParm.SystemParmProxy.regularDataList.Exists(f => f.SheetNo == _reEntity.SheetNo && f.ItemApplyMode == PromotionItemApplyMode.ApplyToDisabled && x.ItemId == f.ItemId && x.SpecId == f.SpecId))))
                    .OrderBy(aa => aa.SalePrice).ThenBy(y => y.RecNo).ToList();


                    // Full discount and the Reduction/Percent kinds measure FullAmount in units of
                    // quantity. The other reduction kinds measure it in original amount (real plus
                    // spec). For example, a "buy 3" rule with eligible quantities 1 and 1 totals
                    // 2, so it is skipped and the next rule is tried.
                    if (_reEntity.DiscountType == DiscountType.FullDiscount || _reEntity.FullReductionType == FullReductionType.Reduction || _reEntity.FullReductionType == FullReductionType.Percent)
                    {
                        if (_reEntity.FullAmount > _SaleItemDataList.Sum(x => x.SaleQuantity))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // The amount threshold uses original amounts, not current sale prices, so
                        // price changes made earlier do not decide whether the rule qualifies.
                        if (_reEntity.FullAmount > _SaleItemDataList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount))
                        {
                            continue;
                        }
                    }
                    _reEntityOld = _reEntity;
                    break;
                }
                else if (_reEntity.ScopeType == ScopeType.Category)
                {
                    // Same selection as the Commodity branch, but entries are matched on the
                    // item's category against the rule entry's CategoryId.
                    _SaleItemDataList = mainForm.Bean.SaleProOrder.ItemList.Where(x => x.DiscountType != DiscountType.TaskwareExchange && x.DiscountType != DiscountType.Topup && x.DiscountType != DiscountType.Exchange && x.DiscountType != DiscountType.StockExchange && x.DiscountType != DiscountType.Group
                    && x.Memo != "Premium" && x.ChildItems.Count <= 0 &&
                    (_reEntity.ApplyType == ApplyType.All ||
                    (_reEntity.ApplyType == ApplyType.Disabled && !SystemParm.SystemParmProxy.regularDataList.Exists(f => f.SheetNo == _reEntity.SheetNo && f.ItemApplyMode == PromotionItemApplyMode.ApplyToDisabled && x.ItemCategoryId == f.CategoryId)) ||
                    (_reEntity.ApplyType == ApplyType.Enabled && SystemParm.SystemParmProxy.regularDataList.Exists(f => f.SheetNo == _reEntity.SheetNo && f.ItemApplyMode == PromotionItemApplyMode.ApplyToDisabled && x.ItemCategoryId == f.CategoryId))))
                    .OrderBy(aa => aa.SalePrice).ThenBy(y => y.RecNo).ToList();
                    if (_reEntity.DiscountType == DiscountType.FullDiscount || _reEntity.FullReductionType == FullReductionType.Reduction || _reEntity.FullReductionType == FullReductionType.Percent)
                    {
                        if (_reEntity.FullAmount > _SaleItemDataList.Sum(x => x.SaleQuantity))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (_reEntity.FullAmount > _SaleItemDataList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount))
                        {
                            continue;
                        }
                    }
                    _reEntityOld = _reEntity;
                    break;
                }
            }
            #endregion

            // No rule met its threshold.
            if (_reEntityOld == null)
            {
                return false;
            }
            // Items outside the chosen rule's eligible set are marked "2". Matching uses both
            // RecNo and ItemId, because one ItemId can appear on several lines.
            foreach(var item in mainForm.Bean.SaleProOrder.ItemList)
            {
                List<SaleItemData> _SaleItemDataList2 = _SaleItemDataList.FindAll(x => x.RecNo == item.RecNo && x.ItemId == item.ItemId);
                if (_SaleItemDataList2 == null || _SaleItemDataList2.Count < 1)
                {
                    item.ischeck = "2";
                }
            }

            // _tmpNumber is how much quantity or amount the promotion consumes. i_number counts
            // how many of the cheapest eligible items take part.
            decimal _tmpNumber = 0.00M;
            int i_number = 0;
            if (_reEntityOld.DiscountType == DiscountType.FullDiscount || _reEntityOld.FullReductionType == FullReductionType.Reduction || _reEntityOld.FullReductionType == FullReductionType.Percent)
            {
                if (_reEntityOld.FullAmount > _SaleItemDataList.Sum(x => x.SaleQuantity))
                {
                    return false;
                }
                // With IsMultiple set to 1, the threshold is applied as many whole times as fit.
                // For example, FullAmount 3 with a total quantity of 7 gives (int)(7/3)=2, so 6
                // units are consumed. Otherwise exactly FullAmount is consumed.
                if (_reEntityOld.IsMultiple == 1)
                {
                    _tmpNumber = Convert.ToDecimal((int)(_SaleItemDataList.Sum(x => x.SaleQuantity) / _reEntityOld.FullAmount)) * _reEntityOld.FullAmount;
                }
                else
                {
                    _tmpNumber = _reEntityOld.FullAmount;
                }
            }
            else
            {
                if (_reEntityOld.FullAmount > _SaleItemDataList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount))
                {
                    return false;
                }
                // Same multiple rule for amounts. For example, FullAmount 100 with an eligible
                // total of 250 consumes 200.
                if (_reEntityOld.IsMultiple == 1)
                {
                    _tmpNumber = Convert.ToDecimal((int)(_SaleItemDataList.Sum(x => x.OriginalRealAmount + x.OriginalSpecAmount) / _reEntityOld.FullAmount)) * _reEntityOld.FullAmount;
                }
                else
                {
                    _tmpNumber = _reEntityOld.FullAmount;
                }
            }

            // Items are visited cheapest first. Each item is counted while some of the threshold
            // remains, and once it is used up, the rest are marked "0".
            foreach (SaleItemData _SaleItemData in _SaleItemDataList)
            {
                if (_reEntityOld.DiscountType == DiscountType.FullDiscount || _reEntityOld.FullReductionType == FullReductionType.Reduction || _reEntityOld.FullReductionType == FullReductionType.Percent)
                {
                    if (_tmpNumber <= 0)
                    {
                        _SaleItemData.ischeck = "0";
                    }
                    else
                    {
                        i_number++;
                        // In quantity mode, an item larger than what remains is passed to
                        // SaleItemDatasplit together with the remaining quantity. For example,
                        // with 6 to consume and quantities 2, 3 and 4, the third item is split
                        // with 1.
                        if (_tmpNumber - _SaleItemData.SaleQuantity < 0)
                        {
                            SaleItemDatasplit(mainForm.Bean.SaleProOrder.ItemList, _SaleItemData, _tmpNumber);
                        }
                    }
                    // Subtracting can go negative after a split, which marks every later item "0".
                    _tmpNumber = _tmpNumber - _SaleItemData.SaleQuantity;
                }
                else
                {
                    if (_tmpNumber <= 0)
                    {
                        _SaleItemData.ischeck = "0";
                    }
                    else
                    {
                        i_number++;
                    }
                    // Amount mode never splits, so the last counted item may take the total past
                    // the threshold.
                    _tmpNumber = _tmpNumber - (_SaleItemData.OriginalRealAmount + _SaleItemData.OriginalSpecAmount);
                }
            }

            // The first i_number items, the same ones counted above, get their original price back
            // and ischeck "1" before pricing. This is the set JionNumber or JionAmount works on.
            int i_number2 = 0;
            foreach (var item in _SaleItemDataList)
            {
                i_number2++;
                if (i_number2 <= i_number)
                {
                    item.PromotionID = 0;
                    item.PromotionName = "";
                    item.DiscountReason = DiscountReason.Non;
                    item.DiscountType = DiscountType.Non;
                    item.DiscountRate = 100;
                    item.SalePrice = item.OriginalPrice;
                    item.ischeck = "1";
                }
            }
            //折扣优惠
            if (_reEntityOld.DiscountType == DiscountType.FullDiscount
                || (_reEntityOld.DiscountType == DiscountType.FullReduction && _reEntityOld.FullReductionType == FullReductionType.Reduction)
                || (_reEntityOld.DiscountType == DiscountType.FullReduction && _reEntityOld.FullReductionType == FullReductionType.Percent))
            {
                // If the pricing step fails, the method returns false. The item changes made so
                // far stay in SaleProOrder.
                if (!JionNumber(_reEntityOld))
                {
                    return false;

                }

            }
            else if (_reEntityOld.DiscountType == DiscountType.FullReduction && _reEntityOld.FullReductionType == FullReductionType.FullLessAmount || _reEntityOld.DiscountType == DiscountType.FullReduction && _reEntityOld.FullReductionType == FullReductionType.AmountLessAmount)
            {
                if (!JionAmount(_reEntityOld))
                {
                    return false;
                }
            }
            else
            {
                // Any other full-reduction kind has no pricing step and is not applied.
                return false;
            }
            // This builds the promotion header row: a temporary item with ItemId -1 and a zero
            // retail price, named after the rule. The reset loop at the top recognises it by
            // ItemId -1 and removes it on the next call.
            var headItem = new ItemData();
            SaleOrderData order = new SaleOrderData();
            headItem.ItemCode = "-1";
            headItem.ItemId = -1;
            headItem.IsTempItem = "1";
            headItem.CategoryId = -1;
            headItem.CategoryName = "临时菜";
            headItem.ItemName = _reEntityOld.Name;
            headItem.PriceData = new ItemPriceData()
            {
                RetailPrice =0.00M
            };
            headItem.PrintOptionData = new ItemOptionPrintData();
            headItem.VipPrice = 0.00M;
            headItem.LimitQuantity = -1;
            new SaleOrderProxy();
            headItem.AttachPropertyList = new List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyData>();
            // The header row is created through the sale order proxy. On an error the message is
            // shown and nothing further is changed.
            var itm = orderProxy.CreateSaleItem(mainForm.Bean.SaleProOrder,headItem);
            if (!string.IsNullOrEmpty(itm.ErrMessage))
            {
                MessageBox.Show(itm.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            itm.Data.DiscountType = _reEntityOld.DiscountType;
            itm.Data.PromotionID = _reEntityOld.ProId;
            itm.Data.PromotionName = _reEntityOld.Name;
            itm.Data.PrinterNo = "0";
            // ischeck values used here are "0" for eligible but not consumed, "1" for consumed,
            // "2" for not eligible or already promoted, and "3" for the header row.
            itm.Data.ischeck = "3";
            int j = 0;
            // When _ibbind is false, the bound display list is left as it is and only the order
            // list is rebuilt.
            if (_ibbind)
            {
                _bind.Clear();
            }
            // First pass: every item not consumed keeps its place and is renumbered from 1. Its
            // Tag is reset to an empty ApplyResultData list.
            foreach (SaleItemData itemData in mainForm.Bean.SaleProOrder.ItemList)
            {
                if (itemData.ischeck != "1")
                {
                    j++;
                    itemData.RecNo = j.ToString();
                    if (itemData.Tag == null)
                    {
                        itemData.Tag = new List<ApplyResultData>();
                    }
                    (itemData.Tag as List<ApplyResultData>).Clear();
                    order.ItemList.Add(itemData);
                    if (_ibbind)
                    {
                        _bind.Add(itemData);
                        if (itemData.ChildItems != null)
                        {
                            foreach (var itemDa in itemData.ChildItems)
                            {
                                _bind.Add(itemDa);
                            }
                        }
                    }
                }
            }
            // The header row's RecNo follows the untouched items. For example, items A("2"),
            // B("1") and C("0") end up as A=1, C=2, header=3 and B=4.
            j++;
            itm.Data.RecNo = j.ToString();
            order.ItemList.Add(itm.Data);
            if (_ibbind)
            {
                _bind.Add(itm.Data);
            }
            decimal fav = new Decimal(0);

            // Second pass: the consumed items come after the header, are tagged with the rule's
            // ProId and name, and change from "1" to "2". The reset loop sees their DiscountType
            // on the next call and clears them.
            foreach (SaleItemData itemData in mainForm.Bean.SaleProOrder.ItemList)
            {
                if (itemData.ischeck == "1")
                {
                    j++;
                    itemData.RecNo = j.ToString();
                    itemData.ischeck = "2";
                    itemData.DiscountType = _reEntityOld.DiscountType;
                    // A ReGularDiscount reason is kept, so the reset loop removes that line
                    // instead of resetting it.
                    if (itemData.DiscountReason != DiscountReason.ReGularDiscount)
                    {
                        itemData.DiscountReason = DiscountReason.Non;
                    }

                    itemData.PromotionID = _reEntityOld.ProId;
                    itemData.PromotionName = _reEntityOld.Name;
                    if (itemData.Tag == null)
                    {
                        itemData.Tag = new List<ApplyResultData>();
                    }
                    (itemData.Tag as List<ApplyResultData>).Clear();
                    order.ItemList.Add(itemData);
                    if (_ibbind)
                    {
                        _bind.Add(itemData);
                        if (itemData.ChildItems != null)
                        {
                            foreach (var itemDa in itemData.ChildItems)
                            {
                                _bind.Add(itemDa);
                            }
                        }
                    }
                    // The saving is the original amount minus what SalePrice times quantity now
                    // comes to after pricing. It is summed over the promoted items.
                    fav += itemData.OriginalRealAmount + itemData.OriginalSpecAmount - itemData.SalePrice * itemData.SaleQuantity;
                }
            }
            // The header row carries the total saving, while its own price stays zero.
            itm.Data.FavAmount = fav;

            // The rebuilt list replaces the copy's item list, which fixes the order: untouched
            // items, then the header, then the promoted items.
            mainForm.Bean.SaleProOrder.ItemList = order.ItemList;

            return true;
        }
    }
}
