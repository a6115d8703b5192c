/*
 * Prints the subtotal "总单" receipt for a sale order. On a POS that is not the master, with
 * MasterServerPrint set to "1", it sends copies of the order and its items to the master through a
 * web service and returns. Otherwise it checks the system parameters that enable printing, then
 * drives a PrinterDriver through the header, title, column headings, item lines, a subtotal row,
 * the footer and a paper cut, once per configured copy. Layout flags, widths and fonts come from
 * the shared printTotalTicketProxy. On an exception it logs, closes the printer and calls itself
 * again, up to a fixed number of attempts.
 */
using EasyConfig;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using RabbitMQ.Client;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Driver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {

        /// <summary>
        /// 打印小票总单小计-5.1.7
        /// </summary>
        /// FromType16:无单外摆
        public SQLResult<string> TotalReceiptSubtotal(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _showPrintAgainText = false, bool _isReturn = false, bool _rePrint = false, int tryagain = 1, string _title = "总单")
        {

            // Frame 1 of the stack trace is the method that called this one, so the log records
            // who asked for the print, along with the order number and the item count.
            GLog.Instance.WriteLog($"总单小计:from {new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{new StackTrace().GetFrame(1).GetMethod().Name}();" +
                $"时间[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{_orisaleOrderData.OrderNo}],品项条数[{_orisaleItemDatas.Count }]",
                GLogEnum.Debug);
            // In this method only ErrMessage is written on the result, so a result with no
            // ErrMessage means the print, or the forward to the master, went through.
            SQLResult<string> sqlResult = new SQLResult<string>();
            var sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();
            // A non-master POS whose MasterServerPrint setting is anything other than "1" does not
            // return here and falls through to print locally.
            if (!sQLiteSyncSaleProxy.IsMasterPos)
            {
                // The null-conditional chain means a missing config or dataSyncConfig compares
                // unequal to "1", so local printing is used.
                if (EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
                    {
                        sqlResult.ErrMessage = $"空订单[{_orisaleOrderData.OrderNo}]不打印小票总单";
                        return sqlResult;
                    }
                    // The forwarded order gets a new ItemList built from the items passed in, not
                    // from the list the order already carried.
                    var copyorder = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    copyorder.ItemList = new List<SaleItemData>();
                    foreach (var item in _orisaleItemDatas)
                    {
                        var copyitem = Serial.Copy(item) as SaleItemData;
                        copyorder.ItemList.Add(copyitem);
                    }

                    var WebServiceClientProxy = new WebServiceClientProxy();
                    var msg = WebServiceClientProxy.WebServicePrint(2, copyorder, "", _showPrintAgainText, _isReturn);
                    // A failure reported by the master is logged and returned as the error;
                    // nothing is printed locally as a fallback.
                    if (!string.IsNullOrEmpty(msg.ErrMessage))
                    {
                        GLog.Instance.WriteLog($"调用主收银打印小票总单失败:{msg.ErrMessage}", GLogEnum.Debug);
                        sqlResult.ErrMessage = msg.ErrMessage;
                        return sqlResult;
                    }
                    // Success on the master ends the call here, so the local printing below runs
                    // only on the master or when forwarding is off.
                    return sqlResult;
                }
            }






            // Orders whose number contains "YD" depend on IsPrintPreBillList, which defaults to
            // "Y", so they print unless it is turned off. All other orders depend on
            // IsPrintBillList, which defaults to "N", so they print only if it is turned on.
            if (!string.IsNullOrWhiteSpace(_orisaleOrderData.OrderNo) && (_orisaleOrderData.OrderNo).Contains("YD"))
            {
                if (SQLiteSystemParmProxy.GetValue("IsPrintPreBillList", "Y") != "Y")
                {
                    sqlResult.ErrMessage = $"预打项总单打印设置未开启";
                    return sqlResult;
                }
            }
            else if (SQLiteSystemParmProxy.GetValue("IsPrintBillList", "N") != "Y")
            {
                sqlResult.ErrMessage = $"小票总单打印设置未开启";
                return sqlResult;
            }


            // This check runs before any printer is opened, so an empty item list never produces a
            // blank ticket.
            if (_orisaleItemDatas.Count <= 0)
            {
                sqlResult.ErrMessage = $"空订单[{_orisaleOrderData.OrderNo}]不打印小票总单";
                return sqlResult;
            }
            // The driver is declared outside the try so the catch block can close a printer left
            // open by an exception part way through a ticket.
            PrinterDriver _printerDriver = null;
            try
            {
                // The edits below are made on these results, not on the arguments directly. They
                // include negating amounts on returns, replacing quantities for returned lines and
                // recomputing SaleAmount.
                var saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                var _saleItemList = Serial.Copy(_orisaleItemDatas);
                // printTotalTicketProxy is shared state of the partial class and supplies every
                // layout setting used below.
                bool BoldRemark = printTotalTicketProxy.IsBoldRemark;
                bool BoldContent = printTotalTicketProxy.IsBoldContent;
                bool BoldSuffix = printTotalTicketProxy.IsBoldSuffix;
                // Index 0 and index 1 of each ToFontSize result are passed as the two size
                // arguments of ColumnPrint for content, memo and end text.
                int[] ContentFont = ToFontSize(printTotalTicketProxy.ContentFont);
                int[] MemoFont = ToFontSize(printTotalTicketProxy.MemoFont);
                int[] EndFont = ToFontSize(printTotalTicketProxy.EndFont);
                // One pass prints one complete ticket. If TotalPrinterNoteCount is 0, nothing is
                // printed and the method returns without an error.
                for (int i = 0; i < printTotalTicketProxy.TotalPrinterNoteCount; i++)
                {
                    // Every pass starts from a fresh copy of the list, so removals and quantity
                    // changes made in one pass do not carry into the next.
                    var  saleItemList = Serial.Copy(_saleItemList) as List<SaleItemData>;
                    //删除打印退货数为0的单品项明细
                    if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintReturn)
                    {
                        // The loop walks backward so that RemoveAt never shifts an element that
                        // has not been visited yet. When IsBillPrintReturn is off, fully returned
                        // lines with a SaleQuantity of 0 are dropped. When it is on, they stay and
                        // are later labelled "(已退)".
                        for (int index = saleItemList.Count() - 1; index >= 0; index--)
                        {
                            if (saleItemList[index].SaleQuantity == 0)
                            {
                                saleItemList.RemoveAt(index);
                            }
                        }
                    }

                    //合并品项
                    if (SQLiteSystemParmProxy.GetValue("TO_IsMergeSameItem", "N") == "Y")
                    {
                        // The merged list replaces the current one only when the merge reports no
                        // error and returns at least one item; otherwise the unmerged list is
                        // printed.
                        var _mergeResult = SaleOrderTool.MergeSameSaleItemData(saleItemList);
                        if (string.IsNullOrEmpty(_mergeResult.ErrMessage) && _mergeResult.Data != null && _mergeResult.Data.Count > 0)
                        {
                            saleItemList = _mergeResult.Data;
                        }
                    }


                    // If the filtering removed every item, the call returns with the empty-order
                    // message. Each pass filters the same copied list, so this happens on the
                    // first pass, before a printer is opened.
                    if (saleItemList.Count <= 0)
                    {
                        sqlResult.ErrMessage = $"空订单[{_orisaleOrderData.OrderNo}]不打印小票总单";
                        return sqlResult;
                    }
                    // The order's ItemList is set to the filtered list so that the total computed
                    // after the item lines sums exactly the printed lines.
                    saleOrderData.ItemList = saleItemList;
                    if (_isReturn)
                    {
                        // On returns every positive SaleAmount is negated and negative ones are
                        // left as they are. For example, 12.5 becomes -12.5 and -3 stays -3.
                        saleOrderData.SaleType = OrderType.Reject;
                        foreach (var item in saleItemList)
                        {
                            item.ActionType = SeleItemActionType.Refund;
                            item.SaleAmount = (item.SaleAmount > 0) ? -item.SaleAmount : item.SaleAmount;
                        }
                    }

                    // A new channel and driver are created for each copy. Each is closed at the
                    // end of its pass.
                    var printchannel = TotalReceiptInitParam();
                    _printerDriver = new PrinterDriver(printchannel, printTotalTicketProxy.PrinterByte);
                    _printerDriver.OpenPrinter();

                    //打印头部
                    for (int x = 0; x < printTotalTicketProxy.ReceiptHeadModel.BillHeadLine; x++)
                    {
                        // BillHeadLine blank lines are printed at the top of the ticket.
                        _printerDriver.ColumnPrint("", 1, 1, false, printTotalTicketProxy.PrinterByte, 1, true);
                    }

                    // _title keeps its changes across passes and is passed on to retries, so both
                    // guards stop the tags from being added twice. For example, "总单" with package
                    // on and FlowNo "12" becomes "总单(打包)" and then "#12总单(打包)". On the next pass
                    // neither condition matches.
                    if (saleOrderData.IsPackage && !_title.Contains("打包"))
                    {
                        _title += "(打包)";
                    }
                    // Orders of the HandEatWithoutDesk type never get the "#" flow-number prefix.
                    if (!string.IsNullOrEmpty(saleOrderData.FlowNo) && saleOrderData.FromType != OrderFromType.HandEatWithoutDesk && !_title.StartsWith("#" + saleOrderData.FlowNo))
                    {
                        _title = $"#{saleOrderData.FlowNo}{_title}";
                    }

                    _printerDriver.ColumnPrint(_title, 2, 2, true, printTotalTicketProxy.PrinterByte, 0, true);
                    // tnWidth and PriceWidth divide PrinterByte to give the quantity and amount
                    // column widths of package child lines. With a PrinterByte of 48, the child
                    // quantity column is 48/6=8 wide, or 24 when only quantity is shown. The last
                    // flag of ColumnPrint is true for whichever column comes last on a row, which
                    // is why isne2 is true when quantity is shown without amount.
                    int tnWidth = 6;
                    int PriceWidth = 3;
                    bool isne2 = false;
                    bool isnew3 = true;
                    if (false || (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && !printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount))
                    {
                        tnWidth = 2;
                        isne2 = true;
                    }
                    if (false || (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount))
                    {
                        PriceWidth = 2;
                    }

                    int ComLNo;
                    // The order header block is printed by another member of the class, after the
                    // title and before the column headings.
                    PrintTotalContentHead(_printerDriver, saleOrderData, _rePrint, _title, out ComLNo);
                    // The heading row uses the same widths and alignments as the item rows below,
                    // so the headings line up with the values.
                    _printerDriver.ColumnPrint("品项", ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, false);
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                    {
                        _printerDriver.ColumnPrint("数量", ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isne2);
                    }
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                    {
                        _printerDriver.ColumnPrint("金额", ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnew3);
                    }

                    //打印分类+分类总计
                    _printerDriver.ColumnPrint(saleItemList[0].ItemCategoryName, ContentFont[0], ContentFont[1], BoldContent, printTotalTicketProxy.PrinterByte, 0, true, false, false, '-');
                    // Above this line, the category bar uses the category of the first item only.
                    // These strings are reused for every item: _num builds the name cell and _num2
                    // builds the quantity cell.
                    string _num = string.Empty;
                    string _num2 = string.Empty;
                    string _mark = string.Empty;
                    foreach (var item in saleItemList)
                    {
                        // Items with a SpellItemId greater than 0 get the "[拼]" mark in front of
                        // their name.
                        _mark = item.SpellItemId > 0 ? "[拼]" : string.Empty;
                        // The line number is the item's 1-based position in the printed list, so
                        // the third item starts with "3.".
                        _num = (saleItemList.IndexOf(item) + 1) + ".";
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                        {
                            // Items still in the PreBill state are tagged "[待]", but only when
                            // item marks are enabled.
                            if (item.ProgressState == SaleItemProgressStatus.PreBill)
                            {
                                _num += "[待]";
                            }
                        }
                        //品名(规格)备注

                        if (saleOrderData.SaleAmount == 0 && item.DiscountReason != DiscountReason.Gift) //优惠码优惠全场时零售额为0；
                        {
                            // Only the first matching case applies. A zero order amount marks
                            // every non-gift line "(免)" and uses PrintItemName. On later copies,
                            // that order amount is the value recomputed at the end of the previous
                            // pass.
                            _num += "(免)" + _mark + item.PrintItemName;
                        }
                        else if (item.SaleQuantity == 0 && item.ReturnSaleQty > 0)
                        {
                            _num += "(已退)" + _mark + item.ItemName;
                            // The quantity column reads SaleQuantity, so a fully returned line
                            // shows the returned count instead of 0.
                            item.SaleQuantity = item.ReturnSaleQty;
                        }
                        else if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                        {
                            string _reasonText = string.Empty;
                            if (!string.IsNullOrEmpty(item.DiscountReasonText))
                            {
                                _reasonText = "(" + item.DiscountReasonText + ")";
                            }
                            _num += _reasonText + _mark + item.ItemName;
                        }
                        else
                        {
                            _num += _mark + item.ItemName;
                        }

                        //插入规格显示
                        AttachPropertyItemData AttachPropertyItemList = item.AttachPropertyItemList?.Find((f) =>
                        {
                            return f.PropertyCode == "spec";
                        });
                        string _attachSpec = "";
                        if (AttachPropertyItemList != null)
                        {
                            if (!string.IsNullOrEmpty(_num))
                            {
                                _attachSpec = "(" + AttachPropertyItemList.PropertyItemName + ")";
                            }
                        }
                        _num = _num + _attachSpec;

                        // Discount text is added for every discount type except Add, Urge and
                        // TableMoney.
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintDiscount && item.DiscountType != DiscountType.Add && item.DiscountType != DiscountType.Urge && item.DiscountType != DiscountType.TableMoney)
                        {
                            _num = _num + item.PrintAttachroperty_Discount;
                        }
                        List<string> _cutStrList = new List<string>();
                        if (printTotalTicketProxy.ReceiptBaseMoreModel.IsNewLine)
                        {
                            // With IsNewLine on, CutStrList splits the name to fit BillItemWidth.
                            // The first piece goes in the name column, and the remaining pieces
                            // are printed after the quantity and amount cells, each on its own
                            // row.
                            _cutStrList = SysTool.CutStrList(_num, printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, printTotalTicketProxy.PrinterByte, ContentFont[0], ContentFont[1], BoldContent, printchannel.PrinterNew);
                            _printerDriver.ColumnPrint(_cutStrList[0], ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, false);
                        }
                        else
                        {
                            _printerDriver.ColumnPrint(_num, ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, false);
                        }

                        // The "0.###" format keeps up to three decimals and drops trailing zeros,
                        // so 2.500 prints as "2.5" and 3 prints as "3".
                        _num2 = item.SaleQuantity.ToString("0.###");
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                        {
                            //显示单位
                            _num2 = item.SaleQuantity.ToString("0.###");
                            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                            {
                                // The unit is shown only for items without children, and a unit
                                // named "无" is skipped. A quantity of 2 in "cup" prints as
                                // "2/cup".
                                if (item.ChildItems == null || item.ChildItems.Count == 0)
                                {
                                    string ItemUnitName = string.IsNullOrEmpty(item.UnitName) ? "" : item.UnitName;
                                    if (ItemUnitName != "" && ItemUnitName != "无")
                                    {
                                        _num2 = _num2 + "/" + ItemUnitName;
                                    }
                                }
                            }
                            _printerDriver.ColumnPrint(_num2, ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isne2);
                        }
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                        {
                            // The line amount adds the real sale amount, the attachment amounts
                            // and the child add-on prices. The same sum is used for the total
                            // below, so the subtotal matches the printed column. The "#0.##"
                            // format prints 12.50 as "12.5".
                            var price = item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount; ;
                            _printerDriver.ColumnPrint(price.ToString("#0.##"), ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnew3);
                        }
                        // Continuation rows of a wrapped name come after the value cells, so the
                        // quantity and amount stay on the first row.
                        if (_cutStrList.Count > 1)
                        {
                            for (int m = 1; m < _cutStrList.Count; m++)
                            {
                                _printerDriver.ColumnPrint(_cutStrList[m], ContentFont[0], ContentFont[1], BoldContent, printTotalTicketProxy.PrinterByte / 2, -1, true);
                            }
                        }


                        string _attach = "";

                        // Free tastes and condiments, with a price of 0 and a quantity of 1, are
                        // joined with commas onto one line. Priced or multiple ones are listed
                        // separately further down, with a quantity and an amount.
                        if (printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
                        {
                            item.AttachPropertyItemList?.Where((f) =>
                            {
                                return (f.PropertyCode == "taste" || f.PropertyCode == "condiments") && f.Price == 0 && f.Quantity == 1;
                            }).ToList().ForEach((f) =>
                            {
                                _attach += f.PropertyItemName + ",";
                            });
                        }
                        //口味配料
                        if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                        {
                            // The trailing comma is cut off, so "Less ice,No sugar," prints as
                            // "Less ice,No sugar".
                            _attach = _attach.Substring(0, _attach.Length - 1);
                            _printerDriver.ColumnPrint(_attach, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true);
                            _attach = "";
                        }
                        if (item.AttachPropertyItemList != null && printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
                        {

                            //当多规格没有维护时才显示增量价口味、加料
                            if (item.AttachPositionItemList == null || !item.AttachPositionItemList.Any())
                            {
                                if (item.AttachPropertyItemList != null)
                                {
                                    item.AttachPropertyItemList.Where((f) =>
                                    {
                                        // Each priced taste shows its quantity and, when amounts
                                        // are enabled, Quantity × Price. For example, 2 × 3 prints
                                        // "6".
                                        return f.PropertyCode == "taste" && (f.Price != 0 || f.Quantity != 1);
                                    }).ToList().ForEach((f) =>
                                    {
                                        _printerDriver.ColumnPrint("(口味)" + f.PropertyItemName, ContentFont[0], ContentFont[1], BoldContent, printTotalTicketProxy.PrinterByte / 2, -1, false);
                                        _printerDriver.ColumnPrint(f.Quantity.ToString("0.###"), ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isne2);
                                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                                        {
                                            _printerDriver.ColumnPrint((f.Quantity * f.Price).ToString("#0.##"), ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnew3);
                                        }
                                    });

                                    // Priced condiments are printed the same way as priced tastes,
                                    // with the "(加料)" prefix.
                                    item.AttachPropertyItemList.Where((f) =>
                                    {
                                        return f.PropertyCode == "condiments" && (f.Price != 0 || f.Quantity != 1);
                                    }).ToList().ForEach((f) =>
                                    {
                                        _printerDriver.ColumnPrint("(加料)" + f.PropertyItemName, ContentFont[0], ContentFont[1], BoldContent, printTotalTicketProxy.PrinterByte / 2, -1, false);
                                        _printerDriver.ColumnPrint(f.Quantity.ToString("0.###"), ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isne2);
                                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                                        {
                                            _printerDriver.ColumnPrint((f.Quantity * f.Price).ToString("#0.##"), ContentFont[0], ContentFont[1], BoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnew3);
                                        }
                                    });
                                }
                            }
                        }


                        // Memos containing "Premium" or "LowConsumerItem" are not printed. Other
                        // memos appear in brackets in the memo font and bold setting.
                        if (!string.IsNullOrEmpty(item.Memo) && !item.Memo.Contains("Premium") && !item.Memo.Contains("LowConsumerItem"))
                        {
                            _printerDriver.ColumnPrint($"[备注:{item.Memo}]", MemoFont[0], MemoFont[1], BoldRemark, printTotalTicketProxy.PrinterByte, -1, true);
                        }
                        foreach (var _childItem in item.ChildItems)
                        {
                            // Children with the code "position" print without the "  [套]" prefix.
                            // In the amount column they show their AttcahPrice, while other
                            // children show "0".
                            string _cpName = _childItem.ItemCode == "position" ? _childItem.PrintItemName : "  [套]" + _childItem.PrintItemName;
                            List<string> _cutStrList2 = new List<string>();
                            if (printTotalTicketProxy.ReceiptBaseMoreModel.IsNewLine)
                            {
                                // Child names are wrapped at half the paper width. Their cells are
                                // printed at size 1, whatever the content font is.
                                _cutStrList2 = SysTool.CutStrList(_cpName, printTotalTicketProxy.PrinterByte / 2, printTotalTicketProxy.PrinterByte, 1, 1, BoldContent, printchannel.PrinterNew);
                                _printerDriver.ColumnPrint(_cutStrList2[0], 1, 1, BoldContent, printTotalTicketProxy.PrinterByte / 2, -1, false);
                            }
                            else
                            {
                                _printerDriver.ColumnPrint(_cpName, 1, 1, BoldContent, printTotalTicketProxy.PrinterByte / 2, -1, false);
                            }

                            _num2 = _childItem.SaleQuantity.ToString("0.###");

                            //显示单位
                            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit && _childItem.ItemCode != "position")
                            {
                                string ItemUnitName = string.IsNullOrEmpty(_childItem.UnitName) ? "" : _childItem.UnitName;
                                if (ItemUnitName != "" && ItemUnitName != "无")
                                {
                                    _num2 = _num2 + "/" + ItemUnitName;
                                }
                            }
                            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                            {
                                // With a PrinterByte of 48 and the default tnWidth of 6, this cell
                                // is 8 wide. When tnWidth is 2, it is 24 wide.
                                _printerDriver.ColumnPrint(_num2, 1, 1, BoldContent, printTotalTicketProxy.PrinterByte / tnWidth, tnWidth < 6 ? 1 : 0, isne2);
                            }
                            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                            {
                                if (_childItem.ItemCode == "position")
                                {
                                    var price = _childItem.AttcahPrice;
                                    _printerDriver.ColumnPrint(price.ToString("0.00"), 1, 1, BoldContent, printTotalTicketProxy.PrinterByte / PriceWidth, 1, isnew3);
                                }
                                else
                                {
                                    _printerDriver.ColumnPrint("0", 1, 1, BoldContent, printTotalTicketProxy.PrinterByte / PriceWidth, 1, isnew3);
                                }

                            }

                            if (_cutStrList2.Count > 1)
                            {
                                for (int m = 1; m < _cutStrList2.Count; m++)
                                {
                                    _printerDriver.ColumnPrint(_cutStrList2[m], 1, 1, BoldContent, printTotalTicketProxy.PrinterByte / 2, -1, true);
                                }
                            }
                        }
                    }
                    // A division line separates the item lines from the subtotal.
                    _printerDriver.PrintDivisionString();

                    //计算总共应收金额
                    saleOrderData.SaleAmount = 0;
                    // SaleAmount, already reset to 0 on the line above, is rebuilt from the
                    // printed list with the same formula as the amount column. Dropped
                    // zero-quantity lines therefore add nothing.
                    foreach (SaleItemData item in saleOrderData.ItemList)
                    {
                        saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount; ;
                    }
                    //计算总共找零金额
                    decimal tmpsswrsum = 0;  //收银实际找零
                    // The amounts of every payment whose PayModeCode is "SSWR" are summed and
                    // subtracted from the total. An order amount of 100 with an SSWR payment of 5
                    // prints as "95.00".
                    foreach (PayItemData payItem in saleOrderData.PayList)
                    {
                        if (payItem.PayMode.PayModeCode == "SSWR")  //收银实收+现金
                        {
                            tmpsswrsum = tmpsswrsum + payItem.PayAmount;
                        }
                    }

                    decimal fSaleAmount = saleOrderData.SaleAmount - tmpsswrsum;
                    // The quantity total comes from the items originally passed in, not from the
                    // filtered list. Lines removed above still count, and the ReturnSaleQty
                    // replacement does not. For quantities 2, 0 and 1, it prints "3".
                    var sumQty = _orisaleItemDatas.Sum(c => c.SaleQuantity);
                    PrintContentDetailRow(_printerDriver, "小计:", sumQty.ToString("0.##"), fSaleAmount.ToString("#0.00"), EndFont, BoldSuffix);

                    // The footer is printed after the subtotal and before the paper feed.
                    PrintTotalFooterConten(_printerDriver);

                    // Four blank lines feed the paper before the cut, so the last printed line
                    // clears the cutter.
                    _printerDriver.Print(" ", 1, 1, false, true);
                    _printerDriver.Print(" ", 1, 1, false, true);
                    _printerDriver.Print(" ", 1, 1, false, true);
                    _printerDriver.Print(" ", 1, 1, false, true);
                    _printerDriver.CutPaper();
                    _printerDriver.ClosePrinter();
                    // Setting the driver to null stops the catch block from closing a printer that
                    // this pass has already closed.
                    _printerDriver = null;
                    // The pause is PrinterNoteSleep seconds and comes only between copies, never
                    // after the last one.
                    if (i != printTotalTicketProxy.TotalPrinterNoteCount - 1 && printTotalTicketProxy.PrinterNoteSleep > 0)
                    {
                        System.Threading.Thread.Sleep(printTotalTicketProxy.PrinterNoteSleep * 1000);
                    }
                }
            }
            catch (Exception error)
            {
                // The log includes the attempt number, so repeated failures of the same order can
                // be told apart.
                GLog.Instance.WriteLog(
                       $"总单小计第{tryagain.ToString()}次打印失败,请检查小票打印设置！\n" +
                       $"{error.Message}", GLogEnum.Error);
                if (_printerDriver != null)
                {
                    // Errors while closing are swallowed so the retry or error mapping below still
                    // runs.
                    try
                    {
                        _printerDriver.ClosePrinter();
                    }
                    catch (Exception)
                    {
                    }
                }
                // tryagain starts at 1, so there are up to three retries (four attempts in all),
                // each after a one-second pause. A retry reprints every copy from the start and
                // passes _title, so it prints with the same title.
                if (tryagain <= 3)
                {
                    System.Threading.Thread.Sleep(1 * 1000);
                    tryagain++;
                    sqlResult = TotalReceiptSubtotal(_orisaleOrderData, _orisaleItemDatas, _showPrintAgainText, _isReturn, _rePrint, tryagain, _title);
                    return sqlResult;
                }
                else
                {
                    // Once retries are used up, known substrings of the exception message map to
                    // operator guidance. The "没有连接" case leaves out the original message, and any
                    // other error includes the message and the stack trace.
                    if (error.Message.Contains("连接网络端口超时"))
                    {
                        sqlResult.ErrMessage = $"小票总单小计打印订单[{_orisaleOrderData.OrderNo}]异常：请检查打印机是否连接正常或已关机\n{error.Message}";
                    }
                    else if (error.Message.Contains("连接失败"))
                    {
                        sqlResult.ErrMessage = $"小票总单小计打印订单[{_orisaleOrderData.OrderNo}]异常：请检查打印机设置是否正确、是否连接正常或已关机\n{error.Message}";
                    }
                    else if (error.Message.Contains("没有连接"))
                    {
                        sqlResult.ErrMessage = $"小票总单小计打印订单[{_orisaleOrderData.OrderNo}]异常：请检查打印机是否连接正常或已关机";
                    }
                    else
                    {
                        sqlResult.ErrMessage = $"小票总单小计打印订单[{_orisaleOrderData.OrderNo}]异常：{error.Message}\n{error.StackTrace}";
                    }
                    return sqlResult;
                }
            }
            // This point is reached when every copy printed without an exception.
            return sqlResult;
        }
    }
}
