/*
 * Applies a selected promotion rule to the order's checked lines (ischeck "1") and splits cart
 * lines by quantity. JionNumber branches on the rule's FullReductionType. It either sets
 * discounted prices on checked lines, or appends a gift or bundle line built through
 * CreateSaleItem and SetSpec, or spreads a reduction across checked lines in proportion to their
 * amounts. SaleItemDatasplit keeps part of a line's quantity on the line and appends the rest as a
 * new unchecked line. Both change mainForm.Bean.SaleProOrder.ItemList in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

   namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartList : UserControl
    {
        /// <summary>
        /// Scales _item's amounts by _Qty over the old quantity, rounded to two places, and gives a
        /// copy the remainder, so the two lines add back to the original. Example: quantity 3,
        /// amount 10.00 and _Qty 1 give 3.33 on _item and 6.67 on the copy. A zero SaleQuantity
        /// throws DivideByZeroException.
        /// </summary>
        private void SaleItemDatasplit(List<SaleItemData> _itemlist, SaleItemData _item, decimal _Qty)
        {
            // The copy is taken before any change, so it still holds the original quantity and
            // amounts.
            SaleItemData olditem = Serial.Copy(_item) as SaleItemData;
            if (olditem == null)
            {
                return;
            }
            //数值平均分配
            _item.SaleAmount = Math.Round((_item.SaleAmount) * (_Qty / _item.SaleQuantity), 2);
            // Quantity is overwritten only after SaleAmount is scaled, because that scaling
            // divides by the old quantity; the next line therefore reads the old quantity from the
            // copy.
            _item.SaleQuantity = _Qty;
            _item.OriginalAmount = Math.Round((_item.OriginalAmount) * (_Qty / olditem.SaleQuantity), 2);
            //新的行减去平均值等同于剩余的
            olditem.SaleQuantity = olditem.SaleQuantity - _Qty;
            olditem.SaleAmount = Math.Round((olditem.SaleAmount) - (_item.SaleAmount), 2);
            olditem.OriginalAmount = Math.Round((olditem.OriginalAmount) - (_item.OriginalAmount), 2);
            // The new line takes one more than the largest RowNo, RowIndex and ServerRowNo, each
            // maximum taken separately; Max throws if the order's item list is empty.
            olditem.RowNo = mainForm.Bean.SaleProOrder.ItemList.Select(f => f.RowNo).Max() + 1;
            olditem.RowIndex = mainForm.Bean.SaleProOrder.ItemList.Select(f => f.RowIndex).Max() + 1;
            olditem.ServerRowNo = mainForm.Bean.SaleProOrder.ItemList.Select(f => f.ServerRowNo).Max() + 1;
            // Unchecked, so JionNumber, which acts only on lines whose ischeck is "1", skips the
            // remainder.
            olditem.ischeck = "0";
            //重新添加到购物车一列
            _itemlist.Add(olditem);
        }

        /// <summary>
        /// Rule types not handled below leave the order untouched; every path returns true.
        /// </summary>
        private bool JionNumber(RegularData _regularData)
        {
            if (_regularData.FullReductionType == FullReductionType.菜品折扣)
            {
                foreach (var saleItemData in mainForm.Bean.SaleProOrder.ItemList)
                {
                    //判断有没有选到菜品
                    if (saleItemData.ischeck != "1") continue;
                    // ReduceAmount is a percentage here: unit price 20 plus spec 5 with
                    // ReduceAmount 80 gives SalePrice 20, unrounded.
                    saleItemData.DiscountRate = _regularData.ReduceAmount;
                    saleItemData.SalePrice = (saleItemData.OriginalPrice + saleItemData.OriginalSpecPrice) *
                                             _regularData.ReduceAmount / 100;
                    saleItemData.PromotionID = _regularData.ProId;
                    saleItemData.PromotionName = _regularData.Name;
                }
            }
            else if (_regularData.FullReductionType == FullReductionType.商品加价购 ||
                     _regularData.FullReductionType == FullReductionType.商品搭售多件商品价格组合)
            {
                // Fixed-item rules sharing this sheet and promotion id name the item and spec to
                // add.
                List<RegularData> regularDataList =
                    SystemParmProxy.regularDataList.Where(
                        x => x.SheetNo == _regularData.SheetNo && x.ProId == _regularData.ProId && x.ItemApplyMode == PromotionItemApplyMode.固定商品).ToList();
                ItemDataView itemDataView = new ItemDataView();
                // Every path through the body ends in break, so only the first rule is read;
                // without a matching spec the view keeps the item fields but no spec. An item id
                // absent from itemDataList makes itemData null and throws.
                foreach (var item in regularDataList)
                {
                    ItemData itemData = SystemParmProxy.itemDataList.Find(delegate (ItemData x) { return x.ItemId == item.ItemId; });
                    itemDataView.ItemId = itemData.ItemId;
                    itemDataView.ItemCode = itemData.ItemCode;
                    itemDataView.ItemName = itemData.ItemName;
                    if (itemData.AttachPropertyList == null ||
                        itemData.AttachPropertyList.Count(x => x.PropertyCode == "spec") <= 0)
                        break;
                    Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData f = itemData.AttachPropertyList.Where(x => x.PropertyCode == "spec").FirstOrDefault().Items.Where(g => g.PropertyItemId == item.SpecId).FirstOrDefault();
                    if (f == null)
                        break;
                    itemDataView.Specid = f.PropertyItemId;
                    itemDataView.SpecCode = f.PropertyCode;
                    itemDataView.SpecName = f.PropertyItemName;
                    break;
                }
                if (itemDataView == null)
                    return true;
                decimal totalQuantity =
                    mainForm.Bean.SaleProOrder.ItemList.Where(x => x.ischeck == "1").Sum(y => y.SaleQuantity);
                // ReduceAmount is the added quantity per threshold and FullAmount the quantity
                // threshold, applied at least once. Example: ReduceAmount 2, FullAmount 3, checked
                // quantity 7 gives num 2 and addNumber 4; quantity 2 gives num 0, so addNumber
                // stays 2. A zero FullAmount throws.
                int addNumber = Convert.ToInt32(_regularData.ReduceAmount);
                int num = (int)(totalQuantity / _regularData.FullAmount);
                addNumber = addNumber * (num == 0 ? 1 : num);
                ItemData itemData2 = SystemParmProxy.itemDataList.Where(x => x.ItemId == itemDataView.ItemId).FirstOrDefault();
                if (itemData2 != null)
                {
                    SQLResult<SaleItemData> _iExecuteResult = CreateSaleItem(itemData2);
                    SaleItemData saleItemData2 = new SaleItemData();
                    // If the rule's spec is found, SetSpec attaches it and resets SalePrice to the
                    // retail price before the promotion price is set.
                    saleItemData2 = SetSpec(_iExecuteResult.Data, itemDataView);
                    saleItemData2.SaleQuantity = addNumber;
                    if (_regularData.FullReductionType == FullReductionType.商品搭售多件商品价格组合 || _regularData.FullReductionType == FullReductionType.支付金额减少多少钱并可赠送商品 )
                    {
                        // AddPrice is read as the price of ReduceAmount units: AddPrice 10 and
                        // ReduceAmount 2 give 5 per unit, and with original price 20 a
                        // DiscountRate of 25.
                        saleItemData2.SalePrice = _regularData.AddPrice / _regularData.ReduceAmount;
                        saleItemData2.DiscountRate = saleItemData2.SalePrice / (saleItemData2.OriginalPrice + saleItemData2.OriginalSpecPrice) * 100;
                    }
                    else
                    {
                        // Otherwise the added line is priced at zero.
                        saleItemData2.SalePrice = 0;
                        saleItemData2.DiscountRate = 0;
                    }
                    saleItemData2.DiscountReason = DiscountReason.赠品;
                    saleItemData2.DiscountType = DiscountType.无;
                    // Marked checked, so later checked-line sums include it.
                    saleItemData2.ischeck = "1";
                    mainForm.Bean.SaleProOrder.ItemList.Add(saleItemData2);
                }

            }

            else if (_regularData.FullReductionType == FullReductionType.直接价格减少多少钱 ||
                     _regularData.FullReductionType == FullReductionType.支付金额折上减)
            {

                // Both types spread minusPrice over the checked lines, using their original real
                // plus spec amounts as weights.
                List<SaleItemData> checkedItemDataList =
                    mainForm.Bean.SaleProOrder.ItemList.Where(x => x.ischeck == "1").ToList();
                decimal totalAmount = checkedItemDataList.Sum(f => f.OriginalRealAmount + f.OriginalSpecAmount);
                decimal totalQuantity = checkedItemDataList.Sum(f => f.SaleQuantity);
                decimal fullAmount = _regularData.FullAmount;
                decimal minusPrice = 0.00M;
                if (_regularData.FullReductionType == FullReductionType.直接价格减少多少钱)
                {

                    minusPrice = _regularData.ReduceAmount;
                    // With IsMultiple 1 the reduction repeats per whole FullAmount: total 250,
                    // FullAmount 100 and ReduceAmount 20 give 40. A zero FullAmount throws.
                    if (_regularData.IsMultiple == 1)
                    {

                        //计算满足金额倍数
                        int s = (int)(totalAmount / fullAmount);
                        minusPrice = _regularData.ReduceAmount * s;
                    }
                }
                else if (_regularData.FullReductionType == FullReductionType.支付金额折上减)
                {
                    minusPrice = _regularData.ReduceAmount;
                    if (_regularData.IsMultiple == 1)
                    {

                        //计算满足金额倍数
                        int s = (int)(totalAmount / fullAmount);
                        minusPrice = _regularData.ReduceAmount * s;
                    }
                    // For this type the amount spread is what remains after the reduction: total
                    // 250 with reduction 40 spreads 210.
                    minusPrice = totalAmount - minusPrice;
                }
                //获得满足条件菜品的减免情况
                checkedItemDataList = checkedItemDataList.OrderBy(f => f.OriginalAmount + f.OriginalSpecAmount).ToList();
                decimal diffPrice = 0;
                for (int i = 0; i < checkedItemDataList.Count; i++)
                {
                    SaleItemData checkedItemData = checkedItemDataList[i];
                    // Lines with zero quantity or zero unit price are skipped to avoid dividing by
                    // zero and get no promotion id; if the last line is skipped, no line takes the
                    // remainder.
                    if (checkedItemData.SaleQuantity == 0)
                        continue;
                    if (checkedItemData.OriginalSpecPrice + checkedItemData.OriginalPrice == 0)
                        continue;
                    //each item`s percent of total Amount
                    decimal thisItemPercent = (checkedItemData.OriginalRealAmount + checkedItemData.OriginalSpecAmount) / totalAmount *
                                              100;

                    // Each line but the last takes its fractional share of minusPrice per unit,
                    // with SalePrice floored to cents. Example: unit price 10, quantity 3 and a 30
                    // percent share of 40 give 12 off, 4 per unit, SalePrice 6.00 and DiscountRate
                    // 60.
                    if (i < checkedItemDataList.Count - 1)
                    {
                        //计算一件菜品的成本
                        checkedItemData.DiscountRate = 100 -
                                                  ((minusPrice*
                                                    (thisItemPercent/100))/checkedItemData.SaleQuantity)/
                                                  (checkedItemData.OriginalSpecPrice + checkedItemData.OriginalPrice)*
                                                  100;

                        checkedItemData.SalePrice = Math.Floor(((checkedItemData.OriginalSpecPrice + checkedItemData.OriginalPrice) -
                                                    (minusPrice * (thisItemPercent / 100))/ checkedItemData.SaleQuantity)*100)/100;



                    }
                    else
                    {
                        // The last line takes the reduction left after diffPrice, unrounded, so
                        // the processed lines' reductions add up to minusPrice.
                        checkedItemData.DiscountRate = 100 -
                                                       ((minusPrice - diffPrice)/ checkedItemData.SaleQuantity)/
                                                       (checkedItemData.OriginalSpecPrice + checkedItemData.OriginalPrice) * 100;
                        checkedItemData.SalePrice = (checkedItemData.OriginalSpecPrice + checkedItemData.OriginalPrice)- (minusPrice - diffPrice) / checkedItemData.SaleQuantity;
                    }
                    checkedItemData.PromotionID = _regularData.ProId;
                    checkedItemData.PromotionName = _regularData.Name;

                    // Adds the reduction actually given, which flooring can make slightly larger
                    // than the exact share.
                    diffPrice += ((checkedItemData.OriginalPrice+checkedItemData.OriginalSpecPrice) - checkedItemData.SalePrice) * checkedItemData.SaleQuantity;

                }
            }
            return true;
        }
        /// <summary>
        /// Builds a one-unit sale line priced at the item's retail price, wrapped in a result with
        /// only Data set.
        /// </summary>
        public SQLResult<SaleItemData> CreateSaleItem(ItemData _itemData)
        {
            SaleItemData saleItemData = SaleOrderTool.CreateSaleItemData(_itemData, 1.0M);
            saleItemData.OriginalPrice = _itemData.PriceData.RetailPrice;
            return new SQLResult<SaleItemData>
            {
                Data = saleItemData
            };
        }
        /// <summary>
        /// Attaches the spec item matching the view's Specid and sets SalePrice to OriginalPrice.
        /// Without a spec property or a matching id, the line comes back unchanged. It changes and
        /// returns the same object it is given.
        /// </summary>
        public SaleItemData SetSpec(SaleItemData _saleItemData, ItemDataView _itemDataView)
        {

            if (_saleItemData.ItemData.AttachPropertyList == null || _saleItemData.ItemData.AttachPropertyList.Count(f => f.PropertyCode == "spec") == 0)
            {
                return _saleItemData;
            }

            /* Get the AttachPropertyItemData from ItemData where specId(规格属性) matched with selected specId(规格属性) */
            AttachPropertyItemData attachPropertyItemData = _saleItemData.ItemData.AttachPropertyList.Where(f => f.PropertyCode == "spec").FirstOrDefault().Items.Where(x => x.PropertyItemId == _itemDataView.Specid).FirstOrDefault();
            if (attachPropertyItemData == null)
            {
                return _saleItemData;
            }
            _saleItemData.AttachPropertyItemList.Add(attachPropertyItemData);
            _saleItemData.SalePrice = _saleItemData.OriginalPrice;
            return _saleItemData;
        }

    }
}
