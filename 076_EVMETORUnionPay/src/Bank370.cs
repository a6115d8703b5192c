/*
 * Runs pay, refund, cancel and history-order query for code 370 by mapping the TransType to an
 * action letter and calling CallMeth. CallMeth accepts only codes starting with "51", can turn a
 * pay with code "11" into a query of an earlier order chosen from today's history file, and hands
 * the prepared BankParm to the modal FrmManager_in dialog. Success Memos always start with one
 * fixed label instead of a classified pay type. Refund and cancel only check that the stored Memo
 * contains '/'.
 */
using System;
using System.IO;
using EVMETOR.UnionPay.SICHUANSCANPAY;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 370翼支付
    /// </summary>
    public class Bank370 : BankBase
    {
        /// <summary>
        /// Sets the code, display name and NeedRefNo flag this instance exposes through BankBase.
        /// </summary>
        public Bank370()
        {
            BankCode = "370";
            BankName = "翼支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Translates the TransType into CallMeth's action letter. An unknown type gets a
        /// message-only BankParm, and CallMeth is not called.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:

                    return CallMeth(input, "C");


                // The "Q" letter has no case in CallMeth's final switch and ends in its
                // unsupported-type branch. A query runs only when the history lookup switches the
                // letter to M.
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
            // Response starts at 0, so early returns report failure. Only the success branches of
            // the final switch set it to 1.
            var retparam = new BankParm();
            var _optMsg = new commonRetParam();
            retparam.Response = 0;
            retparam.TransType = input.TransType;
            // A missing merchant number is filled from SDKConfig.MerId directly in the caller's
            // object.
            if (String.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = SDKConfig.MerId;
            }

            string bankType = "银联卡";
            // A pay with AutoFlag "2" asks the cashier for a method. An empty choice ends the pay,
            // and 银行卡 clears PayCode so the empty-code check below returns the scan prompt.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                var f1 = new FrmBankchoose146(ls_transType == "C");
                f1.ShowDialog();
                bankType = f1.bankNo;
                if (string.IsNullOrEmpty(bankType))
                {
                    retparam.MessageText = "收银员取消交易!";
                    f1.Dispose();
                    return retparam;
                }
                if (bankType == "银行卡")
                {
                    bankType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = f1.QrCode;
                }
                f1.Dispose();

            }


            // An exact "11" code during a pay switches to picking a past order from today's
            // history file instead of paying.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // UTC plus 8 hours gives the UTC+8 date in the file name, independent of the
                // machine's local zone.
                var strDatetime = DateTime.UtcNow.AddHours(8);
                string qrdata = "UnionPayHistoryOrder_" + strDatetime.ToString("yyyy-MM-dd") + ".txt";
                string s = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = s + "\\log\\UnionPayHistoryOrder\\" + qrdata;//获取文件目录带文件全名精确
                if (File.Exists(filePath))//判断那个文件是否存在
                {
                    FormVerification myform = new FormVerification();
                    myform.ShowDialog();
                    string selctedorder = myform.retinfo;
                    myform.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + selctedorder);
                    if (string.IsNullOrEmpty(selctedorder))
                    {
                        retparam.MessageText = "没有选择订单进行相应查询！";
                        return retparam;
                    }
                    // The selection is '|'-separated. Field 1 must equal the amount formatted with
                    // two decimals, so 5 needs "5.00". If it matches, field 0 becomes Memo, field
                    // 3 becomes PayCode, and the action becomes M.
                    string[] paycodesplit = selctedorder.Split('|');
                    if (input.Amount.ToString("F2") == paycodesplit[1])
                    {
                        ls_transType = "M";
                        input.Memo = paycodesplit[0];//订单接口返回的查询关键字
                        input.PayCode = paycodesplit[3];//订单接口返回的条码
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        retparam.MessageText = "金额不一样，无需异常订单查询！";
                        return retparam;
                    }
                }
                else
                {
                    retparam.MessageText = "输入条码错误！";
                    return retparam;
                }
            }
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    retparam.MessageText = "请扫码交易!";
                    return retparam;
                }
                // Only codes starting with "51", compared ordinally, are accepted for pay and
                // history query; for example "51…" passes and "15…" is rejected. No classifier is
                // called, and the fixed label is used in Memo instead.
                if (!input.PayCode.StartsWith("51", StringComparison.Ordinal))
                {
                    retparam.MessageText = "只支持翼支付二维码！";
                    return retparam;
                }
            }


            switch (ls_transType)
            {
                case "C":
                    {
                        // The form is shown modally, and Ret is copied to _optMsg before Dispose.
                        var f1 = new FrmManager_in(input);

                        f1.ShowDialog();

                        _optMsg = f1.Ret;
                        f1.Dispose();
                        // Only status "02" is mapped to Response 1. Any other status returns the
                        // dialog's Msg as the failure text.
                        if (_optMsg.status == "02")
                        {
                            var s1 = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            retparam.Response = 1;
                            retparam.OperDate = input.OperDate;
                            retparam.Amount = input.Amount;
                            retparam.CardNo = "9999999999999999999";
                            retparam.OperID = input.OperID;
                            retparam.MerchantNo = input.MerchantNo;
                            retparam.ReferenceNo = "123456";
                            // Memo is always the fixed label plus "/" and the message, and CardNo
                            // and ReferenceNo are constant strings. This keeps the slash form that
                            // refund and cancel later check for.
                            retparam.Memo = "翼支付" + "/" + _optMsg.Msg;
                        }
                        else
                        {
                            retparam.Response = 0;
                            retparam.MessageText = _optMsg.Msg;
                        }


                        break;
                    }
                case "R":
                case "D":
                    {
                        // The split here only confirms that the earlier Memo contains '/'. The
                        // parts are not read, and a Memo such as "x" with no slash is logged and
                        // rejected.
                        var memo = input.Memo.Split('/');
                        if (memo.Length > 1)
                        {
                            // R and D both go to the dialog as Return, with the result and the
                            // input changed together.
                            retparam.TransType = TransType.Return;
                            input.TransType = TransType.Return;
                            var f1 = new FrmManager_in(input);
                            f1.ShowDialog();
                            _optMsg = f1.Ret;
                            f1.Dispose();
                            if (_optMsg.status == "02")
                            {
                                var s1 = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                retparam.Response = 1;
                                retparam.OperDate = input.OperDate;
                                retparam.Amount = input.Amount;
                                retparam.CardNo = "9999999999999999999";
                                retparam.OperID = input.OperID;
                                retparam.MerchantNo = input.MerchantNo;
                                retparam.ReferenceNo = "123456";
                                // The refund result gets the fixed label again, whatever text
                                // preceded the slash in the original Memo.
                                retparam.Memo = "翼支付" + "/" + _optMsg.Msg;
                            }
                            else
                            {
                                retparam.Response = 0;
                                retparam.MessageText = _optMsg.Msg;
                            }
                        }
                        else
                        {
                            retparam.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            retparam.MessageText = "Memo信息有误";
                        }

                        break;
                    }
                case "M":
                    {
                        // The query path marks both objects as Query. The order key and barcode
                        // copied from the history record are already in the input.
                        retparam.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        var f1 = new FrmManager_in(input);
                        f1.ShowDialog();
                        _optMsg = f1.Ret;
                        f1.Dispose();
                        if (_optMsg.status == "02")
                        {
                            var s1 = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            retparam.Response = 1;
                            retparam.OperDate = input.OperDate;
                            retparam.Amount = input.Amount;
                            retparam.CardNo = "9999999999999999999";
                            retparam.OperID = input.OperID;
                            retparam.MerchantNo = input.MerchantNo;
                            retparam.ReferenceNo = "123456";
                            retparam.Memo = "翼支付" + "/" + _optMsg.Msg;
                        }
                        else
                        {
                            retparam.Response = 0;
                            retparam.MessageText = _optMsg.Msg;
                        }
                        break;
                    }
                // This branch catches "Q" and any other unknown letter and returns failure.
                default:
                    retparam.Response = 0;
                    retparam.MessageText = "不支持此交易类型";
                    return retparam;
            }


            return retparam;
        }

    }
}
