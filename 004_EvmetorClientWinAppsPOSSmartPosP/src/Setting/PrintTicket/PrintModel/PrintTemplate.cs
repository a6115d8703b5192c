using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Diagnostics;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WineStorage;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintLabel;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// Each print method creates, opens and closes its own PrinterDriver. The only state kept
    /// between calls is the two settings proxies, the GB2312 encoding and the real-pay flag, and
    /// all four are set when the instance is created.
    /// </summary>
    public class PrintTemplate
    {
        /// <summary>
        /// 打印设置 代理
        /// </summary>
        private readonly PrintTicketProxy printTicketProxy = new PrintTicketProxy(null);

        /// <summary>
        /// Label settings read by ValidateLabelPrint, PrintLabelContent and PrintLabel: printer
        /// name, margins, character and page sizes, the ordered field list, custom text and the
        /// allowed order sources.
        /// </summary>
        private readonly PrintLabelProxy printLabelProxy = new PrintLabelProxy();

        /// <summary>
        /// Used only in PrintFooterContenItem. There, the GB2312 byte count minus the character
        /// count of a text gives the number of extra bytes taken by two-byte characters. For
        /// example, 现金 is 2 characters but 4 bytes, a difference of 2.
        /// </summary>
        private readonly Encoding m_encoding = Encoding.GetEncoding("GB2312");//编码(以GB2312编码为主)

        /// <summary>
        /// Read once per instance. The null-conditional chain falls back to "1" when the
        /// configuration or any step of the path is missing. PrinteEleBill prints the summed real
        /// payment only while this equals "1".
        /// </summary>
        private string m_candaoReceiptPrintRealPayAmount = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.CandaoReceiptPrintRealPayAmount ?? "1";

        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintTemplate()
        {
        }

        /// <summary>
        /// 美团小票打印
        /// </summary>
        /// <param name="_json"></param>
        public bool MeiTuanPrinte(Newtonsoft.Json.Linq.JObject _json)
        {
            // Any exception below, including a null token from a missing JSON key, is replaced by
            // a new Exception whose message is a fixed hint followed by the original message. So a
            // print failure never comes back as false: false means only that printing is switched
            // off.
            try
            {
                //美团小票打印
                if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
                {
                    // The switch defaults to "N" when the parameter is absent. An unconfigured
                    // terminal therefore returns false without touching the printer.
                    return false;
                }

                // The driver is set up per call from the current receipt channel settings.
                // PrinterByte gives the line width, and every column width below is a fraction of
                // it.
                PrinterDriver printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                // The printer is opened before the first row and closed after the paper cut at the
                // end. An exception in between jumps to the catch without reaching ClosePrinter.
                printerDriver.OpenPrinter();
                //拼接打印小票
                printerDriver.ColumnPrint(string.Format("#{0}美团外卖", _json["daySeq"]), 2, 2, false, this.printTicketProxy.PrinterByte, 0);
                // The store name prints across the full line width with the 2,2 size pair, the
                // same pair ToFontSize returns for "大".
                printerDriver.ColumnPrint(string.Format("{0}", _json["poiName"]), 2, 2, false, this.printTicketProxy.PrinterByte, 0);
                //打印分割线
                printerDriver.PrintDivisionString();
                // BlockPrint takes no width argument, unlike ColumnPrint. It receives the remark
                // text with a fixed label prefix, so an empty remark still prints the label.
                printerDriver.BlockPrint(string.Format("{0}{1}", "备注:", _json["caution"]), 2, 2, false);

                // Order number and creation time print as the text of their JSON values, at the
                // normal 1,1 size and full width.
                printerDriver.ColumnPrint(string.Format("单号:{0}", _json["orderId"]), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint(string.Format("时间:{0}", _json["ctime"]), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                // A missing recipientName key yields a null token, and ToString on it throws,
                // which ends in the catch below.
                string recipientName = _json["recipientName"].ToString();
                if (_json["recipientPhone"] != null && !string.IsNullOrEmpty(_json["recipientPhone"].ToString()))
                {
                    string strReceive = _json["recipientPhone"].ToString();
                    // The phone text is tidied by removing every ",[]" and then one trailing
                    // comma. For example, "12345,[]" becomes "12345" and "12345,67890," becomes
                    // "12345,67890". The result is bracketed after the name.
                    strReceive = strReceive.Replace(",[]", "");
                    if (strReceive.EndsWith(","))
                    {
                        strReceive = strReceive.Substring(0, strReceive.Length - 1);
                    }
                    recipientName = recipientName + "(" + strReceive + ")";
                }
                printerDriver.ColumnPrint(recipientName, 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                // The address gets its own full-width row at the 2,2 size, directly under the name
                // and phone row.
                printerDriver.ColumnPrint(_json["recipientAddress"].ToString(), 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.PrintDivisionString();

                // Running total of packaging fees. It is filled while the item rows print and
                // shown after the item list.
                decimal BoxPriceTotal = 0;
                // The orderDetail array is converted to SaleItemData, so the same merge step and
                // item fields used for local orders apply to this JSON order.
                List<Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder.SaleItemData> itemDataList = new TakeawayMtProxy().ConvertToSaleItemData(_json["orderDetail"]);
                //如果启用合并相同菜品时同菜品、同价格的合并数据,默认不进行过滤
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                {
                    SQLResult<List<SaleItemData>> resultMerge = SaleOrderTool.MergeSameSaleItemData(itemDataList);
                    // The merged list replaces the original only when the merge reports no error
                    // and returns at least one row. Otherwise the unmerged items print.
                    if (string.IsNullOrEmpty(resultMerge.ErrMessage) && resultMerge.Data != null && resultMerge.Data.Count > 0)
                    {
                        itemDataList = resultMerge.Data;
                    }
                }
                // Each row puts name, quantity and amount side by side in widths PrinterByte/2,
                // /2/2 and /2/2. With PrinterByte 48 that is 24, 12 and 12 bytes, which together
                // fill one line.
                foreach (SaleItemData itemData in itemDataList)
                {
                    printerDriver.ColumnPrint(itemData.PrintItemName.ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                    printerDriver.ColumnPrint(itemData.SaleQuantity.ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 2 / 2, 1, false);
                    // The line amount is unit price times quantity, computed by parsing each
                    // value's text. For example, SalePrice 12.5 and quantity 2 give 25.0.
                    decimal price = decimal.Parse(itemData.SalePrice.ToString()) * decimal.Parse(itemData.SaleQuantity.ToString());
                    printerDriver.ColumnPrint(price.ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 2 / 2, 1);
                    // Box fees add up per line as BoxPrice × BoxNum; for example, 1 × 2 adds 2 to
                    // the total.
                    BoxPriceTotal += itemData.BoxPrice * itemData.BoxNum;
                }
                printerDriver.PrintDivisionString();
                printerDriver.ColumnPrint("餐盒费", 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                // The box fee total is formatted with two decimals, so 2 prints as 2.00. The
                // shipping fee below prints its JSON text exactly as given.
                printerDriver.ColumnPrint(BoxPriceTotal.ToString("0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
                printerDriver.ColumnPrint("配送费", 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                printerDriver.ColumnPrint(_json["shippingFee"].ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);

                // Each extra with a non-empty remark gets its own full-width line; extras with
                // empty remarks add nothing.
                foreach (Newtonsoft.Json.Linq.JToken data in _json["orderExtras"])
                {
                    if (!string.IsNullOrEmpty(data["remark"].ToString()))
                    {
                        printerDriver.ColumnPrint(data["remark"].ToString(), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                }

                printerDriver.PrintDivisionString();
                string payType = "";
                // Only the text "1" selects cash on delivery; any other payType value prints as
                // online payment.
                if (_json["payType"].ToString().Equals("1")) //货到付款
                {
                    payType = "货到付款";
                }
                else
                {
                    payType = "在线支付";
                }

                // The payment method and the JSON total share one line at the 2,2 size, for
                // example "(在线支付)25元".
                printerDriver.ColumnPrint(string.Format("({0}){1}元", payType, _json["total"]), 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                string str = "";
                // When the delivery time text already contains 送达, only the 期望 prefix is added, so
                // the word is not printed twice.
                if (_json["deliveryTime"].ToString().Contains("送达"))
                {
                    str = string.Format("期望{0}", _json["deliveryTime"]);
                }
                else
                {
                    str = string.Format("期望{0}送达", _json["deliveryTime"]);
                }
                printerDriver.ColumnPrint(str, 2, 2, false, this.printTicketProxy.PrinterByte, 0);

                // Four single-space lines feed paper after the last row and before CutPaper. The
                // same feed, cut and close sequence ends most tickets in this class.
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);

                // 切纸
                printerDriver.CutPaper();
                printerDriver.ClosePrinter();


            }
            catch (Exception ex)
            {
                throw new Exception("美团小票打印失败,请检查小票打印设置！\n" + ex.Message);
            }
            // Reached only after every row, the cut and the close have completed.
            return true;
        }

        /// <summary>
        /// 打印外送单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        public void PrinteEleBill(SaleOrderData _saleOrderData)
        {
            // Returns nothing, so a disabled printer and a finished print look the same to the
            // caller. Print errors are not caught in this method and reach the caller.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                return;
            }
            //日志记录
            string title = SaleOrderTool.GetFromTypeText(_saleOrderData.FromType);
            // StackTrace frame 1 is the method that called this one. The log therefore records the
            // caller's type and method name, along with the order number, item count and source
            // text.
            GLog.Instance.WriteLog(string.Format("打印{5}单据:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                _saleOrderData.OrderNo, _saleOrderData.ItemList.Count, title), GLogEnum.Normal);

            // One full ticket is printed per configured copy; a PrinterNoteCount of 0 or less
            // prints nothing.
            for (int i = 0; i < this.printTicketProxy.PrinterNoteCount; i++)
            {
                // A new driver is created, opened and closed for each copy, so every copy is a
                // separate print job on the channel.
                PrinterDriver printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                printerDriver.OpenPrinter();
                //外卖单号取FlowNo
                OrderDeliverType _orderDeliverType = _saleOrderData.OrderDeliverType;

                string deliveryName = "";
                // Delivery tickets are headed with FlowNo. Self-take orders replace that heading
                // with one built from CardNo and a different suffix.
                deliveryName = string.Format("#{0}{1}外卖", _saleOrderData.FlowNo, title);
                if (_orderDeliverType == OrderDeliverType.SelfTake)
                {
                    deliveryName = string.Format("#{0}{1}自取单", _saleOrderData.CardNo, title);
                }
                printerDriver.ColumnPrint(deliveryName, 2, 2, false, this.printTicketProxy.PrinterByte, 0);

                // The order memo prints at the 2,2 size under the heading even when it is empty;
                // in that case only the label shows.
                printerDriver.BlockPrint(string.Format("{0}{1}", "备注:", _saleOrderData.Memo), 2, 2, false);

                printerDriver.ColumnPrint(string.Format("单号:{0}", _saleOrderData.OrderNo), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint(string.Format("时间:{0}", _saleOrderData.BillDate), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                // The customer name is trimmed before the phone is attached in brackets.
                string customerName = _saleOrderData.CustomerInfo.CustomerName.Trim();
                if (!string.IsNullOrEmpty(_saleOrderData.CustomerInfo.Telephone))
                {
                    // Same clean-up as in MeiTuanPrinte: drop every ",[]", then drop one trailing
                    // comma. The result is trimmed and bracketed after the name.
                    string strReceive = _saleOrderData.CustomerInfo.Telephone;
                    strReceive = strReceive.Replace(",[]", "");
                    if (strReceive.EndsWith(","))
                    {
                        strReceive = strReceive.Substring(0, strReceive.Length - 1);
                    }
                    customerName = customerName + "(" + strReceive.Trim() + ")";
                }
                printerDriver.ColumnPrint(customerName, 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                // Self-take orders show a pickup time instead of an address. Delivery orders show
                // the expected time, when set, followed by the address.
                if (_orderDeliverType == OrderDeliverType.SelfTake)
                {
                    // An ArriveNote starting with "1900" prints as 现在下单 instead of the stored
                    // value.
                    printerDriver.ColumnPrint(string.Format("自取时间:{0}", _saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "现在下单" : _saleOrderData.CustomerInfo.ArriveNote), 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                }
                else
                {
                    // An empty or null ArriveNote skips the expected-time row; the address row
                    // below still prints.
                    if (!string.IsNullOrEmpty(_saleOrderData.CustomerInfo?.ArriveNote ?? ""))
                    {
                        printerDriver.ColumnPrint(string.Format("期望时间:{0}", _saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "现在下单" : _saleOrderData.CustomerInfo.ArriveNote), 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                    }

                    printerDriver.ColumnPrint(_saleOrderData.CustomerInfo.ArriveAddress, 2, 2, false, this.printTicketProxy.PrinterByte, -1);

                }
                printerDriver.PrintDivisionString();

                // Item rows use the configured content font. ToFontSize maps its name to a size
                // pair, and unknown names give 1,1.
                int[] _contentFont = this.ToFontSize(this.printTicketProxy.ContentFont);
                string itemName = string.Empty;

                //如果启用合并相同菜品时同菜品、同价格、同规格、同属性的合并数据,默认不进行过滤
                List<SaleItemData> _saleItemList = _saleOrderData.ItemList;
                // Merging is switched on by a system parameter. The merged result is used only
                // when it has no error and at least one row.
                if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                {
                    SQLResult<List<SaleItemData>> resultMerge = SaleOrderTool.MergeSameSaleItemData(_saleItemList);
                    if (string.IsNullOrEmpty(resultMerge.ErrMessage) && resultMerge.Data != null && resultMerge.Data.Count > 0)
                    {
                        _saleItemList = resultMerge.Data;
                    }
                }

                foreach (SaleItemData itemData in _saleItemList)
                {
                    // Null entries and items whose memo carries the no-receipt marker are left off
                    // this ticket.
                    if (this.IsPrintReceipt(itemData))
                    {
                        decimal printQty = itemData.SaleQuantity;
                        // When the whole order's SaleAmount is exactly 0, every printed item is
                        // tagged (免), and the return check below is not reached.
                        if (_saleOrderData.SaleAmount == 0.00M)
                        {
                            itemName = "(免)" + itemData.PrintItemName;
                        }
                        else if (itemData.SaleQuantity == 0 && itemData.ReturnSaleQty > 0)
                        {
                            itemName = "(已退)" + itemData.ItemName;
                            // A fully returned line prints its returned quantity; the item itself
                            // is not changed.
                            printQty = itemData.ReturnSaleQty;
                        }
                        else
                        {
                            itemName = itemData.PrintItemName;
                        }
                        // Embedded newlines are stripped so the name stays on its own row.
                        itemName = itemName.Replace("\n", "");//不能含有換行
                        // Columns are PrinterByte/2, /6 and /3 wide. With 48 that is 24, 8 and 16
                        // bytes, which add up to the full line.
                        printerDriver.ColumnPrint(itemName, _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 2, -1, false);
                        // Quantity prints with up to three decimals and no trailing zeros; for
                        // example, 1.500 prints as 1.5 and 2 stays 2.
                        printerDriver.ColumnPrint(printQty.ToString("0.###"), _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 6, 0, false);
                        // The amount adds the item's real sale amount, its attachment amount, and
                        // its children's attachment and price-difference amounts. For example, 20
                        // + 3 + 0 + 0 prints 23.
                        decimal _saleAmounts = itemData.SaleRealAmount + itemData.AttachAmount + itemData.ChildAttachAmount + itemData.ChildddPriceAmount;
                        printerDriver.ColumnPrint(_saleAmounts.ToString("#0.###"), _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 3, 1);
                        // Set-meal children are listed under the parent with amount 0, because the
                        // parent's amount above already includes ChildAttachAmount and
                        // ChildddPriceAmount.
                        foreach (SaleItemData childItem in itemData.ChildItems)
                        {
                            printerDriver.ColumnPrint("  [套]" + childItem.PrintItemName, 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                            printerDriver.ColumnPrint(childItem.SaleQuantity.ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 6, 0, false);
                            printerDriver.ColumnPrint("0", 1, 1, false, this.printTicketProxy.PrinterByte / 3, 1);
                        }
                    }
                }

                printerDriver.PrintDivisionString();
                string payType = "";
                // Only OrderPayState.CashOnDelivery prints as 货到付款; every other pay state prints
                // as online payment.
                if (_saleOrderData.PayState == OrderPayState.CashOnDelivery) //货到付款
                {
                    payType = "货到付款";
                }
                else
                {
                    payType = "在线支付";
                }

                bool _printZf = true;
                // With the real-pay flag at "1" and a payment list present, the printed total is
                // the sum of RealPayAmount. For example, payments of 30 and 0 print 30.00. A sum
                // of 0 or less falls back to SaleAmount below.
                if ((m_candaoReceiptPrintRealPayAmount == "1") && _saleOrderData.PayList != null)
                {
                    decimal _realPayAmount = _saleOrderData.PayList.Select(f => f.RealPayAmount).Sum();
                    //如果存在实际付款，按实际付款金额打印小票
                    if (_realPayAmount > 0.00M)
                    {

                        // The "0.00##" format keeps at least two and at most four decimals, so 30
                        // prints as 30.00 and 30.125 prints as 30.125.
                        printerDriver.ColumnPrint(string.Format("({0}){1}元", payType, _realPayAmount.ToString("0.00##")), 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                        _printZf = false;
                    }
                }
                if (_printZf)
                {
                    printerDriver.ColumnPrint(string.Format("({0}){1}元", payType, _saleOrderData.SaleAmount.ToString("0.00##")), 2, 2, false, this.printTicketProxy.PrinterByte, -1);

                }
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);

                // 切纸
                printerDriver.CutPaper();
                printerDriver.ClosePrinter();

                // The pause of PrinterNoteSleep seconds runs only between copies, never after the
                // last one. For example, 2 copies with 3 seconds give print, wait 3 s, print.
                if (i != this.printTicketProxy.PrinterNoteCount - 1)
                {
                    if (this.printTicketProxy.PrinterNoteSleep > 0)
                    {
                        Thread.Sleep(this.printTicketProxy.PrinterNoteSleep * 1000);    //打印间隔
                    }
                }
            }
        }

        /// <summary>
        /// 为微餐厅新增的打印函数
        /// </summary>
        /// <param name="_orisaleOrderData"></param>
        /// <param name="_orisaleItemDatas"></param>
        /// <param name="_title"></param>
        public SQLResult<string> WctTakeAwayBill(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, string _title = "外送单", int tryagain = 1)
        {
            // Errors come back as ErrMessage text. An empty ErrMessage means printing finished,
            // either on the first attempt or in a retry.
            SQLResult<string> _result = new SQLResult<string>();
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("小票打印设置未开启");
                return _result;
            }

            //日志记录
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                _orisaleOrderData.OrderNo, _orisaleItemDatas.Count, _title), GLogEnum.Normal);
            // The order source text is printed later as the line under the heading.
            string title = SaleOrderTool.GetFromTypeText(_orisaleOrderData.FromType);

            // A failure in any copy lands in the catch, and the retry restarts from the first
            // copy.
            try
            {
                // The order and item list are deep-copied, so the footer's SaleAmount
                // recalculation and any item changes made while printing stay off the caller's
                // objects. The item copy is made once and reused for every copy.
                SaleOrderData _saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                object _object = Serial.Copy(_orisaleItemDatas);
                for (int i = 0; i < this.printTicketProxy.PrinterNoteCount; i++)
                {
                    // Each copy starts from the same copied list, so changes made while printing
                    // one copy are seen by the next.
                    List<SaleItemData> _saleItemList = _object as List<SaleItemData>;
                    //如果启用合并相同菜品时同菜品、同价格的合并数据,默认不进行过滤
                    if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                    {
                        SQLResult<List<SaleItemData>> resultMerge = SaleOrderTool.MergeSameSaleItemData(_saleItemList);
                        if (string.IsNullOrEmpty(resultMerge.ErrMessage) && resultMerge.Data != null && resultMerge.Data.Count > 0)
                        {
                            _saleItemList = resultMerge.Data;
                        }
                    }

                    PrinterDriver printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                    printerDriver.OpenPrinter();

                    // BillHeadLine empty rows are fed before anything else, as blank space at the
                    // top of the ticket.
                    for (int j = 0; j < this.printTicketProxy.ReceiptHeadModel.BillHeadLine; j++)
                    {
                        printerDriver.ColumnPrint("", 1, 1, false, this.printTicketProxy.PrinterByte, 1);
                    }

                    // The heading always uses the 2,2 size of "大", whatever TitleFont says.
                    // TitleFont applies to the source line below.
                    int[] _titleFont = ToFontSize("大");

                    if (_saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                    {
                        // Self-take orders print 自取单 as the heading. Because _title is a
                        // parameter, the changed value is also what a retry passes on.
                        _title = "自取单";
                    }
                    printerDriver.ColumnPrint(_title, _titleFont[0], _titleFont[1], true, this.printTicketProxy.PrinterByte, 0);

                    int[] tfonts = ToFontSize(this.printTicketProxy.TitleFont);
                    printerDriver.ColumnPrint(title, tfonts[0], tfonts[1], false, this.printTicketProxy.PrinterByte, 0, true, false, true);


                    if (_saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                    {
                        // Only self-take orders show the pickup number, at the 2,2 size.
                        printerDriver.ColumnPrint(string.Format("取餐号:{0}", _saleOrderData.CardNo), 2, 2, false, this.printTicketProxy.PrinterByte, -1);
                    }
                    printerDriver.ColumnPrint(string.Format("单号:{0}", _saleOrderData.OrderNo), 1, 1, false, this.printTicketProxy.PrinterByte, -1);//单号
                    // Receiver and phone are each given a third of the line width; for example, 16
                    // bytes each at PrinterByte 48.
                    printerDriver.ColumnPrint(string.Format("收货人:{0}", _saleOrderData.CustomerInfo.CustomerName), 1, 1, false, this.printTicketProxy.PrinterByte / 3, -1);
                    printerDriver.ColumnPrint(string.Format("电话:{0}", _saleOrderData.CustomerInfo.Telephone), 1, 1, false, this.printTicketProxy.PrinterByte / 3, -1);
                    if (_saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                    {
                        // As in PrinteEleBill, a pickup time starting with "1900" prints as 现在下单.
                        printerDriver.ColumnPrint(string.Format("自取时间:{0}", _saleOrderData.CustomerInfo.ArriveNote.StartsWith("1900") ? "现在下单" : _saleOrderData.CustomerInfo.ArriveNote), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                    else
                    {
                        printerDriver.ColumnPrint(string.Format("送货地址:{0}", _saleOrderData.CustomerInfo.ArriveAddress), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                        printerDriver.ColumnPrint(string.Format("送餐人:{0}", _saleOrderData.CustomerInfo.SendName), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                    // The memo prints at normal size with its label, even when the memo is empty.
                    printerDriver.BlockPrint(string.Format("{0}{1}", "备注:", _saleOrderData.Memo), 1, 1, false);
                    printerDriver.PrintDivisionString();
                    decimal _sumQty = 0M;
                    decimal _sumPrice = 0M;
                    decimal _sumAmount = 0M;
                    // EnableNew chooses the newer detail layout. Both layouts fill _sumQty,
                    // _sumPrice and _sumAmount for the footer.
                    if (this.printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        this.PrintContentNew(_saleOrderData, _saleItemList, printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount);
                    }
                    else
                    {
                        this.PrintContent(_saleOrderData, _saleItemList, printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount);
                    }
                    // The -1 passed as CurrentSroce tells PrintFooterConten not to print the
                    // points line on takeaway tickets.
                    this.PrintConteFooter(printerDriver, _saleOrderData, _sumQty, _sumAmount, _sumPrice);
                    printerDriver.PrintDivisionString();
                    this.PrintFooterConten(printerDriver, _saleOrderData, -1);

                    // Two optional footer notes and a footer image follow. Empty notes are
                    // skipped, and the image prints only when its path is set and the file exists.
                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                    {
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptFootModel.BillFootCustomNote, 1, 1, false, this.printTicketProxy.PrinterByte, 0);
                    }

                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
                    {
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, 1, 1, false, this.printTicketProxy.PrinterByte, 0);
                    }

                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootPicPath) && System.IO.File.Exists(this.printTicketProxy.ReceiptFootModel.BillFootPicPath))
                    {
                        printerDriver.PrintImage(this.printTicketProxy.ReceiptFootModel.BillFootPicPath);
                    }
                    // BillFootLine blank rows are fed after the footer content and before the
                    // final four-line feed.
                    for (int j = 0; j < this.printTicketProxy.ReceiptFootModel.BillFootLine; j++)
                    {
                        printerDriver.ColumnPrint("", 1, 1, false, this.printTicketProxy.PrinterByte, 1);
                    }
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);

                    // 切纸
                    printerDriver.CutPaper();
                    printerDriver.ClosePrinter();

                    // The inter-copy pause works as in PrinteEleBill: PrinterNoteSleep seconds,
                    // skipped after the last copy and when the value is 0 or less.
                    if (i != this.printTicketProxy.PrinterNoteCount - 1)
                    {
                        if (this.printTicketProxy.PrinterNoteSleep > 0)
                        {
                            Thread.Sleep(this.printTicketProxy.PrinterNoteSleep * 1000);    //打印间隔
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // tryagain counts attempts starting at 1. It appears in the log, so each failed
                // attempt leaves its own entry.
                GLog.Instance.WriteLog(string.Format("微餐厅外卖单第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // Attempts 1 to 3 each wait 500 ms and call again with tryagain + 1; the fourth
                // failure builds the error message. At most four attempts run, and each one
                // restarts all copies.
                if (tryagain <= 3)
                {
                    Thread.Sleep(500);
                    tryagain = tryagain + 1;
                    _result = WctTakeAwayBill(_orisaleOrderData, _orisaleItemDatas, _title, tryagain);
                }
                else
                {
                    // The printer error is classified by message substring. A port timeout and a
                    // connection failure get a hint plus the message; anything else gets the
                    // message plus the stack trace.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        _result.ErrMessage = string.Format("微餐厅外卖单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        _result.ErrMessage = string.Format("微餐厅外卖单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else
                    {
                        _result.ErrMessage = string.Format("微餐厅外卖单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }
                    return _result;
                }

            }
            return _result;
        }

        /// <summary>
        /// 打印结账单(小票单)
        /// </summary>
        /// <param name="_orisaleOrderData"></param>
        /// <param name="_orisaleItemDatas"></param>
        /// <param name="_title"></param>
        public SQLResult<string> SaleReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, string _title = "结账单", int tryagain = 1)
        {
            //日志记录
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                _orisaleOrderData.OrderNo, _orisaleItemDatas.Count, _title), GLogEnum.Normal);
            // Only ErrMessage is used. It stays empty on success and on a successful forward to
            // the master POS.
            SQLResult<string> _result = new SQLResult<string>();

            // A non-master POS configured for master printing forwards the receipt and returns
            // without checking its own printer switch.
            if (new SQLiteSyncSaleProxy().IsMasterPos == false)
            {
                if (EasyConfig.EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    // Missing or empty items end the forward with an error message before any copy
                    // is made.
                    if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
                    {
                        _result.ErrMessage = string.Format("空订单[{0}]不打印小票", _orisaleOrderData.OrderNo);
                        return _result;
                    }
                    // The order and each passed item are deep-copied, and ItemList is rebuilt from
                    // the passed items. The request therefore carries exactly the items given to
                    // this method, not the order's own list.
                    SaleOrderData _masterSaleOrderData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    _masterSaleOrderData.ItemList = new List<SaleItemData>();
                    foreach (SaleItemData _masterSaleItemData in _orisaleItemDatas)
                    {
                        SaleItemData itemData = Serial.Copy(_masterSaleItemData) as SaleItemData;
                        _masterSaleOrderData.ItemList.Add(itemData);
                    }
                    Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService.WebServiceClientProxy webServiceClientProxy = new Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService.WebServiceClientProxy();
                    // Only the first argument differs between the forwarding calls in this class:
                    // 4 here, 2 in TotalReceipt and 8 in PrintLabel. This one also passes the
                    // title.
                    SQLResult<Newtonsoft.Json.Linq.JObject> _webResult = webServiceClientProxy.WebServicePrint(4, _masterSaleOrderData, _title, false, false);
                    // A web error is logged and returned. On success nothing is printed locally.
                    if (!string.IsNullOrEmpty(_webResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印小票失败:{0}", _webResult.ErrMessage), GLogEnum.Normal);
                        _result.ErrMessage = _webResult.ErrMessage;
                        return _result;
                    }
                    return _result;
                }
            }

            // The local path needs the PrinterOpened switch set to "Y"; a missing parameter counts
            // as "N".
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("小票打印设置未开启");
                return _result;
            }
            // An empty item list is refused with an error message before any printing.
            if (_orisaleItemDatas.Count <= 0)
            {
                _result.ErrMessage = string.Format("空订单[{0}]不打印小票", _orisaleOrderData.OrderNo);
                return _result;
            }
            try
            {
                SaleOrderData _saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                // The item list is deep-copied once, and every pass of the copy loop below works
                // on that same copy.
                object _object = Serial.Copy(_orisaleItemDatas);
                //1、开始对菜品进行过滤，单独打印
                for (int i = 0; i < this.printTicketProxy.PrinterNoteCount; i++)
                {
                    //如果不打印退菜
                    List<SaleItemData> _saleItemList = _object as List<SaleItemData>;
                    //去除退菜的数据
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintReturn == false)
                    {
                        // When returned items are not to be shown, lines with SaleQuantity 0 are
                        // removed. The walk goes from the end, so removing index j does not shift
                        // the indexes still to be visited.
                        for (int j = _saleItemList.Count() - 1; j >= 0; j--)
                        {
                            if (_saleItemList[j].SaleQuantity == 0)
                            {
                                _saleItemList.RemoveAt(j);
                            }
                        }
                    }
                    //如果启用合并相同菜品时同菜品、同价格的合并数据,默认不进行过滤
                    if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                    {
                        SQLResult<List<SaleItemData>> resultMerge = SaleOrderTool.MergeSameSaleItemData(_saleItemList);
                        if (string.IsNullOrEmpty(resultMerge.ErrMessage) && resultMerge.Data != null && resultMerge.Data.Count > 0)
                        {
                            _saleItemList = resultMerge.Data;
                        }
                    }

                    PrinterDriver printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                    printerDriver.OpenPrinter();
                    // BillHeadLine blank rows come first, then the optional head image.
                    for (int j = 0; j < this.printTicketProxy.ReceiptHeadModel.BillHeadLine; j++)
                    {
                        printerDriver.ColumnPrint("", 1, 1, false, this.printTicketProxy.PrinterByte, 1);
                    }
                    //#region 标题
                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptHeadModel.BillHeadPicPath) && System.IO.File.Exists(this.printTicketProxy.ReceiptHeadModel.BillHeadPicPath))
                    {
                        // The head image prints only when its path is set and the file exists.
                        printerDriver.PrintImage(this.printTicketProxy.ReceiptHeadModel.BillHeadPicPath);
                    }
                    //拒单添加退单标识
                    if (_saleOrderData.SaleType == OrderType.ReturnFood)
                    {
                        // Return-food orders are titled 退菜单, whatever title was passed in.
                        _title = "退菜单";
                    }
                    if (_saleOrderData.IsPackage)
                    {
                        // Packaged orders get (打包) appended to the title variable.
                        _title += "(打包)";
                    }
                    printerDriver.ColumnPrint(_title, 2, 2, true, this.printTicketProxy.PrinterByte, 0);

                    //店头
                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptHeadModel.BillHeadTitle))
                    {
                        // The store heading and both custom head notes use TitleFont; each one is
                        // skipped when empty.
                        int[] _titlefont = ToFontSize(this.printTicketProxy.TitleFont);
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptHeadModel.BillHeadTitle, _titlefont[0], _titlefont[1], false, this.printTicketProxy.PrinterByte, 0, true, false, true);
                    }

                    //顶部说明
                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptHeadModel.BillHeadCustomNote))
                    {
                        int[] _titlefont = ToFontSize(this.printTicketProxy.TitleFont);
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptHeadModel.BillHeadCustomNote, _titlefont[0], _titlefont[1], false, this.printTicketProxy.PrinterByte, 0, true, false, true);
                    }
                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx))
                    {
                        int[] _titlefont = ToFontSize(this.printTicketProxy.TitleFont);
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx, _titlefont[0], _titlefont[1], false, this.printTicketProxy.PrinterByte, 0, true, false, true);
                    }
                    // PrintContentHead reports the points earned by this sale through
                    // CurrentSroce, and PrintFooterConten prints that value when the points line
                    // is enabled.
                    int CurrentSroce = 0;
                    this.PrintContentHead(printerDriver, _saleOrderData, out CurrentSroce);
                    printerDriver.PrintDivisionString();
                    decimal _sumQty = 0M;
                    decimal _sumPrice = 0M;
                    decimal _sumAmount = 0M;
                    // EnableNew switches both the detail rows and the footer's total row to the
                    // newer layout.
                    if (this.printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        this.PrintContentNew(_saleOrderData, _saleItemList, printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount);
                    }
                    else
                    {
                        this.PrintContent(_saleOrderData, _saleItemList, printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount);
                    }
                    // Besides printing totals, PrintConteFooter recalculates SaleAmount on the
                    // copied order from its ItemList.
                    this.PrintConteFooter(printerDriver, _saleOrderData, _sumQty, _sumAmount, _sumPrice);
                    printerDriver.PrintDivisionString();
                    this.PrintFooterConten(printerDriver, _saleOrderData, CurrentSroce);
                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootCustomNote))
                    {
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptFootModel.BillFootCustomNote, 1, 1, false, this.printTicketProxy.PrinterByte, 0);
                    }

                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
                    {
                        printerDriver.ColumnPrint(this.printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, 1, 1, false, this.printTicketProxy.PrinterByte, 0);
                    }

                    if (!string.IsNullOrEmpty(this.printTicketProxy.ReceiptFootModel.BillFootPicPath) && System.IO.File.Exists(this.printTicketProxy.ReceiptFootModel.BillFootPicPath))
                    {
                        printerDriver.PrintImage(this.printTicketProxy.ReceiptFootModel.BillFootPicPath);
                    }
                    for (int j = 0; j < this.printTicketProxy.ReceiptFootModel.BillFootLine; j++)
                    {
                        printerDriver.ColumnPrint("", 1, 1, false, this.printTicketProxy.PrinterByte, 1);
                    }
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    // 切纸
                    printerDriver.CutPaper();
                    printerDriver.ClosePrinter();

                    // The inter-copy pause works as in the other copy loops: only between copies,
                    // and only when PrinterNoteSleep is above 0.
                    if (i != this.printTicketProxy.PrinterNoteCount - 1)
                    {
                        if (this.printTicketProxy.PrinterNoteSleep > 0)
                        {
                            Thread.Sleep(this.printTicketProxy.PrinterNoteSleep * 1000);    //打印间隔
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("结账单第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // Three retries at most, each after 500 ms, and each reprinting every copy; the
                // fourth failure returns the classified error text.
                if (tryagain <= 3)
                {
                    Thread.Sleep(500);
                    tryagain = tryagain + 1;
                    _result = this.SaleReceipt(_orisaleOrderData, _orisaleItemDatas, _title, tryagain);
                }
                else
                {
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        _result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        _result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else
                    {
                        _result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }
                    return _result;
                }

            }
            return _result;
        }

        /// <summary>
        /// 获得 头
        /// </summary>
        /// <param name="_printerDriver"></param>
        /// <param name="_saleOrderData"></param>
        private void PrintContentHead(PrinterDriver _printerDriver, SaleOrderData _saleOrderData, out int CurrentSroce)
        {
            // Stays 0 unless the member points calculation below runs; its final value is returned
            // as CurrentSroce.
            int MaxinumUsableScore = 0;
            // The card line uses CardNoFont. Its first value also divides the line width for
            // wrapping below.
            int[] _CardNofont = ToFontSize(this.printTicketProxy.CardNoFont);
            //流水号
            string deskname = string.Empty;
            if (_saleOrderData.DeskList != null)
            {
                // Desks other than the one named by CardNo are joined with commas and bracketed.
                // For example, CardNo A1 with desks A1, A2 and A3 gives "(A2,A3)".
                foreach (DeskData _deskdata in _saleOrderData.DeskList.FindAll(f => f.DeskName != _saleOrderData.CardNo))
                {
                    deskname += _deskdata.DeskName + ",";
                }
                if (!string.IsNullOrEmpty(deskname))
                {
                    // Substring drops the trailing comma left by the loop before the brackets are
                    // added. An empty result adds nothing.
                    deskname = deskname.Substring(0, deskname.Length - 1);
                    deskname = "(" + deskname + ")";
                }
            }
            string _head = "桌牌号:";
            // Fried-food orders show a flow-number label. Any other source shows a table label
            // when it is dine-in or carries a desk id, desk list or desk data, and a plate label
            // otherwise.
            switch (_saleOrderData.FromType)
            {
                case OrderFromType.FriedFood://现点现做
                    _head = "流水号:";
                    break;
                default:
                    {
                        if (_saleOrderData.FromType == OrderFromType.HallFood || _saleOrderData.DeskId > 0 || (_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0 || (_saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId > 0)))
                            _head = "桌号:";
                        else
                            _head = "牌号:";
                        break;
                    }
            }
            // For example, "桌号:" + "A1" + "(A2,A3)" gives "桌号:A1(A2,A3)".
            string _saleOrderText = _head + _saleOrderData.CardNo + deskname;
            int _PrinterByte = 0;
            if (_saleOrderText != null && _saleOrderText.Length > 0)
            {
                // The wrap width is PrinterByte divided by the font's first value; for example, 48
                // / 2 = 24 bytes per line with the 2,2 font. The text is never empty here, because
                // _head is always set.
                _PrinterByte = this.printTicketProxy.PrinterByte / _CardNofont[0];
            }
            // BlockByte splits the text into lines of that width, and each line prints on its own
            // row in the card font.
            List<string> _line = _printerDriver.BlockByte(_saleOrderText, _PrinterByte);
            for (int i = 0; i < _line.Count; i++)
            {
                _printerDriver.ColumnPrint(_line[i], _CardNofont[0], _CardNofont[1], false, this.printTicketProxy.PrinterByte, -1);
            }
            // The cashier line shows the operator's name followed by the user code in brackets.
            _printerDriver.ColumnPrint("收银员:" + _saleOrderData.OperatorData.UserName + "(" + _saleOrderData.OperatorData.UserCode + ")", 1, 1, false, this.printTicketProxy.PrinterByte, -1);

            // The order number line appears only with IsBillPrintOrderNo on.
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo)
            {
                _printerDriver.ColumnPrint("单号:" + _saleOrderData.OrderNo, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
            }

            // The diner count appears only when the base settings ask for it.
            if (this.printTicketProxy.ReceiptBaseMoreModel.IsPrintConsumerCount)
            {
                _printerDriver.ColumnPrint("人数:" + _saleOrderData.ConsumerCount, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
            }
            _printerDriver.ColumnPrint("时间:" + _saleOrderData.BillDate, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
            //会员储值积分
            string _member = "";
            // Sale orders print member balances as stored on the order. Other order types work
            // them out from MemberInfo and this order's payments.
            if (_saleOrderData.SaleType == OrderType.Sale)
            {
                if (_saleOrderData.MemberId != 0 && _saleOrderData.MemberInfo != null)
                {

                    // The whole MemberInfo object is written to the log as JSON before its lines
                    // are printed.
                    GLog.Instance.WriteLog(Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrderData.MemberInfo), GLogEnum.Normal);
                    if (!string.IsNullOrEmpty(_saleOrderData.MemberInfo.MemberCode))
                    {
                        if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode)
                        {
                            // With IsBillPrintMemberCode on, the full code prints; otherwise
                            // HideStr masks its middle.
                            _member = "会员:" + _saleOrderData.MemberInfo.MemberCode + "  " + _saleOrderData.MemberInfo.MemberName;
                        }
                        else
                        {
                            _member = "会员:" + HideStr(_saleOrderData.MemberInfo.MemberCode) + "  " + _saleOrderData.MemberInfo.MemberName;
                        }
                        _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                    // A negative RemainAmount or RemainScore hides its line; a value of 0 still
                    // prints.
                    if (_saleOrderData.RemainAmount >= 0)
                    {
                        _member = "储值余额：" + System.Math.Round(_saleOrderData.RemainAmount, 2).ToString("0.##");
                        _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                    if (_saleOrderData.RemainScore >= 0)
                    {
                        _member = "可用积分：" + _saleOrderData.RemainScore;
                        _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                }
            }
            else
            {
                // This branch needs MemberInfo with a non-zero MemberId; the order's own MemberId
                // is not checked here.
                if (_saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId != 0)
                {

                    GLog.Instance.WriteLog(Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrderData.MemberInfo), GLogEnum.Normal);
                    if (!string.IsNullOrEmpty(_saleOrderData.MemberInfo.MemberCode))
                    {
                        if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode)
                        {
                            _member = "会员:" + _saleOrderData.MemberInfo.MemberCode + "  " + _saleOrderData.MemberInfo.MemberName;
                        }
                        else
                        {
                            _member = "会员:" + HideStr(_saleOrderData.MemberInfo.MemberCode) + "  " + _saleOrderData.MemberInfo.MemberName;
                        }
                        _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    }
                    if (_saleOrderData.MemberInfo.MemberTypeData != null)
                    {
                        // Stored-value balance is MemberInfo.RemainAmount minus this order's
                        // payments with mode code SAV; for example, 200 − 50 = 150. With no such
                        // payment, the stored balance prints as it is.
                        if (_saleOrderData.MemberInfo.MemberTypeData.IsSaving == "1")
                        {
                            decimal _remainAmount = _saleOrderData.MemberInfo.RemainAmount;
                            decimal _currentSaleAmount = _saleOrderData.PayList.Where(f => f.PayMode.PayModeCode == "SAV").Sum(f => f.PayAmount);
                            if (_currentSaleAmount > 0)
                            {
                                _remainAmount = _remainAmount - _currentSaleAmount;
                            }
                            _member = "储值余额：" + System.Math.Round(Convert.ToDecimal(_remainAmount), 2).ToString("0.##");
                            _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                        }
                        // Credit balance works the same way with mode code GZK: BookUpAmount minus
                        // this order's GZK payments.
                        if (_saleOrderData.MemberInfo.MemberTypeData.IsBookOpen == 1)
                        {
                            decimal _bookingAmount = _saleOrderData.MemberInfo.BookUpAmount;
                            decimal _currentSaleAmount = _saleOrderData.PayList.Where(f => f.PayMode.PayModeCode == "GZK").Sum(f => f.PayAmount);
                            if (_currentSaleAmount > 0)
                            {
                                _bookingAmount = _bookingAmount - _currentSaleAmount;
                            }
                            _member = "挂账余额：" + System.Math.Round(Convert.ToDecimal(_bookingAmount), 2).ToString("0.##");
                            _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                        }
                        // The points spent on this order print only when they are non-zero.
                        if (_saleOrderData.MemberInfo.MemberTypeData != null && _saleOrderData.MemberInfo.CurrentConsumeInfoData != null && _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                        {
                            //计算本次消费积分
                            _member = "本次消费积分:" + _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore;
                            _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                        }
                        // The remaining-points line below prints only when the member holds more
                        // than 0 points.
                        if (_saleOrderData.MemberInfo.MemberTypeData != null && _saleOrderData.MemberInfo.RemainScore > 0)
                        {
                            int _sumScore = 0;
                            decimal _sumPrice = 0;


                            // Return-food orders earn no points, so _sumScore stays 0.
                            if (_saleOrderData.SaleType != OrderType.ReturnFood)
                            {

                                int _scoreCardinal = 0; //积分基数

                                // ScoreCardinal is parsed as an integer. A value that is not a
                                // number throws FormatException, and 0 or less turns earning off.
                                _scoreCardinal = int.Parse(SystemParmProxy.GetValue("ScoreCardinal", "0", -1));
                                if (_scoreCardinal > 0)
                                {
                                    string _IsScorePayingNoScoring = SQLiteSystemParmProxy.GetValue("IsScorePayingNoScoring", "N", -1);
                                    string _IsAllowScorePaying = SQLiteSystemParmProxy.GetValue("IsAllowScorePaying", "N", -1);
                                    string _isPromotion = SQLiteSystemParmProxy.GetValue("IsPromotionItemScoring", "Y", -1);
                                    // With both score payment and no-points-on-score-payment
                                    // enabled, the amount paid by SCO is taken off the base; for
                                    // example, 105.5 − 5.5 = 100.
                                    if (_IsAllowScorePaying == "Y" && _IsScorePayingNoScoring == "Y")
                                    {
                                        PayItemData _scoreitem = _saleOrderData.PayList.Find(p => p.PayMode.PayModeCode == "SCO");
                                        decimal _scorePayAmount = 0.00M;//积分抵扣金额
                                        if (_scoreitem != null)
                                        {
                                            _scorePayAmount = _scoreitem.PayAmount;
                                        }
                                        _sumPrice = _saleOrderData.SaleAmount - _scorePayAmount;
                                    }
                                    else
                                    {
                                        _sumPrice = _saleOrderData.SaleAmount;
                                    }

                                    // Unless promotion items earn points, the full amounts of
                                    // lines with any of the listed promotion discount types are
                                    // subtracted from the base; for example, 100 − 20 = 80.
                                    if (_isPromotion != "Y")
                                    {
                                        decimal _prosumprice = 0;
                                        List<SaleItemData> _prolists = _saleOrderData.ItemList.FindAll(p => p.DiscountType == DiscountType.ManualPromFixed || p.DiscountType == DiscountType.ManualPromPercent || p.DiscountType == DiscountType.LinePromFixed || p.DiscountType == DiscountType.LinePromPercent || p.DiscountType == DiscountType.ScanPromFixed || p.DiscountType == DiscountType.ScanPromPercent || p.DiscountType == DiscountType.ScanByDiscountPromPercent || p.DiscountType == DiscountType.ScanByDiscountPromFixed);
                                        if (_prolists != null)
                                        {
                                            foreach (SaleItemData pitem in _prolists)
                                            {
                                                _prosumprice += pitem.SaleRealAmount + pitem.AttachAmount + pitem.ChildAttachAmount + pitem.ChildddPriceAmount;
                                            }
                                        }
                                        _sumPrice -= _prosumprice;

                                    }
                                    // Points are the base divided by the cardinal, cut to a whole
                                    // number: 80 / 10 gives 8, and 89 / 10 also gives 8.
                                    _sumScore = (int)(_sumPrice / _scoreCardinal);
                                }
                            }
                            MaxinumUsableScore = _sumScore;
                            // Remaining points are the member's stored points, minus the points
                            // spent on this order, plus the points earned; for example, 500 − 100
                            // + 8 = 408.
                            int _remainScore = _saleOrderData.MemberInfo.RemainScore;
                            if (_saleOrderData.MemberInfo.MemberTypeData != null && _saleOrderData.MemberInfo.CurrentConsumeInfoData != null && _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                            {
                                _remainScore = _saleOrderData.MemberInfo.RemainScore - _saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore;//_saleOrderData.MemberInfo.CurrentConsumeInfoData.ConsumeScore 本次消费积分
                            }
                            _remainScore = _remainScore + _sumScore;
                            _member = "可用积分：" + _remainScore;
                            _printerDriver.ColumnPrint(_member, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                        }
                    }
                }
            }
            // The order memo prints in MemoFont, and only when it is non-empty.
            if (!string.IsNullOrEmpty(_saleOrderData.Memo))
            {
                _CardNofont = ToFontSize(this.printTicketProxy.MemoFont);
                _printerDriver.ColumnPrint("整单备注:" + _saleOrderData.Memo, _CardNofont[0], _CardNofont[1], false, this.printTicketProxy.PrinterByte, -1, true, false, true);
            }
            CurrentSroce = MaxinumUsableScore;
        }

        /// <summary>
        /// 获得 内容
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemDatas"></param>
        /// <param name="_printerDriver"></param>
        private void PrintContent(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, PrinterDriver _printerDriver, ref decimal _sumQty, ref decimal _sumPrice, ref decimal _sumAmount)
        {
            // Prints the column headings and then a divider before the items.
            this.PrintContentDetailTitle(_printerDriver);
            _printerDriver.PrintDivisionString();
            // Without category grouping, all items, children included, go to PrintContentDetail as
            // one list. Its totals are written straight into the ref parameters.
            if (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintCategory)
            {
                // The free flag is true only when the order's SaleAmount is exactly 0.
                this.PrintContentDetail(_printerDriver, _saleItemDatas, out _sumQty, out _sumPrice, out _sumAmount, _saleOrderData.SaleAmount == 0.00M);
                _printerDriver.PrintDivisionString();
                return;
            }
            // Groups the top-level items by ItemCategoryName. Lines with ParentNo above 0 are
            // child lines and are left out of the groups.
            Dictionary<string, List<SaleItemData>> _dictionary = new Dictionary<string, List<SaleItemData>>();
            foreach (SaleItemData _saleItemData in _saleItemDatas)
            {
                if (_saleItemData.ParentNo > 0)
                {
                    continue;
                }
                if (_dictionary.ContainsKey(_saleItemData.ItemCategoryName))
                {
                    _dictionary[_saleItemData.ItemCategoryName].Add(_saleItemData);
                }
                else
                {
                    _dictionary.Add(_saleItemData.ItemCategoryName, new List<SaleItemData>() { _saleItemData });
                }
            }
            // Each group prints a heading, its item rows, a subtotal row and a divider. Group
            // totals are added onto whatever the ref totals held on entry, and the callers pass 0.
            foreach (string _key in _dictionary.Keys)
            {
                string _text = _key + ":";
                _printerDriver.BlockPrint(_text, 1, 1, false, true);
                decimal _itemSumQty = 0M;
                decimal _itemSumPrice = 0M;
                decimal _itemSumAmount = 0M;
                this.PrintContentDetail(_printerDriver, _dictionary[_key], out _itemSumQty, out _itemSumPrice, out _itemSumAmount, _saleOrderData.SaleAmount == 0.00M);
                _sumQty += _itemSumQty;
                _sumPrice += _itemSumPrice;
                _sumAmount += _itemSumAmount;
                // The subtotal row puts the original-amount sum in the last slot and leaves the
                // price and amount slots empty.
                this.PrintContentDetailRow(_printerDriver, "小计:", _itemSumQty.ToString("0.##"), "", "", _itemSumPrice.ToString("0.##"));
                _printerDriver.PrintDivisionString();
            }
        }

        /// <summary>
        /// Heading row for the older detail layout. Each optional column appears only when its
        /// switch is on, and its width comes from ReceiptDetailModel.
        /// </summary>
        private void PrintContentDetailTitle(PrinterDriver printerDriver, int[] _contentFont = null)
        {
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(this.printTicketProxy.ContentFont);
            }
            bool isP = false;
            printerDriver.ColumnPrint("菜品", _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, isP);

            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
            {
                printerDriver.ColumnPrint("数量", _contentFont[0], _contentFont[1], false, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, isP);
            }

            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                // isP is true only for the last column that will appear in the row. For example,
                // with price and amount on and the other two off, 单价 gets false and 售价 gets true.
                isP = (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount);
                printerDriver.ColumnPrint("单价", _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, isP);
            }

            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                isP = (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount);
                printerDriver.ColumnPrint("售价", _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, isP);
            }

            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                isP = !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint("价格", _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, isP);
            }

            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
            {
                isP = true;
                // The 金额 heading uses BillSalePriceWidth, the same width setting as the 价格 column.
                printerDriver.ColumnPrint("金额", _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, isP);
            }

        }

        /// <summary>
        /// Decides whether an item appears on PrinteEleBill's ticket, its only caller. Null items
        /// are excluded.
        /// </summary>
        private bool IsPrintReceipt(SaleItemData saleItemData)
        {
            if (saleItemData == null)
            {
                return false;
            }

            // 菜品备注含 :NoPrintReceipt 时不打印小票
            if (!string.IsNullOrEmpty(saleItemData.Memo) && saleItemData.Memo.Contains(":NoPrintReceipt"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prints numbered item rows for the older layout. Quantity, original-amount and
        /// actual-amount totals come back through the out parameters, which start at 0, so an empty
        /// list returns zeros.
        /// </summary>
        private void PrintContentDetail(PrinterDriver printerDriver, List<SaleItemData> _saleItemDatas, out decimal _sumQty, out decimal _sumPrice, out decimal _sumAmount, bool isFree = false)
        {
            _sumQty = 0.00M;
            _sumPrice = 0.00M;
            _sumAmount = 0.00M;
            decimal _salePrice = 0.00M;
            decimal salePrice = 0.00M;
            string _text = string.Empty;
            decimal _itemqty = 0.00M;

            foreach (SaleItemData saleItemData in _saleItemDatas)
            {
                // salePrice holds the pre-discount total (original real, attachment, child
                // attachment and child price amounts), and _salePrice holds the actual total from
                // the current amounts.
                salePrice = saleItemData.OriginalRealAmount + saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount;
                _salePrice = saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                // Every row adds into the totals; a fully returned line adds its SaleQuantity of
                // 0. For example, rows of 2 and 1 give _sumQty 3.
                _sumQty = _sumQty + saleItemData.SaleQuantity;
                _sumPrice = _sumPrice + salePrice;
                _sumAmount = _sumAmount + _salePrice;
                // The row number is the item's position in the list plus 1.
                _text = (_saleItemDatas.IndexOf(saleItemData) + 1).ToString() + ".";
                _itemqty = saleItemData.SaleQuantity;
                // In a free order, gift items keep their normal text instead of the (免) tag.
                if (isFree && saleItemData.DiscountReason != DiscountReason.Gift)
                {
                    _text = _text + "(免)" + saleItemData.ItemName;
                }
                else if (saleItemData.SaleQuantity == 0 && saleItemData.ReturnSaleQty > 0)
                {
                    // The (已退) tag goes on the item name, and the row shows ReturnSaleQty instead
                    // of the zero sale quantity.
                    _text = _text + "(已退)" + saleItemData.ItemName;
                    _itemqty = saleItemData.ReturnSaleQty;
                }
                else
                {
                    // With IsBillPrintItemMark on, the discount reason is bracketed before the
                    // name and the attached-property text follows it; otherwise PrintItemName is
                    // used.
                    if (true == this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                    {
                        string _itemname = string.Empty;
                        if (!string.IsNullOrEmpty(saleItemData.DiscountReasonText))
                        {
                            _itemname = "(" + saleItemData.DiscountReasonText + ")";
                        }
                        _text = _text + _itemname + saleItemData.ItemName + saleItemData.PrintAttachroperty;
                    }
                    else
                    {
                        _text += saleItemData.PrintItemName;
                    }
                }

                #region 促销打印
                // Promotion text is appended only when the switch is on and the discount is not
                // one of the three manual discount types.
                if (true == this.printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount && saleItemData.DiscountType != DiscountType.ManualDiscountPercent && saleItemData.DiscountType != DiscountType.ManualDiscountFixed && saleItemData.DiscountType != DiscountType.ManualDiscPosPercent)
                {
                    _text += saleItemData.PrintAttachroperty_Discount;
                }
                #endregion
                // A missing PriceData is replaced with a new object on the item, so the retail
                // price below can be read. This writes to the item passed in.
                if (saleItemData.ItemData.PriceData == null)
                {
                    saleItemData.ItemData.PriceData = new LocalMode.BaseInfo.Item.ItemPriceData();
                }
                // Unit price is retail price plus original spec price; for example, 18 + 2 prints
                // 20. The actual total goes into the amount slot and the original total into the
                // sale-price slot.
                this.PrintContentDetailRow(printerDriver, _text, _itemqty.ToString("0.###"), (saleItemData.ItemData.PriceData.RetailPrice + saleItemData.OriginalSpecPrice).ToString("0.##"), _salePrice.ToString("0.##"), salePrice.ToString("0.##"));
                #region 备注
                // Memos equal to "Premium" are not printed; other memos print in MemoFont under
                // the row.
                if (!string.IsNullOrEmpty(saleItemData.Memo) && !saleItemData.Memo.Equals("Premium"))
                {
                    int[] _contentFont = ToFontSize(this.printTicketProxy.MemoFont);
                    printerDriver.ColumnPrint("  [备注:" + saleItemData.Memo + "]", _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte, -1, true, false, false);
                }
                #endregion
                // Set-meal children print with their quantity and zeros for every money cell.
                foreach (SaleItemData childItem in saleItemData.ChildItems)
                {
                    this.PrintContentDetailRow(printerDriver, "  [套]" + childItem.PrintItemName, childItem.SaleQuantity.ToString("0.##"), "0", "0", "0");
                }
            }
        }
        /// <summary>
        /// 內容明細
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_itemName"></param>
        /// <param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        /// <param name="_contentFont"></param>
        private void PrintContentDetailRow(PrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, string _saleAmount, string _salePrice, int[] _contentFont = null)
        {
            // One row of the older layout. The name always prints, and the four other values print
            // only when their column switches are on, so callers pass strings for all of them
            // regardless.
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(this.printTicketProxy.ContentFont);
            }
            printerDriver.ColumnPrint(_itemName, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false, true);
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
            {
                printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, false);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, false);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                // The final flag is true for whichever of amount and sale price is printed last:
                // amount gets true only when the sale-price column is off.
                printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
            }
        }

        /// <summary>
        /// 內容明細
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_itemName"></param>
        /// <param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        /// <param name="_contentFont"></param>
        private void PrintContentDetailRows(PrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, string _saleAmount, string _salePrice, int[] _contentFont = null)
        {
            // Like PrintContentDetailRow, but a long name wraps: the first line carries the other
            // columns, and later lines print only name text.
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(this.printTicketProxy.ContentFont);
            }
            int _PrinterByte = 0;
            if (_contentFont != null && _contentFont.Length > 0)
                _PrinterByte = int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()) / _contentFont[0];
            List<string> _line = printerDriver.BlockByte(_itemName, _PrinterByte);
            for (int i = 0; i < _line.Count; i++)
            {
                if (i == 0)
                {
                    printerDriver.ColumnPrint(_line[i], _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false);
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                    {
                        printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, false);
                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                    {
                        printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, false);
                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                    {
                        printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                    {
                        printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
                    }
                }
                else
                {
                    // Continuation lines hold only name text and pass true as the final flag.
                    printerDriver.ColumnPrint(_line[i], _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, true);
                }
            }
        }

        /// <summary>
        /// Newer detail layout: headings, then either one ungrouped list or per-category groups,
        /// each with a category line. Totals go back through the ref parameters.
        /// </summary>
        private void PrintContentNew(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, PrinterDriver _printerDriver, ref decimal _sumQty, ref decimal _sumPrice, ref decimal _sumAmount)
        {
            this.PrintContentDetailTitle(_printerDriver);
            // Ungrouped: a divider, then one call to PrintContentDetailNew, whose out values
            // overwrite the ref totals.
            if (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintCategory)
            {
                _printerDriver.PrintDivisionString();
                this.PrintContentDetailNew(_printerDriver, _saleItemDatas, out _sumQty, out _sumPrice, out _sumAmount, _saleOrderData.SaleAmount == 0.00M);
            }
            else
            {
                Dictionary<string, List<SaleItemData>> _dictionary = new Dictionary<string, List<SaleItemData>>();
                foreach (SaleItemData _saleItemData in _saleItemDatas)
                {
                    // As in PrintContent, child lines are kept out of the category groups.
                    if (_saleItemData.ParentNo > 0)
                    {
                        continue;
                    }
                    if (_dictionary.ContainsKey(_saleItemData.ItemCategoryName))
                    {
                        _dictionary[_saleItemData.ItemCategoryName].Add(_saleItemData);
                    }
                    else
                    {
                        _dictionary.Add(_saleItemData.ItemCategoryName, new List<SaleItemData>() { _saleItemData });
                    }
                }
                List<SaleItemData> _lst = null;
                foreach (string item in _dictionary.Keys)
                {
                    _lst = _dictionary[item];
                    if (_lst != null)
                    {
                        // Category sums are worked out before the rows print, so they can go on
                        // the category line; for example, actual amounts 60 and 40 give
                        // _itemSumAmount 100.
                        decimal _itemSumQty = _lst.Select(f => f.SaleQuantity).Sum();
                        decimal _itemSumPrice = _lst.Select(f => f.OriginalRealAmount + f.OriginalAttcahAmount + f.OriginalChildAttcahAmount + f.OriginalChildddPriceAmount).Sum();
                        decimal _itemSumAmount = _lst.Select(f => f.SaleRealAmount + f.AttachAmount + f.ChildAttachAmount + f.ChildddPriceAmount).Sum();
                        string _text = item;
                        // Without subtotal rows, the sums go in brackets after the category name
                        // instead. For example, 热菜 with original 120, actual 100 and both columns
                        // on gives "热菜(120,100)"; with neither column on, the bare name prints.
                        if (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintCategorySum)
                        {
                            string _attach = "";
                            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                                _attach = _attach + _itemSumPrice.ToString("0.##") + ",";
                            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                                _attach = _attach + _itemSumAmount.ToString("0.##") + ",";
                            // The trailing comma is removed before bracketing; an empty _attach
                            // adds no bracket.
                            if (!string.IsNullOrEmpty(_attach) && _attach.Length > 1)
                            {
                                _attach = _attach.Substring(0, _attach.Length - 1);
                                _text = _text + "(" + _attach + ")";
                            }
                        }
                        int[] _contentFont = ToFontSize(this.printTicketProxy.ContentFont);
                        // The category line spans the whole line width in ContentFont, with '-' as
                        // the last argument.
                        _printerDriver.ColumnPrint(_text, _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte, 0, true, false, false, '-');
                        // PrintContentDetailNew computes the same sums again into the same
                        // variables, and those values are added to the totals.
                        PrintContentDetailNew(_printerDriver, _dictionary[item], out _itemSumQty, out _itemSumPrice, out _itemSumAmount, _saleOrderData.SaleAmount == 0.00M);
                        _sumQty += _itemSumQty;
                        _sumPrice += _itemSumPrice;
                        _sumAmount += _itemSumAmount;
                        // With subtotal rows on, each group ends with a 小计 row that carries the
                        // original and actual sums in the last two cells.
                        if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintCategorySum)
                        {
                            this.PrintContentDetailRowNew(_printerDriver, "小计:", _itemSumQty.ToString("0.##"), "", "", _itemSumPrice.ToString("0.##"), _itemSumAmount.ToString("0.##"));
                        }
                    }
                }
                // A single divider closes the whole grouped list.
                _printerDriver.PrintDivisionString();
            }

        }

        /// <summary>
        /// 內容明細
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_saleItemDatas"></param>
        private void PrintContentDetailNew(PrinterDriver printerDriver, List<SaleItemData> _saleItemDatas, out decimal _sumQty, out decimal _sumPrice, out decimal _sumAmount, bool isFree = false)
        {
            // Numbered rows for the newer layout, with separate unit price, sale price, original
            // amount and actual amount cells. Taste, memo, condiment and set-meal lines follow
            // under each item.
            _sumQty = 0.00M;
            _sumPrice = 0.00M;
            _sumAmount = 0.00M;
            decimal _retailprice = 0.00M;
            decimal _saleprice = 0.00M;
            decimal _originamount = 0.00M;
            decimal _amount = 0.00M;
            string _text = string.Empty;
            string _itemqty = string.Empty;
            foreach (SaleItemData saleItemData in _saleItemDatas)
            {
                // Unit price is retail price plus original spec price; for example, 18 + 2 = 20.
                _retailprice = saleItemData.ItemData.PriceData.RetailPrice + saleItemData.OriginalSpecPrice;
                _saleprice = saleItemData.SalePrice;
                _originamount = saleItemData.OriginalRealAmount;
                // The row cells show the item's own real amounts without attachments, while the
                // totals below also include attachment and child amounts.
                _amount = saleItemData.SaleRealAmount;
                _text = (_saleItemDatas.IndexOf(saleItemData) + 1).ToString() + ".";
                _sumQty = _sumQty + saleItemData.SaleQuantity;
                // For example, OriginalRealAmount 20 with 3 of attachment amount adds 23 to
                // _sumPrice.
                _sumPrice = _sumPrice + (saleItemData.OriginalRealAmount + saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount);
                _sumAmount = _sumAmount + (saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount);

                // In a free order every item is tagged (免), gifts included.
                if (isFree)
                {
                    _text = _text + "(免)" + saleItemData.ItemName;
                }
                else if (saleItemData.SaleQuantity == 0 && saleItemData.ReturnSaleQty > 0)
                {
                    _text = _text + "(已退)" + saleItemData.ItemName;
                    // A fully returned item's SaleQuantity is set to ReturnSaleQty on the item
                    // itself, so the quantity cell shows what was returned. The totals above were
                    // already added using 0.
                    saleItemData.SaleQuantity = saleItemData.ReturnSaleQty;
                }
                else
                {
                    if (true == this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                    {
                        string _itemname = string.Empty;
                        if (!string.IsNullOrEmpty(saleItemData.DiscountReasonText))
                        {
                            _itemname = "(" + saleItemData.DiscountReasonText + ")";
                        }
                        _text = _text + _itemname + saleItemData.ItemName + saleItemData.PrintAttachroperty;
                    }
                    else
                    {
                        _text += saleItemData.ItemName;
                    }
                    // A spec property, when present, is appended in brackets; for example,
                    // "1.面(大)".
                    AttachPropertyItemData _attachdata = saleItemData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
                    if (_attachdata != null && !string.IsNullOrEmpty(_text))
                    {
                        _text = _text + "(" + _attachdata.PropertyItemName + ")";
                    }
                }

                // Quantity prints with up to three decimals and no trailing zeros.
                _itemqty = saleItemData.SaleQuantity.ToString("0.###");

                if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                {
                    // With units on, the quantity gets "/" and the unit name, or 无 when there is
                    // no unit; for example, "2/份".
                    _itemqty = _itemqty + "/" + (string.IsNullOrEmpty(saleItemData.UnitName) ? "无" : saleItemData.UnitName);
                }
                this.PrintContentDetailRowNew(printerDriver, _text, _itemqty, _retailprice.ToString("0.##"), _saleprice.ToString("0.##"), _originamount.ToString("0.##"), _amount.ToString("0.##"));

                //属性
                string _attach = "";
                // Taste property names are joined by commas on one line under the row; for
                // example, 少辣,去冰.
                saleItemData.AttachPropertyItemList.Where(f => f.PropertyCode == "taste").ToList()?.ForEach(f => { _attach = _attach + f.PropertyItemName + ","; });
                if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                {
                    _attach = _attach.Substring(0, _attach.Length - 1);
                    printerDriver.ColumnPrint(_attach, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                    // _attach is cleared after the taste line, so it can collect the memo and
                    // promotion text next.
                    _attach = "";
                }
                #region 备注
                if (!string.IsNullOrEmpty(saleItemData.Memo) && !saleItemData.Memo.Equals("Premium"))
                {
                    // The memo is bracketed and indented; for example, a memo of 打包 gives "
                    // (打包)". Memos equal to "Premium" are skipped.
                    _attach = _attach + saleItemData.Memo + ",";
                }
                if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                {
                    _attach = _attach.Substring(0, _attach.Length - 1);
                    _attach = "  (" + _attach + ")";
                }
                #endregion

                //加料
                if (saleItemData.AttachPropertyItemList != null)
                {
                    // Each condiment prints as its own 1,1-size row, with its price in both price
                    // cells and quantity × price in both amount cells; for example, 2 × 3 gives 6.
                    saleItemData.AttachPropertyItemList.Where(f => f.PropertyCode == "condiments").ToList()?.ForEach(f =>
                     {
                         this.PrintContentDetailRowNew(printerDriver, "(加料)" + f.PropertyItemName, f.Quantity.ToString("0.###"), f.Price.ToString("0.##"), f.Price.ToString("0.##"), (f.Quantity * f.Price).ToString("0.##"), (f.Quantity * f.Price).ToString("0.##"), new int[] { 1, 1 });
                     });
                }


                #region 促销打印
                // The promotion text follows the same rule as in PrintContentDetail. It is
                // appended after the memo on the same line.
                if (true == this.printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount && saleItemData.DiscountType != DiscountType.ManualDiscountPercent && saleItemData.DiscountType != DiscountType.ManualDiscountFixed && saleItemData.DiscountType != DiscountType.ManualDiscPosPercent)
                {
                    _attach += saleItemData.PrintAttachroperty_Discount;
                }
                #endregion

                // The memo and promotion line prints after the condiment rows.
                if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
                {
                    printerDriver.ColumnPrint(_attach, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                }


                foreach (SaleItemData childItem in saleItemData.ChildItems)
                {
                    _itemqty = childItem.SaleQuantity.ToString("0.###");

                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                    {
                        // Child rows show the parent item's unit name, not their own.
                        _itemqty = _itemqty + "/" + (string.IsNullOrEmpty(saleItemData.UnitName) ? "无" : saleItemData.UnitName);
                    }
                    this.PrintContentDetailRowNew(printerDriver, "  [套]" + childItem.PrintItemName, _itemqty, "0", "0", "0", "0");
                }
            }
        }
        /// <summary>
        /// 內容明細
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_itemName"></param>
        /// <param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        /// <param name="_contentFont"></param>
        private void PrintContentDetailRowNew(PrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, string _amount, string _salePrice, string _saleAmount, int[] _contentFont = null)
        {
            // Callers pass unit price, sale price, original amount and actual amount after the
            // quantity. These land in the IsBillPrintPrice, IsBillPrintAmount,
            // IsBillPrintSalePrice and IsBillPrintSaleAmount cells respectively, matching the 单价,
            // 售价, 价格 and 金额 headings.
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(this.printTicketProxy.ContentFont);
            }
            bool isP = false;
            printerDriver.ColumnPrint(_itemName, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false, true);
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
            {
                printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, false);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                // isP follows the same rule as the heading row: true only on the last cell that
                // will be shown.
                isP = (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount);
                printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, isP);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                isP = (!this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount);
                printerDriver.ColumnPrint(_amount, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, isP);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                isP = !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, isP);
            }
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
            {
                // The actual-amount cell is always last when it is shown, so it always gets true.
                // It uses BillSalePriceWidth, like the cell before it.
                printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, true);
            }
        }

        /// <summary>
        /// 內容明細
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_itemName"></param>
        /// <param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        /// <param name="_contentFont"></param>
        private void PrintContentDetailRowsNew(PrinterDriver printerDriver, string _itemName, string _saleQuantity, string _price, string _saleAmount, string _salePrice, int[] _contentFont = null)
        {
            // Same wrapping as PrintContentDetailRows. The name is split by BlockByte at
            // BillItemWidth divided by the font width; the first line carries the other cells and
            // later lines carry only the name.
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(this.printTicketProxy.ContentFont);
            }
            int _PrinterByte = 0;
            if (_contentFont != null && _contentFont.Length > 0)
                _PrinterByte = int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()) / _contentFont[0];
            List<string> _line = printerDriver.BlockByte(_itemName, _PrinterByte);
            for (int i = 0; i < _line.Count; i++)
            {
                if (i == 0)
                {
                    printerDriver.ColumnPrint(_line[i], _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false);
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                    {
                        printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, false);
                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                    {
                        printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, false);
                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                    {
                        printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, !this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                    {
                        printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice);
                    }
                }
                else
                {
                    printerDriver.ColumnPrint(_line[i], _contentFont[0], _contentFont[1], false, int.Parse(this.printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, true);
                }
            }
        }

        /// <summary>
        /// 打印尾部
        /// </summary>
        /// <param name="_printerDriver"></param>
        /// <param name="_saleOrderData"></param>
        /// <param name="_sumQty"></param>
        /// <param name="_sumAmount"></param>
        /// <param name="_sumPrice"></param>
        private void PrintConteFooter(PrinterDriver _printerDriver, SaleOrderData _saleOrderData, decimal _sumQty, decimal _sumAmount, decimal _sumPrice)
        {
            decimal _totalAmont = Math.Abs(_sumAmount);
            if (_saleOrderData.SaleType == OrderType.ReturnFood)
            {
                _totalAmont = _totalAmont * (-1);
            }

            // _sumPricetext always holds the original-amount total. The branches below also place
            // it in the amount or sale-price slot when the unit-price column is off, so the total
            // lands in the first shown column among price, amount and sale price.
            string _sumPricetext = _sumPrice.ToString("0.##");
            string _priceText = "";
            string _amountText = "";
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                _sumPricetext = _sumPrice.ToString("0.##");
            }
            else if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                _priceText = _sumPrice.ToString("0.##");
            }
            else if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                _amountText = _sumPrice.ToString("0.##");
            }
            // The newer layout puts the original total and the actual total in the last two cells
            // and leaves unit price and sale price blank.
            if (this.printTicketProxy.ReceiptDetailModel.EnableNew)
            {
                this.PrintContentDetailRowNew(_printerDriver, "合计:", _sumQty.ToString("0.##"), "", "", _sumPrice.ToString("0.##"), _sumAmount.ToString("0.##"));
            }
            else
            {
                this.PrintContentDetailRow(_printerDriver, "合计:", _sumQty.ToString("0.##"), _sumPricetext, _priceText, _amountText, null);
            }
            _printerDriver.PrintDivisionString();
            //计算应付金额

            _saleOrderData.SaleAmount = 0.00M;
            // SaleAmount is recalculated on the order passed in, from its ItemList and including
            // attachment and child amounts; for example, lines of 23 and 12 give 35. Later code
            // sees the new value.
            foreach (SaleItemData item in _saleOrderData.ItemList)
            {
                _saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
            }

            // With special amounts on, a zero SaleAmount labels the DiscountAmount line 免单 instead
            // of 折扣金额.
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount)
            {
                if (_saleOrderData.SaleAmount == 0)
                {
                    // The label takes PrinterByte/2 − 1 and the value PrinterByte/2; for example,
                    // 23 and 24 bytes at PrinterByte 48.
                    _printerDriver.ColumnPrint("免单:", 1, 1, false, this.printTicketProxy.PrinterByte / 2 - 1, -1, false);
                }
                else
                {
                    _printerDriver.ColumnPrint("折扣金额:", 1, 1, false, this.printTicketProxy.PrinterByte / 2 - 1, -1, false);
                }
                _printerDriver.ColumnPrint(_saleOrderData.DiscountAmount.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
            }

            if (this.printTicketProxy.ReceiptDetailModel.EnableNew)
            {
                // In the newer layout the amount due prints only when IsBillPrintAmountdue is
                // false; the older layout always prints it.
                if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmountdue == false)
                {
                    _printerDriver.ColumnPrint("应付金额:", 1, 1, false, this.printTicketProxy.PrinterByte / 2 - 1, -1, false);
                    decimal _printTotalAmont = _saleOrderData.SaleAmount;
                    _printerDriver.ColumnPrint(_printTotalAmont.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
                }
            }
            else
            {
                _printerDriver.ColumnPrint("应付金额:", 1, 1, false, this.printTicketProxy.PrinterByte / 2 - 1, -1, false);
                decimal _printTotalAmont = _saleOrderData.SaleAmount;
                _printerDriver.ColumnPrint(_printTotalAmont.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
            }

        }

        /// <summary>
        /// 打印支付信息
        /// </summary>
        /// <param name="_printerDriver"></param>
        /// <param name="_saleOrderData"></param>
        private void PrintFooterConten(PrinterDriver _printerDriver, SaleOrderData _saleOrderData, int CurrentSroce = 0)
        {
            // Payment section: each action group prints under its label, followed by the received
            // total and, for members, the points earned.
            List<PayItemData> _paylist;

            // Change-action rows, labelled 抹零, are listed only when IsBillPrintOdd is on.
            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintOdd)
            {

                _paylist = _saleOrderData.PayList.FindAll(s => s.PayAction == PayAction.Change);
                this.PrintFooterContenItem(_printerDriver, _paylist, "抹零");
            }
            _paylist = _saleOrderData.PayList.FindAll(s => s.PayAction == PayAction.Payment);
            this.PrintFooterContenItem(_printerDriver, _paylist, "付款");
            _paylist = _saleOrderData.PayList.FindAll(s => s.PayAction == PayAction.Give);
            this.PrintFooterContenItem(_printerDriver, _paylist, "找零");

            _printerDriver.ColumnPrint("实收", 1, 1, false, this.printTicketProxy.PrinterByte / 2 - 1, -1, false);
            // 实收 sums PayAmount over every payment that is not a Change action, Give rows
            // included.
            decimal payAmount = _saleOrderData.PayList.FindAll(s => s.PayAction != PayAction.Change).Select(f => f.PayAmount).Sum();
            _printerDriver.ColumnPrint("￥" + payAmount.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
            // ScoreCardinal is read again here. A non-numeric value throws, and 0 or less hides
            // the points line.
            int scoreScoreCardinal = int.Parse(SystemParmProxy.GetValue("ScoreCardinal", "0", -1));
            // A CurrentSroce of -1 is how WctTakeAwayBill turns this line off. The line also needs
            // the switch, a member with a non-zero id and a member type.
            if (CurrentSroce != -1 && this.printTicketProxy.ReceiptBaseMoreModel.IsPrintCurrentSorce && _saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId != 0 && _saleOrderData.MemberInfo.MemberTypeData != null && scoreScoreCardinal > 0)
            {
                _printerDriver.ColumnPrint("本次获得积分", 1, 1, false, this.printTicketProxy.PrinterByte / 2 - 1, -1, false);
                _printerDriver.ColumnPrint(CurrentSroce.ToString(), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
            }
        }

        /// <summary>
        /// 打印支付
        /// </summary>
        private void PrintFooterContenItem(PrinterDriver _printerDriver, List<PayItemData> _paylist, string _payactionName)
        {
            // Prints each payment as mode name and ￥amount. The action label appears only before
            // the first payment, and an empty or null list prints nothing.
            if (_paylist != null && _paylist.Count > 0)
            {
                bool isFirst = true;//第一笔前打印名称
                foreach (PayItemData item in _paylist)
                {

                    string value = item.PayMode.PayModeName + "￥" + item.PayAmount.ToString("#0.00");
                    // _cnMerge counts the extra bytes taken by two-byte characters; for example, a
                    // two-character Chinese mode name adds 2. The value column is shortened by
                    // that amount in the older layout.
                    int _cnMerge = m_encoding.GetByteCount(value) - value.Length;
                    if (this.printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        // The newer layout ignores the byte difference and uses the full widths.
                        _cnMerge = 0;
                    }
                    if (isFirst)
                    {
                        isFirst = false;
                        // The label column is the label's byte count plus 2; for example, 付款 is 4
                        // bytes, giving 6.
                        int _actionCn = m_encoding.GetByteCount(_payactionName);
                        _actionCn = _actionCn + 2;
                        // If that is under half the line, label and value share one row: label
                        // width 5 and value width PrinterByte − 6 − _cnMerge, for example 48 − 6 −
                        // 2 = 40. Otherwise the label gets a row of its own.
                        if (_actionCn < this.printTicketProxy.PrinterByte / 2)
                        {
                            _printerDriver.ColumnPrint(_payactionName, 1, 1, false, _actionCn - 1, -1, false);
                            _printerDriver.ColumnPrint(value, 1, 1, false, this.printTicketProxy.PrinterByte - _actionCn - _cnMerge, 1);
                        }
                        else
                        {
                            _printerDriver.ColumnPrint(_payactionName, 1, 1, false, this.printTicketProxy.PrinterByte - 1, -1);
                            _printerDriver.ColumnPrint(value, 1, 1, false, this.printTicketProxy.PrinterByte - _cnMerge - 1, 1);
                        }
                    }
                    else
                    {
                        // Later payments get the full width minus _cnMerge, with no label.
                        _printerDriver.ColumnPrint(value, 1, 1, false, this.printTicketProxy.PrinterByte - _cnMerge, 1);
                    }
                }
            }
        }

        /// <summary>
        ///  会员号隐藏
        /// </summary>
        public static string HideStr(string str)
        {
            // Keeps an equal number of characters at both ends and stars out the middle. c is half
            // the length rounded up and lowered to an even number, and half of c is kept at each
            // end.
            int strLen = str.Length; //取长度
            double c = Math.Ceiling(strLen / 2.0); // 除以2的商并向上取整
            c = (c % 2) == 0 ? c : c - 1; // 如果c是奇数则减一
            // For example, 11 characters give c = 6: 3 kept at each end and 5 stars. 6 characters
            // give c = 3, lowered to 2: 1 kept at each end and 4 stars. 1 character becomes a
            // single star, and an empty string stays empty.
            int startLen = Convert.ToInt32((c / 2)); // 开始保留的长度 会员号的前几位
            int markLen = strLen - (startLen * 2); // 遮蔽的长度
            string marker = "".PadRight(markLen, '*');   //遮蔽 显示为* 隐藏保留数字
            // Callers in this class pass only non-empty member codes; a null string would throw at
            // Length.
            return str.Substring(0, startLen) + marker + str.Substring(strLen - startLen, startLen);
        }

        /// <summary>
        /// Decides from the label settings whether an order's source allows labels. A false return
        /// makes PrintLabel return with no error message.
        /// </summary>
        private bool ValidateLabelPrint(SaleOrderData _saleOrderData)
        {
            // LabelPrintOrderFrom is read as a set of LabelPrintOrderFromType flags, each one
            // tested with StrUtil.EnumValIsTrue.
            LabelPrintOrderFromType _printFromType = (LabelPrintOrderFromType)this.printLabelProxy.LabelPrintOrderFrom;
            // A packaged order passes as soon as the Package flag is set, whatever its source.
            if (_saleOrderData.IsPackage && StrUtil.EnumValIsTrue(_printFromType, LabelPrintOrderFromType.Package))
            {
                return true;
            }
            switch (_saleOrderData.FromType)
            {
                case OrderFromType.HallFood:
                    if (StrUtil.EnumValIsTrue(_printFromType, LabelPrintOrderFromType.HallFood) == false)
                    {
                        GLog.Instance.WriteLog(string.Format("堂食设置不打印标签"), GLogEnum.Normal);
                        return false;
                    }
                    break;
                case OrderFromType.FriedFood:
                    if (StrUtil.EnumValIsTrue(_printFromType, LabelPrintOrderFromType.FriedFood) == false)
                    {
                        GLog.Instance.WriteLog(string.Format("快餐设置不打印标签"), GLogEnum.Normal);
                        return false;
                    }
                    break;
                case OrderFromType.OnlineFriedFood:
                    if (StrUtil.EnumValIsTrue(_printFromType, LabelPrintOrderFromType.OnlineFriedFood) == false)
                    {
                        GLog.Instance.WriteLog(string.Format("微餐厅设置不打印标签"), GLogEnum.Normal);
                        return false;
                    }
                    break;
                // These five sources share the OtherFromType flag and are refused without a log
                // line.
                case OrderFromType.Fx:
                case OrderFromType.Pad:
                case OrderFromType.Ms:
                case OrderFromType.Wpos:
                case OrderFromType.OnlineOrdering:
                    if (StrUtil.EnumValIsTrue(_printFromType, LabelPrintOrderFromType.OtherFromType) == false)
                        return false;
                    break;
                // Sources not listed always pass.
                default:
                    break;
            }
            return true;

        }

        /// <summary>
        /// 打印标签通用方法
        /// </summary>
        /// <param name="_saleOrderData"></param>
        private void PrintLabelContent(PrinterDriver _printerDriver, SaleOrderData _saleOrderData, SaleItemData _item, int _count, int _row = 0)
        {
            // Builds one label from the checked fields of LabelData in their stored order, joins
            // field texts into lines, and hands the lines to DocumentPrint.
            List<Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable> _list = new List<Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable>();
            string _itemname = string.Empty;
            int _labeldatacount = this.printLabelProxy.LabelData.Count;
            for (int i = 0; i < _labeldatacount; i++)
            {
                Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.PrintLabelStyleData _data = this.printLabelProxy.LabelData[i];
                // Unchecked fields add nothing and never trigger a line break.
                if (_data.Check)
                {
                    switch (_data.Name)
                    {
                        // Name field: the item name followed by each spec property in square
                        // brackets; for example, 奶茶[大].
                        case "名称":
                            _itemname += _item.ItemData.ItemName;
                            foreach (AttachPropertyItemData _specPropertyItem in _item.AttachPropertyItemList)
                            {
                                if (_specPropertyItem.PropertyCode == "spec")
                                {
                                    _itemname = _itemname + "[" + _specPropertyItem.PropertyItemName + "]";
                                }
                            }
                            break;
                        case "售价":
                            // Price field: sale price plus attachment and child attachment prices,
                            // with up to four decimals; for example, 12 + 2 + 0 gives ￥14.
                            _itemname = _itemname + "￥" + (_item.SalePrice + _item.AttcahPrice + _item.ChildAttcahPrice).ToString("#0.####");
                            break;
                        case "口味":
                            // Taste field: the taste text followed by the item memo. Nothing is
                            // added when both are empty.
                            string _taste = _item.PrintAttachroperty_Taste;
                            if (!string.IsNullOrEmpty(_item.Memo))
                            {
                                _taste += _item.Memo;
                            }
                            if (string.IsNullOrEmpty(_taste))
                                break;
                            _itemname = _itemname + "口味:" + _taste;
                            break;
                        case "加料":
                            string _condiments = _item.PrintAttachroperty_Condiments;
                            if (string.IsNullOrEmpty(_condiments))
                                break;
                            _itemname = _itemname + "加料:" + _condiments;
                            break;
                        case "时间":
                            try
                            {
                                // The bill date is reformatted to a two-digit year with minutes.
                                // If the conversion throws, the raw BillDate text is used instead.
                                string _time = Convert.ToDateTime(_saleOrderData.BillDate).ToString("yy-MM-dd HH:mm");
                                _itemname = _itemname + "时间:" + _time;
                            }
                            catch (Exception ex)
                            {
                                _itemname = _itemname + "时间:" + _saleOrderData.BillDate;
                            }
                            break;
                        case "牌号":
                            // The number label uses the same table-or-plate test as the default
                            // case of PrintContentHead. Fast-food and online sources then switch
                            // to 取餐号 for self-take and 流水号 otherwise.
                            string desknamelabel = "桌牌号:";
                            if (_saleOrderData.FromType == OrderFromType.HallFood || _saleOrderData.DeskId > 0 || (_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0 || (_saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId > 0)))
                                desknamelabel = "桌号:";
                            else
                                desknamelabel = "牌号:";
                            switch (_saleOrderData.FromType)
                            {
                                case OrderFromType.FriedFood:
                                case OrderFromType.OnlineFriedFood:
                                case OrderFromType.Fx:
                                case OrderFromType.Pad:
                                case OrderFromType.Ms:
                                case OrderFromType.Wpos:
                                case OrderFromType.OnlineOrdering:
                                    if (_saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                                    {
                                        desknamelabel = "取餐号:";
                                    }
                                    else
                                    {
                                        desknamelabel = "流水号:";
                                    }
                                    break;
                                default:
                                    break;
                            }
                            _itemname = _itemname + desknamelabel + _saleOrderData.CardNo;
                            break;
                        case "序号":
                            // For example, the 3rd of 5 labels prints 序号:5-3.
                            _itemname += string.Format("序号:{0}-{1}", _count, _row);
                            break;
                        case "门店地址":
                            // Store address and phone are read from system parameters for every
                            // label; missing values print as empty text after the label.
                            string _branchAddress = SystemParmProxy.GetValue("BranchAddress", "");
                            _itemname = _itemname + "地址:" + _branchAddress;
                            break;
                        case "门店电话":
                            string _branchPhone = SystemParmProxy.GetValue("BranchPhone", "");
                            _itemname = _itemname + "电话:" + _branchPhone;
                            break;
                        case "口味加料":
                            // Attached-property text has its newlines removed, so it stays on the
                            // current label line.
                            if (!string.IsNullOrEmpty(_item.PrintAttachroperty))
                            {
                                _itemname += _item.PrintAttachroperty.Replace("\n", "");
                            }
                            if (string.IsNullOrEmpty(_item.Memo))
                                break;
                            _itemname += _item.Memo;
                            break;
                        case "自定义":
                            string _customText = this.printLabelProxy.SelfDefine;
                            _itemname += _customText;
                            break;
                    }
                    // The collected text is written as one line when this is the last field, or
                    // when this field wraps and text has built up; otherwise it carries on into
                    // the next checked field.
                    if (i >= (_labeldatacount - 1) || (!string.IsNullOrEmpty(_itemname) && _data.Wrap))
                    {
                        // Font size comes from the field's size name and alignment from its
                        // alignment name, and CharSize is passed as the line width.
                        this.WriteLine(_list, _itemname, this.LableToFontSize(_data.FontSize), false, this.ToTextAlign(_data.TextAlign), this.printLabelProxy.CharSize);
                        _itemname = string.Empty;
                    }
                }
            }
            // A separate list is built from the JSON form of _list before printing.
            List<Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable> _lablelist = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable>>(Newtonsoft.Json.JsonConvert.SerializeObject(_list));
            _printerDriver.DocumentPrint(_lablelist, this.printLabelProxy.PrintSize);
        }

        /// <summary>
        /// Turns a font setting name into a two-value size pair. The first value is the one the
        /// line width is divided by when wrapping; for example, 倍宽 gives 2,1. Unknown or null names
        /// give 1,1.
        /// </summary>
        private int[] ToFontSize(string _name)
        {
            switch (_name)
            {
                case "小":
                    return new int[] { 1, 1 };
                case "大":
                    return new int[] { 2, 2 };
                case "倍宽":
                    return new int[] { 2, 1 };
                case "倍高":
                    return new int[] { 1, 2 };
                case "小号":
                    return new int[] { 1, 1 };
                case "大号":
                    return new int[] { 3, 1 };
                case "中号":
                    return new int[] { 2, 1 };
                default:
                    return new int[] { 1, 1 };
            }


        }

        /// <summary>
        /// Label font sizes in points: 大 and 倍高 give 13, and every other name gives 9.
        /// </summary>
        private float LableToFontSize(string _name)
        {
            switch (_name)
            {
                case "小":
                    return 9F;
                case "大":
                    return 13F;
                case "倍宽":
                    return 9F;
                case "倍高":
                    return 13F;
                default:
                    return 9F;
            }
        }

        /// <summary>
        /// Maps the alignment names to center, right or left; unknown names give left.
        /// </summary>
        private string ToTextAlign(string _str)
        {
            switch (_str)
            {
                case "居中":
                    return "center";
                case "居右":
                    return "right";
                case "居左":
                    return "left";
                default:
                    return "left";
            }
        }

        #region 交班对账单

        /// <summary>
        /// Shift handover report with up to three optional sections (payment totals, item sales and
        /// category sales), followed by signature lines.
        /// </summary>
        public SQLResult<string> PrintTransferShift(TransferShiftData transferShiftData, bool handoverPrint, bool cateSalePrint, bool categoryPrint, int tryagain = 1)
        {
            //添加小票打印日志
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],收银员[{3}],合计现金收入[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SysEnvironment.LoginData.OperatorData.UserCode,
                transferShiftData.BusinessData.CasSaleRealAmount.ToString("0.###"), "交班对账单"), GLogEnum.Normal);

            SQLResult<string> _result = new SQLResult<string>();
            // The report needs the PrinterOpened switch, like the receipts.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("小票打印设置未开启");
                return _result;
            }

            // Null handover or item-sale lists, or all three sections switched off, return an
            // error and print nothing.
            if (transferShiftData.HandoverDataList == null || transferShiftData.CategorySaleDataList == null ||
                (!handoverPrint && !cateSalePrint && !categoryPrint))
            {
                _result.ErrMessage = string.Format("空数据不打印交班单");
                return _result;
            }

            ChannelInitParam _printerInitParam = this.ReceiptInitParam();

            // A null channel, as ReceiptInitParam returns for types without settings, is reported
            // here before any driver is created.
            if (_printerInitParam == null)
            {
                _result.ErrMessage = string.Format("小票打印参数必须进行设置");
                return _result;
            }

            try
            {
                PrinterDriver printerDriver = new PrinterDriver(_printerInitParam, this.printTicketProxy.PrinterByte, null);

                printerDriver.OpenPrinter();

                // Header block with branch, cashier, handover time and first and last transaction
                // times.
                if (handoverPrint)
                {
                    printerDriver.ColumnPrint("交班对账单", 2, 2, true, this.printTicketProxy.PrinterByte, 0);
                    printerDriver.ColumnPrint(SysEnvironment.LoginData.OperatorData.BranchName, 2, 2, false, this.printTicketProxy.PrinterByte, 0);
                    printerDriver.PrintDivisionString();
                    string _printStr = string.Format("收 银 员: {0} {1}", SysEnvironment.LoginData.OperatorData.UserCode, SysEnvironment.LoginData.OperatorData.UserName);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("交班时间: {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("首    笔: {0}", transferShiftData.OperFirstTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("末    笔: {0}", transferShiftData.OperEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    printerDriver.PrintDivisionString();
                    int _countSale = 0;
                    int _countReturn = 0;
                    int _countSaving = 0;

                    decimal _amountSale = 0;
                    decimal _amountReturn = 0;
                    decimal _amountSaving = 0;

                    foreach (HandoverData handoverData in transferShiftData.HandoverDataList)
                    {
                        // Rows named 小计 are skipped, so they are neither printed nor added into
                        // the totals.
                        if (handoverData.PaymentName == "小计")
                        {
                            continue;
                        }
                        // Counts and amounts of the remaining rows are summed for the 合计 block
                        // printed after the business lines.
                        _countSale += handoverData.SaleCount;
                        _amountSale += handoverData.SaleAmt;
                        _countReturn += handoverData.ReturnCount;
                        _amountReturn += handoverData.ReturnAmt;
                        _countSaving += handoverData.SavingCount;
                        _amountSaving += handoverData.SavingAmt;

                        printerDriver.PrintLine(handoverData.PaymentName, 1, 1, false);
                        _printStr = string.Format("    销售: {0}笔 {1}元", handoverData.SaleCount, handoverData.SaleAmt);
                        printerDriver.PrintLine(_printStr, 1, 1, false);
                        _printStr = string.Format("    充值: {0}笔 {1}元", handoverData.SavingCount, handoverData.SavingAmt);
                        printerDriver.PrintLine(_printStr, 1, 1, false);
                    }
                    printerDriver.PrintDivisionString();

                    _printStr = string.Format("充值赠送: {0}笔 {1}元", transferShiftData.BusinessData.SaveGivingSum, transferShiftData.BusinessData.SaveGivingAmount);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("抹    零: {0}笔 {1}元", transferShiftData.BusinessData.EraseOrderSum, transferShiftData.BusinessData.EraseAmount);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("折    扣: {0}笔 {1}元", transferShiftData.BusinessData.DiscountOrderSum, transferShiftData.BusinessData.DiscountAmount);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("赠    送: {0}笔 {1}元", transferShiftData.BusinessData.GivingOrderSum, transferShiftData.BusinessData.GivingAmount);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("免    单: {0}笔 {1}元", transferShiftData.BusinessData.FreeOrderSum, transferShiftData.BusinessData.FreeAmount);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    printerDriver.PrintDivisionString();
                    printerDriver.PrintLine("合计", 1, 1, false);
                    _printStr = string.Format("    销售: {0}笔 {1}元", _countSale, _amountSale);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    _printStr = string.Format("    充值: {0}笔 {1}元", _countSaving, _amountSaving);
                    printerDriver.PrintLine(_printStr, 1, 1, false);
                    printerDriver.PrintDivisionString();
                    _printStr = string.Format("合计现金收入: {0}元", transferShiftData.BusinessData.CasSaleRealAmount);
                    printerDriver.PrintLine(_printStr, 1, 1, true);
                    // Shift income is IncomeAmount minus points payments and stored-value
                    // payments; for example, 1000 − 50 − 200 = 750.
                    _printStr = string.Format("合计交班收入: {0}元", (transferShiftData.BusinessData.IncomeAmount - transferShiftData.BusinessData.ScorePayAmount
                        - transferShiftData.BusinessData.SavingPayAmount));
                    printerDriver.PrintLine(_printStr, 1, 1, true);
                    printerDriver.PrintDivisionString();
                }

                if (cateSalePrint && transferShiftData.CategorySaleDataList.Count > 0)
                {
                    //判断如果有指定打印，只打印指定.
                    List<CategorySaleData> _idatas = transferShiftData.CategorySaleDataList.FindAll(f => f.IsPrint == true);
                    // _notidata is any ordinary row (CategoryId not -2) that is not marked for
                    // printing. When one exists, the section is headed 部分打印 to show that it is
                    // partial.
                    CategorySaleData _notidata = transferShiftData.CategorySaleDataList.Find(f => f.IsPrint == false && f.CategoryId != -2);
                    // Nothing prints for the section when no row is marked.
                    if (_idatas.Count > 0)
                    {
                        if (_notidata != null)
                            printerDriver.PrintLine("部分打印:", 1, 1, true);

                        const int width_qty = 6;
                        const int width_money = 10;
                        // Fixed quantity and money widths of 6 and 10 leave the rest for the name;
                        // for example, 48 − 6 − 10 = 32.
                        int width_men = this.printTicketProxy.PrinterByte - width_qty - width_money;

                        decimal ijumlah = 0;
                        decimal ijumlah_jumlah = 0;

                        printerDriver.ColumnPrint("菜品名称", 1, 1, true, width_men, -1, false);
                        printerDriver.ColumnPrint("数量", 1, 1, true, width_qty, 0, false);
                        printerDriver.ColumnPrint("金额", 1, 1, true, width_money, 0);
                        foreach (CategorySaleData iitem in _idatas)
                        {
                            printerDriver.ColumnPrint(iitem.TypeName, 1, 1, false, width_men, -1, false);
                            // A row with CategoryId -2 prints the running totals of the rows
                            // printed before it instead of its own values.
                            if (iitem.CategoryId == -2)
                            {
                                printerDriver.ColumnPrint(ijumlah.ToString("0.####"), 1, 1, false, width_qty, 1, false);
                                printerDriver.ColumnPrint(ijumlah_jumlah.ToString("0.00##"), 1, 1, false, width_money, 1);
                            }
                            else
                            {
                                printerDriver.ColumnPrint(iitem.PayCount.ToString("0.####"), 1, 1, false, width_qty, 1, false);
                                printerDriver.ColumnPrint(iitem.PayAmt.ToString("0.00##"), 1, 1, false, width_money, 1);
                                ijumlah += iitem.PayCount;
                                ijumlah_jumlah += iitem.PayAmt;
                            }
                        }
                        printerDriver.PrintDivisionString();
                    }
                }

                // Same layout as the previous section, for the category list, with category names
                // in the first column.
                if (categoryPrint && transferShiftData.ItemCategoryList.Count > 0)
                {
                    //判断如果有指定打印，只打印指定.
                    List<CategorySaleData> _idatas = transferShiftData.ItemCategoryList.FindAll(f => f.IsPrint == true);
                    CategorySaleData _notidata = transferShiftData.ItemCategoryList.Find(f => f.IsPrint == false && f.CategoryId != -2);
                    if (_idatas.Count > 0)
                    {
                        if (_notidata != null)
                            printerDriver.PrintLine("部分打印:", 1, 1, true);

                        const int width_qty = 6;
                        const int width_money = 10;
                        int width_men = this.printTicketProxy.PrinterByte - width_qty - width_money;

                        decimal ijumlah = 0;
                        decimal ijumlah_jumlah = 0;

                        printerDriver.ColumnPrint("类别名称", 1, 1, true, width_men, -1, false);
                        printerDriver.ColumnPrint("数量", 1, 1, true, width_qty, 0, false);
                        printerDriver.ColumnPrint("金额", 1, 1, true, width_money, 0);
                        foreach (CategorySaleData iitem in _idatas)
                        {
                            printerDriver.ColumnPrint(iitem.CategoryName, 1, 1, false, width_men, -1, false);
                            if (iitem.CategoryId == -2)
                            {
                                printerDriver.ColumnPrint(ijumlah.ToString("0.####"), 1, 1, false, width_qty, 1, false);
                                printerDriver.ColumnPrint(ijumlah_jumlah.ToString("0.00##"), 1, 1, false, width_money, 1);
                            }
                            else
                            {
                                printerDriver.ColumnPrint(iitem.PayCount.ToString("0.####"), 1, 1, false, width_qty, 1, false);
                                printerDriver.ColumnPrint(iitem.PayAmt.ToString("0.00##"), 1, 1, false, width_money, 1);
                                ijumlah += iitem.PayCount;
                                ijumlah_jumlah += iitem.PayAmt;
                            }
                        }
                        printerDriver.PrintDivisionString();
                    }
                }

                // Signature lines for store manager and cashier at the 2,2 size, separated by a
                // blank line.
                printerDriver.PrintLine("店长签字：", 2, 2, true);
                printerDriver.PrintBlankLine();
                printerDriver.PrintLine("收银员签字：", 2, 2, true);


                // BillFootLine blank rows, then the usual four-line feed, cut and close.
                for (int j = 0; j < this.printTicketProxy.ReceiptFootModel.BillFootLine; j++)
                {
                    printerDriver.ColumnPrint("", 1, 1, false, this.printTicketProxy.PrinterByte, 1);
                }
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);

                // 切纸
                printerDriver.CutPaper();
                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("交班对账第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // Up to three retries with a one-second pause; each retry prints the whole report
                // again from the start.
                if (tryagain <= 3)
                {
                    Thread.Sleep(1000);
                    tryagain = tryagain + 1;
                    _result = this.PrintTransferShift(transferShiftData, handoverPrint, cateSalePrint, categoryPrint, tryagain);
                }
                else
                {
                    _result.ErrMessage = string.Format("打印交班对账异常：{0}\n{1}", ex.Message, ex.StackTrace);
                    return _result;
                }
            }
            return _result;
        }

        #endregion

        #region 会员充值退单功能

        /// <summary>
        /// 会员充值小票
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_member"></param>
        /// <returns></returns>
        public bool PrintMemberRecharge(StoredValueData _data, MemberData _member, PayItemData _payItem, bool repeat = false)
        {
            //添加小票打印日志
            GLog.Instance.WriteLog(string.Format("会员充值小票:from {0}.{1}();时间[{2}],收银员[{3}],会员号[{4}],冲赠金额[{5}],充值金额[{6}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SysEnvironment.LoginData.OperatorData.UserCode,
                _member.MemberCode, _data.SavingAmount.ToString("0.##"), _data.RealAmount.ToString("0.##")), GLogEnum.Normal);
            // Returns false only when printing is switched off. There is no try/catch, so print
            // errors reach the caller.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                return false;
            }
            PrinterDriver printerDriver = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte, null);

            printerDriver.OpenPrinter();
            // The repeat flag only changes the heading to the reprint text.
            printerDriver.ColumnPrint(repeat ? "补打充值小票" : "充值小票", 2, 2, false, printTicketProxy.PrinterByte, 0);
            printerDriver.ColumnPrint("交易单号:" + _data.BillNo, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("交易时间:" + _data.OperDate, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("门    店:" + SysEnvironment.LoginData.OperatorData.BranchName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("收 银 员:" + SysEnvironment.LoginData.OperatorData.UserCode + SysEnvironment.LoginData.OperatorData.UserName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.PrintDivisionString();
            printerDriver.ColumnPrint("会 员 号:" + _member.MemberCode + _member.MemberName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("充值金额:" + _data.RealAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("赠送金额:" + _data.RewardAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("赠送积分:" + _data.RewardScore.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("赠送优惠券:" + _data.RewardCouponStr, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("余    额:" + _data.RemainSavingAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            // Remaining points are the member's points plus the points given with this top-up; for
            // example, 100 + 20 = 120.
            printerDriver.ColumnPrint("剩余积分:" + (_data.MemberInfo.RemainScore + _data.RewardScore).ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("支付方式:" + _payItem.PayMode.PayModeName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.Print(" ", 1, 1, false);
            printerDriver.Print(" ", 1, 1, false);
            printerDriver.Print(" ", 1, 1, false);
            printerDriver.Print(" ", 1, 1, false);

            // 切纸
            printerDriver.CutPaper();
            printerDriver.ClosePrinter();
            return true;
        }

        /// <summary>
        /// 会员退充值小票
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_member"></param>
        /// <returns></returns>
        public bool PrintMemberRefund(StoredValueData _data, MemberData _member, PayItemData _payItem)
        {
            //添加小票打印日志
            GLog.Instance.WriteLog(string.Format("会员退充值小票:from {0}.{1}();时间[{2}],收银员[{3}],会员号[{4}],冲赠金额[{5}],充值金额[{6}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SysEnvironment.LoginData.OperatorData.UserCode,
                _member.MemberCode, _data.SavingAmount.ToString("0.##"), _data.RealAmount.ToString("0.##")), GLogEnum.Normal);
            // Same gate and error handling as the top-up slip: false only when switched off, and
            // exceptions go to the caller.
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                return false;
            }

            PrinterDriver printerDriver = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte, null);

            printerDriver.OpenPrinter();
            printerDriver.ColumnPrint("退充值小票", 2, 2, false, printTicketProxy.PrinterByte, 0);
            printerDriver.ColumnPrint("交易单号:" + _data.BillNo, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("交易时间:" + _data.OperDate, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("门    店:" + SysEnvironment.LoginData.OperatorData.BranchName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("收 银 员:" + SysEnvironment.LoginData.OperatorData.UserCode + SysEnvironment.LoginData.OperatorData.UserName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.PrintDivisionString();
            printerDriver.ColumnPrint("会 员 号:" + _member.MemberCode + _member.MemberName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            // The refund slip shows the same fields as the top-up slip, under refund labels.
            printerDriver.ColumnPrint("退款金额:" + _data.RealAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("赠送退金额:" + _data.RewardAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("赠送退积分:" + _data.RewardScore.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("赠送退券:" + _data.RewardCouponStr, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("余    额:" + _data.RemainSavingAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            // Remaining points are found by adding RewardScore, the same way as on the top-up
            // slip.
            printerDriver.ColumnPrint("剩余积分:" + (_data.MemberInfo.RemainScore + _data.RewardScore).ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.ColumnPrint("退款方式:" + _payItem.PayMode.PayModeName, 1, 1, false, printTicketProxy.PrinterByte, -1);
            printerDriver.Print(" ", 1, 1, false);
            printerDriver.Print(" ", 1, 1, false);
            printerDriver.Print(" ", 1, 1, false);
            printerDriver.Print(" ", 1, 1, false);

            // 切纸
            printerDriver.CutPaper();
            printerDriver.ClosePrinter();
            return true;
        }
        #endregion

        /// <summary>
        /// 總單打印
        /// </summary>
        /// <param name="_orisaleOrderData"></param>
        /// <param name="_orisaleItemDatas"></param>
        public SQLResult<string> TotalReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _showPrintAgainText = false, bool _isReturn = false, int tryagain = 1)
        {
            //日志记录
            GLog.Instance.WriteLog(string.Format("小票总单:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName, new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _orisaleOrderData.OrderNo,
                _orisaleItemDatas.Count), GLogEnum.Normal);
            // Only ErrMessage is used; it stays empty on success or on a successful forward.
            SQLResult<string> _result = new SQLResult<string>();

            // A non-master POS with master printing forwards the summary and returns without
            // checking the local switch.
            if (new SQLiteSyncSaleProxy().IsMasterPos == false)
            {
                if (EasyConfig.EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
                    {
                        _result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
                        return _result;
                    }
                    SaleOrderData _masterSaleOrderData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    _masterSaleOrderData.ItemList = new List<SaleItemData>();
                    foreach (SaleItemData _masterSaleItemData in _orisaleItemDatas)
                    {
                        SaleItemData itemData = Serial.Copy(_masterSaleItemData) as SaleItemData;
                        _masterSaleOrderData.ItemList.Add(itemData);
                    }
                    Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService.WebServiceClientProxy webServiceClientProxy = new Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService.WebServiceClientProxy();
                    SQLResult<Newtonsoft.Json.Linq.JObject> _webResult = webServiceClientProxy.WebServicePrint(2, _masterSaleOrderData, "", _showPrintAgainText, _isReturn);
                    if (!string.IsNullOrEmpty(_webResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印小票总单失败:{0}", _webResult.ErrMessage), GLogEnum.Normal);
                        _result.ErrMessage = _webResult.ErrMessage;
                        return _result;
                    }
                    return _result;
                }
            }

            // This ticket is gated by IsPrintBillList rather than PrinterOpened, so it is switched
            // separately from receipts.
            if (SQLiteSystemParmProxy.GetValue("IsPrintBillList", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("小票总单打印设置未开启");
                return _result;
            }
            // An empty item list is refused with an error message before any printing.
            if (_orisaleItemDatas.Count <= 0)
            {
                _result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
                return _result;
            }
            // Declared outside the try, so the catch can close a driver that is still open.
            PrinterDriver printerDriver = null;
            try
            {
                SaleOrderData _saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                // Unlike SaleReceipt, each pass of the copy loop deep-copies again from this copy,
                // so removals and quantity changes in one copy do not reach the next.
                object _object = Serial.Copy(_orisaleItemDatas);
                //1、开始对菜品进行过滤，单独打印
                for (int i = 0; i < this.printTicketProxy.TotalPrinterNoteCount; i++)
                {
                    //如果不打印退菜
                    List<SaleItemData> _saleItemList = Serial.Copy(_object) as List<SaleItemData>;
                    //去除退菜的数据
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintReturn == false)
                    {
                        // Removing from the end keeps the indexes still to be visited valid while
                        // zero-quantity lines are dropped.
                        for (int j = _saleItemList.Count() - 1; j >= 0; j--)
                        {
                            if (_saleItemList[j].SaleQuantity == 0)
                            {
                                _saleItemList.RemoveAt(j);
                            }
                        }
                    }
                    //如果启用合并相同菜品时同菜品、同价格的合并数据
                    if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N", -1) == "Y")
                    {
                        SQLResult<List<SaleItemData>> resultMerge = SaleOrderTool.MergeSameSaleItemData(_saleItemList);
                        if (string.IsNullOrEmpty(resultMerge.ErrMessage) && resultMerge.Data != null && resultMerge.Data.Count > 0)
                        {
                            _saleItemList = resultMerge.Data;
                        }
                    }
                    // The copy's ItemList is replaced with the filtered list, so
                    // PrintContentHead's points calculation and the totals below use the same
                    // items as the rows.
                    _saleOrderData.ItemList = _saleItemList;
                    // For a return, the order is marked as return food, every item as a return
                    // action, and each positive SaleAmount is negated; for example, 25 becomes
                    // −25.
                    if (_isReturn)
                    {
                        _saleOrderData.SaleType = OrderType.ReturnFood;
                        foreach (SaleItemData _item in _saleItemList)
                        {
                            _item.ActionType = SeleItemActionType.ReturnFood;
                            _item.SaleAmount = _item.SaleAmount > 0 ? -_item.SaleAmount : _item.SaleAmount;
                        }
                    }

                    printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                    printerDriver.OpenPrinter();

                    #region 标题
                    // The title is 总单, with (打包) added for packaged orders.
                    string _titletext = "总单";
                    if (_saleOrderData.IsPackage)
                    {
                        _titletext += "(打包)";
                    }
                    printerDriver.ColumnPrint(_titletext, 2, 2, true, this.printTicketProxy.PrinterByte, 0);
                    int _line = 0;
                    this.PrintContentHead(printerDriver, _saleOrderData, out _line);

                    #endregion

                    #region 内容
                    int[] _contentFont = this.ToFontSize(this.printTicketProxy.ContentFont);
                    // Summary columns use the fixed 1/2, 1/6 and 1/3 split rather than the
                    // configured widths.
                    printerDriver.ColumnPrint("菜品", _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 2, -1, false);
                    printerDriver.ColumnPrint("数量", _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 6, 0, false);
                    printerDriver.ColumnPrint("金额", _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 3, 1);
                    printerDriver.PrintDivisionString();
                    // The memo font starts as ContentFont and is swapped for MemoFont when a memo
                    // prints.
                    int[] _memoContentFont = this.ToFontSize(this.printTicketProxy.ContentFont);
                    string _itemname = string.Empty;
                    string _itemqty = string.Empty;
                    decimal _itemAmount = 0.00M;
                    foreach (SaleItemData saleItemData in _saleItemList)
                    {
                        _itemname = (_saleItemList.IndexOf(saleItemData) + 1).ToString() + ".";
                        // The (免) tag applies when SaleAmount is 0, except on gift items.
                        if (_saleOrderData.SaleAmount == 0.00M && saleItemData.DiscountReason != DiscountReason.Gift)//免单
                        {
                            _itemname = _itemname + "(免)" + saleItemData.PrintItemName;
                        }
                        else if (saleItemData.SaleQuantity == 0 && saleItemData.ReturnSaleQty > 0)
                        {
                            _itemname = _itemname + "(已退)" + saleItemData.ItemName;
                            // The returned quantity is written into this copy's own list, so later
                            // copies still show the 已退 tag.
                            saleItemData.SaleQuantity = saleItemData.ReturnSaleQty;
                        }
                        else if (true == this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                        {
                            string _labelname = string.Empty;
                            if (!string.IsNullOrEmpty(saleItemData.DiscountReasonText))
                            {
                                _labelname = "(" + saleItemData.DiscountReasonText + ")";
                            }
                            _itemname = _itemname + _labelname + saleItemData.ItemName + saleItemData.PrintAttachroperty;
                        }
                        else
                        {
                            _itemname += saleItemData.PrintItemName;
                        }

                        #region 促销打印
                        if (true == this.printTicketProxy.ReceiptDetailModel.IsBillPrintDiscount && saleItemData.DiscountType != DiscountType.ManualDiscountPercent && saleItemData.DiscountType != DiscountType.ManualDiscountFixed && saleItemData.DiscountType != DiscountType.ManualDiscPosPercent)
                        {
                            _itemname += saleItemData.PrintAttachroperty_Discount;
                        }
                        #endregion
                        printerDriver.ColumnPrint(_itemname, _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 2, -1, false);

                        _itemqty = saleItemData.SaleQuantity.ToString("0.###");
                        if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                        {
                            _itemqty = _itemqty + "/" + (string.IsNullOrEmpty(saleItemData.UnitName) ? "无" : saleItemData.UnitName);
                        }
                        printerDriver.ColumnPrint(_itemqty, _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 6, 0, false);

                        // The row amount includes attachment and child amounts, formatted with up
                        // to two decimals.
                        _itemAmount = saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                        printerDriver.ColumnPrint(_itemAmount.ToString("#0.##"), _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 3, 1);
                        #region 备注
                        if (!string.IsNullOrEmpty(saleItemData.Memo) && !saleItemData.Memo.Equals("Premium"))
                        {
                            _memoContentFont = this.ToFontSize(this.printTicketProxy.MemoFont);
                            // Memos, except "Premium", print on their own full-width row under the
                            // item.
                            printerDriver.ColumnPrint("  [备注:" + saleItemData.Memo + "]", _memoContentFont[0], _memoContentFont[1], false, this.printTicketProxy.PrinterByte, 1);
                        }
                        #endregion
                        foreach (SaleItemData childItem in saleItemData.ChildItems)
                        {
                            printerDriver.ColumnPrint("  [套]" + childItem.PrintItemName, 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                            _itemqty = childItem.SaleQuantity.ToString("0.###");
                            if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                            {
                                _itemqty = _itemqty + "/" + (string.IsNullOrEmpty(saleItemData.UnitName) ? "无" : saleItemData.UnitName);
                            }
                            printerDriver.ColumnPrint(_itemqty, 1, 1, false, this.printTicketProxy.PrinterByte / 6, 0, false);
                            printerDriver.ColumnPrint("0", 1, 1, false, this.printTicketProxy.PrinterByte / 3, 1);
                        }
                    }
                    printerDriver.PrintDivisionString();
                    // SaleAmount is recalculated from the printed lines' real, attachment and
                    // child amounts.
                    _saleOrderData.SaleAmount = 0.00M;
                    foreach (SaleItemData item in _saleItemList)
                    {
                        _saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                    }

                    // Rounding-off (ODD) payments are summed and taken off the amount due; for
                    // example, 35.5 − 0.5 prints 35.00.
                    decimal _discountAmount = 0.00M;
                    foreach (PayItemData iitem in _saleOrderData.PayList)
                    {
                        //抹零金额
                        if (iitem.PayMode.PayModeCode == "ODD")
                        {
                            _discountAmount += iitem.PayAmount;
                        }
                    }

                    decimal _printTotalAmont = 0.00M;
                    //拒单需要含加料
                    if (_isReturn)
                    {
                        // For a return, the original total including attachments is rounded to 2
                        // places, so the discount shows as original minus actual; for example, 120
                        // − 100 = 20.00.
                        _printTotalAmont = Math.Round(_saleOrderData.ItemList.Sum(f => f.OriginalRealAmount + f.OriginalAttcahAmount + f.OriginalChildAttcahAmount + f.OriginalChildddPriceAmount), 2);

                    }
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount)
                    {
                        printerDriver.ColumnPrint("折扣金额:", 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                        if (_isReturn)
                        {
                            printerDriver.ColumnPrint((_printTotalAmont - _saleOrderData.SaleAmount).ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
                        }
                        else
                        {
                            printerDriver.ColumnPrint(_saleOrderData.DiscountAmount.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
                        }
                    }

                    // The amount due prints only when IsBillPrintAmountdue is false.
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintAmountdue == false)
                    {
                        printerDriver.ColumnPrint("应付金额:", 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                        decimal _amountdue = _saleOrderData.SaleAmount - _discountAmount;
                        printerDriver.ColumnPrint(_amountdue.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
                    }
                    // The rounding-off line appears only when it is switched on and some ODD
                    // amount is above 0.
                    if (this.printTicketProxy.ReceiptDetailModel.IsBillPrintOdd && _discountAmount > 0)
                    {
                        printerDriver.ColumnPrint("抹零金额:", 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);

                        printerDriver.ColumnPrint(_discountAmount.ToString("#0.00"), 1, 1, false, this.printTicketProxy.PrinterByte / 2, 1);
                    }
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    printerDriver.Print(" ", 1, 1, false);
                    // 切纸
                    printerDriver.CutPaper();
                    printerDriver.ClosePrinter();
                    // Cleared after a clean close, so the catch does not try to close it again.
                    printerDriver = null;

                    #endregion

                    if (i != this.printTicketProxy.TotalPrinterNoteCount - 1)
                    {
                        if (this.printTicketProxy.PrinterNoteSleep > 0)
                        {
                            Thread.Sleep(this.printTicketProxy.PrinterNoteSleep * 1000);    //打印间隔
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("总单第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // A driver left open by a failure is closed once, and errors from that close are
                // swallowed, so the retry logic below still runs.
                if (printerDriver != null)
                {
                    try
                    {
                        printerDriver.ClosePrinter();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Up to three retries with a one-second pause; each retry rebuilds every copy from
                // the caller's lists.
                if (tryagain <= 3)
                {
                    Thread.Sleep(1000);
                    tryagain = tryagain + 1;
                    _result = this.TotalReceipt(_orisaleOrderData, _orisaleItemDatas, _showPrintAgainText, _isReturn, tryagain);
                }
                else
                {
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        _result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        _result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else
                    {
                        _result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }
                    return _result;
                }

            }
            return _result;
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="_orisaleOrderData"></param>
        /// <param name="_orisaleItemDatas"></param>
        /// <param name="_showPrintAgainText"></param>
        /// <param name="tryagain"></param>
        /// <returns></returns>
        public SQLResult<string> PrintLabel(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _showPrintAgainText, int tryagain = 1)
        {
            //日志记录
            GLog.Instance.WriteLog(string.Format("标签打印:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName, new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _orisaleOrderData.OrderNo,
                _orisaleItemDatas.Count), GLogEnum.Normal);

            // Only ErrMessage is used; it stays empty on success, on forwarding, on a source not
            // allowed for labels and on the LabelPrinter path.
            SQLResult<string> _result = new SQLResult<string>();

            // With LabelPrinterWay "Y", LabelPrinter handles the whole job and an empty result
            // returns at once, before master forwarding and the LabelPrinterOpen switch.
            if (SQLiteSystemParmProxy.GetValue("LabelPrinterWay", "N", -1) == "Y")
            {
                new Evmetor.Client.WinApps.POS.SmartPos.Proxy.Printer.LabelPrinter().Print(
                                                                                        _orisaleOrderData,
                                                                                        _orisaleItemDatas,
                                                                                        this.printLabelProxy,
                                                                                        this.printTicketProxy);
                return _result;
            }

            if (new SQLiteSyncSaleProxy().IsMasterPos == false)
            {
                if (EasyConfig.EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
                    {
                        _result.ErrMessage = string.Format("空订单[{0}]不打印标签", _orisaleOrderData.OrderNo);
                        return _result;
                    }

                    SaleOrderData _masterSaleOrderData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    _masterSaleOrderData.ItemList = new List<SaleItemData>();
                    foreach (SaleItemData _masterSaleItemData in _orisaleItemDatas)
                    {
                        SaleItemData itemData = Serial.Copy(_masterSaleItemData) as SaleItemData;
                        _masterSaleOrderData.ItemList.Add(itemData);
                    }
                    Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService.WebServiceClientProxy webServiceClientProxy = new Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService.WebServiceClientProxy();
                    // Forwarding to the master uses the same copy-and-rebuild steps as
                    // SaleReceipt, with first argument 8.
                    SQLResult<Newtonsoft.Json.Linq.JObject> _webResult = webServiceClientProxy.WebServicePrint(8, _masterSaleOrderData, "", _showPrintAgainText, false);
                    if (!string.IsNullOrEmpty(_webResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印标签失败:{0}", _webResult.ErrMessage), GLogEnum.Normal);
                        _result.ErrMessage = _webResult.ErrMessage;
                        return _result;
                    }
                    return _result;
                }
            }

            // The local label path needs the LabelPrinterOpen switch, separate from the receipt
            // printer switch.
            if (SQLiteSystemParmProxy.GetValue("LabelPrinterOpen", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("标签打印设置未开启");
                return _result;
            }

            try
            {
                // Orders from sources not allowed by the label settings return an empty result,
                // which is not an error.
                if (!this.ValidateLabelPrint(_orisaleOrderData))
                {
                    return _result;
                }

                SaleOrderData _saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                // Items are deep-copied, so the [套] renaming of set-meal children below stays off
                // the caller's items.
                List<SaleItemData> _saleItemDatas = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;
                // Labels go to a PDF-type channel named by the label printer setting, with
                // CharSize in the place of PrinterByte.
                PrinterDriver printerDriver = new PrinterDriver(new ChannelInitParam() { PrinterType = PrinterTypeEnum.PDF, PrinterName = this.printLabelProxy.PrintName }, this.printLabelProxy.CharSize, null);
                // Margins are set before the printer is opened.
                printerDriver.TopMargin = this.printLabelProxy.TopMargin;
                printerDriver.LeftMargin = this.printLabelProxy.LeftMargin;
                printerDriver.OpenPrinter();
                //打印内容
                List<SaleItemData> _itemDataList;
                // An item or child is labelled when its LabelPrint is "Y" or "1".
                Func<SaleItemData, bool> _where = f =>
                {
                    return f.LabelPrint == "Y" || f.LabelPrint == "1";
                };
                _itemDataList = _saleItemDatas.Where(_where).ToList();
                // Total label count: the whole quantity for plain items, or the summed whole
                // quantities of labelled children for set meals, with decimals cut (2.5 gives 2).
                // For example, a plain item ×2 plus a set meal with two labelled children ×1 gives
                // 4.
                int _sumCount = _itemDataList.Sum(f =>
                {
                    if (f.ChildItems == null || f.ChildItems.Count == 0)
                        return (int)f.SaleQuantity;
                    else
                        return f.ChildItems.Where(_where).ToList().Sum(v => (int)v.SaleQuantity);
                });
                //日志记录
                if (_sumCount > 0)
                {
                    string _childItemNames = string.Join(",", _itemDataList.Select(f => f.ItemName).ToList());
                    GLog.Instance.WriteLog(string.Format("标签打印:单号[{0}],菜品[{1}]", _orisaleOrderData.OrderNo, _childItemNames), GLogEnum.Normal);
                }

                // _count numbers the labels from 1 up to the total, across all items.
                int _count = 0;
                foreach (SaleItemData _item in _itemDataList)
                {
                    if (_item.ChildItems == null || _item.ChildItems.Count == 0)
                    {
                        // One label per whole unit; a quantity below 1 prints none.
                        int _total = (int)_item.SaleQuantity;
                        for (int i = 0; i < _total; i++)
                        {
                            _count += 1;
                            this.PrintLabelContent(printerDriver, _saleOrderData, _item, _sumCount, _count);
                        }
                    }
                    else
                    {
                        //组合商品是否有需要打印?分单打印
                        foreach (SaleItemData _childItem in _item.ChildItems.Where(_where).ToList())
                        {
                            // Children are prefixed [套] on the copied item data, so the name field
                            // shows the prefix.
                            _childItem.ItemData.ItemName = "[套]" + _childItem.ItemData.ItemName;
                            int _total = (int)_childItem.SaleQuantity;
                            for (int i = 0; i < _total; i++)
                            {
                                _count += 1;
                                this.PrintLabelContent(printerDriver, _saleOrderData, _childItem, _sumCount, _count);
                            }
                        }
                    }
                }
                // The driver is closed once after all labels. An exception before this skips the
                // close and goes to the retry.
                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("标签第{0}次打印失败,请检查标签打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // Up to three retries with a one-second pause, each starting again from the
                // caller's lists.
                if (tryagain <= 3)
                {
                    Thread.Sleep(1000);
                    tryagain = tryagain + 1;
                    _result = this.PrintLabel(_orisaleOrderData, _orisaleItemDatas, _showPrintAgainText, tryagain);
                }
                else
                {
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        _result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        _result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else
                    {
                        _result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }
                    return _result;
                }
            }
            return _result;
        }

        /// <summary>
        /// Builds the label font for a size name: 宋体 at the point size from LableToFontSize, bold
        /// when asked.
        /// </summary>
        public Font GetFont(string _fontsize, bool _isBold)
        {
            FontStyle _fs = FontStyle.Regular;
            if (_isBold == true)
            {
                _fs = FontStyle.Bold;
            }
            return new Font("宋体", this.LableToFontSize(_fontsize), _fs, GraphicsUnit.Point, 134);

        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> OpenCashBox(int tryagain = 1)
        {
            // Data starts true and is set to false only for a missing channel or after the last
            // failed attempt.
            SQLResult<bool> _reprint = new SQLResult<bool>();
            _reprint.Data = true;
            ChannelInitParam _printerInitParam = this.ReceiptInitParam();

            // A null channel comes from printer type NONE or an unknown type.
            if (_printerInitParam == null)
            {
                _reprint.ErrMessage = "请先设置小票打印!";
                _reprint.Data = false;
                return _reprint;
            }
            try
            {
                PrintCmdParam printcmdparam = new PrintCmdParam();
                // The drawer command bytes come from the CashBoxInst parameter, with a built-in
                // default when it is absent, converted by StrTobytArr.
                printcmdparam.OpenCashBoxCmd = printcmdparam.StrTobytArr(SQLiteSystemParmProxy.GetValue("CashBoxInst", "27,112,0,128,128", -1));
                // This driver receives the command parameters and is not opened or closed here;
                // only OpenCashBox is called on it.
                PrinterDriver printerDriver = new PrinterDriver(_printerInitParam, this.printTicketProxy.PrinterByte, null, printcmdparam);
                printerDriver.OpenCashBox();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("开钱箱第{0}次打开失败,请检查打印机是否正常！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // Up to three retries 500 ms apart; the last failure sets Data to false with a
                // classified message.
                if (tryagain <= 3)
                {
                    Thread.Sleep(500);
                    tryagain = tryagain + 1;
                    _reprint = this.OpenCashBox(tryagain);
                }
                else
                {
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        _reprint.ErrMessage = string.Format("{0}\n{1}", "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        _reprint.ErrMessage = string.Format("{0}\n{1}", "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else
                    {
                        _reprint.ErrMessage = ex.Message;
                    }
                    _reprint.Data = false;
                    return _reprint;
                }
            }
            return _reprint;
        }

        /// <summary>
        /// 存/取酒单
        /// </summary>
        /// <param name="_storageData"></param>
        /// <returns></returns>
        public SQLResult<string> WineStorageSheet(WineStorageData _storageData)
        {
            //日志记录
            GLog.Instance.WriteLog(string.Format("存/取酒单:from {0}.{1}();时间[{2}],单号[{3}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                _storageData.SheetNo), GLogEnum.Normal);
            // Only ErrMessage is used; an empty message means the slip printed.
            SQLResult<string> _result = new SQLResult<string>();
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("小票打印设置未开启");
                return _result;
            }

            //只保留本次存/取的明细
            if (_storageData.WineStorageDetail != null)
            {
                // Detail rows are narrowed to those with a stored or taken count above 0, matching
                // the slip type. This replaces the list on the object the caller passed.
                if (_storageData.StorageType == StorageType.Storage)
                {
                    _storageData.WineStorageDetail = _storageData.WineStorageDetail.Where(x => x.StorageNumber > 0).ToList();
                }
                if (_storageData.StorageType == StorageType.Taken)
                {
                    _storageData.WineStorageDetail = _storageData.WineStorageDetail.Where(x => x.TakenNumber > 0).ToList();
                }
            }
            // Nothing prints when no rows are left.
            if (_storageData.WineStorageDetail == null || _storageData.WineStorageDetail.Count == 0)
            {
                _result.ErrMessage = string.Format("订单[{0}]的明细为空不打印", _storageData.SheetNo);
                return _result;
            }

            try
            {
                bool _isStorage = _storageData.StorageType == StorageType.Storage;
                PrinterDriver printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                printerDriver.OpenPrinter();
                printerDriver.ColumnPrint(_isStorage ? "存酒单" : "取酒单", 2, 2, true, this.printTicketProxy.PrinterByte, 0);
                printerDriver.ColumnPrint("储存编号:" + _storageData.SheetNo, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("储取人:" + _storageData.CustomerName, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("持单据号:" + _storageData.CustomNo, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("存酒位置:" + _storageData.CabinetName, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("存物时间:" + _storageData.OperDate.ToString("yyyy-MM-dd HH:mm"), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.ColumnPrint("操作人:" + _storageData.OperName, 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                if (_isStorage)
                {
                    // Deposits show the amount due; withdrawals show the amount paid.
                    printerDriver.ColumnPrint("应收费用:" + _storageData.Amount.ToString("#0.##"), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                }
                else
                {
                    printerDriver.ColumnPrint("实收费用:" + _storageData.PayAmount.ToString("#0.##"), 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                }
                printerDriver.ColumnPrint((_isStorage ? "存酒" : "取酒") + "情况", 1, 1, false, this.printTicketProxy.PrinterByte, 0);
                printerDriver.ColumnPrint("名称", 1, 1, false, this.printTicketProxy.PrinterByte / 2, -1, false);
                printerDriver.ColumnPrint("数量", 1, 1, false, this.printTicketProxy.PrinterByte / 6, 0, false);
                printerDriver.ColumnPrint("有效期", 1, 1, false, this.printTicketProxy.PrinterByte / 3, 1);
                printerDriver.PrintDivisionString();

                int[] _contentFont = this.ToFontSize(this.printTicketProxy.ContentFont);
                string _itemname = string.Empty;
                int _number = 0;
                foreach (WineStorageDetail _detail in _storageData.WineStorageDetail)
                {
                    _itemname = (_storageData.WineStorageDetail.IndexOf(_detail) + 1).ToString() + "." + _detail.ItemName;
                    // The quantity cell shows StorageNumber or TakenNumber to match the slip type.
                    _number = _isStorage ? _detail.StorageNumber : _detail.TakenNumber;
                    printerDriver.ColumnPrint(_itemname, _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 2, -1, false);
                    printerDriver.ColumnPrint(_number.ToString(), _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 6, 0, false);
                    printerDriver.ColumnPrint(_detail.ExpiryDate.ToString("yyyy-MM-dd"), _contentFont[0], _contentFont[1], false, this.printTicketProxy.PrinterByte / 3, 1);
                }
                printerDriver.PrintDivisionString();
                printerDriver.ColumnPrint("签名:", 1, 1, false, this.printTicketProxy.PrinterByte, -1);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);
                printerDriver.Print(" ", 1, 1, false);

                // 切纸
                printerDriver.CutPaper();
                printerDriver.ClosePrinter();
            }
            catch (Exception ex)
            {
                // No retry here: the first failure returns the classified error text.
                GLog.Instance.WriteLog(string.Format("存/取酒单打印失败,请检查小票打印设置！\n{0}", ex.Message), GLogEnum.Error);
                if (ex.Message.Contains("连接网络端口超时"))
                {
                    _result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}\n{2}", _storageData.SheetNo, "请检查打印机是否连接正常或已关机", ex.Message);
                }
                else if (ex.Message.Contains("连接失败"))
                {
                    _result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}\n{2}", _storageData.SheetNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                }
                else
                {
                    _result.ErrMessage = string.Format("存/取酒单打印订单[{0}]异常：{1}\n{2}", _storageData.SheetNo, ex.Message, ex.StackTrace);
                }
                return _result;
            }
            return _result;
        }

        /// <summary>
        /// 工行单据打印(打印后删除单据文件)
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public SQLResult<string> PrintICBCSheet(string filePath)
        {
            //日志记录
            GLog.Instance.WriteLog(string.Format("工行单据打印:from {0}.{1}();时间[{2}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), GLogEnum.Normal);
            // Only ErrMessage is used; an empty message means the file printed and was deleted.
            SQLResult<string> _result = new SQLResult<string>();
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
            {
                _result.ErrMessage = string.Format("小票打印设置未开启");
                return _result;
            }
            // A missing file is reported before the printer is touched.
            if (!System.IO.File.Exists(filePath))
            {
                _result.ErrMessage = string.Format("打印的文件不存在");
                return _result;
            }

            try
            {
                // Lines are read with the system's default ANSI encoding.
                string[] _lines = System.IO.File.ReadAllLines(filePath, Encoding.Default);
                PrinterDriver printerDriver = new PrinterDriver(ReceiptInitParam(), this.printTicketProxy.PrinterByte, null);

                printerDriver.OpenPrinter();
                // An empty file still opens and closes the printer and is then deleted.
                if (_lines.Length != 0)
                {
                    for (int _index = 0; _index < _lines.Length; _index++)
                    {
                        //首行加粗居中,第二行居中,其余居左
                        if (_index == 0)
                        {
                            printerDriver.PrintLine(_lines[_index], 1, 1, true, 0);
                        }
                        else if (_index < 2)
                        {
                            printerDriver.PrintLine(_lines[_index], 1, 1, false, 0);
                        }
                        else
                        {
                            printerDriver.PrintLine(_lines[_index], 1, 1, false, -1);
                        }
                    }
                }
                // No paper feed or cut is sent after the file's lines.
                printerDriver.ClosePrinter();
                // The file is deleted only after the lines have printed and the printer has
                // closed; on an exception it stays on disk.
                System.IO.File.Delete(filePath);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("工行单据打印失败,请检查小票打印设置！\n{0}", ex.Message), GLogEnum.Error);
                if (ex.Message.Contains("连接网络端口超时"))
                {
                    _result.ErrMessage = string.Format("工行单据打印异常：{0}\n{1}", "请检查打印机是否连接正常或已关机", ex.Message);
                }
                else if (ex.Message.Contains("连接失败"))
                {
                    _result.ErrMessage = string.Format("工行单据打印异常：{0}\n{1}", "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                }
                else
                {
                    _result.ErrMessage = string.Format("工行单据打印异常：{0}\n{1}", ex.Message, ex.StackTrace);
                }
                return _result;
            }
            return _result;
        }

        /// <summary>
        /// 打印机类型
        /// </summary>
        /// <param name="printerType"></param>
        /// <returns></returns>
        private PrinterTypeEnum ToPrinterType(PrinterType printerType)
        {
            // NONE, WIN and any unknown type map to the PDF channel type.
            switch (printerType)
            {
                case PrinterType.NONE: return PrinterTypeEnum.PDF;
                case PrinterType.TCP: return PrinterTypeEnum.TCP;
                case PrinterType.BLUETOOTH: return PrinterTypeEnum.BLUETOOTH;
                case PrinterType.COM: return PrinterTypeEnum.COM;
                case PrinterType.LPT: return PrinterTypeEnum.LPT;
                case PrinterType.WIN: return PrinterTypeEnum.PDF;
                default: return PrinterTypeEnum.PDF;
            }
        }

        private ChannelInitParam ReceiptInitParam()
        {
            #region 收据通道参数
            // Builds the receipt printer's channel settings from printTicketProxy. Printer types
            // without a case below, NONE included, return null.
            ChannelInitParam _printerInitParam = new ChannelInitParam();
            _printerInitParam.PrinterType = this.ToPrinterType(this.printTicketProxy.PrinterType);
            switch (this.printTicketProxy.PrinterType)
            {
                case Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print.PrinterType.TCP:
                    _printerInitParam.Ip = this.printTicketProxy.PrinterTcpIP;
                    // TCP needs the IP and a numeric port text; a non-numeric port throws
                    // FormatException.
                    _printerInitParam.Port = int.Parse(this.printTicketProxy.PrinterTcpPort);
                    break;
                case Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print.PrinterType.COM:
                    // The port number is the text after the three-letter prefix, e.g. "COM3" gives 3
                    // and "COM12" gives 12.
                    _printerInitParam.PortNum = int.Parse(this.printTicketProxy.PrinterSerialPort.Substring(3));
                    // Serial settings are parsed from text; byte size and stop bits are trimmed
                    // before parsing.
                    _printerInitParam.BaudRate = int.Parse(this.printTicketProxy.BaudRate);
                    // The parity name is turned into its letter code by GetParityValue.
                    _printerInitParam.Parity = this.GetParityValue(this.printTicketProxy.Parity);
                    _printerInitParam.ByteSize = byte.Parse(this.printTicketProxy.ByteSize.Trim());
                    _printerInitParam.StopBits = byte.Parse(this.printTicketProxy.StopBits.Trim());
                    break;
                case Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print.PrinterType.LPT:
                    _printerInitParam.LptName = this.printTicketProxy.PrinterLptPort;
                    break;
                // Windows printers also pass the EnableNew switch and the print type setting.
                case Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print.PrinterType.WIN:
                    _printerInitParam.PrinterName = this.printTicketProxy.PrintName;
                    _printerInitParam.PrinterNew = this.printTicketProxy.ReceiptDetailModel.EnableNew;
                    _printerInitParam.WinPrintType = this.printTicketProxy.WinPrintType;
                    break;
                // Bluetooth gets only the channel type, with no other fields.
                case Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Print.PrinterType.BLUETOOTH:
                    break;
                default:
                    _printerInitParam = null;
                    break;
            }
            return _printerInitParam;
            #endregion
        }

        /// <summary>
        /// Maps a parity setting name to its letter code: O, E, M or S. 无 and any other text give
        /// N.
        /// </summary>
        public char GetParityValue(string ParityName)
        {
            char parity = 'N';
            switch (ParityName)
            {
                case "奇校验":
                    parity = 'O';
                    break;
                case "偶校验":
                    parity = 'E';
                    break;
                case "Mark":
                    parity = 'M';
                    break;
                case "Space":
                    parity = 'S';
                    break;
                case "无":
                default:
                    parity = 'N';
                    break;
            }

            return parity;
        }

        /// <summary>
        /// Adds one label line to _listPrint in 宋体 at the given size, bold when asked. Empty text
        /// becomes a single space, so the line is still added.
        /// </summary>
        public void WriteLine(List<Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable> _listPrint, string text,
            float _fontsize = 9F
            , bool isBold = false
            , string align = "left"
            , int lineWidth = 0
            )
        {
            if (string.IsNullOrEmpty(text))
                text = " ";
            int _outTextWidth = GetTextLength(text);

            Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable _content = new Evmetor.Client.WinApps.POS.PrintDriver.Channel.PrintOutContentLable();
            _content.Text = text;
            FontStyle _fs = FontStyle.Regular;
            if (isBold == true)
            {
                _fs = FontStyle.Bold;
            }
            Font _font = new Font("宋体", _fontsize, _fs, GraphicsUnit.Point, 134);
            _content.ContentFont = _font;
            _listPrint.Add(_content);

        }

        /// <summary>
        /// Byte length of a string in the system ANSI encoding; how many bytes a Chinese character
        /// counts depends on the machine's code page.
        /// </summary>
        int GetTextLength(string _str)
        {
            Encoding enc = Encoding.Default;
            return enc.GetBytes(_str).Length;//获得字符串的ANSI编码字节数
        }
    }
}
