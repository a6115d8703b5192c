/*
 * Runs pay, refund, cancel and history-order query for code 358. Request turns the TransType into
 * a one-letter action, and CallMeth checks the scanned code and can let the cashier pick an
 * earlier order from today's history file. It then hands the prepared BankParm to the modal
 * FrmManager_in dialog, which reports the outcome. CallMeth writes MerchantNo, PayCode, Memo and
 * TransType back into the caller's object as it goes. A successful pay stores "payType/message" in
 * Memo, and a later refund or cancel depends on that slash-separated form. WritePrintFiles
 * separately turns a BankParm into a text slip in BankPrint.txt.
 */
using System;
using System.IO;
using System.Text;
using EVMETOR.UnionPay.SICHUANSCANPAY;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 358 用户被扫订单支付-贵州农信用户被扫订单支付
    /// </summary>
    public class Bank358 : BankBase
    {
        /// <summary>
        /// Sets the code, display name and NeedRefNo flag that this instance exposes through
        /// BankBase.
        /// </summary>
        public Bank358()
        {
            BankCode = "358";
            BankName = "贵州农信用户被扫订单支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on: Pay to C, Query to Q,
        /// Return to R and Cancel to D. Any other type gets a new BankParm carrying only the
        /// message text, and CallMeth is not called.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:

                    return CallMeth(input, "C");


                // CallMeth's final switch has no "Q" case, so a direct query reaches its default
                // branch and returns the unsupported-type message. A query dialog is opened only
                // on the "M" path, which the history-order lookup sets.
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
            // Response starts at 0, so every early return below reports failure. Only the success
            // branches of the final switch set it to 1.
            var ret = new BankParm();
            var _optMsg = new commonRetParam();
            ret.Response = 0;
            ret.TransType = input.TransType;
            // An empty merchant number is filled from SDKConfig.MerId. The value is written into
            // the caller's object, so the success branches copy it into ret from there.
            if (String.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = SDKConfig.MerId;
            }

            string payType = "";

            string bankType = "银联卡";
            // Only a pay with AutoFlag "2" asks the cashier to choose a payment method first. An
            // empty bankNo means nothing was chosen, and the pay stops with the cancel message.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                var chooseForm = new FrmBankchoose146(ls_transType == "C");
                chooseForm.ShowDialog();
                bankType = chooseForm.bankNo;
                if (string.IsNullOrEmpty(bankType))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                // Choosing 银行卡 clears PayCode, so the empty-code check further down returns the
                // scan prompt. Any other choice takes its code from the dialog's QrCode.
                if (bankType == "银行卡")
                {
                    bankType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = chooseForm.QrCode;
                }

            }
            // A pay whose code is exactly "11" is not sent as a payment. If today's history file
            // exists, the cashier picks an earlier order and the call becomes a query; otherwise
            // the code is rejected.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // UtcNow plus 8 hours gives the UTC+8 calendar date. The file name therefore rolls
                // over at that zone's midnight, whatever the machine's local time zone is.
                var strDatetime = DateTime.UtcNow.AddHours(8);
                string qrdata = "UnionPayHistoryOrder_" + strDatetime.ToString("yyyy-MM-dd") + ".txt";
                // The folder is the running assembly's directory, not the working directory,
                // giving <dir>\log\UnionPayHistoryOrder\UnionPayHistoryOrder_yyyy-MM-dd.txt.
                string s = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = s + "\\log\\UnionPayHistoryOrder\\" + qrdata;//获取文件目录带文件全名精确
                if (File.Exists(filePath))//判断那个文件是否存在
                {
                    FormVerification myform = new FormVerification();
                    myform.ShowDialog();
                    string selctedorder = myform.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + selctedorder);
                    if (string.IsNullOrEmpty(selctedorder))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The chosen record is split on '|'. Fields 0 and 3 are copied below, and
                    // field 1 is checked against the amount.
                    string[] paycodesplit = selctedorder.Split('|');
                    // The amount check is an exact two-decimal string match: an Amount of 12.5
                    // formats as "12.50" and matches only a field 1 of "12.50", not "12.5". On a
                    // match the action letter becomes M, so the rest of the method runs a query
                    // instead of a pay.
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
            // Pay and the history query both need a code the classifier accepts. On the M path
            // this is the barcode taken from the history record.
            if (ls_transType == "C" || ls_transType == "M")
            {
                //扫条码/录条码后，通过条码识别是微信、支付宝还是银联
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                // An empty classification ends the call. A non-empty one becomes the part before
                // the slash in the success Memo.
                payType = Util.confirmPayType(input.PayCode);
                if (String.IsNullOrEmpty(payType) || payType == "")
                {
                    ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ret;
                }
            }


            switch (ls_transType)
            {
                case "C":
                    {
                        // The dialog runs modally with the prepared input, and this method blocks
                        // until it closes and then reads the outcome from Ret.
                        var managerForm = new FrmManager_in(input);

                        managerForm.ShowDialog();

                        _optMsg = managerForm.Ret;
                        // Only status "02" becomes Response 1. Any other status passes the
                        // dialog's Msg back as MessageText.
                        if (_optMsg.status == "02")
                        {
                            var roundedAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            // CardNo and ReferenceNo are the same constant strings on each
                            // success; the dialog's message reaches the caller only through Memo.
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            // Memo is written as payType/Msg, so type T and message M give "T/M".
                            // The R and D branch later splits on '/' and reads T back as payType.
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
                        // Refund and cancel read the Memo of the earlier pay. Splitting "T/M"
                        // gives two parts, and T becomes payType. A Memo with no '/' gives one
                        // part and is rejected as malformed.
                        var memo = input.Memo.Split('/');
                        if (memo.Length > 1)
                        {
                            payType = memo[0];
                            // Cancel is not sent as its own request. For both R and D, the result
                            // and the input are set to Return, so the dialog receives a return.
                            ret.TransType = TransType.Return;
                            input.TransType = TransType.Return;
                            var managerForm = new FrmManager_in(input);
                            managerForm.ShowDialog();
                            _optMsg = managerForm.Ret;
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
                        // Both objects are marked Query before the dialog opens. At this point
                        // input.Memo and input.PayCode hold the values copied from the history
                        // record, and payType came from that barcode.
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        var managerForm = new FrmManager_in(input);
                        managerForm.ShowDialog();
                        _optMsg = managerForm.Ret;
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
                // This branch handles "Q" as well as any unknown letter.
                default:
                    ret.Response = 0;
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }


            return ret;
        }

        /// <summary>
        /// Builds a fixed-layout slip from the given BankParm and saves it as BankPrint.txt in the
        /// current working directory. Any earlier copy is deleted first.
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

            // Pay, Cancel, Return and Query each get a label, and any other type prints a generic
            // one. A cancel result from CallMeth carries TransType Return, so it prints as a
            // return.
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
            // The amount always shows two decimals, so 8 prints as "8.00".
            slip.Append("　　" + input.Amount.ToString("0.00") + "\r\n");

            slip.Append("备注(REFERENCE)：\r\n");
            // Memo is written unindented and unchanged, so the full "payType/message" text from a
            // successful call appears on the slip.
            slip.Append(input.Memo + "\r\n");

            slip.Append("------------------------------\r\n");
            slip.Append("\r\n");

            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The text is encoded as GB2312 bytes for the Chinese labels. FileMode.Create
                // truncates the file if it already exists.
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(slip.ToString());
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                // An exception while opening, encoding or writing the file is caught and reported
                // only as false.
                return false;
            }
            return true;
        }
    }
}
