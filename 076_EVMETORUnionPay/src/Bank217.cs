/*
 * Runs payment, refund, query, print, sign-in and settlement operations through one native trade
 * function and turns its pipe-separated reply into a BankParm result. Request maps each supported
 * TransType to a one-letter code for CallMeth. CallMeth picks a two-digit pay mode and a wallet
 * code, either from Memo or from the FrmBankchoose064 dialog, and stamps each request with a
 * timestamp plus six random digits. It then sends the request through PosTradeS and reads reply
 * fields by position. On a successful pay or refund it writes a five-part Memo that a later refund
 * splits again, and it tries to write its own slip file, BankPrint.txt.
 */
using System;
using  System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using dotNetPOS;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank profile whose requests go through a native library under c:\gmc; each request is
    /// handled within one CallMeth call.
    /// </summary>
    public class Bank217 : BankBase
    {
        /// <summary>
        /// Sends a request builder with its length and receives the reply into a second builder
        /// bounded by the given length; the returned value is not read by the caller.
        /// </summary>
        [DllImport("c:\\gmc\\XGD_DLL.dll", EntryPoint = "PosTradeS", CharSet = CharSet.Ansi)]
        private static extern uint PosTradeS(StringBuilder szSendStr, Int32 SendLen, StringBuilder szReciveStr, Int32 RecvLen);
        /// <summary>
        /// NeedRefNo is false, so this profile does not require a reference number from its caller.
        /// </summary>
        public Bank217()
        {
            BankCode = "217";
            BankName = "郑州银行";
            NeedRefNo = false;
        }
        /// <summary>
        /// PrintLast and PrintTheTrans share "P"; an unlisted TransType returns a new BankParm with
        /// only a message set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query:
                    {
                        return CallMeth(input, "I");
                    }
                case TransType.SignIn:
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Settle:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.lookup:
                    {
                        return CallMeth(input, "F");
                    }
                default:
                    return (new BankParm
                    {
                        MessageText = "没有此接口"
                    });
            }
        }
        /// <summary>
        /// Picks the pay mode, builds one pipe-separated request for the code, calls PosTradeS and
        /// parses the reply; every early return leaves Response at 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;
            string ls_amount = string.Empty;
            // PosID and OperID are only trimmed here, unlike the fixed-width padding of the
            // terminal number.
            string ls_LayoutID = input.PosID.Trim();
            string ls_CashierNo = input.OperID.Trim();
            string ls_TerminalNo = input.TerminalNo.Trim() + Space(10 - input.TerminalNo.Trim().Length);
            string ls_transMode = "00";
            string ls_SPECIAL_MODE = "";
            // Wallet code sent as the last field of pay and refund requests.
            string msg = "0";

            if (ls_transType == "D" || ls_transType == "R")
            {
                // Mode comes from the last two characters of the Memo written by a successful
                // payment: "02" gives wallet code "2", "03" "1", "04" "4" and "01" "3"; any other
                // suffix leaves "0".
                ls_transMode = GetLastStr(input.Memo, 2);
                if (ls_transMode == "02")
                    msg = "2";
                else if (ls_transMode == "03")
                    msg = "1";
                else if (ls_transMode == "04")
                    msg = "4";
                else if (ls_transMode == "01")
                    msg = "3";

            }
            else if (ls_transType == "I" || ls_transType == "A" || ls_transType == "F")
            {
                // Query, sign-in and lookup use mode "00" without asking the user.
                ls_transMode = "00";
            }
            else
            {
                FrmBankchoose064 frmBch = new FrmBankchoose064();
                frmBch.ShowDialog();
                string choiseBank = frmBch.bankNo;
                // A dialog closed without a choice returns an empty failed result after telling
                // the user.
                if (string.IsNullOrEmpty(choiseBank))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                // The exact entry "银行卡01" selects card mode with wallet code "0" and an empty
                // payment code.
                if (choiseBank == "银行卡01")
                {
                    ls_transMode = "00";
                    msg = "0";
                }
                else if (choiseBank.Substring(0, 3) == "POS")
                {
                    // A "POS" entry must contain a '/'; the part after the first '/' is the
                    // payment code sent in the pay request.
                    string[] shoukuanmaArray = choiseBank.Split('/');
                    ls_SPECIAL_MODE = shoukuanmaArray[1];

                    string paytype = Util.confirmPayType(ls_SPECIAL_MODE);
                    // An empty Util.confirmPayType result is rejected unless the payment code
                    // starts with "50"; such codes fall through to mode 04. A code shorter than
                    // two characters throws in Substring.
                    if (string.IsNullOrEmpty(paytype) || paytype == "")
                    {
                        //银联没有二维码情况
                        if (ls_SPECIAL_MODE.Substring(0, 2) != "50")
                        {
                            output.MessageText = "只支持微信支付宝银联二维码！";
                            return output;
                        }
                    }

                    // "支付宝" gives mode 02 and wallet code 2, "微信" gives 03 and 1, a code starting
                    // with "50" gives 04 and 4, and any other recognised type gives 01 and 3.
                    if (paytype == "支付宝")
                    {
                        ls_transMode = "02";
                        msg = "2";
                    }
                    else if (paytype == "微信")
                    {
                        ls_transMode = "03";
                        msg = "1";
                    }
                    else if (ls_SPECIAL_MODE.Substring(0, 2) == "50")
                    {
                        ls_transMode = "04";
                        msg = "4";
                    }
                    else
                    {
                        ls_transMode = "01";
                        msg = "3";
                    }
                }
                else
                {
                    // A choice that is neither the card entry nor a "POS" entry is refused, so the
                    // mode is never left unset.
                    MessageBox.Show("未选择交易方式！");
                    return output;

                }
            }
            string ls_fileName = "c:\\gmc\\print.txt";
            string ls_directory = "";
            // The reply builder is pre-filled with 1024 spaces, the same as its capacity, and tmp
            // starts as that blank text.
            string str_syspara = Util.Space(1024);
            string tmp = str_syspara;

            StringBuilder sb_output = new StringBuilder(1024);
            sb_output.Append(str_syspara);
            string s = "";
            // Builds six random digits; Random.Next(9) yields 0 to 8, so each digit is in that
            // range.
            Random rd = new Random();

            while (s.Length < 6)
            {
                var tmpbi = rd.Next(9);
                s = s + tmpbi.ToString();

            }
            // ls_date is 14 digits of year, month, day, hour, minute and second; ls_date1 appends
            // the six random digits, giving 20 characters per request.
            string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ls_date1 = ls_date + s.Substring(0, 6);
            switch (ls_transType)
            {
                case "C":
                    {
                        output.TransType = TransType.Pay;
                        int ss = Convert.ToInt32((input.Amount * 100));
                        // The amount is sent in cents without padding, e.g. 12.34 becomes "1234";
                        // the same string becomes the fourth Memo part on success.
                        ls_amount = ss.ToString();
                        // Pay layout: code "1", amount, four empty fields, ls_date1, terminal
                        // position, cashier, payment code and wallet code. Card mode sends an
                        // empty payment code and "0".
                        ls_directory = "1" + "|" + ls_amount + "||||" + ls_date1 + "|" + ls_LayoutID + "|" + ls_CashierNo + "|" + ls_SPECIAL_MODE + "|" + msg + "|";
                        break;
                    }
                case "D":
                case "R":
                    {
                        output.TransType = TransType.Cancel;

                        DateTime ls_day = DateTime.Now.Date;
                        DateTime tday = input.OperDate.Date;
                        string[] arrData = input.Memo.Split('/');
                        // A refund needs at least four '/' parts; the Memo written by a successful
                        // payment has five: reference, reference code, auth code, amount and mode.
                        if (arrData.Length >= 4)
                        {
                            // For Memo "R9/C7/A5/1234/02" the request carries "R9", "C7" and "A5"
                            // in the batch, reference and auth fields, and the mode suffix "02"
                            // gives wallet code "2".
                            string batch_no = arrData[0];
                            string ref_no = arrData[1];
                            string oauth_code = arrData[2];
                            var diffDay = ((TimeSpan)(ls_day - tday)).Days;
                            int ss1 = Convert.ToInt32((input.Amount * 100));
                            ls_amount = ss1.ToString();
                            // Cancel and refund are both sent with code "3" and reported as
                            // Return, whatever the transaction's date.
                            output.TransType = TransType.Return;
                            ls_directory = "3" + "|" + ls_amount + "|" + batch_no + "|" + ref_no + "|" + oauth_code + "|" + ls_date1 + "|" + ls_LayoutID + "|" + ls_CashierNo + "|" + ls_SPECIAL_MODE + "|" + msg + "|";
                        }
                        else
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }
                        break;
                    }
                case "I":
                    {
                        output.TransType = TransType.Query;
                        //查询每笔交易情况 
                        ls_directory = "4" + "|||||" + ls_date1 + "|" + ls_LayoutID + "|" + ls_CashierNo + "|||";
                        break;
                    }
                case "P":
                    {
                        output.TransType = TransType.PrintLast;
                        // A ReferenceNo of exactly 6 characters prints that transaction; an empty
                        // one prints with no reference; any other length is refused with a
                        // message.
                        if (input.ReferenceNo.Length == 6 && input.ReferenceNo.Length > 0)
                        {
                            ls_directory = "7" + "|" + input.ReferenceNo.Substring(0, 6) + "|||" + ls_date1 + "|" + ls_LayoutID + "|"+ ls_CashierNo +"|||";
                        }
                        else
                        {
                            if (input.ReferenceNo.Length == 0)
                            {
                                ls_directory = "7" + "|||||" + ls_date1 + "|" + ls_LayoutID + "|" + ls_CashierNo + "|||";
                            }
                            else
                            {
                                output.MessageText = "请输入6位流水号进行查询!";
                                return output;
                            }
                            break;
                        }
                        break;
                    }
                case "A":
                    {
                        output.TransType = TransType.SignIn;
                        // Sign-in sends code "0" with the timestamp, terminal position and
                        // cashier.
                        ls_directory = "0" + "|||||" + ls_date1 + "|" + ls_LayoutID + "|" + ls_CashierNo + "|||";

                        break;
                    }
                case "F":
                    output.TransType = TransType.Query;
                    {
                        // Lookup sends code "Z" with cashier and terminal position, without the
                        // timestamp.
                        ls_directory = "Z" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                        break;
                    }
                case "0":
                    {
                        //银行日结算
                        output.TransType = TransType.Settle;
                        // Settlement sends code "9"; unlike the card/QR choice in pay, it always
                        // leaves the mode at "00".
                        ls_directory = "9" + "|||||" + ls_date1 + "|" + ls_LayoutID + "|" + ls_CashierNo + "|||";
                        break;
                    }
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                // The previous print.txt is deleted before the call so an old slip is not handed
                // back as PrintFile.
                if (System.IO.File.Exists(ls_fileName))
                {
                    System.IO.File.Delete(ls_fileName);
                }
                GLog.WriteLog("请求入参:" + ls_directory.ToString());
                // The send builder copies the request with capacity 1024; SendLen is the request's
                // character count, and the reply limit is the receive builder's capacity.
                StringBuilder strSend = new StringBuilder(ls_directory, 1024);
                int SendLen = ls_directory.Length;
                PosTradeS(strSend, SendLen, sb_output, sb_output.Capacity);
                tmp = sb_output.ToString();
                GLog.WriteLog("返回出参:" + tmp.ToString());

            }
            catch (Exception ex)
            {
                // Any exception in the call block, including a library that fails to load, becomes
                // a connection-failure message with Response 0.
                var msg1 = "连接银联pos失败:" + ex.Message;
                output.MessageText = msg1;
                return output;
            }
            // Trim is needed because the builder starts as spaces; a reply left blank counts as
            // empty.
            if (tmp.Trim().Length < 1)
            {
                output.MessageText = "返回的长度为0";
            }
            else
            {
                System.Text.Encoding aaa = System.Text.Encoding.GetEncoding("GB2312");
                byte[] bb2 = aaa.GetBytes(tmp);
                // The reply code is field 1. Field 3 is the merchant ID, 5 the card, 6 the
                // reference, 8 the auth code and 10 the reference number. A reply too short for
                // the fields it needs is reported as a failure.
                string[] arrData = tmp.Split('|');

                string ls_txnRet = string.Empty;

                // The reply code is read from index 1, so fewer than two fields is reported as
                // incomplete.
                if (arrData.Length < 2)
                {
                    output.MessageText = "返回数据不完整";
                    return output;
                }
                ls_txnRet = arrData[1];
                string ls_returnparm = string.Empty;

                // Only reply code "00" counts as success.
                if (ls_txnRet == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string ls_CardPan1 = string.Empty;
                        string ls_retrefnum1 = string.Empty;
                        string ls_txnRefCode = string.Empty;
                        string ls_txnAuthCode = string.Empty;
                        // Pay and refund read up to index 10, so they need at least 11 fields.
                        if (arrData.Length < 11)
                        {
                            output.MessageText = "返回数据不完整";
                            return output;
                        }
                        ls_CardPan1 = arrData[5];
                        string ls_mch_id = arrData[3];
                        // A blank card number is replaced by twenty 9s so CardNo is never empty on
                        // success.
                        if (ls_CardPan1.Trim().Length == 0)
                            ls_CardPan1 = "99999999999999999999";

                        ls_retrefnum1 = arrData[10];
                        ls_txnRefCode = arrData[6];
                        ls_txnAuthCode = arrData[8];

                        // Memo becomes reference/reference code/auth code/amount/mode, e.g.
                        // "R9/C7/A5/1234/02"; a later refund splits it by '/' and takes back the
                        // mode with GetLastStr.
                        ls_returnparm = ls_retrefnum1 + "/" + ls_txnRefCode + "/" + ls_txnAuthCode + "/" + ls_amount + "/" + ls_transMode;
                        output.Response = 1;
                        output.CardNo = ls_CardPan1;
                        output.Amount = input.Amount;
                        output.ReferenceNo = ls_retrefnum1;
                        output.PrintFile = ls_fileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = ls_returnparm;
                        output.MessageText = "";
                        output.OperDate = DateTime.Now;

                        // Mode 00 maps to YL1, 02 to YL2, 03 to YL3, 01 to YL4 and 04 to YL5, each
                        // with its own display name.
                        if (ls_transMode == "00")
                        {
                            output.payway = UnionPayType.YL1;
                            output.payname = "银联|银联卡";
                        }
                        else if (ls_transMode == "02")
                        {
                            output.payway = UnionPayType.YL2;
                            output.payname = "银联|支付宝";
                        }
                        else if (ls_transMode == "03")
                        {
                            output.payway = UnionPayType.YL3;
                            output.payname = "银联|微信";
                        }
                        else if (ls_transMode == "01")
                        {
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|银联码";
                        }
                        else if (ls_transMode == "04")
                        {
                            output.payway = UnionPayType.YL5;
                            output.payname = "银联|鼎融易";
                        }
                        // When the slip is written, PrintFile switches to the relative
                        // BankPrint.txt; if writing fails it keeps c:\gmc\print.txt.
                        if (WritePrintFiles(output, ls_mch_id))
                        {
                            output.PrintFile = (@"BankPrint.txt");
                        }
                    }
                    else
                    {
                        // Successful query, sign-in, lookup, print and settle return a zero amount
                        // with no card, reference or Memo.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = new decimal(0);
                        output.ReferenceNo = "";
                        output.PrintFile = ls_fileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";

                    }

                }
                else
                {
                    // The failure text carries only the reply code from index 1.
                    output.MessageText = "交易失败，响应码：" + ls_txnRet;
                }
            }

            return output;
        }
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string ss = string.Empty;
            ss = string.Empty.PadLeft(count, ' ');
            return ss;
        }
        //截取字符串
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters when the string is longer than num, otherwise the
            // string unchanged, e.g. ("R9/C7/A5/1234/02", 2) gives "02"; a null string throws.
            int NumV = 0;
            if (str.Length > num)
            {
                NumV = str.Length - num;
                str = str.Substring(NumV, num);
            }
            return str;
        }
        

        /// <summary>
        /// Builds a fixed-layout slip from the finished output and writes it as GB2312 to
        /// BankPrint.txt; it returns true on success and false on any exception, and CallMeth then
        /// keeps its default print path.
        /// </summary>
        private bool WritePrintFiles(BankParm output, String ls_mch_id)
        {

            try
            {
                
                Dictionary<string, string> tmpData = new Dictionary<string, string>();
                var printStr = "\r\n\r\n";
                // The first Memo part is the reference number set just before this call, printed
                // below as the voucher number.
                string[] code = output.Memo.Split('/');
                printStr += "          银联签购单           \r\n";
                printStr += "------------------------------\r\n";

                printStr += "商户编号(TERMINAL NAME)：\r\n";
                printStr = printStr + "　　" + ls_mch_id.Trim() + "\r\n";
                printStr += "操作员号(OPERATOR NO)：\r\n";
                printStr = printStr + "　　" + output.OperID + "\r\n";

                printStr += "交易类型(TRANS TYPE)：\r\n";
                // Pay prints as a sale, Cancel and Return as a refund, and anything else under a
                // generic label.
                if (output.TransType == TransType.Pay)
                {
                    printStr += "　　消费付款\r\n";
                }
                else if (output.TransType == TransType.Cancel || output.TransType == TransType.Return)
                {
                    printStr += "　　退款\r\n";
                }
                else
                {
                    printStr += "　　其它交易\r\n";
                }
                printStr += "交易流水号(VOUCHER NO)：\r\n";
                printStr = printStr + "　　" + code[0] + "\r\n";
                printStr += "日期时间(DATE/TIME)：\r\n";
                // OperDate is printed with its default ToString, so its format follows the current
                // culture.
                printStr = printStr + "　　" + output.OperDate + "\r\n";
                printStr += "金额(AMOUNT)：\r\n";
                printStr = printStr + "　　" + output.Amount.ToString("0.00") + "\r\n";
                printStr += "备注(REFERENCE)：\r\n";
                printStr = printStr + "　　" + output.payname + "\r\n";

                printStr += "\r\n";
                printStr += "------------------------------\r\n";

                // The relative path resolves against the process's current directory, and
                // FileMode.Create overwrites any earlier slip.
                FileStream aFile = File.Open("BankPrint.txt", FileMode.Create);

                // The slip is encoded as GB2312, the same code page used for the replies above.
                byte[] p = Encoding.GetEncoding("GB2312").GetBytes(printStr);
                aFile.Write(p, 0, p.Length);
                aFile.Flush();
                aFile.Close();
                aFile.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
