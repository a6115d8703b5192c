/*
 * Builds the printer channel setup for the business-summary printer from its saved settings and
 * maps parity names for that setup. It also collects text lines with their fonts, renders Code 128
 * barcodes to PNG files, works out the member points for a receipt and prints UnionPay slips with
 * retries. The UnionPay path drives a PrinterDriver through open, line-by-line printing, cut and
 * close. Barcode, points and UnionPay failures are logged through GLog and returned as empty,
 * partial or error results rather than thrown.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Evmetor.Client.WinApps.POS.Common;
using System.IO;
using Evmetor.Client.WinApps.POS.Common.BarcodeLib;
using BarcodeLib;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System.Threading;

using Evmetor.Client.WinApps.POS.SmartLog;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;

using System.Data.SqlClient;

using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo;
using Evmetor.Client.WinApps.POS.ProcessSocket;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// 营业汇总打印出数据封装
        /// </summary>
        /// <returns></returns>
        private ChannelInitParam TotalReceiptInitParam()
        {
            // Returns null for an unknown printer type, otherwise a parameter object filled only
            // with the fields that printer type uses.
            ChannelInitParam _initParam = new ChannelInitParam();
            // The channel type comes from ToPrinterType, while the switch below picks fields by
            // the saved type; paper width is set the same way for every type.
            _initParam.PrinterType = ToPrinterType(printTotalTicketProxy.PrinterType);
            _initParam.PaperWidth = printTotalTicketProxy.PrinterByte;
            switch (printTotalTicketProxy.PrinterType)
            {
                case PrinterType.TCP:
                    _initParam.Ip = printTotalTicketProxy.PrinterTcpIP;
                    // int.Parse throws on an empty or non-numeric port, and this method does not
                    // catch it, so a bad saved setting surfaces to the caller.
                    _initParam.Port = int.Parse(printTotalTicketProxy.PrinterTcpPort);
                    break;
                case PrinterType.COM:
                    // Takes the characters from index 3 of the port name as the port number,
                    // so a name like "COM3" gives 3 and "COM12" gives 12, and
                    // a name shorter than four characters throws.
                    _initParam.PortNum = int.Parse(printTotalTicketProxy.PrinterSerialPort.Substring(3));
                    // Baud rate, byte size and stop bits are parsed the same way, so any malformed
                    // serial setting throws here; the last two are trimmed first.
                    _initParam.BaudRate = int.Parse(printTotalTicketProxy.BaudRate);
                    _initParam.Parity = GetParityValue(printTotalTicketProxy.Parity);
                    _initParam.ByteSize = byte.Parse(printTotalTicketProxy.ByteSize.Trim());
                    _initParam.StopBits = byte.Parse(printTotalTicketProxy.StopBits.Trim());
                    break;
                case PrinterType.LPT:
                    _initParam.LptName = printTotalTicketProxy.PrinterLptPort;
                    break;
                case PrinterType.YTJ:
                    _initParam.PrinterName = printTotalTicketProxy.PrintName;
                    break;
                case PrinterType.WIN:
                    _initParam.PrinterName = printTotalTicketProxy.PrintName;
                    // For Windows printing, the new-print flag comes from the receipt detail
                    // model, and the saved print mode is cast straight into the driver's enum.
                    _initParam.PrinterNew = printTotalTicketProxy.ReceiptDetailModel.EnableNew;
                    _initParam.WinPrintType = (Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel)printTotalTicketProxy.WinPrintType;
                    break;
                // Bluetooth needs no address fields, so only the type and paper width are set.
                case PrinterType.BLUETOOTH:
                    break;
                default:
                    // An unrecognised type yields null instead of a partly filled object, so
                    // callers must check the result before building a driver.
                    _initParam = null;
                    break;
            }

            return _initParam;
        }
        /// <summary>
        /// 校验方式换算
        /// </summary>
        /// <param name="ParityName"></param>
        /// <returns></returns>
        public char GetParityValue(string ParityName)
        {
            // Any name not listed, null included, falls through to 'N'; for example "Mark" gives
            // 'M' and "None" gives 'N'.
            char Parity_value = 'N';
            switch (ParityName)
            {
                case "奇校验": Parity_value = 'O'; break;
                case "偶校验": Parity_value = 'E'; break;
                case "Mark": Parity_value = 'M'; break;
                case "Space": Parity_value = 'S'; break;
                default: Parity_value = 'N'; break;
            }
            return Parity_value;
        }

        /// <summary>
        /// 打印写入一行数据
        /// </summary>
        /// <param name="_listPrint"></param>
        /// <param name="text"></param>
        /// <param name="_fontsize"></param>
        /// <param name="isBold"></param>
        /// <param name="align"></param>
        /// <param name="lineWidth"></param>
        public void WriteLine(List<PrintOutContentLable> _listPrint, string text, float _fontsize = 9, bool isBold = false, string align = "left", int lineWidth = 0)
        {
            // Null or empty text becomes one space, so every call still adds exactly one label and
            // a blank line keeps its place.
            if (string.IsNullOrEmpty(text))
            {

                text = " ";
            }
            var lenth = GetTextLength(text);
            int realWidth = text.Length / 1;
            PrintOutContentLable _lablePrint = new PrintOutContentLable();
            _lablePrint.Text = text;
            FontStyle style = FontStyle.Regular;
            if (isBold)
                style = FontStyle.Bold;
            // A new Font is built for each line with the given point size and bold or regular
            // style, and the label holds it.
            Font contentFont = new Font("宋体",
                                        _fontsize,
                                        style,
                                        GraphicsUnit.Point,
                                        ((byte)(134)));
            _lablePrint.ContentFont = contentFont;
            // Labels are appended at the end, so the list keeps the order of the calls.
            _listPrint.Add(_lablePrint);
        }

        private int GetTextLength(string _str)
        {
            // Counts encoded bytes rather than characters, so the result depends on the encoding
            // Encoding.Default gives at run time.
            return Encoding.Default.GetBytes(_str).Length;
        }

        /// <summary>
        /// 条码生成
        /// </summary>
        /// <param name="_data">生成条码的内容</param>
        /// <returns></returns>
        internal static string GetBarcodeImg(string _data)
        {
            try
            {
                // Images go to a Barcode folder beside the executable, created on first use.
                string _path = Application.StartupPath + @"\Barcode";
                // A fresh GUID name per call keeps repeated barcodes for the same data from
                // overwriting each other.
                string _fileName = string.Format("{0}.{1}", Guid.NewGuid().ToString(), SaveTypes.PNG.ToString().ToLower());

                if (!Directory.Exists(_path))
                {
                    Directory.CreateDirectory(_path);
                }

                string _filePath = Path.Combine(_path, _fileName);
                int width = 500;//按实际效果调整
                int height = 120;
                Barcode b = new global::BarcodeLib.Barcode();

                // The data is trimmed before encoding; a null argument throws here and ends in the
                // catch below.
                Image barImage = b.Encode(global::BarcodeLib.TYPE.CODE128, _data.Trim(), Color.Black, Color.White, width, height);

                barImage.Save(_filePath, System.Drawing.Imaging.ImageFormat.Png);

                return _filePath;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("条码生成失败{0}", ex.Message), GLogEnum.Error);
                // On any failure the caller gets an empty string instead of a file path and must
                // check for it.
                return string.Empty;
            }
        }

        /// <summary>
        /// 计算会员积分
        /// </summary>
        /// <param name="_saleOrderData">销售单数据</param>
        /// <param name="_rePrint">是否重打</param>
        /// <returns></returns>
        private int ComputeMemberPoint(SaleOrderData _saleOrderData, bool _rePrint)
        {
            int _point = 0;
            try
            {
                // On a first print the points are computed and stored against the order; a reprint
                // reads the stored value, so it shows the same figure without computing again.
                if (!_rePrint)
                {
                    MemberProxy memberProxy = new MemberProxy();
                    Microsoft.Common.SQLResult<int> computeResult = memberProxy.ComputeMemberPoint(_saleOrderData);
                    // Points are taken only when ErrMessage is empty; otherwise the result stays 0
                    // and nothing is stored.
                    if (string.IsNullOrEmpty(computeResult.ErrMessage))
                    {
                        _point = computeResult.Data;
                        OfflineOrderProxy offlineOrderProxy = new OfflineOrderProxy();
                        // Saving the score under the order number is what lets a later reprint
                        // find it.
                        offlineOrderProxy.UpdateComputeScore(_saleOrderData.OrderNo, _point);
                    }
                }
                else
                {
                    OfflineOrderProxy offlineOrderProxy = new OfflineOrderProxy();
                    Microsoft.Common.SQLResult<int> selectResult = offlineOrderProxy.SelectComputeScore(_saleOrderData.OrderNo);
                    // A failed lookup on reprint leaves the result at 0.
                    if (string.IsNullOrEmpty(selectResult.ErrMessage))
                    {
                        _point = selectResult.Data;
                    }
                }
                return _point;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("会员积分计算失败{0}", ex.Message), GLogEnum.Error);
                // Any failure, including one while storing the score, yields the points computed so
                // far rather than stopping the receipt.
                return _point;
            }
        }

        public Microsoft.Common.SQLResult<string> UnionPaySaleReceipt(string orderNo, List<string> contentList, int tryagain = 1)
        {

            GLog.Instance.WriteLog("开始打印银联小票,订单号:" + orderNo, GLogEnum.Trace);

            Microsoft.Common.SQLResult<string> result = new Microsoft.Common.SQLResult<string>();

            // Printing is refused unless the PrinterOpened parameter is "Y" (it reads as "N" when
            // missing) or preview mode is on.
            string _printOpenState = SQLiteSystemParmProxy.GetValue("PrinterOpened", "N");

            if (_printOpenState != "Y" && !m_isPrintPreView)
            {
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }

            IPrinterDriver printerDriver = null;
            try
            {
                // The driver uses the receipt printer's setup and width, not the summary
                // printer's, and building it inside the try means a bad setup is retried like a
                // print failure.
                printerDriver = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte);

                printerDriver.OpenPrinter();

                for (int i = 0; i < contentList.Count; i++)
                {
                    // Each prepared string is sent as its own line, in list order.
                    printerDriver.ColumnPrint(contentList[i], 0, 0, false, printTicketProxy.PrinterByte, -1, true);
                }

                // A trailing empty line is printed with different arguments before the paper is
                // cut.
                printerDriver.ColumnPrint("", 1, 1, false, printTicketProxy.PrinterByte, 1, true);

                printerDriver.CutPaper();

                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("银联小票第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);

                // A document driver holds no port, and closing it would print the part collected before the retry.
                if (printerDriver != null && printerDriver.GetPrintList() == null)
                {
                    try
                    {
                        printerDriver.ClosePrinter();
                    }
                    catch (Exception closeEx)
                    {
                        GLog.Instance.WriteLog(closeEx.Message, GLogEnum.Error);
                    }
                }

                // tryagain starts at 1, so a failure at 1 retries as 2 and a failure at 2 retries
                // as 3; a failure at 3 ends with an error, giving three attempts in all, each 500
                // ms after the last.
                if (tryagain <= 2)
                {
                    Thread.Sleep(500);
                    tryagain += 1;
                    // The nested call's result, success or final error, replaces this attempt's
                    // result.
                    result = UnionPaySaleReceipt(orderNo, contentList, tryagain);
                }
                else
                {
                    // Only the last attempt's error is returned, with its message and stack trace.
                    result.ErrMessage = string.Format("银联小票打印订单[{0}]异常：{1}\n{2}", orderNo, ex.Message, ex.StackTrace);

                    return result;
                }
            }

            return result;
        }

    }
}
