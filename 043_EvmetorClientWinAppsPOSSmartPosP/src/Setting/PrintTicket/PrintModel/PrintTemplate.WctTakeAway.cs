/*
 * Builds two kinds of takeaway receipt for an order through a PrinterDriver. PrinteMobEleBill lays
 * out a fixed-format ticket on a 32-column WIN driver and returns the collected print list without
 * closing the driver. WctTakeAwayBill first checks the PrinterOpened setting, then loads the
 * receipt settings into printTicketProxy. It prints the header, item lines and totals (through
 * PrintContent/PrintContentNew and the footer helpers), the footer text, image and QR code, then
 * cuts and closes. On any exception it logs, closes the port-backed driver and retries itself with
 * the untouched inputs.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TablePrintScheme;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
using WinPrintModel = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        #region 微餐厅外卖单，拆分为独立打印

        /// <summary>
        /// Prints one ticket in order: header, customer block, item rows, pay line, then cut. The
        /// lines the driver gathered are returned in Data, and ErrMessage is never set here.
        /// </summary>
        public SQLResult<List<PrintOutContentLable>> PrinteMobEleBill(SaleOrderData _saleOrderData)
        {
            var takeOrderBillData = new SQLResult<List<PrintOutContentLable>>();
            string fromTypeText = SaleOrderTool.GetFromTypeText(_saleOrderData.FromType);
            // Stack frame 1 is the caller, so the trace names the type and method that asked for
            // this ticket, along with the order number and item count.
            GLog.Instance.WriteLog($"打印{fromTypeText}单据:from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{ new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();时间[{ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{_saleOrderData.OrderNo}],品项条数[{_saleOrderData.ItemList.Count}]", GLogEnum.TRACE);
            var paperWidth = 32;//对于80宽度纸
            IPrinterDriver printerDriver = null;
            // The driver is built for a WIN printer with PaperWidth and column count both 32, so
            // the row widths below come from printTicketProxy.PrinterByte rather than from this
            // value.
            printerDriver = new PrinterDriver(new ChannelInitParam()
            {
                PrinterType = PrinterTypeEnum.WIN,//#MARK 使用win打印对象,20200313
                PaperWidth = paperWidth,
                PrinterName = printTicketProxy.PrintName,
                PrinterNew = true,
                WinPrintType = WinPrintModel.PingGu
            }, paperWidth, null, null);

            printerDriver.OpenPrinter();

            OrderDeliverType deliverType = _saleOrderData.OrderDeliverType;
            string title = "";
            // Orders that do not come from WctTakeOrderApp get the flow number after the '#', and
            // app orders get only the source text.
            if (_saleOrderData.FromType != OrderFromType.WctTakeOrderApp)
            {
                title = $"#{_saleOrderData.FlowNo}{fromTypeText}外卖";
            }
            else
            {
                title = $"#{fromTypeText}外卖";
            }

            // For customer pick-up, this overrides both titles above with the card number.
            if (deliverType == OrderDeliverType.PickUpByCustomer)
            {
                title = $"#{_saleOrderData.CardNo}{fromTypeText}自取单";
            }

            printerDriver.ColumnPrint(title, 2, 2, false, printTicketProxy.PrinterByte, 0);
            printerDriver.PrintLine($"{"备注:"}{_saleOrderData.Memo}", 2, 2, false);

            printerDriver.ColumnPrint($"单号:{_saleOrderData.OrderNo}", 1, 1, false, printTicketProxy.PrinterByte);
            printerDriver.ColumnPrint($"时间:{_saleOrderData.BillDate}", 1, 1, false, printTicketProxy.PrinterByte);

            //#MARK 客户信息
            string CustomerName = _saleOrderData.CustomerInfo.CustomerName.Trim();
            // The customer name is printed alone unless a telephone is present, in which case the
            // phone goes in brackets after it.
            if (!string.IsNullOrEmpty(_saleOrderData.CustomerInfo.Telephone))
            {
                //#MARK 隐藏保密号码
                var telephone = _saleOrderData.CustomerInfo.Telephone;
                // Removes every ",[]" fragment and then one trailing comma, so "A,[]" becomes "A"
                // and "A,B," becomes "A,B".
                telephone = telephone.Replace(",[]", "");
                if (telephone.EndsWith(","))
                {
                    telephone = telephone.Substring(0, (telephone.Length - 1));
                }

                CustomerName = CustomerName + "(" + telephone.Trim() + ")";
            }
            printerDriver.ColumnPrint($"{CustomerName}", 2, 2, false, printTicketProxy.PrinterByte);
            if (deliverType == OrderDeliverType.PickUpByCustomer)
            {
                // An arrive note that starts with "1900" is shown as fixed text instead of the
                // stored value.
                printerDriver.ColumnPrint($"自取时间:{(_saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "现在下单" : _saleOrderData.CustomerInfo.ArriveNote)}", 2, 2, false, printTicketProxy.PrinterByte);
            }
            else
            {
                // For delivery, the expected-time line is skipped when CustomerInfo or ArriveNote
                // is null or empty. The address line below is printed either way.
                if (!string.IsNullOrEmpty(_saleOrderData.CustomerInfo?.ArriveNote ?? ""))
                {
                    printerDriver.ColumnPrint($"期望时间:{(_saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "尽快送达" : _saleOrderData.CustomerInfo.ArriveNote)}", 2, 2, false, printTicketProxy.PrinterByte);
                }
                printerDriver.ColumnPrint($"{_saleOrderData.CustomerInfo.ArriveAddress}", 2, 2, false, printTicketProxy.PrinterByte);
            }
            printerDriver.PrintDivisionString();//分隔符

            // ToFontSize gives the two size factors used as the first two ColumnPrint size
            // arguments, and they apply to every item row.
            int[] contentArr = ToFontSize(printTicketProxy.ContentFont);
            bool contentBool = printTicketProxy.ContentFontBold;

            string PrintItemName = string.Empty;
            var itemDatas = _saleOrderData.ItemList;
            // Items are merged only when the setting is "Y" and the merge returns no error and a
            // non-empty list. Otherwise the order's own ItemList is printed.
            if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N") == "Y")
            {
                var rs = SaleOrderTool.MergeSameSaleItemData(itemDatas);
                if (string.IsNullOrEmpty(rs.ErrMessage) && rs.Data != null && rs.Data.Count > 0)
                {
                    itemDatas = rs.Data;
                }
            }

            foreach (var item in itemDatas)
            {
                //#怕菜菜小票没打印：增加条件当前菜是免单菜时，打印此菜
                if (IsPrintReceipt(item))
                {
                    // Defaults to the sale quantity, and only the returned-gift branch replaces
                    // it.
                    decimal printQty = item.SaleQuantity;
                    // This tests the order's SaleAmount, not the item's, so on a zero-amount order
                    // every printed item gets the "(免)" prefix.
                    if (_saleOrderData.SaleAmount == 0)
                    {
                        PrintItemName = "(免)" + item.PrintItemName;
                    }
                    else if (item.SaleQuantity == decimal.Zero && item.ReturnSaleQty > decimal.Zero)//#赠送退菜
                    {
                        PrintItemName = "(已退)" + item.ItemName;
                        // A gift item that was fully returned has zero sale quantity, so the
                        // returned quantity is printed instead. The item itself is not changed.
                        printQty = item.ReturnSaleQty;
                    }
                    else
                    {
                        PrintItemName = item.PrintItemName;
                    }
                    // Newlines are stripped so the name stays in its single column cell.
                    PrintItemName = PrintItemName.Replace("\n", "");

                    // The name, quantity and subtotal cells take PrinterByte/2, /6 and /3 of the
                    // row. For example, 48 bytes split into 24, 8 and 16.
                    printerDriver.ColumnPrint($"{PrintItemName}", contentArr[0], contentArr[1], contentBool, printTicketProxy.PrinterByte / 2, -1, false);
                    // "0.###" drops trailing zeros and keeps up to three decimals, so 2.000 prints
                    // "2" and 1.25 prints "1.25".
                    printerDriver.ColumnPrint($"{printQty.ToString("0.###")}"
                            , contentArr[0], contentArr[1], contentBool, printTicketProxy.PrinterByte / 6, 0, false);//#MARK 数量保留几位有效位数问题
                    // The subtotal adds four amounts. For example, 20 + 2 + 1 + 3 gives 26, which
                    // "#0.###" prints as "26".
                    decimal subPrice = item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                    printerDriver.ColumnPrint($"{(subPrice).ToString("#0.###", null)}"
                        , contentArr[0], contentArr[1], contentBool, printTicketProxy.PrinterByte / 3, 1);//#MARK 小括号套餐的小计和大括号套餐的小计不累加问题

                    // Child items use the same three column widths at size 1 and not bold, with a
                    // fixed "0" in the amount column.
                    foreach (var c in item.ChildItems)
                    {
                        var chileName = "  [套]" + c.PrintItemName;//子菜

                        printerDriver.ColumnPrint(chileName
                        , 1, 1, false, printTicketProxy.PrinterByte / 2, -1, false);
                        printerDriver.ColumnPrint($"{c.SaleQuantity.ToString()}"
                            , 1, 1, false, printTicketProxy.PrinterByte / 6, 0, false);
                        printerDriver.ColumnPrint("0"
                            , 1, 1, false, printTicketProxy.PrinterByte / 3, 1);
                    }
                }
            }
            printerDriver.PrintDivisionString();//分隔符

            //#MARK 支付状态
            string payStateText = "";
            if (_saleOrderData.PayState == OrderPayState.OnLine)
            {
                payStateText = "货到付款";
            }
            else
            {
                payStateText = "在线支付";
            }
            //#MARK 在线收款金额显示
            var isPFAmount = true;
            // The summed RealPayAmount replaces the order amount only when the flag is "1",
            // PayList exists and the sum is above zero. Otherwise isPFAmount stays true and
            // SaleAmount is printed.
            if (m_candaoReceiptPrintRealPayAmount == "1" && _saleOrderData.PayList != null)
            {
                var realPayAmount = _saleOrderData.PayList.Select(f => f.RealPayAmount).Sum();
                if (realPayAmount > 0)
                {
                    // "0.00##" keeps at least two decimals, so 12.5 prints "12.50" and 12.125
                    // prints "12.125".
                    printerDriver.ColumnPrint($"({payStateText}){realPayAmount.ToString("0.00##")}元", 2, 2, false, printTicketProxy.PrinterByte);
                    isPFAmount = false;
                }
            }
            if (isPFAmount)
            {
                printerDriver.ColumnPrint($"({payStateText}){_saleOrderData.SaleAmount.ToString("0.00##")}元", 2, 2, false, printTicketProxy.PrinterByte);
            }
            // Four blank lines are fed before CutPaper.
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.CutPaper();

            takeOrderBillData.Data = printerDriver.GetPrintList();

            return takeOrderBillData;
        }

        #endregion

        #region 微餐厅外卖单
        /// <summary>
        /// 微餐厅外卖单打印
        /// </summary>
        /// <param name="_orisaleOrderData"></param>
        /// <param name="_orisaleItemDatas"></param>
        /// <param name="_title"></param>
        /// <returns></returns>
        public SQLResult<string> WctTakeAwayBill(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, string _title = "外送单", int tryagain = 1)
        {
            // As in PrinteMobEleBill, stack frame 1 names the calling method in the trace line.
            GLog.Instance.WriteLog($"{_title}:from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{ new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();时间[{ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{_orisaleOrderData.OrderNo}],品项条数[{_orisaleItemDatas.Count}]", GLogEnum.TRACE);
            SQLResult<string> rs = new SQLResult<string>();
            // When the PrinterOpened setting is not "Y", the method returns at once with only
            // ErrMessage set, and nothing is printed or retried.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N") != "Y")
            {
                rs.ErrMessage = $"小票打印设置未开启";
                return rs;
            }
            string fromTypeText = SaleOrderTool.GetFromTypeText(_orisaleOrderData.FromType);
            // The caller's title is kept so that a retry starts from it, because _title is
            // rewritten below with the pick-up text and flow number.
            string oriTitle = _title;
            IPrinterDriver print = null;
            try
            {
                // The order and the item list are copied, so merging and printing work on the
                // copies. A retry then reuses _orisaleOrderData and _orisaleItemDatas as received.
                var saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                var itemDatas = Microsoft.Common.Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;

                //#MARK 小票分组合并问题
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N") == "Y")
                {
                    var rs2 = SaleOrderTool.MergeSameSaleItemData(itemDatas);
                    if (string.IsNullOrEmpty(rs2.ErrMessage) && rs2.Data != null && rs2.Data.Count > 0)
                    {
                        itemDatas = rs2.Data;
                    }
                }

                int rowspan = 2;
                int colspan = 2;
                // Receipt settings are loaded and then adjusted for this order before
                // ReceiptInitParam() and PrinterByte are read to build the driver, so this call
                // order matters.
                printTicketProxy.GetReceip();
                new TablePrintSchemeProxy().SetWctTakeAwayParam(_orisaleOrderData, printTicketProxy);
                print = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte, null, null);
                print.OpenPrinter();
                //空打印行
                for (int i = 0; i < printTicketProxy.ReceiptHeadModel.BillHeadLine; i++)
                {
                    print.ColumnPrint("", rowspan, colspan, false, printTicketProxy.PrinterByte, 1);
                }

                if (saleOrderData.OrderDeliverType == OrderDeliverType.PickUpByCustomer)
                {
                    _title = "自取单";
                }
                // The flow number is prefixed only when it is non-empty and the order does not
                // come from WctTakeOrderApp. For example, FlowNo "12" turns the pick-up title into
                // "#12自取单".
                if (!string.IsNullOrEmpty(saleOrderData.FlowNo) && saleOrderData.FromType != OrderFromType.WctTakeOrderApp)
                {
                    _title = $"#{saleOrderData.FlowNo}{_title}";
                }
                print.ColumnPrint(_title, rowspan, colspan, true, printTicketProxy.PrinterByte, 0);
                int[] titleArr = ToFontSize(printTicketProxy.TitleFont);
                bool titleBool = PrintTicketProxy.TitleFontBold;
                // The order source text uses the configured title font size and bold setting,
                // unlike the fixed 2×2 title above.
                print.ColumnPrint($"{fromTypeText}", titleArr[0], titleArr[1], titleBool, printTicketProxy.PrinterByte, 0);

                // The take number is printed only when it is not blank and either the order is a
                // pick-up or IsBillPrintTakeNo is set.
                if (!string.IsNullOrWhiteSpace(saleOrderData.TakeNo))
                {
                    if (saleOrderData.OrderDeliverType == OrderDeliverType.PickUpByCustomer || printTicketProxy.ReceiptDetailModel.IsBillPrintTakeNo)
                    {
                        print.ColumnPrint($"取餐号:{saleOrderData.TakeNo}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                    }
                }
                print.ColumnPrint($"单号:{saleOrderData.OrderNo}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);

                print.ColumnPrint($"收货人:{saleOrderData.CustomerInfo.CustomerName}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                print.ColumnPrint($"电话:{saleOrderData.CustomerInfo.Telephone}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);

                if (saleOrderData.OrderDeliverType == OrderDeliverType.PickUpByCustomer)
                {
                    // An ArriveNote starting with "1900" is replaced by fixed text, as in
                    // PrinteMobEleBill. Pick-up shows the branch as the pick-up store, while
                    // delivery also adds the address and the sender name.
                    print.ColumnPrint($"自取时间:{(saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "现在下单" : saleOrderData.CustomerInfo.ArriveNote)}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                    print.ColumnPrint($"自取门店:{SysEnvironment.LoginData.OperatorData.BranchName}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                }
                else
                {
                    print.ColumnPrint($"送达时间:{(saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "尽快送达" : saleOrderData.CustomerInfo.ArriveNote)}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                    print.ColumnPrint($"送货门店:{SysEnvironment.LoginData.OperatorData.BranchName}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                    print.ColumnPrint($"送货地址:{saleOrderData.CustomerInfo.ArriveAddress}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                    print.ColumnPrint($"送餐人:{saleOrderData.CustomerInfo.SendName}", rowspan, colspan, false, printTicketProxy.PrinterByte, -1);
                }

                print.PrintLine($"{"备注:"}{saleOrderData.Memo}", rowspan, colspan, false);

                print.PrintDivisionString();//分隔符

                // These totals start at zero and are filled through ref by whichever content
                // printer runs, then passed to PrintConteFooter.
                decimal totalSaleQty = 0;
                decimal totalSaleAmount = 0;
                decimal totalAmount = 0;

                // EnableNew chooses between the two item layouts, and both take the same
                // arguments.
                if (printTicketProxy.ReceiptDetailModel.EnableNew)
                {
                    PrintContentNew(saleOrderData, itemDatas, print, ref totalSaleQty, ref totalSaleAmount, ref totalAmount);
                }
                else
                {
                    PrintContent(saleOrderData, itemDatas, print, ref totalSaleQty, ref totalSaleAmount, ref totalAmount);
                }
                PrintConteFooter(print, saleOrderData, totalSaleQty, totalAmount, totalSaleAmount);
                PrintFooterConten(print, saleOrderData);

                //打印扩展文字
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                {
                    print.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNote, 1, 1, false, printTicketProxy.PrinterByte, 0);
                }
                //扩展文字1
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
                {
                    print.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, 1, 1, false, printTicketProxy.PrinterByte, 0);
                }
                //图片
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootPicPath)&& File.Exists(printTicketProxy.ReceiptFootModel.BillFootPicPath))
                {
                    var param = new PrintImageParam();
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicWidth, out int w))
                        param.WidthRate = w;
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicHeight, out int h))
                        param.HeightRate = h;

                    print.PrintImage(printTicketProxy.ReceiptFootModel.BillFootPicPath, param);
                }

                //#MARK 将二维码放到小票上，可兼容离线支付
                var winPrintType = printTicketProxy.WinPrintType;
                // The invoice QR block runs only outside print preview and only when the
                // WinPrintType is PingGu.
                if (m_isPrintPreView == false && (WinPrintModel)winPrintType == WinPrintModel.PingGu)
                {
                    SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice.InvoiceSetData> invoiceSetSqlResult = _invoiceProxy.GetInvoiceSetData();
                    SQLResult<Image> qrCodeSqlResult = _invoiceProxy.GetInvoiceQRcode(saleOrderData, invoiceSetSqlResult.Data);
                    // An error and a QR image are checked separately, so a result carrying both
                    // prints the error lines and then the code.
                    if (!string.IsNullOrEmpty(qrCodeSqlResult.ErrMessage))
                    {
                        //#MARK20190827 小票打印电子发票规则问题
                        print.ColumnPrint("电子发票请扫描二维码", 1, 1, false, printTicketProxy.PrinterByte);
                        GLog.Instance.WriteLog($"发票处理错误：{qrCodeSqlResult.ErrMessage}", GLogEnum.ERROR);
                        //#MARK20191107 无法打印小票一直弹框提示问题
                        print.ColumnPrint(qrCodeSqlResult.ErrMessage ?? "", 1, 1, false, printTicketProxy.PrinterByte);
                    }
                    if (qrCodeSqlResult.Data != null)
                    {
                        print.ColumnPrint("电子发票请扫描二维码", 1, 1, false, printTicketProxy.PrinterByte);
                        var param = new PrintImageParam()
                        {
                            HeightRate = 50,
                            WidthRate = 50
                        };
                        print.PrintImage(qrCodeSqlResult.Data, param);

                        //添加文字，10.26
                        if (invoiceSetSqlResult.Data?.InvoiceType == 1)
                        {
                            // A Validity of 0 is shown as 30 days. Any other value prints as
                            // given.
                            int validity = invoiceSetSqlResult.Data.Validity == 0 ? 30 : invoiceSetSqlResult.Data.Validity;
                            print.ColumnPrint("微信扫码开票", 1, 1, false, printTicketProxy.PrinterByte, 0);
                            print.ColumnPrint($"二维码{validity}天内有效", 1, 1, false, printTicketProxy.PrinterByte, 0);
                        }
                    }
                }
                // Of BillFootLine rows, all but the last are blank and the last is the divider.
                // For example, 3 gives blank, blank, divider, and 0 prints nothing.
                for (int i = 0; i < printTicketProxy.ReceiptFootModel.BillFootLine; i++)
                {
                    //print的最后一行，需要打印分隔符,c#参考java程序
                    if (i == (printTicketProxy.ReceiptFootModel.BillFootLine - 1))
                        print.PrintDivisionString();
                    else
                        print.ColumnPrint("", 1, 1, false, printTicketProxy.PrinterByte, 1);
                }
                print.Print(" ", 1, 1, false, true);
                print.Print(" ", 1, 1, false, true);
                print.Print(" ", 1, 1, false, true);
                print.Print(" ", 1, 1, false, true);
                print.CutPaper();
                // Closing happens only on the success path, and the catch block decides separately
                // whether to close.
                print.ClosePrinter();
            }
            catch (Exception ex)
            {
                // tryagain counts attempts, starting at 1 by default.
                GLog.Instance.WriteLog($"微餐厅外卖单第{tryagain.ToString()}次打印失败,请检查小票打印设置！\n{ex.Message}", GLogEnum.ERROR);
                try
                {
                    // A document driver holds no port, and closing it would print the part collected before the retry.
                    if (print?.GetPrintList() == null) print?.ClosePrinter();
                }
                catch (Exception closeEx)
                {
                    GLog.Instance.WriteLog($"微餐厅外卖单关闭打印机失败\n{closeEx.Message}", GLogEnum.ERROR);
                }

                // Attempts 1 to 3 each wait 500 ms and call again with the original inputs and
                // title, and the result of the nested call is returned. With the default start,
                // the fourth failure falls through to the error message, so there are at most four
                // attempts.
                if (tryagain <= 3)
                {
                    System.Threading.Thread.Sleep(500);
                    tryagain++;
                    rs = WctTakeAwayBill(_orisaleOrderData, _orisaleItemDatas, oriTitle, tryagain);
                    return rs;
                }
                else
                {
                    // The error text is chosen by matching substrings of the exception message.
                    // Unmatched errors get the message plus the stack trace.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        rs.ErrMessage = $"微餐厅外卖单打印订单[{_orisaleOrderData.OrderNo}]异常：{"请检查打印机是否连接正常或已关机"}\n{ex.Message}";
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        rs.ErrMessage = $"微餐厅外卖单打印订单[{_orisaleOrderData.OrderNo}]异常：{"请检查打印机设置是否正确、是否连接正常或已关机"}\n{ex.Message}";
                    }
                    else
                    {
                        rs.ErrMessage = $"微餐厅外卖单打印订单[{_orisaleOrderData.OrderNo}]异常：{ex.Message}\n{ex.StackTrace}";
                    }

                    return rs;
                }
            }


            // Reached only on success, where rs carries no ErrMessage.
            return rs;
        }

        #endregion
    }
}
