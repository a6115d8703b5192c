/*
 * Runs card and QR-code payments on a terminal through one native call, misposTrans. Request turns
 * the caller's transaction kind into a one-letter code. CallMeth then fills a fixed-width
 * INPUT_STRUCT, sometimes asking the operator through dialogs, makes the call and turns the
 * OUTPUT_STRUCT into a BankParm. MemsetStruct must run before any field is filled, so every array
 * has its declared width. A successful pay, cancel or return writes a slash-separated memo, and a
 * later cancel or return reads that memo back to find the original transaction.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Each call builds its own request and reply records, so nothing carries over between calls
    /// except what the constructor sets.
    /// </summary>
    public class Bank250:BankBase
    {
        /// <summary>
        /// Request record for the native call. Pack = 1 removes padding, so the native side sees
        /// the fields back to back in declaration order, each as wide as its SizeConst. Reordering,
        /// adding or resizing a field moves every field after it. Each field is a fixed-width text
        /// slot: fun fills it with text and trailing spaces, and a field that no path fills stays
        /// zero-filled from MemsetStruct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public  struct INPUT_STRUCT
        {
            /// <summary>
            /// Two-character code chosen in CallMeth, for example 05 on the plain payment path and
            /// 46 on the QR payment path.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;
            /// <summary>
            /// Amount in cents as twelve zero-padded digits, so 12.34 is sent as 000000001234.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            /// <summary>
            /// On cancel and return, filled from the second slot of the stored memo, which is the
            /// transdate the terminal reported for the original sale.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            /// <summary>
            /// On cancel and return, filled from the first slot of the stored memo; on reprint,
            /// from up to eight characters of ReferenceNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;
            /// <summary>
            /// Filled only on the card return branch, from the third slot of the stored memo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            /// <summary>
            /// On a QR payment, the part after the slash of the operator's choice; on a QR refund,
            /// the first part of the refund text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;
            /// <summary>
            /// Set only on a QR refund, from the second part of the refund text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData;
            //账单号码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo;
            //平台ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            //操作员ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        };
        /// <summary>
        /// Reply record the native call writes into the buffers MemsetStruct allocated, packed the
        /// same way as INPUT_STRUCT. CallMeth reads only RspCode, RspMessage, CardNo, ReferNo,
        /// transdate, TerminalId and Channel, each trimmed of trailing NUL characters and spaces.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public  struct OUTPUT_STRUCT
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            /// <summary>
            /// Padded with '0' to eight characters before it becomes ReferenceNo and the first slot
            /// of the memo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            /// <summary>
            /// CallMeth treats 00 as success and reports any other value together with RspMessage.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            /// <summary>
            /// Becomes the third slot of the memo, which a later return sends back as TerminalId.
            /// </summary>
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] BankName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;
            //响应码中文描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            //商户自定义项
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
            //扫码返回值
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;
            
            /// <summary>
            /// One-character code that picks the channel label in the fifth slot of the memo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] Channel;
            //平台ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            //操作员ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;

        };
        /// <summary>
        /// Both records go by reference, so the native side reads the request and writes the reply
        /// in place. The uint result is not checked; CallMeth judges the outcome from RspCode
        /// alone.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "misposTrans")]
        static extern uint misposTrans(ref INPUT_STRUCT str_input, ref OUTPUT_STRUCT str_output);
        /// <summary>
        /// Sets the code and display name this back end is known by through BankBase, and clears
        /// NeedRefNo.
        /// </summary>
        public Bank250()
        {
            BankCode = "250";
            BankName = "北京捷文科技MIS接口（Ver 3.25）";
            NeedRefNo = false;
        }
        /// <summary>
        /// Maps the caller's TransType to the letter CallMeth switches on, and both print kinds
        /// share P. Any kind not listed returns a new BankParm that carries only a message, without
        /// calling the terminal.
        /// </summary>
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Pads str on the right with spaces to len characters and returns it as a char array. For
        /// example, fun(8, "123") gives 1, 2, 3 and five spaces. A string longer than len comes
        /// back whole, not cut.
        /// </summary>
        private char[] fun(int len,string str)
        {
            return str.PadRight(len,' ').ToCharArray();
        }
        //发送指令到银联POS
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response is set to 0 here and stays 0 on every early return and on failure; only a
            // 00 reply sets it to 1. The method works in three stages: fill tmpMisIn for
            // ls_transType, call the terminal inside the try, then decode tmpMisOut.
            BankParm output = new BankParm();
            INPUT_STRUCT tmpMisIn = new INPUT_STRUCT();
            OUTPUT_STRUCT tmpMisOut = new OUTPUT_STRUCT();
            // Gives every array its declared width before any field is set; fun later swaps in new
            // arrays, and fields no path sets go out zero-filled.
            MemsetStruct(ref tmpMisIn,ref tmpMisOut);
            string tradeDate = string.Empty;
            output.Response = 0;
            string s = string.Empty;
            // Trims, then pads with spaces to 20. A trimmed PosID longer than 20 characters gives
            // Space a negative count, and PadLeft throws before the try block, so the exception
            // reaches the caller. OperID on the next line behaves the same way.
            string plat = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string oper = input.OperID.Trim()+Space(20-input.OperID.Trim().Length);
            tmpMisIn.platId = fun(20,plat);
            tmpMisIn.operId = fun(20,oper);
            // The ticket file path: it is deleted before the call and returned as PrintFile on
            // success.
            string s_fPath = "c:\\gmc\\ICBCPRTTKT.txt";
            string ls_source = string.Empty;
            // Builds a fourteen-character stamp: a four-digit year, then month, day, hour, minute
            // and second, each padded to two digits.
            tradeDate  = DateTime.Now.Year.ToString();
            tradeDate += DateTime.Now.Month.ToString().PadLeft(2, '0');
            tradeDate += DateTime.Now.Day.ToString().PadLeft(2, '0');
            tradeDate += DateTime.Now.Hour.ToString().PadLeft(2, '0');
            tradeDate += DateTime.Now.Minute.ToString().PadLeft(2, '0');
            tradeDate += DateTime.Now.Second.ToString().PadLeft(2, '0');
            string t = string.Empty;
            string amountText = "".PadRight(12, '0');
            // Source code that goes into the fourth slot of the memo. The pay path sets 01 to 05,
            // and cancel or return copies it from the old memo.
            ls_source = "00";
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Converts to cents: 12.34 becomes 1234, then 000000001234.
                    amountText = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    tmpMisIn.transType = fun(2, "05");
                    tmpMisIn.transAmount = fun(12, amountText);
                    // ShowDialog blocks until the operator closes the form, and bankNo is read
                    // before Dispose. An empty choice stops here with Response 0.
                    FrmBankchoose029 bankChooseForm = new FrmBankchoose029();
                    bankChooseForm.ShowDialog();
                    String chosenBankNo = bankChooseForm.bankNo;
                    bankChooseForm.Dispose();
                    if (string.IsNullOrEmpty(chosenBankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                    // The plain choice keeps code 05 and the amount set above, and marks the
                    // source as 01.
                    if (chosenBankNo == "普通支付01")
                    {
                        ls_source = "01";
                        tmpMisIn.transType = fun(2, "05");
                        break;
                    }
                    // Any other choice is taken as QR text of the form label/code, and only the
                    // part after the first slash is used. A choice without a slash has no second
                    // part, so chosenParts[1] throws outside the try block.
                    ls_source = "02";//扫码支付
                    string[] stringSeparators2 = new string[] { "/" };
                    string[] chosenParts = chosenBankNo.Split(stringSeparators2,StringSplitOptions.None);
                    t = chosenParts[1];
                    tmpMisIn.QRCardNo = fun(50, t.Trim() + Space(50 - t.Trim().Length));
                    tmpMisIn.transType =fun(2, "46");
                    // Util.confirmPayType classifies the scanned code. Its three known labels give
                    // sources 02, 03 and 04, and any other result gives 05. The amount set above
                    // is still sent with code 46.
                    string payType = Util.confirmPayType(t);
                    if (payType == "支付宝")
                    {
                        ls_source = "02";
                        break;
                    }
                    else if (payType == "微信")
                    {
                        ls_source = "03";
                        break;
                    }
                    else if (payType == "银联码")
                    {
                        ls_source = "04";
                        break;
                    }
                    else
                    {
                        ls_source = "05";
                        break;

                    }
                case "D":
                case "R":
                    // Cancel and return share this setup. tradeDate is rebuilt from OperDate.Date,
                    // so its time part is 000000. li_days counts whole days from the original date
                    // to today: the same day gives 0, yesterday gives 1 and a future date gives a
                    // negative number.
                    output.TransType = TransType.Cancel;
                    DateTime today = DateTime.Now.Date;
                    DateTime fdt_opdate = input.OperDate.Date;

                    tradeDate = fdt_opdate.Year.ToString();
                    tradeDate += fdt_opdate.Month.ToString().PadLeft(2, '0');
                    tradeDate += fdt_opdate.Day.ToString().PadLeft(2, '0');
                    tradeDate += fdt_opdate.Hour.ToString().PadLeft(2, '0');
                    tradeDate += fdt_opdate.Minute.ToString().PadLeft(2, '0');
                    tradeDate += fdt_opdate.Second.ToString().PadLeft(2, '0');
                    TimeSpan elapsed = (today - fdt_opdate);
                    int li_days = elapsed.Days;
                    amountText = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                string[] stringSeparators3 = new string[] { "/" };
                // input.Memo should be a memo written at the end of this method by an earlier pay,
                // in the form referno/transdate/terminal/source/channel. It needs at least four
                // slots because slot 3 holds the source.
                string[] sSplit = input.Memo.Split(stringSeparators3,StringSplitOptions.None);
                if (sSplit.Length < 4)
                {
                    output.MessageText = "请确认您是否输入有误!";
                    return output;
                }
                    // The old source picks the path: 02 to 05 were QR payments and are refunded by
                    // QR, while 01, 00 or anything else goes through the card path.
                    s = sSplit[3].Trim();
                    ls_source = s;
                    if (s== "02" || s == "03" || s == "04" || s == "05")
                    {
                        output.TransType = TransType.Cancel;
                        //接口传值问题，现获取退款所需要的参数
                        FrmBankchooseretinput029 retInputForm = new FrmBankchooseretinput029();
                        // Asks for the refund details as code/order. Empty text, or text without a
                        // slash, stops here with Response 0.
                        retInputForm.ShowDialog();
                        string ls_retinfo = retInputForm.retinfo;
                        if (string.IsNullOrEmpty(ls_retinfo))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return output;
                        }
                        string[] retInfoParts = ls_retinfo.Split('/');
                        if (retInfoParts.Length < 2)
                        {
                            MessageBox.Show("请确认您是否输入有误!");
                            return output;
                        }
                        // A QR refund sends code 47 with both QR fields and the amount, but not
                        // the reference or date from the memo.
                        tmpMisIn.transType = fun(2, "47");
                        tmpMisIn.QRCardNo = fun(50, retInfoParts[0]);
                        tmpMisIn.QROrderNo = fun(50, retInfoParts[1]);
                        tmpMisIn.transAmount = fun(12, amountText);
                    }
                    else
                    {
                        // Card cancel and card return both send code 04. They differ only in the
                        // reported TransType and in whether TerminalId is filled.
                        tmpMisIn.transType = fun(2, "04");
                        // Only li_days 0 (the same calendar day) counts as a cancel. Any other
                        // value, including a negative one from a future OperDate, is treated as a
                        // return.
                        if (li_days >= 0 && li_days < 1)  //取消交易
                        {
                            output.TransType = TransType.Cancel;
                            tmpMisIn.transAmount = fun(12, amountText);
                            // The memo must be longer than 18 characters, and the four-slot check
                            // above already covers the slash count. Slot 0 goes to ReferNo and
                            // slot 1 to TransDate, each padded to 8.
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                            {
                                tmpMisIn.ReferNo = fun(8, sSplit[0].ToString());
                                tmpMisIn.TransDate = fun(8, sSplit[1].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }

                        }
                        else  //退货
                        {
                            output.TransType = TransType.Return;
                            tmpMisIn.transAmount = fun(12, amountText);
                            // A return also sends slot 2, the terminal reported by the original
                            // sale, as TerminalId padded to 15.
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                            {
                                tmpMisIn.ReferNo = fun(8, sSplit[0].ToString());
                                tmpMisIn.TransDate = fun(8, sSplit[1].ToString());
                                tmpMisIn.TerminalId = fun(15, sSplit[2].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                        }

                    }

                    break;
                // Query, settlement and sign-in each send only a type code plus the platform and
                // operator IDs.
                case "I":
                    output.TransType = TransType.Query;
                    tmpMisIn.transType = fun(2, "10");
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    tmpMisIn.transType = fun(2, "15");
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    // With an empty ReferenceNo, the ReferNo slot stays zero-filled.
                    tmpMisIn.transType = fun(2, "13");
					// Only the first 8 characters are sent; a shorter ReferenceNo is sent
					// padded with spaces.
					if (input.ReferenceNo.Length > 0)
                        tmpMisIn.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0,8) : input.ReferenceNo);
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    tmpMisIn.transType = fun(2, "09");
                    break;

                // Reached only when CallMeth is called directly with a code that Request never
                // produces.
                default:

                    output.MessageText = "没有此交易类型";
                    return output;

            }
            // Only the file delete, the logging and the native call are guarded. A missing DLL, a
            // missing entry point or a failed delete is reported in MessageText with Response 0.
            try
            {
                  if (System.IO.File.Exists(s_fPath))
                  {
                      System.IO.File.Delete(s_fPath);
                  }
            
                GLog.GetTData<INPUT_STRUCT>(tmpMisIn, "传入数据:");
                // Returns when the native function returns; after that, tmpMisOut holds the reply.
                misposTrans(ref tmpMisIn, ref tmpMisOut);
                GLog.WriteLog("动态库调用结束");
                GLog.GetTData<OUTPUT_STRUCT>(tmpMisOut, "传出数据:");
                
            }
            catch (Exception ee)
            {
                string ls_ret = "连接银联pos失败:" + ee.Message;
                output.MessageText = ls_ret;
                return output;
            }
            // Reply text drops trailing NUL characters, then spaces, so a field the native side
            // left untouched reads as empty.
            string ls_iretmsg = new string(tmpMisOut.RspMessage).TrimEnd('\0').Trim();//响应码描述
            string ls_iretcode = new string(tmpMisOut.RspCode).TrimEnd('\0').Trim();//响应码
            if (ls_iretcode == "00")
            {
                // Pay, cancel and return build the memo that a later cancel or return parses.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    string ls_cardno = new string(tmpMisOut.CardNo).TrimEnd('\0').Trim();//卡号
                    // A reply with no card number is given nineteen 9s.
                    if (ls_cardno.Trim() == "")
                        ls_cardno = "9999999999999999999";
                    // A short reference is filled out with zeros, so 1234 becomes 12340000.
                    string ls_referno = new string(tmpMisOut.ReferNo).TrimEnd('\0').Trim().PadRight(8,'0');//流水号
                    string ls_tr_time = new string(tmpMisOut.transdate).TrimEnd('\0').Trim();//交易日期
                    string merchantId = new string(tmpMisOut.TerminalId).TrimEnd('\0').Trim();//终端号
                    // The Channel code picks the label: 1, 2 and 4 each select their own label,
                    // and any other value keeps the card label.
                    string terminalId = new string(tmpMisOut.Channel).TrimEnd('\0').Trim();//支付渠道
                    string Channl = "银联卡";
                    if (terminalId == "1")
                    {
                        Channl = "工银二维码";

                    }
                    else if (terminalId == "2")
                    {
                        Channl = "银联二维码";
                    }
                    else if (terminalId == "4")
                    {
                        Channl = "微信支付";
                    }
                    else if (terminalId == "4")
                    {
                        Channl = "支付宝";
                    }

                    // For example, reference 12340000, source 03 and channel 4 give
                    // 12340000/<transdate>/<terminal>/03/微信支付. The slot order must match what the
                    // cancel and return path reads: 0 ReferNo, 1 TransDate, 2 TerminalId, 3
                    // source.
                    string mymemo = ls_referno + "/" + ls_tr_time + "/" + merchantId + "/" + ls_source + "/" + Channl;
                    output.Response = 1;
                    output.CardNo = ls_cardno;
                    // The amount echoes the request, not the Amount field of the reply.
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_referno;
                    output.PrintFile = s_fPath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = mymemo;
                    output.MessageText = "";
                }
                else
                {
                    // Query, settlement, sign-in and print succeed with empty card and reference
                    // data and amount 0, but still point PrintFile at the ticket path.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = s_fPath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";

                }
            }
            else
            {
                // The code and its description are joined without a separator, and Response stays
                // 0.
                output.MessageText = "交易失败，响应码：" + ls_iretcode + ls_iretmsg;
            }
            return output;
        }
        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count makes PadLeft
        /// throw.
        /// </summary>
        protected string Space(int count)
        {
            string return_string = string.Empty.PadLeft(count, ' ');//初始化设置为空格数
            return return_string;
        }
        /// <summary>
        /// Returns the last num characters, so ("ABCDEFGH", 4) gives index 4 and EFGH. A string no
        /// longer than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
        /// <summary>
        /// Gives every array of both records a new zero-filled buffer of exactly its SizeConst
        /// length, so each field fits the packed layout even when no path sets it. These sizes must
        /// stay in step with the SizeConst attributes.
        /// </summary>
        private void MemsetStruct(ref INPUT_STRUCT tmpMisIn, ref OUTPUT_STRUCT tmpMisOut)
        {

            tmpMisIn.transType = new char[2];
            tmpMisIn.funcid = new char[4];
            tmpMisIn.transAmount = new char[12];
            tmpMisIn.TipAmount = new char[12];
            tmpMisIn.TransDate = new char[8];
            tmpMisIn.MisTraceno = new char[6];
            tmpMisIn.CardNo = new char[19];
            tmpMisIn.ExpDate = new char[4];
            tmpMisIn.ReferNo = new char[8];
            tmpMisIn.AuthNo = new char[6];
            tmpMisIn.Multild = new char[12];
            tmpMisIn.TerminalId = new char[15];
            tmpMisIn.InstallmentTimes = new char[2];
            tmpMisIn.PreInput = new char[256];
            tmpMisIn.AddDatas = new char[256];
            tmpMisIn.QRCardNo = new char[50];
            tmpMisIn.QROrderNo = new char[50];
            tmpMisIn.PrnFeatureData = new char[512];
            tmpMisIn.BillInfo = new char[60];
            tmpMisIn.platId = new char[20];
            tmpMisIn.operId = new char[20];


            tmpMisOut.transType = new char[2];
            tmpMisOut.CardNo = new char[19];
            tmpMisOut.Amount = new char[12];
            tmpMisOut.TipAmount = new char[12];
            tmpMisOut.transTime = new char[6];
            tmpMisOut.transdate = new char[8];
            tmpMisOut.ExpDate = new char[4];
            tmpMisOut.ReferNo = new char[8];
            tmpMisOut.AuthNo = new char[6];
            tmpMisOut.RspCode = new char[2];
            tmpMisOut.TerminalId = new char[15];
            tmpMisOut.MerchantId = new char[12];
            tmpMisOut.YLMerchantId = new char[15];
            tmpMisOut.InstallmentTimes = new char[2];
            tmpMisOut.TCData = new char[256];
            tmpMisOut.MerchantNameEng = new char[50];
            tmpMisOut.MerchantNameChs = new char[40];
            tmpMisOut.TerminalTraceNo = new char[6];
            tmpMisOut.IcCardId = new char[4];
            tmpMisOut.BankName = new char[40];
            tmpMisOut.TransName = new char[20];
            tmpMisOut.CardType = new char[20];
            tmpMisOut.TotalInfo = new char[800];
            tmpMisOut.RspMessage = new char[100];
            tmpMisOut.Remark = new char[300];
            tmpMisOut.WTrace = new char[24];
            tmpMisOut.AIDDAT = new char[34];
            tmpMisOut.APPLBL = new char[20];
            tmpMisOut.APPNAM = new char[20];

            tmpMisOut.ElecTotal = new char[32];
            tmpMisOut.SettleAmount = new char[12];
            tmpMisOut.QROrderNo = new char[50];
            tmpMisOut.QRMemo = new char[300];
            tmpMisOut.RefNum = new char[23];
            tmpMisOut.Channel = new char[1];
            tmpMisOut.platId = new char[20];
            tmpMisOut.operId = new char[20];
        }
        /// <summary>
        /// The output half of MemsetStruct on its own: it gives the reply record fresh zero-filled
        /// buffers at the same widths and leaves the request untouched.
        /// </summary>
        private void MemsetStruct_new( ref OUTPUT_STRUCT tmpMisOut)
        {
            tmpMisOut.transType = new char[2];
            tmpMisOut.CardNo = new char[19];
            tmpMisOut.Amount = new char[12];
            tmpMisOut.TipAmount = new char[12];
            tmpMisOut.transTime = new char[6];
            tmpMisOut.transdate = new char[8];
            tmpMisOut.ExpDate = new char[4];
            tmpMisOut.ReferNo = new char[8];
            tmpMisOut.AuthNo = new char[6];
            tmpMisOut.RspCode = new char[2];
            tmpMisOut.TerminalId = new char[15];
            tmpMisOut.MerchantId = new char[12];
            tmpMisOut.YLMerchantId = new char[15];
            tmpMisOut.InstallmentTimes = new char[2];
            tmpMisOut.TCData = new char[256];
            tmpMisOut.MerchantNameEng = new char[50];
            tmpMisOut.MerchantNameChs = new char[40];
            tmpMisOut.TerminalTraceNo = new char[6];
            tmpMisOut.IcCardId = new char[4];
            tmpMisOut.BankName = new char[40];
            tmpMisOut.TransName = new char[20];
            tmpMisOut.CardType = new char[20];
            tmpMisOut.TotalInfo = new char[800];
            tmpMisOut.RspMessage = new char[100];
            tmpMisOut.Remark = new char[300];
            tmpMisOut.WTrace = new char[24];
            tmpMisOut.AIDDAT = new char[34];
            tmpMisOut.APPLBL = new char[20];
            tmpMisOut.APPNAM = new char[20];

            tmpMisOut.ElecTotal = new char[32];
            tmpMisOut.SettleAmount = new char[12];
            tmpMisOut.QROrderNo = new char[50];
            tmpMisOut.QRMemo = new char[300];
            tmpMisOut.RefNum = new char[23];
            tmpMisOut.Channel = new char[1];
            tmpMisOut.platId = new char[20];
            tmpMisOut.operId = new char[20];
        }
    }


}
