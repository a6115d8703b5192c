/*
 * Bridges the cashier's BankParm requests to a native MIS card-payment library through one call to
 * Yada_Mpos, exchanging fixed-width ANSI character structures. Request turns the requested
 * TransType into a one-letter code. CallMeth fills MIS_POS_STR with nul-padded fields, picks a
 * pack type and amount for that code, deletes the print file, calls the library, then reads
 * MIS_POS_RESTR back. A result field of "00" gives Response 1. Sale, cancel and return replies
 * also give a card number, an amount, a voucher number and a slash-joined Memo, which a later-day
 * return reads back in. Sign-in and unknown codes return a message without calling the library.
 */
using System;
using System.Web;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank027 : BankBase
    {
        //  销售
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szPackType;
            //交易金额，不够的左补0 如：金额为1.00元时，应填：000000000100
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szAmount;
            //银行卡号，以字符串传入
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardNo;
            //卡有效期，目前可以忽略本项
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szExpr;
            //原交易凭证号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;
            //原交易授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szAuthId;
            //原交易参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo;
            //原交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDateDate;
            //原交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szDateTime;
            //收银机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDesktopNo;
            //收银员号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] szOperator;
            //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szTermId;
        }

        // 返回
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_RESTR
        {
            //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szPackType;
            //交易结果
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szResult;
            //交易结果描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] szCHNResult;
            //卡号，无卡交易时为空
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardNo;
            //卡有效期，无卡交易时为空
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szExpr;
            //商户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] szMerchantName;
            //商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] szMerchant;
            //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szTermId;
            //机构名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szBankName;
            //银行卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szCardType;
            //收单机构交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] szChargeDateTime;
            //参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo;
            //授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szAuthId;
            /// <summary>
            /// Read back as the voucher number. It becomes output.ReferenceNo, whose first six
            /// characters a later same-day cancel sends as szTraceNo, and it also becomes the
            /// second Memo segment, which a later return sends as szTraceNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;
            //自定义序列号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szSeqNo;
            //批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szBatchNo;
            //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szAmount;
            //收银机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDesktopNo;
            //收银员号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] szOperator;
            //交易标志
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTranFlag;
            //备用1
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
            public char[] szAppend1;
            //备用2
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
            public char[] szAppend2;
            //备用3
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
            public char[] szAppend3;
        }
        /// <summary>
        /// Native entry point at a fixed absolute path, called with StdCall. Both structures are
        /// passed by reference, so the library reads the request and writes the reply in the same
        /// call. CallMeth judges the outcome from szResult and does not examine the returned uint.
        /// </summary>
        [DllImport(@"C:\bmp\libmpos.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "Yada_Mpos")]
        private unsafe static extern uint Yada_Mpos(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Identifies this adapter to BankBase by bank code and display name.
        /// </summary>
        public Bank027()
        {
            this.BankCode = "027";
            this.BankName = "北京亚大MIS接口1.63(结构体)";
        }

        /// <summary>
        /// Maps each supported TransType to the letter code that CallMeth switches on; PrintLast
        /// and PrintTheTrans both become "P". Any other TransType returns a BankParm with only
        /// MessageText set and never reaches the library.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
            }
            return new BankParm { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Right-pads str with nul characters up to len and returns the characters. A shorter
        /// value, such as "00" for a 3-char field, therefore ends in '\0' terminators. A str longer
        /// than len is returned without being shortened.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }

        /// <summary>
        /// Builds the request for one letter code, calls the library once and maps the reply into a
        /// new BankParm. Response stays 0 unless the reply's result is "00". Early returns
        /// (sign-in, unknown code, short return Memo) leave Response 0 and set only MessageText.
        /// Exceptions from the library call or from reply parsing are rethrown to the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();

            string ls_input1text = string.Empty;

            output.Response = 0;
            string ls_msgText = string.Empty;

            // PosID is padded on the right with '0' to 8 characters and OperID to 9, one less than
            // their fields, so fun appends a nul terminator. For example, PosID "12" becomes
            // "12000000" followed by '\0'. Values that are already longer are not cut.
            string ls_POSNo = input.PosID.PadRight(8, '0');
            string ls_OPType = input.OperID.PadRight(9, '0');

            str_input.szDesktopNo = new char[9];
            str_input.szDesktopNo = fun(9, ls_POSNo);

            str_input.szOperator = new char[10];
            str_input.szOperator = fun(10, ls_OPType);

            // Print file path reported back in output.PrintFile; it is deleted just before the
            // library call.
            string ls_PrientFile = "C:\\bmp\\PRINT.txt";

            string curTime = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            curTime = curTime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            "".PadRight(12, '0');

            str_input.szPackType = new char[3];
            str_input.szAmount = new char[13];
            str_input.szCardNo = new char[20];
            str_input.szExpr = new char[5];
            str_input.szTraceNo = new char[7];
            str_input.szAuthId = new char[7];
            str_input.szRefNo = new char[13];
            str_input.szDateDate = new char[9];
            str_input.szDateTime = new char[7];
            str_input.szTermId = new char[9];
            // Optional fields default to spaces in every position but the last, which fun fills
            // with '\0'. For example, the 20-char card number gets 19 spaces plus a nul. The cases
            // below overwrite the fields they use.
            str_input.szCardNo = fun(20, "                   ");
            str_input.szExpr = fun(5, "    ");
            str_input.szTraceNo = fun(7, "      ");
            str_input.szAuthId = fun(7, "      ");
            str_input.szRefNo = fun(13, "            ");
            str_input.szDateDate = fun(9, "        ");
            str_input.szDateTime = fun(7, "      ");
            str_input.szTermId = fun(9, "        ");

            string ls_retMsg;
            string ret_code; //返回码
            string ls_cardno; //返回的卡号
            string tranAMT = "";
            string travoProof;//序列号
            string ls_batchno;//凭证号
            string ls_authno;//授权号
            string ls_refno;//交易时间
            decimal tranAmount;
            string ls_remark;
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount is sent in fen: input.Amount times 100, converted to int, left-padded
                    // with zeros to 12 digits, then nul-terminated to 13. For example, 1.5 becomes
                    // "000000000150". Convert.ToInt32 rounds any fraction of a fen to the nearest
                    // integer (ties to even) and throws OverflowException past int.MaxValue.
                    ls_input1text = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    str_input.szPackType = fun(3, "00");
                    str_input.szAmount = fun(13, ls_input1text);
                    break;
                // Cancel and return share this branch, and the request letter does not decide
                // which one is sent; the calendar-day distance from input.OperDate to today does.
                case "D":
                case "R":
                    output.TransType = TransType.Return;
                    DateTime curDate = System.DateTime.Now.Date;
                    DateTime intime = input.OperDate.Date;

                    curTime = Convert.ToString(intime.Year) + intime.Month.ToString().PadLeft(2, '0') + intime.Day.ToString().PadLeft(2, '0');
                    curTime = curTime + intime.Hour.ToString().PadLeft(2, '0') + intime.Minute.ToString().PadLeft(2, '0') + intime.Second.ToString().PadLeft(2, '0');
                    // Both operands are midnight dates, so days counts whole calendar days. It is
                    // 0 when the original is from today, positive for earlier days and negative
                    // for a future OperDate.
                    int days = (curDate - intime).Days;
                    tranAMT = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Only a same-day original (days == 0) is cancelled, with pack type "01" and
                    // the first six characters of ReferenceNo as the original trace number, so
                    // ReferenceNo must have at least six characters here. Every other day count
                    // goes to the return branch.
                    if (days >= 0 && days < 1)
                    {
                        output.TransType = TransType.Cancel;
                        //撤销
                        str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, 6));
                        str_input.szPackType = fun(3, "01");
                        str_input.szAmount = fun(13, tranAMT);
                    }
                    else
                    {
                        //退货
                        str_input.szPackType = fun(3, "05");
                        str_input.szAmount = fun(13, tranAMT);
                        // The return branch expects Memo in the form a successful sale writes
                        // below: seq/trace/auth/chargeDateTime. Segment 1 is sent as the original
                        // trace number and segment 2 as the authorisation id. The first 14
                        // characters of segment 3 are split into an 8-char date and a 6-char time.
                        // For the indexing to succeed, Memo needs more than 22 characters, at
                        // least four segments and a fourth segment of 14 or more characters.
                        if (input.Memo.Length > 22)
                        {
                            string[] strs = input.Memo.Split('/');
                            str_input.szTraceNo = fun(7, strs[1].ToString());
                            str_input.szAuthId = fun(7, strs[2].ToString());
                            str_input.szDateDate = fun(9, strs[3].ToString().Substring(0, 8));
                            str_input.szDateTime = fun(7, strs[3].ToString().Substring(8, 6));

                        }
                        else
                        {
                            // A Memo of 22 characters or fewer stops here with Response 0 and no
                            // library call.
                            output.MessageText = "请确认您是否输入有误!";
                            return output;

                        }
                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    // Query, settle and print each send a zero amount, with pack types "02", "18"
                    // and "15" respectively.
                    str_input.szPackType = fun(3, "02");
                    str_input.szAmount = fun(13, "000000000000");
                    break;

                case "0":
                    output.TransType = TransType.Settle;
                    str_input.szPackType = fun(3, "18");
                    str_input.szAmount = fun(13, "000000000000");
                    break;

                case "P":
                    output.TransType = TransType.PrintLast;
                    str_input.szPackType = fun(3, "15");
                    str_input.szAmount = fun(13, "000000000000");
                    // A non-empty ReferenceNo selects a voucher to reprint; its first 6
                    // characters are sent. All zeros asks for the previous transaction.
                    if (input.ReferenceNo.Length > 0)
                    {
                        // Math.Min keeps Substring in range when the reference is shorter than six
                        // characters.
                        str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                    {
                        //重打前一笔
                        str_input.szTraceNo = fun(7, "000000");
                    }
                    break;
                case "A"://签到交易

                    // Sign-in is not sent to the library; the caller only gets this message, with
                    // Response 0.
                    output.MessageText = "每日首次交易，客户端会产生自动签到!";
                    return output;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            //----------通知银行卡 交易-----
            try
            {
                // Removing the old print file first means a file found at this path after the call
                // was not left over from an earlier transaction.
                if (File.Exists(ls_PrientFile))
                {
                    File.Delete(ls_PrientFile);
                }
                Yada_Mpos(ref str_input, ref str_output);

            }
            catch (Exception e)
            {
                throw e;
            }

            try
            {
                //-------获取 银行卡通知 返回结果--------
                ret_code = new string(str_output.szCHNResult);
                // szCHNResult carries the result description and szResult the two-character code;
                // both are trimmed of trailing nuls before use.
                ls_retMsg = ret_code.TrimEnd('\0');

                string ls_output1text = new string(str_output.szResult);
                ls_output1text = ls_output1text.TrimEnd('\0');

                // The description is written to returnbank.txt only when that file already exists,
                // replacing it. Otherwise it goes to returnbankgh.txt, which WriteAllText
                // overwrites. Both paths are under Application.StartupPath.
                if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + @"\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_retMsg + "----北京亚大测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + @"\returnbankgh.txt", ls_retMsg + "----北京亚大测试日志");
                }


                //---------判断 银行返回的结果-----------------
                if (ls_output1text == "00")
                {
                    #region ---返回的银行卡信息--

                    // Only sale, cancel and return carry card details. Query, settle and print
                    // succeed with an empty card number, zero amount and empty reference.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        //返回的参数
                        ls_cardno = new string(str_output.szCardNo);
                        ls_cardno = ls_cardno.TrimEnd('\0');

                        // The reported amount is re-read from the request's szAmount, not from the
                        // reply, and converted back from fen. For example, "000000000150" gives
                        // 150 / 100 = 1.50. An empty field falls back to twelve zeros so that
                        // Convert.ToDecimal gets digits.
                        tranAMT = new string(str_input.szAmount);
                        tranAMT = tranAMT.TrimEnd('\0');

                        if (tranAMT.Trim() == "")
                        {
                            tranAMT = "000000000000";
                        }

                        // A blank card number, as in a transaction without a card, is replaced by
                        // twenty nines, so a successful card transaction always returns a
                        // non-empty CardNo.
                        if (ls_cardno.Trim().Length == 0)
                        {
                            ls_cardno = "99999999999999999999";
                        }

                        travoProof = new string(str_output.szSeqNo);
                        travoProof = travoProof.TrimEnd('\0');

                        ls_batchno = new string(str_output.szTraceNo);
                        ls_batchno = ls_batchno.TrimEnd('\0');

                        ls_authno = new string(str_output.szAuthId);
                        ls_authno = ls_authno.TrimEnd('\0');

                        ls_refno = new string(str_output.szChargeDateTime);
                        ls_refno = ls_refno.TrimEnd('\0');

                        tranAmount = 0;

                        tranAmount = Math.Round(Convert.ToDecimal(tranAMT) / 100, 2);

                        // The return branch above splits this seq/trace/auth/chargeDateTime order,
                        // so changing the segment order here breaks later returns.
                        ls_remark = travoProof + "/" + ls_batchno + "/" + ls_authno + "/" + ls_refno;

                        output.Response = 1;
                        output.CardNo = ls_cardno;                          //卡号
                        output.Amount = tranAmount;                  //金额
                        output.ReferenceNo = ls_batchno;            //凭证号
                        output.PrintFile = ls_PrientFile;          //打印记录文件
                        output.OperID = input.OperID;               //操作员 
                        output.OperName = input.OperName;
                        output.Memo = ls_remark;            //备注
                        output.MessageText = "";
                    }
                    else
                    {

                        output.Response = 1;
                        output.CardNo = "";                          //卡号
                        output.Amount = 0;                  //金额
                        output.ReferenceNo = "";            //凭证号
                        output.PrintFile = ls_PrientFile;          //打印记录文件
                        output.OperID = input.OperID;               //操作员 
                        output.OperName = input.OperName;
                        output.Memo = "";                //备注
                        output.MessageText = "";
                    }
                    #endregion
                }
                else
                {
                    // On any result other than "00", Response stays 0 and MessageText carries the
                    // code immediately followed by the description, with no separator.
                    output.MessageText = "交易失败，响应码：" + ls_output1text + ls_retMsg;
                }
                return output;

            }
            catch (Exception t)
            {
                throw t;
            }

        }
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string Space = string.Empty.PadLeft(count, ' ');
            return Space;
        }


    }
}
