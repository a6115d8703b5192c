/*
 * Builds two kinds of receipt from a sale order and its items. InvoiceReceipt prints straight to
 * the configured receipt printer: order details, the invoice QR code image from _invoiceProxy,
 * then optional tenant lines, a paper cut and a close. MobileShopSaleReceipt renders a checkout
 * bill into an image-type driver and returns the captured print list instead of output on paper.
 * Both read the shared printTicketProxy settings and SysEnvironment login data, and both follow
 * the order open, print lines, feed, cut. The two private helpers check whether a pre-bill QR
 * payment applies and build that payment URL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
using WinPrintModel = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        #region 结账单
        /// <summary>
        /// 极速开票发票单
        /// </summary>
        public SQLResult<string> InvoiceReceipt(SaleOrderData orisaleOrderData, List<SaleItemData> orisaleItemDatas)
        {
            // The result starts with no error and no Data; a successful print returns it that way,
            // so callers tell success only by an empty ErrMessage.
            SQLResult<string> result = new SQLResult<string>();
            List<SaleItemData> saleItemDatas = Serial.Copy(orisaleItemDatas) as List<SaleItemData>;
            // Printing is enabled only when this parameter is exactly "Y"; a missing value
            // defaults to "N" and returns early with a message.
            var IsPaperOpened = SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1);

            if (IsPaperOpened != "Y")
            {
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }
            // The empty check runs on the unfiltered copy, so an order whose items all have zero
            // quantity still gets past this check.
            if (saleItemDatas.Count <= 0)
            {
                result.ErrMessage = string.Format("空订单[{0}]不打印小票", orisaleOrderData.OrderNo);
                return result;
            }
            // Declared outside the try so the catch block can still close a printer that was
            // opened before the failure.
            IPrinterDriver driver = null;
            try
            {
                var saleOrderData = SaleOrderTool.CopySaleOrderData(orisaleOrderData);
                var toPayItems = Serial.Copy(saleItemDatas) as List<SaleItemData>;
                if (saleOrderData.SaleType != Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderType.WithDraw)
                {
                    toPayItems = toPayItems.FindAll(f => f.SaleQuantity > decimal.Zero);
                }
                driver = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte);
                driver.OpenPrinter();
                //找零金额;
                decimal _change = saleOrderData.PayList == null ? decimal.Zero : saleOrderData.PayList.FindAll(s => s.PayAction == Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.PayAction.Give).Sum(p => p.PayAmount);
                // The sign is forced regardless of how it was stored: positive for withdraw
                // orders, negative otherwise. Example: PayAmount 100 with Give entries summing to
                // 20 prints 80 on a normal sale and 120 on a withdraw.
                _change = saleOrderData.SaleType == OrderType.WithDraw ? Math.Abs(_change) : -Math.Abs(_change);
                // With no payments recorded, the printed amount falls back to SaleAmount and
                // change is ignored.
                decimal payAmout = (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0) ? saleOrderData.PayAmount + _change : saleOrderData.SaleAmount;

                driver.ColumnPrint(SysEnvironment.LoginData.OperatorData.BranchName ?? "", 3, 1, true, printTicketProxy.PrinterByte, 0);
                driver.ColumnPrint("电子发票二维码", 3, 1, true, printTicketProxy.PrinterByte, 0);
                driver.ColumnPrint(string.Format("账单号 ：{0}", saleOrderData.OrderNo), 1, 1, true, printTicketProxy.PrinterByte, -1);
                driver.ColumnPrint(string.Format("餐   台：{0}", saleOrderData.CardNo), 1, 1, true, printTicketProxy.PrinterByte, -1);
                driver.ColumnPrint(string.Format("下单时间：{0}", saleOrderData.BillDate), 1, 1, true, printTicketProxy.PrinterByte, -1);
                driver.ColumnPrint(string.Format("开票金额：{0}元", payAmout), 1, 1, true, printTicketProxy.PrinterByte, -1);
                var winPrintType = printTicketProxy.WinPrintType;
                // The invoice settings are passed on to the QR request as returned; their
                // ErrMessage is not checked here.
                SQLResult<InvoiceSetData> invoiceSetData = _invoiceProxy.GetInvoiceSetData();
                SQLResult<Image> QrCodeHelper = _invoiceProxy.GetInvoiceQRcode(saleOrderData, invoiceSetData.Data);
                // A QR error is logged and printed on the receipt itself, but printing carries on,
                // so the receipt still comes out without a code.
                if (!string.IsNullOrEmpty(QrCodeHelper.ErrMessage))
                {
                    GLog.Instance.WriteLog("发票处理错误：" + QrCodeHelper.ErrMessage, GLogEnum.ERROR);
                    driver.ColumnPrint(QrCodeHelper.ErrMessage ?? "", 1, 1, false, printTicketProxy.PrinterByte, -1);
                }

                // The image branch is independent of the error branch, so an image is printed
                // whenever one is returned, even alongside an error message.
                if (QrCodeHelper.Data != null)
                {
                    PrintImageParam printImageParam = new PrintImageParam()
                    {
                        HeightRate = 50,
                        WidthRate = 50
                    };
                    driver.PrintImage(QrCodeHelper.Data, printImageParam);
                    driver.ColumnPrint(string.Format("极速开票({0})", payAmout), 1, 1, false, printTicketProxy.PrinterByte, 0);
                }
                //打印商户信息.
                if (SysEnvironment.TenantData.IsPrintTenantInfo)
                {
                    driver.PrintDivisionString();
                    driver.ColumnPrint("【" + SysEnvironment.LoginData.OperatorData.TenantName + "】", 1, 1, false, printTicketProxy.PrinterByte, 0);
                    driver.ColumnPrint("本店由“星厨收银”提供技术支持", 1, 1, false, printTicketProxy.PrinterByte, 0);
                }
                // Four blank lines feed the paper past the cutter before cutting; ClosePrinter
                // runs only on this success path.
                driver.Print(" ");
                driver.Print(" ");
                driver.Print(" ");
                driver.Print(" ");
                driver.CutPaper();
                driver.ClosePrinter();
            }
            catch (Exception ex)
            {
                // The full exception, including the stack, is logged and also copied into
                // ErrMessage.
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("发票打印失败：" + ex, GLogEnum.ERROR);
                if (driver != null)
                {
                    // Errors from closing are swallowed so the original exception is the one
                    // reported.
                    try { driver.ClosePrinter(); } catch { }
                }
                result.ErrMessage = "发票打印失败：" + ex;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when all three hold: CheckIsZalreNo passes, the title contains "预结账单",
        /// and IsPreBillQRCodePay is "Y"; the first failing check returns false at once.
        /// </summary>
        private bool IsWctQRCodePay(SaleOrderData _saleOrderData, string _title)
        {
            SystemParmProxy systemParmProxy = new SystemParmProxy();
            //从小结账开启结账码扫码
            if (!systemParmProxy.CheckIsZalreNo())
            {
                return false;
            }
            if (!_title.Contains("预结账单"))
            {
                return false;
            }
            // This reads through SystemParmProxy, not the SQLite proxy that the receipt methods
            // use, and anything other than "Y" counts as off.
            string isOpenQRCodePay = SystemParmProxy.GetValue("IsPreBillQRCodePay", "N");
            return isOpenQRCodePay == "Y" ? true : false;
        }

        /// <summary>
        /// 获取扫码点餐生成二维码--结账码的URL
        /// </summary>
        private string GetWct3PreBillQRCodePayURL(SaleOrderData _saleOrderData)
        {
            try
            {
                GLog.Instance.WriteLog("预结打印--获取扫码点餐生成二维码--结账码的URL", GLogEnum.BIZ);

                long _tenantid = _saleOrderData.TenantId;
                long _shopid = _saleOrderData.BranchId;
                string _shopname = SysEnvironment.LoginData.OperatorData.BranchName;
                // Falls back to CardNo when DeskName is null; if DeskData itself is null the
                // exception lands in the catch and the method returns "".
                string _desktype = _saleOrderData.DeskData.DeskName ?? _saleOrderData.CardNo;
                string _product = SysConfig.Wct3QrcodeProductType;// 指定点餐产品类型（固定15）
                string _weburl = SysConfig.URL_CREATEQRCODE;//扫码点餐网址
                // The whole query is URL-encoded as one value, so its inner & and = become part of
                // param rather than separate URL arguments. The same desk value fills tno and
                // tname. cdate is DateTime.Now.ToFileTime() (100-nanosecond ticks since 1601 UTC),
                // so each call yields a different URL.
                string _param = HttpUtility.UrlEncode(string.Format("mno={0}&sno={1}&sname={2}&tno={3}&tname={4}&cdate={5}&ispay=1", _tenantid, _shopid, _shopname, _desktype, _desktype, DateTime.Now.ToFileTime()), Encoding.UTF8);

                // Final form is weburl?product=X&param=encoded, with product taken unencoded from
                // configuration.
                string qrcodeurl = _weburl + "?product=" + _product + "&param=" + _param;

                return qrcodeurl;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("预结打印--获取扫码点餐生成二维码--结账码的URL失败,{0}", ex), GLogEnum.ERROR);
                return "";
            }
        }

        /// <summary>
        /// Mobileshop小票
        /// </summary>
        public SQLResult<List<PrintOutContentLable>> MobileShopSaleReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _rePrint = false, string _title = "结账单")
        {

            // Stack frame 1 is the immediate caller, so the log records which type and method
            // asked for this receipt, with the title first.
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],单号[{3}],品项条数[{4}]"
                                           , new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName
                                           , new StackTrace().GetFrame(1).GetMethod().Name
                                           , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                           , _orisaleOrderData.OrderNo
                                           , _orisaleItemDatas.Count, _title), GLogEnum.PRINT);

            var _printOutContentLable = new SQLResult<List<PrintOutContentLable>>();

            // Checked before any copying; an empty item list returns an error and no Data.
            if (_orisaleItemDatas.Count <= 0)
            {
                _printOutContentLable.ErrMessage = string.Format("空订单[{0}]不打印小票", _orisaleOrderData.OrderNo);
                return _printOutContentLable;
            }

            try
            {

                SaleOrderData _saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                // Filtering and merging below work on this copy, leaving the caller's list
                // untouched by reassignment.
                var toPayItems = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;
                //部分退单小票也需要打沽清的数据
                if (_title != "退项单" && _saleOrderData.SaleType != OrderType.WithDraw)
                {
                    toPayItems = toPayItems.FindAll(f => f.SaleQuantity > decimal.Zero);
                }

                // Merging happens only when IsMergeSameItem is "Y"; if the merge reports an error
                // or returns an empty list, the unmerged items are kept.
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                {
                    var mergeResult = SaleOrderTool.MergeSameSaleItemData(toPayItems, true);
                    if (string.IsNullOrEmpty(mergeResult.ErrMessage))
                    {
                        if (mergeResult.Data != null && mergeResult.Data.Count > 0)
                        {
                            toPayItems = mergeResult.Data;
                        }
                    }
                }

                int _len;
                // Paper width is fixed at 32 here rather than read from settings, and the same
                // value is passed as the driver's width argument and to every ColumnPrint below.
                _len = 32;
                IPrinterDriver driver = null;
                // An IMAGE printer with JpgImage mode renders into a captured list, which
                // GetPrintList returns at the end.
                driver = new PrinterDriver(new ChannelInitParam()
                {
                    PrinterType = PrinterTypeEnum.IMAGE,//类型
                    PaperWidth = _len,//纸张宽度
                    PrinterName = printTicketProxy.PrintName,//打印机名称
                    PrinterNew = true,
                    WinPrintType = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel.JpgImage//图片
                }, _len);

                driver.OpenPrinter();

                // Prints BillHeadLine blank lines as top margin; zero or negative prints none.
                for (int j = 0; j < printTicketProxy.ReceiptHeadModel.BillHeadLine; j++)
                {
                    driver.ColumnPrint("", 1, 1, false, _len, 1);
                }

                // The header picture prints only when its path is set and the file exists; a width
                // or height that fails to parse leaves the PrintImageParam default.
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadPicPath) && File.Exists(printTicketProxy.ReceiptHeadModel.BillHeadPicPath))
                {
                    PrintImageParam printImageParam = new PrintImageParam();
                    int width;
                    if (int.TryParse(printTicketProxy.ReceiptHeadModel.BillHeadPicWidth,out width))
                    {
                        printImageParam.WidthRate = width;
                    }
                    int height;
                    if (int.TryParse(printTicketProxy.ReceiptHeadModel.BillHeadPicHeight,out height))
                    {
                        printImageParam.HeightRate = height;
                    }
                    driver.PrintImage(printTicketProxy.ReceiptHeadModel.BillHeadPicPath, printImageParam);
                }
                //退单
                if (_saleOrderData.SaleType == OrderType.WithDraw)
                {
                    _title = "退项单";
                }

                //打包
                if (_saleOrderData.IsPackage && !_title.Contains("打包"))
                {
                    _title += "(打包)";
                }

                //追加流水号
                if (!string.IsNullOrEmpty(_saleOrderData.FlowNo) && _saleOrderData.FromType != Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderFromType.Wct)
                {
                    _title = string.Format("#{0}{1}", _saleOrderData.FlowNo, _title);
                }

                driver.ColumnPrint(_title, 4, 4, false, _len, 0, true, false, false, ' ');

                //打印自定义标题
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadTitle))
                {

                    // ToFontSize gives a two-element size array; the custom title and both notes
                    // below share the TitleFont size and bold setting.
                    var receiptTitleFontSize = ToFontSize(printTicketProxy.TitleFont);
                    var titleFontBold = PrintTicketProxy.TitleFontBold;
                    driver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadTitle, receiptTitleFontSize[0], receiptTitleFontSize[1], titleFontBold, _len, 0, true, false, true);


                }

                //打印租户名
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadCustomNote))
                {
                    int[] receiptCustomFontSize = ToFontSize(printTicketProxy.TitleFont);
                    bool customFontBold = PrintTicketProxy.TitleFontBold;
                    driver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadCustomNote, receiptCustomFontSize[0], receiptCustomFontSize[1], customFontBold, _len, 0, true, false, true);
                }

                //打印门店名
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx))
                {
                    int[] receiptCustomFontSize = ToFontSize(printTicketProxy.TitleFont);
                    bool customFontBold = PrintTicketProxy.TitleFontBold;
                    driver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx, receiptCustomFontSize[0], receiptCustomFontSize[1], customFontBold, _len, 0, true, false, true);
                }

                int consumpPoint;
                // The rewritten title is passed on, and the consumpPoint returned here is needed
                // later by PrintFooterConten.
                PrintContentHead(driver, _saleOrderData, _rePrint, out consumpPoint, _title);


                driver.PrintDivisionString();

                // These totals start at zero and are accumulated by reference in the item
                // printing, then handed to PrintConteFooter.
                decimal preferAmount = 0;
                decimal giveAmount = 0;
                decimal integerPoint = 0;
                // EnableNew picks between two item layouts; both take the same arguments and fill
                // the same totals.
                if (printTicketProxy.ReceiptDetailModel.EnableNew)
                {
                    PrintContentNew(_saleOrderData, toPayItems, driver, ref preferAmount, ref giveAmount, ref integerPoint, "品项", true);
                }
                else
                {
                    PrintContent(_saleOrderData, toPayItems, driver, ref preferAmount, ref giveAmount, ref integerPoint, "品项", true);
                }


                PrintConteFooter(driver, _saleOrderData, preferAmount, integerPoint, giveAmount, _len, "");


                PrintFooterConten(driver, _saleOrderData, consumpPoint, _len, "");

                // The footer picture follows the same rule as the header: it prints only if the
                // file exists, with sizes applied only when they parse.
                if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootPicPath) && File.Exists(printTicketProxy.ReceiptFootModel.BillFootPicPath))
                {
                    var printImageParam = new PrintImageParam();
                    int width;
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicWidth,out width))
                    {
                        printImageParam.WidthRate = width;   
                    }
                    int height;
                    if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicHeight,out height))
                    {
                        printImageParam.HeightRate = height;
                    }
                    driver.PrintImage(printTicketProxy.ReceiptFootModel.BillFootPicPath, printImageParam);
                }

                // The last of BillFootLine iterations prints a division line instead of a blank.
                // Example: 3 gives two blanks then one divider; 0 prints nothing.
                for (int j = 0; j < printTicketProxy.ReceiptFootModel.BillFootLine; j++)
                {
                    if (j == printTicketProxy.ReceiptFootModel.BillFootLine - 1)
                    {
                        driver.PrintDivisionString();
                    }
                    else
                    {
                        driver.ColumnPrint("", 1, 1, false, _len, 1);
                    }

                }

                driver.Print(" ");
                driver.Print(" ");
                driver.Print(" ");
                driver.Print(" ");
                driver.CutPaper();

                // The rendered lines become the result Data; this method does not call
                // ClosePrinter.
                _printOutContentLable.Data = driver.GetPrintList();
            }
            catch (Exception ex)
            {
                // The log keeps only the message, while ErrMessage adds the order number and stack
                // trace; Data stays unset on failure.
                GLog.Instance.WriteLog(string.Format("结账单打印失败,请检查小票打印设置！\n{0}", ex.Message), GLogEnum.ERROR);
                _printOutContentLable.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
            }
            return _printOutContentLable;
        }

        #endregion
    }
}
