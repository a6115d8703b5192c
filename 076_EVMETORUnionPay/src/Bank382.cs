/*
 * Drives a card terminal through a native DLL and QR-code payments through an in-app form, turning
 * a request BankParm into a result BankParm. Request maps each supported TransType to a short code
 * and hands it to CallMeth. CallMeth first picks a channel: "01" builds a fixed-width text request
 * for CARDPAY and parses the reply by GB2312 byte offsets, while "02" shows FrmManager_in and
 * copies its outcome. For sales the channel follows the pay code, for cancels and returns it
 * follows the first slash-separated memo part, and sign-in, settle, query and print always use
 * "01". Successful card-channel sales and refunds write a five-part slash memo, which later
 * cancels and returns parse back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code 382. CallMeth does all the work and is public, so it can
    /// also take a raw code string such as "M", which Request itself never passes.
    /// </summary>
    public class Bank382 : BankBase
    {
        /// <summary>
        /// Native entry point: it takes the request text and writes its reply into sbOut. The int
        /// result is stored by CallMeth but never inspected; only the reply text decides success.
        /// </summary>
        [DllImport(@"c:\gmc\sPosDll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CARDPAY(string strIn, StringBuilder sbOut);

        /// <summary>
        /// Sets the identity fields that BankBase exposes for this adapter.
        /// </summary>
        public Bank382()
        {
            BankCode = "382";
            BankName = "农行(创识POS收银V4.9 DLL刷卡)+扫码付 V2.0";
            NeedRefNo = false;
        }

        /// <summary>
        /// Each case only picks the code string; channel choice, validation and the response
        /// mapping all happen inside CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:                 // 消费
                    return CallMeth(input, "C");
                case TransType.Cancel:              // 撤消
                    return CallMeth(input, "D");
                case TransType.Return:              // 退货
                    return CallMeth(input, "R");
                case TransType.Query:               // 查询
                    return CallMeth(input, "I");
                case TransType.SignIn:            // 签到(签退)
                    return CallMeth(input, "A");
                case TransType.PrintLast:           // 打印上一笔交易
                    // "P01" reprints the last transaction, while the one-letter "P" below becomes
                    // the "P02" request for an arbitrary transaction.
                    return CallMeth(input, "P01");
                case TransType.PrintTheTrans:       // 打印任意一笔交易(P2)
                    return CallMeth(input, "P");
                case TransType.Settle:        // 结算
                    return CallMeth(input, "0");
                default:
                    // Unmapped transaction types come back with Response left at its default and
                    // only a message set.
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Returns a BankParm whose Response stays 0 on every early exit and is set to 1 only on a
        /// confirmed success. It may change input.PayCode, input.Memo and input.TransType on the
        /// caller's object. If ls_cl is still empty after channel selection, neither branch runs
        /// and the method returns Response 0 with no message.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            StringBuilder reqStr = new StringBuilder();
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;
            // An 18-digit timestamp used as this request's own order number, padded to 20
            // characters in the sale and QR-refund layouts.
            string operID = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            // Fixed path reported as PrintFile on card-channel successes. It is deleted before
            // each DLL call.
            string fileName = @"c:\gmc\toprint.txt";
            int amout = Convert.ToInt32(input.Amount * 100);
            string ls_cl = "";
            string payName = string.Empty;
            string ls_bankType = string.Empty;
            // With AutoFlag "2", a sale first asks the cashier for the payment kind. Closing the
            // chooser without a choice cancels the sale.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 bankform = new FrmBankchoose146(ls_transType == "C" ? true : false);
                bankform.ShowDialog();
                ls_bankType = bankform.bankNo;
                if (string.IsNullOrEmpty(ls_bankType))
                {
                    bankParm.MessageText = "收银员取消交易!";
                    return bankParm;
                }
                else
                {
                    // Choosing the bank card clears PayCode, so the PayCode check below treats the
                    // sale as a card swipe. Any other choice takes the scanned code from the form.
                    if (ls_bankType == "银行卡")
                    {
                        input.PayCode = "";
                        ls_cl = "01";
                    }
                    else
                    {
                        input.PayCode = bankform.QrCode;
                        ls_cl = "02";
                    }
                }
            }
            // This recomputes ls_cl and payName from PayCode and overrides whatever the chooser
            // set. A non-empty code that Util.confirmPayType cannot classify ends the call here.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payName = "银联卡";
                    ls_cl = "01";
                }
                else
                {

                    ls_cl = "02";
                    payName = Util.confirmPayType(input.PayCode);
                    if (String.IsNullOrEmpty(payName) || payName == "")
                    {
                        bankParm.MessageText = "只支持微信支付宝银联二维码！"; return bankParm;
                    }
                }
            }
            // A memo split on '/' whose first part names a QR wallet came from a QR-channel sale
            // (payName + "/" + message). A card-channel memo starts with the bill number, so it
            // stays on "01".
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] memo = input.Memo.Split(new char[] { '/' });
                if (memo[0] == "微信" || memo[0] == "支付宝" || memo[0] == "银联码")
                {
                    ls_cl = "02";
                }
                else
                {
                    ls_cl = "01";
                }
            }
            // Administrative and print codes have no QR path, so they are always sent to the
            // terminal.
            if (ls_transType == "A" || ls_transType == "0"
                || ls_transType == "P" || ls_transType == "I" || ls_transType == "P01")
            {
                ls_cl = "01";
            }
            #region MWM对账
            // PayCode "11" on a sale turns it into a lookup of an earlier order from today's
            // history file. The day comes from UTC plus eight hours, so the file name does not
            // depend on the machine's time zone.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                var dtgz = DateTime.UtcNow.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + dtgz.ToString("yyyy-MM-dd") + ".txt";
                string bathPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullName = bathPath + "\\log\\UnionPayHistoryOrder\\" + filename;
                // Without today's history file there is nothing to match, so the sale is refused.
                if (System.IO.File.Exists(fullName))
                {
                    Form.FormVerification form = new Form.FormVerification();
                    form.ShowDialog();
                    string formCardInfo = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + formCardInfo);
                    if (string.IsNullOrEmpty(formCardInfo))
                    {
                        bankParm.MessageText = "没有选择订单进行相应查询！";
                        return bankParm;
                    }
                    // The form returns fields separated by '|': part 0 is the order number, part 1
                    // the amount formatted with two decimals, and part 3 the QR pay code.
                    string[] coupnReturnInfo = formCardInfo.Split('|');
                    // The compare is done as text, so the input amount is also formatted "F2". For
                    // example, 12.5 becomes "12.50" and must equal part 1 exactly.
                    if (input.Amount.ToString("F2") == coupnReturnInfo[1])
                    {
                        // Switching to "M" with channel "02" routes the call to the query case in
                        // the QR branch, with Memo and PayCode now describing the earlier order.
                        ls_transType = "M";
                        input.Memo = coupnReturnInfo[0];
                        input.PayCode = coupnReturnInfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        // An empty pay code in the history entry means a card payment, and card
                        // payments cannot be looked up this way.
                        if (string.IsNullOrEmpty(coupnReturnInfo[3]))
                        {
                            ls_cl = "01";
                            bankParm.MessageText = "刷卡不支持核销！";
                            return bankParm;
                        }
                        ls_cl = "02";
                    }
                    else
                    {
                        bankParm.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParm;
                    }
                }
                else
                {
                    bankParm.MessageText = "输入条码错误！";
                    return bankParm;
                }
            }
            #endregion
            // Card channel: each case below builds one request string, and every case that does
            // not return falls through to the shared send and parse steps.
            if (ls_cl == "01")
            {
                switch (ls_transType)
                {
                    case "C":
                        {
                            #region 交易
                            // With an empty PayCode this builds S01, a terminal swipe. Otherwise
                            // the code is checked and sent as S21, a scanned payment.
                            bankParm.TransType = TransType.Pay;
                            if (string.IsNullOrEmpty(input.PayCode))
                            {
                                payName = "银联卡";
                                reqStr.Append("S01");
                                // Amount in cents, zero-padded to 12 digits. For example, 12.34
                                // becomes 1234, then "000000001234".
                                reqStr.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                reqStr.Append(string.Empty.PadLeft(18, ' '));//system trace no.
                                reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                                reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                                reqStr.Append(operID.PadRight(20, ' '));
                                reqStr.Append(string.Empty.PadRight(40, ' '));
                                break;
                            }
                            // Scanned codes must be longer than 12 characters and shorter than 25
                            // once trimmed. Anything outside that range is treated as not a scan.
                            if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                            {
                                bankParm.MessageText = "请扫码交易!";
                                return bankParm;
                            }
                            // payName ends up as one of the three recognised wallet names or
                            // "银联其它". It becomes the fifth memo part, which later refunds check.
                            payName = Util.confirmPayType(input.PayCode);
                            if (payName == "支付宝")
                            {
                                payName = "支付宝";
                            }
                            else if (payName == "微信")
                            {
                                payName = "微信";
                            }
                            else if (payName == "银联码")
                            {
                                payName = "银联码";
                            }
                            else
                            {
                                payName = "银联其它";
                            }
                            reqStr.Append("S21");
                            reqStr.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                            // The S21 layout puts "00" at the start of the 18-character trace
                            // field, where S01 leaves it blank.
                            reqStr.Append("00".PadRight(18, ' '));//system trace no.
                            reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                            reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                            reqStr.Append(operID.PadRight(20, ' '));
                            // The scanned code fills the 40-character field that S01 leaves blank.
                            // The request is 3+12+18+10+6+20+40 = 109 characters.
                            reqStr.Append(input.PayCode.PadRight(40, ' '));
                            #endregion
                        }
                        break;
                    // The print, query, settle and sign-in requests share one layout: a
                    // 15-character command with zero amount, a blank 18-character trace, the POS
                    // id in 10, the operator in 6 and 60 spaces, for 109 characters.
                    case "P01":
                        {
                            bankParm.TransType = TransType.PrintLast;
                            reqStr.Append("P01000000000000");
                            reqStr.Append(String.Empty.PadLeft(18, ' '));//system trace no.
                            reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                            reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                            reqStr.Append(("".PadRight(60, ' ')));
                            break;
                        }
                    case "P":
                        {
                            bankParm.TransType = TransType.PrintTheTrans;
                            reqStr.Append("P02000000000000");
                            reqStr.Append(String.Empty.PadLeft(18, ' '));//system trace no.
                            reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                            reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                            reqStr.Append(("".PadRight(60, ' ')));
                            break;
                        }
                    case "I":
                        {
                            bankParm.TransType = TransType.Query;
                            reqStr.Append("B01000000000000");
                            reqStr.Append(String.Empty.PadLeft(18, ' '));//system trace no.
                            reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                            reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                            reqStr.Append(("".PadRight(60, ' ')));
                            break;
                        }
                    case "0":
                        {
                            bankParm.TransType = TransType.Settle;
                            reqStr.Append("ST1000000000000");
                            reqStr.Append(String.Empty.PadLeft(18, ' '));//system trace no.
                            reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                            reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                            reqStr.Append(("".PadRight(60, ' ')));
                            break;
                        }
                    case "A":
                        {
                            bankParm.TransType = TransType.SignIn;
                            reqStr.Append("C02000000000000");
                            reqStr.Append(String.Empty.PadLeft(18, ' '));//system trace no.
                            reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                            reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                            reqStr.Append(("".PadRight(60, ' ')));
                            break;
                        }
                    case "D":
                    case "R":
                        {
                            // Cases "D" and "R" reach here only on the card channel. The memo must split
                            // into exactly five parts, with part 2 a decimal amount and part 3 a
                            // date, as written by a successful sale.
                            bankParm.TransType = TransType.Cancel;
                            if (!string.IsNullOrEmpty(input.Memo))
                            {
                                // payName is read before the length check so it can pick the card
                                // or QR refund below. Parts 0 and 1 hold the bill number and the
                                // fifth field that the sale wrote.
                                string[] objMemo = input.Memo.Split(new char[] { '/' });
                                payName = objMemo.Length > 4 ? objMemo[4] : string.Empty;
                                if (objMemo.Length != 5 || string.IsNullOrEmpty(objMemo[0].Trim()) || string.IsNullOrEmpty(objMemo[1].Trim())
                                    || !Decimal.TryParse(objMemo[2].Trim(), out decimal oldAmount) || !DateTime.TryParse(objMemo[3].Trim(), out DateTime oldOperDate))
                                {
                                    bankParm.MessageText = "系统调用参数有误，请联系软件供应商！";
                                    return bankParm;
                                }
                                // Only a memo from a swiped-card sale goes through the void or
                                // refund dialog. Scanned sales made on the terminal (S21) carry a
                                // wallet name here and take the R21 path.
                                if (payName == "银联卡")
                                {
                                    #region 银联卡
                                    // A card refund larger than the original payment is refused
                                    // before any dialog appears.
                                    if (input.Amount > oldAmount)
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        sb.Append("当前退货金额["); sb.Append(input.Amount); sb.Append("]大于原付款金额["); sb.Append(oldAmount); sb.Append("]不能进行银联卡退款");
                                        bankParm.MessageText = sb.ToString();
                                        return bankParm;
                                    }
                                    else
                                    {
                                        // The cashier picks between voiding and refunding. Result
                                        // is read after Dispose, so only the stored choice on the
                                        // form object is used.
                                        FrmDR f = new FrmDR(this.BankName);
                                        f.ShowDialog();
                                        f.Dispose();
                                        if (f.Result == TransType.Cancel)
                                        {
                                            // A void must cover the full original amount. Together
                                            // with the earlier check, this means the amounts are
                                            // equal.
                                            if (oldAmount > input.Amount)
                                            {
                                                bankParm.MessageText = "撤消银联卡付款，必须全退！"; return bankParm;
                                            }
                                            reqStr.Append("V01");
                                            reqStr.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                            // The void request carries memo part 0, trimmed and
                                            // padded to 6 characters, as the original batch
                                            // number. The request totals 97 characters.
                                            reqStr.Append((objMemo[0].Trim().PadRight(6, ' ')));////原交易批次号
                                        }
                                        else
                                        {
                                            reqStr.Append("R01");
                                            reqStr.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                            // The refund request carries memo part 1, padded to 12
                                            // characters, as the original reference number.
                                            reqStr.Append(objMemo[1].Trim().PadRight(12, ' '));//////原交易参考号
                                            // The original transaction's month and day, each two
                                            // digits, follow the reference number, giving a
                                            // 107-character request.
                                            reqStr.Append(oldOperDate.Month.ToString().PadLeft(2, '0'));
                                            reqStr.Append(oldOperDate.Day.ToString().PadLeft(2, '0'));
                                        }
                                        reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                                        reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                                        reqStr.Append(("".PadRight(60, ' ')));
                                        break;

                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region 二维码
                                    // A QR refund is sent to the terminal with the 109-character
                                    // scan layout, and memo part 1 fills the 40-character code
                                    // field.
                                    reqStr.Append("R21");
                                    reqStr.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                    reqStr.Append("00".PadRight(18, ' '));//system trace no.
                                    reqStr.Append(input.PosID.Trim().PadRight(10, ' '));
                                    reqStr.Append(input.OperID.Trim().PadRight(6, ' '));
                                    reqStr.Append(operID.PadRight(20, ' '));
                                    reqStr.Append(objMemo[1].Trim().PadRight(40, ' '));
                                    break;
                                    #endregion
                                }
                            }
                            else
                            {
                                bankParm.MessageText = "系统调用参数有误，请联系软件供应商！";
                                return bankParm;
                            }

                        }
                    // The D/R block ends every path with break or return, so this default is
                    // reached only by unknown codes.
                    default:
                        bankParm.MessageText = "没有此交易类型"; return bankParm;
                }
                #region 日志
                // Any print file left from an earlier call is removed before the DLL runs.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                GLog.WriteLog("请求数据：" + reqStr.ToString());

                #endregion
                #region Send
                // The reply buffer starts as 1024 spaces, so the native side has that much room to
                // write into.
                StringBuilder sOut = new StringBuilder(string.Empty.PadRight(1024, ' '));
                int r = CARDPAY(reqStr.ToString(), sOut);
                string cc = sOut.ToString();
                GLog.WriteLog("返回数据：" + cc);
                // A reply of only whitespace is treated as no answer. The byte parsing below
                // assumes at least 42 bytes.
                if (cc.Trim().Length < 1) { bankParm.MessageText = "返回的长度为0"; return bankParm; }
                #endregion
                #region 取返回数据
                // The reply is re-encoded to GB2312 because field offsets are byte positions, and
                // Chinese characters in the message take two bytes each.
                Encoding ec = Encoding.GetEncoding("GB2312");
                byte[] gg = ec.GetBytes(cc);
                #endregion
                #region 解析数据
                // Bytes 0-1 hold the status, and only "00" means success. Bytes 2-41 hold the
                // message text.
                string retState = ec.GetString(gg, 0, 2);
                string retMsg = ec.GetString(gg, 2, 40).Trim();
                string ech_Billno = string.Empty;
                string date_in_oh = "";
                DateTime senddate = DateTime.Now;
                if (retState == "00")
                {
                    #region 返回成功
                    // Only sales, voids and refunds read card data. Other successful commands
                    // return empty fields.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        #region 成功
                        // The card number is the 19 bytes from offset 57. An empty number, or one
                        // made only of 'F', is replaced by nineteen 9s.
                        string cardNo = ec.GetString(gg, 57, 19).Trim();
                        if (cardNo.Length == 0 || cardNo.Trim('F').Length == 0)
                        {
                            cardNo = "9999999999999999999";
                        }
                        if (cardNo.Length >= 20)
                        {
                            cardNo = cardNo.Substring(0, 20).Trim();
                        }
                        // Extra data starts at byte 88 with a three-letter tag. It is read only
                        // when the reply has at least 91 bytes and the tag is "VOU" or "NVL".
                        string dicType = gg.Length >= 91 ? ec.GetString(gg, 88, 3) : string.Empty;
                        if (dicType == "VOU" || dicType == "NVL")
                        {
                            int len = gg.Length - 88;
                            string data = ec.GetString(gg, 88, len);
                            // The tagged remainder is split on '|' and used only when it has at
                            // least 15 fields: field 11 is the bill number, field 12 a time, and
                            // field 14 goes into the memo.
                            string[] retData = data.Split(new char[] { '|' });
                            if (retData.Length > 14)
                            {
                                ech_Billno = retData[11];
                                //1809281011
                                if (retData[12].Length > 9)
                                {
                                    StringBuilder datatime = new StringBuilder();
                                    datatime.Append(DateTime.Now.Year); datatime.Append("-");
                                    datatime.Append(retData[12].Substring(0, 2)); datatime.Append("-");
                                    datatime.Append(retData[12].Substring(2, 2)); datatime.Append(" ");
                                    datatime.Append(retData[12].Substring(4, 2)); datatime.Append(":");
                                    datatime.Append(retData[12].Substring(6, 2)); datatime.Append(":");
                                    datatime.Append(retData[12].Substring(8, 2));
                                    if (!DateTime.TryParse(datatime.ToString(), out senddate)) { senddate = DateTime.Now; }
                                }

                                date_in_oh = retData[14];
                            }
                        }
                        bankParm.CardNo = cardNo;
                        bankParm.Amount = input.Amount;
                        // Without a bill number, ReferenceNo falls back to "123456".
                        if (string.IsNullOrEmpty(ech_Billno))
                        {
                            bankParm.ReferenceNo = "123456";
                        }
                        else
                        {
                            bankParm.ReferenceNo = ech_Billno;
                        }
                        bankParm.MessageText = retMsg;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.OperDate = DateTime.Now;
                        bankParm.PosID = input.PosID;
                        bankParm.TransType = input.TransType;
                        bankParm.Response = 1;
                        // The memo is bill/field14/amount/time/payName. That is the five-part
                        // shape the D/R case checks, with part 0 used as the batch number and part
                        // 1 as the reference number.
                        StringBuilder sbmemo = new StringBuilder();
                        sbmemo.Append(ech_Billno); sbmemo.Append('/');
                        sbmemo.Append(date_in_oh); sbmemo.Append('/');
                        sbmemo.Append(input.Amount); sbmemo.Append('/');
                        sbmemo.Append(senddate.ToString("yyyy-MM-dd HH:mm:ss")); sbmemo.Append('/');
                        sbmemo.Append(payName);
                        bankParm.Memo = sbmemo.ToString();
                        bankParm.PrintFile = fileName;
                        #endregion

                    }
                    else
                    {
                        // A successful non-payment command reports success with zero amount and
                        // empty memo and message.
                        bankParm.Response = 1;
                        bankParm.CardNo = "";
                        bankParm.Amount = 0;
                        bankParm.ReferenceNo = "";
                        bankParm.PrintFile = fileName;

                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = "";
                        bankParm.MessageText = "";

                    }
                    #endregion
                }
                else
                {
                    // On failure, the status code and terminal message are combined into the
                    // message, and Response stays 0.
                    bankParm.MessageText = "交易失败 代码: " + retState + " 原因：" + retMsg;
                }
                #endregion
            }
            else if (ls_cl == "02")
            {
                #region 二维码/创新
                // QR channel: FrmManager_in does the exchange, and its Ret status "02" is the only
                // value treated as success.
                commonRetParam crp = new commonRetParam();
                switch (ls_transType)
                {
                    case "C":
                        #region 消费
                        bankParm.TransType = TransType.Pay;
                        FrmManager_in pfor = new FrmManager_in(input);
                        pfor.ShowDialog();
                        crp = pfor.Ret;
                        if (crp.status == "02")
                        {
                            string ls_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            bankParm.Response = 1;
                            bankParm.OperDate = input.OperDate;
                            bankParm.Amount = input.Amount;
                            bankParm.CardNo = "9999999999999999999";
                            bankParm.OperID = input.OperID;
                            bankParm.MerchantNo = input.MerchantNo;
                            bankParm.ReferenceNo = "123456";
                            // The memo starts with the wallet name, which is how the later D/R
                            // channel check recognises a QR sale.
                            bankParm.Memo = payName + "/" + crp.Msg;
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = crp.Msg;
                        }
                        #endregion
                        break;
                    case "D":
                    case "R":
                        #region 退货
                        // A QR memo needs at least two '/' parts. Part 0 is the wallet name
                        // carried into the refund memo.
                        string[] org_flwNo = input.Memo.Split(new char[] { '/' });
                        if (org_flwNo.Length <= 1)
                        {
                            bankParm.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            bankParm.MessageText = "Memo信息有误"; return bankParm;
                        }
                        payName = org_flwNo[0];

                        bankParm.TransType = TransType.Return;
                        // Both cancel and return are sent to the form as a return, so the form
                        // receives input with its TransType changed.
                        input.TransType = TransType.Return;
                        FrmManager_in mfor = new FrmManager_in(input);
                        mfor.ShowDialog();
                        crp = mfor.Ret;
                        if (crp.status == "02")
                        {
                            string ls_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            bankParm.Response = 1;
                            bankParm.OperDate = input.OperDate;
                            bankParm.Amount = input.Amount;
                            bankParm.CardNo = "9999999999999999999";
                            bankParm.OperID = input.OperID;
                            bankParm.MerchantNo = input.MerchantNo;
                            bankParm.ReferenceNo = "123456";
                            bankParm.Memo = payName + "/" + crp.Msg;
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = crp.Msg;
                        }
                        #endregion
                        break;
                    case "M":
                        #region MWM对账
                        bankParm.TransType = TransType.Query;
                        // The history lookup is run as a query, using the order number and pay
                        // code placed in input by the MWM block.
                        input.TransType = TransType.Query;
                        FrmManager_in qfor = new FrmManager_in(input);
                        qfor.ShowDialog();
                        crp = qfor.Ret;
                        if (crp.status == "02")
                        {
                            string ls_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            bankParm.Response = 1;
                            bankParm.OperDate = input.OperDate;
                            bankParm.Amount = input.Amount;
                            bankParm.CardNo = "9999999999999999999";
                            bankParm.OperID = input.OperID;
                            bankParm.MerchantNo = input.MerchantNo;
                            bankParm.ReferenceNo = "123456";
                            bankParm.Memo = payName + "/" + crp.Msg;
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = crp.Msg;
                        }
                        #endregion
                        break;
                    // A code with no QR handler, such as an administrative one forced onto "02",
                    // is rejected here.
                    default:
                        bankParm.Response = 0;
                        bankParm.MessageText = "不支持此交易类型";
                        return bankParm;
                }
                #endregion
            }
            // Success paths and the empty-channel case both end here. Response shows which one
            // occurred.
            return bankParm;
        }
    }
}
