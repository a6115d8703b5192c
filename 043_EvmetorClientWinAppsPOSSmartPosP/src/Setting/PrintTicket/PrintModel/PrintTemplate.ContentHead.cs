using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        #region ---------------------------------------------------打印小票------------------------------------

        /// <summary>
        /// Prints the bill header block in a fixed order and returns through CurrentSroce the
        /// points of the order's own member; it stays 0 unless that member goes through the
        /// non-pending-settlement branch.
        /// </summary>
        private void PrintContentHead(IPrinterDriver _printerDriver, SaleOrderData _saleOrderData, bool _rePrint, out int CurrentSroce, string title)
        {
            
            int _sumPoint = 0;
            int[] _cardNoFont = ToFontSize(printTicketProxy.CardNoFont);
            bool _cardNoFontBold = PrintTicketProxy.CardNoFontBold;


            string desknames = string.Empty;
            if (_saleOrderData.DeskList != null)
            {
                // Only desks with a positive DeskId are listed, so placeholder entries with id 0
                // never show up in the bracketed desk names.
                foreach (var item in _saleOrderData.DeskList.FindAll(_desk => _desk.DeskId > 0))
                {
                    desknames = desknames + item.DeskName + ",";
                }
                if (!string.IsNullOrEmpty(desknames))
                {
                    // Drops the trailing comma from the join, e.g. "A1,A2," becomes "A1,A2" and
                    // then "(A1,A2)"; when no desk qualifies the suffix stays empty and no
                    // brackets print.
                    desknames = desknames.Substring(0, desknames.Length - 1);
                    desknames = "(" + desknames + ")";
                }
            }

            string labelName = "桌牌号:";
            string timeName = "时间:";
            switch (_saleOrderData.FromType)
            {
                case OrderFromType.售完退单:
                    labelName = "流水号:";
                    break;
                case OrderFromType.DeskSub:
                    labelName = "桌号:";
                    timeName = "预订时间:";
                    break;
                default:
                    // Any desk link at all (DeskId, a non-empty DeskList or a DeskData with a
                    // positive id) labels the number as a table; otherwise it is treated as a card
                    // number.
                    if(_saleOrderData.FromType == OrderFromType.标签取单 || _saleOrderData.DeskId > 0 || ((_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0) || _saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId >0))
                    {
                        labelName = "桌号:";
                    }
                    else
                    {
                        labelName = "牌号:";
                    }
                    break;
            }
            string _head = labelName + _saleOrderData.CardNo + desknames;

            var _width = 0;
            if (_head != null && _head.Length > 0)
            {
                // Characters per line shrink with the card-number font's width multiplier, e.g. a
                // 48-byte printer at double width gives 24, so BlockByte wraps the head line to
                // fit the enlarged font.
                _width = printTicketProxy.PrinterByte / _cardNoFont[0];
            }
           
             // The head is always split into lines, even when IsBillPrintCardNo is off and nothing
             // from it gets printed.
             var _content = _printerDriver.BlockByte(_head, _width);
             if (printTicketProxy.ReceiptDetailModel.IsBillPrintCardNo)
             {
                for (int i = 0; i < _content.Count; i++)
                {
                    _printerDriver.ColumnPrint(_content[i], _cardNoFont[0], _cardNoFont[1], _cardNoFontBold,
                        printTicketProxy.PrinterByte, -1, true, false, false);
                }

             }
             
            // Reservations never print a pickup number; label pickups print CardNo as the pickup
            // number, because for them the card number plays that role.
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintTakeNo && _saleOrderData.FromType != OrderFromType.DeskSub)
            {
                if (_saleOrderData.FromType != OrderFromType.标签取单)
                {
                    if (!string.IsNullOrWhiteSpace(_saleOrderData.TakeNo))
                    {
                        _printerDriver.ColumnPrint("取餐号:" + _saleOrderData.TakeNo, _cardNoFont[0], _cardNoFont[1], false,
                            printTicketProxy.PrinterByte, -1, true,false,false);
                    }
                }
                else if (_saleOrderData.FromType == OrderFromType.标签取单)
                {
                    if (!string.IsNullOrWhiteSpace(_saleOrderData.CardNo))
                    {
                        _printerDriver.ColumnPrint("取餐号:" + _saleOrderData.CardNo, _cardNoFont[0], _cardNoFont[1], false,
                            printTicketProxy.PrinterByte, -1, true, false, false);
                    }
                }
            }
            // Falls back to the order operator when no payer id is recorded or the payer lookup
            // returns no data.
            string payOperName = _saleOrderData.OperatorData.UserName;
            string payOperCode = _saleOrderData.OperatorData.UserCode;
            // A zero payer id is only logged; printing carries on with the operator's name.
            if (_saleOrderData.PayOperId == 0)
            {
                GLog.Instance.WriteLog(string.Format("订单[{0}]打印小票支付操作人为0", _saleOrderData.OrderNo), GLogEnum.Exception);
            }
            if (_saleOrderData.PayOperId > 0)
            {
                var operRes = m_dao.SelectById(_saleOrderData.PayOperId.ToString());
                if (operRes.Data != null)
                {
                    payOperName = operRes.Data.Name;
                    payOperCode = operRes.Data.Code;
                }
            }

            _printerDriver.ColumnPrint("收银员:" + payOperName + "(" + payOperCode + ")", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);

            _otherSettingProxy.GetWaiterInType();
            var WaiterInType = _otherSettingProxy.WaiterInType;
            long WaiterId = _saleOrderData.WaiterId;
            // With WaiterInType 1 or 2, the waiter of the first item by category name replaces the
            // order's waiter even when the order has one; otherwise this only happens when the
            // order has no waiter.
            if (WaiterId == 0 || WaiterInType == 1 || WaiterInType == 2)
            {
                //服务员取第一个菜品的服务员
                if (_saleOrderData.ItemList != null && _saleOrderData.ItemList.Any())
                {
                    WaiterId = _saleOrderData.ItemList.OrderBy(t => t.ItemCategoryName).FirstOrDefault().WaiterId;
                }
            }
            // Repeats the previous selection with the same ordering, so it always yields the same
            // WaiterId as the block above.
            if (WaiterId == 0 || WaiterInType == 1 || WaiterInType == 2)
            {
                //服务员取最小品类的服务员
                if (_saleOrderData.ItemList != null && _saleOrderData.ItemList.Any())
                {
                    WaiterId = _saleOrderData.ItemList.OrderBy(t => t.ItemCategoryName).FirstOrDefault().WaiterId;
                }
            }
            // The waiter line is skipped when the lookup reports an error or returns an empty
            // name, but the code itself is still taken from whatever data came back.
            if (WaiterId != 0)
            {
                var waiterRes = m_dao.SelectById(WaiterId.ToString());
                string waiterName = "";
                string Code = waiterRes.Data?.Code ?? "";
                if (string.IsNullOrWhiteSpace(waiterRes.ErrMessage))
                {
                    if (waiterRes.Data != null)
                    {
                        waiterName = waiterRes.Data.Name;
                    }
                }
                if (!string.IsNullOrWhiteSpace(waiterName))
                {
                    _printerDriver.ColumnPrint("服务员:" + waiterName + "(" + Code + ")", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                }
            }
            else
            {
                // With no waiter, a sample waiter line is printed only in print preview, so the
                // preview shows where the line will go.
                if (m_isPrintPreView)
                {
                    _printerDriver.ColumnPrint("服务员:管理员(1001)", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                }
            }

            if (printTicketProxy.ReceiptDetailModel.IsPrintMarketer && _saleOrderData.MarketerData != null && !string.IsNullOrWhiteSpace(_saleOrderData.MarketerData.Name))
            {
                _printerDriver.ColumnPrint("营销员:" + _saleOrderData.MarketerData.Name + "(" + _saleOrderData.MarketerData.Code + ")", 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
            }

            // Count-card orders leave out both the opening time and the time spent.
            if (printTicketProxy.ReceiptDetailModel.IsPrintOpentableTime && _saleOrderData.FromType != OrderFromType.次卡订)
            {
                _printerDriver.ColumnPrint("开台时间:" + _saleOrderData.CreateTime, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
            }
            if (printTicketProxy.ReceiptDetailModel.IsPrintConsumeTime && _saleOrderData.FromType != OrderFromType.次卡订)
            {
                DateTime billdate = Convert.ToDateTime(_saleOrderData.BillDate);
                DateTime createTime = Convert.ToDateTime(_saleOrderData.CreateTime);
                string consumeTime = "0小时0分0秒";
                if (billdate > createTime)
                {
                    // Whole days are folded into the hours, e.g. 1 day 2 h 5 min 9 s prints as
                    // 26小时5分9秒; when the bill time is not later than the opening time the zero
                    // default stays.
                    consumeTime = $"{(billdate - createTime).Days * 24 + (billdate - createTime).Hours}小时{(billdate - createTime).Minutes}分{(billdate - createTime).Seconds}秒";
                }
                _printerDriver.ColumnPrint("消费时长:" + consumeTime, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo)
            {
                _printerDriver.ColumnPrint("单号:" + _saleOrderData.OrderNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
            }
            if (printTicketProxy.ReceiptBaseMoreModel.IsPrintConsumerCount)
            {
                _printerDriver.ColumnPrint("人数:" + _saleOrderData.ConsumerCount.ToString(), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
            }
            // This line always prints; for reservations the label becomes the reservation time but
            // the value is still BillDate.
            _printerDriver.ColumnPrint(timeName + _saleOrderData.BillDate, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
            //会员号
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode)
            {
                string memberNo = "";
                if (_saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId > 0)
                {
                    List<MemberData> memberlist = new List<MemberData>();
                    // On a pending-settlement bill every distinct member in MemberInfoList is
                    // listed, deduplicated by MemberId; the order's main member is not added
                    // unless it is in that list.
                    if (title == "暂结单"&& _saleOrderData.MemberInfoList != null)
                    {
                        //暂结单的会员列表打印所有的
                        foreach (var item in _saleOrderData.MemberInfoList)
                        {
                            if (memberlist.Find(_m => _m.MemberId == item.MemberId) == null)
                            {
                                memberlist.Add(item);
                            }
                        }

                    }
                    else if (_saleOrderData.MemberInfoList == null || _saleOrderData.MemberInfoList.Count == 0)
                    {
                        memberlist.Add(_saleOrderData.MemberInfo);
                    }
                    else
                    {
                        // Otherwise the main member comes first when it is missing from the list,
                        // followed by the list's members with duplicate MemberIds dropped.
                        if (!_saleOrderData.MemberInfoList.Exists(m => m.MemberId == _saleOrderData.MemberInfo.MemberId))
                        {
                            memberlist.Add(_saleOrderData.MemberInfo);
                        }
                        foreach (var titem in _saleOrderData.MemberInfoList)
                        {
                            if (!memberlist.Any(m => m.MemberId == titem.MemberId))
                            {
                                memberlist.Add(titem);
                            }
                        }
                    }


                    foreach (var memberInfo in memberlist)
                    {
                        GLog.Instance.WriteLog(JsonConvert.SerializeObject(memberInfo), GLogEnum.PaySuccessLog);
                        //分割线
                        _printerDriver.PrintDivisionString();
                        int points = 0;
                        // Points earned on this order are computed only for the order's main
                        // member, matched by MemberCode; every other member gets 0.
                        if (memberInfo.MemberCode == _saleOrderData.MemberInfo.MemberCode)
                        {
                            //本次积分
                            points = ComputeMemberPoint(_saleOrderData, _rePrint);
                        }
                        if (!string.IsNullOrEmpty(memberInfo.MemberCode))
                        {
                            MemberSettingProxy memberSettingProxy = new MemberSettingProxy();
                            var privacyMemberName = memberSettingProxy.GetPrivacyMessage(memberInfo.MemberName, 1);
                            var privacyMemberCode = memberSettingProxy.GetPrivacyMessage(memberInfo.MemberCode, 0);
                            // Name and code go through the privacy masking of the member settings
                            // before printing.
                            memberNo = memberNo = "会员:" + privacyMemberCode + "  " + privacyMemberName;
                            _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                        }
                        // For waiting orders (except a reprinted return slip) the balance and
                        // points come from order-level values and the main member's score, not
                        // from each listed member's own figures.
                        if (_saleOrderData.SaleType == LocalMode.BizCom.OrderType.Sale_Wait && title != "补打退项单")
                        {
                            //会员储值余额
                            if (_saleOrderData.RemainAmount >= 0)
                            {
                                memberNo = "储值余额：" + Math.Round(_saleOrderData.RemainAmount, 2).ToString("0.##");
                                _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                            }
                            //会员可用积分
                            var sum= _saleOrderData.PayList.Where(m => m.PayMode != null && m.PayMode.PayModeCode == "SAV").Sum(m => (int)m.PayAmount);
                            int tpoint = _saleOrderData.MemberInfo.RemainScore;
                            tpoint = tpoint + Math.Abs(sum) + points;
                            if (tpoint > 0 && title != "暂结单")
                            {
                                memberNo = "可用积分：" + tpoint.ToString();
                                _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                            }
                        }
                        else
                        {
                            //会员储值余额
                            if (memberInfo.MemberTypeData != null && memberInfo.MemberTypeData.IsSaving == "1")
                            {
                                decimal remainAmount = memberInfo.RemainAmount;
                                decimal payAmount = 0;
                                // Matches the first payment tagged with this member's flag; when
                                // it carries a positive pre-payment balance that balance is used
                                // as the starting point instead of the archive value.
                                var store = _saleOrderData.PayList.Where(m => m.MemberId == memberInfo.MemberId).FirstOrDefault();
                                if (store != null)
                                {
                                    payAmount = store.PayAmount;
                                }
                                if (store != null && store.MemberRemainAmount > 0)
                                {
                                    remainAmount = store.MemberRemainAmount - payAmount;
                                }
                                else
                                {
                                    // Without such a snapshot, the archive balance minus this
                                    // payment is printed, e.g. 200 − 35.5 prints 164.5.
                                    remainAmount -= payAmount;
                                }
                                memberNo = "储值余额：" + Math.Round(Convert.ToDecimal(remainAmount), 2).ToString("0.##");
                                _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                            }
                            //会员挂账余额
                            if (memberInfo.MemberTypeData != null && memberInfo.MemberTypeData.IsBookOpen == 1)
                            {
                                decimal bookUpAmount = memberInfo.BookUpAmount;
                                // Sums this member's book-up payments and subtracts them from
                                // the book-up balance.
                                decimal payBookUpAmount = _saleOrderData.PayList.Where(m => m.PayMode != null && m.PayMode.PayModeCode == "BT" && m.MemberId == memberInfo.MemberId).Sum(m => m.PayAmount);
                                var bookup = _saleOrderData.PayList.Where(m => m.PayMode != null && m.PayMode.PayModeCode == "BT" && m.MemberId == memberInfo.MemberId).FirstOrDefault();
                                if (bookup != null && bookup.MemberBookUpAmount > 0)
                                {
                                    bookUpAmount = bookup.MemberBookUpAmount - payBookUpAmount;
                                }
                                else
                                {
                                    bookUpAmount -= payBookUpAmount;
                                }
                                // Reprints of any kind leave the book-up balance out, because the
                                // computed figure would subtract this bill's payments a second
                                // time.
                                if (!title.Contains("补打"))
                                {
                                    memberNo = "挂账余额：" + Math.Round(Convert.ToDecimal(bookUpAmount), 2).ToString("0.##");
                                    _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                                }

                            }
                            //会员消费积分
                            if (memberInfo.MemberTypeData != null &&memberInfo.CurrentConsumeInfoData!= null&& memberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                            {
                                memberNo = "本次消费积分:" + memberInfo.CurrentConsumeInfoData.ConsumeScore.ToString();
                                _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                            }
                            //本次积分
                            if (memberInfo.MemberCode == _saleOrderData.MemberInfo.MemberCode)
                            {
                                //本次积分
                                _sumPoint = points;
                            }
                            //会员可用积分
                            int score = memberInfo.RemainScore;
                            // With a consume score, the remaining score is taken from the member's
                            // payment snapshot when it is positive, or else from the archive
                            // value, and the consumed points are subtracted; this order's earned
                            // points are then added.
                            if (memberInfo.MemberTypeData != null && memberInfo.CurrentConsumeInfoData != null && memberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                            {
                                var pay = _saleOrderData.PayList.Where(m => m.MemberId == memberInfo.MemberId).FirstOrDefault();
                                if (pay != null && pay.MemberRemainScore > 0)
                                {
                                    score = pay.MemberRemainScore - memberInfo.CurrentConsumeInfoData.ConsumeScore;
                                }
                                else
                                {
                                    score = memberInfo.RemainScore - memberInfo.CurrentConsumeInfoData.ConsumeScore;
                                }
                            }
                            score = score + points;
                            memberNo = "可用积分：" + score.ToString();
                            // Pending-settlement bills never show the usable points, because
                            // points are not final until payment.
                            if(title != "暂结单")
                            {
                                _printerDriver.ColumnPrint(memberNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false);
                            }          
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(_saleOrderData.Memo))
            {
                //自定义小票属性
                int[] memoFont = ToFontSize(printTicketProxy.MemoFont);
                //是否加粗
                bool memoFontBold = PrintTicketProxy.MemoFontBold;
                // The order memo always closes the header, in its own configurable font and
                // boldness.
                _printerDriver.ColumnPrint("整单备注:" + _saleOrderData.Memo, memoFont[0], memoFont[1], memoFontBold, printTicketProxy.PrinterByte, -1, true, false, true);
            }
            CurrentSroce = _sumPoint;
        }
        /// <summary>
        /// Prints the column titles and then the items; the running totals reach the caller only
        /// through the ref parameters, and a flat listing overwrites them instead of adding to
        /// them.
        /// </summary>
        private void PrintContent(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, IPrinterDriver _printerDriver, ref decimal _sumQty, ref decimal _sumPrice, ref decimal _sumAmount, string itemTitleName = "品项", bool IsBillPrintCategory = true)
        {


            PrintContentDetailTitle(_printerDriver, ItemName: itemTitleName);
            _printerDriver.PrintDivisionString();
            if (IsBillPrintCategory == false)
            {
                // Either the argument or the receipt setting can turn grouping off; in both cases
                // the whole list prints flat, including child items.
                PrintContentDetail(_printerDriver, _saleItemDatas, out _sumQty, out _sumPrice, out _sumAmount, _saleOrderData.SaleAmount == 0);
                _printerDriver.PrintDivisionString();
                return;
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintCategory == false)
            {
                PrintContentDetail(_printerDriver, _saleItemDatas, out _sumQty, out _sumPrice, out _sumAmount, _saleOrderData.SaleAmount == 0);
                _printerDriver.PrintDivisionString();
                return;
            }
            else
            {
                Dictionary<string, List<SaleItemData>> saleDatas = new Dictionary<string, List<SaleItemData>>();
                foreach (var item in _saleItemDatas)
                {
                    // Grouping keeps only top-level items (ParentNo ≤ 0); child items are left to
                    // PrintContentDetail under their parent, so they are never counted twice.
                    if (item.ParentNo <= 0)
                    {
                        if (saleDatas.ContainsKey(item.ItemCategoryName))
                        {
                            saleDatas[item.ItemCategoryName].Add(item);
                        }
                        else
                        {
                            saleDatas.Add(item.ItemCategoryName, new List<SaleItemData>() { item });
                        }
                    }


                }
                // Categories print in the order they first appear in the item list, not sorted.
                foreach (var key in saleDatas.Keys)
                {
                    string ItemCategoryName = key + ":";
                    _printerDriver.BlockPrint(ItemCategoryName, 1, 1, false, true);


                    decimal _qty = 0;
                    decimal _price = 0;
                    decimal _amount = 0;
                    PrintContentDetail(_printerDriver, saleDatas[key], out _qty, out _price, out _amount, _saleOrderData.SaleAmount == 0);
                    _sumQty += _qty;
                    _sumPrice += _price;
                    _sumAmount += _amount;
                    // The subtotal row shows quantity and the summed price; the amount column is
                    // left blank.
                    PrintContentDetailRow(_printerDriver, "小计:", _qty.ToString("0.##"), "", "", _price.ToString("0.##"), null);
                    _printerDriver.PrintDivisionString();
                }
            }
        }

        /// <summary>
        /// Each enabled column ends the line only when no later column is enabled, so the title row
        /// always finishes on exactly one line break.
        /// </summary>
        private void PrintContentDetailTitle(IPrinterDriver printerDriver, int[] _contentFont = null, string ItemName = "品项")
        {
            bool contentFontBold = false;
            if (_contentFont == null)
            {
                // The configured content font and bold setting apply only when no font is passed;
                // a caller-supplied font always prints non-bold.
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
                contentFontBold = printTicketProxy.ContentFontBold;
            }
            bool isLineEnd = false;
            printerDriver.ColumnPrint(ItemName, _contentFont[0], _contentFont[1], contentFontBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, isLineEnd, false, false);
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
            {
                printerDriver.ColumnPrint("数量", _contentFont[0], _contentFont[1], contentFontBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, isLineEnd, false, false);
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                isLineEnd = !printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint("单价", _contentFont[0], _contentFont[1], contentFontBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, isLineEnd, false, false);
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                isLineEnd = !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint("售价", _contentFont[0], _contentFont[1], contentFontBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, isLineEnd, false, false);
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                isLineEnd = !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint("价格", _contentFont[0], _contentFont[1], contentFontBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, isLineEnd, false, false);
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
            {
                // The amount title uses the sale-price width setting, so it lines up with how that
                // column is sized.
                printerDriver.ColumnPrint("金额", _contentFont[0], _contentFont[1], contentFontBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, true, false, false);
            }
        }

        bool IsPrintReceipt(SaleItemData saleItemData)
        {
            if (saleItemData == null) return false;
            // Items whose memo carries the NoPrintReceipt tag after a colon are left off the
            // receipt; a null item is never printed.
            if (saleItemData.Memo != null && saleItemData.Memo.Contains(":" + NeedMemoEnum.NoPrintReceipt)) return false;
            return true;
        }
        #endregion 
    }
}
