/*
 * Prints an order's total receipt, either on the configured receipt printer or into a preview. On
 * a POS that is not the master, with MasterServerPrint set to "1", it copies the order and items,
 * hands them to the web service print call and returns without printing locally. Otherwise it
 * checks the system parameters that enable the print, copies the data and prints
 * TotalPrinterNoteCount tickets: head lines, title, header, column titles, item details, totals
 * and footer, then cuts the paper. All settings come from the shared printTotalTicketProxy, and
 * the m_isPrintPreView field decides whether a preview proxy or a real driver is built. On an
 * exception it closes the driver, logs, and calls itself again with an attempt counter, then turns
 * the final failure into an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading;

using EasyConfig;


using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartLog;


using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        #region ------------------- 小票总单打印 -------------------

        /// <summary>
        /// Returns a result whose ErrMessage is set when printing is refused or fails, and left
        /// empty on success. tryagain numbers the attempts, starting at 1. The isPrintPreview
        /// parameter only marks items and skips the settings check; the driver choice depends on
        /// the m_isPrintPreView field instead.
        /// </summary>
        public SQLResult<string> TotalReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas,
            bool _showPrintAgainText = false, bool _isReturn=false, bool _rePrint = false, int tryagain = 1, bool isPrintPreview = false, string _title= "总单")
        {
            if (isPrintPreview)
            {
                // In preview every passed item is marked Choosed. These are the caller's own
                // objects, changed before any copy is made.
                foreach (var onei in _orisaleItemDatas)
                {
                    onei.ProgressState = SaleItemProgressStatus.Choosed;
                }
            }

            // Stack frame 1 is the caller, so the log shows which type and method asked for the
            // print, with the order number and item count.
            GLog.Instance.WriteLog("小票总单:" + string.Format("from {0}.{1}();时间[{2}],单号[{3}],品项条数[{4}]",
                new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName, new StackTrace().GetFrame(1).GetMethod().Name, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                _orisaleOrderData.OrderNo, _orisaleItemDatas.Count), GLogEnum.MethodDetail);

            var result = new SQLResult<string>();
            // A new SQLiteSyncSaleProxy is asked whether this POS is the master. Only a non-master
            // with the MasterServerPrint config set to "1" forwards the print; a master, or a
            // non-master without that setting, falls through to local printing.
            if (!(new SQLiteSyncSaleProxy().IsMasterPos))
            {
                if (EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
                    {
                        result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
                        return result;
                    }
                    // The order is deep-copied and its ItemList is replaced by copies of the
                    // passed items, so the forwarded order carries exactly the items given here
                    // and not the order's own list.
                    SaleOrderData copySaleOrder = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    copySaleOrder.ItemList = new List<SaleItemData>();
                    foreach (var item in _orisaleItemDatas)
                    {
                        SaleItemData copySaleItem = Serial.Copy(item) as SaleItemData;
                        copySaleOrder.ItemList.Add(copySaleItem);
                    }
                    // Only ErrMessage of the reply is checked. An empty error returns an empty
                    // result, which counts as success, and nothing is printed locally.
                    SQLResult<JObject> mstr = new WebServiceClientProxy().WebServicePrint(2, copySaleOrder, "", _showPrintAgainText, _isReturn);
                    if (!string.IsNullOrEmpty(mstr.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印小票总单失败:{0}", mstr.ErrMessage), GLogEnum.MethodDetail);
                        result.ErrMessage = mstr.ErrMessage;
                        return result;
                    }
                    return result;
                }
            }
            // A preview skips the on/off settings, so it can be shown even when printing is
            // disabled.
            if (!isPrintPreview)
            {
                // Order numbers containing "YD" are checked against IsPrintPreBillList, which
                // defaults to "Y". All other orders use IsPrintBillList, which defaults to "N", so
                // those print only when the parameter is set explicitly.
                if (!string.IsNullOrWhiteSpace(_orisaleOrderData.OrderNo) && _orisaleOrderData.OrderNo.Contains("YD"))
                {
                    if (SQLiteSystemParmProxy.GetValue("IsPrintPreBillList", "Y") != "Y")
                    {
                        result.ErrMessage = string.Format("预打项总单打印设置未开启");
                        return result;
                    }
                }
                else
                {
                    if (SQLiteSystemParmProxy.GetValue("IsPrintBillList", "N") != "Y")
                    {
                        result.ErrMessage = string.Format("小票总单打印设置未开启");
                        return result;
                    }
                }
            }

            

            // The local path also refuses an empty item list and returns an error naming the
            // order.
            if (_orisaleItemDatas.Count <= 0)
            {
                result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
                return result;
            }

            // _title gains the package and flow-number parts inside the copy loop. oriTitle keeps
            // the caller's text so that a retry starts again from it.
            string oriTitle = _title;
            IPrinterDriver printerDriver = null;
            try
            {
                SaleOrderData orisaleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData); //打印里对品项数据有处理,传全拷贝

                // The item list is copied once, outside the loop. Later copies therefore reuse the
                // list that was already filtered in the first pass.
                var debug = Serial.Copy(_orisaleItemDatas);
                bool IsBoldRemark = printTotalTicketProxy.IsBoldRemark;
                bool IsBoldContent = printTotalTicketProxy.IsBoldContent;
                bool IsBoldSuffix = printTotalTicketProxy.IsBoldSuffix;

                // Each array is used as two values, element 0 and element 1, passed as the two
                // font-size arguments of ColumnPrint for content, memo and footer text.
                int[] ContentFonts = this.ToFontSize(printTotalTicketProxy.ContentFont);
                int[] MemoFonts = this.ToFontSize(printTotalTicketProxy.MemoFont);
                int[] EndFonts = this.ToFontSize(printTotalTicketProxy.EndFont);


                // Each pass prints one complete ticket. A count of zero prints nothing and returns
                // an empty result.
                for (int i = 0; i < printTotalTicketProxy.TotalPrinterNoteCount; i++)
                {
                    List<SaleItemData> dstr1 = debug as List<SaleItemData>;
                    // When IsBillPrintReturn is off, zero-quantity items are removed. The loop
                    // runs backwards so that RemoveAt does not shift items that have not been
                    // checked yet.
                    if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintReturn)
                    {
                        //去掉零数量品项 打印里对品项数据有处理 在此处理
                        for (var c = dstr1.Count() - 1; c >= 0; c--)
                        {
                            if (dstr1[c].SaleQuantity == 0)
                            {
                                dstr1.RemoveAt(c);
                            }
                        }
                    }

                    // The merged list is used only when merging reports no error and returns at
                    // least one item; otherwise the unmerged list is printed.
                    if (SQLiteSystemParmProxy.GetValue("TO_IsMergeSameItem", "N") == "Y")
                    {
                        var v = SaleOrderTool.MergeSameSaleItemData(dstr1, true);
                        if (string.IsNullOrEmpty(v.ErrMessage))
                        {
                            if (v.Data != null && v.Data.Count > 0)
                            {
                                dstr1 = v.Data;
                            }
                        }
                    }
                    // The printed items become the order's ItemList. The amount totals further
                    // down are summed from this list.
                    orisaleOrderData.ItemList = dstr1;
                    // For a return the order type is changed, and every item and child item is
                    // marked RETURN before its default amounts are recalculated. This happens
                    // before any amount is summed below.
                    if (_isReturn)
                    {
                        orisaleOrderData.SaleType = OrderType.ReturnSale;
                        foreach (var item in dstr1)
                        {
                            item.ActionType = SeleItemActionType.RETURN;
                            if (item.ChildItems != null && item.ChildItems.Any())
                            {
                                item.ChildItems.ForEach(n =>
                                {
                                    n.ActionType = SeleItemActionType.RETURN;
                                });
                            }
                            SaleOrderTool.CalculateItemDefaultAmount(item);
                        }
                    }
                    var channelInitParam = new ChannelInitParam();
                    if (m_isPrintPreView)
                    {
                        channelInitParam.PrinterType = ToPrinterType(printTotalTicketProxy.PrinterType);
                        channelInitParam.PrinterName = printTotalTicketProxy.PrintName;
                        channelInitParam.PrinterNew = printTotalTicketProxy.ReceiptDetailModel.EnableNew;
                        channelInitParam.WinPrintType = (Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel)printTotalTicketProxy.WinPrintType;
                        printerDriver = new PrintTotalPreViewProxy(channelInitParam, printTotalTicketProxy.PrinterByte, this.m_printTotalContentData);
                        if (this.m_printTotalContentData != null)
                        {
                            // The first two characters of PrinterSize are read as the paper width.
                            // For example "80mm" gives 80, which sets both Width and RealWidth; a
                            // non-numeric prefix leaves the widths unchanged.
                            string strsub = printTotalTicketProxy.PrinterSize.Substring(0, 2);
                            int ioffice;
                            if (!string.IsNullOrEmpty(strsub))
                            {
                                if (int.TryParse(strsub, out ioffice))
                                {
                                    this.m_printTotalContentData.RealWidth = this.m_printTotalContentData.Width = ioffice;
                                }
                            }
                        }
                    }
                    else
                    {
                        channelInitParam = this.TotalReceiptInitParam();
                        printerDriver = new PrinterDriver(channelInitParam, printTotalTicketProxy.PrinterByte);
                    }

                    // The driver is opened for each copy and closed again at the end of that copy.
                    printerDriver.OpenPrinter();

                    // BillHeadLine blank lines are fed before the title.
                    for (int j = 0; j < printTotalTicketProxy.ReceiptHeadModel.BillHeadLine; j++)
                    {
                        printerDriver.ColumnPrint("", 1, 1, false, printTotalTicketProxy.PrinterByte, 1, true);
                    }

                    // The package suffix is added only when it is not present, because _title
                    // keeps its changes across copies.
                    if (orisaleOrderData.IsPackage && !_title.Contains("打包"))
                    {
                        _title += "(打包)";
                    }

                    // The flow number goes in front of the title, e.g. FlowNo "12" gives "#12总单".
                    // AI orders never get it. _title keeps the prefix, so it is added only once.
                    if (!string.IsNullOrEmpty(orisaleOrderData.FlowNo) && orisaleOrderData.FromType != OrderFromType.AI && !_title.StartsWith("#" + orisaleOrderData.FlowNo))
                    {
                        _title = string.Format("#{0}{1}", orisaleOrderData.FlowNo, _title);
                    }

                    // The title is printed at font size 2 by 2 in bold.
                    printerDriver.ColumnPrint(_title, 2, 2, true, printTotalTicketProxy.PrinterByte, 0, true);

                    // By default itemlen is 6. When quantity is shown without amount, itemlen
                    // drops to 2, which gives the quantity column alignment 1 instead of 0 and
                    // left-aligns it. With neither column shown, the item name is left-aligned.
                    var itemlen = 6;
                    var isLeftAlignItem = false;
                    var isLeftAlignNumber = false;
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && !printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                    {
                        itemlen = 2;
                        isLeftAlignNumber = true;
                    }
                    if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && !printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                    {
                        isLeftAlignItem = true;
                    }

                    int dcpoint;
                    // PrintTotalContentHead prints the header and returns points through dcpoint.
                    // A value of -1 suppresses the points line further down.
                    this.PrintTotalContentHead(printerDriver, orisaleOrderData, _rePrint, _title, out dcpoint);

                    printerDriver.PrintDivisionString();
                    printerDriver.ColumnPrint("品项", ContentFonts[0], ContentFonts[1], IsBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isLeftAlignItem);
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                    {
                        printerDriver.ColumnPrint("数量", ContentFonts[0], ContentFonts[1], IsBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, itemlen < 6 ? 1 : 0, isLeftAlignNumber);
                    }
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
                    {
                        printerDriver.ColumnPrint("金额", ContentFonts[0], ContentFonts[1], IsBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, true);
                    }
                    
                    printerDriver.PrintDivisionString();

                    // Category grouping is used only outside preview. Each SubName group is
                    // printed under its name in 【】 and then its items.
                    if (printTotalTicketProxy.ReceiptDetailModel.IsCategory && !m_isPrintPreView)
                    {
                        //按照分类名称分组
                        var deInef = new Dictionary<string, List<SaleItemData>>();
                        deInef = dstr1.GroupBy(x => x.ItemData.SubName).ToDictionary(x => x.Key, x => x.ToList());  
                        foreach (var subNameData in deInef)
                        {
                            printerDriver.ColumnPrint(string.Concat("【", subNameData.Key, "】"), ContentFonts[0], ContentFonts[1], false, 1, 0, true);
                            TotalReceiptDetails(orisaleOrderData, subNameData.Value, ContentFonts, IsBoldContent, isLeftAlignItem, isLeftAlignNumber, true, itemlen, MemoFonts, IsBoldRemark, printerDriver, channelInitParam);
                        }
                    }
                    else
                    {
                        TotalReceiptDetails(orisaleOrderData, dstr1, ContentFonts, IsBoldContent, isLeftAlignItem, isLeftAlignNumber, true, itemlen, MemoFonts, IsBoldRemark, printerDriver, channelInitParam);
                    }

                    printerDriver.PrintDivisionString();
                    // SaleAmount is rebuilt from the printed items and replaces the stored value.
                    // Receipt totals therefore match the filtered or merged list.
                    orisaleOrderData.SaleAmount = 0; 
                    // 计算金额
                    decimal count = decimal.Zero;
                    foreach (var itemData in orisaleOrderData.ItemList)
                    {
                        decimal countc = decimal.Zero;
                        if (itemData.ChildItems != null)
                        {
                            // For child items with ItemCode "position", each attach property adds
                            // the absolute value of price × quantity, negated when the child is
                            // RETURN. For example, price 3 and quantity 2 on a returned child add
                            // -6. count sums over the whole order; countc sums per item.
                            if (itemData.ChildItems.Any(c => c.ItemCode == "position"))
                            {
                                foreach (var citem in itemData.ChildItems.FindAll(c => c.ItemCode == "position"))
                                {
                                    foreach (var ite in citem.AttachPropertyItemList)
                                    {
                                        var acType = citem.ActionType == SeleItemActionType.RETURN ? -1 : 1;
                                        count += Math.Abs(ite.Price * ite.Quantity) * acType;
                                        countc += Math.Abs(ite.Price * ite.Quantity) * acType; 
                                    }
                                }
                            }
                        }
                        // Each item adds its real, attach, child-attach and child add-price
                        // amounts plus its own position total. For example, 20 + 2 + 0 + 1 + 3
                        // adds 26.
                        orisaleOrderData.SaleAmount += itemData.SaleRealAmount + itemData.AttachAmount + itemData.ChildAttachAmount + itemData.ChildddPriceAmount + countc;
                    }
                    decimal payitem = 0; //抹零
                    // The rounding-off amount is the sum of payments whose pay mode code is
                    // "SSWR".
                    foreach (var itePay in orisaleOrderData.PayList)
                    {
                        if (itePay.PayMode.PayModeCode == "SSWR")
                            payitem += itePay.PayAmount;
                    }

                    decimal oSaleAmo = 0;

                    //退货打印单
                    if (_isReturn)
                    {
                        // For a return, the original amounts are summed and rounded to 2 places,
                        // plus the position total. The gap between this and the rebuilt SaleAmount
                        // is printed as the discount.
                        oSaleAmo = Math.Round(orisaleOrderData.ItemList.Sum(f => f.OriginalRealAmount + f.OriginalAttcahAmount + f.OriginalChildAttcahAmount + f.OriginalChildddPriceAmount), 2);
                        if (count != decimal.Zero)
                        {
                            oSaleAmo += count;
                        }
                    }


                    // Each label and each value gets a width of half the printer bytes minus 4.
                    // For example, 48 bytes gives 20.
                    int len = printTotalTicketProxy.PrinterByte / 2 - 4;

                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount)
                    {
                        if (_isReturn)
                        {
                            if ((oSaleAmo - orisaleOrderData.SaleAmount)!=0)
                            {
                                printerDriver.ColumnPrint("折扣金额:", EndFonts[0], EndFonts[1], IsBoldSuffix, len);
                                printerDriver.ColumnPrint((oSaleAmo - orisaleOrderData.SaleAmount).ToString("#0.00"), ContentFonts[0], ContentFonts[1], false, len, 1, true);
                            }
                        }
                        else
                        {
                            // Outside returns, the discount is printed only when it is negative,
                            // the position total is non-zero, and the two do not cancel out.
                            if (orisaleOrderData.DiscountAmount != 0  && orisaleOrderData.DiscountAmount<0 && count!=0 && orisaleOrderData.DiscountAmount + count != 0) 
                            {
                                printerDriver.ColumnPrint("折扣金额:", EndFonts[0], EndFonts[1], IsBoldSuffix, len);
                                printerDriver.ColumnPrint(orisaleOrderData.DiscountAmount.ToString("#0.00"), EndFonts[0], EndFonts[1], IsBoldSuffix, len, 1, true);
                            }
                        }
                    }

                    // The amount due is printed when IsBillPrintAmountdue is false. It equals
                    // SaleAmount minus the rounding-off, for example 100.30 - 0.30 prints 100.00.
                    if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintAmountdue)
                    {
                        printerDriver.ColumnPrint("应付金额:", EndFonts[0], EndFonts[1], IsBoldSuffix, len);
                        decimal val = orisaleOrderData.SaleAmount - payitem;
                        printerDriver.ColumnPrint(val.ToString("#0.00"), EndFonts[0], EndFonts[1], IsBoldSuffix, len, 1, true);
                    }
                    // The rounding-off line appears only when the amount is positive.
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintOdd && payitem>0)
                    {
                        printerDriver.ColumnPrint("抹零金额:", EndFonts[0], EndFonts[1], IsBoldSuffix, len);
                        printerDriver.ColumnPrint(payitem.ToString("#0.00"), EndFonts[0], EndFonts[1], IsBoldSuffix, len, 1, true);
                    }

                    if (dcpoint != -1 && printTotalTicketProxy.ReceiptBaseMoreModel.IsPrintCurrentSorce)
                    {
                        // Points are printed only for a member with a non-zero id and a member
                        // type.
                        if (orisaleOrderData.MemberInfo != null && orisaleOrderData.MemberInfo.MemberId != 0 && orisaleOrderData.MemberInfo.MemberTypeData != null)
                        {
                            printerDriver.ColumnPrint("本次获得积分", EndFonts[0], EndFonts[1], IsBoldSuffix, len);
                            printerDriver.ColumnPrint(dcpoint.ToString(), EndFonts[0], EndFonts[1], IsBoldSuffix, len, 1, true);
                        }
                    }

                    PrintTotalFooterConten(printerDriver);

                    // Four blank lines feed the paper past the cutter before the cut.
                    printerDriver.Print(" ");
                    printerDriver.Print(" ");
                    printerDriver.Print(" ");
                    printerDriver.Print(" ");
                    printerDriver.CutPaper();
                    printerDriver.ClosePrinter();
                    // The driver is cleared after closing, so the catch block does not close a
                    // finished copy again.
                    printerDriver = null;
                    // The pause in seconds is taken only between copies, never after the last
                    // copy.
                    if (i != printTotalTicketProxy.TotalPrinterNoteCount - 1 && printTotalTicketProxy.PrinterNoteSleep > 0)
                    {
                        Thread.Sleep(printTotalTicketProxy.PrinterNoteSleep * 1000);
                    }
                }

            }
            catch (Exception ex)
            {
                // The log line includes the attempt number.
                GLog.Instance.WriteLog(string.Format("总单第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.ErrorDetail);
                // A preview holds no printer, and closing it would add the lines collected so far.
                if (printerDriver != null && !m_isPrintPreView)
                {
                    try
                    {
                        printerDriver.ClosePrinter();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Attempts 1 to 3 each retry after a one-second pause, so there are at most four
                // attempts. A retry prints again from the first copy, even when earlier copies
                // were already printed.
                if (tryagain <= 3)
                {
                    Thread.Sleep(1000);
                    tryagain++;
                    // The retry passes the caller's untouched order and items, because every
                    // attempt makes its own copies. It keeps isPrintPreview and the caller's
                    // _title. The nested call's result becomes this call's result.
                    result = TotalReceipt(_orisaleOrderData, _orisaleItemDatas, _showPrintAgainText, _isReturn, _rePrint, tryagain, isPrintPreview, oriTitle);
                }
                else
                {
                    // After the last attempt, the message is chosen by searching the exception
                    // text for known connection phrases. Any other error reports the exception
                    // message and its stack trace.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("没有连接"))
                    {
                        result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机");
                    }
                    else
                    {
                        result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }
                    return result;
                }
            }

            // On success the result carries no error. After a retry it is the nested call's
            // result.
            return result;
        }
        #endregion
    }
}
