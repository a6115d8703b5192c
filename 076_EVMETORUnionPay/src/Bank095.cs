/*
 * Drives a bank card terminal through the native misposTrans call and turns each request into a
 * result the caller can use. Request turns the caller's TransType into a one-letter code. CallMeth
 * then fills the fixed-layout input struct, makes one native call, and reads the output struct
 * back into a BankParm. Before the call it deletes the receipt file, and after it overwrites
 * returnbank.txt with the response message. On a successful payment, cancel or refund, Memo is set
 * to reference/date/terminal, which is the same slash-separated shape that a later cancel or
 * refund parses back out of input.Memo.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 中国工商银行（捷文）POSP支付渠道
    /// </summary>
    public class Bank095 : BankBase
    {
        public Bank095()
        {
            this.BankCode = "095";
            this.BankName = "北京捷文科技工行接口V2.00";
        }

        #region struct
        //定义发送上行报文的数据结构
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// Output buffer that the native call fills in. The field order and each SizeConst fix
            /// the byte offsets, and the struct's CharSet defaults to Ansi, so each char is one
            /// byte. Reordering or resizing any field shifts every field after it. CallMeth reads
            /// back only RspMessage, RspCode, CardNo, ReferNo, transdate and TerminalId.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;               //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;                  //账号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;             //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;               //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;               //交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;               //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;                 //卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;                  //2磁道信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;                  //3磁道信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;                 //检索参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;                  //授权返回码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;                 //应答返回码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;              //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;              //商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;            //银联商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;        //分期付款期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;                  //测试数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;         //商户名（英文）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;         //商户名（中文）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;         //终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;         //终端批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;                //完整卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;                //银行名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;               //交易名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;                //卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;               //所有信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;              //任何消息信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;                  //附件信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;                  //微信交易凭证号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;               //电子票据信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;                  //平台参数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;                  //操作员
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Input buffer passed by ref to the native call, with the same layout rule: order and
            /// SizeConst define the native offsets. CallMeth sets only transType, platId and
            /// operId, plus transAmount, ReferNo, TransDate or TerminalId depending on the case.
            /// Every other array is left null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;               //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;                  //函数序列ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;             //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;               //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;               //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;              //交易流水
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;                  //账号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;                 //卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;                  //2磁道信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;                  //3磁道信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;                 //检索参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;                  //授权返回码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;              //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;        //分期付款期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;                //预输入字段
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;                //附加数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;                  //平台参数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;                 //操作员
        }
        #endregion

        //设备链接接口
        [DllImport(@"d:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern UInt32 misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        #region 公共接口
        /// <summary>
        /// Turns the caller's transaction kind into the letter code CallMeth switches on. Both
        /// print kinds share "P", so CallMeth cannot tell them apart and reports PrintLast for
        /// either.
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
                case TransType.PrintTheTrans:
                case TransType.PrintLast:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    // Unsupported kinds return at once without touching the device, and the new
                    // BankParm keeps its default Response.
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        #endregion

        /// <summary>
        /// Right-pads str with spaces to len characters, e.g. fun(2, "05") gives a two-char array.
        /// PadRight never shortens, so a string longer than len yields an array longer than len.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        #region 公共方法
        /// <summary>
        /// Builds the native request for one letter code, calls the device once, and maps the
        /// result. Response is 1 only when the returned RspCode trims to "00". Otherwise it stays
        /// 0, with a failure text, or with an input-error text when Memo is rejected before any
        /// call.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            //输出
            BankParm output = new BankParm();

            MIS_POS_STR inStr = new MIS_POS_STR();
            MIS_POS_RESTR restr = new MIS_POS_RESTR();
            string ls_amt = string.Empty;
            output.Response = 0;
           

            ls_amt = string.Empty;

            // Pads the trimmed PosID to exactly 20 characters to match platId's SizeConst. A
            // trimmed PosID longer than 20 makes the count negative, and PadLeft inside Space
            // throws ArgumentOutOfRangeException.
            string ls_platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string ls_operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            inStr.platId = new char[20];
            inStr.platId = fun(20, ls_platId);
            inStr.operId = new char[20];
            inStr.operId = fun(20, ls_operId);
            // Receipt file path: it is deleted before the call and returned as PrintFile whenever
            // the response code is "00".
            string ls_fn = "d:\\gmc\\ICBCPRTTKT.txt";

            string ls_Memo;
            int ls_Day;
            DateTime nowDt, transDt;
            switch (ls_transType)
            {
                case "C":               //消费
                    {
                        output.TransType = TransType.Pay;
                        // Converts the amount to whole cents; Convert.ToInt32 rounds to the
                        // nearest integer, ties to even. For example, 12.34 becomes 1234, then
                        // "000000001234" after the 12-digit zero pad.
                        ls_amt = (Convert.ToInt32((input.Amount * 100))).ToString();
                        ls_amt = ls_amt.PadLeft(12, '0');
                        inStr.transType = fun(2, "05");
                        inStr.transAmount = fun(12, ls_amt);
                        break;
                    }
                case "D":               //撤销
                case "R":               //退货
                    {
                        // "D" and "R" are handled alike, and which path runs is chosen by the
                        // transaction's date, not by the letter passed in.
                        output.TransType = TransType.Cancel;
                        nowDt = DateTime.Now.Date;
                        transDt = input.OperDate.Date;
                        ls_Day = (nowDt - transDt).Days;
                        ls_amt = (Convert.ToInt32(input.Amount * 100)).ToString();
                        ls_amt = ls_amt.PadLeft(12, '0');
                        // Days is the whole-day gap between calendar dates. An OperDate of today
                        // gives 0 and takes the cancel path; yesterday gives 1 and takes the
                        // refund path. A future OperDate gives a negative value and also falls to
                        // the refund path.
                        if (ls_Day >= 0 && ls_Day < 1)
                        {
                            output.TransType = TransType.Cancel;
                            inStr.transType = fun(2, "04");
                            inStr.transAmount = fun(12, ls_amt);
                            // The Memo must be longer than 18 characters. An 8-character
                            // reference, an 8-character date and their separator make 17, so at
                            // least one more character past the date is needed. A refund also
                            // needs the third part, and a Memo with too few parts returns the
                            // error message.
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                            {
                                // Memo is expected as reference/date[/terminal], the same form
                                // this method writes into output.Memo on success. Each part is
                                // space-padded to its field width.
                                string[] ls_memo = input.Memo.Split('/');
                                inStr.ReferNo = fun(8, ls_memo[0].ToString());//检索参考号
                                inStr.TransDate = fun(8, ls_memo[1].ToString());//交易日期
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                        }
                        else
                        {
                            // The refund path sends the same transType code as a cancel, but also
                            // needs the third Memo part, which is copied into TerminalId.
                            output.TransType = TransType.Return;
                            inStr.transType = fun(2, "04");
                            inStr.transAmount = fun(12, ls_amt);
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                            {
                                string[] ls_memo = input.Memo.Split('/');
                                inStr.ReferNo = fun(8, ls_memo[0].ToString());//检索参考号
                                inStr.TransDate = fun(8, ls_memo[1].ToString());//交易日期
                                inStr.TerminalId = fun(15, ls_memo[2].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                        }
                        break;
                    }
                case "I":               //查询
                    {
                        output.TransType = TransType.Query;
                        inStr.transType = fun(2, "10");
                        break;
                    }
                case "0":               //结算
                    {
                        output.TransType = TransType.Settle;
                        inStr.transType = fun(2, "15");
                        break;
                    }
                case "P":               //打印
                    {
                        output.TransType = TransType.PrintLast;
                        inStr.transType = fun(2, "13");
                        // Sends at most the first 8 characters of ReferenceNo, e.g. "123456789" is
                        // sent as "12345678". An empty ReferenceNo leaves ReferNo null.
                        if (input.ReferenceNo.Length > 0)
                        {
                            inStr.ReferNo = fun(8, input.ReferenceNo.Substring(0, Math.Min(8, input.ReferenceNo.Length)));//检索参考号
                        }
                        break;
                    }
                case "A":               //签到
                    {
                        output.TransType = TransType.Query;
                        inStr.transType = fun(2, "09");
                        break;
                    }
                default:
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }
            }
            try
            {
                //先删除之前生成的签购单打印文件
                if (System.IO.File.Exists(ls_fn))
                {
                    System.IO.File.Delete(ls_fn);
                }
                // The outcome is judged only from restr.RspCode below; the UInt32 return value is
                // not inspected.
                misposTrans(ref inStr, ref restr);
            }
            catch (Exception e)
            {
                throw e;
            }
            string rawRspMessage = new string(restr.RspMessage);
            // The fixed-width array comes back with unused positions holding '\0'. Those are
            // stripped first, then surrounding spaces, before logging and comparing.
            string rspMessage = rawRspMessage.TrimEnd(new char[] { '\0' }).Trim();
            GLog.WriteLog(rspMessage.ToString());
            string ls_resCode = new string(restr.RspCode);
            string ls_resqq = ls_resCode.TrimEnd(new char[] { '\0' }).Trim();
            //添加交易回馈信息试验成功日志
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", rspMessage + "----北京捷文科技建行测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", rspMessage + "----北京捷文科技建行测试日志");
            }
            // Only the exact code "00" counts as success. Any other value, including an empty one,
            // goes to the failure text.
            if (ls_resqq == "00")        //成功
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardNo = new string(restr.CardNo);
                    string ls_cardNo1 = ls_cardNo.TrimEnd(new char[] { '\0' }).Trim();
                    // The reported amount is the 12-digit cents string that was sent, not a value
                    // from the response. For example, "000000001234" gives 1234 / 100 = 12.34; a
                    // null or blank transAmount is treated as zero.
                    string ls_Amount1 = new string(inStr.transAmount);
                    string ls_Amount11 = ls_Amount1.TrimEnd(new char[] { '\0' }).Trim();

                    if (ls_Amount11.Trim() == "") ls_Amount11 = "000000000000";
                    // A blank card number from the device is replaced with twenty '9' characters,
                    // so CardNo is never empty on success.
                    if (ls_cardNo1.Trim().Length == 0)
                        ls_cardNo1 = "99999999999999999999";
                    string ls_refarcnum = new string(restr.ReferNo);
                    // The reference is right-padded with '0' to at least 8 characters, e.g. "1234"
                    // becomes "12340000", to match the 8-character ReferNo a later cancel sends.
                    string ls_refarcnum1 = ls_refarcnum.TrimEnd(new char[] { '\0' }).Trim().PadRight(8, '0');
                    string ls_transdate = new string(restr.transdate);
                    string ls_transdate1 = ls_transdate.TrimEnd(new char[] { '\0' }).Trim();
                    string ls_termail = new string(restr.TerminalId);
                    string ls_termail1 = ls_termail.TrimEnd(new char[] { '\0' }).Trim();
                    decimal Amount = new decimal(0);
                    Amount = Math.Round(Convert.ToDecimal(ls_Amount11) / 100, 2);
                    // Joined as reference/date/terminal so that passing this Memo back in for a
                    // cancel or refund splits into the parts that path reads.
                    ls_Memo = ls_refarcnum1 + "/" + ls_transdate1 + "/" + ls_termail1;
                    //设置输出
                    output.Response = 1;
                    output.CardNo = ls_cardNo1;
                    output.Amount = Amount;
                    output.ReferenceNo = ls_refarcnum1;
                    output.PrintFile = ls_fn;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ls_Memo;
                    output.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in report success with empty card, reference
                    // and memo and a zero amount, but still point PrintFile at the receipt path.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = new decimal(0);
                    output.ReferenceNo = "";
                    output.PrintFile = ls_fn;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // On failure Response stays 0, and the message joins the trimmed response code
                // with the device's message text.
                output.MessageText = "交易失败，响应码：" + ls_resqq + rspMessage;
            }
            return output;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException,
        /// and zero returns an empty string.
        /// </summary>
        protected string Space(int count)
        {
            string ls = string.Empty.PadLeft(count, ' ');
            return ls;
        }

        #endregion


    }
}
