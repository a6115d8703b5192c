/*
 * Prints three kinds of receipt through PrinterDriver: a wine store or take slip built from a
 * WineStorageData record, a slip copied line by line from a text file, and a deposit slip with a
 * barcode image. Each method first logs the type and method name of its caller, then stops unless
 * the PrinterOpened system parameter equals "Y". Each builds a PrinterDriver from
 * ReceiptInitParam() and printTicketProxy.PrinterByte, opens it, writes its content and closes it.
 * The first two methods report failures through the ErrMessage of the SQLResult they return, while
 * the deposit method closes the printer, deletes its temp file and rethrows.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WineStorage;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 打印模板
    /// </summary>
    public partial class PrintTemplate
    {
        /// <summary>
        /// 存/取酒单打印
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> WineStorageSheet(WineStorageData _storageData)
        {
            // Frame 1 of a new stack trace is the caller of this method, so the log records who
            // asked for the slip, along with the current time and the sheet number.
            GLog.Instance.WriteLog(string.Format("存/取酒单:from {0}.{1}();" + "时间[{2}],单号[{3}]",
                    new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                    new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _storageData.SheetNo), GLogEnum.Log_Print);

            // On success this result is returned with ErrMessage never assigned; every early exit
            // and every caught failure sets ErrMessage before returning.
            SQLResult<string> result = new SQLResult<string>();

            //打印开关
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1L) != "Y")
            {
                // Any stored value other than "Y", including a missing one that falls back to "N",
                // ends here before a printer is created.
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }

            // A null detail list skips the filtering and is then rejected by the empty check
            // below.
            if (_storageData.WineStorageDetail != null)
            {
                //判断数量大于0   存酒数量[StorageNumber]    取酒数量[TakenNumber]
                if (_storageData.StorageType == StorageType.StorageType_Store)
                {
                    // The filtered list is assigned back to _storageData, so the caller's object
                    // keeps only rows with a positive StorageNumber after this call.
                    _storageData.WineStorageDetail = _storageData.WineStorageDetail.Where(x => x.StorageNumber > 0).ToList();
                }
                // Take slips keep only rows with a positive TakenNumber; for any other StorageType
                // the list is left unfiltered.
                if (_storageData.StorageType == StorageType.StorageType_Taken)
                {
                    _storageData.WineStorageDetail = _storageData.WineStorageDetail.Where(x => x.TakenNumber > 0).ToList();
                }
            }
            //判断存取酒明细不为空
            if (_storageData.WineStorageDetail == null || _storageData.WineStorageDetail.Count == 0)
            {
                // This check runs after filtering, so a slip whose rows all have zero quantity is
                // also refused, with the sheet number in the message.
                result.ErrMessage = string.Format("订单[{0}]的明细为空不打印", _storageData.SheetNo);
                return result;
            }

            // Declared outside the try so the catch can close it; if the constructor throws, it
            // stays null and the close is skipped.
            PrinterDriver printer = null;
            try
            {
                // Creating the driver inside the try means construction or OpenPrinter failures
                // are turned into an ErrMessage instead of escaping.
                printer = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte);
                printer.OpenPrinter();

                //存取酒单标题
                string title = _storageData.StorageType == StorageType.StorageType_Store ? "存酒单" : "取酒单";
                //大标题
                printer.ColumnPrint(title, 2, 2, true, printTicketProxy.PrinterByte, (int)TextAlign.Center);

                //打印存取酒的信息
                printer.ColumnPrint(string.Format("储存编号:{0}", _storageData.SheetNo), 1, 1, false, printTicketProxy.PrinterByte);
                // Header lines print at size 1x1, not bold, across the full PrinterByte width, one
                // field per line.
                printer.ColumnPrint(string.Format("储取人:{0}", _storageData.CustomerName), 1, 1, false, printTicketProxy.PrinterByte);
                printer.ColumnPrint(string.Format("持单据号:{0}", _storageData.CustomNo), 1, 1, false, printTicketProxy.PrinterByte);
                printer.ColumnPrint(string.Format("存酒位置:{0}", _storageData.CabinetName), 1, 1, false, printTicketProxy.PrinterByte);
                // Store time is printed to the minute, while the take time below is formatted by
                // its own ToString.
                printer.ColumnPrint(string.Format("存物时间:{0}", _storageData.OperDate.ToString("yyyy-MM-dd HH:mm")), 1, 1, false, printTicketProxy.PrinterByte);
                // Only non-store slips carry the take time line.
                if (_storageData.StorageType != StorageType.StorageType_Store)
                {
                    // TakenOperDate is passed to string.Format as it is, so its text depends on
                    // its own type's ToString.
                    printer.ColumnPrint(string.Format("取物时间:{0}", _storageData.TakenOperDate), 1, 1, false, printTicketProxy.PrinterByte);
                }
                // Store slips show the Amount field and take slips show the PayAmount field, both
                // formatted with at most two decimals, e.g. 12.50 prints as 12.5.
                printer.ColumnPrint(string.Format("操作人:{0}", _storageData.OperName), 1, 1, false, printTicketProxy.PrinterByte);
                if (_storageData.StorageType == StorageType.StorageType_Store)
                {
                    // The "#0.##" format keeps at least one integer digit, so 0.5 prints as 0.5
                    // and 0 prints as 0.
                    printer.ColumnPrint(string.Format("应收费用:{0}", _storageData.Amount.ToString("#0.##")), 1, 1, false, printTicketProxy.PrinterByte);
                }
                else
                {
                    printer.ColumnPrint(string.Format("实收费用:{0}", _storageData.PayAmount.ToString("#0.##")), 1, 1, false, printTicketProxy.PrinterByte);
                }

                //打印存取信息
                printer.ColumnPrint((_storageData.StorageType == StorageType.StorageType_Store ? "存酒" : "取酒") + "情况", 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Center);
                //名称，数量，有效期
                printer.ColumnPrint("名称", 1, 1, false, printTicketProxy.PrinterByte / 2, (int)TextAlign.Left, false);
                // The three column widths are PrinterByte/2, /6 and /3; with 48 they are 24, 8 and
                // 16, filling 48, while with 40 integer division gives 20, 6 and 13, one short.
                printer.ColumnPrint("数量", 1, 1, false, printTicketProxy.PrinterByte / 6, (int)TextAlign.Center, false);
                // Only this third column passes true as the last argument, the same pattern used
                // for the detail rows below, so the three calls are laid out as one row.
                printer.ColumnPrint("有效期", 1, 1, false, printTicketProxy.PrinterByte / 3, (int)TextAlign.Right, true);

                // A divider separates the column heading from the detail rows, and another follows
                // the last row.
                printer.PrintDivisionString();

                // Detail rows use the configured content font and bold setting, while the headings
                // above are fixed at 1x1.
                int[] fontSize = this.ToFontSize(printTicketProxy.ContentFont);
                bool isContentBold = printTicketProxy.ContentFontBold;

                // Rows print in list order after filtering, so numbering counts only the rows that
                // survived.
                foreach (WineStorageDetail wineStorageDetail in _storageData.WineStorageDetail)
                {
                    // A spec name is appended in brackets only when present, e.g. item "X" with
                    // spec "750ml" becomes "X(750ml)".
                    string specsName = string.IsNullOrEmpty(wineStorageDetail.ItemSpecsName) ? "" : "(" + wineStorageDetail.ItemSpecsName + ")";
                    // The row number is the item's list position plus one, so the third row reads
                    // "3." before the name.
                    string detailName = (_storageData.WineStorageDetail.IndexOf(wineStorageDetail) + 1).ToString() + "." + wineStorageDetail.ItemName + specsName;

                    // The quantity column shows StorageNumber on store slips and TakenNumber on
                    // take slips, matching the field used for filtering.
                    decimal num = _storageData.StorageType == StorageType.StorageType_Store ? wineStorageDetail.StorageNumber : wineStorageDetail.TakenNumber;

                    // Each detail row uses the same three widths and alignments as the heading so
                    // the columns line up.
                    printer.ColumnPrint(detailName, fontSize[0], fontSize[1], isContentBold, printTicketProxy.PrinterByte / 2, (int)TextAlign.Left, false);
                    printer.ColumnPrint(num.ToString(), fontSize[0], fontSize[1], isContentBold, printTicketProxy.PrinterByte / 6, (int)TextAlign.Center, false);
                    printer.ColumnPrint(wineStorageDetail.ExpiryDate.ToString("yyyy-MM-dd"), fontSize[0], fontSize[1], isContentBold,
                        printTicketProxy.PrinterByte / 3, (int)TextAlign.Right, true);
                }

                // After the rows come the signature line and four blank lines, then the paper is
                // cut before the printer is closed.
                printer.PrintDivisionString();
                printer.ColumnPrint("签名:", 1, 1, false, printTicketProxy.PrinterByte / 1);
                printer.Print(" ", 1, 1, false, true);
                printer.Print(" ", 1, 1, false, true);
                printer.Print(" ", 1, 1, false, true);
                printer.Print(" ", 1, 1, false, true);

                printer.CutPaper();
                printer.ClosePrinter();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged as a warning; the stack trace goes into
                // ErrMessage only for unrecognised errors.
                GLog.Instance.WriteLog(string.Format("存/取酒单打印失败,请检查小票打印设置！\n{0}", ex.Message), GLogEnum.Log_Warn);

                // The message text is matched in this order and the first match wins, so a message
                // containing two of these phrases gets the first hint.
                if (ex.Message.Contains("连接网络端口超时"))
                {
                    result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}\n{2}", _storageData.SheetNo, "请检查打印机是否连接正常或已关机", ex.Message);
                }
                else if (ex.Message.Contains("连接失败"))
                {
                    result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}\n{2}", _storageData.SheetNo,
                        "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                }
                else if (ex.Message.Contains("没有连接"))
                {
                    // This case returns only the hint, without the exception message.
                    result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}", _storageData.SheetNo, "请检查打印机是否连接正常或已关机");
                }
                else
                {
                    // Unrecognised errors pass both the message and the stack trace back to the
                    // caller.
                    result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}\n{2}", _storageData.SheetNo, ex.Message, ex.StackTrace);
                }

                // If printing fails partway, the printer is closed but not cut here.
                if (printer != null)
                {
                    // A failure while closing is swallowed so the original error in ErrMessage is
                    // what the caller sees.
                    try
                    {
                        printer.ClosePrinter();
                    }
                    catch
                    {
                    }
                }
                return result;
            }

            return result;
        }

        /// <summary>
        /// 工行对接打印
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public SQLResult<string> PrintICBCSheet(string filePath)
        {
            // Frame 1 again names the calling type and method; this log has no sheet number
            // because the content comes from a file.
            GLog.Instance.WriteLog(string.Format("工行单据打印:from {0}.{1}();" + "时间[{2}]",
                    new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                    new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name,
                     DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), GLogEnum.Log_Print);

            SQLResult<string> result = new SQLResult<string>();

            //打印开关
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1L) != "Y")
            {
                // Returning before the file check means a disabled printer leaves the file
                // untouched.
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }
            //判断存取单据是否存在
            if (!File.Exists(filePath))
            {
                // A missing file is reported without opening the printer.
                result.ErrMessage = string.Format("打印的文件不存在");
                return result;
            }

            PrinterDriver printer = null;
            try
            {
                //读取文件
                string[] lineArray = File.ReadAllLines(filePath, Encoding.Default);

                // The file is read before the printer is opened, so an unreadable file fails
                // without any printer connection.
                printer = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte);
                printer.OpenPrinter();

                // An empty file still opens and closes the printer, prints nothing and is then
                // deleted.
                if (lineArray != null && lineArray.Length > 0)
                {
                    List<string> lineList = lineArray.ToList<string>();
                    int lineIndex = 0;
                    foreach (string printInfo in lineList)
                    {
                        // The position is counted as the lines are read, so a repeated line keeps
                        // its own place and style.
                        int index = lineIndex++;

                        // The first line is bold with alignment 0, the second is plain with
                        // alignment 0, and every later line is plain and left aligned.
                        if (index == 0)
                        {
                            //大标题
                            printer.PrintLine(printInfo, 1, 1, true, 0);
                        }
                        else if (index < 2)
                        {
                            // Because index 0 is taken by the branch above, this branch handles
                            // only index 1.
                            printer.PrintLine(printInfo, 1, 1, false, 0);
                        }
                        else
                        {
                            printer.PrintLine(printInfo, 1, 1, false, (int)TextAlign.Left);
                        }
                    }
                }

                // ClosePrinter and Delete run only when every line printed, so any exception
                // leaves the file on disk.
                printer.ClosePrinter();

                //文件删除
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                // Error handling follows the store slip's message matching in the same order,
                // without a sheet number.
                GLog.Instance.WriteLog(string.Format("工行单据打印失败,请检查小票打印设置！\n{0}", ex.Message), GLogEnum.Log_Warn);

                if (ex.Message.Contains("连接网络端口超时"))
                {
                    result.ErrMessage = string.Format("工行单据打印异常：{0}\n{1}", "请检查打印机是否连接正常或已关机", ex.Message);
                }
                else if (ex.Message.Contains("连接失败"))
                {
                    result.ErrMessage = string.Format("工行单据打印异常：{0}\n{1}",
                        "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                }
                else if (ex.Message.Contains("没有连接"))
                {
                    result.ErrMessage = string.Format("工行单据打印异常：{0}", "请检查打印机是否连接正常或已关机");
                }
                else
                {
                    result.ErrMessage = string.Format("工行单据打印异常：{0}\n{1}", ex.Message, ex.StackTrace);
                }

                if (printer != null)
                {
                    try
                    {
                        // Close errors are ignored so they do not replace the ErrMessage set
                        // above.
                        printer.ClosePrinter();
                    }
                    catch
                    {
                    }
                }
                // The source file is not deleted on this path.
                return result;
            }

            return result;
        }

        //************************押金小票***************************//
        /// <summary>
        /// 押金小票
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public bool PrintDeposit(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit.DepositInfoData _data,Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.PayItemData _payItem)
        {
            // The log records the caller and the logged-in operator's UserCode rather than a bill
            // number.
            GLog.Instance.WriteLog(string.Format("押金小票:from {0}.{1}();" + "时间[{2}],收银员[{3}]",
                   new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                   new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name,
                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SysEnvironment.LoginData.OperatorData.UserCode), GLogEnum.Log_Print);

            // A disabled printer returns false with no exception, so false means skipped rather
            // than failed.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1L) != "Y")
            {
                return false;
            }

            // Printer errors go straight to the caller, after the printer is closed and the
            // barcode temp file is deleted.
            PrinterDriver printer = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte);
            // OpenPrinter runs before the try, so if it throws, the exception reaches the caller
            // with no close attempt.
            printer.OpenPrinter();
            // Starts null so the cleanup can tell whether a barcode file was created before a
            // failure.
            string barImg = null;
            try
            {
            // The title prints at size 2x2, not bold, centred across the full width.
            printer.ColumnPrint("开台收取押金", 2, 2, false, printTicketProxy.PrinterByte, (int)TextAlign.Center);

            printer.ColumnPrint("开台单号:" + _data.BillNo, 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Left);
            printer.ColumnPrint("餐 桌 号:" + _data.TableNo, 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Left);

            printer.ColumnPrint("收款方式:" + _payItem.PayMode.PayModeName, 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Left);
            printer.ColumnPrint("开台押金:" + _data.Amount.ToString("0.##"), 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Left);
            printer.ColumnPrint("开 台 员:" + _data.OperName, 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Left);
            printer.ColumnPrint("开台时间:" + _data.CreateTime, 1, 1, false, printTicketProxy.PrinterByte, (int)TextAlign.Left);
            // The returned value is used as a file path, printed as an image and deleted once
            // printing ends.
            barImg = GetBarcodeImg(_data.BillNo);

            printer.Print(" ", 1, 1, false, true);
            printer.Print(" ", 1, 1, false, true);
            PrintImageParam param = new PrintImageParam()
            {
                HeightRate = 30,
                WidthRate = 100
            };
            // The image sits between two blank lines above and four below, followed by the paper
            // cut.
            printer.PrintImage(barImg, param);
            printer.Print(" ", 1, 1, false, true);
            printer.Print(" ", 1, 1, false, true);
            printer.Print(" ", 1, 1, false, true);
            printer.Print(" ", 1, 1, false, true);
            printer.CutPaper();
            }
            catch
            {
                try
                {
                    // Closing comes first, then the barcode file is deleted, and each step
                    // swallows its own error so both are tried.
                    printer.ClosePrinter();
                }
                catch
                {
                }
                try
                {
                    if (!string.IsNullOrWhiteSpace(barImg))
                    {
                        File.Delete(barImg);
                    }
                }
                catch
                {
                }
                // A bare throw rethrows the original exception with its stack trace after cleanup.
                throw;
            }

            // On success the printer is closed and the barcode file deleted here; an exception
            // from either still reaches the caller.
            printer.ClosePrinter();
            if (!string.IsNullOrWhiteSpace(barImg))
            {
                File.Delete(barImg);
            }

            // True is returned only after the slip was cut, the printer closed and the barcode
            // file deleted.
            return true;
        }
        //************************押金小票***************************//
    }
}
