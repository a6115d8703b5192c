/*
 * Prints the item-detail block of a total receipt. For each sale item it writes one row through
 * the printer driver, made of a name column, an optional quantity column and an optional amount
 * column. It then adds wrapped name lines, flavour and additive lines, the memo and any child
 * items. Flags on printTotalTicketProxy's ReceiptDetailModel and ReceiptBaseMoreModel decide which
 * parts appear, and they are read again for every item. Column widths come from the same model,
 * and the isnewline flags passed in decide where each column ends a printed line, so the three
 * columns must be written in name, quantity, amount order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// The caller passes the items in print order. _contentFont supplies the two font arguments
        /// given to every content ColumnPrint and to SysTool.CutStrList, and _memoFont plays the
        /// same role for memo lines. The method also writes back to the items: a fully returned
        /// item has its SaleQuantity replaced, as described below.
        /// </summary>
        private void TotalReceiptDetails(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, int[] _contentFont, bool _isBoldContent, bool isnewline1, bool isnewline2,
            bool isnewline3, int tnWidth, int[] _memoFont, bool _isBoldRemark, IPrinterDriver _printerDriver, ChannelInitParam param)
        {
            // _line and _qty are rebuilt for every item and child item; they sit outside the loop
            // only so they can be reused.
            string _line = string.Empty;//行数
            string _qty = string.Empty;//数量
            string _isPlus = string.Empty;//拼菜
            foreach (SaleItemData saleItemData in _saleItemDatas)
            {
                // Items with a positive SpellItemId get the "[拼]" mark placed directly before
                // their name.
                _isPlus = saleItemData.SpellItemId > 0 ? "[拼]" : string.Empty;

                //行数
                {
                    // Numbering is 1-based and taken from the item's position in the list, so the
                    // third item starts with "3.".
                    _line = (_saleItemDatas.IndexOf(saleItemData) + 1) + ".";
                }

                // The waiting-to-serve mark follows the number, giving for example "3.[待]".
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark && saleItemData.ProgressState == SaleItemProgressStatus.WaitServing)
                {
                    _line = _line + "[待]";
                }

                {
                    // The free test looks at the whole order's SaleAmount, not this item's. When
                    // the order total is 0, every item is marked "(免)" except those whose
                    // DiscountReason is VIP. Free and returned rows use PrintItemName, while the
                    // other branches use ItemName.
                    var isFree = _saleOrderData.SaleAmount == 0 && saleItemData.DiscountReason != DiscountReason.VIP;

                    if (isFree)
                    {
                        _line = _line + "(免)" + _isPlus + saleItemData.PrintItemName;
                    }
                    else if (saleItemData.SaleQuantity == 0 && saleItemData.ReturnSaleQty > 0)
                    {
                        _line = _line + "(已退)" + _isPlus + saleItemData.PrintItemName;//如果已退菜则显示为已退
                        // This overwrites SaleQuantity with the returned count. The quantity
                        // column, and any flavour amounts scaled by SaleQuantity, then show for
                        // example 2 instead of 0. The new value stays on the object after
                        // printing.
                        saleItemData.SaleQuantity = saleItemData.ReturnSaleQty;//如果已退菜则显示为已退
                    }
                    else
                    {
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                        {
                            var _discountReasonText = string.Empty;
                            // The discount reason is bracketed only when present, for example
                            // "(Birthday)"; an empty reason adds nothing.
                            if (!string.IsNullOrEmpty(saleItemData.DiscountReasonText))
                                _discountReasonText = "(" + saleItemData.DiscountReasonText + ")";

                            _line = _line + _discountReasonText + _isPlus + saleItemData.ItemName;
                        }
                        else
                        {
                            _line = _line + _isPlus + saleItemData.ItemName;
                        }
                    }
                }

                // AttachPropertyItemList may be null here, as later code also allows. The size
                // text is wrapped in brackets, so a size of "Large" adds
                // "(Large)".
                var spec = saleItemData.AttachPropertyItemList?.Find(f => f.PropertyCode == "spec");
                var sp = "";
                if (spec != null && _line != "")
                {
                    sp = "(" + spec.PropertyItemName + ")";
                }
                _line = _line + sp;

                //附加属性
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintDiscount)//是否打印打折属性
                {
                    // Discount text is appended for every discount type except the three VIP
                    // types, so VIP pricing is never shown in the name column.
                    if (saleItemData.DiscountType != DiscountType.VIP
                        && saleItemData.DiscountType != DiscountType.VIPInegrationInstead
                        && saleItemData.DiscountType != DiscountType.VIPPromotionPrice)
                        _line = _line + saleItemData.PrintAttachroperty_Discount;
                }

                //是否新行
                var _printLines = new List<string>();
                if (printTotalTicketProxy.ReceiptBaseMoreModel.IsNewLine)
                {
                    // With wrapping on, SysTool.CutStrList splits the full text to fit
                    // BillItemWidth. Only the first piece goes on this row, so quantity and amount
                    // stay beside it; the remaining pieces are printed after the amount column.
                    _printLines = SysTool.CutStrList(_line, printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, printTotalTicketProxy.PrinterByte,
                      _contentFont[0], _contentFont[1], _isBoldContent, param.PrinterNew);

                    _printerDriver.ColumnPrint(_printLines[0], _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline1, false, false, ' ');
                }
                else
                {
                    // Without wrapping, the whole text is handed to the driver at the item column
                    // width.
                    _printerDriver.ColumnPrint(_line, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline1, false, false, ' ');
                }

                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                {
                    // "0.###" drops trailing zeros and keeps at most three decimals: 3 prints as
                    // "3" and 2.5 as "2.5".
                    _qty = saleItemData.SaleQuantity.ToString("0.###");
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                    {
                        // The unit is added only for items without child items, and an empty unit
                        // or "无" is left out. A quantity of 2 with unit "份" prints "2/份".
                        if (saleItemData.ChildItems == null || saleItemData.ChildItems.Count == 0)
                        {
                            var unitName = string.IsNullOrEmpty(saleItemData.UnitName) ? "" : saleItemData.UnitName;
                            if (unitName != "" && unitName != "无")
                                _qty = _qty + "/" + unitName;
                        }
                    }

                    // The argument after the width is 1 when tnWidth is below 6 and 0 otherwise;
                    // every quantity column in this method makes the same choice.
                    _printerDriver.ColumnPrint(_qty, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2, false, false, ' ');
                }

                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                {
                    // The amount adds the item's real amount to its attach, child attach and
                    // ChildddPriceAmount values. For example, 18 + 2 + 0 + 1.5 prints as "21.5"
                    // with "#0.##".
                    var price = saleItemData.SaleRealAmount
                                + saleItemData.AttachAmount
                                + saleItemData.ChildAttachAmount
                                + saleItemData.ChildddPriceAmount;

                    _printerDriver.ColumnPrint(price.ToString("#0.##"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3, false, false, ' ');
                }

                // Each continuation piece of a wrapped name goes on its own line, with newline
                // forced to true, below the row. _printLines stays empty when wrapping is off, so
                // nothing extra prints.
                if (_printLines.Count > 1)
                {
                    for (int i = 1; i < _printLines.Count; i++)
                        _printerDriver.ColumnPrint(_printLines[i], _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, true, false, false, ' ');
                }

                #region 打印单品口味加料
                //口味
                string _attach = "";

                if (printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
                {
                    // Free taste and condiment entries with quantity 1 are gathered into one
                    // comma-joined line instead of separate rows. Entries with a price or another
                    // quantity are printed as rows further down.
                    saleItemData.AttachPropertyItemList?.Where(f=>(f.PropertyCode == "taste" || f.PropertyCode == "condiments") && f.Price==0 && f.Quantity==1).ToList().ForEach(f =>
                    {
                        #region 组装口味字符
                        //如果打印口味的名称
                        _attach = _attach + f.PropertyItemName + ",";
                        #endregion
                    });
                    if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                    {
                        // Removes the trailing comma, so "Spicy,Less salt," becomes "Spicy,Less
                        // salt". The line uses font 1,1 and takes its width from
                        // printTicketProxy's PrinterByte rather than from the total-ticket proxy.
                        _attach = _attach.Substring(0, _attach.Length - 1);
                        _printerDriver.ColumnPrint(_attach, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
                        _attach = "";
                    }
                }

                if (saleItemData.AttachPropertyItemList != null && printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
                {
                    // Priced or multi-quantity entries are printed only when the item has no
                    // AttachPositionItemList entries.
                    if (saleItemData.AttachPositionItemList == null || !saleItemData.AttachPositionItemList.Any())
                    {
                        if (saleItemData.AttachPropertyItemList != null)
                        {
                            // For an item whose ActionType is Back, the quantities and amounts
                            // printed below are made negative.
                            var _preQty = saleItemData.ActionType == SeleItemActionType.Back ? -1 : 1; //退货数量

                            saleItemData.AttachPropertyItemList.Where(f => f.PropertyCode == "taste" && (f.Price != 0 || f.Quantity != 1)).ToList().ForEach(f =>
                            {
                                #region 口味
                                _printerDriver.ColumnPrint("(口味)" + f.PropertyItemName, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline1, false, false, ' ');
                                //是否与菜品数量相同
                                var attachPropertyItemQty = f.IsItemNumEqual ? Math.Abs((f.Quantity * saleItemData.SaleQuantity)) * _preQty : Math.Abs(f.Quantity) * _preQty;
                                _printerDriver.ColumnPrint(attachPropertyItemQty.ToString("0.###"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2, false, false, ' ');
                                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                                {
                                    // The amount follows the same rule: quantity 2 at price 1.5 on
                                    // 3 items gives 9, printed as "9".
                                    var attachPropertyItemPrice = f.IsItemNumEqual ? Math.Abs((f.Quantity * f.Price * saleItemData.SaleQuantity)) * _preQty : Math.Abs(f.Quantity * f.Price) * _preQty;
                                    _printerDriver.ColumnPrint(attachPropertyItemPrice.ToString("#0.##"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3, false, false, ' ');
                                }
                                #endregion
                            });
                            // Condiments use the same quantity and amount rules as the taste rows
                            // above. They are labelled "(加料)" and printed after all the taste
                            // rows.
                            saleItemData.AttachPropertyItemList.Where(f => f.PropertyCode == "condiments" && (f.Price != 0 || f.Quantity != 1)).ToList().ForEach(f =>
                            {
                                #region 加料
                                _printerDriver.ColumnPrint("(加料)" + f.PropertyItemName, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline1, false, false, ' ');
                                //是否与菜品数量相同
                                var attachPropertyItemQty = f.IsItemNumEqual ? Math.Abs((f.Quantity * saleItemData.SaleQuantity)) * _preQty : Math.Abs(f.Quantity) * _preQty;
                                _printerDriver.ColumnPrint(attachPropertyItemQty.ToString("0.###"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2, false, false, ' ');
                                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                                {
                                    var attachPropertyItemPrice = f.IsItemNumEqual ? Math.Abs((f.Quantity * f.Price * saleItemData.SaleQuantity)) * _preQty : Math.Abs(f.Quantity * f.Price) * _preQty;
                                    _printerDriver.ColumnPrint(attachPropertyItemPrice.ToString("#0.##"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3, false, false, ' ');
                                }
                                #endregion
                            });
                        }
                    }
                }

                #endregion

                // Memos containing "Premium" or "LowConsumerItem" are not printed. Any other memo
                // is bracketed and printed on its own line with the memo font across the full
                // PrinterByte width.
                if (!string.IsNullOrEmpty(saleItemData.Memo) && !(saleItemData.Memo.Contains("Premium") || saleItemData.Memo.Contains("LowConsumerItem")))
                {
                    _printerDriver.ColumnPrint("[备注:" + saleItemData.Memo + "]", _memoFont[0], _memoFont[1], _isBoldRemark, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                }

                #region 子项打印

                if (saleItemData.ChildItems != null)
                {
                    foreach (SaleItemData childItem in saleItemData.ChildItems)
                    {
                        // Children whose ItemCode is "position" are indented by two spaces; all
                        // other children get the " [套]" set mark.
                        var _itemText = childItem.ItemCode == "position" ? "  " + childItem.PrintItemName : " [套]" + childItem.PrintItemName;
                        var _cutList = new List<string>();
                        if (printTotalTicketProxy.ReceiptBaseMoreModel.IsNewLine)
                        {
                            _cutList = SysTool.CutStrList(_itemText, printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, printTotalTicketProxy.PrinterByte,
                                _contentFont[0], _contentFont[1], _isBoldContent, param.PrinterNew);
                            _printerDriver.ColumnPrint(_cutList[0], _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline1, false, false, ' ');
                        }
                        else
                        {
                            _printerDriver.ColumnPrint(_itemText, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline1, false, false, ' ');
                        }

                        // The child quantity is formatted even when IsBillPrintQty is off; in that
                        // case it is simply not printed.
                        _qty = childItem.SaleQuantity.ToString("0.###");
                        // Position children never get a unit; other children follow the same empty
                        // and "无" rule as their parent.
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit && childItem.ItemCode != "position")
                        {
                            var childUnitName = string.IsNullOrEmpty(childItem.UnitName) ? "" : childItem.UnitName;
                            if (childUnitName != "" && childUnitName != "无")
                                _qty = _qty + "/" + childUnitName;
                        }

                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                        {
                            _printerDriver.ColumnPrint(_qty, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2, false, false, ' ');
                        }

                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                        {
                            if (childItem.ItemCode == "position")
                            {
                                // Position children print their AttcahPrice with two fixed
                                // decimals, so 3 shows as "3.00"; other children always print "0".
                                _printerDriver.ColumnPrint(childItem.AttcahPrice.ToString("0.00"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3, false, false, ' ');
                            }
                            else
                            {
                                _printerDriver.ColumnPrint("0", _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3, false, false, ' ');
                            }
                        }

                        // Wrapped child names finish with their remaining pieces on separate
                        // lines, as for the parent item.
                        if (_cutList.Count > 1)
                        {
                            for (int i = 1; i < _cutList.Count; i++)
                                _printerDriver.ColumnPrint(_cutList[i], _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, true, false, false, ' ');
                        }
                    }
                }

                #endregion

            }
        }

    }
}
