/*
 * Runs pay, refund, cancel and history-order query for code 365. Request maps the TransType to an
 * action letter, and CallMeth checks the code and can redirect a pay into a query of an earlier
 * order from today's history file. It then passes the prepared BankParm to the modal FrmManager_in
 * dialog. Unlike plain classification, a code starting with "78" that the classifier rejects is
 * still accepted under a fixed wallet label. CallMeth changes the caller's BankParm as it goes.
 * Refund and cancel depend on the "payType/message" Memo that a successful pay produces.
 * WritePrintFiles writes a slip file from a BankParm.
 */
using System;
using System.IO;
using System.Text;
using EVMETOR.UnionPay.SICHUANSCANPAY;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 365 贵阳农商行 --芝米招财猫
    /// </summary>
    public class Bank365 : BankBase
    {
        /// <summary>
        /// Sets the code, display name and NeedRefNo flag this instance carries through BankBase.
        /// </summary>
        public Bank365()
        {
            BankCode = "365";
            BankName = "贵阳农商行+芝米招财猫";
            NeedRefNo = false;
        }

        /// <summary>
        /// Converts the TransType into the letter that CallMeth switches on. An unlisted type
        /// returns a BankParm holding only a message, without reaching CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:

                    return CallMeth(input, "C");


                // No "Q" case exists in CallMeth's final switch, so this request ends in the
                // unsupported-type branch. A query runs only on the "M" path that the history
                // lookup selects.
                case TransType.Query:
                    return CallMeth(input, "Q");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.Cancel:
                    return CallMeth(input, "D");

                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 交易处理
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response is 0 from the start, so any early return below reports failure. Only the
            // success branches of the final switch set it to 1.
            var ret = new BankParm();
            var _optMsg = new commonRetParam();
            ret.Response = 0;
            ret.TransType = input.TransType;
            // When the input has no merchant number, the configured MerId is written into it. The
            // success branches later copy it from the input into the result.
            if (String.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = SDKConfig.MerId;
            }

            string payType = "";

            string bankType = "银联卡";
            // When a pay has AutoFlag "2", a chooser dialog opens. An empty bankNo ends the pay,
            // and the dialog is disposed on that return as well as after a normal choice.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                var bankChooser = new FrmBankchoose146(ls_transType == "C");
                bankChooser.ShowDialog();
                bankType = bankChooser.bankNo;
                if (string.IsNullOrEmpty(bankType))
                {
                    ret.MessageText = "收银员取消交易!";
                    bankChooser.Dispose();
                    return ret;
                }
                // 银行卡 empties PayCode, so the later empty-code check returns the scan prompt.
                // Other choices use the code the dialog captured in QrCode.
                if (bankType == "银行卡")
                {
                    bankType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = bankChooser.QrCode;
                }
                bankChooser.Dispose();

            }
            // A pay code of exactly "11" starts the history-order path rather than a payment.
            // Without today's file the code is rejected.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // Adding 8 hours to UTC yields the UTC+8 date, so the daily file name does not
                // depend on the machine's own time zone.
                var strDatetime = DateTime.UtcNow.AddHours(8);
                string qrdata = "UnionPayHistoryOrder_" + strDatetime.ToString("yyyy-MM-dd") + ".txt";
                // The history folder sits under the running assembly's directory, regardless of
                // the process working directory.
                string s = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = s + "\\log\\UnionPayHistoryOrder\\" + qrdata;//获取文件目录带文件全名精确
                if (File.Exists(filePath))//判断那个文件是否存在
                {
                    FormVerification myform = new FormVerification();
                    myform.ShowDialog();
                    string selctedorder = myform.retinfo;
                    // The selection is read into a local before Dispose, so it stays available
                    // after the form is released.
                    myform.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + selctedorder);
                    if (string.IsNullOrEmpty(selctedorder))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The selected record is '|'-separated: field 1 is compared with the amount,
                    // and fields 0 and 3 are copied into the input below.
                    string[] paycodesplit = selctedorder.Split('|');
                    // The comparison is between strings, so Amount 20 formats as "20.00" and
                    // matches only a field 1 of exactly "20.00". A match switches the action to M,
                    // which turns the rest of the call into a query.
                    if (input.Amount.ToString("F2") == paycodesplit[1])
                    {
                        ls_transType = "M";
                        input.Memo = paycodesplit[0];//订单接口返回的查询关键字
                        input.PayCode = paycodesplit[3];//订单接口返回的条码
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }
                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }

            // Pay and history query both need a non-empty code that passes classification before
            // any dialog opens.
            if (ls_transType == "C" || ls_transType == "M")
            {
                //扫条码/录条码后，通过条码识别是微信、支付宝还是银联
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }

                // When the classifier returns nothing, a code beginning with "78" under ordinal
                // comparison is still accepted with a fixed label. For example, "78…" passes and
                // "87…" is rejected. Whichever label results becomes the prefix of the success
                // Memo.
                payType = Util.confirmPayType(input.PayCode);
                if (String.IsNullOrEmpty(payType) || payType == "")
                {
                    if (input.PayCode.StartsWith("78", StringComparison.Ordinal))
                    {
                        payType = "芝米钱包付款码";
                    }
                    else
                    {
                        ret.MessageText = "只支持微信支付宝银联芝米钱包二维码！";
                        return ret;
                    }
                }
            }


            switch (ls_transType)
            {
                case "C":
                    {
                        // The dialog is shown modally. Ret is copied out before Dispose, and the
                        // method continues only after the dialog closes.
                        var managerForm = new FrmManager_in(input);

                        managerForm.ShowDialog();

                        _optMsg = managerForm.Ret;
                        managerForm.Dispose();
                        // Status "02" is the only value turned into Response 1. Otherwise the
                        // dialog's Msg becomes the failure text.
                        if (_optMsg.status == "02")
                        {
                            var roundedAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            // CardNo and ReferenceNo are fixed strings on each success, so the
                            // per-call detail returned to the caller is the dialog message inside
                            // Memo.
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            // The "label/message" layout is what the R and D branch splits later,
                            // so changing the separator here breaks refunds and cancels of these
                            // payments.
                            ret.Memo = payType + "/" + _optMsg.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = _optMsg.Msg;
                        }


                        break;
                    }
                case "R":
                case "D":
                    {
                        // The earlier pay's Memo must contain '/'. For "L/M", L is reused as
                        // payType. A Memo with no slash is logged and rejected.
                        var memo = input.Memo.Split('/');
                        if (memo.Length > 1)
                        {
                            payType = memo[0];
                            // R and D both become Return on the result and on the input, so a
                            // cancel is carried out through the same return dialog.
                            ret.TransType = TransType.Return;
                            input.TransType = TransType.Return;
                            var managerForm = new FrmManager_in(input);
                            managerForm.ShowDialog();
                            _optMsg = managerForm.Ret;
                            managerForm.Dispose();
                            if (_optMsg.status == "02")
                            {
                                var roundedAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                ret.Response = 1;
                                ret.OperDate = input.OperDate;
                                ret.Amount = input.Amount;
                                ret.CardNo = "9999999999999999999";
                                ret.OperID = input.OperID;
                                ret.MerchantNo = input.MerchantNo;
                                ret.ReferenceNo = "123456";
                                // The refund result keeps the original label before the slash, so
                                // its Memo has the same two-part form.
                                ret.Memo = payType + "/" + _optMsg.Msg;
                            }
                            else
                            {
                                ret.Response = 0;
                                ret.MessageText = _optMsg.Msg;
                            }
                        }
                        else
                        {
                            ret.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            ret.MessageText = "Memo信息有误";
                        }

                        break;
                    }
                case "M":
                    {
                        // The query sends the order key and barcode that were copied into the
                        // input from the history record, with TransType changed to Query on both
                        // objects.
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        var managerForm = new FrmManager_in(input);
                        managerForm.ShowDialog();
                        _optMsg = managerForm.Ret;
                        managerForm.Dispose();
                        if (_optMsg.status == "02")
                        {
                            var roundedAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = payType + "/" + _optMsg.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = _optMsg.Msg;
                        }
                        break;
                    }
                // This branch handles "Q" and any unexpected letter, and reports failure.
                default:
                    ret.Response = 0;
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }


            return ret;
        }

        /// <summary>
        /// Writes a slip for the given BankParm to BankPrint.txt in the current working directory,
        /// replacing any earlier one.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {

            if (File.Exists("BankPrint.txt"))
                File.Delete("BankPrint.txt");
            var slip = new StringBuilder();
            slip.Append("\r\n\r\n");
            slip.Append("          签购单           \r\n");
            slip.Append("------------------------------\r\n");

            slip.Append("商户编号(TERMINAL NAME)：\r\n");
            slip.Append("　　" + input.MerchantNo + "\r\n");

            slip.Append("操作员号(OPERATOR NO)：\r\n");
            slip.Append("　　" + input.OperID + "\r\n");
            slip.Append("交易类型(TRANS TYPE)：\r\n");

            // Each of the four handled types gets its own label, and anything else prints a
            // generic one. A cancel that went through CallMeth has TransType Return and is
            // labelled as a return.
            if (input.TransType == TransType.Pay) slip.Append("　　消费付款" + "\r\n");
            else if (input.TransType == TransType.Cancel) slip.Append("　　取消交易" + "\r\n");
            else if (input.TransType == TransType.Return) slip.Append("　　退款交易" + "\r\n");
            else if (input.TransType == TransType.Query) slip.Append("　　交易查询" + "\r\n");
            else slip.Append("　　其它交易" + "\r\n");

            slip.Append("交易流水号(VOUCHER NO)：\r\n");
            slip.Append("　　" + input.ReferenceNo + "\r\n");

            slip.Append("日期时间(DATE/TIME)：\r\n");
            slip.Append("　　" + input.OperDate + "\r\n");

            slip.Append("金额(AMOUNT)：\r\n");
            // The "0.00" format pads to two decimals, so 3.5 prints as "3.50".
            slip.Append("　　" + input.Amount.ToString("0.00") + "\r\n");

            slip.Append("备注(REFERENCE)：\r\n");
            // Memo is appended as is and without the indent, carrying the "label/message" text
            // from a successful call.
            slip.Append(input.Memo + "\r\n");

            slip.Append("------------------------------\r\n");
            slip.Append("\r\n");

            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The slip is encoded as GB2312, and Create mode truncates any existing file.
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(slip.ToString());
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                // An exception from opening, encoding or writing is caught and surfaces only as a
                // false return.
                return false;
            }
            return true;
        }
    }
}
