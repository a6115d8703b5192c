/*
 * Builds and prints two kinds of receipt on a PrinterDriver set up from printTicketProxy: a
 * booking slip for delivery or in-store pickup, and a consumption slip for a timed item. Both
 * methods first check the PrinterOpened system parameter. Each returns an SQLResult whose
 * ErrMessage is set only when something fails. Each opens the driver and then prints, in this
 * order: header blank lines, the title, the body, footer notes, an optional footer image and
 * trailing blank lines, before cutting the paper and closing the driver. DGYDBill calls itself
 * again after an exception while its attempt number is 3 or less, whereas ChronographyReceipt
 * keeps only the exception message and does not retry.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// Prints one booking slip for an order and its items. With the default tryagain of 1 it
        /// makes at most four attempts (1, 2, 3, 4) before returning an error. _title is only a
        /// default, because pickup orders replace it with 自取单 further down.
        /// </summary>
        public SQLResult<string> DGYDBill(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, string _title = "外送单", int tryagain = 1)
        {
            // Frame 1 of a new StackTrace is the caller, so the log records which type and method
            // asked for the print. This line reads _orisaleOrderData and _orisaleItemDatas outside
            // the try, so a null argument throws straight to the caller and never reaches the
            // retry.
            GLog.Instance.WriteLog($"{_title}:from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();时间[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{_orisaleOrderData.OrderNo}],品项条数[{_orisaleItemDatas.Count}]", GLogEnum.DebugLog);
            SQLResult<string> sqlRet = new SQLResult<string>();
            // If the parameter is anything other than "Y", including the default "N" when it is
            // unset, the method returns an error without touching the printer.
            if(SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1)!="Y")
            {
                sqlRet.ErrMessage = $"小票打印设置未开启";
                return sqlRet;
            }
            string fromTypeText = SaleOrderTool.GetFromTypeText(_orisaleOrderData.FromType);
            PrinterDriver printer = null;
            try
            {
                // Later steps change OrderDeliverType and may merge items. They act on the results
                // of CopySaleOrderData and Serial.Copy, while the retry passes the untouched _ori
                // arguments again.
                SaleOrderData saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                // BakingBookOrder is dereferenced here inside the try, so a null booking raises an
                // exception, and that exception goes through the retry path rather than returning
                // at once.
                if (saleOrderData.BakingBookOrder.BakingTakeType == BakingTakeType.BakingToShop)
                {
                    saleOrderData.OrderDeliverType = OrderDeliverType.OutSend;//自取
                }
                else
                {
                    saleOrderData.OrderDeliverType = OrderDeliverType.Send;//送货
                }
                // The merge below runs only when IsMergeSameItem is "Y".
                var saleItemDatas = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;
                //是否合并同类商品
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                {
                    SQLResult<List<SaleItemData>> magretunoritemres = SaleOrderTool.MergeSameSaleItemData(saleItemDatas, true);
                    // The unmerged copy is kept if the merge reports an error or returns a null or
                    // empty list, so a failed merge never empties the slip.
                    if (string.IsNullOrEmpty(magretunoritemres.ErrMessage) && magretunoritemres.Data != null && magretunoritemres.Data.Count > 0)
                    {
                        saleItemDatas = magretunoritemres.Data;
                    }
                }
                #region 
                int blankLeft = 2;
                int blankRight = 2;

                SaleOrderData printData = saleOrderData;
                // Called before the driver is built and before any ReceiptHeadModel,
                // ReceiptFootModel or PrinterByte value is read in this method, so those reads see
                // what it loads.
                printTicketProxy.GetReceip();
                printer = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte);
                printer.OpenPrinter();
                // BillHeadLine blank lines lead the slip. A value of 0 or less prints none.
                for (int i = 0; i < printTicketProxy.ReceiptHeadModel.BillHeadLine; i++)
                {
                    printer.ColumnPrint("", blankLeft, blankRight, false, printTicketProxy.PrinterByte, 1);
                }
                // OutSend is only set above for BakingToShop, so the title switches to 自取单 exactly
                // for pickup bookings. The retry call passes this changed _title, and it is set
                // again anyway.
                if(printData.OrderDeliverType == OrderDeliverType.OutSend)
                {
                    _title = "自取单";
                }
                printer.ColumnPrint($"{_title}", blankLeft, blankRight, true, printTicketProxy.PrinterByte);//标题 
                int[] fontsize = ToFontSize(printTicketProxy.TitleFont);
                var titlefontbold = printTicketProxy.TitleFontBold;
                // The channel text from GetFromTypeText uses the configured title font size and
                // bold setting, while the order lines use the fixed margins of 2.
                printer.ColumnPrint($"{fromTypeText}", fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, 0);//渠道标题 
                // The take number is printed only when IsBillPrintTakeNo is enabled and the
                // booking is a pickup. Delivery slips never show it.
                if (printTicketProxy.ReceiptDetailModel.IsBillPrintTakeNo && printData.BakingBookOrder.BakingTakeType == BakingTakeType.BakingToShop)
                {
                    printer.ColumnPrint($"取餐号:{printData.CardNo}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//取餐号
                }
                printer.ColumnPrint($"单号:{printData.OrderNo}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//单号
                printer.ColumnPrint($"收货人:{printData.BakingBookOrder.CustomerName}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//客户名
                printer.ColumnPrint($"电话:{printData.BakingBookOrder.Phone}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//联系电话
                // Pickup and delivery print different time and store labels. Only delivery adds
                // the address and the sender name.
                if (printData.BakingBookOrder.BakingTakeType == BakingTakeType.BakingToShop)
                {
                    printer.ColumnPrint($"自取时间:{printData.BakingBookOrder.TakeTime}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//自取时间
                    printer.ColumnPrint($"自取门店:{SysEnvironment.LoginData.OperatorData.BranchName}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//自取门店
                }
                else
                {
                    printer.ColumnPrint($"送达时间:{printData.BakingBookOrder.TakeTime}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//送货时间
                    printer.ColumnPrint($"送货门店:{SysEnvironment.LoginData.OperatorData.BranchName}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//送货门店

                    printer.ColumnPrint($"送货地址:{printData.BakingBookOrder.Address}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//地址
                    printer.ColumnPrint($"送餐人:{printData.BakingBookOrder.SendName}", blankLeft, blankRight, false, printTicketProxy.PrinterByte, -1);//送餐人
                }
                //订单备注
                printer.PrintLine($"{"备注:"}{printData.BakingBookOrder.Memo}", blankLeft, blankRight, false, -1);//备注
                printer.PrintDivisionString();

                //打印品项
                decimal totalOther = 0;
                decimal totalitemQty = 0;
                decimal totalAmt = 0;
                // EnableNew picks the item layout. Both branches get the same arguments and the
                // same 品项 label.
                if (printTicketProxy.ReceiptDetailModel.EnableNew)
                {
                    PrintContentNew(printData, saleItemDatas, printer, ref totalOther, ref totalAmt, ref totalitemQty, "品项");
                }
                else
                {
                    PrintContent(printData, saleItemDatas, printer, ref totalOther, ref totalAmt, ref totalitemQty, "品项");
                }
                //打印尾部
                PrintConteFooter(printer, printData, totalOther, totalitemQty, totalAmt);
                // Arguments are evaluated before the call, so the Amount and DepositAmt reads on
                // this line happen before PrintLine runs. When PayFlag is false and either
                // nullable is empty, .Value throws and the attempt is retried. Example: Amount 200
                // and DepositAmt 50 print 待收尾款150.00, and PayFlag true prints 待收尾款0.00.
                PrintFooterConten(printer, printData);
                printer.PrintLine($"待收尾款{(printData.BakingBookOrder.PayFlag ? 0 : printData.BakingBookOrder.Amount.Value - printData.BakingBookOrder.DepositAmt.Value).ToString("#0.00")}", blankLeft, blankRight, false, -1);
                //自定义脚
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                {
                    // Each custom footer note is printed only when it is non-empty, at size 1x1
                    // and not bold.
                    printer.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNote, 1, 1, false, printTicketProxy.PrinterByte);
                }
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
                {
                    printer.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, 1, 1, false, printTicketProxy.PrinterByte);
                }
                //加载图片
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootPicPath) && File.Exists(printTicketProxy.ReceiptFootModel.BillFootPicPath))
                {
                    PrintImageParam printImageParam_ = new PrintImageParam();
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicWidth, out int width_))
                    {
                        printImageParam_.WidthRate = width_;
                    }
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicHeight, out int heigth_))
                    {
                        printImageParam_.HeightRate = heigth_;
                    }
                    printer.PrintImage(printTicketProxy.ReceiptFootModel.BillFootPicPath, printImageParam_);
                }


                // The last of the BillFootLine iterations prints a division line instead of a
                // blank. For example, 3 gives two blank lines and then the divider, and 0 prints
                // nothing.
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                {
                    if (i == printTicketProxy.ReceiptFootModel.BillFootLine - 1)
                    {
                        printer.PrintDivisionString();
                    }
                    else
                    {
                        printer.ColumnPrint("", 1, 1, false, printTicketProxy.PrinterByte, 1);
                    }
                }
                printer.Print(" ", 1, 1, false);//留空
                printer.Print(" ", 1, 1, false);//留空
                printer.Print(" ", 1, 1, false);//留空
                printer.Print(" ", 1, 1, false);//留空
                // The four blank lines above come before CutPaper, and ClosePrinter runs only
                // after the cut. This closing sequence is reached only when nothing earlier threw.
                printer.CutPaper();
                printer.ClosePrinter();
                #endregion
            }
            catch (Exception ex)
            {
                // tryagain in the log text is the number of the attempt that just failed.
                GLog.Instance.WriteLog($"微餐厅外卖单第{tryagain.ToString()}次打印失败,请检查小票打印设置！\n{ex.Message}", GLogEnum.ErrorLog);
                // A document driver holds no port, and closing it would print the part collected before the retry.
                try { if (printer?.GetPrintList() == null) printer?.ClosePrinter(); } catch { }
                // While tryagain is 3 or less, a failure waits 500 ms and prints again through
                // DGYDBill. The original order and items and the attempt number plus one
                // are passed, and that call's result becomes this method's result. After that, the
                // catch below builds an error message instead.
                if (tryagain <= 3)
                {
                    Thread.Sleep(500);
                    tryagain = tryagain + 1;
                    sqlRet = DGYDBill(_orisaleOrderData, _orisaleItemDatas, _title, tryagain);
                }
                else
                {
                    // Messages are sorted by substring: a network port timeout and a connection
                    // failure get printer-check hints, and any other exception gets its message
                    // plus the stack trace.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        sqlRet.ErrMessage = $"微餐厅外卖单打印订单[{ _orisaleOrderData.OrderNo}]异常：{"请检查打印机是否连接正常或已关机"}\n{ex.Message}";
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        sqlRet.ErrMessage = $"微餐厅外卖单打印订单[{ _orisaleOrderData.OrderNo}]异常：{"请检查打印机设置是否正确、是否连接正常或已关机"}\n{ex.Message}";
                    }
                    else
                    {
                        sqlRet.ErrMessage = $"微餐厅外卖单打印订单[{ _orisaleOrderData.OrderNo}]异常：{ex.Message}\n{ ex.StackTrace }";
                    }
                    return sqlRet;
                }
            }
            // Reached after a successful print, where ErrMessage was never set, or after a retry,
            // where sqlRet holds the result of the recursive call.
            return sqlRet;
        }


        /// <summary>
        /// 计时品项小票
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="itemName"></param>
        /// <param name="chronographyItemData"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        /// -----------------------------------
        ///               微餐厅
        /// 流水:dsdsdssd
        /// 开单号:E-2301150007
        /// 餐桌:测试餐桌25
        /// 计时方式:定时计费
        /// 品项:白玉汤圆 X 90分钟
        /// 开始时间 ‌结束时间 时长
        /// ‌11-5 15:00 11-5 15:20 20
        /// ‌11-5 16:10 11-5 16:30 20
        /// ‌11-5 16:40 11-5 16:50 10
        /// ‌11-5 17:10 11-5 17:20 10
        /// ‌11-5 18:00 11-5 18:20 20
        /// 总时长:90分钟
        /// 收费:36
        /// 2023/11/5 19:46:17
        /// -----------------------------------
        public SQLResult<string> ChronographyReceipt(SaleOrderData saleOrderData, string itemName, LocalMode.BaseInfo.ChronographyConfig.ChronographyItemData chronographyItemData, string title = "计时品项消费") 
        {
            // The parameters above are tagged with names that do not match the three that follow.
            SQLResult<string> sqlRet = new SQLResult<string>();
            /// 开关控制
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                sqlRet.ErrMessage = $"小票打印设置未开启";
                return sqlRet;
            }

            #region 数据
            // These reads run before the try, so a null chronographyItemData or DeskData throws to
            // the caller instead of being turned into ErrMessage. The Records enumerated later
            // must also be non-null.
            var billNo = chronographyItemData.BillNo;
            var deskName = saleOrderData.DeskData.DeskName;
            var chronographyTypeStr = chronographyItemData.ChronographyTypeStr;
            var sumTimeLength = chronographyItemData.SumTimeLength.ToString(); //分钟
            var charge = chronographyItemData.Charge.ToString();
            var records = chronographyItemData.Records;
            #endregion
            IPrinterDriver printerDriver = null;
            try
            {
                // This method does not call GetReceip, so it uses whatever settings
                // printTicketProxy already holds.
                printerDriver = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte);
                printerDriver.OpenPrinter();
                int[] fontsize = ToFontSize(printTicketProxy.TitleFont);
                var titlefontbold = printTicketProxy.TitleFontBold;

                //头部打印空行
                for (int i = 0; i < printTicketProxy.ReceiptHeadModel.BillHeadLine; i++)
                {
                    printerDriver.ColumnPrint("", 1, 1, false, printTicketProxy.PrinterByte, 1);
                }
                /// 加载LOGO
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadPicPath) && File.Exists(printTicketProxy.ReceiptHeadModel.BillHeadPicPath))
                {
                    PrintImageParam printImageParam_ = new PrintImageParam();
                    if (int.TryParse(printTicketProxy.ReceiptHeadModel.BillHeadPicWidth, out int width_))
                    {
                        printImageParam_.WidthRate = width_;
                    }
                    if (int.TryParse(printTicketProxy.ReceiptHeadModel.BillHeadPicHeight, out int heigth_))
                    {
                        printImageParam_.HeightRate = heigth_;
                    }
                    printerDriver.PrintImage(printTicketProxy.ReceiptHeadModel.BillHeadPicPath, printImageParam_);
                }
                //流水号打印
                if (!string.IsNullOrEmpty(saleOrderData.FlowNo) && saleOrderData.FromType != OrderFromType.Simple)
                {
                    title = string.Format("#{0}", saleOrderData.FlowNo);
                }
                // The main title always prints at size 2x2 and bold, regardless of TitleFont. The
                // following header lines use TitleFont and TitleFontBold.
                printerDriver.ColumnPrint($"{title}", 2, 2, true, printTicketProxy.PrinterByte); //大标题打印
                //小抬头打印
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadTitle))
                {
                    printerDriver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadTitle, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, 0);
                }
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadCustomNote))
                {
                    printerDriver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadCustomNote, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, 0);
                }
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx))
                {
                    printerDriver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, 0);
                }
                #region 数据打印
                // From here on every body line prints at 1x1 and not bold, whatever the title font
                // was.
                fontsize[0] = 1;
                fontsize[1] = 1;
                titlefontbold = false;

                //打印开单信息
                printerDriver.ColumnPrint("开单号:" + billNo, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("餐桌名:" + deskName, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("计时方式:" + chronographyTypeStr, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("品项:" + itemName, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, -1);
                printerDriver.PrintDivisionString();
                // 记时记录
                int[] column_width = new int[] { 13, 13, 5, printTicketProxy.PrinterByte };//开始时间,结束时间,时长
                int intetalign = 0, textcenteralign = 0, textendalign = 0;
                printerDriver.ColumnPrint("开始时间", fontsize[0], fontsize[1], titlefontbold, column_width[0], intetalign, false);
                printerDriver.ColumnPrint("结束时间", fontsize[0], fontsize[1], titlefontbold, column_width[1], textcenteralign, false);
                printerDriver.ColumnPrint("时长", fontsize[0], fontsize[1], titlefontbold, column_width[2], textendalign, true);
                foreach (var record in records)
                {
                    // MM-dd HH:mm gives values such as 11-05 15:00, which are 11 characters and
                    // fit the 13-wide columns.
                    printerDriver.ColumnPrint((record.StartTime.ToString("MM-dd HH:mm")) ?? "", fontsize[0], fontsize[1], titlefontbold, column_width[0], intetalign, false);
                    printerDriver.ColumnPrint((record.EndTime.ToString("MM-dd HH:mm")) ?? "", fontsize[0], fontsize[1], titlefontbold, column_width[1], textcenteralign, false);
                    // The duration is computed from each record's own times and cut down to whole
                    // minutes, so 20 minutes 50 seconds prints 20. The printed total comes from
                    // SumTimeLength instead, so it need not equal the sum of these rows.
                    printerDriver.ColumnPrint($"{(int)(record.EndTime - record.StartTime).TotalMinutes}", fontsize[0], fontsize[1], titlefontbold, column_width[2], textendalign, true);
                }

                printerDriver.PrintDivisionString();

                // The total and the charge are printed with the default ToString of their values,
                // with no number format applied.
                printerDriver.ColumnPrint("总时长:" + sumTimeLength + "分钟", fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("收费:" + charge, fontsize[0], fontsize[1], titlefontbold, printTicketProxy.PrinterByte, -1);
                #region 自定义数据

                //自定义脚
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                {
                    printerDriver.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNote, 1, 1, false, printTicketProxy.PrinterByte);
                }
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
                {
                    printerDriver.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, 1, 1, false, printTicketProxy.PrinterByte);
                }

                //加载底部图片
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootPicPath) && File.Exists(printTicketProxy.ReceiptFootModel.BillFootPicPath))
                {
                    PrintImageParam printImageParam_ = new PrintImageParam();
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicWidth, out int width_))
                    {
                        printImageParam_.WidthRate = width_;
                    }
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicHeight, out int heigth_))
                    {
                        printImageParam_.HeightRate = heigth_;
                    }

                    printerDriver.PrintImage(printTicketProxy.ReceiptFootModel.BillFootPicPath, printImageParam_);
                }
                // Unlike DGYDBill, every footer line here is blank and no closing division line is
                // printed.
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                {
                    printerDriver.ColumnPrint("", 1, 1, false, printTicketProxy.PrinterByte, 1);
                }
                #endregion
                #endregion
                //底部打印空行
                printerDriver.Print(" ", 1, 1);
                printerDriver.Print(" ", 1, 1);
                printerDriver.Print(" ", 1, 1);
                printerDriver.Print(" ", 1, 1);
                // The cut happens before the close, and both are reached only if every earlier
                // print call succeeded.
                printerDriver.CutPaper();
                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                // Only the message is kept. The printer is closed on this path.
                sqlRet.ErrMessage = ex.Message;
                try { printerDriver?.ClosePrinter(); } catch { }
            }
            //完成
            return sqlRet;
        }

    }
}
