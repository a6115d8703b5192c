/*
 * Prints the item-detail section of a receipt through an IPrinterDriver, taking column widths,
 * fonts and show/hide flags from printTicketProxy.ReceiptDetailModel. PrintContentNew prints the
 * column title, then either passes the whole item list to PrintContentDetailNew or groups
 * top-level items by category name and prints a header, the items and an optional subtotal for
 * each group. In the grouped path it adds each group's quantity, original total and discounted
 * total to the caller's ref totals. The detail printers build a numbered name for each item, print
 * one row through a PrintContentDetailRow overload, and then print extra lines under it for
 * attributes, weight, memo, discount text, waiter and package children. PrintContentDetail is a
 * simpler per-item printer, and PrintContentDetailRows prints a long name over several lines.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// 打印商品明细
        /// </summary>
        private void PrintContentDetail(IPrinterDriver printerDriver, List<SaleItemData> _saleItemDatas, out decimal _sumQty, out decimal _sumPrice, out decimal _sumAmount, bool isFree = false)
        {
            // The three totals are reset here and only added to in the loop, so an empty list
            // returns zero for all of them.
            _sumQty = 0;//总数量
            _sumPrice = 0;//总金额
            _sumAmount = 0;//实收金额
            decimal _orPrice = 0;
            decimal _sPrice = 0;
            string itemIndex = string.Empty;
            decimal saleQty = 0;
            string spellName = string.Empty;
            foreach (var item in _saleItemDatas)
            {
                spellName = item.SpellItemId > 0 ? "[拼]" : string.Empty;
                // The original total for a line includes attachment and child amounts; for example
                // a real amount of 20, attachment 2, child attachment 1 and child add-price 0
                // gives 23.
                _orPrice = item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount;//原价
                _sPrice = item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;//改价

                _sumQty += item.SaleQuantity;
                _sumPrice += _orPrice;
                _sumAmount += _sPrice;
                // The row number is the position that IndexOf returns plus one, so the first item
                // is numbered "1.".
                itemIndex = (_saleItemDatas.IndexOf(item) + 1) + ".";
                // The quantity is copied to a local so the returned-item branch can replace it
                // without changing the item.
                saleQty = item.SaleQuantity;
                // The pending marker is added only when the item-mark setting is on and the item
                // is still waiting for confirmation.
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark && item.ProgressState == SaleItemProgressStatus.ToBeComfirm)
                {
                    itemIndex += "[待]";
                }
                // In free mode every item except takeaway-discount lines gets the "(免)" prefix.
                if (isFree && item.DiscountReason != DiscountReason.TakeAwayDiscount)//免单时 菜品名称打印加 （免) ;包装费除外
                {
                    itemIndex += "(免)" + spellName + item.ItemName;
                }
                else if (item.SaleQuantity == 0 && item.ReturnSaleQty > 0)
                {
                    itemIndex += spellName + item.ItemName;
                    saleQty = item.ReturnSaleQty;
                }
                else
                {
                    //打印商品名称前是否需要显示折扣原因
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                    {
                        string reason = string.Empty;
                        if (!string.IsNullOrEmpty(item.DiscountReasonText))
                            reason = "(" + item.DiscountReasonText + ")";
                        itemIndex += reason + spellName + item.ItemName;
                    }
                    else
                    {
                        itemIndex += spellName + item.PrintItemName;
                    }
                }

                //套餐 整单折扣 后面不再拼属性 
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount)
                {
                    if (item.DiscountType != DiscountType.PackageItemDiscount
                        && item.DiscountType != DiscountType.ProgammedSetType
                         && item.DiscountType != DiscountType.AssemblyPackageDiscount)
                    {
                        itemIndex += item.PrintAttachroperty_Discount;
                    }
                }

                // A missing price object is replaced by a new one stored on the item, so the
                // RetailPrice read in the next call has an object to read from.
                if (item.ItemData.PriceData == null)
                {
                    item.ItemData.PriceData = new LocalMode.BaseInfo.Item.ItemPriceData();
                }

                // The unit price column is RetailPrice plus OriginalSpecPrice, the overload's
                // _saleAmount slot receives the changed-price total, and its _salePrice slot
                // receives the original total.
                PrintContentDetailRow(printerDriver, itemIndex, saleQty.ToString("0.###"), (item.ItemData.PriceData.RetailPrice + item.OriginalSpecPrice).ToString("0.##"), _sPrice.ToString("0.##"), _orPrice.ToString("0.##"));

                // Memos that contain "Premium" or "LowConsumerItem" are not printed.
                if (!string.IsNullOrEmpty(item.Memo) && (!item.Memo.Contains("Premium") && !item.Memo.Contains("LowConsumerItem")))   //明细备注
                {
                    int[] fontSize = ToFontSize(printTicketProxy.MemoFont);
                    bool isBold = printTicketProxy.MemoFontBold;
                    // The memo is printed over the full printer width in the memo font, under the
                    // item row.
                    printerDriver.ColumnPrint("  [备注:" + item.Memo + "]", fontSize[0], fontSize[1], isBold, printTicketProxy.PrinterByte, -1, true);
                }
                // Package children are printed as rows with zero price columns, and their quantity
                // uses two decimals where the main row uses three.
                foreach (var child in item.ChildItems)
                {
                    PrintContentDetailRow(printerDriver, "  [套]" + child.PrintItemName, child.SaleQuantity.ToString("0.##"), "0", "0", "0");
                }
            }
        }
        /// <summary>
        /// 打印商品明细行
        /// </summary>
        /// <param name="_itemName"></param>
        ///<param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        private void PrintContentDetailRow(IPrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, string _saleAmount, string _salePrice, int[] _contentFont = null)
        {
            // Bold comes from the settings only when no font is passed in; a caller that passes
            // _contentFont always gets non-bold text.
            bool isBold = false;
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
                isBold = printTicketProxy.ContentFontBold;
            }
            //商品名称长度不足则自动补空，超出则自动换行  打印宽度
            printerDriver.ColumnPrint(_itemName, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false, true);

            // Each numeric column is printed only when its setting is on, so the row shrinks to
            // the chosen columns.
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)//数量
            {
                printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0);
            }

            if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)//单价
            {
                printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1);
            }

            if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)//原价(数量*单价)
            {
                // The seventh argument is true here only when the sale-price column will not
                // follow, so it goes to whichever of the last two columns is printed last.
                printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
            }

            if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)//折后金额(已优惠过的,不包括其他应收)
            {
                // Inside this branch the flag passed is always true, because the branch runs only
                // when IsBillPrintSalePrice is set.
                printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
            }
        }

        /// <summary>
        /// 打印商品明细行
        /// </summary>
        /// <param name="_itemName"></param>
        ///<param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        private void PrintContentDetailRow(IPrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, int[] _contentFont = null, bool _isBold = false)
        {
            // This overload prints all three columns regardless of the IsBillPrint flags, and the
            // caller sets bold.
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
            }
            //商品名称长度不足则自动补空，超出则自动换行
            printerDriver.ColumnPrint(_itemName, _contentFont[0], _contentFont[1], _isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false, true);
            printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], _isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0);
            printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], _isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1);
        }

        /// <summary>
        /// 打印商品明细行
        /// </summary>
        /// <param name="_itemName"></param>
        ///<param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        private void PrintContentDetailRows(PrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, string _saleAmount, string _salePrice, int[] _contentFont = null)
        {
            // Unlike the first overload, bold here always comes from the settings, even when a
            // font is passed in.
            bool isBold = printTicketProxy.ContentFontBold;
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
            }

            // The name block length is the item column width divided by the font width factor,
            // using integer division; for example width 15 with factor 2 gives 7. An empty font
            // array leaves it at 0.
            int blockByteLength = 0;
            if (_contentFont != null && _contentFont.Length != 0)
            {
                blockByteLength = int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()) / _contentFont[0];
            }

            // The first piece of the split name shares a line with the numeric columns, and every
            // later piece is printed alone in the name column; an empty list prints nothing, not
            // even the quantity.
            List<string> names = printerDriver.BlockByte(_itemName, blockByteLength);
            for (int i = 0; i < names.Count; i++)
            {
                if (i == 0)
                {
                    //商品名称长度不足则自动补空，超出则自动换行  打印宽度
                    printerDriver.ColumnPrint(names[i], _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1);

                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)//数量
                    {
                        printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0);
                    }

                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)//单价
                    {
                        printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1);
                    }

                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)//原价(数量*单价)
                    {
                        // As in PrintContentDetailRow, the flag is true only on the last printed
                        // column of the amount pair.
                        printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);//打印宽度
                    }

                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)//折后金额(已优惠过的,不包括其他应收)
                    {
                        printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
                    }
                }
                else
                {
                    // The trailing true is passed only for the later name pieces, not for the
                    // first one.
                    printerDriver.ColumnPrint(names[i], _contentFont[0], _contentFont[1], isBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, true);
                }
            }
        }

        /// <summary>
        /// 打印商品详细信息
        /// </summary>
        private void PrintContentNew(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, IPrinterDriver _printerDriver, ref decimal _sumQty, ref decimal _sumPrice, ref decimal _sumAmount, string itemTitleName = "品项", bool IsBillPrintCategory = true)//解决打印参数中 小票单据 品类明细 未及时生效问题
        {
            // The title row is always printed, before either the grouped or the flat layout is
            // chosen.
            PrintContentDetailTitle(_printerDriver, null, itemTitleName);
            // Both the parameter and the setting must be true for grouping; in either flat path
            // the out arguments replace the caller's totals instead of adding to them, and the
            // order counts as free when its SaleAmount is 0.
            if (!IsBillPrintCategory)
            {
                _printerDriver.PrintDivisionString();
                PrintContentDetailNew(_printerDriver, _saleItemDatas, out _sumQty, out _sumPrice, out _sumAmount, (_saleOrderData.SaleAmount == 0));
                return;
            }
            if (!printTicketProxy.ReceiptDetailModel.IsBillPrintCategory)
            {
                _printerDriver.PrintDivisionString();
                PrintContentDetailNew(_printerDriver, _saleItemDatas, out _sumQty, out _sumPrice, out _sumAmount, (_saleOrderData.SaleAmount == 0));
                return;
            }

            // Only items with ParentNo <= 0 are grouped, so child rows are left out of the grouped
            // listing, while the flat path passes the whole list.
            Dictionary<string, List<SaleItemData>> dic = new Dictionary<string, List<SaleItemData>>();

            foreach (var item in _saleItemDatas)
            {
                if (item.ParentNo <= 0)
                {
                    // Each top-level item needs a non-null ItemCategoryName, because Dictionary
                    // keys cannot be null.
                    if (dic.ContainsKey(item.ItemCategoryName))
                    {
                        dic[item.ItemCategoryName].Add(item);
                    }
                    else
                    {
                        dic.Add(item.ItemCategoryName, new List<SaleItemData>() { item });
                    }
                }
            }
            List<SaleItemData> _saleItemDataList = null;
            foreach (var key in dic.Keys)
            {
                _saleItemDataList = dic[key];
                if (_saleItemDataList == null)
                    continue;
                // These sums are used only to build the category header text; the call below then
                // replaces them with the totals that the detail printer returns.
                var qty = _saleItemDataList.Sum(f => f.SaleQuantity);
                var orPrice = _saleItemDataList.Sum(f => f.OriginalRealAmount + f.OriginalAttcahAmount + f.OriginalChildAttcahAmount + f.OriginalChildddPriceAmount);//原价
                var sPrice = _saleItemDataList.Sum(f => f.SaleRealAmount + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount);//改价
                var itemName = key;

                // Without category subtotals, the totals go into the header; for example a group
                // named Drinks with original 30 and discounted 25, and both flags on, becomes
                // "Drinks(30,25)" after the trailing comma is cut off.
                if (!printTicketProxy.ReceiptDetailModel.IsBillPrintCategorySum)
                {
                    string prints = "";
                    // The original total is shown under the IsBillPrintSalePrice flag, and the
                    // discounted total under IsBillPrintSaleAmount.
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                    {
                        prints += orPrice.ToString("0.##") + ",";
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                    {
                        prints += sPrice.ToString("0.##") + ",";
                    }
                    if ((!string.IsNullOrEmpty(prints)) && prints.Length > 1)
                    {
                        prints = prints.Substring(0, prints.Length - 1);
                        itemName += "(" + prints + ")";
                    }
                }

                int[] fontSize = ToFontSize(printTicketProxy.ContentFont);
                bool isBold = printTicketProxy.ContentFontBold;
                // The category header spans the whole printer width (PrinterByte) rather than the
                // item column width.
                _printerDriver.ColumnPrint(itemName, fontSize[0], fontSize[1], isBold, printTicketProxy.PrinterByte, 0, true, false, false, '-');

                // The returned totals overwrite qty, orPrice and sPrice, and those values feed
                // both the running totals and the subtotal row.
                PrintContentDetailNew(_printerDriver, dic[key], out qty, out orPrice, out sPrice, (_saleOrderData.SaleAmount == 0));

                // In grouped mode each category's totals are added to the caller's ref values, so
                // the caller's starting values are kept.
                _sumQty += qty;
                _sumPrice += orPrice;
                _sumAmount += sPrice;
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintCategorySum)
                {
                    // The subtotal row leaves both unit-price columns blank and fills only the
                    // quantity and the two line totals.
                    PrintContentDetailRowNew(_printerDriver, "小计:", qty.ToString("0.##"), "", "", orPrice.ToString("0.##"), sPrice.ToString("0.##"));
                }
            }
            // Only the grouped path prints a closing division line; the flat paths print one
            // before the items and return without one after.
            _printerDriver.PrintDivisionString();
        }

        /// <summary>
        /// 打印商品明细
        /// </summary>
        private void PrintContentDetailNew(IPrinterDriver printerDriver, List<SaleItemData> _saleItemDatas, out decimal _sumQty, out decimal _sumPrice, out decimal _sumAmount, bool isFree = false)
        {
            // The totals start at zero, so an empty list returns zeros.
            _sumQty = 0;//总数量
            _sumPrice = 0;//总金额
            _sumAmount = 0;//实收金额
            decimal _orPrice = 0;//单价
            decimal _sPrice = 0;//折后单价
            decimal allorPrice = 0;//总原价
            decimal allsPrice = 0;//总折后
            string itemIndex = string.Empty;
            string saleQty = string.Empty;
            string itemPrice = string.Empty;
            string _spell = string.Empty;
            foreach (var item in _saleItemDatas)
            {
                _spell = item.SpellItemId > 0 ? "[拼]" : string.Empty;
                // A positive OriginalPrice, or an item with no ItemData, uses OriginalPrice as the
                // unit price. Otherwise the unit price is RetailPrice (0 if there is no price
                // data) plus OriginalSpecPrice; for example 12 plus 3 gives 15.
                if (item.OriginalPrice > 0 || item.ItemData==null)
                {
                    _orPrice = item.OriginalPrice;//原价
                }
                else
                {
                    _orPrice = ((item.ItemData.PriceData == null ? 0 : item.ItemData.PriceData.RetailPrice) + item.OriginalSpecPrice);
                }
                _sPrice = item.SalePrice;

                // Only package items show attachment and child amounts in their row totals; for
                // other items those amounts are printed on their own attribute rows below.
                if (item.ChildItems != null && item.ChildItems.Count > 0)
                {
                    allorPrice = item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount;
                    allsPrice = item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }
                else
                {
                    allorPrice = item.OriginalRealAmount;
                    allsPrice = item.SaleRealAmount;
                }

                itemIndex = (_saleItemDatas.IndexOf(item) + 1) + ".";
               // The quantity is added before the returned-item branch below runs, so a returned
               // line adds its sale quantity of 0 and not the returned quantity.
               _sumQty += item.SaleQuantity;
               // The running totals always include attachment and child amounts, even when the row
               // above shows only the real amount.
               _sumPrice += item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount;
               _sumAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark && item.ProgressState == SaleItemProgressStatus.ToBeComfirm)
                {
                    itemIndex += "[待]";
                }
                // Here free mode prefixes every item, including takeaway-discount lines.
                if (isFree)//免单时 菜品名称打印加 （免)
                {
                    itemIndex += "(免)" + _spell + item.ItemName;
                }
                else if (item.SaleQuantity == 0 && item.ReturnSaleQty > 0)//退菜打印后 后厨部分退菜
                {
                    itemIndex += _spell + item.ItemName;
                    // This writes the returned quantity into the item itself, so the quantity
                    // column and the attribute quantity products below use it, and the caller's
                    // item keeps the new value.
                    item.SaleQuantity = item.ReturnSaleQty;
                }
                else
                {
                    //打印商品名称前是否需要显示折扣原因
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                    {
                        string reason = string.Empty;
                        if (!string.IsNullOrEmpty(item.DiscountReasonText))
                            reason = "(" + item.DiscountReasonText + ")";
                        itemIndex += reason + _spell + item.ItemName;
                    }
                    else
                    {
                        itemIndex += _spell + item.ItemName;
                    }
                }
                // A "spec" attribute, when present, is appended to the name in parentheses.
                AttachPropertyItemData spec = item.AttachPropertyItemList?.Find(f => f.PropertyCode == "spec");
                if (spec != null && !string.IsNullOrEmpty(itemIndex))
                    itemIndex = itemIndex + "(" + spec.PropertyItemName + ")";

                saleQty = item.SaleQuantity.ToString("0.###");
                // Return prints get a minus sign added once; a quantity that already formats with
                // "-" is left as it is, so 2 becomes "-2" and -2 stays "-2".
                if (item.IsReturnPrint)
                {
                    if (!saleQty.Contains("-"))
                        saleQty = "-" + saleQty;
                }

                // The unit is appended only to items without children, and empty or "无" units are
                // skipped; for example quantity 2 with unit kg becomes "2/kg".
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                {
                    if (item.ChildItems == null || item.ChildItems.Count == 0)
                    {
                        string unitName = (string.IsNullOrEmpty(item.UnitName) ? "" : item.UnitName);
                        if (unitName != "" && unitName != "无")
                        {
                            saleQty += "/" + unitName;
                        }
                    }
                }
                // The columns passed are unit original price, unit sale price, line original total
                // and line sale total.
                PrintContentDetailRowNew(printerDriver, itemIndex, saleQty, _orPrice.ToString("0.##"), _sPrice.ToString("0.##"), allorPrice.ToString("0.##"), allsPrice.ToString("0.##"));

               
                var _attach = "";
                //打印属性项 获取所有属性
                if (printTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
                {
                    // Free single-quantity tastes and condiments are joined with commas; the
                    // trailing comma is removed and they are printed on one small-font line under
                    // the row.
                    item.AttachPropertyItemList?.Where(f => (f.PropertyCode == "taste" || f.PropertyCode == "condiments")
                        && f.Price == 0 && f.Quantity == 1).ToList()?.ForEach(f =>
                    {
                        _attach = _attach + f.PropertyItemName + ",";
                    });
                }
                if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                {
                    _attach = _attach.Substring(0, _attach.Length - 1);
                    printerDriver.ColumnPrint(_attach, 1, 1, false, printTicketProxy.PrinterByte, -1, true);
                    // The text is cleared after printing so the memo and discount text below start
                    // from an empty string.
                    _attach = "";
                }

                // Memos that contain "Premium" or "LowConsumerItem" are not printed, the same rule
                // as in PrintContentDetail.
                if (!string.IsNullOrEmpty(item.Memo) && ((!item.Memo.Contains("Premium") && !item.Memo.Contains("LowConsumerItem"))))   //明细备注
                {
                    _attach += item.Memo + ",";
                }

                // At this point the text holds only the memo, which is wrapped as "  (memo)".
                if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                {
                    _attach = _attach.Substring(0, _attach.Length - 1);
                    _attach = "  (" + _attach + ")";
                }

                // The weight line is formatted "(unit x count)" with no spaces around the x; for
                // example unit " kg " and count 3 print "(kgx3)".
                if (item.WeightCount > 0)
                {
                    printerDriver.ColumnPrint(string.Format("({0}x{1})", item.WeightCountUnit.Trim(), item.WeightCount), 1, 1, false, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, true);
                }

                //口味，加料（打印在菜名下方）
                if (item.AttachPropertyItemList != null && printTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
                {
                    // Priced or multi-quantity attributes, which are the ones the free-attribute
                    // filter above skips, get their own rows, but only when the item has no
                    // position attributes.
                    if (item.AttachPositionItemList == null || !item.AttachPositionItemList.Any())
                    {
                        item.AttachPropertyItemList.Where(f => f.PropertyCode == "taste" && (f.Price != 0 || f.Quantity != 1))?.ToList()?.ForEach(f =>
                        {
                            // When the attribute quantity follows the item count it is multiplied
                            // by the sale quantity; for example item quantity 2, attribute
                            // quantity 1 and price 3 give quantity 2 and total 6.
                            decimal ff = f.IsItemNumEqual ? item.SaleQuantity * f.Quantity : f.Quantity;
                            PrintContentDetailRowNew(printerDriver, "(口味)" + f.PropertyItemName, ff.ToString("0.###"), f.Price.ToString("0.##"), f.Price.ToString("0.##"), (ff * f.Price).ToString("0.##"), (ff * f.Price).ToString("0.##"), _contentFont: new int[] { 1, 1 });
                        });
                        item.AttachPropertyItemList.Where(f => f.PropertyCode == "condiments" && (f.Price != 0 || f.Quantity != 1))?.ToList()?.ForEach(f =>
                        {
                            decimal ff = f.IsItemNumEqual ? item.SaleQuantity * f.Quantity : f.Quantity;
                            //调料数量要乘以基础菜数量
                            PrintContentDetailRowNew(printerDriver, "(加料)" + f.PropertyItemName, ff.ToString("0.###"), f.Price.ToString("0.##"), f.Price.ToString("0.##"), (ff * f.Price).ToString("0.##"), (ff * f.Price).ToString("0.##"), _contentFont: new int[] { 1, 1 });
                        });
                    }
                }

                // Discount text is appended directly after the memo with no separator, so both
                // print on one line; without a memo it prints with no parentheses.
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount)
                {
                    if (item.DiscountType != DiscountType.PackageItemDiscount
                        && item.DiscountType != DiscountType.ProgammedSetType
                         && item.DiscountType != DiscountType.AssemblyPackageDiscount)
                    {
                        _attach += item.PrintAttachroperty_Discount;
                    }
                }

                if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                {
                    printerDriver.ColumnPrint(_attach, 1, 1, false, printTicketProxy.PrinterByte, -1, true);
                }

                // The waiter line is printed only for WaiterInType 1 or 2 and for items that have
                // a waiter id.
                int _waiterInType = _otherSettingProxy.WaiterInType;
                if (_waiterInType == 1 || _waiterInType == 2)    // 点菜员
                {
                    if (item.WaiterId > 0)
                    {
                        long _waiterId = item.WaiterId;
                        SQLResult<OperatorData> ret = m_dao.SelectById(_waiterId.ToString());
                        string _waiterName = "";
                        // The code is shown whenever the lookup returns data, but the name only
                        // when there is also no error message; the line prints as "code  name".
                        string _waiterCode = (ret.Data == null ? "" : ret.Data.Code);
                        if (string.IsNullOrWhiteSpace(ret.ErrMessage) && ret.Data != null)
                        {
                            _waiterName = ret.Data.Name;
                        }
                        printerDriver.ColumnPrint(_waiterCode + "  " + _waiterName, 1, 1, false, printTicketProxy.PrinterByte, -1, true);
                    }
                }
                // Package children are listed unless the setting hides them; children whose
                // ItemCode is "position" print dashes in every column and no unit, and other
                // children print "[套]" with zero prices.
                if (!printTicketProxy.ReceiptDetailModel.IsNotPrintPackageDetail)//打印套餐详情
                {
                    foreach (var child in item.ChildItems)
                    {
                        saleQty = child.SaleQuantity.ToString("0.###");
                        if (printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit && child.ItemCode != "position")//定位设备项不显示数量单位
                        {
                            string unitName = (string.IsNullOrEmpty(child.UnitName) ? "" : child.UnitName);
                            if (unitName != "" && unitName != "无")
                            {
                                saleQty += "/" + unitName;
                            }
                        }

                        if (child.ItemCode == "position")
                        {
                            PrintContentDetailRowNew(printerDriver, "   " + child.PrintItemName, "-", "-", "-", "-", "-");
                        }
                        else
                        {
                            PrintContentDetailRowNew(printerDriver, "  [套]" + child.PrintItemName, saleQty, "0", "0", "0", "0");
                        }
                    }
                }
            }
        }
    }
}
