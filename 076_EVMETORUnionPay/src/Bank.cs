using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    #region SOFTPOS 银石商务

    /// <summary>
    /// Adapter for the softpos.dll terminal. CallMeth builds one fixed-width request string from
    /// the MIS_POS_STR field widths and passes it to CreditTransABC. It then reads the reply at
    /// fixed GB2312 byte offsets into a BankParm.
    /// </summary>
    public class Bank200: BankBase
    {
        /// <summary>
        /// The widths add up to 10+10+1+12+3+12+64+6 = 118 characters. CallMeth only fills these
        /// fields as holders and joins them into a string; the struct itself is never passed to
        /// native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {
            /// <summary>
            /// CallMeth pads the trimmed PosID with spaces to exactly these 10 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;

            /// <summary>
            /// Holds the amount in cents as 12 zero-padded digits, for example 12.34 becomes
            /// "000000001234".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string mis_zffs;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string zk_amount;

            /// <summary>
            /// In D and R requests, this 64-character slot carries field 2 of the original memo
            /// (the batch plus serial number), right-padded with spaces.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string ret_message;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_yl;
        };

        /// <summary>
        /// The native call takes the request string and writes its reply into the StringBuilder.
        /// CallMeth does not read the uint result; success is judged from the reply's first two
        /// characters.
        /// </summary>
        [DllImport(@"c:\gmc\softpos.dll")]
        extern static uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);

        public Bank200()
        {
            this.BankCode = "200";
            this.BankName = "SOFTPOS银石(ver:1.07)";
            // NeedRefNo is false because the original reference for voids and returns comes from
            // input.Memo, not from input.ReferenceNo.
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Query, sign-in and reprint have no terminal code; only settlement goes to the terminal
        /// as type "0".
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            // Cancel and Return both reach the same branch in CallMeth, which then picks D or R
            // itself from the original date. The unsupported types return at once without touching
            // the terminal.
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");//消费
                case TransType.Cancel: return CallMeth(input, "D");//撤销
                case TransType.Return: return CallMeth(input, "R");//退货
                case TransType.Query: return new BankParm { MessageText = "没有此接口" };//查询
                case TransType.SignIn: return new BankParm { MessageText = "没有此接口" };//签到
                case TransType.PrintLast: return new BankParm { MessageText = "没有此接口" };//打印上一笔
                case TransType.PrintTheTrans: return new BankParm { MessageText = "没有此接口" };//打印指定交易
                case TransType.Settle: return CallMeth(input, "0");//结算打印
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request, deletes the old print file, calls the terminal and copies the raw
        /// reply to returnbank.txt. It then parses the reply; output.Response is set to 1 only on
        /// reply code "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR m_str = new MIS_POS_STR();
            string RefNo = string.Empty;
            output.Response = 0;
            // If the trimmed ID is longer than 10 characters, the padding count goes negative and
            // PadLeft throws ArgumentOutOfRangeException. This happens before the try block, so
            // the exception reaches the caller.
            string PosID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string OperID = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            m_str.pos_client_no = PosID;
            m_str.oper_no = OperID;
            // Deleted before each call, so any file found here afterwards was written for this
            // transaction. It is returned as PrintFile on success.
            string ls_str_sj = @"c:\gmc\toprint.txt";                         //打印文件

            string ls_str_in = "";
            string month = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                      DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_str_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                      DateTime.Now.Minute.ToString().PadLeft(2, '0') +
                      DateTime.Now.Second.ToString().PadLeft(2, '0');
            ls_str_in = month + ls_str_time;
            // Every branch that goes on to call the terminal overwrites this default.
            string ls_str_condition = string.Empty.PadRight(12, '0');
            // Appending this text sets the builder's capacity, and the marshaller passes a buffer
            // of that capacity to the native call for the reply.
            string ls_str_out = Util.Space(1024);
            StringBuilder outStr = new StringBuilder();
            outStr.Append(ls_str_out);
            string zffl = "00/";
            if (ls_transType == "D" || ls_transType == "R")
            {
                zffl = GetLastStr(input.Memo, 3);             //撤销和退货时使用，根据末尾标识判断支付类型（支付宝，微信，银联）
            }

            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;//消费
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to even. For
                    // example, 12.34 gives 1234, which becomes "000000001234".
                    int amt = Convert.ToInt32(input.Amount * 100);
                    RefNo = amt.ToString().PadLeft(12, '0');
                    m_str.txn_type = "C";
                    m_str.tr_amount = RefNo;
                    m_str.mis_zffs = "000";                                //支付方式
                    // Layout is pos(10) + oper(10) + type(1) + amount(12) + zffs(3), then blanks
                    // for zk_amount(12), ret_message(64) and mis_yl(6), for 118 characters in all.
                    ls_str_condition = m_str.pos_client_no + m_str.oper_no + m_str.txn_type + m_str.tr_amount + m_str.mis_zffs + Space(12) + Space(64) + Space(6);
                    break;
                case "D":   //撤销
                case "R":   //退货
                    // The type starts as Cancel and changes to Return only in the cross-day branch
                    // below.
                    output.TransType = TransType.Cancel;//撤销
                    DateTime Cdate = DateTime.Now.Date;                              //当前日期
                    DateTime inputdate = input.OperDate.Date;                      //原交易日期

                    month = input.OperDate.Date.Year.ToString() + input.OperDate.Date.Month.ToString().PadLeft(2, '0') +
                                   input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                    ls_str_time = input.OperDate.Date.Hour.ToString().PadLeft(2, '0') +
                                  input.OperDate.Date.Minute.ToString().PadLeft(2, '0') +
                                  input.OperDate.Date.Second.ToString().PadLeft(2, '0');
                    ls_str_in = month + ls_str_time;

                    // Only the date parts are compared. An original from yesterday gives 1, so R
                    // (return) is sent; the same day gives 0, so D (void) is sent. A later
                    // original date gives a negative value and also sends R.
                    TimeSpan span = Cdate - inputdate;
                    int dayDiff = span.Days;                                           //天数之差
                    int Amt = Convert.ToInt32(input.Amount * 100);                     //原交易金额
                    RefNo = Amt.ToString().PadLeft(12, '0');                         //原交易金额
                    string[] CMstring = input.Memo.Split('/');                        //备注信息
                    m_str.mis_zffs = "000";
                    if ((dayDiff < 0) || (dayDiff >= 1))                                 //隔日退货
                    {
                        output.TransType = TransType.Return;//退货
                        m_str.txn_type = "R";
                        m_str.tr_amount = RefNo;
                        ls_str_condition = m_str.pos_client_no + m_str.oper_no + m_str.txn_type + m_str.tr_amount + m_str.mis_zffs + Space(12) + CMstring[2].ToString().Trim() + Space(64 - CMstring[2].Trim().Length) + Space(6);
                    }
                    else    //当日撤销
                    {
                        // Only bank-card voids ("01/") must match the original amount; Alipay and
                        // WeChat voids may be partial. Example: an original "000000005000" voided
                        // for 30.00 gives "000000003000". That differs, so the method returns here
                        // with Response 0 and never calls the terminal.
                        if ((CMstring[3] != RefNo) && (zffl == "01/"))                        //银联卡当日不允许部分撤销
                        {
                            output.MessageText = "当天退货只支持按单全退";
                            return output;
                        }
                        else
                        {
                            m_str.txn_type = "D";
                            m_str.tr_amount = RefNo;
                            ls_str_condition = m_str.pos_client_no + m_str.oper_no + m_str.txn_type + m_str.tr_amount + m_str.mis_zffs + Space(12) + CMstring[2].ToString().Trim() + Space(64 - CMstring[2].Trim().Length) + Space(6);
                        }
                    }
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    m_str.txn_type = "0";                                  //交易类型0结算
                    m_str.tr_amount = "000000000000";                      //金额
                    // The settlement request carries no reference or discount fields. The amount
                    // is fixed at zero.
                    m_str.mis_zffs = "000";
                    // mis_zffs is set as for a sale, so the request keeps the 118-character
                    // length; Space(82) pads the remainder.
                    ls_str_condition = m_str.pos_client_no + m_str.oper_no + m_str.txn_type + m_str.tr_amount + m_str.mis_zffs + Space(82);
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                // Cleared here and read back from outStr after the call.
                ls_str_out = "";
                if (File.Exists(ls_str_sj))                                                    //打印文件是否存在
                {
                    File.Delete(ls_str_sj);
                }
                GLog.WriteLog(ls_str_condition.ToString());
                // Exceptions raised by the call, such as a missing DLL or entry point, are caught
                // below. The user sees a message box and the result keeps Response 0.
                CreditTransABC(ls_str_condition, outStr);                              //刷卡代理函数
            }
            catch (Exception ex)
            {
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                output.MessageText = msg;
                return output;
            }
            ls_str_out = outStr.ToString();
            // WriteAllText replaces the file either way, so both branches leave only the latest
            // raw reply plus the trailing tag. An IO error here is not caught and reaches the
            // caller.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))           //如果存在返回日志文件时，则删除重新写
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "SOFTPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "SOFTPOS测试日志");
            }
            GLog.WriteLog(ls_str_out.ToString());
            if (ls_str_out.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            // Reply offsets below are byte offsets in GB2312, where Chinese characters take two
            // bytes. So the text is turned into bytes first instead of being cut with Substring.
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] bs = gb.GetBytes(ls_str_out);
            // A code of "00" means success; any other code is reported in MessageText.
            string respCode = ls_str_out.Substring(0, 2);   //返回码
            if (respCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 2 to 20 hold the card number, with spaces removed. When the field is
                    // empty, 20 nines are stored in its place.
                    string cardNo = gb.GetString(bs, 2, 19).Trim().Replace(" ", "");               //卡号
                    if (cardNo.Length == 0)
                        cardNo = "99999999999999999999";
                    string referenceNo = gb.GetString(bs, 34, 6);                                      //类型是银联是以TR开头的6位数字，是支付宝或者微信是client_id，流水号是批次号+流水号，退款单号是refund_id
                    string amt = gb.GetString(bs, 44, 12);                                             //原始交易金额
                    // Bytes 222 to 285 hold the batch plus serial number. This is stored as memo
                    // field 2 and sent back in the 64-character slot by a later D or R.
                    string refNo = gb.GetString(bs, 222, 64).Trim();                               //批次号+流水号
                    string Memo = "";
                    // Bytes 40 to 43 hold the transaction name code. The payment tag zffl is
                    // rebuilt here from the reply, not from the request.
                    string Transname = gb.GetString(bs, 40, 4);      //交易名称
                    if (Transname == "0906")                         //0906为支付宝（缩写ABAP） 0907微信  其他为银联
                    {
                        zffl = "02/";
                        Memo = "支付宝";
                    }
                    else if (Transname == "0907")
                    {
                        zffl = "03/";
                        Memo = "微信";
                    }
                    else
                    {
                        zffl = "01/";
                        Memo = "银联卡";
                    }
                    // The memo looks like "ref/amt/batchserial/000000005000/银联卡/01/". Fields 2 and
                    // 3 and the last three characters are what a later void or return reads back.
                    // The fourth field is the request's padded amount, while amt comes from the
                    // reply.
                    string result = referenceNo + "/" + amt + "/" + refNo + "/" + RefNo + "/" + Memo + "/" + zffl;

                    output.Response = 1;
                    output.CardNo = cardNo;
                    // The amount is echoed from the input, not parsed from the reply.
                    output.Amount = input.Amount;
                    output.ReferenceNo = referenceNo;
                    output.PrintFile = ls_str_sj;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = result;
                    output.MessageText = "";
                }
                else
                {
                    // A successful settlement carries no card or reference data, but it still
                    // points at the print file.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_str_sj;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // Response stays 0, as set at the start of the method.
                output.MessageText = "交易失败，响应码：" + respCode;
            }
            return output;
        }
        /// <summary>
        /// Returns count spaces; 0 gives an empty string and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

        /// <summary>
        /// Returns the whole string when it is no longer than num, for example "a/01/" with 3 gives
        /// "01/". A null str throws NullReferenceException.
        /// </summary>
        protected string GetLastStr(string str, int num)    //获取字符串最后num个字符
        {
            int j = 0;
            if (str.Length > num)
            {
                j = str.Length - num;
                str = str.Substring(j, num);
            }
            return str;
        }
    }
    #endregion

    #region 农行

    /// <summary>
    /// Adapter for ChaseInterface.dll. CallMeth builds a '|' separated request and calls Abmcs,
    /// then splits the reply on '|' to fill a BankParm.
    /// </summary>
    public class Bank201 : BankBase
    {
        /// <summary>
        /// There is no path, so the DLL is found through the normal DLL search order. Strings are
        /// marshalled as ANSI.
        /// </summary>
        [DllImport(@"ChaseInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        extern static uint Abmcs(string str_input, StringBuilder str_output);

        public Bank201()
        {
            this.BankCode = "201";
            this.BankName = "BMP农行接口(Ver2.11)";
        }

        public override BankParm Request(BankParm input)
        {
            // Every listed type reaches the terminal. PrintLast and PrintTheTrans both map to "P",
            // and CallMeth tells them apart by whether ReferenceNo is set.
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");//消费
                case TransType.Cancel: return CallMeth(input, "D");//撤销
                case TransType.Return: return CallMeth(input, "R");//退货
                case TransType.Query: return CallMeth(input, "I");//查询
                case TransType.SignIn: return CallMeth(input, "A");//签到
                case TransType.PrintLast: return CallMeth(input, "P");//打印上一笔
                case TransType.PrintTheTrans: return CallMeth(input, "P");//打印指定交易
                case TransType.Settle: return CallMeth(input, "0");//结算
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// The request fields are the type code, the amount in cents, the operator, two reserved
        /// fields (the second is the reference for voids and reprints) and the POS ID. Each field
        /// ends with '|'.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;
            string Amt = string.Empty;                                         //金额
            // IDs are padded to 16 characters here; a trimmed ID longer than 16 throws, as in
            // Space.
            string PosID = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            string OperID = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);
            // This is a relative path, so it resolves against the current working directory.
            // Settlement switches to an absolute file.
            string PrintFile = "print.txt";                                    //打印文件
            string ls_str_in = "";

            string ls_str_out = Util.Space(1024);
            StringBuilder outStr = new StringBuilder();
            outStr.Append(ls_str_out);
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    int amt = Convert.ToInt32(input.Amount * 100);
                    Amt = amt.ToString().PadLeft(12, '0');
                    // For 12.34 this gives "0|000000001234|<oper 16>|||<pos 16>|".
                    ls_str_in = "0|" + Amt + "|" + OperID + "|||" + PosID + "|";//入参，消费
                    break;
                case "D":   //撤销
                case "R":   //退货
                    output.TransType = TransType.Cancel;
                    DateTime Cdate = DateTime.Now.Date;                              //当前日期
                    DateTime inputdate = input.OperDate.Date;                //原交易日期
                    string month = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                                  DateTime.Now.Day.ToString().PadLeft(2, '0');
                    string ls_str_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                                  DateTime.Now.Minute.ToString().PadLeft(2, '0') +
                                  DateTime.Now.Second.ToString().PadLeft(2, '0');
                    ls_str_in = month + ls_str_time;

                    // dayDiff is worked out here, but the choice between void (5) and return (4)
                    // is made by the operator in the FrmDR dialog below.
                    TimeSpan span = Cdate - inputdate;
                    int dayDiff = span.Days;                                           //天数之差
                    int Am = Convert.ToInt32(input.Amount * 100);                   //原交易金额
                    Amt = Am.ToString().PadLeft(12, '0');                           //原交易金额

                    string[] CMstring = input.Memo.Split('/');                        //交易凭证号
                    if (CMstring.Length >= 1)
                    {
                        string refNo = CMstring[0];
                        // The dialog is modal. A Result of Cancel sends code 5; any other Result
                        // sends return code 4 and sets TransType to Return.
                        FrmDR step2 = new FrmDR(this.BankName);
                        step2.ShowDialog();
                        if (step2.Result == TransType.Cancel)
                        {
                            ls_str_in = "5|" + Amt + "|" + OperID + "||" + refNo + "|" + PosID + "|";
                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            ls_str_in = "4|" + Amt + "|" + OperID + "||" + refNo + "|" + PosID + "|";
                        }
                    }
                    else
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    Amt = "000000000000";
                    ls_str_in = "7|000000000000|" + OperID + "|||" + PosID + "|";//入参，查询
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;//补打最近一笔
                    Amt = "000000000000";

                    // With a reference, code 8 reprints that voucher and leaves the amount empty.
                    // Without one, code D reprints the last transaction.
                    if (input.ReferenceNo.Length > 0)
                        ls_str_in = "8||" + OperID + "||" + input.ReferenceNo + "|" + PosID + "|";
                    else
                        ls_str_in = "D|000000000000|" + OperID + "|||" + PosID + "|";
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    Amt = "000000000000";
                    ls_str_in = "Y|000000000000|" + OperID + "|||" + PosID + "|";//入参，签到
                    break;
                case "0":
                    output.TransType = TransType.Settle;//结算
                    PrintFile = @"c:\abc\settle.txt";
                    Amt = "000000000000";
                    // Settlement sends an empty amount field, unlike query and sign-in, which send
                    // twelve zeros.
                    ls_str_in = "9||" + OperID + "|||" + PosID + "|";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                // The old print file is cleared, so the terminal's output for this call is the
                // only one left.
                if (File.Exists(PrintFile))
                {
                    File.Delete(PrintFile);
                }
                GLog.WriteLog("入参：" + ls_str_in);
                Abmcs(ls_str_in, outStr);
                ls_str_out = outStr.ToString();
                GLog.WriteLog(ls_str_out.ToString());
                // Errors while writing returnbank.txt are only logged, so they never fail a
                // transaction that the terminal has already done.
                try
                {
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    //如果存在返回日志文件时，则删除重新写
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "MISPOS测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "MISPOS测试日志");
                }
                }
                catch (Exception logEx)
                {
                    GLog.WriteLog(logEx.Message);
                }
            }
            catch (Exception ex)
            {
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                output.MessageText = msg;
                return output;
            }
            if (ls_str_out.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] bs = gb.GetBytes(ls_str_out);
            // This success check takes the first two bytes, and field 8 holds the bank's own code.
            // Field 8 is read before the check and is left empty when the reply has fewer than
            // nine '|' fields.
            string respCode = gb.GetString(bs, 0, 2);   //返回码   
            string[] arr = ls_str_out.Split('|');
            string ls_abcrespCode = arr.Length > 8 ? arr[8] : "";
            if (respCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply fields: 0 is the result code, 2 the card number, 3 the amount in cents
                    // and 4 the voucher number.
                    respCode = arr[0];
                    string cardNo = arr[2];              //卡号
                    string amt = arr[3];                 //交易金额
                    string refNo = arr[4];               //交易凭证号
                    string Memo = refNo + "/";
                    // Turns cents into yuan, so "000000001234" becomes 12.34. A non-numeric field
                    // makes Convert.ToDecimal throw FormatException, outside any try block.
                    decimal ldec_amt = Math.Round(Convert.ToDecimal(amt) / 100, 2);     //原交易金额

                    // The placeholder here is 19 nines, one fewer than the 20 that Bank200 uses.
                    if (cardNo.Trim().Length == 0)
                        cardNo = "9999999999999999999";
                    output.Response = 1;
                    output.CardNo = cardNo;
                    output.Amount = input.Amount;
                    output.ReferenceNo = refNo;
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = Memo;
                    output.MessageText = "";
                    // Only this success path stamps OperDate, and it uses the local time of the
                    // reply.
                    output.OperDate = DateTime.Now;
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // Shows the two-character code followed by the bank's own code from field 8, which
                // is empty when the reply is short.
                output.MessageText = "交易失败，响应码：" + respCode + ls_abcrespCode;
            }
            return output;

        }

        /// <summary>
        /// Same as Bank200.Space: a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

    }
    #endregion
}
