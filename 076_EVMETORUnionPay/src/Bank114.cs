/*
 * Drives a card terminal through one native call. Request maps the generic transaction kind to a
 * one-letter code. CallMeth fills the fixed-width input struct, calls misposTrans and turns the
 * fixed-width output struct into a BankParm. Text crosses the boundary as space-padded char arrays
 * built by fun, and replies are read back by trimming trailing NULs and spaces. The receipt file
 * at a fixed path is deleted before each call and polled for afterwards, so its presence signals a
 * fresh receipt. On success the reference number, transaction date and terminal ID are joined with
 * '/' into Memo, the layout a later Cancel or Return parses from its input Memo.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Terminal adapter that exchanges whole request and reply records with the native library in
    /// one blocking call per transaction.
    /// </summary>
    public class Bank114 : BankBase
    {
        /// <summary>
        /// Reply record written by the native side. The order and SizeConst of every field define
        /// the layout it writes into, so reordering or resizing one field shifts every later field.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;

        }

        /// <summary>
        /// Request record passed to the native side. CallMeth assigns only the fields a given
        /// transaction needs and leaves the rest unassigned. Field order and widths must match the
        /// native layout exactly.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// Both records go by reference, so the native side reads str_input and fills str_output in
        /// place. The library loads from a fixed absolute path. CallMeth judges the outcome by
        /// RspCode in the reply, not by this return value.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "misposTrans")]
        static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// NeedRefNo is false, so callers are not asked for a reference number up front; Cancel and
        /// Return take theirs from Memo instead.
        /// </summary>
        public Bank114()
        {
            this.BankCode = "114";
            this.BankName = "北京捷文科技工行接口V3.10";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 公共入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns>string 成功 错误</returns>
        public override BankParm Request(BankParm input)
        {
            // Maps each supported kind to the letter CallMeth switches on; any kind not listed
            // falls through to the message below.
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
                // Both print kinds map to the same reprint code.
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
            }
            return new BankParm() { MessageText = "没有此接口" };
        }
        /// <summary>
        /// Right-pads str with spaces to len characters, e.g. fun(2, "5") gives ['5', ' ']. A
        /// longer str is not cut here, so the array can exceed len.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, (char)32).ToCharArray();
        }
        /// <summary>
        /// Returns a result with Response 0 and a MessageText for bad input, a failed call or a
        /// non-"00" reply; Response is 1 only when the terminal answers "00". Because CallMeth is
        /// public, it can be called with a letter Request never produces, which the default case
        /// rejects.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            MIS_POS_STR stInput = new MIS_POS_STR();
            MIS_POS_RESTR stOutput = new MIS_POS_RESTR();
            string ERROR = string.Empty;
            string strDate; //交易日期

            result.Response = 0;
            string sAmount = String.Empty;
            // Pads both IDs to 20 characters. An ID longer than 20 after trimming gives Space a
            // negative count, and PadLeft then throws ArgumentOutOfRangeException; this happens
            // outside the try, so the exception reaches the caller.
            string sPosID = input.PosID.Trim() + this.Space(20 - input.PosID.Trim().Length);
            string sOperID = input.OperID.Trim() + this.Space(20 - input.OperID.Trim().Length);

            //必须输入
            stInput.platId = new char[20];
            // platId and operId are sent with every transaction type.
            stInput.platId = fun(20, sPosID);

            stInput.operId = new char[20];
            stInput.operId = fun(20, sOperID);

            string ls_printFile = @"c:\gmc\ICBCPRTTKT.txt";
            string ldt_current = null;
            ldt_current = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
            ldt_current = ldt_current + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

            string transdate = "".PadRight(12, '0');
            int i_dec;
            switch (ls_transType)
            {
                //交易
                case "C":
                    result.TransType = TransType.Pay;
                    // Amount in cents as 12 zero-padded digits, e.g. 12.34 becomes 1234 and then
                    // "000000001234".
                    sAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    stInput.transType = fun(2, "05");
                    stInput.transAmount = fun(12, sAmount);
                    break;
                //退货
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime ldt_cur = System.DateTime.Now.Date;
                    DateTime ldt_local = input.OperDate.Date;
                    strDate = ldt_local.Year.ToString() + ldt_local.Month.ToString().PadLeft(2, '0') + ldt_local.Day.ToString().PadLeft(2, '0');
                    strDate = strDate + ldt_local.Hour.ToString().PadLeft(2, '0') + ldt_local.Minute.ToString().PadLeft(2, '0') + ldt_local.Second.ToString().PadLeft(2, '0');
                    // Whole days from OperDate's date to today. A value of 0 (same day) takes the
                    // cancel path; any other value, past or future, takes the return path.
                    i_dec = (ldt_cur - ldt_local).Days;
                    sAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (i_dec >= 0 && i_dec < 1)
                    {
                        result.TransType = TransType.Cancel;
                        stInput.transType = fun(2, "04");
                        stInput.transAmount = fun(12, sAmount);
                        // The same-day path needs Memo longer than 18 characters with at least two
                        // '/'-separated parts, reference number then transaction date; each is
                        // padded to 8 characters. Anything else stops before the terminal is
                        // called.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            string[] param = input.Memo.Split('/');
                            stInput.ReferNo = fun(8, param[0].ToString());
                            stInput.TransDate = fun(8, param[1].ToString());
                        }
                        else
                        {
                            result.MessageText = "请确认您是否输入有误!";
                            return result;
                        }
                    }
                    //退货
                    else
                    {
                        result.TransType = TransType.Return;
                        stInput.transType = fun(2, "04");
                        stInput.transAmount = fun(12, sAmount);
                        // The return path also needs a third part, the terminal ID, padded to 15
                        // characters, e.g. "ref/yyyyMMdd/terminal", the same shape this method
                        // writes into Memo on success.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            string[] param = input.Memo.Split('/');
                            stInput.ReferNo = fun(8, param[0].ToString());
                            stInput.TransDate = fun(8, param[1].ToString());
                            stInput.TerminalId = fun(15, param[2].ToString());
                        }
                        else
                        {
                            result.MessageText = "请确认您是否输入有误!";
                            return result;
                        }
                    }
                    break;
                //查询
                case "I":
                    result.TransType = TransType.Query;
                    // Query, settle, reprint and sign-in send only the type code plus the
                    // always-set platform and operator IDs.
                    stInput.transType = fun(2, "10");
                    break;
                //结算
                case "0":
                    result.TransType = TransType.Settle;
                    stInput.transType = fun(2, "15");
                    break;
                //打印上笔交易
                case "P":
                    result.TransType = TransType.PrintLast;
                    stInput.transType = fun(2, "13");
                    // Only the first 8 characters of the reference number are sent; a shorter
                    // ReferenceNo is sent padded with spaces.
                    if (input.ReferenceNo.Length > 0)
                        stInput.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    break;

                //签到
                case "A":
                    result.TransType = TransType.Query;
                    stInput.transType = fun(2, "09");
                    break;
                // Rejects any letter not handled above, returning Response 0.
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            #region
            try
            {
                // Removing the old receipt first makes the polling loop after a successful reply
                // detect only a file written by this call.
                if (File.Exists(ls_printFile))
                {
                    File.Delete(ls_printFile);
                }
                // Runs inside the try, so a missing library or entry point (DllNotFoundException,
                // EntryPointNotFoundException) is reported as a connection failure instead of
                // escaping.
                misposTrans(ref stInput, ref stOutput);

            }
            catch (Exception oException)
            {
                ERROR = "连接银联pos失败:" + oException.Message;
                result.MessageText = ERROR;
                return result;
            }
            //
            string respMessage = new string(stOutput.RspMessage);
            //消息
            string responseInfo = respMessage.TrimEnd(new char[] { (char)0 }).Trim();
            GLog.WriteLog(responseInfo.ToString());
            string respCode = new string(stOutput.RspCode);
            string responseCode = respCode.TrimEnd(new char[] { (char)0 }).Trim();

            // returnbank.txt in the start-up folder always ends up holding only the latest reply
            // message.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", responseInfo + "----北京捷文科技建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", responseInfo + "----北京捷文科技建行测试日志");
            }


            // Only "00" counts as success; any other code, including an empty one, yields the
            // failure message below.
            if (responseCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    string CardNo = new string(stOutput.CardNo);
                    string CardNumber = CardNo.TrimEnd(new char[] { (char)0 }).Trim();

                    // The amount is taken from the request buffer that was sent, not from the
                    // reply; an empty value falls back to twelve zeros.
                    string ls_TransAmout = new string(stInput.transAmount);
                    string newTransAmount = ls_TransAmout.TrimEnd(new char[] { (char)0 }).Trim();

                    if (newTransAmount.Trim() == "")
                    {
                        newTransAmount = "000000000000";
                    }

                    if (CardNumber.Length == 0)
                    {
                        // Placeholder card number used when the terminal returns none.
                        CardNumber = "9999999999999999999";
                    }

                    string ReferNo = new string(stOutput.ReferNo);
                    // Right-padded with '0' to 8 characters, e.g. "1234" becomes "12340000".
                    string referNumber = ReferNo.TrimEnd(new char[] { (char)0 }).Trim().PadRight(8, '0');

                    string TransTime = new string(stOutput.transdate);
                    string TransTime2 = TransTime.TrimEnd(new char[] { (char)0 }).Trim();


                    string TerminalId = new string(stOutput.TerminalId);
                    // string 终端号
                    string TerminalId2 = TerminalId.TrimEnd(new char[] { (char)0 }).Trim();
                    //交易金额
                    decimal decTransAmount = 0;
                    // Converts the cents string back to currency, e.g. "000000001234" becomes
                    // 12.34.
                    decTransAmount = Math.Round(Convert.ToDecimal(newTransAmount) / 100, 2);
                    // Joined as reference/date/terminal so a later Cancel or Return can pass it
                    // back in as Memo.
                    string ss = referNumber + "/" + TransTime2 + "/" + TerminalId2;
                    //判断打印文件是否已生成 异常处理需求
                    int ii= 0;
                    // Polls up to five times, one second apart. Finding the file breaks out with
                    // ii below 5. If it never appears, ii reaches 5, a message box is shown and
                    // the result is still reported as a success.
                    do
                    {
                        if (File.Exists(ls_printFile))
                        {
                            result.PrintFile = ls_printFile;
                            break;
                        }
                        Thread.Sleep(1000);
                        ii++;
                    }
                    while (ii < 5);
                    if (ii == 5)  MessageBox.Show("交易异常处理：银联小票5秒内未生成,已实际结果为准！");

                    result.Response = 1;
                    result.CardNo = CardNumber;
                    result.Amount = decTransAmount;
                    result.ReferenceNo = referNumber;
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = ss;
                    result.MessageText = "";

                }

                else
                {

                    // Success for query, settle, reprint and sign-in: Response is 1 but no card,
                    // amount or reference data is returned.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = ls_printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // Puts the raw response code and message in the text, with Response left at 0.
                result.MessageText = "交易失败，响应码：" + responseCode + responseInfo;
            }
            #endregion
            return result;
        }

        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string ls_code = string.Empty;
            ls_code = string.Empty.PadLeft(count, ' ');
            return ls_code;
        }
    }

}
