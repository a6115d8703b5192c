/*
 * Drives a UnionPay MIS POS terminal through one native entry point, umsTraditionalPay, for pay,
 * void, return, query, sign-in, reprint and settle. Request maps each TransType to a one-letter
 * code and passes it to CallMeth. For pay and the other operations, CallMeth asks the operator in
 * a WinForms dialog which channel to use; for void and return it reads the channel from the last
 * two characters of the stored Memo. It then builds a pipe-separated request, calls the DLL and
 * splits the reply on '|', with field 0 as the response code. A QR trade that reports a link error
 * can be re-checked in a status query loop the operator drives, and a successful money trade packs
 * reference, trade number and channel into Memo for a later void or return.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using dotNetPOS;


namespace EVMETOR.UnionPay
{
    public class Bank206 : BankBase
    {


        /// <summary>
        /// The DLL is loaded from a fixed absolute path, and if it cannot be found the call throws
        /// on first use, which CallMeth's try reports as a failure. With default ANSI marshalling,
        /// txn_type and txn_code select the channel and operation, ls_str_in carries the pipe
        /// fields, and ls_str_out must already have room for the reply. CallMeth never reads the
        /// UInt32 result; the outcome comes only from the reply text.
        /// </summary>
        [DllImport("c:\\gmc\\umsDevTool_sp30.dll")]
        static extern UInt32 umsTraditionalPay(string type, string txn_type, StringBuilder ls_str_in, StringBuilder ls_str_out);


        public Bank206()
        {
            BankCode = "206";
            BankName = "银联商务MISPOS1.1.3";
            // CallMeth's void and return read their reference and trade number from Memo, not from
            // ReferenceNo.
            NeedRefNo = false;
        }



        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// In this class the struct is only a holder for field values and is never marshalled. Only
        /// txn_type and txn_code reach the native call directly, and the other fields are
        /// concatenated into the pipe string. The widths fit the values built here, for example
        /// flow_no's 20 equals a 14-character timestamp plus 6 random digits.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;       
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;             
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_code;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;           
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;              
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string paycode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string flow_no;
        }
        /// <summary>
        /// Result.Response starts at 0 and is set to 1 only on the success path, so every early
        /// return reports failure. The steps run in order: pick the channel, build the field
        /// string, call the DLL, parse the reply, run the optional QR query loop, then map the
        /// result.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm Result = new BankParm();
            MIS_POS_STR MIS_POS = new MIS_POS_STR();
            Result.Response = 0;
            // Pads each ID to 8 characters, so "12" becomes "12" followed by six spaces. An ID
            // longer than 8 after Trim gives Space a negative count, and PadLeft then throws
            // outside any try, so the exception reaches the caller.
            string posname = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string opname = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            MIS_POS.pos_client_no = posname;
            MIS_POS.oper_no = opname;

            // This is a relative path, resolved against the current working directory. It is
            // deleted before the call and handed back as PrintFile.
            string fileName = "print.txt";
            // Builds a 14-character yyyyMMddHHmmss stamp. It is used only as the prefix of
            // flow_no.
            string now = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') +
                                  DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string rnum = "";
            Random random = new Random();
            // Adds six random digits, each 0 to 8 because Next's upper bound is exclusive. A new
            // Random is seeded on each call.
            while (rnum.Length < 6)
            {
                rnum = rnum + random.Next(9).ToString();
            }
            string txn_data_in = "";
            // The 2048 spaces give the StringBuilder passed as ls_str_out at least that capacity,
            // which sets the size of the reply buffer the native side can fill.
            string returnStr = Util.Space(2048);
            StringBuilder txn_data_out = new StringBuilder();
            txn_data_out.Append(returnStr);
            string vouhtype = "00"; string paytype = "";
            // The Memo ends with the pay channel, so "…/01" maps to txn_type 01, 02 or 03 map to
            // 03, and 04 to 06 map to the QR type 10. Any other ending leaves txn_type null.
            if (ls_transType == "D" || ls_transType == "R")
            {
                vouhtype = GetLastStr(input.Memo, 2);
                if (vouhtype == "01")
                {
                    MIS_POS.txn_type = "01";
                }
                else if (vouhtype == "02" || vouhtype == "03")
                {
                    MIS_POS.txn_type = "03";
                }
                else if (vouhtype == "04" || vouhtype == "05" || vouhtype == "06")
                {
                    MIS_POS.txn_type = "10";
                }
            }
            else if (ls_transType == "C")
            {
                // The dialog's bankNo starts with a two-character channel. Closing it without a
                // choice shows a message and returns with Response 0 and an empty MessageText. A
                // value shorter than two characters makes Substring throw.
                FrmBankchoose206 frm = new FrmBankchoose206();
                frm.ShowDialog();
                string bankno = frm.bankNo;
                if (string.IsNullOrEmpty(bankno))
                {
                    MessageBox.Show("未选择交易方式！");
                    return Result;
                }
                if (bankno.Substring(0, 2) == "01")
                {
                    vouhtype = "01";
                    MIS_POS.txn_type = "01";
                    MIS_POS.txn_code = "01";
                }
                if (bankno.Substring(0, 2) == "02")
                {
                    vouhtype = "02";
                    MIS_POS.txn_type = "03";
                    MIS_POS.txn_code = "01";
                }
                // This if starts a new chain, so 01 and 02 are also tested against 03 and 04, and
                // neither of those can match them. A bankNo not starting 01 to 04 leaves vouhtype
                // "00" and txn_type null.
                if (bankno.Substring(0, 2) == "03")
                {
                    vouhtype = "03";
                    MIS_POS.txn_type = "03";
                    MIS_POS.txn_code = "07";
                }
                else if (bankno.Substring(0, 2) == "04")
                {
                    vouhtype = "04";
                    MIS_POS.txn_type = "10";
                    MIS_POS.txn_code = "01";
                    // A QR choice is expected as "04/<scanned code>". A bankNo without '/' makes
                    // str[1] throw outside any try.
                    string[] str = bankno.Split('/');
                    paytype = str[1].Trim();
                    MIS_POS.paycode = paytype;
                    MIS_POS.flow_no = now + rnum.ToString();
                    // Only the code's category is checked here. Alipay stores vouhtype 04, WeChat
                    // 05 and anything else 06, while txn_type stays 10, so void/return and the
                    // payway mapping can tell the wallets apart.
                    string paytype1 = Util.confirmPayType(paytype);
                    if (String.IsNullOrEmpty(paytype1) || paytype1 == "")
                    {
                        Result.MessageText = "只支持微信支付宝银联二维码！";
                        return Result;
                    }
                    if (paytype1 == "支付宝")
                    {
                        vouhtype = "04";
                    }
                    else if (paytype1 == "微信")
                    {
                        vouhtype = "05";
                    }
                    else
                    {
                        vouhtype = "06";
                    }
                }
            }
            else
            {
                // For query, sign-in, reprint and settle, a choice starting 01, 02 or 03 maps to
                // txn_type 01, 03 or 10. Any other choice leaves txn_type null.
                FrmBankSelect206 frm = new FrmBankSelect206();
                frm.ShowDialog();
                string bankno = frm.bankNo;
                if (string.IsNullOrEmpty(bankno))
                {
                    MessageBox.Show("未选择交易方式！");
                    return Result;
                }
                if (bankno.Substring(0, 2) == "01")
                {
                    MIS_POS.txn_type = "01";
                }
                else if (bankno.Substring(0, 2) == "02")
                {
                    MIS_POS.txn_type = "03";
                }
                else if (bankno.Substring(0, 2) == "03")
                {
                    MIS_POS.txn_type = "10";
                }
            }
            switch (ls_transType)
            {
                case "C":
                    Result.TransType = TransType.Pay;
                    // The amount is input.Amount in default decimal text, so 12.50 gives "12.50".
                    // The string has ten fields: amount in field 0, scanned code in field 4 and
                    // flow_no in field 6. On card channels those two are unset and come out empty.
                    MIS_POS.tr_amount = input.Amount.ToString();
                    txn_data_in = MIS_POS.tr_amount + "||||" + MIS_POS.paycode + "||" + MIS_POS.flow_no + "|||";
                    break;
                case "D":
                case "R":
                    Result.TransType = TransType.Cancel;
                    // Both values are dates with no time, so Days is 0 only for a trade from the
                    // same calendar day, which is sent as a void (02). Every other difference,
                    // including a future OperDate, is sent as a return (06).
                    DateTime dateNow = DateTime.Now.Date;
                    DateTime OldDate = input.OperDate.Date;
                    now = OldDate.Year.ToString() + OldDate.Month.ToString().PadLeft(2, '0') + OldDate.Day.ToString().PadLeft(2, '0');
                    string dd = now;
                    now = OldDate.Year.ToString() + OldDate.Month.ToString().PadLeft(2, '0') + OldDate.Day.ToString().PadLeft(2, '0') +
                                 OldDate.Hour.ToString().PadLeft(2, '0') + OldDate.Minute.ToString().PadLeft(2, '0') + OldDate.Second.ToString().PadLeft(2, '0');

                    int datediff = (dateNow - OldDate).Days;
                    int amount = Convert.ToInt32(input.Amount * 100);
                    amount.ToString().PadLeft(12, '0');
                    MIS_POS.tr_amount = input.Amount.ToString();
                    if (datediff >= 0 && datediff < 1)
                    {
                        Result.TransType = TransType.Cancel;
                        MIS_POS.txn_code = "02";
                        // Memo "ref/trade/channel", such as "123456789012/000123/01", gives ref_no
                        // "123456789012" and mis_trade_number "000123". A Memo without '/' throws
                        // here, outside any try.
                        string[] str = input.Memo.Split('/');
                        MIS_POS.mis_trade_number = str[1].ToString();
                        MIS_POS.ref_no = str[0].ToString();
                        // A void sends the amount and the original trade number in fields 0 and 1,
                        // for example "12.50|000123||||||||".
                        txn_data_in = MIS_POS.tr_amount + "|" + MIS_POS.mis_trade_number + "||||||||";
                    }
                    else
                    {
                        Result.TransType = TransType.Return;
                        MIS_POS.txn_code = "06";
                        string[] str = input.Memo.Split('/');
                        MIS_POS.mis_trade_number = str[1].ToString();
                        MIS_POS.ref_no = str[0].ToString();
                        // A return sends the reference in field 2 and the original date as
                        // yyyyMMdd in field 3, taken from dd before now gains the time.
                        txn_data_in = MIS_POS.tr_amount + "||" + MIS_POS.ref_no + "|" + dd + "||||||";
                    }
                    break;
                case "I":
                    Result.TransType = TransType.Query;
                    // Query, settle and sign-in differ only in txn_code (07, 05, 04) and send an
                    // all-empty field string.
                    MIS_POS.txn_code = "07";
                    txn_data_in = "||||||||||";
                    break;
                case "0":
                    Result.TransType = TransType.Settle;
                    MIS_POS.txn_code = "05";
                    txn_data_in = "||||||||||";
                    break;
                case "P":
                    Result.TransType = TransType.PrintLast;
                    MIS_POS.txn_code = "03";
                    // A non-empty ReferenceNo is sent as the trade number in field 1; otherwise
                    // every field is empty. A null ReferenceNo throws at Length, outside any try.
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS_POS.mis_trade_number = input.ReferenceNo;
                        txn_data_in = "|" + MIS_POS.mis_trade_number + "||||||||";
                        break;
                    }
                    else
                    {
                        txn_data_in = "|||||||||";
                        break;
                    }
                case "A":
                    Result.TransType = TransType.SignIn;
                    MIS_POS.txn_code = "04";
                    txn_data_in = "||||||||||";
                    break;
                default:
                    Result.MessageText = "没有此交易类型";
                    return Result;
            }
            #region 调用接口返回数据
            try
            {


                returnStr = "";
                // Removing the old print.txt first means any print.txt found after the call was
                // not left over from an earlier trade.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                GLog.WriteLog("请求:方式" + MIS_POS.txn_type + "类型" + MIS_POS.txn_code + "串" + txn_data_in.ToString());

                #region 银联新的调用方式

                umsTraditionalPay(MIS_POS.txn_type, MIS_POS.txn_code, new StringBuilder(txn_data_in), txn_data_out);

                returnStr = txn_data_out.ToString();
                // The raw reply is written to returnbank.txt on every call, replacing any earlier
                // one. The log is written in its own try, so a file error does not change the
                // trade result.
                try
                {
                    if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
                    {
                        File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                        File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", returnStr + "银联商务MISPOS测试日志");
                    }
                    else
                    {
                        File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", returnStr + "银联商务MISPOS测试日志");
                    }
                }
                catch (Exception)
                {
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Covers the file delete, the logging and the native call, including a missing
                // DLL. The caller gets Response 0 and this message.
                string meg = "连接银联pos失败:" + ex.Message;

                GLog.WriteLog(meg);
                Result.MessageText = meg;

                return Result;
            }
            #endregion
            if (returnStr.Length < 1)
            {
                Result.MessageText = "返回的长度为0";
                GLog.WriteLog(Result.MessageText);
                return Result;
            }
            // The reply is round-tripped through GB2312. Characters that GB2312 cannot encode turn
            // into '?'. Field 0 is the response code and field 1 the message; a reply with no '|'
            // leaves the message empty and is reported as a failure.
            Encoding myDEFAULT_ENCODING = System.Text.Encoding.GetEncoding("GB2312");
            byte[] test = myDEFAULT_ENCODING.GetBytes(returnStr);
            GLog.WriteLog("返回:" + myDEFAULT_ENCODING.GetString(test));
            string[] s = myDEFAULT_ENCODING.GetString(test).Split('|');
            string code = s[0];
            string msg = s.Length > 1 ? s[1] : "";
            // Only QR trades (txn_type 10) that report a link error enter this loop. The loop
            // exits only when the operator answers "否", when the query returns code 00, or when an
            // early return fires. Any other dialog value, such as closing the window, shows the
            // dialog again.
            if (msg.Contains("通讯链接错误") && MIS_POS.txn_type == "10")
            {
                bool query = true;
                while (query)
                {
                    FrmBankSelectquery0981 frm = new FrmBankSelectquery0981();
                    frm.ShowDialog();
                    string bankno = frm.bankNo;
                    if (bankno == "否")
                    {
                        Result.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                        GLog.WriteLog(Result.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return Result;
                    }
                    else if (bankno == "是")
                    {
                        try
                        {

                            // flow_no stays in field 6, as in the pay request, with the scanned
                            // code left out, and txn_code 99 marks the query. flow_no is set only
                            // on the QR pay path; on a QR void or return it concatenates as empty.
                            string query_txn_data_in = MIS_POS.tr_amount + "||||||" + MIS_POS.flow_no + "|||";
                            StringBuilder txn_query_data_in = new StringBuilder(query_txn_data_in);
                            string query_returnStr = Util.Space(2048);
                            StringBuilder query_data_out = new StringBuilder();
                            query_data_out.Append(query_returnStr);
                            MIS_POS.txn_code = "99";
                            GLog.WriteLog("查询请求:方式" + MIS_POS.txn_type + "类型" + MIS_POS.txn_code + "串" + query_txn_data_in.ToString());
                            umsTraditionalPay(MIS_POS.txn_type, MIS_POS.txn_code, txn_query_data_in, query_data_out);
                            returnStr = query_data_out.ToString();
                            if (returnStr.Length < 1)
                            {
                                Result.MessageText = "返回的长度为0";
                                GLog.WriteLog(Result.MessageText);
                                return Result;
                            }

                            myDEFAULT_ENCODING = System.Text.Encoding.GetEncoding("GB2312");
                            test = myDEFAULT_ENCODING.GetBytes(returnStr);
                            GLog.WriteLog("查询返回:" + myDEFAULT_ENCODING.GetString(test));
                            s = myDEFAULT_ENCODING.GetString(test).Split('|');
                            code = s[0];
                            // Unlike the first parse, s[1] has no guard here. A reply with no '|'
                            // throws, and the catch below reports it as a connection failure.
                            msg = s[1];
                        }
                        catch (Exception ex)
                        {
                            query = false;
                            string meg = "连接银联pos失败:" + ex.Message;

                            GLog.WriteLog(meg);
                            Result.MessageText = meg;

                            return Result;
                        }
                        if (returnStr.Length < 1)
                        {
                            query = true;
                        }
                        else if (code != "00")
                        {
                            query = true;
                            MessageBox.Show("交易失败，响应码：" + code + msg);
                        }
                        else
                        {
                            query = false;
                        }
                    }
                }
            }

            if (code == "00")
            {
                // Card number, reference and ticket number are read from reply fields 8, 5 and 9.
                // A shorter reply throws IndexOutOfRange, which becomes a failure with Response 0
                // even though the terminal reported 00.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardno = "";
                    string refno = "";
                    string ticketNo = "";
                    try
                    {
                        cardno = s[8].Trim();
                        if (cardno.Length == 0)
                        {
                            // A blank card number, as a QR trade may return, is replaced by twenty
                            // 9s.
                            cardno = "99999999999999999999";
                        }
                        refno = s[5].Trim();
                        ticketNo = s[9].Trim();
                    }
                    catch (Exception ex)
                    {
                        Result.MessageText = "转换截取失败：" + ex.Message;
                        return Result;
                    }
                    // This Memo is read back on void/return. The first part becomes the reference,
                    // the second the trade number, and the last two characters the channel.
                    string mamros = refno + "/" + ticketNo + "/" + vouhtype;

                    // OperDate is the time this result was made, which is the value a later void
                    // or return compares with today.
                    Result.Response = 1;
                    Result.CardNo = cardno;
                    Result.Amount = input.Amount;
                    Result.ReferenceNo = refno;
                    Result.OperID = input.OperID;
                    Result.OperName = input.OperName;
                    Result.Memo = mamros;
                    Result.MessageText = "";
                    Result.OperDate = DateTime.Now;
                    // PrintFile is set only for the card channels 01 to 03, not for QR 04 to 06.
                    // vouhtype "00" matches no branch and leaves payway and payname unset.
                    if (vouhtype == "01")
                    {
                        Result.payway = UnionPayType.YL1;
                        Result.payname = "银联|银联卡";
                        Result.PrintFile = fileName;
                    }
                    else if (vouhtype == "02")
                    {
                        Result.payway = UnionPayType.YL2;
                        Result.payname = "银联|全民惠";
                        Result.PrintFile = fileName;
                    }
                    else if (vouhtype == "03")
                    {
                        Result.payway = UnionPayType.YL3;
                        Result.payname = "银联|积分";
                        Result.PrintFile = fileName;
                    }
                    else if (vouhtype == "04")
                    {
                        Result.payway = UnionPayType.YL4;
                        Result.payname = "银联|支付宝";
                    }
                    else if (vouhtype == "05")
                    {
                        Result.payway = UnionPayType.YL5;
                        Result.payname = "银联|微信";
                    }
                    else if (vouhtype == "06")
                    {
                        Result.payway = UnionPayType.YL6;
                        Result.payname = "银联|银联二维码";
                    }


                }
                else
                {
                    // Non-money operations report success with blank card, reference and Memo and
                    // an amount of 0, and still point PrintFile at print.txt.
                    Result.Response = 1;
                    Result.CardNo = "";
                    Result.Amount = 0M;
                    Result.ReferenceNo = "";
                    Result.PrintFile = fileName;
                    Result.OperID = input.OperID;
                    Result.OperName = input.OperName;
                    Result.Memo = "";
                    Result.MessageText = "";
                }
            }
            else
            {
                // Response stays 0, and the message joins the response code and the terminal's
                // text.
                Result.MessageText = "交易失败，响应码：" + code + msg;
            }
            return Result;
        }

        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = String.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// Returns the last num characters, so "123/000123/05" with num 2 gives "05". A string of
        /// num characters or fewer comes back unchanged, and a null str throws at Length.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int n = 0;
            if (str.Length > num)
            {
                n = str.Length - num;
                str = str.Substring(n, num);
            }
            return str;
        }

    }

}
