/*
 * Formats takeaway receipts and sends them to a receipt printer through PrinterDriver. Two methods
 * lay out a Meituan order read from a JObject: one prints it at once, and the other lays it out
 * for a TCP printer and returns the driver's print list. A third method prints a SaleOrderData
 * bill, once for each configured copy, with an optional electronic-invoice QR code. Each method
 * first checks the "PrinterOpened" system parameter. Each then follows the same driver order:
 * OpenPrinter, then rows, then CutPaper, then ClosePrinter or GetPrintList. Paper width, printer
 * name, copy count, fonts and footer text all come from the shared printTicketProxy.
 */
using System;
using System.Linq;
using System.Text;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

using Microsoft.Common;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
using WinPrintModel = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 收银系统打印模板
    /// </summary>
    public partial class PrintTemplate
    {
        /// <summary>
        /// When true, PrinteEleBill skips the electronic-invoice QR block, so a preview never asks
        /// the invoice proxy for a code.
        /// </summary>
        private bool m_isPrintPreView = false;
        private bool m_isExport = false;
        private PrintContentData m_printContentData = null;
        private PrintTotalContentData m_printTotalContentData = null;

        /// <summary>
        /// Holds the receipt settings used by every method here: PrinterByte (characters per line),
        /// PrintName, PrinterNoteCount, PrinterNoteSleep, fonts, WinPrintType and the footer model.
        /// </summary>
        private readonly PrintTicketProxy printTicketProxy = new PrintTicketProxy(null);
        private readonly PrintTotalTicketProxy printTotalTicketProxy = new PrintTotalTicketProxy();
        private readonly PrintLabelProxy printLabelProxy = new PrintLabelProxy();
        private readonly Encoding m_encoding = Encoding.GetEncoding("GB2312");


        // 是否打印付款金额
        private string m_candaoReceiptPrintRealPayAmount = 
            EasyConfig.EasyConfigCy.Instance?.Config?
            .environmentConfig?
            .CandaoReceiptPrintRealPayAmount ?? "1";

        private readonly OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("");

        private readonly Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login.OperatorDao m_dao = new LocalDAL.Login.OperatorDao();

        /// <summary>
        /// Supplies the invoice settings and the QR image that PrinteEleBill prints under the
        /// totals.
        /// </summary>
        private InvoiceProxy _invoiceProxy = new InvoiceProxy();

        #region Construct Method

        public PrintTemplate()
        {

        }

        #endregion

        #region public Property Method

        /// <summary>
        /// 销售单打印 对象
        /// </summary>
        public PrintTicketProxy PrintTicketProxy
        {
            // The property returns the same instance created with this object, so callers that
            // change its settings change what every print method here uses.
            get
            {
                return this.printTicketProxy;
            }
        }


        /// <summary>
        /// 合计打印 对象
        /// </summary>
        public PrintTotalTicketProxy PrintTotalTicketProxy
        {
            get
            {
                return this.printTotalTicketProxy;
            }
        }

        /// <summary>
        /// 是否是导出Excel
        /// </summary>
        public bool IsExport
        {
            get
            {
                return this.m_isExport;
            }
            set
            {
                this.m_isExport = value;
            }
        }

        /// <summary>
        /// 是否是预览
        /// </summary>
        public bool IsPrintPreView
        {
            set
            {
                this.m_isPrintPreView = value;
            }
            get
            {
                return this.m_isPrintPreView;
            }
        }

        /// <summary>
        /// 订单详情打印对象
        /// </summary>
        public PrintContentData PrintContentData
        {
            set
            {
                this.m_printContentData = value;
            }
            get
            {
                return this.m_printContentData;
            }
        }


        /// <summary>
        /// 合计打印数据对象
        /// </summary>
        public PrintTotalContentData PrintTotalContentData
        {
            set
            {
                this.m_printTotalContentData = value;
            }
            get
            {
                return this.m_printTotalContentData;
            }
        }

        #endregion

        #region
        //外卖秒答单
        public bool MeiTuanPrinte(JObject _json)
        {
            try
            {
                //是否启用小票打印
                if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N") != "Y")
                {
                    return false;
                }
                
                // A new driver is made for each call, from ReceiptInitParam and the configured
                // line width, and it is closed at the end of the try block.
                PrinterDriver m_printerDriver = new PrinterDriver(this.ReceiptInitParam(), this.printTicketProxy.PrinterByte);
                m_printerDriver.OpenPrinter();
                // The order sequence number and store name are printed at double size, and each
                // fills the whole line width.
                m_printerDriver.ColumnPrint(string.Format("#{0}美团外卖", ((Object)_json["daySeq"]).ToString()), 2, 2, false, this.printTicketProxy.PrinterByte,0,true);
                m_printerDriver.ColumnPrint(string.Format("{0}", ((Object)_json["poiName"]).ToString()), 2, 2, false, this.printTicketProxy.PrinterByte, 0, true);
                m_printerDriver.PrintDivisionString();
                m_printerDriver.PrintLine(string.Format("{0}{1}", "备注:", ((Object)_json["caution"]).ToString()), 2, 2, false);
                m_printerDriver.ColumnPrint(string.Format("单号:{0}", ((Object)_json["orderId"]).ToString()), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                m_printerDriver.ColumnPrint(string.Format("时间:{0}", ((Object)_json["ctime"]).ToString()), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                //客户信息
                if (((Object)_json["recipientPhone"])!=null && !string.IsNullOrEmpty(((Object)_json["recipientPhone"]).ToString()))
                {
                    string phone = ((Object)_json["recipientPhone"]).ToString();
                    // Strips a ",[]" suffix and then a single trailing comma. For example,
                    // "555,666,[]" becomes "555,666", and "555," becomes "555".
                    phone=phone.Replace(",[]", "");
                    if(phone.EndsWith(","))
                    {
                        phone = phone.Substring(0, phone.Length - 1);
                    }
                    string name = ((Object)_json["recipientName"]).ToString()+"("+ phone+ ")";
                    m_printerDriver.ColumnPrint(name, 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                }
                else
                {
                    m_printerDriver.ColumnPrint(((Object)_json["recipientName"]).ToString(), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                    
                }
                m_printerDriver.ColumnPrint(((Object)_json["recipientAddress"]).ToString(), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                m_printerDriver.PrintDivisionString();
                //商品明细
                decimal coin = 0;
                // The item list is built from the "orderDetail" token. It is swapped for the
                // merged list only when the merge reports no error and returns at least one item.
                // Otherwise the unmerged list is printed.
                List<SaleItemData> lstSale = new TakeawayMtProxy().ConvertToSaleItemData(_json["orderDetail"]);
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N") == "Y")
                {
                    SQLResult<List<SaleItemData>> _mergeResult = SaleOrderTool.MergeSameSaleItemData(lstSale, true);
                    if (string.IsNullOrEmpty(_mergeResult.ErrMessage) && _mergeResult.Data != null && _mergeResult.Data.Count > 0)
                    {
                        lstSale = _mergeResult.Data;
                    }
                }

                // Each item row is three cells: the name takes half the line and quantity and
                // total take a quarter each. With PrinterByte 32 that gives 16 + 8 + 8 = 32, and
                // only the last cell passes the trailing true flag.
                foreach (SaleItemData _orderItem in lstSale)
                {
                    m_printerDriver.ColumnPrint(_orderItem.PrintItemName.ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2));
                    m_printerDriver.ColumnPrint(_orderItem.SaleQuantity.ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2) / 2, 1);
                    // The line total is rebuilt by parsing the price and quantity strings. For
                    // example, price 12.5 and quantity 2 print 25.0.
                    decimal total = decimal.Parse(_orderItem.SalePrice.ToString()) * decimal.Parse(_orderItem.SaleQuantity.ToString());
                    m_printerDriver.ColumnPrint(total.ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2) / 2, 1,true);
                    // The box fee is totalled over all items and printed once after the list. For
                    // example, 2 boxes at 1.5 plus 1 box at 1 gives 4.00.
                    coin += _orderItem.BoxPrice * _orderItem.BoxNum;
                }
                m_printerDriver.PrintDivisionString();
                m_printerDriver.ColumnPrint("餐盒费", 1, 1, false, (this.printTicketProxy.PrinterByte / 2));
                m_printerDriver.ColumnPrint( coin.ToString("0.00"), 1, 1, false, (this.printTicketProxy.PrinterByte / 2),1,true);
                m_printerDriver.ColumnPrint("配送费", 1, 1, false, (this.printTicketProxy.PrinterByte / 2));
                m_printerDriver.ColumnPrint(((Object)_json["shippingFee"]).ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2),1,true);
                //备注
                var obj = _json["orderExtras"];
                // Each "orderExtras" entry with a non-empty "remark" prints on its own full-width
                // line. Entries with an empty remark are skipped.
                foreach (var j in obj)
                {
                    if (!string.IsNullOrEmpty(((Object)j["remark"]).ToString()))
                    {
                        m_printerDriver.ColumnPrint(((Object)j["remark"]).ToString(), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                    }
                }

                m_printerDriver.PrintDivisionString();
                //支付类型
                string falgTitle = "";
                // Only a "payType" of exactly "1" prints as cash on delivery. Any other value
                // prints as online payment.
                if (((Object)_json["payType"]).ToString().Equals("1"))
                {
                    falgTitle = "货到付款";
                }
                else
                {
                    falgTitle = "在线支付";
                }
                m_printerDriver.ColumnPrint(string.Format("({0}){1}元", falgTitle, ((Object)_json["total"]).ToString()), 2, 2, false, this.printTicketProxy.PrinterByte,-1,true);
                //送达时间
                string timeTitle= "";
                // Keeps the word 送达 from appearing twice. "12:30" becomes "期望12:30送达", while a
                // value that already contains 送达 gets only the 期望 prefix.
                if (((Object)_json["deliveryTime"]).ToString().Contains("送达"))
                {
                    timeTitle=string.Format("期望{0}", ((Object)_json["deliveryTime"]).ToString());
                }
                else
                {
                    timeTitle = string.Format("期望{0}送达", ((Object)_json["deliveryTime"]).ToString());
                }
                m_printerDriver.ColumnPrint(timeTitle, 2, 2, false, this.printTicketProxy.PrinterByte, 0, true);
                //空行
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                //切纸

                m_printerDriver.CutPaper();

                m_printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {

                throw new Exception("美团小票打印失败,请检查小票打印设置！\n" + ex.Message);

            }
            return true;
        }
        /// <summary>
        /// Lays out the same Meituan slip as MeiTuanPrinte, but returns the driver's print list in
        /// Data and does not close the printer. When receipt printing is off, the result is
        /// returned with Data unset. Missing JSON keys throw and are rewrapped the same way as in
        /// MeiTuanPrinte.
        /// </summary>
        public SQLResult<List<PrintOutContentLable>> MeiTuanMobPrinte(JObject _json)
        {
            SQLResult<List<PrintOutContentLable>> _result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                //是否启用小票打印
                if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N") != "Y")
                {
                    return _result;
                }
                // The driver is set up for a TCP printer with a fixed 32-character paper width and
                // RAW mode, using the configured printer name. The rows below still size their
                // columns from printTicketProxy.PrinterByte.
                int _printerByte = 32;
                
                            
                IPrinterDriver m_printerDriver = null;
                m_printerDriver = new PrinterDriver(new ChannelInitParam()
                {
                    PrinterType = PrinterTypeEnum.TCP,
                    PaperWidth = _printerByte,
                    PrinterName = this.printTicketProxy.PrintName,
                    PrinterNew = true,
                    WinPrintType = WinPrintModel.RAWPrinter
                }, _printerByte);
                m_printerDriver.OpenPrinter();
                m_printerDriver.ColumnPrint(string.Format("#{0}美团外卖", ((Object)_json["daySeq"]).ToString()), 2, 2, false, this.printTicketProxy.PrinterByte, 0, true);
                m_printerDriver.ColumnPrint(string.Format("{0}", ((Object)_json["poiName"]).ToString()), 2, 2, false, this.printTicketProxy.PrinterByte, 0, true);
                m_printerDriver.PrintDivisionString();
                m_printerDriver.PrintLine(string.Format("{0}{1}", "备注:", ((Object)_json["caution"]).ToString()), 2, 2, false);
                m_printerDriver.ColumnPrint(string.Format("单号:{0}", ((Object)_json["orderId"]).ToString()), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                m_printerDriver.ColumnPrint(string.Format("时间:{0}", ((Object)_json["ctime"]).ToString()), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                //客户信息
                if (((Object)_json["recipientPhone"]) != null && !string.IsNullOrEmpty(((Object)_json["recipientPhone"]).ToString()))
                {
                    // Same phone cleanup as the direct slip: ",[]" is removed, then one trailing
                    // comma is dropped.
                    string phone = ((Object)_json["recipientPhone"]).ToString();
                    phone = phone.Replace(",[]", "");
                    if (phone.EndsWith(","))
                    {
                        phone = phone.Substring(0, phone.Length - 1);
                    }
                    string name = ((Object)_json["recipientName"]).ToString() + "(" + phone + ")";
                    m_printerDriver.ColumnPrint(name, 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                }
                else
                {
                    m_printerDriver.ColumnPrint(((Object)_json["recipientName"]).ToString(), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);

                }
                m_printerDriver.ColumnPrint(((Object)_json["recipientAddress"]).ToString(), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                m_printerDriver.PrintDivisionString();
                //商品明细
                decimal coin = 0;
                // Merging of identical items follows the "IsMergeSameItem" parameter. The merged
                // list is used only when it is error-free and not empty.
                List<SaleItemData> lstSale = new TakeawayMtProxy().ConvertToSaleItemData(_json["orderDetail"]);
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N") == "Y")
                {
                    SQLResult<List<SaleItemData>> _mergeResult = SaleOrderTool.MergeSameSaleItemData(lstSale, true);
                    if (string.IsNullOrEmpty(_mergeResult.ErrMessage) && _mergeResult.Data != null && _mergeResult.Data.Count > 0)
                    {
                        lstSale = _mergeResult.Data;
                    }
                }

                foreach (SaleItemData _orderItem in lstSale)
                {
                    m_printerDriver.ColumnPrint(_orderItem.PrintItemName.ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2));
                    m_printerDriver.ColumnPrint(_orderItem.SaleQuantity.ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2) / 2, 1);
                    decimal total = decimal.Parse(_orderItem.SalePrice.ToString()) * decimal.Parse(_orderItem.SaleQuantity.ToString());
                    m_printerDriver.ColumnPrint(total.ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2) / 2, 1, true);
                    // Adds up BoxPrice × BoxNum over every item for the single box-fee line
                    // printed after the list.
                    coin += _orderItem.BoxPrice * _orderItem.BoxNum;
                }
                m_printerDriver.PrintDivisionString();
                m_printerDriver.ColumnPrint("餐盒费", 1, 1, false, (this.printTicketProxy.PrinterByte / 2));
                m_printerDriver.ColumnPrint(coin.ToString("0.00"), 1, 1, false, (this.printTicketProxy.PrinterByte / 2), 1, true);
                m_printerDriver.ColumnPrint("配送费", 1, 1, false, (this.printTicketProxy.PrinterByte / 2));
                m_printerDriver.ColumnPrint(((Object)_json["shippingFee"]).ToString(), 1, 1, false, (this.printTicketProxy.PrinterByte / 2), 1, true);
                //备注
                var obj = _json["orderExtras"];
                foreach (var j in obj)
                {
                    if (!string.IsNullOrEmpty(((Object)j["remark"]).ToString()))
                    {
                        m_printerDriver.ColumnPrint(((Object)j["remark"]).ToString(), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                    }
                }

                m_printerDriver.PrintDivisionString();
                //支付类型
                string falgTitle = "";
                // A "payType" of "1" is labelled cash on delivery. Everything else is labelled
                // online payment.
                if (((Object)_json["payType"]).ToString().Equals("1"))
                {
                    falgTitle = "货到付款";
                }
                else
                {
                    falgTitle = "在线支付";
                }
                m_printerDriver.ColumnPrint(string.Format("({0}){1}元", falgTitle, ((Object)_json["total"]).ToString()), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                //送达时间
                string timeTitle = "";
                // Adds 送达 only when the delivery time text does not already contain it.
                if (((Object)_json["deliveryTime"]).ToString().Contains("送达"))
                {
                    timeTitle = string.Format("期望{0}", ((Object)_json["deliveryTime"]).ToString());
                }
                else
                {
                    timeTitle = string.Format("期望{0}送达", ((Object)_json["deliveryTime"]).ToString());
                }
                m_printerDriver.ColumnPrint(timeTitle, 2, 2, false, this.printTicketProxy.PrinterByte, 0, true);
                //空行
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                //切纸

                m_printerDriver.CutPaper();
                

                // The laid-out lines are handed back to the caller here, not by closing the
                // printer.
                _result.Data = m_printerDriver.GetPrintList();
            }
            catch (Exception ex)
            {

                throw new Exception("美团小票打印失败,请检查小票打印设置！\n" + ex.Message);

            }
            return _result;
        }


        /// <summary>
        /// 打印电子账单
        /// </summary>
        public void PrinteEleBill(SaleOrderData _saleOrderData)
        {
            //是否启用小票打印
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N") != "Y")
            {
                return;
            }

            string strFromTypeText = SaleOrderTool.GetFromTypeText(_saleOrderData.FromType);
         
            
            // GetFrame(1) is the method that called PrinteEleBill, so the log records who asked
            // for the print along with the order number and item count.
            SmartLog.GLog.Instance.WriteLog(
                $"打印{strFromTypeText}单据:" +
                $"from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}." +
                $"{new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();" +
                $"时间[{System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}]," +
                $"单号[{_saleOrderData.OrderNo}],品项条数[{_saleOrderData.ItemList.Count}]");

            for (int i = 0; i < this.printTicketProxy.PrinterNoteCount; i++)
            {

                // Each copy gets a fresh driver, so one copy's open, cut and close sequence is
                // fully finished before the next copy starts.
                PrinterDriver m_printerDriver = new PrinterDriver(this.ReceiptInitParam(), this.printTicketProxy.PrinterByte);
                m_printerDriver.OpenPrinter();
                //外卖标题具体决定

                //如果是自取
                OrderDeliverType myDeliverType = _saleOrderData.OrderDeliverType;
                string titleContent = "";
                // Cysatec2Send orders drop FlowNo from the delivery title. Pickup orders get the
                // title replaced below.
                if (_saleOrderData.FromType != OrderFromType.Cysatec2Send)
                {
                    titleContent = string.Format("#{0}{1}外卖", _saleOrderData.FlowNo, strFromTypeText);
                }
                else
                {
                    titleContent = string.Format("#{0}外卖", strFromTypeText);
                }

                // Self-pickup replaces the title. The number shown is CardNo, except for the
                // listed FromType codes, which use FlowNo.
                if (myDeliverType == OrderDeliverType.SelfTake)
                {
                    string fmNo = _saleOrderData.CardNo;
                    if ((int)_saleOrderData.FromType == 13 || (int)_saleOrderData.FromType == 10 || (int)_saleOrderData.FromType == 11|| (int)_saleOrderData.FromType == 9|| (int)_saleOrderData.FromType == 15 || (int)_saleOrderData.FromType == 12)
                    {
                        fmNo = _saleOrderData.FlowNo;
                    }
                    titleContent = string.Format("#{0}{1}自取单", fmNo, strFromTypeText);
                }

                m_printerDriver.ColumnPrint(titleContent, 2, 2, false, this.printTicketProxy.PrinterByte,0,true);
                m_printerDriver.PrintLine(string.Format("{0}{1}", "备注:", _saleOrderData.Memo), 2, 2, false);
                m_printerDriver.ColumnPrint(string.Format("单号:{0}", _saleOrderData.OrderNo), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                m_printerDriver.ColumnPrint(string.Format("时间:{0}", _saleOrderData.BillDate), 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                // CustomerName is trimmed. The cleaned, trimmed phone is added in parentheses only
                // when Telephone is not empty.
                string cusInfo = _saleOrderData.CustomerInfo.CustomerName.Trim();
                if (!string.IsNullOrEmpty(_saleOrderData.CustomerInfo.Telephone))
                {
                    string phone = _saleOrderData.CustomerInfo.Telephone;
                    phone = phone.Replace(",[]", "");
                    if (phone.EndsWith(","))
                    {
                        phone = phone.Substring(0, phone.Length - 1);
                    }
                    cusInfo += "("+phone.Trim()+")";
                }
                m_printerDriver.ColumnPrint(cusInfo, 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                if (myDeliverType == OrderDeliverType.SelfTake)
                {
                    // For self-pickup, an ArriveNote that starts with "1900" prints as "现在下单". Any
                    // other value prints as given, and no address line follows.
                    m_printerDriver.ColumnPrint(string.Format("自取时间:{0}", ((_saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900")) ? "现在下单" : _saleOrderData.CustomerInfo.ArriveNote)), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                }
                else
                {
                    // For delivery, the expected-time line is printed only when ArriveNote is not
                    // empty. A value starting with "1900" prints as "尽快送达". The address line
                    // follows either way.
                    if (!string.IsNullOrEmpty(_saleOrderData.CustomerInfo?.ArriveNote ?? ""))
                    {
                        m_printerDriver.ColumnPrint(string.Format("期望时间:{0}", ((_saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900")) ? "尽快送达" : _saleOrderData.CustomerInfo.ArriveNote)), 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                    }
                    m_printerDriver.ColumnPrint(_saleOrderData.CustomerInfo.ArriveAddress, 2, 2, false, this.printTicketProxy.PrinterByte, -1, true);
                }
                m_printerDriver.PrintDivisionString();
                // The first two entries of the font-size array go to the two size arguments that
                // fixed rows pass as 1, 1. Item rows therefore follow the configured content font
                // and bold setting.
                int[] m_ContentFontSize = this.ToFontSize(this.printTicketProxy.ContentFont);
                bool ddy = this.PrintTicketProxy.ContentFontBold;
                string itemDes = string.Empty;

                //合并
                List<SaleItemData> lstSale = _saleOrderData.ItemList;
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N") == "Y")
                {
                    SQLResult<List<SaleItemData>> _mergeResult = SaleOrderTool.MergeSameSaleItemData(lstSale, true);
                    if (string.IsNullOrEmpty(_mergeResult.ErrMessage) && _mergeResult.Data != null && _mergeResult.Data.Count > 0)
                    {
                        lstSale = _mergeResult.Data;
                    }
                }   

                // Items for which IsPrintReceipt returns false are left off the receipt entirely,
                // along with their set-menu children.
                foreach (SaleItemData _orderItem in lstSale)
                {
                    if (this.IsPrintReceipt(_orderItem))
                    {
                        decimal printQty = _orderItem.SaleQuantity;
                        // A zero SaleAmount on the whole order marks every line "(免)". That check
                        // comes first, so a free order never shows "(已退)".
                        if (_saleOrderData.SaleAmount == 0)
                            itemDes = "(免)" + _orderItem.PrintItemName;
                        else if (_orderItem.SaleQuantity == 0 && _orderItem.ReturnSaleQty > 0)
                        {
                            itemDes = "(已退)" + _orderItem.ItemName;
                            // A fully returned line prints its returned quantity; the item itself
                            // is not changed.
                            printQty = _orderItem.ReturnSaleQty;
                        }
                        else
                            itemDes = _orderItem.PrintItemName;

                        // Newlines in the name are removed so each item stays on one row of cells.
                        itemDes = itemDes.Replace("\n", "");
                        //品名
                        m_printerDriver.ColumnPrint(itemDes, m_ContentFontSize[0], m_ContentFontSize[1], ddy, this.printTicketProxy.PrinterByte / 2, -1);
                        //份数
                        m_printerDriver.ColumnPrint(printQty.ToString("0.###"), m_ContentFontSize[0], m_ContentFontSize[1], ddy, this.printTicketProxy.PrinterByte / 6, 0);
                        //金额
                        // 现在还有类似换菜的订单存在，这样的订单多个菜品进入同一订单，而金额保存在换菜品项上面，取以下金额作为显示
                        decimal chargeAmount = _orderItem.SaleRealAmount + _orderItem.AttachAmount + _orderItem.ChildAttachAmount + _orderItem.ChildddPriceAmount;
                        m_printerDriver.ColumnPrint(chargeAmount.ToString("#0.###"),
                                                        m_ContentFontSize[0],
                                                        m_ContentFontSize[1],
                                                        ddy,
                                                        this.printTicketProxy.PrinterByte / 3, 1, true);

                        // Set-menu children print at normal size with an amount of "0". Their
                        // surcharges are already included in the parent's printed amount.
                        foreach (SaleItemData item in _orderItem.ChildItems)
                        {
                            m_printerDriver.ColumnPrint("  [套]" + item.PrintItemName, 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1);
                            m_printerDriver.ColumnPrint(item.SaleQuantity.ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 6, 0);
                            //金额            
                            m_printerDriver.ColumnPrint("0", 1, 1, false, this.printTicketProxy.PrinterByte / 3, 1, true);
                        }

                    }
                }
                m_printerDriver.PrintDivisionString();

                //支付类型
                string falgTitle = "";
                // Only OrderPayState.UnPay is labelled cash on delivery. Every other pay state is
                // labelled online payment.
                if (_saleOrderData.PayState == OrderPayState.UnPay)
                {
                    falgTitle = "货到付款";
                }
                else
                {
                    falgTitle = "在线支付";
                }

                // 如果有付款金额，则优先打印付款金额
                bool needPrintSaleAmount = true;
                // The paid amount replaces SaleAmount only when the config value is "1", PayList
                // is present and the RealPayAmount values sum to more than zero. For example,
                // payments of 10 and 5.5 print "15.50元".
                if (m_candaoReceiptPrintRealPayAmount == "1" && _saleOrderData.PayList != null)
                {
                    var payAmount = _saleOrderData.PayList.Select(f => f.RealPayAmount).Sum();
                    if ( payAmount > 0)
                    {
                        m_printerDriver.ColumnPrint(
                            $"({falgTitle}){payAmount.ToString("0.00##")}元", 2, 2, false, 
                            this.printTicketProxy.PrinterByte, -1, true);

                        needPrintSaleAmount = false;
                    }
                }


                // Reached when the paid-amount line was not printed. "0.00##" keeps at least two
                // decimals and up to four, so 12.5 prints as 12.50 and 12.3456 stays as it is.
                if (needPrintSaleAmount)
                {
                    m_printerDriver.ColumnPrint(string.Format("({0}){1}元", falgTitle,
                        _saleOrderData.SaleAmount.ToString("0.00##")), 2, 2, false,
                        this.printTicketProxy.PrinterByte, -1, true);
                }


                // Each of the two custom footer notes is printed only when it is not empty.
                if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                {
                    m_printerDriver.ColumnPrint(this.printTicketProxy.ReceiptFootModel.BillFootCustomNote, 1, 1, false, this.printTicketProxy.PrinterByte, 0, true);
                }

                if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
                {
                    m_printerDriver.ColumnPrint(this.printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, 1, 1, false, this.printTicketProxy.PrinterByte, 0, true);
                }

                //电子发票二维码
                WinPrintModel printModel = (WinPrintModel)this.printTicketProxy.WinPrintType;
                // The invoice block runs only for real printing in RAW printer mode. Preview and
                // other Windows print modes skip it.
                if (!m_isPrintPreView && (printModel == WinPrintModel.RAWPrinter))
                {
                    SQLResult<InvoiceSetData> _sqlSetDatas = _invoiceProxy.GetInvoiceSetData();
                    SQLResult<Image> _sqlQRImage = _invoiceProxy.GetInvoiceQRcode(_saleOrderData, _sqlSetDatas.Data);
                    // When the invoice proxy reports an error, the scan header and the error text
                    // are printed and the error is logged.
                    if (!string.IsNullOrEmpty(_sqlQRImage.ErrMessage))
                    {
                        m_printerDriver.ColumnPrint("电子发票请扫描二维码", 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                        SmartLog.GLog.Instance.WriteLog("发票处理错误：" + _sqlQRImage.ErrMessage, GLogEnum.Error);
                        m_printerDriver.ColumnPrint(_sqlQRImage.ErrMessage ?? "", 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                    }

                    // The image check does not depend on the error check, so an image returned
                    // alongside an error message is still printed.
                    if (_sqlQRImage.Data != null)
                    {
                        m_printerDriver.ColumnPrint("电子发票请扫描二维码", 1, 1, false, this.printTicketProxy.PrinterByte, -1, true);
                        PrintImageParam param = new PrintImageParam()
                        {
                             HeightRate=50,WidthRate=50
                        };
                        m_printerDriver.PrintImage(_sqlQRImage.Data, param);
                        if (_sqlSetDatas.Data?.InvoiceType == 1)
                        {

                            // A Validity of 0 is shown as 30 days. For InvoiceType 1, the WeChat
                            // invoicing hint is added under the code.
                            int validDay = _sqlSetDatas.Data.Validity == 0 ? 30 : _sqlSetDatas.Data.Validity;
                            m_printerDriver.ColumnPrint($"微信扫码开票", 1, 1, false, this.printTicketProxy.PrinterByte, 0, true);
                            m_printerDriver.ColumnPrint($"二维码{validDay}天内有效", 1, 1, false, this.printTicketProxy.PrinterByte, 0, true);
                        }
                    }
                }

                //空行
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                m_printerDriver.Print(" ", 1, 1, false, true);
                //切纸

                m_printerDriver.CutPaper();

                m_printerDriver.ClosePrinter();


                // Waits between copies, never after the last one. With 3 copies and
                // PrinterNoteSleep 2, the method sleeps twice, for 4 seconds in total.
                if ((i != this.printTicketProxy.PrinterNoteCount - 1) && (this.printTicketProxy.PrinterNoteSleep > 0))
                {
                    System.Threading.Thread.Sleep(this.printTicketProxy.PrinterNoteSleep * 1000);
                }
            }
        }

        #endregion    
    }
}
