/*
 * Builds the header section of kitchen tickets on an IPrinterDriver from a KitPrintModel.
 * PrintHead first assembles a title from GetTitle plus markers for waiting items, reprints, the
 * print scheme, packaging and the flow number. It then prints that title, followed by table,
 * source, delivery time, staff, counts, memo, return-reason and backup-printer sections, most of
 * them gated by flags in m_kitchenMoreModell and closed by division lines. PrintHeadForComment
 * prints a shorter header with only the title, card number and take number.
 * CheckFourDirectionKitPrintCard decides whether the card number is also printed across the top,
 * and GetWaiterAndSaleManInfo fills the marketer and waiter data that the header later reads from
 * the order.
 */
using System;
using System.Linq;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    ///     提供厨打配置数据给Form界面
    /// </summary>
    public partial class KitchenPrintProxy
    {
        ///<summary>
        ///  打印头部
        ///</summary>
        private void PrintHead(IPrinterDriver printerDriver, KitPrintModel kitPrintModel)
        {
            // PrintHead writes straight to the driver in call order, so the order of the steps
            // below is the printed layout: optional top card, title, self-take banner, divider,
            // then either a table-change block or the regular card block, then memo, return reason
            // and backup warning.
            var orderInfo = kitPrintModel.OrderData;
            var printType = kitPrintModel.PrintType;
            var printCategory = kitPrintModel.PrintCategory;
            // paracount is the paper width; it is the column width for full-width lines and is
            // halved for the four-direction card.
            var paracount = kitPrintModel.Param.PaperWidth;
            var sourceDeskName = kitPrintModel.SourceDeskName;
            var initParams = kitPrintModel.Param;

            // ToFontSize turns a configured setting into an int array whose elements 0 and 1 are
            // passed as the two size arguments of the print calls below.
            int[] cardFotSize = ToFontSize(m_kitchenMoreModell.KitPrintCardFontSize);
            bool cardIsBold = m_kitchenMoreModell.IsBoldKitPrintCard;
            // This label is used only on the card line of the regular card section: the table-card
            // text by default, or the flow-number text for takeaway orders.
            string sName = "桌牌号:";
            if (orderInfo.IsTakeaway)
            {
                sName = "流水号:";
            }

            // The scheme name is wrapped in 【】 only when it is present, so an empty scheme adds
            // nothing to the title.
            var kitPrintSchemeNaem = "";
            if (!string.IsNullOrEmpty(initParams.KitPrintSchemeName))
            {
                kitPrintSchemeNaem = "【" + initParams.KitPrintSchemeName + "】";
            }

            var printTypeName = GetTitle(printType, printCategory);
            var fromString = "";
            // The waiting check runs only when there is at least one item, and it fires only when
            // no item is outside TempWating, i.e. every item is waiting. With the Seperate
            // category the whole title is replaced by the waiting-order text; otherwise the
            // waiting marker is appended, e.g. title T becomes T(待叫).
            if (orderInfo.ItemList != null && orderInfo.ItemList.Count > 0)
            {
                if (
                    orderInfo.ItemList.FindAll(f => f.ProgressState != SaleItemProgressStatus.TempWating).Count() ==
                    0)
                {
                    if (printCategory == KitPrintCategory.Seperate)
                    {
                        printTypeName = "待叫单";
                    }
                    else
                    {
                        printTypeName += "(待叫)";
                    }
                }
            }

            // The order of these steps shapes the final text: the scheme goes after the waiting
            // marker, the retry prefix goes in front of everything, and the flow-number prefix
            // added later goes in front of that. Example: title T, all items waiting, scheme S,
            // retry, flow number 12 and a known source gives #12(重打)T(待叫)【S】.
            printTypeName += kitPrintSchemeNaem;
            if (kitPrintModel.IsRetry)
            {
                printTypeName = "(重打)" + printTypeName;
            }

            // Each of the three packaging checks tests Contains first, so the package marker is
            // appended at most once.
            if (orderInfo.IsPackage && !printTypeName.Contains("打包"))
            {
                printTypeName += "(打包)";
            }

            // For any item whose properties include the code Z999, that property is removed from
            // the item and from its child items, and the package marker is added to the title. The
            // new lists are assigned on the order's own item objects, so the order passed in no
            // longer carries those properties after this call.
            if (orderInfo.ItemList != null)
            foreach (var saleItemData in orderInfo.ItemList)
            {
                if (saleItemData.AttachPropertyItemList != null)
                {
                    if (saleItemData.AttachPropertyItemList.Any(c => c.PropertyItemCode == "Z999"))
                    {
                        saleItemData.AttachPropertyItemList = saleItemData.AttachPropertyItemList.FindAll(c => c.PropertyItemCode != "Z999");
                        if (!printTypeName.Contains("打包"))
                        {
                            printTypeName += "(打包)";
                        }
                        // Child items are filtered only when their parent carried the code; the
                        // null-conditional leaves a child with no property list as null.
                        if (saleItemData.ChildItems != null && saleItemData.ChildItems.Any())
                        {
                            foreach (var saleItemData1 in saleItemData.ChildItems)
                            {
                                saleItemData1.AttachPropertyItemList = saleItemData1.AttachPropertyItemList?.FindAll(c => c.PropertyItemCode != "Z999");
                            }
                        }
                    }
                }
            }

            // Source to label: the order's own FromType, unless some item has a FromType other
            // than ShopPos, in which case the first such item's source is used.
            if (!string.IsNullOrEmpty(printTypeName) && orderInfo != null)
            {
                OrderFromType orderFromType = orderInfo.FromType;
                if (orderInfo.ItemList != null)
                {
                    var item = orderInfo.ItemList.Find(f => f.FromType != OrderFromType.ShopPos);
                    if (item != null)
                    {
                        orderFromType = item.FromType;
                    }
                }

                // Only the listed sources get a label; any other value leaves fromString empty,
                // and the source line is then not printed.
                switch (orderFromType)
                {
                    case OrderFromType.MeiTuan:
                        fromString = "美团";
                        break;
                    case OrderFromType.Eleme:
                        fromString = "饿了么";
                        break;
                    case OrderFromType.Cantianer:
                        fromString = "餐道";
                        break;
                    case OrderFromType.CantianerEleme:
                        fromString = "餐道饿了么";
                        break;
                    case OrderFromType.CantianerH5:
                        fromString = "餐道H5";
                        break;
                    case OrderFromType.CantianerMeituan:
                        fromString = "餐道美团";
                        break;
                    case OrderFromType.CantianerMeituanDianPing:
                        fromString = "餐道美团点评";
                        break;
                    case OrderFromType.CantianerWeb:
                        fromString = "餐道Web";
                        break;
                    case OrderFromType.Weican:
                        fromString = "微餐厅外卖";
                        break;
                    case OrderFromType.MeituanAPI:
                        fromString = "美团外卖";
                        break;
                    case OrderFromType.ElemeAPI:
                        fromString = "饿了么外卖";
                        break;
                    case OrderFromType.DouyinAPI:
                        fromString = "抖音外卖";
                        break;
                    case OrderFromType.ScanOrder:
                        fromString = "扫码点餐";
                        break;
                }

                if (orderInfo.IsPackage && !printTypeName.Contains("打包"))
                {
                    printTypeName += "(打包)";
                }
            }

            // When enabled, the card number is printed twice before the title, each time at half
            // the paper width (integer division, e.g. 33 gives 16), with alignment arguments -1
            // and 1.
            if (CheckFourDirectionKitPrintCard(kitPrintModel))
            {
                printerDriver.ColumnPrintForDiyFont(orderInfo.CardNo, kitPrintModel.Param.PrintFont,
                    cardFotSize[0], cardFotSize[1], cardIsBold, paracount / 2, -1, false);
                printerDriver.ColumnPrintForDiyFont(orderInfo.CardNo, kitPrintModel.Param.PrintFont,
                    cardFotSize[0], cardFotSize[1], cardIsBold, paracount / 2, 1, true);
            }

            // The flow-number prefix needs both a flow number and a source other than Unknow;
            // otherwise the title is printed without it.
            if (!string.IsNullOrEmpty(orderInfo.FlowNo) &&
                orderInfo.FromType != OrderFromType.Unknow)
            {
                printTypeName = string.Format("#{0}{1}", orderInfo.FlowNo, printTypeName);
            }

            int[] headFotSize = ToFontSize(m_kitchenMoreModell.KitPrintHeadFontSize);
            bool headIsBold = m_kitchenMoreModell.IsBoldKitPrintHead;
            // The title is the one line PrintHead always prints, at full width with alignment
            // argument 0.
            printerDriver.ColumnPrintForDiyFont(printTypeName, kitPrintModel.Param.PrintFont,
                headFotSize[0],
                headFotSize[1], headIsBold, paracount, 0, true);


            // Self-take takeaway orders get a banner and the pickup time at the fixed size 2 by 2
            // right under the title; an arrive note that starts with "1900" is replaced by the
            // fixed text 现在下单.
            if (orderInfo.IsTakeaway && orderInfo.OrderDeliverType == OrderDeliverType.SelfTake)
            {
                printerDriver.ColumnPrintForDiyFont("自取单", kitPrintModel.Param.PrintFont, 2, 2, false, paracount, 0, true);
                //打印自取时间
                var arriveNote = orderInfo.CustomerInfo?.ArriveNote ?? "";

                var selfTiemTxt = string.Format("自取时间:{0}", arriveNote.StartsWith("1900") ? "现在下单" : arriveNote);
                printerDriver.ColumnPrintForDiyFont(selfTiemTxt, kitPrintModel.Param.PrintFont, 2, 2, false, paracount, 0, true);
            }
            printerDriver.PrintDivisionString();

            int[] consumerFotSize = ToFontSize(m_kitchenMoreModell.KitBillConsumerCountFontSize);
            int[] peopleCountFotSize = ToFontSize(m_kitchenMoreModell.KitBillPeopleCountFontSize);
            bool consumerIsBold = m_kitchenMoreModell.IsBoldKitBillConsumerCount;
            bool peopleCountIsBold = m_kitchenMoreModell.IsBoldKitBillPeopleCount;

            // The table-change branches below clear this flag because they print their own source
            // and target tables, and the regular card section is then skipped.
            bool isPrintCardForAddItem = true; //是否打印桌牌(转菜换桌不打印)

            // All desk names are joined with a full-width comma to form the target list, e.g. A1
            // and A2 give A1，A2; a null or empty list skips both table-change branches.
            if (orderInfo.DeskList != null && orderInfo.DeskList.Count > 0)
            {
                var sourceDeskNames = orderInfo.DeskList[0].DeskName;
                for (int i = 1; i < orderInfo.DeskList.Count; i++)
                {
                    sourceDeskNames = sourceDeskNames + "，" + orderInfo.DeskList[i].DeskName;
                }

                // Both branches also need a non-empty SourceDeskName, the same condition that
                // turns off the four-direction card; without it the ticket uses the regular card
                // section instead.
                if (printType == KitPrintType.ChangeTable && !string.IsNullOrEmpty(sourceDeskName))
                {
                    isPrintCardForAddItem = false; //换台整台打印(不需要重新打印桌牌)
                    //换桌
                    printerDriver.ColumnPrintForDiyFont("原桌牌号:" + sourceDeskName, kitPrintModel.Param.PrintFont
                        , cardFotSize[0], cardFotSize[1], cardIsBold, paracount, -1, true);
                    printerDriver.ColumnPrintForDiyFont("换桌牌号:" + sourceDeskNames, kitPrintModel.Param.PrintFont
                        , cardFotSize[0], cardFotSize[1], cardIsBold, paracount, -1, true);
                    // ChangeTable tickets print the take number and head count here, because the
                    // regular section that would otherwise print them is skipped.
                    if (m_kitchenMoreModell.IsPrintConsumerCount)
                    {
                        printerDriver.PrintLine("取餐号:" + orderInfo.TakeNo
                            , consumerFotSize[0]
                            , consumerFotSize[1], consumerIsBold);
                    }

                    if (m_kitchenMoreModell.IsPrintPeopleCount)
                    {
                        printerDriver.PrintLineForDiyFont("人数:" + orderInfo.ConsumerCount, kitPrintModel.Param.PrintFont, peopleCountFotSize[0]
                            , peopleCountFotSize[1], peopleCountIsBold);
                    }

                    printerDriver.PrintDivisionString();
                }
                else if (printType == KitPrintType.ExchangeTable && !string.IsNullOrEmpty(sourceDeskName))
                {
                    //仅出转菜单
                    isPrintCardForAddItem = false; //换台整台打印(不需要重新打印桌牌)
                    // ExchangeTable prints the source and target tables, the bill date and the
                    // operator's user name, with no count lines.
                    printerDriver.ColumnPrintForDiyFont("原台:" + sourceDeskName, kitPrintModel.Param.PrintFont
                       , cardFotSize[0], cardFotSize[1], cardIsBold, paracount, -1, true);
                    printerDriver.ColumnPrintForDiyFont("目标台:" + sourceDeskNames, kitPrintModel.Param.PrintFont
                        , cardFotSize[0], cardFotSize[1], cardIsBold, paracount, -1, true);
                    printerDriver.ColumnPrintForDiyFont("转菜时间:" + orderInfo.BillDate, kitPrintModel.Param.PrintFont, 2, 2, false, paracount, -1, true);
                    printerDriver.ColumnPrintForDiyFont("服务员:" + orderInfo.OperatorData.UserName, kitPrintModel.Param.PrintFont, 2, 2, false, paracount, -1, true);
                    printerDriver.PrintDivisionString();
                }
            }

            if (isPrintCardForAddItem)
            {
                // For an add-on order sharing a table, the card number gets a suffix of OrderIndex
                // plus one, e.g. OrderIndex 0 gives (拼1). The suffix is written into
                // orderInfo.CardNo itself, so it stays on the order object.
                if (orderInfo.DeskData != null && orderInfo.DeskData.IsAddOrder)
                {
                    orderInfo.CardNo += string.Format("(拼{0})", orderInfo.DeskData.OrderIndex + 1); //如果是加单拼桌，则桌牌号拼接
                }
                if (m_kitchenMoreModell.IsKitBillCardNo)
                {
                    printerDriver.PrintLineForDiyFont(sName + orderInfo.CardNo, kitPrintModel.Param.PrintFont, cardFotSize[0],
                        cardFotSize[1], cardIsBold);
                }

                // The source line needs both a source recognised by the switch above and the
                // IsKitBillFromType flag.
                if (!string.IsNullOrEmpty(fromString) && m_kitchenMoreModell.IsKitBillFromType)
                {
                    int[] fromTypeFotSize = ToFontSize(m_kitchenMoreModell.KitPrintFromTypeFontSize);
                    bool fromTypeIsBold = m_kitchenMoreModell.IsBoldKitPrintFromType;
                    printerDriver.PrintLineForDiyFont("来源:" + fromString, kitPrintModel.Param.PrintFont, fromTypeFotSize[0],
                        fromTypeFotSize[1], fromTypeIsBold);
                }

                // Self-take orders print the pickup time through ColumnPrint without the
                // configured font. Delivery orders look up the takeaway record with
                // SelectBySaleOrder and print the arrive note under the delivery-time label.
                if (orderInfo.IsTakeaway)
                {
                    if (orderInfo.OrderDeliverType == OrderDeliverType.SelfTake)
                    {
                        //打印自取时间
                        var arriveNote = orderInfo.CustomerInfo?.ArriveNote ?? "";

                        var selfTiemTxt = string.Format("自取时间:{0}", arriveNote.StartsWith("1900") ? "现在下单" : arriveNote);
                        printerDriver.ColumnPrint(selfTiemTxt, 2, 2, false, paracount, 0, true);
                    }
                    else
                    {
                        var takeTiemTxt = "取餐时间";
                        var timestr = orderInfo.CustomerInfo?.ArriveNote ?? "";
                        takeTiemTxt = "送达时间";
                        var takeWayDao = new TakeawayWSXwmProxy();
                        var t = takeWayDao.SelectBySaleOrder(orderInfo);
                        // When book is 1, the time gets the immediate-delivery prefix. When book
                        // is 2, the label is marked as a reservation. Any other value leaves both
                        // unchanged.
                        if (t.book == 1)
                        {
                            timestr = "立即送达/" + timestr;
                            if (!string.IsNullOrWhiteSpace(t.sendTime) && !string.IsNullOrWhiteSpace(t.orderDate))
                            {
                                // Convert.ToDateTime throws on a non-empty string that it cannot
                                // parse.
                                var sendtime = Convert.ToDateTime(t.sendTime); //加单的时候接口传的时间不对
                                var orderdate = Convert.ToDateTime(t.orderDate);
                                // A send time less than five minutes after the order time replaces
                                // the whole text with 立即配送, e.g. an order at 12:00 and a send time
                                // of 12:03 gives 3 minutes.
                                if (sendtime.Subtract(orderdate).TotalMinutes < 5)
                                {
                                    timestr = "立即配送";
                                }
                            }
                        }
                        else if (t.book == 2)
                        {
                            takeTiemTxt = "【预订单】" + takeTiemTxt;
                        }

                        printerDriver.PrintLineForDiyFont(takeTiemTxt + ":" + timestr, kitPrintModel.Param.PrintFont,
                            consumerFotSize[0],
                            consumerFotSize[1], consumerIsBold);
                    }
                }

                // The salesman and waiter lines are skipped when the name is blank, except in test
                // printing, where the label prints even with an empty name.
                if (m_kitchenMoreModell.IsKitBillSalesman)
                {
                    var marketerName = orderInfo.MarketerData?.Name ?? "";

                    int[] int32S = ToFontSize(m_kitchenMoreModell.KitPrintSalesmanFontSize);
                    bool waiterIsBold = m_kitchenMoreModell.IsBoldKitPrintWaiter;
                    if (IsPrintTest || !string.IsNullOrWhiteSpace(marketerName))
                    {
                        printerDriver.PrintLineForDiyFont("营销员:" + marketerName, kitPrintModel.Param.PrintFont, int32S[0],
                            int32S[1], waiterIsBold);
                    }
                }

                if (m_kitchenMoreModell.IsKitBillWaiter)
                {
                    // GetWaiterInType is called before WaiterInType is read, so the check uses the
                    // current setting; the waiter line prints only when the value is 0.
                    m_otherSettingProxy.GetWaiterInType();
                    if (m_otherSettingProxy.WaiterInType == 0)
                    {
                        int[] int32S = ToFontSize(m_kitchenMoreModell.KitPrintWaiterFontSize);
                        bool waiterIsBold = m_kitchenMoreModell.IsBoldKitPrintWaiter;
                        var waiterName = orderInfo.WaiterData?.Name ?? "";
                        if (IsPrintTest || !string.IsNullOrWhiteSpace(waiterName))
                        {
                            printerDriver.PrintLineForDiyFont("服务员:" + waiterName, kitPrintModel.Param.PrintFont, int32S[0],
                            int32S[1], waiterIsBold);
                        }
                    }
                }

                if (m_kitchenMoreModell.IsPrintConsumerCount)
                {
                    printerDriver.PrintLineForDiyFont("取餐号:" + orderInfo.TakeNo, kitPrintModel.Param.PrintFont, consumerFotSize[0]
                        , consumerFotSize[1], consumerIsBold);
                }

                if (m_kitchenMoreModell.IsPrintPeopleCount)
                {
                    printerDriver.PrintLineForDiyFont("人数:" + orderInfo.ConsumerCount, kitPrintModel.Param.PrintFont, peopleCountFotSize[0]
                        , peopleCountFotSize[1], peopleCountIsBold);
                }

                // This divider depends on the three flags, not on whether any line was printed,
                // and the source, time or staff lines alone do not add it.
                if (m_kitchenMoreModell.IsKitBillCardNo
                    || m_kitchenMoreModell.IsPrintConsumerCount
                    || m_kitchenMoreModell.IsPrintPeopleCount)
                {
                    printerDriver.PrintDivisionString();
                }

            }


            // The memo and return-reason sections each need both text on the order and their flag,
            // and each ends with its own divider.
            if (!string.IsNullOrEmpty(orderInfo.Memo) && m_kitchenMoreModell.IsPrintBillMemo)
            {
                int[] memoFotSize = ToFontSize(m_kitchenMoreModell.KitBillMemoFontSize);
                bool memoIsBold = m_kitchenMoreModell.IsBoldKitBillMemo;
                printerDriver.PrintLineForDiyFont("单注:" + orderInfo.Memo, kitPrintModel.Param.PrintFont, memoFotSize[0],
                    memoFotSize[1], memoIsBold);
                printerDriver.PrintDivisionString();
            }


            if (!string.IsNullOrEmpty(orderInfo.ReturnReason) && m_kitchenMoreModell.IsKitBillReturnReason)
            {
                int[] returnReasonFotSize = ToFontSize(m_kitchenMoreModell.KitBillReturnReasonFontSize);
                bool returnReasonIsBold = m_kitchenMoreModell.IsBoldKitBillReturnReason;
                printerDriver.PrintLineForDiyFont("退项理由:" + orderInfo.ReturnReason, kitPrintModel.Param.PrintFont, returnReasonFotSize[0],
                    returnReasonFotSize[1], returnReasonIsBold);
                printerDriver.PrintDivisionString();
            }
            
            // Backup printing adds a fixed warning that the ticket was moved from a failed
            // printer, using the return-reason font settings.
            if (kitPrintModel.IsBackUpPrint)
            {
                int[] returnReasonFotSize = ToFontSize(m_kitchenMoreModell.KitBillReturnReasonFontSize);
                bool returnReasonIsBold = m_kitchenMoreModell.IsBoldKitBillReturnReason;
                printerDriver.PrintLineForDiyFont("打印机故障，转移打印，请核实！", kitPrintModel.Param.PrintFont, returnReasonFotSize[0],
                    returnReasonFotSize[1], returnReasonIsBold);
                printerDriver.PrintDivisionString();
            }
        }
        /// <summary>
        /// 打印指定左厨房备注单
        /// </summary>
        private void PrintHeadForComment(IPrinterDriver printerDriver, KitPrintModel kitPrintModel)
        {
            // Prints the header for comment tickets: title with scheme, a divider, then the
            // optional card and take-number lines.
            var orderInfo = kitPrintModel.OrderData;
            var printType = kitPrintModel.PrintType;
            var printCategory = kitPrintModel.PrintCategory;
            var paracount = kitPrintModel.Param.PaperWidth;
            var initParams = kitPrintModel.Param;
            var kitPrintSchemeNaem = "";
            if (!string.IsNullOrEmpty(initParams.KitPrintSchemeName))
            {
                kitPrintSchemeNaem = "【" + initParams.KitPrintSchemeName + "】";
            }

            // Unlike PrintHead, this title gets only the scheme suffix, with no waiting, retry,
            // package or flow-number markers, and a divider follows it directly.
            var printTypeName = GetTitle(printType, printCategory);
            int[] headFotSize = ToFontSize(m_kitchenMoreModell.KitPrintHeadFontSize);
            bool headIsBold = m_kitchenMoreModell.IsBoldKitPrintHead;
            printerDriver.ColumnPrintForDiyFont(printTypeName + kitPrintSchemeNaem
                , kitPrintModel.Param.PrintFont, headFotSize[0], headFotSize[1],
                headIsBold, paracount, 0, true);
            printerDriver.PrintDivisionString();

            int[] cardFotSize = ToFontSize(m_kitchenMoreModell.KitPrintCardFontSize);
            bool cardIsBold = m_kitchenMoreModell.IsBoldKitPrintCard;
            int[] consumerFotSize = ToFontSize(m_kitchenMoreModell.KitBillConsumerCountFontSize);
            bool consumerIsBold = m_kitchenMoreModell.IsBoldKitBillConsumerCount;
            if (m_kitchenMoreModell.IsKitBillCardNo)
            {
                // The label here is always the table-card text, also for takeaway orders, and no
                // add-on suffix is added.
                printerDriver.PrintLineForDiyFont("桌牌号:" + orderInfo.CardNo, kitPrintModel.Param.PrintFont, cardFotSize[0],
                    cardFotSize[1], cardIsBold);
            }

            if (m_kitchenMoreModell.IsPrintConsumerCount)
            {
                printerDriver.PrintLineForDiyFont("取餐号:" + orderInfo.TakeNo, kitPrintModel.Param.PrintFont, consumerFotSize[0]
                    , consumerFotSize[1], consumerIsBold);
            }
            

            // The divider follows only when the card line or the take-number line is enabled.
            if (m_kitchenMoreModell.IsKitBillCardNo
                   || m_kitchenMoreModell.IsPrintConsumerCount)
            {
                printerDriver.PrintDivisionString();
            }

        }

        /// <summary>
        /// Returns true only when the ticket is not a ChangeTable or ExchangeTable with a source
        /// desk, its title from GetTitle does not contain 出品单, card-number printing is on and the
        /// four-direction option is on. The checks run in that order and the first failing one
        /// returns false.
        /// </summary>
        private bool CheckFourDirectionKitPrintCard(KitPrintModel kitPrintModel)
        {
            if (kitPrintModel.PrintType == KitPrintType.ChangeTable && !string.IsNullOrEmpty(kitPrintModel.SourceDeskName))
            {
                return false;
            }
            if (kitPrintModel.PrintType == KitPrintType.ExchangeTable && !string.IsNullOrEmpty(kitPrintModel.SourceDeskName))
            {
                return false;
            }
            var printName = GetTitle(kitPrintModel.PrintType, kitPrintModel.PrintCategory);
            if (printName.Contains("出品单"))
            {
                return false;
            }
            if (!m_kitchenMoreModell.IsKitBillCardNo)
            {
                return false;
            }
            return m_kitchenMoreModell.IsFourDirectionKitPrintCard;
        }

    
        /// <summary>
        ///     获取头部服务员--营销员
        /// </summary>
        private void GetWaiterAndSaleManInfo(SaleOrderData saleOrderData)
        {
            // Both people are loaded through m_dao.SelectById, taking Data from each result. The
            // waiter comes from the first new item's WaiterId when ItemIsCurOper is set,
            // WaiterInType is 1 and ItemNewList has items, and from the order's WaiterId
            // otherwise. WaiterInType is read as currently held, with no GetWaiterInType call
            // here. PrintHead reads both with null-conditionals, so a lookup whose Data is null
            // prints an empty name.
            saleOrderData.MarketerData = m_dao.SelectById(saleOrderData.MarketerId.ToString()).Data;
            if (m_otherSettingProxy.ItemIsCurOper && m_otherSettingProxy.WaiterInType == 1  && saleOrderData.ItemNewList != null &&saleOrderData.ItemNewList.Count > 0)
            {
                saleOrderData.WaiterData = m_dao.SelectById(saleOrderData.ItemNewList[0].WaiterId.ToString()).Data;
            }
            else
            {
                saleOrderData.WaiterData = m_dao.SelectById(saleOrderData.WaiterId.ToString()).Data;
            }
        }
    }
}
