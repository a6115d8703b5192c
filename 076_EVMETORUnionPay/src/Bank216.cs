/*
 * Runs bank-card and QR-code payment operations through two native libraries and turns their
 * pipe-separated replies into a BankParm result. Request maps each supported TransType to a
 * one-letter code and hands it to CallMeth. CallMeth first fixes a two-digit pay mode: from the
 * last two characters of Memo for cancel and refund, "00" for query, sign-in and lookup, and from
 * the FrmBankchoose064 dialog otherwise. It then builds the request string, calls the card or QR
 * entry point by mode and reads reply fields by position. A successful pay, cancel or refund
 * stores the reference number and pay mode in Memo, which a later cancel or refund reads back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using dotNetPOS;
using System.IO;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank profile whose requests go to native libraries under c:\abc; everything it does for one
    /// request runs inside a single CallMeth call.
    /// </summary>
    public class Bank216 : BankBase
    {
        /// <summary>
        /// Card-payment entry point, loaded from a fixed absolute path and marshalled as ANSI; the
        /// library writes its reply into the StringBuilder, whose capacity bounds the reply length.
        /// </summary>
        [DllImport("c:\\abc\\ChaseInterface.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi)]
        static extern uint Abmcs(string str_input, StringBuilder str_output);
        /// <summary>
        /// Same entry-point name from the QR library, declared as Abmcs1 so both imports can sit in
        /// one class; CallMeth uses it for modes 02, 03 and 04.
        /// </summary>
        [DllImport("c:\\abc\\ChaseInterfaceQR.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi)]
        static extern uint Abmcs1(string str_input, StringBuilder str_output);
        /// <summary>
        /// NeedRefNo is false, so this profile does not require a reference number from its caller.
        /// </summary>
        public Bank216()
        {
            BankCode = "216";
            BankName = "BMP农行接口(2017-06-07)";
            NeedRefNo = false;
        }
        /// <summary>
        /// PrintLast and PrintTheTrans both become "P"; any TransType not listed gets a new
        /// BankParm with only a message set, so Response keeps its default.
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
        /// Takes its result through three stages: pick the pay mode, build one pipe-separated
        /// request for the code and mode, then call the library and parse the reply; every early
        /// return leaves Response at 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm output = new BankParm();
            output.Response = 0;

            string ls_amount = string.Empty;
            // PosID and OperID are padded with spaces to 16 characters and TerminalNo to 10; a
            // trimmed value longer than that gives Space a negative count, and PadLeft throws
            // before any request is built.
            string ls_LayoutID = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            string ls_CashierNo = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);
            string ls_TerminalNo = input.TerminalNo.Trim() + Space(10 - input.TerminalNo.Trim().Length);
            // Starts as "11" and stays so only when the dialog returns a choice that is neither
            // the card entry nor a "POS" entry.
            string ls_transMode = "11";
            string ls_SPECIAL_MODE = "";
            // Wallet code sent as the last request field of QR requests; it stays "0" for card
            // modes.
            string yl = "0";
            string tmp;

            // Cancel and refund take the mode from the last two characters of the Memo written by
            // a successful payment, e.g. "123456/03" gives mode "03".
            if (ls_transType == "D" || ls_transType == "R")
            {
                //取后两位判断是银行卡类型 01 借记卡 02支付宝  03微信 04银联码
                ls_transMode = GetLastStr(input.Memo, 2);
                // "02" sets the wallet code to "2", "03" to "1" and "04" to "4"; any other suffix,
                // such as "00", leaves it "0".
                if (ls_transMode == "02")
                    yl = "2";
                else if (ls_transMode == "03")
                    yl = "1";
                else if (ls_transMode == "04")
                    yl = "4";
            }
            else if (ls_transType == "I" || ls_transType == "A" || ls_transType == "F")
            {
                // Query, sign-in and lookup are always sent through the card library.
                ls_transMode = "00";
            }
            else
            {
                // Pay, print and settle ask the user which payment method to use; the dialog's
                // bankNo is read before the form is disposed.
                FrmBankchoose064 frmBch = new FrmBankchoose064();
                frmBch.ShowDialog();
                string choiseBank = frmBch.bankNo;
                frmBch.Dispose();
                // Closing the dialog without a choice leaves bankNo empty; the user is told, and
                // an empty failed result is returned.
                if (string.IsNullOrEmpty(choiseBank))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                // The exact entry "银行卡01" selects the card library.
                if (choiseBank == "银行卡01")
                {
                    ls_transMode = "00";
                }
                else if (choiseBank.Substring(0, 3) == "POS")
                {
                    // A "POS" entry must contain a '/'; the part after the first '/' is the
                    // payment code sent in QR pay requests, and a missing part throws here.
                    string[] shoukuanmaArray = choiseBank.Split('/');
                    ls_SPECIAL_MODE = shoukuanmaArray[1];

                    // An empty result from Util.confirmPayType means the code matched no supported
                    // QR type, so nothing is sent to the bank.
                    string paytype = Util.confirmPayType(ls_SPECIAL_MODE);
                    if (string.IsNullOrEmpty(paytype) || paytype == "")
                    {
                        //银联没有二维码情况
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    // "支付宝" gives mode 02 and wallet code 2, "微信" gives 03 and 1, and any other
                    // non-empty result gives 04 and 4.
                    if (paytype == "支付宝")
                    {
                        ls_transMode = "02";
                        yl = "2";
                    }
                    else if (paytype == "微信")
                    {
                        ls_transMode = "03";
                        yl = "1";
                    }
                    else
                    {
                        ls_transMode = "04";
                        yl = "4";
                    }
                }
                else
                {
                    // Mode "11" is neither "00" nor a QR mode, so the call step below invokes
                    // neither library for it.
                    ls_transMode = "11";
                }
            }
            //POS最近交易打印文件路径 
            string ls_fileName = "c:\\abc\\print.txt";
            string ls_directory = "";
            // The reply builder has a capacity of 4096 and is pre-filled with 2048 spaces; the
            // library overwrites it, and its contents are read back with ToString after the call.
            var str_print = Util.Space(1024 * 2);//放打印buf
            var str_output = Util.Space(1024 * 4);//返回消息串Buf
            StringBuilder sb_output = new StringBuilder(4 * 1024);
            sb_output.Append(str_print);

            // Each case sets the output TransType and builds ls_directory; an unknown code returns
            // before any file or library work.
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    //消费 :0 + 交易金额(  12) | + 柜员代码(        16 ) | | + | + | + |+  系统调用实例代码(      16 ) | 
                    int ss = Convert.ToInt32((input.Amount * 100));
                    // Amounts go out in cents, zero-padded to 12 digits, e.g. 12.34 becomes 1234
                    // and then "000000001234"; Convert.ToInt32 rounds any fraction of a cent.
                    ls_amount = ss.ToString().PadLeft(12, '0');
                    // The card pay layout carries three empty fields between the cashier and the
                    // instance code; this is replaced below for QR modes.
                    ls_directory = "0" + "|" + ls_amount + "|" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                    if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                    {
                        // The QR pay layout starts with "1" and appends the terminal number, the
                        // payment code and the wallet code after the card fields.
                        ls_directory = "1" + "|" + ls_amount + "|" + ls_CashierNo + "|||" + ls_LayoutID + "|" + ls_TerminalNo + "|" + ls_SPECIAL_MODE + "|" + yl + "|";
                    }
                    break;
                case "D":
                case "R":
                    // Starts as Cancel and switches to Return when the original transaction was
                    // not made today.
                    output.TransType = TransType.Cancel;
                    {

                        //撤销： 5 + 交易金额(   12) | + 柜员代码(        16 ) | | + 交易流水号（      21 ） + 交易日期（       8 ）+ | + 系统调用实例代码(      16 ) | | | 
                        DateTime ls_day = DateTime.Now.Date;
                        DateTime tday = input.OperDate.Date;
                        string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                        string[] arrData = input.Memo.Split('/');
                        if (arrData.Length >= 1)
                        {
                            // The reference number is the Memo text before the first '/', e.g.
                            // "123456" from "123456/03".
                            string ref_no = arrData[0];
                            // Whole days from the original OperDate to today: 0 for the same day,
                            // 1 for yesterday; a future OperDate gives a negative value and takes
                            // the Return branch.
                            var diffDay = ((TimeSpan)(ls_day - tday)).Days;
                            int ss1 = Convert.ToInt32((input.Amount * 100));
                            ls_amount = ss1.ToString().PadLeft(12, '0');
                            if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                            {
                                // For QR modes the request is the same on both branches; only the
                                // reported output TransType differs.
                                if (diffDay >= 0 && diffDay < 1)
                                {
                                    ls_directory = "5" + "|" + ls_amount + "|" + ls_CashierNo + "||" + ref_no + "|" + ls_LayoutID + "|||" + yl + "|";
                                }
                                else
                                {
                                    output.TransType = TransType.Return;
                                    ls_directory = "5" + "|" + ls_amount + "|" + ls_CashierNo + "||" + ref_no + "|" + ls_LayoutID + "|||" + yl + "|";
                                }
                            }
                            else
                            {
                                // For card mode a same-day reversal is sent with code "5" and
                                // stays Cancel.
                                if (diffDay >= 0 && diffDay < 1)
                                {
                                    ls_directory = "5" + "|" + ls_amount + "|" + ls_CashierNo + "||" + ref_no + "|" + ls_LayoutID + "|";
                                }
                                else
                                {
                                    output.TransType = TransType.Return;
                                    // An older card transaction is sent with code "4" and reported
                                    // as Return.
                                    ls_directory = "4" + "|" + ls_amount + "|" + ls_CashierNo + "||" + ref_no + "|" + ls_LayoutID + "|";
                                }
                            }
                        }
                        else
                        {
                            output.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return output;
                        }

                        break;
                    }
                case "I":
                    output.TransType = TransType.Query;
                    {
                        //查询 7 + | + 柜员代码(        16 ) | | + | + | + | + 消费流水号（    21      ） | |查询每笔交易情况 
                        if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                        {
                            output.MessageText = "没有此交易类型";
                            return output;
                        }
                        // The query request carries only the cashier and the instance code.
                        ls_directory = "7" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                        break;
                    }
                case "P":
                    output.TransType = TransType.PrintLast;
                    {
                        ls_amount = "000000000000";
                        // With a ReferenceNo the "8" request prints that transaction; without one,
                        // QR mode sends "9" and card mode "D". The QR forms carry three extra
                        // trailing pipes.
                        if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                        {
                            if (input.ReferenceNo.Length > 0)
                            {
                                ls_directory = "8" + "||" + ls_CashierNo + "||" + input.ReferenceNo + "|" + ls_LayoutID + "|||";
                            }
                            else
                            {
                                ls_directory = "9" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|||";
                            }
                        }
                        else
                        {
                            if (input.ReferenceNo.Length > 0)
                            {
                                ls_directory = "8" + "||" + ls_CashierNo + "||" + input.ReferenceNo + "|" + ls_LayoutID + "|";
                            }
                            else
                            {
                                ls_directory = "D" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                            }
                            break;
                        }
                        break;
                    }
                case "A":
                    output.TransType = TransType.SignIn;
                    {
                        //签到 L + | + 柜员代码(        16 ) | | + | + | + | + | 
                        if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                        {
                            // QR and card sign-in differ only by the two extra trailing pipes.
                            ls_directory = "L" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|||";
                        }
                        else
                        {
                            ls_directory = "L" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                        }
                        break;
                    }
                case "F":
                    output.TransType = TransType.Query;
                    {
                        // Lookup sends code "Z" with the cashier and instance code, like query.
                        ls_directory = "Z" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                        break;
                    }
                case "0":
                    {
                        output.TransType = TransType.Settle;
                        //银行日结算
                        ls_fileName = "c:\\abc\\settle.txt";

                        // The dialog picks the settle request: card mode sends "9" and QR modes
                        // send "S"; mode "11" matches neither, so the request stays empty.
                        if (ls_transMode == "00")
                        {
                            ls_directory = "9" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|";
                        }
                        if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                        {
                            ls_directory = "S" + "||" + ls_CashierNo + "|||" + ls_LayoutID + "|||";
                        }
                        break;
                    }
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                // The previous slip file is deleted before the call, so the path handed back as
                // PrintFile cannot point to an earlier transaction's slip.
                if (System.IO.File.Exists(ls_fileName))
                {
                    System.IO.File.Delete(ls_fileName);
                }

                // Only mode "00" and the QR modes reach a library call; the request is logged
                // after the call returns.
                if (ls_transMode == "00")
                {
                    //调用POS程序
                    Abmcs(ls_directory, sb_output);
                    GLog.WriteLog("入参1：" + ls_directory);
                }
                else if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                {
                    //调用POS二维码程序
                    Abmcs1(ls_directory, sb_output);
                    GLog.WriteLog("入参2：" + ls_directory);
                }
                tmp = sb_output.ToString();
                GLog.WriteLog(tmp.ToString());
                // If returnbank.txt exists it is deleted; otherwise the reply is written to it
                // with a fixed suffix, so calls alternate between deleting and writing it.
                if ((File.Exists(Application.StartupPath + "\\returnbank.txt")))//文件存在则删除，否则写入新文件
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", tmp + "MISPOS测试日志");
                }
            }
            catch (Exception ex)
            {
                // Any exception in this block, including a library that fails to load, is reported
                // as a connection failure with Response 0.
                var msg = "连接银联pos失败:" + ex.Message;
                output.MessageText = msg;
                return output;
            }
            // The builder starts pre-filled, so an empty string here means the library left it
            // empty.
            if (tmp.Length < 1)
            {
                output.MessageText = "返回的长度为0";
            }
            else
            {
                System.Text.Encoding aaa = System.Text.Encoding.GetEncoding("GB2312");
                byte[] bb2 = aaa.GetBytes(tmp);
                // Reply fields are positional. The QR reply is shifted one field right of the card
                // reply, e.g. the code is field 1 rather than 0. A short reply is reported as a
                // failure.
                string[] aa = tmp.Split('|');

                //响应码
                string ls_txnRet = string.Empty;
                string ls_AUTOCHARGB = string.Empty;
                string ls_CardPan = string.Empty;
                string ls_Amount = string.Empty;
                string ls_retrefnum = string.Empty;
                // QR replies need at least 10 fields because index 9 is read, and card replies at
                // least 9 because index 8 is read; for mode "11" neither branch runs, every field
                // stays empty, and the result is reported as a failure.
                if (ls_transMode == "02" || ls_transMode == "03" || ls_transMode == "04")
                {
                    if (aa.Length < 10)
                    {
                        output.MessageText = "返回数据格式错误";
                        return output;
                    }
                    ls_txnRet = aa[1];
                    ls_CardPan = aa[3];
                    ls_Amount = aa[4];
                    ls_retrefnum = aa[5];
                    ls_AUTOCHARGB = aa[9];
                }
                else if (ls_transMode == "00")
                {
                    if (aa.Length < 9)
                    {
                        output.MessageText = "返回数据格式错误";
                        return output;
                    }
                    ls_txnRet = aa[0];
                    ls_CardPan = aa[2];
                    ls_Amount = aa[3];
                    ls_retrefnum = aa[4];
                    ls_AUTOCHARGB = aa[8];
                }

                string ls_returnparm = string.Empty;

                // Only reply code "00" counts as success.
                if (ls_txnRet == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // A blank card number is replaced by twenty 9s so CardNo is never empty on
                        // success.
                        if (ls_CardPan.Trim().Length == 0)
                            ls_CardPan = "99999999999999999999";

                        // Memo becomes "reference/mode", e.g. "123456/03"; a later cancel splits
                        // off the reference and uses GetLastStr to take back the mode.
                        ls_returnparm = ls_retrefnum + "/" + ls_transMode;
                        decimal ss = Math.Round(Convert.ToDecimal(ls_Amount) / 100, 2);
                        output.Response = 1;
                        output.CardNo = ls_CardPan;
                        // The result reports the requested amount, not the amount field of the
                        // reply.
                        output.Amount = input.Amount;
                        output.ReferenceNo = ls_retrefnum;
                        output.PrintFile = ls_fileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = ls_returnparm;
                        output.MessageText = "";
                        output.OperDate = DateTime.Now;
                        // Mode 00 maps to YL1, 02 to YL2, 03 to YL3 and 04 to YL4, each with its
                        // own display name.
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
                        else if (ls_transMode == "04")
                        {
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|银联码";
                        }
                    }
                    else
                    {
                        // Successful query, sign-in, lookup, print and settle return a zero amount
                        // and no card, reference or Memo, but still point PrintFile at the slip
                        // file.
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
                    // The failure text joins the reply code with the field read into
                    // ls_AUTOCHARGB.
                    output.MessageText = "交易失败，响应码：" + ls_txnRet + ls_AUTOCHARGB;
                }
            }

            return output;
        }
        /// <summary>
        /// Returns count spaces; zero gives an empty string, and a negative count makes PadLeft
        /// throw ArgumentOutOfRangeException.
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
            // string unchanged, e.g. ("123456/03", 2) gives "03" and ("3", 2) gives "3"; a null
            // string throws.
            int NumV = 0;
            if (str.Length > num)
            {
                NumV = str.Length - num;
                str = str.Substring(NumV, num);
            }
            return str;
        }
    }
}
