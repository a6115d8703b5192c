/*
 * Prints the header and footer blocks of a settlement receipt through an IPrinterDriver, with all
 * layout choices read from the shared printTotalTicketProxy settings. PrintTotalContentHead prints
 * optional title lines, then a desk or card label whose prefix depends on the order source, then
 * cashier, order number, head count and time. It then prints one block per member with
 * privacy-masked code and name, stored-value, credit and points figures, then the whole-order
 * memo, and returns the primary member's points through its out parameter. PrintTotalFooterConten
 * prints custom footer notes, an optional image and trailing blank lines that end in a divider.
 */
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Newtonsoft.Json;



namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    #region 单据模板解析

    /// <summary>
    ///  单据模板解析
    /// </summary>
    public partial class PrintTemplate
    {

        #region 直接打印小票

        /// <summary>
        /// 打印结算单头部
        /// </summary>
        /// <param name="_printerDriver">驱动</param>
        /// <param name="_saleOrderData">数据</param>
        /// <param name="_rePrint">是否重打印</param>
        /// <param name="_title">标题</param>
        private void PrintTotalContentHead(IPrinterDriver _printerDriver, SaleOrderData _saleOrderData, bool _rePrint, string _title, out int CurrentSroce)
        {
            #region 小票头部
            //头部标题字号
            int[] _titleFontSize = this.ToFontSize(this.printTotalTicketProxy.TitleFont);
            // One bold flag and one font, both from the header settings, are shared by all three
            // header text lines below.
            bool _isBold = this.printTotalTicketProxy.IsBoldHeader;
            //本期修改完成,小票抬头为空时，不打印抬头信息

            if (!string.IsNullOrEmpty(printTotalTicketProxy.ReceiptHeadModel.BillHeadTitle))
            {
                // Each header line is printed only when its text is non-empty, so a blank title
                // setting leaves no empty line on paper. These lines pass 0 where the body lines
                // below pass -1.
                _printerDriver.ColumnPrint(printTotalTicketProxy.ReceiptHeadModel.BillHeadTitle, _titleFontSize[0], _titleFontSize[1], _isBold, printTotalTicketProxy.PrinterByte, 0, true, false, true, ' ');
            }
            if (!string.IsNullOrEmpty(printTotalTicketProxy.ReceiptHeadModel.BillHeadCustomNote))
            {
                _printerDriver.ColumnPrint(printTotalTicketProxy.ReceiptHeadModel.BillHeadCustomNote, _titleFontSize[0], _titleFontSize[1], _isBold, printTotalTicketProxy.PrinterByte, 0, true, false, true, ' ');
            }
            if (!string.IsNullOrEmpty(printTotalTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx))
            {
                _printerDriver.ColumnPrint(printTotalTicketProxy.ReceiptHeadModel.BillHeadCustomNoteEx, _titleFontSize[0], _titleFontSize[1], _isBold, printTotalTicketProxy.PrinterByte, 0, true, false, true, ' ');
            }
            #endregion

            //初始化
            int _currentSroce = 0;


            #region 基本行

            //头部桌号字号
            int[] _cardNoFontSize = this.ToFontSize(this.printTotalTicketProxy.CardNoFont);
            //头部桌号粗体
            bool _isTitle = this.printTotalTicketProxy.IsBoldGrade;
            // Collects the names of the other desks in a merged group, leaving out the order's own
            // desk. Desks A (own), B and C give "B,C," here, then "(B,C)" after trimming. If only
            // the own desk is listed, the string stays empty and nothing is appended.
            string _deskGroupNames = string.Empty;
            if (_saleOrderData.DeskList != null)
            {
                foreach (DeskData deskData in _saleOrderData.DeskList.FindAll(deskDataTmp => deskDataTmp.DeskId != _saleOrderData.DeskId))
                {
                    _deskGroupNames += deskData.DeskName + ",";

                }
                if (!string.IsNullOrEmpty(_deskGroupNames))
                {
                    // Drops the trailing comma left by the loop before the names are wrapped in
                    // parentheses.
                    _deskGroupNames = _deskGroupNames.Substring(0, _deskGroupNames.Length - 1);
                    _deskGroupNames = "(" + _deskGroupNames + ")";
                }

            }

            // Every branch of the switch below reassigns the label, so this default text is never
            // printed. The date label changes only for meeting orders.
            String _columnPrintText = "桌牌号:";
            String _dateText = "时间:";

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.WeiZhoneOrder:
                    {
                        _columnPrintText = "流水号:";
                    }
                    break;
                case OrderFromType.MeetingOrder:
                    {
                        _columnPrintText = "桌号:";
                        _dateText = "预订时间:";
                    }
                    break;
                // Any other source is labelled as a desk when it is a QR-code order or when the
                // order carries any desk sign: a positive DeskId, a non-empty DeskList or DeskData
                // with a positive id. Otherwise it is labelled as a plate number.
                default:
                    //扫码点餐时,当做桌号处理
                    if (_saleOrderData.FromType == OrderFromType.Qrcode || _saleOrderData.DeskId > 0 || ((_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0) || (_saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId > 0)))
                    {
                        _columnPrintText = "桌号:";
                    }
                    else
                    {
                        _columnPrintText = "牌号:";
                    }

                    break;
            }
            string _orderCardNo = _saleOrderData.CardNo;
            // The "== true" comparison also compiles when IsAddOrder is a nullable bool, and then
            // treats null as false.
            if (_saleOrderData.DeskData!=null && _saleOrderData.DeskData.IsAddOrder == true)
            {
                // This writes into a local copy, so the order data keeps its original card number
                // and the "(拼n)" suffix is added once per print.
                // OrderIndex is zero-based, so index 0 prints as 拼1.
                _orderCardNo += String.Format("(拼{0})",_saleOrderData.DeskData.OrderIndex+1);
            }
            


            // For example, a desk order gives "桌号:" + "A12(拼2)" + "(B,C)" = "桌号:A12(拼2)(B,C)".
            string _cardNo = _columnPrintText + _orderCardNo + _deskGroupNames;

            //桌号偏移
            int _titleForder = 0;
            if (_cardNo != null && _cardNo.Length > 0)
            {
                // The label always has a prefix, so this branch always runs. Line width divided by
                // the first font entry gives the chunk size passed to BlockByte, e.g. 48 / 2 = 24.
                // BlockByte returns the text already split into lines.
                _titleForder = printTotalTicketProxy.PrinterByte / _cardNoFontSize[0];
            }
            List<string> _printTableItemDataFold = _printerDriver.BlockByte(_cardNo, _titleForder);
            // The label is split even when this setting is off; the setting only decides whether
            // the lines are printed.
            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintCardNo)
            {
                for (int i = 0; i < _printTableItemDataFold.Count; i++)
                {
                    _printerDriver.ColumnPrint(_printTableItemDataFold[i], _cardNoFontSize[0], _cardNoFontSize[1], _isTitle, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                }
            }

            // Meeting orders never get a take-number line.
            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintTakeNo
                && _saleOrderData.FromType != OrderFromType.MeetingOrder)
            {
                // For QR-code orders the line shows the card number, including any "(拼n)" suffix,
                // and it is skipped when the raw CardNo is blank. Other sources print TakeNo.
                if (_saleOrderData.FromType == OrderFromType.Qrcode)
                {
                    //扫码效果时,取餐号就是流水号,所以CardNo==TakeNo
                    //扫码点餐,没有取餐号
                    if (!string.IsNullOrWhiteSpace(_saleOrderData.CardNo))
                    {
                        _printerDriver.ColumnPrint("取餐号:" + _orderCardNo, _cardNoFontSize[0], _cardNoFontSize[1], _isTitle, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_saleOrderData.TakeNo))
                    {
                        _printerDriver.ColumnPrint("取餐号:" + _saleOrderData.TakeNo, _cardNoFontSize[0], _cardNoFontSize[1], _isTitle, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                    }
                }
            }
            // Always printed. OperatorData is dereferenced without a check, so it must be
            // non-null.
            _printerDriver.ColumnPrint("收银员:" + _saleOrderData.OperatorData.UserName + "(" + _saleOrderData.OperatorData.UserCode + ")", 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
            if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintOrderNo)
            {
                _printerDriver.ColumnPrint("单号:" + _saleOrderData.OrderNo, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
            }

            if (printTotalTicketProxy.ReceiptBaseMoreModel.IsPrintConsumerCount)
            {
                _printerDriver.ColumnPrint("人数:" + _saleOrderData.ConsumerCount.ToString(), 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
            }

            // The time is the clock at the moment of printing, in "yyyy-MM-dd HH:mm:ss" format,
            // even when the label reads "预订时间:".
            _printerDriver.ColumnPrint(_dateText + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');

            #endregion
            //会员信息
            string _memberInfoText = "";
            // Member output needs a primary MemberInfo with a positive MemberId; any
            // MemberInfoList is ignored otherwise.
            if (_saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId > 0)
            {
                List<MemberData> list = new List<MemberData>();
                // Without an extra member list, only the primary member is printed.
                if (_saleOrderData.MemberInfoList == null || _saleOrderData.MemberInfoList.Count == 0)
                {
                    list.Add(_saleOrderData.MemberInfo);
                }
                else
                {
                    // 只有当SaleOrderData的MemberInfo没有在MemberInfoList中才添加
                    if (!_saleOrderData.MemberInfoList.Exists(m => m.MemberCode == _saleOrderData.MemberInfo.MemberCode))
                    {
                        list.Add(_saleOrderData.MemberInfo);
                    }
                    list.AddRange(_saleOrderData.MemberInfoList);
                }

                // This one setting gates the whole per-member block, not just the code line.
                if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintMemberCode)
                {
                    foreach (var memberInfo in list)
                    {
                        // Dumps each member as JSON to the debug log before printing it.
                        GLog.Instance.WriteLog(JsonConvert.SerializeObject(memberInfo), GLogEnum.Debug);
                        // A divider line separates each member's block from what comes before it.
                        _printerDriver.PrintDivisionString();
                        int _memberPoint = 0;
                        // Points from this sale are computed only for the member whose code
                        // matches the primary member. Every other member adds 0.
                        if (memberInfo.MemberCode == _saleOrderData.MemberInfo.MemberCode)
                        {
                            _memberPoint = this.ComputeMemberPoint(_saleOrderData, _rePrint);
                        }
                        // Code and name are masked by GetPrivacyMessage, with mode 1 for the name
                        // and 0 for the code.
                        MemberSettingProxy sy = new MemberSettingProxy();
                        var memberName = sy.GetPrivacyMessage(memberInfo.MemberName, 1);
                        var memberCode = sy.GetPrivacyMessage(memberInfo.MemberCode, 0);
                        _memberInfoText = "会员:" + memberCode + "  " + memberName;
                        _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');

                        #region 会员储值以及积分信息
                        // Reprints are detected from the title text containing "重打印", not from the
                        // _rePrint flag. In this takeout branch the balance and score come from
                        // the order and the primary member, whichever member the loop is on.
                        if (_saleOrderData.SaleType == OrderType.TakeOut && _title.Contains("重打印") == false)
                        {
                            // A zero balance still prints, and only a negative RemainAmount is
                            // skipped.
                            if (_saleOrderData.RemainAmount >= 0)
                            {
                                _memberInfoText = "储值余额：" + Math.Round(_saleOrderData.RemainAmount, 2).ToString("0.##");
                                _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                            }
                            // Sums the scores of "SCO" payments. Math.Abs counts them as used
                            // points whatever their sign, so they are added back. RemainScore 100,
                            // payScore -30 and memberPoint 5 give 135. PayList must be non-null
                            // here.
                            int _payScore = _saleOrderData.PayList.Where(f => f.PayMode != null && f.PayMode.PayModeCode == "SCO").Sum(e => e.PayScore);
                            int _cMemberScore = _saleOrderData.MemberInfo.RemainScore;
                            _cMemberScore = _cMemberScore + Math.Abs(_payScore) + _memberPoint;
                            // Unlike the non-takeout branch, a total of zero or less is not
                            // printed.
                            if (_cMemberScore > 0)
                            {
                                _memberInfoText = "可用积分：" + _cMemberScore.ToString();
                                _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                            }
                        }
                        else
                        {
                            #region 显示储值（原余额）余额(如果是储值)
                            // Stored-value membership is flagged by the string "1".
                            if (memberInfo.MemberTypeData != null && memberInfo.MemberTypeData.IsSaving == "1")
                            {
                                decimal remainAmount = memberInfo.RemainAmount;
                                decimal memberRemainAmount = 0;
                                if (_saleOrderData.PayList != null && _saleOrderData.PayList.Any())
                                {
                                    // The latest payment recorded for this member supplies the
                                    // balance after payment. A missing payment or a zero amount
                                    // keeps the archive balance.
                                    memberRemainAmount = _saleOrderData.PayList.LastOrDefault(f => f.MemberId == memberInfo.MemberId)?.MemberRemainAmount ?? 0;
                                }
                                if (memberRemainAmount > 0)
                                {
                                    remainAmount = memberRemainAmount;
                                }
                                // Subtracts the RewardAmount of this member's "SAV" payments.
                                // Balance 200 with reward 20 prints 180. PayList is dereferenced
                                // here without the check made above.
                                var dePrice = _saleOrderData.PayList.Where(f => f.MemberId == memberInfo.MemberId && f.PayMode != null && f.PayMode.PayModeCode == "SAV").Sum(f => f.RewardAmount);
                                if (dePrice > 0)
                                {
                                    remainAmount = remainAmount - dePrice;
                                }
                                // Rounds to two places, then "0.##" drops trailing zeros: 180.50
                                // prints "180.5" and 180.00 prints "180".
                                _memberInfoText = "储值余额：" + Math.Round(Convert.ToDecimal(remainAmount), 2).ToString("0.##");
                                _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                            }
                            #endregion

                            //显示挂账余额（如果是挂账）
                            if (memberInfo.MemberTypeData != null && memberInfo.MemberTypeData.IsBookOpen == 1)
                            {
                                // Credit balance minus the RewardAmount of this member's "BT"
                                // payments: 300 minus 50 prints 250. It is not printed on a
                                // reprint.
                                decimal bookupAmt = memberInfo.BookUpAmount;
                                decimal payBookupAmt = _saleOrderData.PayList.Where(f => f.MemberId == memberInfo.MemberId && f.PayMode != null && f.PayMode.PayModeCode == "BT").Sum(f => f.RewardAmount);
                                if (payBookupAmt > 0)
                                {
                                    bookupAmt = bookupAmt - payBookupAmt;
                                }
                                if (_title.Contains("重打印") == false)
                                {
                                    _memberInfoText = "挂账余额：" + Math.Round(Convert.ToDecimal(bookupAmt), 2).ToString("0.##");
                                    _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                                }
                            }

                            //用于存储积分变动情况
                            if (memberInfo.MemberTypeData != null && memberInfo.CurrentConsumeInfoData != null && memberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                            {
                                // Printed only when the member type and the current consumption
                                // data are present and the score change is non-zero.
                                _memberInfoText = "本次消费积分:" + memberInfo.CurrentConsumeInfoData.ConsumeScore.ToString();
                                _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                            }
                            if (memberInfo.MemberCode == _saleOrderData.MemberInfo.MemberCode)
                            {
                                // The out value is set only in this non-takeout branch and only
                                // for the primary member. Takeout tickets return 0.
                                _currentSroce = _memberPoint;
                            }
                            int _memberscore = memberInfo.RemainScore;
                            if (memberInfo.MemberTypeData != null && memberInfo.CurrentConsumeInfoData != null && memberInfo.CurrentConsumeInfoData.ConsumeScore != 0)
                            {
                                // Removes this sale's consumption score from the stored score
                                // before adding the points earned. RemainScore 500, ConsumeScore
                                // 50 and point 10 give 460.
                                _memberscore = memberInfo.RemainScore - memberInfo.CurrentConsumeInfoData.ConsumeScore;
                            }
                            _memberscore = _memberscore + _memberPoint;
                            _memberInfoText = "可用积分：" + _memberscore.ToString();
                            // Printed even when the total is zero or negative.
                            _printerDriver.ColumnPrint(_memberInfoText, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true, false, false, ' ');
                        }
                        #endregion
                    }


                }
            }

            /* 
         增加整单备注，2014-12-24
         */
            if (!string.IsNullOrEmpty(_saleOrderData.Memo))
            {
                // The memo gets its own font and bold settings and passes true where the other
                // detail lines pass false.
                int[] _memoFont = this.ToFontSize(this.printTotalTicketProxy.MemoFont);
                bool _isBoldRemark = printTotalTicketProxy.IsBoldRemark;

                _printerDriver.ColumnPrint("整单备注:" + _saleOrderData.Memo, _memoFont[0], _memoFont[1],
                    _isBoldRemark, printTotalTicketProxy.PrinterByte, -1, true, false, true, ' ');
            }

            // The out parameter is assigned only at the end, after every member has been
            // processed.
            CurrentSroce = _currentSroce;
        }




        /// <summary>
        /// 打印结算单尾部
        /// </summary>
        /// <param name="_printerDriver">驱动</param>
        public void PrintTotalFooterConten(IPrinterDriver _printerDriver)
        {


            // Footer notes share one font and bold setting, and each is printed only when
            // non-empty.
            int[] _endFontSize = this.ToFontSize(this.printTotalTicketProxy.EndFont);
            bool _isBold = this.printTotalTicketProxy.IsBoldSuffix;
            int _printerByte = printTotalTicketProxy.PrinterByte;

            if (!string.IsNullOrEmpty(printTotalTicketProxy.ReceiptFootModel.BillFootCustomNote))
            {
                _printerDriver.ColumnPrint(printTotalTicketProxy.ReceiptFootModel.BillFootCustomNote, _endFontSize[0], _endFontSize[1], _isBold, _printerByte, 0, true, false, false, ' ');
            }
            if (!string.IsNullOrEmpty(printTotalTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
            {
                _printerDriver.ColumnPrint(printTotalTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, _endFontSize[0], _endFontSize[1], _isBold, _printerByte, 0, true, false, false, ' ');
            }
            if (!string.IsNullOrEmpty(printTotalTicketProxy.ReceiptFootModel.BillFootPicPath))
            {
                // The image prints only when the file exists. A missing file or an empty path is
                // skipped without error.
                if (File.Exists(printTotalTicketProxy.ReceiptFootModel.BillFootPicPath))
                {
                    PrintImageParam _printImageParam = new PrintImageParam();
                    int _widthRate = 0;
                    // A width or height that does not parse as an integer leaves that
                    // PrintImageParam value at its default.
                    bool _isSuccessWidthRate = int.TryParse(printTotalTicketProxy.ReceiptFootModel.BillFootPicWidth, out _widthRate);
                    if (_isSuccessWidthRate)
                    {
                        _printImageParam.WidthRate = _widthRate;
                    }
                    int _heightRate = 0;
                    bool _isSuccessHeightRate = int.TryParse(printTotalTicketProxy.ReceiptFootModel.BillFootPicHeight, out _heightRate);
                    if (_isSuccessHeightRate)
                    {
                        _printImageParam.HeightRate = _heightRate;
                    }
                    _printerDriver.PrintImage(printTotalTicketProxy.ReceiptFootModel.BillFootPicPath, _printImageParam);
                }
            }
            // Prints BillFootLine lines, with blanks before a final divider. A value of 3 gives
            // two blank lines and one divider. Zero or a negative value prints nothing.
            for (int i = 0; i < printTotalTicketProxy.ReceiptFootModel.BillFootLine; i++)
            {
                if (i == (printTotalTicketProxy.ReceiptFootModel.BillFootLine - 1))
                {
                    _printerDriver.PrintDivisionString();
                }
                else
                {
                    _printerDriver.ColumnPrint("", 1, 1, false, _printerByte, 1, true, false, false, ' ');
                }
            }

        }


        #endregion
    }
    #endregion
}
