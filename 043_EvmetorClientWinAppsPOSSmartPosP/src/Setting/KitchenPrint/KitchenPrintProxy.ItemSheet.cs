/*
 * Builds and prints kitchen tickets for one kitchen print model, one copy after another, through a
 * printer driver or a preview driver. Each copy goes through the same fixed sequence: beeps,
 * header, item rows with optional totals, footer, optional barcode, optional card number, blank
 * tail rows, paper cut and close. Template, log and waiter data are prepared once before the
 * copies start. The running flag value records how far the work got, so the error log shows the
 * failing stage. The class's m_ fields and settings properties pick the template, the preview
 * mode, the item grouping and the optional sections.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.PrintDriver;
    using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
    using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
    using Evmetor.Client.WinApps.POS.PrintDriver.Param;
    using Evmetor.Client.WinApps.POS.SmartLog;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint.Param;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// Returns true when every copy was printed, or when a TCP printer has no IP and there is
        /// nothing to send. Returns false after logging any exception thrown along the way, so
        /// callers never see the exception.
        /// </summary>
        private bool PrintKitItemSheetOld(KitPrintModel kitPrintModel)
        {
            // Stage marker, raised after each step and written to the error log, so a failure
            // report shows which step threw.
            int flag = 0;
            // The driver whose port is open and not yet closed, so it can be released on failure.
            IPrinterDriver openedDriver = null;
            // A TCP printer with an empty IP is skipped and reported as success. In preview mode
            // the check is bypassed, because nothing is sent to the network.
            if (kitPrintModel.Param.PrinterType == PrinterTypeEnum.TCP && string.IsNullOrEmpty(kitPrintModel.Param.Ip) && !m_isPrintPreView)
            {
                return true;
            }
            try
            {

                // A non-negative m_printTemplateId overrides the model's template; for example -1
                // falls back to kitPrintModel.TemplateId, while 0 forces template 0.
                int templateId = m_printTemplateId >= 0 ? m_printTemplateId : kitPrintModel.TemplateId;
                GetTemplate(templateId);
                flag = 1;
                LogPrintDetail(kitPrintModel);
                flag = 2;
                GetWaiterAndSaleManInfo(kitPrintModel.OrderData);
                flag = 3;
                // One full ticket per copy. A PrintQuantity of 0 prints nothing, but the
                // completion line is still logged and true is returned.
                for (int printQty = 0; printQty < kitPrintModel.Param.PrintQuantity; printQty++)
                {
                    IPrinterDriver printerDriver = null;
                    if (m_isPrintPreView)
                    {
                        // The preview driver collects output into m_printContentData instead of a
                        // printer. A new driver is built for every copy.
                        printerDriver = new PrintPreViewProxy(kitPrintModel.Param, kitPrintModel.Param.PaperWidth, m_printContentData);
                    }
                    else
                    {
                        printerDriver = new PrinterDriver(kitPrintModel.Param, kitPrintModel.Param.PaperWidth);
                    }
                    flag = 4;

                    // Must come before any beep or print call on this driver.
                    printerDriver.OpenPrinter();
                    // A document or preview driver holds no port, and closing it would print the
                    // part of the ticket collected so far.
                    if (!m_isPrintPreView && printerDriver.GetPrintList() == null) openedDriver = printerDriver;

                    // Beeps repeat BeepQuantity times on every copy, not just the first.
                    for (int beepQty = 0; beepQty < kitPrintModel.Param.BeepQuantity; beepQty++)
                    {
                        printerDriver.PrintBeep();
                        System.Threading.Thread.Sleep(10);
                    }

                    // Comment tickets use their own header, row and footer routines; every other
                    // print type shares the standard ones.
                    if (kitPrintModel.PrintType == KitPrintType.Comment)
                    {
                        PrintHeadForComment(printerDriver, kitPrintModel);
                    }
                    else
                    {
                        PrintHead(printerDriver, kitPrintModel);
                    }

                    flag = 5;



                    if (kitPrintModel.PrintType == KitPrintType.Comment)
                    {
                        // A fresh row parameter per copy restarts Index, which
                        // PrintRowContentForComment receives as 1, 2, 3 for consecutive items. No
                        // ParentNo filter applies here, so child items are passed too.
                        KitPrintRowContentParam rowContentParam = new KitPrintRowContentParam();

                        rowContentParam.PrinterDriver = printerDriver;
                        rowContentParam.KitPrintType = kitPrintModel.PrintType;
                        rowContentParam.ChannelInitParam = kitPrintModel.Param;
                        foreach (var item in kitPrintModel.OrderData.ItemList)
                        {
                            rowContentParam.SaleItemData = item;
                            rowContentParam.Index += 1;
                            PrintRowContentForComment(rowContentParam, kitPrintModel);
                        }
                    }
                    else
                    {
                        // Item rows are left out when a matching setting is on: a change-table
                        // ticket that has a source desk name, a hurry-up ticket, or a hang-up
                        // ticket. The header and footer still print. For example, with
                        // IsHurryUpNotPrintItems true, a HurryUp ticket has no item section.
                        if (!IsChangeTableNotPrintItems || kitPrintModel.PrintType != KitPrintType.ChangeTable || string.IsNullOrEmpty(kitPrintModel.SourceDeskName))
                        {
                            if (!IsHurryUpNotPrintItems || kitPrintModel.PrintType != KitPrintType.HurryUp)
                            {
                                if (!IsHangUpNotPrintItems || kitPrintModel.PrintType != KitPrintType.HangUp)
                                {
                                    // An empty item list skips the column header and the totals as
                                    // well.
                                    if (kitPrintModel.OrderData.ItemList.Count > 0)
                                    {
                                        PrintContentDetail(printerDriver, kitPrintModel.Param.PaperWidth, "品项", "数量", "价格", kitPrintModel.Param);

                                        flag = 6;
                                        // PrintRowContent adds to these two totals through ref, in
                                        // every grouping mode, and they feed the totals row below.
                                        decimal printItemQuantity = 0;
                                        decimal printItemAmount = 0;
                                        KitPrintRowContentParam rowContentParam = new KitPrintRowContentParam();
                                        rowContentParam.PrinterDriver = printerDriver;
                                        rowContentParam.KitPrintType = kitPrintModel.PrintType;
                                        rowContentParam.ChannelInitParam = kitPrintModel.Param;
                                        // Setting value "1" groups rows by category under a
                                        // category title line. Any other value prints the rows in
                                        // list order.
                                        if (KitListClassPrint == "1")
                                        {
                                            Dictionary<string, List<SaleItemData>> dicCategory = new Dictionary<string, List<SaleItemData>>();
                                            foreach (var item in kitPrintModel.OrderData.ItemList)
                                            {
                                                // Only rows with ParentNo of zero or less are
                                                // collected, so in this mode child rows never reach
                                                // PrintRowContent from this loop. A null
                                                // ItemCategoryName makes the dictionary throw, which
                                                // lands in the catch block and returns false.
                                                if (item.ParentNo <= 0)
                                                {
                                                    if (dicCategory.ContainsKey(item.ItemCategoryName))
                                                    {
                                                        dicCategory[item.ItemCategoryName].Add(item);
                                                    }
                                                    else
                                                    {
                                                        dicCategory.Add(item.ItemCategoryName, new List<SaleItemData>() { item });
                                                    }
                                                }
                                            }
                                            List<SaleItemData> lstItem = null;
                                            foreach (var key in dicCategory.Keys)
                                            {
                                                // Numbering restarts in every category: with two
                                                // items in the first category and one in the second,
                                                // the Index values are 1, 2, then 1.
                                                int keyIndex = 0;
                                                lstItem = dicCategory[key];
                                                if (lstItem != null)
                                                {
                                                    // The category title line uses the detail font size
                                                    // from the settings model, with width taken from
                                                    // KitListPaperWidth rather than the model's paper
                                                    // width.
                                                    var size = ToFontSize(m_kitchenMoreModell.KitPrintDetailFontSize);
                                                    printerDriver.ColumnPrint(key, size[0], size[1], true, PrinterByte(this.KitListPaperWidth), 0, true, false, false, '-');
                                                    foreach (var item in lstItem)
                                                    {
                                                        rowContentParam.SaleItemData = item;
                                                        keyIndex++;
                                                        rowContentParam.Index = keyIndex;
                                                        PrintRowContent(rowContentParam, kitPrintModel, ref printItemQuantity, ref printItemAmount);
                                                    }
                                                }

                                            }


                                        }
                                        else
                                        {
                                            foreach (var item in kitPrintModel.OrderData.ItemList)
                                            {
                                                rowContentParam.SaleItemData = item;
                                                // Index counts across the whole list, children
                                                // included, because the same parameter object is
                                                // reused for every row.
                                                rowContentParam.Index += 1;
                                                PrintRowContent(rowContentParam, kitPrintModel, ref printItemQuantity, ref printItemAmount);
                                            }
                                        }

                                        flag = 7;
                                        if (m_kitchenMoreModell.IsKitPrintAmount)
                                        {
                                            printerDriver.PrintDivisionString();

                                            // The quantity keeps up to four decimals and the
                                            // amount up to two, with trailing zeros dropped:
                                            // 3.5000 prints as "3.5" and 12.00 as "12".
                                            PrintContentDetail(printerDriver, kitPrintModel.Param.PaperWidth, "总计", printItemQuantity.ToString("0.####"), printItemAmount.ToString("0.##"), kitPrintModel.Param);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    flag = 8;

                    if (kitPrintModel.PrintType == KitPrintType.Comment)
                    {
                        // Footers are chosen by print type, the same way as the header.
                        PrintEndForComment(printerDriver, kitPrintModel.OrderData, kitPrintModel.Param.PaperWidth, kitPrintModel.Param);
                    }
                    else
                    {
                        PrintEnd(printerDriver, kitPrintModel.OrderData, kitPrintModel.Param.PaperWidth, kitPrintModel.Param);
                    }
                    flag = 9;
                    // The pickup barcode applies only to kitchen-print dine-out tickets with the
                    // manufacture-code option on and at least one item. The Any check also
                    // guarantees that ItemList[0] exists for the query below.
                    if (kitPrintModel.Param.IsPrintManufactureCode == 1
                        && kitPrintModel.PrintCategory == KitPrintCategory.KitPrint
                        && kitPrintModel.BillType == KitPrintBillType.DiningOut
                        && kitPrintModel.OrderData != null && kitPrintModel.OrderData.ItemList.Any())
                    {

                        //菜品取餐
                        if (kitPrintModel.PrintType == KitPrintType.FirstOrder || kitPrintModel.PrintType == KitPrintType.Call || kitPrintModel.PrintType == KitPrintType.Gather ||
                            kitPrintModel.PrintType == KitPrintType.HangUp || kitPrintModel.PrintType == KitPrintType.Serve)
                        {
                            // Looks up dish-out records for this order number and the first item's
                            // code in the operator's branch, newest flow id first. Single quotes
                            // are doubled inside the literals, and a null order number or item
                            // code becomes an empty string.
                            var dishOutResult = m_dishOutProxy.Select(new DishOutQuery()
                            {
                                OrderBy = " a.int_flowid desc",
                                Where = " a.ch_billno ='" + (kitPrintModel.OrderData.OrderNo ?? string.Empty).Replace("'", "''") + "' and a.ch_dishno = '"
                                + (kitPrintModel.OrderData.ItemList[0].ItemData.ItemCode ?? string.Empty).Replace("'", "''") + "' and a.branchid ="
                                + SysEnvironment.LoginData.OperatorData.BranchId,
                                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                            });
                            // A query error or an empty result silently leaves the barcode off,
                            // and the ticket continues.
                            if (string.IsNullOrEmpty(dishOutResult.ErrMessage) && dishOutResult.Data != null && dishOutResult.Data.Any())
                            {
                                // The barcode encodes the flow id of the first row, which is the
                                // highest flow id because of the descending sort.
                                string img = PrintTicket.PrintModel.PrintTemplate.GetBarcodeImg(dishOutResult.Data.FirstOrDefault().FlowId.ToString());
                                // Two blank lines separate the footer from the barcode image.
                                printerDriver.Print(" ", 1, 1, false, true);
                                printerDriver.Print(" ", 1, 1, false, true);
                                var param = new PrintImageParam()
                                {
                                    HeightRate = 20,
                                    WidthRate = 50
                                };
                                printerDriver.PrintImage(img, param);
                            }
                        }


                    }
                    flag = 10;
                    // The card number is printed twice, each call given half the paper width and a
                    // different position argument.
                    if (CheckFourDirectionKitPrintCard(kitPrintModel))
                    {
                        var size = ToFontSize(m_kitchenMoreModell.KitPrintCardFontSize);
                        var isBold = m_kitchenMoreModell.IsBoldKitPrintCard;
                        printerDriver.ColumnPrint(kitPrintModel.OrderData.CardNo, size[0], size[1], isBold, kitPrintModel.Param.PaperWidth/2, -1, false, false, false, ' ');
                        printerDriver.ColumnPrint(kitPrintModel.OrderData.CardNo, size[0], size[1], isBold, kitPrintModel.Param.PaperWidth / 2, 1, true, false, false, ' ');
                    }
                    flag = 11;
                    // The configured number of blank rows is fed before the cut; zero feeds none.
                    for (int j = 0; j < m_kitchenMoreModell.KitPrintTailBlankRowCount; j++)
                    {
                        printerDriver.Print(" ", 1, 1, false, true);
                    }
                    printerDriver.CutPaper();
                    // Closing per copy means each copy is a separate print job on its own driver.
                    printerDriver.ClosePrinter();
                    // Cleared after a normal close, so a failure in a later copy cannot close this
                    // driver a second time.
                    openedDriver = null;
                    flag = 12;
                }
                GLog.Instance.WriteLog(kitPrintModel.KitPrintLog + "完成打印", GLogEnum.Info);
                return true;
            }
            catch (Exception ex)
            {
                // Only a port that was opened and not yet closed is released. Document and preview
                // drivers were never recorded in openedDriver.
                if (openedDriver != null)
                {
                    // Errors from closing are swallowed, so the original exception still gets
                    // logged below.
                    try { openedDriver.ClosePrinter(); } catch { }
                }
                GLog.Instance.WriteLog(string.Format("{0}，flag：{1}，打印异常：{2}；{3}",kitPrintModel.KitPrintLog,flag,ex.Message,ex.StackTrace), GLogEnum.Error);
                // A second entry at CatchAll level carries the whole model serialized to JSON, so
                // the failed ticket can be inspected.
                GLog.Instance.WriteLog(string.Format("{0}，flag：{1}，打印异常：{2}，打印数据{3}", kitPrintModel.KitPrintLog, flag, ex.Message, Newtonsoft.Json.JsonConvert.SerializeObject(kitPrintModel)), GLogEnum.CatchAll);
                return false;
            }
        }
    }
}
