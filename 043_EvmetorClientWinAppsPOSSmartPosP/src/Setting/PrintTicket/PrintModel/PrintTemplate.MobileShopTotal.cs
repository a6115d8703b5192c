using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Printer;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
using WinPrintModel = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 打印模板 
    /// </summary>
    public partial class PrintTemplate
    {
        #region 公共方法


        /// <summary>
        /// 小票总单打印（基础商品）
        /// </summary>
        /// <param name="_orisaleOrderData">SaleOrderData实体</param>
        /// <param name="_orisaleItemDatas">List&lt;SaleItemData&gt;</param>
        /// <param name="_showPrintAgainText">是否显示补印小票字样</param>
        /// <param name="_isReturn">是否退货</param>
        /// <param name="_rePrint">是否大于一次打印</param>
        /// <param name="tryagain">打印第几次</param>
        /// <param name="_title">打印标题</param>
        public SQLResult<List<PrintOutContentLable>> MobileShopTotalReceipt(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _showPrintAgainText = false, bool _isReturn = false,
            bool _rePrint = false, int tryagain = 1, string _title = "总单")
        {

            if (_isReturn)
            {
                // On a return, the bill date is replaced with the current time on the caller's
                // order before anything else runs.
                _orisaleOrderData.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            
            GLog.Instance.WriteLog(string.Format(
                                                      "小票总单:from {0}.{1}();时间[{2}],单号[{3}],品项条数[{4}]"
                                                      , new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName
                                                      , new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name
                                                      , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                                      , _orisaleOrderData.OrderNo
                                                      , _orisaleItemDatas.Count)
                                                      , GLogEnum.DebugLog);

            var result = new SQLResult<List<PrintOutContentLable>>();
            // An empty order returns with an error message and prints nothing.
            if (_orisaleItemDatas.Count <= 0)
            {
                result.ErrMessage = $"空订单[{_orisaleOrderData.OrderNo}]不打印小票总单";
                return result;
            }
            try
            {
                // This is the caller's own order object, not a copy. Assigning ItemList, SaleType
                // and SaleAmount below changes the order the caller holds, while the item list is
                // a separate copy.
                SaleOrderData orisaleOrderData = _orisaleOrderData;//销售单主表，传入的参数;
                List<SaleItemData> orisaleItemDatas = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;//销售明细

                if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintReturn)//退货不打印为0的数据
                {
                    // Walking backwards keeps the remaining indexes valid while lines with zero
                    // quantity are removed.
                    for (int i = orisaleItemDatas.Count() - 1; i >= 0; i--)// 遍历所有集合内容
                    {
                        if (orisaleItemDatas[i].SaleQuantity == 0)
                        {
                            orisaleItemDatas.RemoveAt(i);
                        }
                    }
                }

                //是否显示店内点单合并
                string isMerge = SQLiteSystemParmProxy.GetValue("IsMergeSameItem", "N");
                if (isMerge == "Y")
                {
                    var mergeResult = SaleOrderTool.MergeSameSaleItemData(orisaleItemDatas, true);
                    // If the merge fails or returns nothing, the unmerged list is kept.
                    if (string.IsNullOrEmpty(mergeResult.ErrMessage) && mergeResult.Data != null && mergeResult.Data.Count > 0)
                    {
                        orisaleItemDatas = mergeResult.Data;
                    }
                }
                orisaleOrderData.ItemList = orisaleItemDatas;//销售明细
                if (_isReturn)//如果是退货，销售类型要调正 ， 金额要调为负
                {
                    orisaleOrderData.SaleType = OrderType.ReturnSale;
                    foreach (var sale in orisaleItemDatas)
                    {
                        sale.ActionType = SeleItemActionType.ReturnSale;
                        // Positive amounts become negative, and amounts that are already zero or
                        // negative stay as they are, so calling this twice does not flip the sign
                        // back.
                        sale.SaleAmount = sale.SaleAmount > 0 ? -sale.SaleAmount : sale.SaleAmount;
                    }

                }

                int paperWidth = 32;//打印的宽度
                PrinterDriver driver = new PrinterDriver(new ChannelInitParam { PrinterType = PrinterTypeEnum.WIN, WinPrintType = WinPrintModel.TICKET, PrinterNew = true, PrinterName = this.printTotalTicketProxy.PrintName, PaperWidth = paperWidth }, paperWidth);
                driver.OpenPrinter();

                // The Contains check keeps the suffix from being added twice when an order is
                // printed again with a title that already has it.
                if (orisaleOrderData.IsPackage && !_title.Contains("打包"))
                {
                    //遇到更新打排的订单,会再次打印总单
                    //小票打印单标题应该有打包
                    _title = _title + "(打包)";
                }

                //将单号与打印标题拼接在一起
                if (!string.IsNullOrEmpty(orisaleOrderData.FlowNo) && orisaleOrderData.FromType != OrderFromType.iPadCalledNumber)
                {
                    // For example, FlowNo "12" with the title "总单(打包)" gives "#12总单(打包)". Orders
                    // from iPadCalledNumber keep the bare title.
                    _title = string.Format("#{0}{1}", orisaleOrderData.FlowNo, _title);
                }

                //打印总单标题
                driver.ColumnPrint(_title, 4, 4, false, paperWidth, 0, true, false, false, ' ');

                //打印小票头
                int baseItemNo = 0;
                PrintContentHead(driver, orisaleOrderData, _rePrint, out baseItemNo,"");
                //打印主商品、附加属性、组合商品主项
                int[] parmCommon = ToFontSize(printTotalTicketProxy.ContentFont);
                // At a width of 32 the columns are 16, 5 and 10 characters wide (32/2, 32/6,
                // 32/3), and the last column ends the row.
                driver.ColumnPrint("品项", parmCommon[0], parmCommon[1], false, paperWidth / 2, -1, false, false, false, ' ');
                driver.ColumnPrint("数量", parmCommon[0], parmCommon[1], false, paperWidth / 6, 0, false, false, false, ' ');
                driver.ColumnPrint("金额", parmCommon[0], parmCommon[1], false, paperWidth / 3, 1, true, false, false, ' ');
                driver.PrintDivisionString();
                int[] parmTotal = ToFontSize(printTotalTicketProxy.ContentFont);
                string printItemName = string.Empty;
                string itemQuantity = string.Empty;
                string fastlabel = string.Empty;
                foreach (SaleItemData sale in orisaleItemDatas)
                {
                    fastlabel = sale.SpellItemId > 0 ? "[拼]" : string.Empty;
                    // The number comes from the line's position in the filtered and merged list,
                    // starting at 1.
                    printItemName = (orisaleItemDatas.IndexOf(sale) + 1).ToString() + ".";
                    //待上菜
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark && sale.ProgressState == SaleItemProgressStatus.Stayservice)
                    {
                        printItemName += "[待]";

                    }


                    // This reads the order's incoming SaleAmount, before it is recalculated after
                    // the item loop. A zero total marks every line free, except lines whose
                    // discount reason is a barter discount.
                    if (orisaleOrderData.SaleAmount == 0 && sale.DiscountReason != DiscountReason.BarterDiscount)
                    {
                        // 交易免单并且这个订单免单且不是1:1
                        printItemName += "(免)" + fastlabel + sale.PrintItemName;
                    }
                    else if (sale.SaleQuantity == 0 && sale.ReturnSaleQty > 0)
                    {

                        printItemName += "(已退)" + fastlabel + sale.ItemName;
                        // This changes the copied line only, so the quantity column shows the
                        // returned count instead of zero.
                        sale.SaleQuantity = sale.ReturnSaleQty;
                    }
                    else
                    {
                        if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
                        {
                            sale.IsFlavorAdditives = printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives;
                        }
                        printItemName +=  fastlabel;
                        printItemName += sale.PrintItemName;
                    }

                    //折扣附加属性打印（  特价 会员价 非会员价 多买多惠 订单优惠）
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintDiscount && sale.DiscountType != DiscountType.RetrieveDiscount && sale.DiscountType != DiscountType.OddDiscount && sale.DiscountType != DiscountType.ItemDiscount)
                    {
                        printItemName += sale.PrintAttachroperty_Discount;
                    }
                    driver.ColumnPrint(printItemName, parmTotal[0], parmTotal[1], false, paperWidth / 2, -1, false, false, false, ' ');

                    //打印数量
                    itemQuantity = sale.SaleQuantity.ToString("0.###");
                    //打印数量后附带单位信息
                    if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit)
                    {
                        // Set items show no unit, because their contents are listed below with
                        // units of their own.
                        if (sale.ChildItems == null || sale.ChildItems.Count == 0)
                        {
                            var unitName = string.IsNullOrEmpty(sale.UnitName) ? "" : sale.UnitName;
                            // "无" counts as having no unit.
                            if (unitName != "" && unitName != "无")//单位有效
                            {
                                itemQuantity = itemQuantity + "/" + unitName;
                            }
                        }

                    }

                    driver.ColumnPrint(itemQuantity, parmTotal[0], parmTotal[1], false, paperWidth / 6, 0, false, false, false, ' ');


                    //打印金额
                    //订单级属性，订单级存储分为无金额的属性。和有金额的属性
                    //如果订单级属性有金额，则在小票最后增加一项订单级属性金额
                    //如果没有金额，但是数量不为0，则直接修改相应的商品名称。并且增加商品数量SaleNumber
                    decimal itemAmount = sale.SaleRealAmount + sale.AttachAmount + sale.ChildAttachAmount + sale.ChildddPriceAmount;
                    // For example, a real amount of 20, an attach amount of 3 and child amounts of
                    // 2 and 1 print as 26.
                    driver.ColumnPrint(itemAmount.ToString("#0.##"), parmTotal[0], parmTotal[1], false, paperWidth / 3, 1, true, false, false, ' ');
                    // Memos containing Premium or LowConsumerItem are not printed.
                    if (!string.IsNullOrEmpty(sale.Memo) &&  !sale.Memo.Contains("Premium") && !sale.Memo.Contains("LowConsumerItem"))
                    {
                        int[] parmMemo = ToFontSize(printTotalTicketProxy.MemoFont);
                        driver.ColumnPrint("[备注:" + sale.Memo + "]", parmMemo[0], parmMemo[1], false, paperWidth, -1, true, false, false, ' ');

                    }

                    //打印子商品--套餐明细
                    if (sale.ChildItems != null && sale.ChildItems.Count > 0)
                    {
                        var childlist = sale.ChildItems;
                        foreach (var schild in childlist)
                        {
                            // Position children are indented, and all other children are marked as
                            // set contents.
                            string positionorset = schild.ItemCode == "position" ? "   " + schild.PrintItemName : " [套]" + schild.PrintItemName;
                            driver.ColumnPrint(positionorset, 1, 1, false, paperWidth / 2, -1, false, false, false, ' ');
                            //打印数量
                            itemQuantity = schild.SaleQuantity.ToString("0.###");
                            //打印数量后附带单位信息
                            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit && schild.ItemCode != "position")
                            {
                                var unitName = string.IsNullOrEmpty(schild.UnitName) ? "" : schild.UnitName;
                                if (unitName != "" && unitName != "无")//单位有效
                                {
                                    itemQuantity = itemQuantity + "/" + unitName;
                                }
                            }

                            driver.ColumnPrint(itemQuantity, 1, 1, false, paperWidth / 6, 0, false, false, false, ' ');
                            //不显示金额
                            driver.ColumnPrint("0", 1, 1, false, paperWidth / 3, 1, true, false, false, ' ');
                        }
                    }

                }
                //只打印一遍主品组合商品或附加属性的总和
                driver.PrintDivisionString();
                // 算出总金额  
                orisaleOrderData.SaleAmount = 0;
                // The total is rebuilt from ItemList, which is the filtered and possibly merged
                // copy, using the same four parts as each printed line amount. The printed total
                // therefore matches the sum of the printed lines and overwrites the order's
                // previous SaleAmount.
                foreach (SaleItemData sale in orisaleOrderData.ItemList)
                {
                    orisaleOrderData.SaleAmount += (sale.SaleRealAmount + sale.AttachAmount + sale.ChildAttachAmount + sale.ChildddPriceAmount);
                }
                //支付金额和订单总金额
                decimal vAmount = 0;
                foreach (PayItemData payItem in orisaleOrderData.PayList)
                {
                    if (payItem.PayMode.PayModeCode == "SSWR")//如果是抹零的支付方式
                    {
                        vAmount += payItem.PayAmount;
                    }
                }
                decimal oriSaleAmount = 0;//原始数据金额
                if (_isReturn)//退货明细
                {
                    //退单量取理论销售值，原路返回退款金额
                    oriSaleAmount = Math.Round(orisaleOrderData.ItemList.Sum(f => (f.OriginalRealAmount + f.OriginalAttcahAmount + f.OriginalChildAttcahAmount + f.OriginalChildddPriceAmount)),2);
                }


                //打印小票折扣金额
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSpecialAmount)
                {
                    if (_isReturn)//退单量取理论销售值，原路返回退款金额
                    {
                        if ((oriSaleAmount - orisaleOrderData.SaleAmount) != 0)
                        {
                            driver.ColumnPrint("折扣金额:", parmTotal[0], parmTotal[1], false, paperWidth / 2, -1, false, false, false, ' ');
                            driver.ColumnPrint((oriSaleAmount - orisaleOrderData.SaleAmount).ToString("#0.00"), parmTotal[0], parmTotal[1], false, paperWidth / 2, 1, true, false, false, ' ');
                        }
                    }
                    else
                    {
                        if (orisaleOrderData.DiscountAmount != 0)
                        {
                            driver.ColumnPrint("折扣金额:", parmTotal[0], parmTotal[1], false, paperWidth / 2, -1, false, false, false, ' ');
                            driver.ColumnPrint(orisaleOrderData.DiscountAmount.ToString("#0.00"), parmTotal[0], parmTotal[1], false, paperWidth / 2, 1, true, false, false, ' ');
                        }
                    }
                }
                //小票应付金额
                if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintAmountdue)
                {
                    driver.ColumnPrint("应付金额:", parmTotal[0], parmTotal[1], false, paperWidth / 2, -1, false, false, false, ' ');
                    // The amount due is the total minus every payment whose mode code is SSWR. For
                    // example, a total of 58.37 with an SSWR payment of 0.37 prints 58.00.
                    decimal realAmount = orisaleOrderData.SaleAmount - vAmount;
                    driver.ColumnPrint(realAmount.ToString("#0.00"), parmTotal[0], parmTotal[1], false, paperWidth / 2, 1, true, false, false, ' ');
                }
                //小票订单抹零金额
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintOdd && vAmount > 0)
                {
                    driver.ColumnPrint("抹零金额:", parmTotal[0], parmTotal[1], false, paperWidth / 2, -1, false, false, false, ' ');
                    driver.ColumnPrint(vAmount.ToString("#0.00"), parmTotal[0], parmTotal[1], false, paperWidth / 2, 1, true, false, false, ' ');
                }

                // Four blank lines feed the paper clear of the cutter before the cut.
                driver.Print(" ", 1, 1, false, true);
                driver.Print(" ", 1, 1, false, true);
                driver.Print(" ", 1, 1, false, true);
                driver.Print(" ", 1, 1, false, true);

                driver.CutPaper();
                result.Data = driver.GetPrintList();

            }
            catch (Exception ex)
            {
                // Any failure is returned as an error message together with the stack trace, so
                // this method does not throw to its caller.
                result.ErrMessage = string.Format("小票总单打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 标签打印（基础商品）
        /// </summary>
        /// <param name="_orisaleOrderData">SaleOrderData实体</param>
        /// <param name="_orisaleItemDatas">List&lt;SaleItemData&gt;</param>
        /// <param name="_showPrintAgainText">是否显示补印小标字样</param>
        public SQLResult<string> PrintLabel(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _showPrintAgainText = false, int tryagain = 1)
        {
            GLog.Instance.WriteLog(string.Format(
                                                      "标签打印:from {0}.{1}();时间[{2}],单号[{3}],品项条数[{4}]"
                                                      , new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName
                                                      , new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name
                                                      , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                                      , _orisaleOrderData.OrderNo
                                                      , _orisaleItemDatas.Count)
                                                      , GLogEnum.DebugLog);

            SQLResult<string> result = new SQLResult<string>();
            //处理配料 快递商品 说明功能的改造对象信息
            List<SaleItemData> labelItemDatas = Serial.Copy(_orisaleItemDatas) as List<SaleItemData>;
            if (_orisaleItemDatas != null && _orisaleItemDatas.Any())
            {
                foreach (var item in labelItemDatas)
                {
                    if (item.AttachPositionItemList != null &&
                        item.AttachPositionItemList.Any())//获取到了 配料、说明、器皿等数据
                    {
                        item.AttachPropertyItemList = new List<AttachPropertyItemData>();

                        if (item.ChildItems.Any(c => c.ItemCode == "position"))//如果是组合商品
                        {

                            for (int k = 0; k < item.ChildItems.Count; k++)
                            {
                                item.ChildItems[k].ItemData.ItemName = string.Format("({0}){1}", k + 1,
                                    item.ChildItems[k].ItemData.ItemName);
                            }
                        }
                        else//如果是单品放置配料、说明、器皿等数据
                        {
                            var tempChildrenPosition = new List<SaleItemData>();
                            for (int j = 0; j < item.AttachPositionItemList.Count; j++)//遍历该商品的配料、说明、器皿等数据
                            {
                                tempChildrenPosition.Add(new SaleItemData
                                {
                                    ItemId = item.AttachPositionItemList[j].FlavorId,
                                    ItemName = item.AttachPositionItemList[j].PositionName,
                                    AttachPropertyItemList = item.AttachPositionItemList[j].AttachPropertyItemList,
                                    SaleQuantity = 1,
                                    ItemCode = "position",
                                    ItemData = new ItemData
                                    {
                                        Checked = "1",
                                        ItemId = item.AttachPositionItemList[j].FlavorId,
                                        ItemName = string.Format("({0}){1}", j + 1, item.AttachPositionItemList[j].PositionName),
                                        ItemCode = "position",
                                        PrintOptionData = item.ItemData.PrintOptionData
                                    }
                                });
                            }

                            if (tempChildrenPosition.Any())
                            {
                                item.ChildItems.AddRange(tempChildrenPosition);
                            }

                        }
                    }

                }
            }

            // 收银机发送打印到主机
            SQLiteSyncSaleProxy syncsaleProxy = new SQLiteSyncSaleProxy();

            // A secondary till with MasterServerPrint set to "1" sends the order to the main till
            // and returns, whether the call succeeded or not. The local label printer is never
            // used on that path.
            if (!syncsaleProxy.IsMasterPos)
            {
                if (EasyConfig.EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
                {
                    if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
                    {
                        result.ErrMessage = $"空订单[{_orisaleOrderData.OrderNo}]不打印标签";
                        return result;
                    }
                    // The order and each line are copied, and the copy's ItemList is rebuilt from
                    // the lines passed in, so the relayed order carries exactly those lines.
                    SaleOrderData saleData = Serial.Copy(_orisaleOrderData) as SaleOrderData;
                    saleData.ItemList = new List<SaleItemData>();

                    foreach (SaleItemData item in _orisaleItemDatas)
                    {

                        SaleItemData cloneSale = Serial.Copy(item) as SaleItemData;

                        saleData.ItemList.Add(cloneSale);
                    }


                    WebServiceClientProxy webServices = new WebServiceClientProxy();
                    SQLResult<JObject> printState = webServices.WebServicePrint(8, saleData, "", _showPrintAgainText);

                    if (!string.IsNullOrEmpty(printState.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("调用主收银打印标签失败:{0}", printState.ErrMessage), GLogEnum.DebugLog);
                        result.ErrMessage = printState.ErrMessage;
                        return result;
                    }
                    return result;
                }
            }



            // If label printing is switched off, the method returns an error and no retry is made.
            if (SQLiteSystemParmProxy.GetValue("LabelPrinterOpen", "N", -1L) != "Y")
            {
                result.ErrMessage = string.Format("标签打印设置未开启");
                return result;
            }

            try
            {
                //失败原因判断
                if (!ValidateLabelPrint(_orisaleOrderData))
                {
                    // A failed validation returns with no error message.
                    return result;
                }
                //调用打印机打印标签
                if (SQLiteSystemParmProxy.GetValue("LabelPrinterWay", "N", -1L) == "Y")
                {
                    var printer = new LabelPrinter();
                    printer.Print(_orisaleOrderData, labelItemDatas, this.printLabelProxy, this.printTicketProxy);
                    return result;
                }

                //调用程序直接打印标签
                SaleOrderData orisaleOrderData = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);//销售单主表，传入的参数;
                List<SaleItemData> orisaleItemDatas = Serial.Copy(labelItemDatas) as List<SaleItemData>;//销售明细

                PrinterDriver driver = new PrinterDriver(new ChannelInitParam { PrinterType = PrinterTypeEnum.WIN, PrinterName = this.printLabelProxy.PrintName }, printLabelProxy.CharSize);
                driver.TopMargin = this.printLabelProxy.TopMargin;
                driver.LeftMargin = this.printLabelProxy.LeftMargin;
                driver.OpenPrinter();

                // Both "Y" and "1" enable label printing for an item.
                Func<SaleItemData, bool> _where = f => (f.LabelPrint == "Y" || f.LabelPrint == "1"); //当标签打印为 是 时 打印标签
                List<SaleItemData> tempdataw = orisaleItemDatas.Where(_where).ToList();

                // Each unit of quantity gets one label, and fractions are truncated, so 2.5 gives
                // 2. A set counts only its children that are enabled for labels. For example, a
                // single item of 2 and a set with enabled children of 1 and 3 give 6 labels.
                int labelsum = tempdataw.Sum(f => f.ChildItems == null || f.ChildItems.Count == 0
                    ? (int)f.SaleQuantity
                    : f.ChildItems.Where(_where).ToList().Sum(v => (int)v.SaleQuantity));
                if (labelsum > 0)
                {
                    string itemname = string.Join(",", tempdataw.Select(f => f.ItemName).ToList());
                    GLog.Instance.WriteLog(string.Format("标签打印:单号[{0}],品项[{1}]", _orisaleOrderData.OrderNo, itemname)
                                                      , GLogEnum.DebugLog);
                }

                // The counter runs across all items, so labels are numbered 1 to labelsum in
                // order.
                int labelIndex = 0;//标签列数

                foreach (SaleItemData item in tempdataw)
                {
                    if (item.ChildItems == null || item.ChildItems.Count == 0)
                    {
                        for (int i = 0; i < (int)item.SaleQuantity; i++)
                        {
                            labelIndex++;
                            PrintLabelContent(driver, orisaleOrderData, item, labelsum, labelIndex);
                        }
                    }
                    else
                    {
                        foreach (SaleItemData schild in item.ChildItems.Where(_where).ToList())
                        {
                            // Set children except positions are marked [套] on the copy before
                            // printing.
                            schild.ItemData.ItemName = schild.ItemCode == "position" ? schild.ItemData.ItemName : "[套]" + schild.ItemData.ItemName;
                            for (int i = 0; i < (int)schild.SaleQuantity; i++)
                            {
                                labelIndex++;
                                PrintLabelContent(driver, orisaleOrderData, schild, labelsum, labelIndex);
                            }
                        }
                    }
                }
                // The printer is closed only when every label has printed. When an exception is
                // thrown, this line is skipped.
                driver.ClosePrinter();//关闭打印机(结束任务)
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(
                    string.Format("标签第{0}次打印失败,请检查标签打印设置！\n{1}", tryagain.ToString(), ex.Message)
                                  , GLogEnum.ExceptionError);
                // tryagain starts at 1 and the check allows values up to 3, so a failing label
                // print runs at most four times: the first attempt plus three retries, with a
                // one-second pause before each retry. The recursive call reruns the whole method,
                // including the relay and setting checks, and its result replaces the one built
                // here.
                if (tryagain <= 3)
                {
                    // 标签打印容错
                    System.Threading.Thread.Sleep(1000);
                    tryagain = tryagain + 1;
                    result = PrintLabel(_orisaleOrderData, _orisaleItemDatas, _showPrintAgainText, tryagain);
                }
                else
                {
                    // The readable hint is chosen by matching text in the exception message.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, "请检查打印机设置是否正确、是否连接正常或已关机", ex.Message);
                    }
                    else if (ex.Message.Contains("没有连接"))
                    {
                        result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}", _orisaleOrderData.OrderNo, "请检查打印机是否连接正常或已关机");
                    }
                    else
                    {
                        result.ErrMessage = string.Format("标签打印订单[{0}]异常：{1}\n{2}", _orisaleOrderData.OrderNo, ex.Message, ex.StackTrace);
                    }


                    return result;
                }
            }



            return result;
        }


        #endregion
    }
}
