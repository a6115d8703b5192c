/*
 * Builds the bottom part of a sales receipt and the content of item labels, and converts printer
 * settings into driver parameters. The footer method reads the order's pay list and prints coupon
 * payments, other payments, change, the received total, any remainder, points earned, custom notes
 * and an optional image. It sends each row through PrintFooterContenItem or straight to the
 * driver. The label code checks the order source against flag settings, then builds lines from the
 * configured label fields. All font, alignment, width and connection values come from the
 * printTicketProxy and printLabelProxy settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartLog;
using Newtonsoft.Json;
using System.IO;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// 打印收据底部
        /// </summary>
        private void PrintFooterConten(IPrinterDriver _printerDriver, SaleOrderData _saleOrderData, int CurrentSroce = 0, int columnWidth = 0, string _title = "")
        {
            List<PayItemData> itemList;
            // Every footer row uses this one size pair and bold flag, taken from the
            // end-of-receipt font settings.
            int[] size = ToFontSize(printTicketProxy.EndFont);
            bool bold = printTicketProxy.EndFontBold;
            // Only Pay entries feed the payment sections here; the Give entries are collected
            // again further down for the change section.
            itemList = _saleOrderData.PayList.FindAll(delegate (PayItemData s) { return s.PayAction == PayAction.Pay; });
            #region 打印优惠券
            // Payments linked to a coupon (CouponId above zero) are printed first, merged per
            // coupon.
            List<PayItemData> paylistCoupon = itemList.FindAll(delegate (PayItemData c) { return c.CouponId > 0; });
            if (paylistCoupon.Any())
            {
                // Each group is reduced to a new PayItemData that copies the first row's fields,
                // so rows that share a coupon print as one line.
                var groups = paylistCoupon.GroupBy(c => c.CouponId);
                var result = new List<PayItemData>();
                foreach (var group in groups)
                {
                    // FirstOrDefault cannot return null here, because GroupBy never yields an
                    // empty group.
                    var firstPay = group.FirstOrDefault();
                    PayItemData payItemData = new PayItemData()
                    {
                        AuxData = firstPay.AuxData,
                        AuxState = firstPay.AuxState,
                        BranchCode = firstPay.BranchCode,
                        BranchId = firstPay.BranchId,

                        CouponId = firstPay.CouponId,
                        PayAction = firstPay.PayAction,
                        PayAmount = firstPay.PayAmount,
                        PayCardNo = firstPay.PayCardNo,
                        IsDeposit = firstPay.IsDeposit,

                        IsDisabled = firstPay.IsDisabled,

                        MemberId = firstPay.MemberId,
                        Memo = firstPay.Memo,
                        OrderNo = firstPay.OrderNo,
                        OrderId = firstPay.OrderId,
                        PayMode = firstPay.PayMode,

                        PayOrderNo = firstPay.PayOrderNo,
                        PayId = firstPay.PayId,
                        ReturnAmount = firstPay.ReturnAmount,
                        PayScore = firstPay.PayScore,

                        TenantId = firstPay.TenantId,

                        RewardAmount = firstPay.RewardAmount,
                        MemberName = firstPay.MemberName
                    };
                    // The amount is replaced by the group total. For example, two rows for one
                    // coupon of 10 and 5 become one row of 15, and its other fields come from the
                    // first row.
                    payItemData.PayAmount = group.Sum(c => c.PayAmount);
                    result.Add(payItemData);
                }

                // PrintFooterContenItem puts the 付款 label on the first row of each call, so when
                // both coupon and non-coupon payments exist the label appears twice.
                PrintFooterContenItem(_printerDriver, result, "付款", columnWidth);
            }
            #endregion

            #region 打印数据

            // The CouponId below 1 filter is the complement of the filter above, so each Pay row
            // is printed exactly once, either merged or here.
            PrintFooterContenItem(_printerDriver, itemList.FindAll(delegate (PayItemData c) { return c.CouponId < 1; }), "付款", columnWidth);

            #endregion 打印数据

            #region 找零
            // Each side of a two-column row gets half the width minus one. A width of 32 gives 15,
            // and 33 also gives 15 through integer division. A columnWidth of 0 falls back to
            // PrinterByte.
            int leftfontSize = (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) / 2 - 1;
            int rightfontSize = (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) / 2 - 1;
            itemList = _saleOrderData.PayList.FindAll(delegate (PayItemData s) { return s.PayAction == PayAction.Give; });
            decimal retotal = itemList.Sum(p => p.PayAmount);
            // The change total is forced positive for SellOut orders and negative for every other
            // sale type, whatever signs the stored rows carry.
            retotal = _saleOrderData.SaleType == OrderType.SellOut ? System.Math.Abs(retotal) : -System.Math.Abs(retotal);
            // The change rows print their stored amounts; the sign-adjusted retotal is used only
            // in the received-total calculation below.
            PrintFooterContenItem(_printerDriver, itemList, "找零", columnWidth);
            #endregion 找零

            #region 实收
            // With a non-empty pay list, the total is the order's PayAmount plus the adjusted
            // change. For example, PayAmount 100 with Give rows summing -5 on a SellOut order
            // gives 100 + 5 = 105. With a null or empty list it falls back to SaleAmount.
            decimal paytotal = _saleOrderData.PayList != null && _saleOrderData.PayList.Count > 0 ? _saleOrderData.PayAmount + retotal : _saleOrderData.SaleAmount;
            _printerDriver.ColumnPrint("实收",size[0], size[1], bold, leftfontSize, -1);
            _printerDriver.ColumnPrint(EasyConfig.EasyGParam.CurrencySymbol + paytotal.ToString("#0.00"), size[0], size[1], bold, rightfontSize, 1, true);
            #endregion 实收

            #region 余收
            //付款日志中获取余收
            decimal paytotaltest = paytotal - _saleOrderData.PayList.Sum(f => (f.PayAction != PayAction.Pay  && f.PayAmount < 0) ? Math.Abs(f.PayAmount) : f.PayAmount);
            // The remainder above subtracts every pay-list entry from the received total, with
            // negative non-Pay amounts counted as positive. It is printed only when above zero and
            // when the title does not contain 结账总单.
            if (paytotaltest > 0 && !_title.Contains("结账总单"))
            {
                _printerDriver.ColumnPrint("余收",size[0], size[1], bold, leftfontSize, -1);
                _printerDriver.ColumnPrint(EasyConfig.EasyGParam.CurrencySymbol + paytotaltest.ToString("#0.00"), size[0], size[1], bold, rightfontSize, 1, true);
            }
            #endregion 余收

            #region 本次获得积分
            SystemParmProxy.GetValue("ScoreCardinal", "0");
            int ScoreCardinal = 1;

            // A CurrentSroce of -1 suppresses the points row. Otherwise the row also needs the
            // IsPrintCurrentSorce setting, a member with a non-zero MemberId and a non-null
            // MemberTypeData.
            if (CurrentSroce != -1)
            {
                if (printTicketProxy.ReceiptBaseMoreModel.IsPrintCurrentSorce && _saleOrderData.MemberInfo != null && _saleOrderData.MemberInfo.MemberId != 0
                    && _saleOrderData.MemberInfo.MemberTypeData != null && ScoreCardinal > 0)
                {
                    _printerDriver.ColumnPrint("本次获得积分", size[0], size[1], bold, leftfontSize, -1);
                    _printerDriver.ColumnPrint(CurrentSroce.ToString(), size[0], size[1], bold, rightfontSize, 1, true);
                }
            }
            #endregion 本次获得积分
            #region 底部打印
            // Each custom footer note prints across the full PrinterByte width, not columnWidth,
            // and only when the note is non-empty.
            if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNote))
            {
                _printerDriver.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNote, size[0], size[1], bold, printTicketProxy.PrinterByte,0,true);
            }
            if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx))
            {
                _printerDriver.ColumnPrint(printTicketProxy.ReceiptFootModel.BillFootCustomNoteEx, size[0], size[1], bold, printTicketProxy.PrinterByte,0,true);
            }
            // The image prints only when the path is set and the file exists. A width or height
            // that does not parse as an integer leaves that PrintImageParam value at its default.
            if (!string.IsNullOrEmpty(printTicketProxy.ReceiptFootModel.BillFootPicPath) && System.IO.File.Exists(printTicketProxy.ReceiptFootModel.BillFootPicPath))
            {
                var printPicParam = new PrintImageParam();
                if(int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicWidth, out int BillFootPicWidth))
                {
                    printPicParam.WidthRate = BillFootPicWidth;
                }
                if (int.TryParse(printTicketProxy.ReceiptFootModel.BillFootPicHeight, out int BillFootPicHeight))
                {
                    printPicParam.HeightRate = BillFootPicHeight;
                }
                _printerDriver.PrintImage(printTicketProxy.ReceiptFootModel.BillFootPicPath, printPicParam);
            }
            #endregion
        }

        /// <summary>
        /// Prints one row per pay item, with the section label placed before the first row only; a
        /// null or empty list prints nothing.
        /// </summary>
        private void PrintFooterContenItem(IPrinterDriver _printerDriver, List<PayItemData> _paylist, string _payactionName, int columnWidth = 0)
        {
            var _amount = string.Empty;
            
            bool firstpaylist;
            int[] size = ToFontSize(printTicketProxy.EndFont);
            bool bold = printTicketProxy.EndFontBold;

            if (_paylist != null && _paylist.Count > 0)
            {
                firstpaylist = true;
                foreach (var p in _paylist)
                {
                    string space = "";
                    int num;
                    // Rows carrying this exact memo print as the pay mode name with a 押金 marker
                    // and the amount, and no member name.
                    if (p.Memo == "押金转支付流水")
                    {
                        space = p.PayMode.PayModeName + "(押金)" + EasyConfig.EasyGParam.CurrencySymbol + p.PayAmount.ToString("#0.00");
                    }
                    else
                    {

                        // Other rows start with the text GetPrivacyMessage returns for the member
                        // name, then a space, the pay mode name and the amount.
                        var lstName = new MemberSettingProxy().GetPrivacyMessage(p.MemberName,1);

                        space = lstName + " " + p.PayMode.PayModeName + EasyConfig.EasyGParam.CurrencySymbol + p.PayAmount.ToString("#0.00");
                    }
                    // num is the number of extra bytes the encoding needs beyond one per
                    // character. For example, two Chinese characters of two bytes each add 2. This
                    // count is taken off the column width so the amount still fits the line.
                    num = m_encoding.GetByteCount(space) - space.Length;
                    if (printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        // With the EnableNew receipt setting no byte correction is applied.
                        num = 0;
                    }
                    if (firstpaylist)
                    {
                        firstpaylist = false;
                        //第一条数据，可能出现，付款和支付方式在一行，或者各占一行
                        int length = m_encoding.GetByteCount(_payactionName);

                        // The label's byte length plus two is the room the label takes on a shared
                        // row.
                        length = length + 2;

                        // If the label fits in less than half the width, it shares a row with the
                        // first item. For example, a 4-byte label gives 6, which is under 16 for
                        // width 32, so they share a row. Otherwise the label gets its own row.
                        if (length < (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) / 2)
                        {
                            //付款和交易方式在一行
                            _printerDriver.ColumnPrint(_payactionName, size[0], size[1], bold, length - 1, 0);
                            // On a shared row the item column gets the width minus the label room,
                            // the byte correction and one. With width 32, label room 6 and num 2,
                            // that is 23.
                            _printerDriver.ColumnPrint(space, size[0], size[1], bold, (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) - length - num - 1, 1, true);
                        }
                        else
                        {
                            //付款单独一行，交易方式另起一行查看
                            _printerDriver.ColumnPrint(_payactionName, size[0], size[1], bold, (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) - 1,-1, true);
                            // When the label is too wide, the first item prints on the following
                            // row.
                            _printerDriver.ColumnPrint(space, size[0], size[1], bold, (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) - num-size[0], size[1], true);
                        }
                    }
                    else
                    {
                        // Every row after the first prints on its own line at the full width minus
                        // the byte correction and one.
                        _printerDriver.ColumnPrint(space, size[0], size[1], bold, (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) - num - 1, 1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps an even number of leading and trailing characters and replaces the middle with
        /// asterisks. Length 7 gives ceil 4, so 2 are kept at each end: "ab***fg". Length 5 gives
        /// ceil 3, cut to 2, so 1 is kept at each end. Lengths 1 and 2 become all asterisks, and an
        /// empty string returns empty.
        /// </summary>
        public static string HideStr(string str)
        {
            int len = str.Length;
            double cf = Math.Ceiling((double)len / 2);
            // An odd half-length is lowered by one so that the kept count, half of it, is a whole
            // number.
            cf = cf % 2 == 0 ? cf : (cf - 1);  //同时为奇数减1
            int beilv = Convert.ToInt32(cf / 2);
            int nc = len - beilv * 2;
            string ncStr = "".PadRight(nc, '*');
            return str.Substring(0, beilv) + ncStr + str.Substring(len - beilv, beilv);
        }

        /// <summary>
        /// 按单据类型验证是否打印标签
        /// </summary>
        private bool ValidateLabelPrint(SaleOrderData _saleOrderData)
        {

            //是否选择了打印标签
            LabelPrintOrderFromType labelPrintOrderFrom = (LabelPrintOrderFromType)((byte)printLabelProxy.LabelPrintOrderFrom);
            // The setting is cast through byte, so only its low eight bits take part in the flag
            // tests. A package order returns true as soon as the Package flag is set, whatever its
            // source type.
            if (_saleOrderData.IsPackage && ((labelPrintOrderFrom & LabelPrintOrderFromType.Package) == LabelPrintOrderFromType.Package))
            {
                return true;
            }
            switch (_saleOrderData.FromType)
            {
                // Dine-in, fast food and micro-restaurant orders each need their own flag, and
                // each logs a line when printing is turned off.
                case OrderFromType.Face:
                    if ((labelPrintOrderFrom & LabelPrintOrderFromType.Table) == LabelPrintOrderFromType.Table)
                    {
                        return true;
                    }
                    GLog.Instance.WriteLog(string.Format("堂食设置不打印标签"), GLogEnum.Normal);
                    return false;
                case OrderFromType.FastFood:
                    if ((labelPrintOrderFrom & LabelPrintOrderFromType.Fast) == LabelPrintOrderFromType.Fast)
                    {
                        return true;
                    }
                    GLog.Instance.WriteLog(string.Format("快餐设置不打印标签"), GLogEnum.Normal);
                    return false;
                case OrderFromType.MicroRestaurant:
                    if ((labelPrintOrderFrom & LabelPrintOrderFromType.Wct) == LabelPrintOrderFromType.Wct)
                    {
                        return true;
                    }
                    GLog.Instance.WriteLog(string.Format("微餐厅设置不打印标签"), GLogEnum.Normal);
                    return false;
                // The delivery platforms and phone orders share the single OtherPlatform flag, and
                // no log is written when it is off.
                case OrderFromType.MeiTuan:
                case OrderFromType.Eleme:
                case OrderFromType.Baidu:
                case OrderFromType.JD:
                case OrderFromType.PhoneOrder:
                    if ((labelPrintOrderFrom & LabelPrintOrderFromType.OtherPlatform) == LabelPrintOrderFromType.OtherPlatform)
                    {
                        return true;
                    }
                    return false;

                // Any order source not listed here always prints labels.
                default:
                    return true;
            }
        }
        /// <summary>
        /// 打印标签内容
        /// </summary>
        private void PrintLabelContent(PrinterDriver _printerDriver, SaleOrderData _saleOrderData, SaleItemData _item, int _count, int _row = 0)
        {
            // Text from the checked label fields builds up in str. It is written as one line when
            // a field has Wrap set and the text is non-empty, or when the last field is reached.
            // Each line takes the font and alignment of the field that closes it.
            List<PrintOutContentLable> prints = new List<PrintOutContentLable>();
            string str = string.Empty;
            int ccount = printLabelProxy.LabelData.Count;
            for (int i = 0; i < ccount; i++)
            {
                var k = printLabelProxy.LabelData[i];
                // Unchecked fields add nothing, but if the last field is unchecked, any pending
                // text is still written using that field's font and alignment.
                if (!k.Check)
                {
                    if (i >= ccount - 1 && !string.IsNullOrEmpty(str))
                    {
                        WriteLine(prints, str, LableToFontSize(k.FontSize), false, ToTextAlign(k.TextAlign), printLabelProxy.CharSize);
                        str = string.Empty;
                    }
                    continue;
                }
                var labelname = k.Name;
                switch (labelname)
                {
                    case "名称":
                        // The item name is followed by each attached property whose code is spec,
                        // in brackets.
                        str += _item.ItemData.ItemName;
                        foreach (var attach in _item.AttachPropertyItemList)
                        {
                            if (attach.PropertyCode == "spec")
                            {
                                str += "[" + attach.PropertyItemName + "]";
                            }
                        }
                        break;
                    case "售价":
                        // The price includes the attached and child attached prices. The #0.####
                        // format drops trailing zeros, so 12.50 prints as 12.5.
                        str += EasyConfig.EasyGParam.CurrencySymbol + (_item.SalePrice + _item.AttcahPrice + _item.ChildAttcahPrice).ToString("#0.####");
                        break;
                    case "口味":
                        // The memo is appended to the taste text, and the field is skipped when
                        // both are empty.
                        var taste = _item.PrintAttachroperty_Taste;
                        if (!string.IsNullOrEmpty(_item.Memo))
                        {
                            taste += _item.Memo;
                        }
                        if (string.IsNullOrEmpty(taste))
                        {
                            break;
                        }
                        str = str + "口味:" + taste;
                        break;
                    case "加料":
                        var condiments = _item.PrintAttachroperty_Condiments;
                        if (string.IsNullOrEmpty(condiments))
                        {
                            break;
                        }
                        str = str + "加料:" + condiments;
                        break;
                    case "时间":
                        try
                        {
                            // When BillDate converts to a date it is shown as yy-MM-dd HH:mm. If
                            // the conversion throws, the raw BillDate text is used instead.
                            string reprintValue = System.Convert.ToDateTime(_saleOrderData.BillDate).ToString("yy-MM-dd HH:mm");
                            str = str + "时间:" + reprintValue;
                        }
                        catch
                        {
                            str = str + "时间:" + _saleOrderData.BillDate;
                        }
                        break;
                    case "牌号":
                        var tableno = "桌牌号:";
                        // The prefix is 桌号 when the order is dine-in or has any desk id, desk list
                        // or desk data, and 牌号 otherwise.
                        if (_saleOrderData.FromType == OrderFromType.Face || _saleOrderData.DeskId > 0 || (_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0) || (_saleOrderData.DeskData != null && _saleOrderData.DeskData.DeskId > 0))
                        {
                            tableno = "桌号:";
                        }
                        else
                        {
                            tableno = "牌号:";
                        }
                        // For these sources the prefix is replaced by 取餐号 for Take delivery and by
                        // 流水号 for every other delivery type.
                        switch (_saleOrderData.FromType)
                        {
                            case OrderFromType.Baidu:
                            case OrderFromType.JD:
                            case OrderFromType.KioskOrder:
                            case OrderFromType.CashierSideKiosk:
                            case OrderFromType.Bitem:
                            case OrderFromType.MiniProgram:
                            case OrderFromType.ScanOrder:
                            case OrderFromType.SelfPickup:
                                if (_saleOrderData.OrderDeliverType == OrderDeliverType.Take)
                                {
                                    tableno = "取餐号:";
                                }
                                else
                                {
                                    tableno = "流水号:";
                                }
                                break;
                        }
                        str = str + tableno + _saleOrderData.FromTypeStr + "-" + _saleOrderData.CardNo;
                        if (_saleOrderData.IsTakeaway)
                        {
                            // For takeaway orders this replaces all of str, including text built
                            // up from earlier fields, with source#card number.
                            str = string.Format("{0}#{1}", _saleOrderData.FromTypeStr, _saleOrderData.CardNo);
                        }
                        break;
                    case "取餐号":
                        str += string.Format("取餐号:{0}", _saleOrderData.TakeNo);
                        break;
                    case "序号":
                        // The sequence shows the count and row arguments joined by a dash, for
                        // example 3-1.
                        str += string.Format("序号:{0}-{1}", _count, _row);
                        break;
                    case "门店地址":
                        // Address and phone are read from system parameters with an empty default,
                        // so the prefix prints even when no value is set.
                        string address = SystemParmProxy.GetValue("BranchAddress", "");
                        str = str + "地址:" + address;
                        break;
                    case "门店电话":
                        string phone = SystemParmProxy.GetValue("BranchPhone", "");
                        str = str + "电话:" + phone;
                        break;
                    case "口味加料":
                        if (!string.IsNullOrEmpty(_item.PrintAttachroperty))
                        {
                            // Line breaks are removed from the combined attribute text so it stays
                            // on one label line, and the memo is appended after it.
                            str += _item.PrintAttachroperty.Replace("\n", "");
                        }
                        if (string.IsNullOrEmpty(_item.Memo))
                        {
                            break;
                        }
                        str += _item.Memo;
                        break;
                    case "自定义":
                        var defstr = printLabelProxy.SelfDefine;
                        str = str + defstr;
                        break;
                    default:
                        break;
                }
                // The last index always flushes, so WriteLine is called even when str is empty at
                // that point.
                if (i >= ccount - 1 || ((!string.IsNullOrEmpty(str)) && (k.Wrap == true)))
                {
                    WriteLine(prints, str, LableToFontSize(k.FontSize), false, ToTextAlign(k.TextAlign), printLabelProxy.CharSize);
                    str = string.Empty;
                }
            }
            // Serialising and deserialising the list hands the driver a separate copy of the built
            // lines.
            var pc = JsonConvert.DeserializeObject<List<PrintOutContentLable>>(JsonConvert.SerializeObject(prints));
            _printerDriver.DocumentPrint(pc, printLabelProxy.PrintSize);
        }

        /// <summary>
        /// 字号flag
        /// </summary>
        private int[] ToFontSize(string _name)
        {
            // Returns the two size values passed to ColumnPrint; any name not listed maps to 1,1.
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
        /// 字体大小
        /// </summary>
        private float LableToFontSize(string _name)
        {
            // Any name not listed maps to 9.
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
        /// 居左，居中，居右
        /// </summary>
        private string ToTextAlign(string _str)
        {
            // Any value not listed maps to left.
            switch (_str)
            {
                case "居中":
                    return "center";
                case "居右": return "right";
                case "居左": return "left";
                default: return "left";
            }
        }
        /// <summary>
        /// 打印机类型
        /// </summary>
        private PrinterTypeEnum ToPrinterType(PrinterType printerType)
        {
            // WIN has no case here, so it falls to the default and maps to NONE.
            switch (printerType)
            {
                case PrinterType.NONE:
                    return PrinterTypeEnum.NONE;
                case PrinterType.TCP:
                    return PrinterTypeEnum.TCP;
                case PrinterType.BLUETOOTH:
                    return PrinterTypeEnum.BLUETOOTH;
                case PrinterType.COM:
                    return PrinterTypeEnum.COM;
                case PrinterType.LPT:
                    return PrinterTypeEnum.LPT;
                case PrinterType.YTJ:
                    return PrinterTypeEnum.SELF_YTJ;
                default:
                    return PrinterTypeEnum.NONE;

            }
        }
        /// <summary>
        /// 收银条通道初始化参数
        /// </summary>
        private ChannelInitParam ReceiptInitParam()
        {
            // The type and paper width are always set, and each connection type then adds its own
            // fields from the settings.
            ChannelInitParam _param = new ChannelInitParam();
            _param.PrinterType = ToPrinterType(printTicketProxy.PrinterType);
            _param.PaperWidth = printTicketProxy.PrinterByte;
            switch (printTicketProxy.PrinterType)
            {
                case Setting.Print.PrinterType.TCP:
                    _param.Ip = printTicketProxy.PrinterTcpIP;
                    // int.Parse throws when the port setting is empty or not numeric, and the
                    // exception leaves this method.
                    _param.Port = int.Parse(printTicketProxy.PrinterTcpPort);
                    break;
                case Setting.Print.PrinterType.COM:
                    // The port number is the text from index 3 of the setting on, so "COM3"
                    // gives 3 and "COM10" gives 10. A setting shorter than four characters, or a
                    // non-digit in that part, throws.
                    _param.PortNum = int.Parse(printTicketProxy.PrinterSerialPort.Substring(3));
                    // The baud rate, byte size and stop bits are parsed the same way and throw on
                    // bad text; byte size and stop bits are trimmed first.
                    _param.BaudRate = int.Parse(printTicketProxy.BaudRate);
                    _param.Parity = GetParityValue(printTicketProxy.Parity);
                    _param.ByteSize = byte.Parse(printTicketProxy.ByteSize.Trim());
                    _param.StopBits = byte.Parse(printTicketProxy.StopBits.Trim());
                    break;
                case Setting.Print.PrinterType.LPT:
                    _param.LptName = printTicketProxy.PrinterLptPort;
                    break;
                case Setting.Print.PrinterType.YTJ:
                    _param.PrinterName = printTicketProxy.PrintName;
                    break;
                case Setting.Print.PrinterType.WIN:
                    _param.PrinterName = printTicketProxy.PrintName;
                    // Only the WIN type passes the EnableNew flag and the Windows print type to
                    // the driver.
                    _param.PrinterNew = printTicketProxy.ReceiptDetailModel.EnableNew;
                    _param.WinPrintType = (Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel)printTicketProxy.WinPrintType;
                    break;
                case Setting.Print.PrinterType.BLUETOOTH:
                    // Bluetooth adds nothing beyond the type and paper width set above.
                    break;
                case Setting.Print.PrinterType.NONE:
                    // NONE and any unlisted type return null, so callers must handle a null
                    // parameter.
                    _param = null;
                    break;
                default:
                    _param = null;
                    break;
            }
            return _param;
        }
    }
}
