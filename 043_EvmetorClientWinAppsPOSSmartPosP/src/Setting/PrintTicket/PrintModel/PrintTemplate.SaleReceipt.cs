using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TablePrintScheme;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using EasyConfig;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Param = Evmetor.Client.WinApps.POS.PrintDriver.Param;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
using WinPrintModel = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 打印模版
    /// </summary>
    public partial class PrintTemplate
    {
        /// <summary>
        /// 打印结帐单
        /// </summary>
        /// <param name="_orisaleOrderData">订单数据</param>
        /// <param name="_orisaleItemDatas">打印的订单品项数据</param>
        /// <param name="_title">打印类型标题(如结帐单，退单等)</param>
        /// <returns>结果使用SQLResult.ErrMessage</returns>
        public SQLResult<string> SaleReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, string _title = "结账单", bool _rePrint = false, int tryagain = 1, OrderFromType triggerFromType = OrderFromType.POS)
        {
            // Frame 1 of the stack trace is the caller of this method, so the log records who
            // asked for the print. On a retry the caller is this method itself.
            GLog.Instance.WriteLog(string.Format("{5}:from {0}.{1}();时间[{2}],单号[{3}],orisaleItemDatas打印品项条数[{4}],_orisaleOrderData订单品项条数[{6}]",
                new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                _orisaleOrderData.OrderNo,
                _orisaleItemDatas.Count,
                _title,
                (_orisaleOrderData.ItemList != null && _orisaleOrderData.ItemList.Any() ? _orisaleOrderData.ItemList.Count : 0)
                ), GLogEnum.Print);

            //返回结果
            SQLResult<string> result = new SQLResult<string>();
            // The edits below rename children and strip property items, so they work on a deep
            // copy. This keeps the caller's list unchanged, and a retry starts from the already
            // edited copy.
            List<SaleItemData> orisaleItemDatas = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;
            if (_orisaleItemDatas != null && _orisaleItemDatas.Any())
            {
                foreach (var item in orisaleItemDatas)
                {
                    // Only a non-package order has its Z999 marks removed. Finding Z999 on any
                    // dish adds "(打包)" to the title once, so a dine-in order with one takeaway
                    // dish prints as a package receipt.
                    if (!_orisaleOrderData.IsPackage)//非打包菜
                    {
                        if (item.AttachPropertyItemList != null && item.AttachPropertyItemList.Any(c => c.PropertyItemCode == "Z999")
                            )//不打印Z999打印标识
                        {
                            item.AttachPropertyItemList = item.AttachPropertyItemList.FindAll(c => c.PropertyItemCode != "Z999");
                            if (!_title.Contains("打包"))
                            {
                                _title += "(打包)";
                            }
                            //子菜品也去掉
                            if (item.ChildItems != null && item.ChildItems.Any())
                            {
                                foreach (var childitem in item.ChildItems)
                                {
                                    // This assumes every child has a non-null
                                    // AttachPropertyItemList once the parent carries Z999.
                                    childitem.AttachPropertyItemList = childitem.AttachPropertyItemList.FindAll(c => c.PropertyItemCode != "Z999");
                                }
                            }
                        }
                    }
                    if (item.AttachPositionItemList != null && item.AttachPositionItemList.Any())
                    {
                        // If position children are already present, they are only renumbered and
                        // no new ones are added. For example, three positions print as "(1)A",
                        // "(2)B" and "(3)C".
                        if (item.ChildItems.Any(c => c.ItemCode == "position"))
                        {
                            for (int i = 0; i < item.ChildItems.Count; i++)
                            {
                                // Numbering follows the index in ChildItems and counts every
                                // child, not only the position ones.
                                item.ChildItems[i].ItemData.ItemName = $"({i + 1}){item.ChildItems[i].ItemData.ItemName}";
                            }
                        }
                        else
                        {
                            List<SaleItemData> attachigs = new List<SaleItemData>();
                            for (int i = 0; i < item.AttachPositionItemList.Count; i++)
                            {
                                // Each position becomes a child dish with quantity 1 and code
                                // "position". On a later pass through this method, the check above
                                // finds these children and does not add them again. They take the
                                // parent's PrintOptionData so they print on the same options as
                                // the parent.
                                attachigs.Add(new SaleItemData
                                {
                                    ItemId = item.AttachPositionItemList[i].FlavorId,
                                    ItemName = item.AttachPositionItemList[i].PositionName,
                                    AttachPropertyItemList = item.AttachPositionItemList[i].AttachPropertyItemList,
                                    SaleQuantity = 1,
                                    ItemCode = "position",
                                    ItemData = new ItemData
                                    {
                                        Checked = "1",
                                        ItemId = item.AttachPositionItemList[i].FlavorId,
                                        ItemName = $"({i + 1}){item.AttachPositionItemList[i].PositionName}",
                                        ItemCode = "position",
                                        PrintOptionData = item.ItemData.PrintOptionData
                                    }
                                });
                            }
                            if (attachigs.Any())
                            {
                                item.ChildItems.AddRange(attachigs);
                            }
                        }
                    }

                }
            }
            // A till that is not the master can hand the whole job to the main till when
            // MasterServerPrint is "1". When it does, no local printer setting, copy count or
            // preview is used.
            if (!new SQLiteSyncSaleProxy().IsMasterPos)
            {
                //门店机打印小票
                if (EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    // If _orisaleOrderData is null, building the message dereferences it, so this
                    // branch needs a non-null order.
                    if (_orisaleOrderData == null || orisaleItemDatas == null || orisaleItemDatas.Count <= 0)
                    {
                        result.ErrMessage = $"空订单[{_orisaleOrderData.OrderNo}]不打印小票";
                        return result;
                    }
                    // Only the filtered and copied items are sent, not the order's own ItemList.
                    var saleOrderData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    saleOrderData.ItemList = new List<SaleItemData>();
                    foreach (var item in orisaleItemDatas)
                    {
                        var cloneitem = Serial.Copy(item) as SaleItemData;
                        saleOrderData.ItemList.Add(cloneitem);
                    }

                    // The first argument, 4, is passed through unchanged. A blank ErrMessage from
                    // the main till counts as success.
                    var data = new WebServiceClientProxy().WebServicePrint(4, saleOrderData, _title);
                    if (!string.IsNullOrEmpty(data.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印小票失败:{0}", data.ErrMessage), GLogEnum.Print);
                        result.ErrMessage = data.ErrMessage;
                        return result;
                    }
                    return result;
                }
            }

            //小票打印设置是否未开启
            if (SQLiteSystemParmProxy.GetValue("PrinterOpened", "N") != "Y" && !m_isPrintPreView)
            {
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }
            if (orisaleItemDatas.Count <= 0)
            {
                result.ErrMessage = string.Format("空订单[{0}]不打印小票", _orisaleOrderData.OrderNo);
                return result;
            }
            try
            {
                SaleOrderData saleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
                object _orisaleItemDatasCopy = Serial.Copy(orisaleItemDatas);
                // PrinterNoteCount sets the number of copies. A value of 0 or less prints nothing
                // and returns success.
                int printNum = printTicketProxy.PrinterNoteCount;
                // A pre-checkout bill always prints exactly one copy, whatever the copy setting.
                if (_title.Contains("预结账")) printNum = 1;//预结账单只打印一份
                //根据打印设置打印份数
                for (int i1 = 0; i1 < printNum; i1++)
                {
                    // Every copy reads the same copied list. The filtered list is rebuilt each
                    // pass, but the title and the order's ItemList changes carry over into the
                    // next copy.
                    List<SaleItemData> saleItemDatas = _orisaleItemDatasCopy as List<SaleItemData>;
                    //只打印订单数量不为0的品项
                    if (saleOrderData.SaleType != OrderType.RETURN)
                    {
                        // Return orders keep their zero and negative quantities so the returned
                        // dishes still appear on the receipt.
                        saleItemDatas = saleItemDatas.FindAll(f => (f.SaleQuantity > 0));
                    }
                    if (SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N") == "Y")//同品项合并
                    {
                        var result1 = SaleOrderTool.MergeSameSaleItemData(saleItemDatas, false);
                        // The merged list is used only when merging succeeds and gives back at
                        // least one item. Otherwise the unmerged list prints.
                        if (string.IsNullOrEmpty(result1.ErrMessage) && result1.Data != null && result1.Data.Count > 0)
                        {
                            saleItemDatas = result1.Data;//合帐后的品项
                        }
                    }

                    IPrinterDriver _printDriver = null;

                    if (m_isPrintPreView)//打印预览
                    {
                        _printDriver = new PrintPreViewProxy(new Param.ChannelInitParam
                        {
                            PrinterType = ToPrinterType(printTicketProxy.PrinterType),
                            PrinterName = printTicketProxy.PrintName,
                            PrinterNew = printTicketProxy.ReceiptDetailModel.EnableNew,
                            WinPrintType = (Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel)printTicketProxy.WinPrintType
                        }, printTicketProxy.PrinterByte, m_printContentData);
                        //字符数
                        if (m_printContentData != null)
                        {
                            // The first two characters of PrinterSize give the line width in
                            // characters, for example "48" gives 48. A PrinterSize shorter than 2
                            // characters throws here.
                            string charCountStr = printTicketProxy.PrinterSize.Substring(0, 2);
                            int charCount;
                            if (!string.IsNullOrEmpty(charCountStr) && int.TryParse(charCountStr, out charCount))
                            {
                                m_printContentData.RealWidth = m_printContentData.Width = charCount;
                            }
                        }
                    }
                    else
                    {
                        // This must run before ReceiptInitParam(), because it sets the receipt
                        // parameters from the table's print scheme.
                        new TablePrintSchemeProxy().SetSaleReceiptParam(saleOrderData, printTicketProxy, _title, triggerFromType);
                        _printDriver = new PrinterDriver(ReceiptInitParam(), printTicketProxy.PrinterByte);
                    }
                    _printDriver.OpenPrinter();
                    for (int m = 0; m < printTicketProxy.ReceiptHeadModel.BillHeadLine; m++)
                    {
                        _printDriver.Print(" ");
                    }

                    //小票展示Logo模式
                    if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadPicPath) && File.Exists(printTicketProxy.ReceiptHeadModel.BillHeadPicPath))
                    {
                        Param.PrintImageParam mageParam = new Param.PrintImageParam();
                        int picWidth;
                        if (int.TryParse(printTicketProxy.ReceiptHeadModel.BillHeadPicWidth, out picWidth)) mageParam.WidthRate = picWidth;
                        int picHeight;
                        if (int.TryParse(printTicketProxy.ReceiptHeadModel.BillHeadPicHeight, out picHeight)) mageParam.HeightRate = picHeight;
                        _printDriver.PrintImage(printTicketProxy.ReceiptHeadModel.BillHeadPicPath, mageParam);
                    }

                    // This replaces the title on every copy. A title that was already turned into
                    // "退项单" stays the same.
                    if (_title != "补打退项单")//补打退项时不更改标题
                    {
                        if (saleOrderData.SaleType == OrderType.RETURN)
                        {
                            _title = "退项单";
                        }
                    }
                    // "打包" is checked first so the title does not pick up "(打包)" twice across
                    // copies.
                    if (saleOrderData.IsPackage)//打包菜
                    {
                        if (!_title.Contains("打包"))
                        {
                            _title += "(打包)";
                        }
                    }
                    //如果为翻台流水号模式,判断如果是反结账单则不显示翻台流水号
                    string printTitle = _title;
                    if (!string.IsNullOrEmpty(saleOrderData.FlowNo) && saleOrderData.FromType != OrderFromType.ReverseCheckout)
                        printTitle = $"#{saleOrderData.FlowNo}{_title}";
                    _printDriver.ColumnPrint(printTitle, 2, 2, true, printTicketProxy.PrinterByte, 0, true, false, false);

                    if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadTitle))//打印抬头
                    {
                        int[] titleFont = ToFontSize(printTicketProxy.TitleFont);
                        bool fontBod = PrintTicketProxy.TitleFontBold;
                        _printDriver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadTitle, titleFont[0], titleFont[1], fontBod, printTicketProxy.PrinterByte, 0, true, false, true);
                    }
                    if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadCustomNote))//自定义抬头1
                    {
                        int[] titleFont = ToFontSize(printTicketProxy.TitleFont);
                        bool fontBod = PrintTicketProxy.TitleFontBold;
                        _printDriver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadCustomNote, titleFont[0], titleFont[1], fontBod, printTicketProxy.PrinterByte, 0, true, false, true);
                    }
                    if (!string.IsNullOrEmpty(printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx))//自定义抬头2
                    {
                        int[] titleFont = ToFontSize(printTicketProxy.TitleFont);
                        bool fontBod = PrintTicketProxy.TitleFontBold;
                        _printDriver.ColumnPrint(printTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx, titleFont[0], titleFont[1], fontBod, printTicketProxy.PrinterByte, 0, true, false, true);
                    }
                    int diningCalc = 0;
                    PrintContentHead(_printDriver, saleOrderData, _rePrint, out diningCalc, _title);
                    _printDriver.PrintDivisionString();
                    ///菜品打印
                    decimal balanceAmount = 0;
                    decimal discountAmount = 0;
                    decimal powerOffAmount = 0;
                    if (printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        //补打退项时可以打印退项明细=》title == "补打退项单"
                        if (!_title.Contains("退项"))
                        {
                            // The new layout drops refunded lines unless the title is a return
                            // title, so a reprinted return bill still lists them.
                            saleItemDatas = saleItemDatas.FindAll(c => c.ActionType != SeleItemActionType.Refund);
                        }
                        PrintContentNew(saleOrderData, saleItemDatas, _printDriver, ref balanceAmount, ref discountAmount, ref powerOffAmount, "品项", true);
                    }
                    else
                    {
                        PrintContent(saleOrderData, saleItemDatas, _printDriver, ref balanceAmount, ref discountAmount, ref powerOffAmount, "品项", true);
                    }
                    var mainItemList = saleOrderData.ItemList;
                    // The footer reads totals from ItemList, so the printed items take its place.
                    // On non-return orders, the original zero-quantity lines are added back so the
                    // return details still print.
                    saleOrderData.ItemList = saleItemDatas;
                    if (saleOrderData.SaleType != OrderType.RETURN)
                    {
                        //把数量为0的退回主单,不然又没有退品项明细
                        saleOrderData.ItemList.AddRange(mainItemList.FindAll(f => (f.SaleQuantity <= 0)));
                    }
                    PrintConteFooter(_printDriver, saleOrderData, balanceAmount, powerOffAmount, discountAmount, 0, _title);
                    PrintFooterConten(_printDriver, saleOrderData, diningCalc, 0, _title);
                    #region 电子发票
                    var winPrintModel = (WinPrintModel)printTicketProxy.WinPrintType;
                    // Invoice codes appear only on a real print in driver mode, never on a preview
                    // or a pre-checkout bill. Every reprint gets one, whatever its title.
                    if (!m_isPrintPreView && _title != "预结账单")
                    {
                        if (((_title.Contains("结账单") || _title.Contains("结账总单")) || _rePrint) && winPrintModel == WinPrintModel.Driver)
                        {
                            #region 打印发票二维码
                            var invoiceResult = _invoiceProxy.GetInvoiceSetData();
                            var qrcodeResult = _invoiceProxy.GetInvoiceQRcode(saleOrderData, invoiceResult.Data);
                            if (!string.IsNullOrEmpty(qrcodeResult.ErrMessage))
                            {
                                // A failed invoice call prints the prompt and then the error text.
                                // If Data is also non-null, the prompt prints a second time below.
                                _printDriver.ColumnPrint($"电子发票请扫描二维码", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                                GLog.Instance.WriteLog("发票处理错误：" + qrcodeResult.ErrMessage, GLogEnum.Error);
                                _printDriver.ColumnPrint($"{qrcodeResult.ErrMessage}", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                            }
                            if (qrcodeResult.Data != null)
                            {
                                //打印二维码
                                _printDriver.ColumnPrint($"电子发票请扫描二维码", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                                Param.PrintImageParam imageParam = new Param.PrintImageParam() { HeightRate = 50, WidthRate = 50 };
                                _printDriver.PrintImage(qrcodeResult.Data, imageParam);
                                //打印有效时间
                                if (invoiceResult.Data?.InvoiceType == 1)
                                {
                                    // A Validity of 0 is shown as 30 days.
                                    var validity = invoiceResult.Data.Validity == 0 ? 30 : invoiceResult.Data.Validity;
                                    _printDriver.ColumnPrint($"微信扫码开票", 1, 1, false, printTicketProxy.PrinterByte, 0, true, false, false);
                                    _printDriver.ColumnPrint($"二维码{validity}天内有效", 1, 1, false, printTicketProxy.PrinterByte, 0, true, false, false);
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region 随行付二维码
                    // The scan-to-pay code also requires driver mode, but unlike the invoice code
                    // it is not skipped in preview.
                    if (winPrintModel == WinPrintModel.Driver && IsWctQRCodePay(saleOrderData, _title))
                    {
                        string url = GetWct3PreBillQRCodePayURL(saleOrderData);

                        if (!string.IsNullOrWhiteSpace(url))
                        {
                            Bitmap b = Evmetor.Client.WinApps.POS.Common.Invoice.InvoiceTool.Create_QrCode(url, 2);
                            if (b != null)
                            {
                                _printDriver.ColumnPrint("微信扫描二维码结账", 1, 1, false, printTicketProxy.PrinterByte, 0, true, false, false);
                                Param.PrintImageParam imageParam = new Param.PrintImageParam() { HeightRate = 50, WidthRate = 50 };
                                _printDriver.PrintImage(b, imageParam);
                            }
                        }
                    }
                    #endregion
                    //打印供应商信息
                    if (SysEnvironment.TenantData.IsPrintTenantInfo)
                    {
                        _printDriver.PrintDivisionString();
                        _printDriver.ColumnPrint("【" + ((Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase.BaseData)SysEnvironment.LoginData.OperatorData).TenantName + "】", 1, 1, false, printTicketProxy.PrinterByte, 0, true, false, false);
                        _printDriver.ColumnPrint("本店由“好味餐饮系统”提供技术支持", 1, 1, false, printTicketProxy.PrinterByte, 0, true, false, false);
                    }
                    for (int n = 0; n < printTicketProxy.ReceiptFootModel.BillFootLine; n++)
                    {
                        // The last footer line is a divider and the ones before it are blanks. A
                        // BillFootLine of 1 gives only the divider.
                        if (n == printTicketProxy.ReceiptFootModel.BillFootLine - 1)
                        {
                            _printDriver.PrintDivisionString();
                        }
                        else
                        {
                            _printDriver.Print(" ");
                        }
                    }

                    // The blank lines push the last printed line past the cutter before the paper
                    // is cut.
                    _printDriver.Print(" ");
                    _printDriver.Print(" ");
                    _printDriver.Print(" ");
                    _printDriver.Print(" ");
                    _printDriver.CutPaper();
                    _printDriver.ClosePrinter();
                    //如果不是最后一张且小票打印份数大于1份且每次打印间隔大于0,则需要延时
                    if (i1 != printNum - 1
                        && printTicketProxy.PrinterNoteCount > 1
                        && printTicketProxy.PrinterNoteSleep > 0)
                    {
                        // The pause happens only between copies, never after the last one.
                        // PrinterNoteSleep is in seconds.
                        System.Threading.Thread.Sleep(printTicketProxy.PrinterNoteSleep * 1000);
                    }

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("结账单第{0}次打印失败,请检查小票打印设置！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.Error);
                // A failure inside any copy restarts the whole job, so copies that already printed
                // come out again. The tries are counted from 1 up to 4, each 500 ms apart.
                if (tryagain <= 3)
                {
                    //上次打印后500毫秒再打印(可能出现打印失败情况)
                    System.Threading.Thread.Sleep(500);
                    tryagain += 1;
                    // The retry gets the edited copy and the changed title, so renaming and the
                    // "(打包)" step run again on data that was already changed.
                    result = SaleReceipt(_orisaleOrderData, orisaleItemDatas, _title, _rePrint, tryagain, triggerFromType);
                }
                else
                {
                    // The match is on the exception text, so the error message depends on the
                    // wording of the driver's message.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("没有连接"))
                    {
                        // For the "没有连接" case the raw exception text is left out of the message.
                        result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机");
                    }
                    else
                    {
                        result.ErrMessage = string.Format("结账单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }
                    return result;
                }
            }
            // Success returns an empty ErrMessage, and the result of the retry passes up
            // unchanged.
            return result;
        }
    }
}
