/*
 * Adapts BankParm requests to a native MIS card-payment library exported from KeeperClient.DLL,
 * passing fixed-width ANSI structures to MisPosInterface once per request. Request turns the
 * TransType into a letter code, and CallMeth converts that into the library's two-letter
 * transaction type, S1–S4 or Q1–Q3. CallMeth then fills the cashier, amount and
 * original-transaction fields, deletes the print file, logs the structures around the call through
 * GLog.GetTData and reads the reply. A response code of "00" gives Response 1. Sale, cancel and
 * return replies also give the card number, voucher number and a slash-joined Memo, which a
 * later-day return splits to locate the original transaction.
 */
using System;
using System.Web;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank028 : BankBase
    {

        //  销售
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            /// <summary>
            /// In this structure the MarshalAs attributes come before the comments but still bind
            /// to the next field declaration. Like every field here, transType is a fixed-width
            /// nul-terminated byte array whose order and size must match the native layout.
            /// CallMeth fills only the fields each transaction type needs.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            // 交易类型S1：消费，S2：撤销；S3：退货;S4：余额查询，Q1:签到，Q2结算，Q3打最后一笔
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            //交易金额，以 分 为单位，右对齐，左补0，刷卡时传输
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            //积分金额（传入）
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            //交易终端流水号
            public char[] MisTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            //分期付款期数
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            //原交易授权号
            public char[] oldAuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            //撤销或退货交易时，原消费交易凭证号 
            public char[] oldPostrace;
            //撤销或退货交易时，原消费交易银行流水号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] oldHostTrace;
            //撤销或退货交易时，原消费交易系统日期 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] oldTransDate;
            //收银机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cashPcNum;
            //收银员号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cashierNum;
        }

        // 返回
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_RESTR
        {
            //响应码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] RspCode;

            //返回的交易结果描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] RspMessage;
            //S1：消费，S2：撤销，S3：退货。S4：余额查询 成功时返回
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;
            //商户全称 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] MerchantNameCH;
            //商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] MerchantNum;
            //POS 机具上对应的终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;
            //交易的卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardNum;
            //交易的卡有效期（YYMM）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] ExpDate;
            //批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] BatchNum;
            //撤销、退货，原交易批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldbatchNum;
            //交易终端流水（无卡交易时填写posTraceNum=0）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] PosTraceNum;
            //撤销，原交易凭证号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldposTraceNum;
            //后台的交易参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] HostTrace;
            //清算日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] settleDate;
            //交易日期（YYYYMMDD）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] transdate;
            //交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] transTime;
            //交易授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] AuthorNum;
            //交易金额（以分为单位，右对齐，左补0）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;
            //交易积分（如惠积分）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] loyalty;
            //卡类型： 0001 借记卡， 0002 贷记卡， 1001 内部完税卡， 9999 未知
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] cardType;
            //卡种代码：0960：中银卡，0470：现金卡，0490：长城卡，2030：重点单位，2160：往来账户
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] cardNameCode;
            //卡种名称，如：牡丹信用卡无此项则留空 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cardName;
            //短凭条内容
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1025)]
            public char[] ticketContent;
        }
        /// <summary>
        /// Loaded by file name only, so the Windows DLL search order decides which KeeperClient.DLL
        /// is used. Both the request and reply structures are passed by reference. Success is
        /// judged from RspCode, and the returned uint is not examined.
        /// </summary>
        [DllImport("KeeperClient.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "MisPosInterface")]
        private unsafe static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Identifies this adapter to BankBase by bank code and display name.
        /// </summary>
        public Bank028()
        {
            this.BankCode = "028";
            this.BankName = "北京捷文科技建行接口201305";
        }

        /// <summary>
        /// Maps each supported TransType to the letter code CallMeth expects; PrintLast and
        /// PrintTheTrans share "P". Unmatched values get a BankParm with only MessageText set.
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
        /// Pads with '\0' to len, so a two-letter code like "S1" fills a 3-char field with a
        /// terminator, and an empty string gives an all-nul field.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }

        /// <summary>
        /// Builds one request from the letter code, calls the library once and maps the reply into
        /// a new BankParm. Response becomes 1 only when RspCode is "00". A malformed cancel or
        /// return input, or an unknown code, returns only a MessageText before any library call.
        /// Exceptions from the call or from parsing are rethrown.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();

            string ls_input1text = string.Empty;

            output.Response = 0;
            string ls_msgText = string.Empty;

            // PosID and OperID are trimmed, space-padded to 20 and then nul-terminated to 21. For
            // example, " 7 " becomes "7" plus 19 spaces and '\0'. A trimmed value longer than 20
            // gives Space a negative count, which throws.
            string ls_POSNo = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string ls_OPType = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);

            str_input.cashPcNum = new char[21];
            str_input.cashPcNum = fun(21, ls_POSNo);

            str_input.cashierNum = new char[21];
            str_input.cashierNum = fun(21, ls_OPType);

            // Relative path, so File.Exists and File.Delete resolve it against the process's
            // current directory; the same name is returned as PrintFile.
            string ls_PrientFile = "xyprint.txt";

            string curTime = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            curTime = curTime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            "".PadRight(12, '0');

            string ls_retMsg;
            string ret_code; //返回码
            string ls_cardno; //返回的卡号
            string tranAMT = "";
            string travoProof;//参考号
            string ls_batchno;//凭证号
            string ls_transDate;//系统日期
            decimal tranAmount;
            string ls_remark;
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Sent in fen as 12 zero-padded digits plus a nul; for example, 23.4 becomes
                    // "000000002340". Convert.ToInt32 rounds to the nearest integer and throws
                    // past int.MaxValue.
                    ls_input1text = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    str_input.transType = fun(3, "S1");
                    str_input.transAmount = fun(13, ls_input1text);
                    break;
                case "D":
                case "R":
                    output.TransType = TransType.Return;
                    DateTime curDate = System.DateTime.Now.Date;
                    DateTime intime = input.OperDate.Date;

                    curTime = Convert.ToString(intime.Year) + intime.Month.ToString().PadLeft(2, '0') + intime.Day.ToString().PadLeft(2, '0');
                    curTime = curTime + intime.Hour.ToString().PadLeft(2, '0') + intime.Minute.ToString().PadLeft(2, '0') + intime.Second.ToString().PadLeft(2, '0');
                    int days = (curDate - intime).Days;
                    tranAMT = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Cancel and return share this branch, and the choice comes from the
                    // calendar-day gap between input.OperDate and today, not from the requested
                    // letter. A gap of exactly 0 days cancels (S2); any other gap, including a
                    // negative one, returns (S3).
                    if (days >= 0 && days < 1)
                    {
                        output.TransType = TransType.Cancel;
                        //撤销
                        if (input.ReferenceNo == null || input.ReferenceNo.Length < 6)
                        {
                            output.MessageText = "请确认您是否输入有误!";
                            return output;
                        }
                        str_input.oldPostrace = fun(7, input.ReferenceNo.Substring(0, 6));
                        str_input.transType = fun(3, "S2");
                        str_input.transAmount = fun(13, tranAMT);
                    }
                    else
                    {
                        str_input.transType = fun(3, "S3");
                        str_input.transAmount = fun(13, tranAMT);
                        // A return expects Memo in the form a successful sale writes below:
                        // voucher/hostTrace/transDate. Segment 1 goes to oldHostTrace and the
                        // first 8 characters of segment 2 go to oldTransDate. The guard requires
                        // more than 18 characters, at least three segments and a third segment of
                        // 8 or more characters before indexing; a null Memo throws at the Length
                        // test.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length > 2 && input.Memo.Split('/')[2].Length >= 8)
                        {
                            string[] strs = input.Memo.Split('/');
                            //退货
                            str_input.oldHostTrace = fun(13, strs[1].ToString());
                            str_input.oldTransDate = fun(9, strs[2].ToString().Substring(0, 8));

                        }
                        else
                        {
                            output.MessageText = "请确认您是否输入有误!";
                            return output;

                        }
                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    // Query and settle send only the type code and the cashier fields; transAmount
                    // is left unassigned.
                    str_input.transType = fun(3, "S4");
                    break;

                case "0":
                    output.TransType = TransType.Settle;
                    str_input.transType = fun(3, "Q2");
                    break;

                case "P":
                    output.TransType = TransType.PrintLast;
                    str_input.transType = fun(3, "Q3");
                    // Q3 with a ReferenceNo sends up to its first six characters as oldPostrace;
                    // an empty one sends seven nul characters.
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.oldPostrace = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                    {
                        //重打前一笔
                        str_input.oldPostrace = fun(7, "");
                    }
                    break;
                case "A"://签到交易
                    // Sign-in is sent to the library as Q1, and the result is labelled
                    // TransType.Query.
                    output.TransType = TransType.Query;
                    str_input.transType = fun(3, "Q1");
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            #region//---通知银行卡 交易---

            try
            {
                if (File.Exists(ls_PrientFile))
                {
                    File.Delete(ls_PrientFile);
                }
                // The request is logged just before the native call and the reply just after it,
                // each under its own label.
                GLog.GetTData(str_input, "传入数据:");
                MisPosInterface(ref str_input, ref str_output);
                GLog.GetTData(str_output, "传出数据:");

            }
            catch (Exception e)
            {
                throw e;
            }

            #endregion

            try
            {
                #region//-------获取银行卡通知 返回结果--------

                // RspMessage carries the description and RspCode the two-character code; trailing
                // nuls are removed from both.
                ret_code = new string(str_output.RspMessage);
                ls_retMsg = ret_code.TrimEnd('\0');

                string ls_output1text = new string(str_output.RspCode);
                ls_output1text = ls_output1text.TrimEnd('\0');

                #endregion


                #region//---------判断银行返回的结果-----------------
                if (ls_output1text == "00")
                {
                    #region ---返回的银行卡信息--

                    // Only sale, cancel and return fill card details. Other successful types
                    // return an empty card number, zero amount and empty reference.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        //返回的参数
                        ls_cardno = new string(str_output.CardNum);
                        ls_cardno = ls_cardno.TrimEnd('\0');

                        // Re-read from the request's transAmount and converted from fen, for
                        // example "000000002340" gives 23.40. An empty field falls back to twelve
                        // zeros so that the conversion gets digits.
                        tranAMT = new string(str_input.transAmount);
                        tranAMT = tranAMT.TrimEnd('\0');

                        if (tranAMT.Trim() == "")
                        {
                            tranAMT = "000000000000";
                        }

                        if (ls_cardno.Trim().Length == 0)
                        {
                            // A blank card number is replaced by twenty nines, so a successful
                            // card transaction always returns a non-empty CardNo.
                            ls_cardno = "99999999999999999999";
                        }

                        // PosTraceNum is treated as the voucher number. It becomes ReferenceNo,
                        // whose first six characters a later same-day cancel sends as oldPostrace,
                        // and it is the first Memo segment.
                        ls_batchno = new string(str_output.PosTraceNum);
                        ls_batchno = ls_batchno.TrimEnd('\0');

                        travoProof = new string(str_output.HostTrace);
                        travoProof = travoProof.TrimEnd('\0');

                        ls_transDate = new string(str_output.transdate);
                        ls_transDate = ls_transDate.TrimEnd('\0');

                        tranAmount = 0;

                        tranAmount = Math.Round(Convert.ToDecimal(tranAMT) / 100, 2);

                        // The return branch splits this voucher/hostTrace/transDate order.
                        // transDate is the reply's YYYYMMDD date, which supplies the 8-character
                        // original date.
                        ls_remark = ls_batchno + "/" + travoProof + "/" + ls_transDate;

                        output.Response = 1;
                        output.CardNo = ls_cardno;                          //卡号
                        // The amount reported back is the caller's input.Amount as given.
                        output.Amount = input.Amount;                  //金额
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
                    // On any code other than "00", Response stays 0 and MessageText joins the code
                    // and the description with no separator.
                    output.MessageText = "交易失败，响应码：" + ls_output1text + ls_retMsg;
                }
                #endregion

                return output;

            }
            catch (Exception t)
            {
                throw t;
            }

        }
        /// <summary>
        /// Returns count spaces and throws ArgumentOutOfRangeException for a negative count, which
        /// is how an over-long PosID or OperID fails in CallMeth.
        /// </summary>
        protected string Space(int count)
        {
            string Space = string.Empty.PadLeft(count, ' ');
            return Space;
        }


    }
}
