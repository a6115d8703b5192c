/*
 * Connects the point-of-sale BankBase request model to a card-terminal DLL. Request turns each
 * requested transaction kind into a one-letter code, and CallMeth builds a fixed-width input
 * record from it, calls MisPosInterface and maps the output record back into a BankParm. Before
 * each call, CallMeth issues a per-day sequence number that it keeps in bankinfos318.ini through
 * the kernel32 profile-string functions. Cancels and returns parse the slash-separated Memo that a
 * successful payment produced, and they choose between a same-day cancel and a later return. For
 * QR-code payments that do not come back with code "00", the cashier is asked repeatedly whether
 * to re-send the record as a confirmation query, until the terminal succeeds or the cashier
 * refuses.
 */
using dotNetPOS;
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace EVMETOR.UnionPay
{
    //河北农信银联接口
    public class Bank318 : BankBase
    {
        #region 银联Dll支持
        /// <summary>
        /// Win32 call that copies a key's value from an INI section into the buffer, or copies the
        /// default string when the key or file is absent.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Returns at most 254 characters, because the 255-slot buffer also holds the terminator; a
        /// missing key or file yields "" because the default passed is empty, and the count
        /// returned by the API is ignored.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }//读ini格式文件
        /// <summary>
        /// Unlike IniReadValue, which takes its path from the caller, this always writes
        /// bankinfos318.ini beside the executable; CallMeth reads that same file.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos318.ini");
        }
        /// <summary>
        /// Fixed absolute DLL path with stdcall; the input record is passed by reference and the
        /// output record is filled by the DLL, and CallMeth never checks the uint result.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.DLL", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);//调用银联dll方法
        private static Action mp;

        /// <summary>
        /// Each SizeConst fixes that field's width in the marshaled record; CallMeth passes the
        /// same width to Util.funEOC for every value it sets, and fields a transaction does not use
        /// are left null.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] MisTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldAuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldPostrace; //原交易POS流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] oldHostTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] oldTransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] qrCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] merOrder;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] payChanel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] orderInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cashPcNum;//收银机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cashierNum;//收银员编号
        }//银行系统接口入参结构

        /// <summary>
        /// Filled by the DLL; CallMeth reads its text fields by stripping trailing NUL characters
        /// and then spaces.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] rspCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] rspMsg;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] merchantName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] merchantNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] terminalNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] transCardNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] expDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] batchNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldbatchNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] posTraceNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldposTraceNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] hostTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] settleDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] transDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] transTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] authorNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] cardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] cardNameCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cardName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] merOrder;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] payChanel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] refundOrder;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1025)]
            public char[] ticketContent;
        }//银行系统输出参数结构

        #endregion
        public Bank318()
        {
            BankCode = "318";
            BankName = "河北农信-艾体威尔";
            NeedRefNo = false;
        }
        /// <summary>
        /// Both print kinds map to "P", and CallMeth tells them apart by whether ReferenceNo is
        /// empty; any unlisted kind returns a BankParm with only a message set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.QueryLast: return CallMeth(input, "Q");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintTheTrans:
                case TransType.PrintLast:
                    return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = $"没有此接口" };
            }
        }
        /// <summary>
        /// Every early exit returns parm with the Response 0 set here and a MessageText; Response
        /// becomes 1 only when the terminal answers "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            var parm = new BankParm();
            parm.Response = 0;
            // Deleted before each DLL call and returned as PrintFile on success, so a file found
            // there afterwards is not one left from an earlier call.
            string ls_txt = @"c:\gmc\xyprint.txt";
            MIS_POS_STR str_input = new MIS_POS_STR();
            str_input.cashPcNum = Util.funEOC(input.PosID.Trim(), 21, ' ', false);
            str_input.cashierNum = Util.funEOC(input.OperID.Trim(), 21, ' ', false);
            var ls_payMode = string.Empty;

            string ls_flowid = string.Empty;

            //获取随机拼接（防止穿透）
            var random = new Random();
            // Next(9) yields a digit from 0 to 8, one per pass, so the loop ends with exactly ten
            // digits.
            while (ls_flowid.Length < 10) { ls_flowid += random.Next(9); }

            #region 根据不同的接口返回结果不同
            // A 17-character timestamp plus the ten random digits gives 27 characters, which go
            // into the 65-wide merOrder field and make each call's merchant order number distinct.
            string tm = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ls_flowid;

            str_input.merOrder = Util.funEOC(tm, 65, '0', true);
            DateTime dt = DateTime.Now;
            // Builds yyyyMMdd, padding month and day to two digits, so month 3 becomes "03".
            string today = "" + dt.Year + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
            string value = "";
            string value2 = "";
            // Without the INI file there is no sequence counter, so the call is refused before the
            // terminal is contacted.
            if (File.Exists(Application.StartupPath + "\\bankinfos318.ini"))
            {
                value2 = IniReadValue("info", "date", Application.StartupPath + "\\bankinfos318.ini");
            }
            else
            {
                MessageBox.Show("无接口配置文件!");
                parm.MessageText = "无接口配置文件!";
                return parm;
            }
            // A missing stored date or one that differs from today restarts the sequence, so the
            // first call of each day sends 000001 and stores the new date.
            if ((value2 == "" || value2 == null) || (value2 != null && value2 != today))
            {
                IniWriteValue("info", "date", today);
                IniWriteValue("info", "no", "000001");
                value = "000001";
                str_input.MisTrace = Util.funEOC(value, 7, '0', true);
            }
            else
            {
                // The "no" key must hold an integer, or int.Parse throws and the exception leaves
                // CallMeth uncaught. For example, "000041" becomes 42 and then "000042", which is
                // written back before the terminal is called, so failed or refused transactions
                // still use up a number.
                int nValue = int.Parse(IniReadValue("info", "no", Application.StartupPath + "\\bankinfos318.ini"));
                nValue++;
                // 999999 is the last six-digit number; the counter is not written on this path, so
                // it stays at 999999 and every later call that day is refused the same way.
                if (nValue == 1000000)
                {
                    MessageBox.Show("一天只支持999999笔交易!");
                    parm.MessageText = "一天只支持999999笔交易!";
                    return parm;
                }
                value = nValue.ToString().PadLeft(6, '0');
                IniWriteValue("info", "no", value);
                str_input.MisTrace = Util.funEOC(value, 7, '0', true);
            }
            string[] ls_wait = null;
            string amount = "";
            switch (ls_transType)
            {
                case "C":
                    //处理拿何种方式支付,扫描支付还是移动支付还是银行卡支付
                    parm.TransType = TransType.Pay;
                    // The amount is sent in cents: 12.34 becomes 1234, and Convert.ToInt32 rounds
                    // any fraction of a cent to the nearest integer, with ties going to the even
                    // value.
                    int jeC = Convert.ToInt32(input.Amount * 100);
                    str_input.transAmount = Util.funEOC(jeC.ToString(), 13, '0', true);
                    // An empty PayCode means a card payment (S1); otherwise PayCode is the scanned
                    // QR string sent as S6, and ls_payMode records the choice for the confirmation
                    // loop and the Memo.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        ls_payMode = "银行卡";
                        str_input.transType = Util.funEOC("S1", 3, (char)0, false);

                    }
                    else
                    {
                        ls_payMode = "扫码支付";
                        str_input.transType = Util.funEOC("S6", 3, (char)0, false);
                        str_input.qrCode = Util.funEOC(input.PayCode, 33, ' ', false);//二维码号
                        str_input.orderInfo = Util.funEOC_2("sixunorder", 65, ' ', false);//商户对交易订单简单描述
                    }
                    break;
                case "D":
                case "R":
                    #region 退货信息
                    // Memo must be "payMode/posTrace/hostTrace/amount" as built by the success
                    // branch below; this check only rejects very short memos, and fewer than four
                    // parts makes the indexing throw IndexOutOfRangeException, which is not
                    // caught.
                    if (input.Memo.Length < 4)
                    {
                        parm.MessageText = "退货信息有误，请确认!";
                        return parm;
                    }
                    ls_wait = input.Memo.Split('/');
                    ls_payMode = ls_wait[0];
                    string amount0 = ls_wait[3].ToString();
                    if (ls_payMode == "扫码支付")
                    {
                        #region 扫码支付
                        // The date and amount of the original sale decide between cancel and
                        // return, not whether the caller asked for Cancel or Return. A sale from
                        // today refunded in full is cancelled (S7) by its POS trace. A sale from
                        // yesterday gives iDay 1, and a partial refund today fails the amount
                        // test, so both become returns (S8). An OperDate after today gives a
                        // negative iDay and is also a return.
                        int iDay = (DateTime.Now.Date - input.OperDate.Date).Days;
                        if (iDay >= 0 && iDay < 1 && input.Amount == Convert.ToDecimal(amount0))
                        {
                            parm.TransType = TransType.Cancel;
                            int jeS = Convert.ToInt32(input.Amount * 100);
                            str_input.transAmount = Util.funEOC(jeS.ToString(), 13, '0', true);
                            str_input.transType = Util.funEOC("S7", 3, (char)0, false);
                            str_input.oldPostrace = Util.funEOC(ls_wait[1], 7, '0', true);
                        }
                        else
                        {
                            parm.TransType = TransType.Return;
                            int jeS = Convert.ToInt32(input.Amount * 100);
                            str_input.transAmount = Util.funEOC(jeS.ToString(), 13, '0', true);
                            str_input.transType = Util.funEOC("S8", 3, (char)0, false);
                            // A return identifies the original sale by its host trace and its date
                            // in yyyyMMdd form, not by the POS trace that a cancel uses.
                            str_input.oldHostTrace = Util.funEOC(ls_wait[2], 13, '0', true);
                            str_input.oldTransDate = Util.funEOC(input.OperDate.ToString("yyyyMMdd"), 9, '0', true);
                        }
                        #endregion
                    }
                    else if (ls_payMode == "银行卡")
                    {
                        #region 银行卡退货
                        // Bank-card refunds follow the same same-day, full-amount rule, using S2
                        // for cancel and S3 for return.
                        int iDay = (DateTime.Now.Date - input.OperDate.Date).Days;
                        if (iDay >= 0 && iDay < 1 && input.Amount == Convert.ToDecimal(amount0))
                        {
                            parm.TransType = TransType.Cancel;
                            int jeS = Convert.ToInt32(input.Amount * 100);
                            str_input.transAmount = Util.funEOC(jeS.ToString(), 13, '0', true);
                            str_input.transType = Util.funEOC("S2", 3, (char)0, false);
                            str_input.oldPostrace = Util.funEOC(ls_wait[1], 7, '0', true);
                        }
                        else
                        {
                            parm.TransType = TransType.Return;
                            str_input.transAmount = Util.funEOC(Convert.ToInt32(input.Amount * 100).ToString(), 13, '0', true);
                            str_input.transType = Util.funEOC("S3", 3, (char)0, false);
                            str_input.oldHostTrace = Util.funEOC(ls_wait[2], 13, '0', true);
                            str_input.oldTransDate = Util.funEOC(input.OperDate.ToString("yyyyMMdd"), 9, '0', true);
                        }
                        #endregion
                    }
                    else
                    {
                        // Any other first Memo part is refused before the terminal is contacted,
                        // though the daily counter has already advanced.
                        parm.MessageText = $"[{ls_payMode}]不支持退货！";
                        return parm;
                    }
                    break;
                #endregion
                case "I":
                    parm.TransType = TransType.Query;
                    str_input.transType = Util.funEOC("S4", 3, (char)0, false);
                    break;
                case "0":
                    parm.TransType = TransType.Settle;
                    str_input.transType = Util.funEOC("Q2", 3, (char)0, false);
                    break;
                case "P":
                    // A non-empty ReferenceNo is sent as the trace of the receipt to reprint; an
                    // empty one means reprinting the last transaction with a blank trace field.
                    if (input.ReferenceNo.Length > 0)
                    {
                        parm.TransType = TransType.PrintTheTrans;
                        str_input.oldPostrace = Util.funEOC(input.ReferenceNo, 7, '0', true);
                    }
                    else
                    {
                        parm.TransType = TransType.PrintLast;
                        str_input.oldPostrace = Util.funEOC("", 7, ' ', true);
                    }
                    str_input.transType = Util.funEOC("Q3", 3, (char)0, false);
                    break;
                case "A":
                    parm.TransType = TransType.SignIn;
                    str_input.transType = Util.funEOC("Q1", 3, (char)0, false);
                    break;
                default:
                    parm.MessageText = $"不支持此交易类型";
                    return parm;
            }
            #endregion

            MIS_POS_RESTR outdata = new MIS_POS_RESTR();
            #region 调用银联Dll并通知客户看机器
            try
            {
                // Clears the receipt file so that only output from this call can be picked up.
                if (File.Exists(ls_txt)) File.Delete(ls_txt);

                // IsCancelPay is false only while the first DLL call runs; the try, catch and
                // finally each set it back to true, so no exit leaves it false.
                Config.IsCancelPay = false;
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    // Only for QR payments, a FrmManager dialog is shown modally on a thread-pool
                    // thread through delegate BeginInvoke, so it does not hold up the blocking DLL
                    // call on this thread.
                    Action showWait = () => { FrmManager fm = new FrmManager(); fm.ShowDialog(); };
                    showWait.BeginInvoke(null, null);
                }
                GLog.GetTData(str_input, $"{BankCode}输入参数:");
                // Blocks until the DLL returns; the outcome is judged only from rspCode in
                // outdata.
                MisPosInterface(ref str_input, ref outdata);
                Config.IsCancelPay = true;
                GLog.GetTData(outdata, $"{BankCode}输出参数:");
            }
            catch (Exception ex)
            {
                // Any exception from the DLL call, such as a DllNotFoundException when the DLL
                // file is absent, becomes a failed BankParm carrying the exception message.
                Config.IsCancelPay = true;
                GLog.WriteLog($"银联接口异常：{ex.Message}");
                parm.MessageText = $"银联接口异常：{ex.Message}";
                return parm;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            #endregion


            //对返回结果进行判断进一步处理
            var ls_rspCode = new string(outdata.rspCode).TrimEnd('\0').Trim();
            bool flag = false;//判断客户机器结果，看是否展示确定你机器到真正结果
            // flag set to true means the result still needs confirming with the cashier; it is set
            // for any code other than "00".
            if ((ls_rspCode.Trim() == "00"))
            {
                flag = false;
            }
            else
            {
                #region 处理异常分支
                flag = true;
                // The non-"00" code and message are shown for every mode, but only QR-code
                // transactions get the confirmation loop below.
                MessageBox.Show($"银联接口返回:{ls_rspCode}{new string(outdata.rspMsg).TrimEnd('\0').Trim()}");
                #endregion
            }

            //对于异常情况Do the next time...
            if (ls_payMode == "扫码支付")
            {
                // ls_payMode is "扫码支付" only on the C, D and R paths, so this condition holds
                // whenever the loop is reached; the loop ends by break on "00" or by return when
                // the cashier refuses.
                while (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    if (flag == false) break;
                    Thread.Sleep(500);
                    var frm = new FrmBankSelectquery305();
                    frm.ShowDialog();
                    var chioice = frm.bankNo;
                    frm.Dispose();
                    // Answering "否" returns with Response 0, and the message box tells the cashier
                    // that the terminal's own result is what counts.
                    if (chioice == "否")
                    {
                        parm.MessageText = "银行卡类取消交易";
                        GLog.WriteLog(parm.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return parm;
                    }

                    // Re-sends the same record, with the same MisTrace and merOrder, with only
                    // transType changed to Q8, so the confirmation refers to the same transaction.
                    str_input.transType = Util.funEOC("Q8", 3, (char)0, false);
                    GLog.GetTData(str_input, $"{BankCode}再次确认Q8输入参数:");

                    // A fresh output record each round keeps fields from the previous response
                    // from being read again.
                    outdata = new MIS_POS_RESTR();
                    MisPosInterface(ref str_input, ref outdata);
                    GLog.GetTData(outdata, $"{BankCode}再次确认Q8输出参数:");
                    ls_rspCode = new string(outdata.rspCode).TrimEnd('\0').Trim();
                    if (ls_rspCode == "00")
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                        MessageBox.Show($"再次确认银联接口返回:{ls_rspCode}{new string(outdata.rspMsg).TrimEnd('\0').Trim()}");
                    }
                }
            }

            if (ls_rspCode == "00")//处理成功
            {
                // Only sale, cancel and return get a card number, reference and Memo; successful
                // queries, settlements, prints and sign-ins return Response 1 with empty values.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    #region 扫码支付交易成功
                    string ls_placeID;
                    string ls_placeinvoice;
                    string xoutText;
                    string memo2, memo3;
                    string popr;
                    string cardno = new string(outdata.transCardNum).TrimEnd('\0').Trim();
                    // An empty card number becomes nineteen 9s, and a longer one is cut to its
                    // first 19 characters.
                    if (cardno.Trim() == "")
                    {
                        cardno = "9999999999999999999";
                    }
                    else if (cardno.Length >= 19)
                    {
                        cardno = cardno.Substring(0, 19);
                    }
                    ls_placeID = new string(outdata.posTraceNum).TrimEnd('\0').Trim();
                    ls_placeinvoice = new string(outdata.hostTrace).TrimEnd('\0').Trim();
                    // The paid amount, rounded to two decimals, becomes the fourth Memo part,
                    // which the refund branch later compares with the refund Amount to choose
                    // between cancel and return.
                    memo3 = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                    xoutText = "";
                    // For example "银行卡/000123/000000456789/12.34", the format that the D and R
                    // branch splits on '/' to find the POS trace, host trace and amount.
                    xoutText = ls_payMode + "/" + ls_placeID + "/" + ls_placeinvoice + "/" + memo3;
                    parm.Response = 1;
                    parm.CardNo = cardno;
                    parm.Amount = input.Amount;
                    if (string.IsNullOrEmpty(ls_placeID))
                    {
                        // An empty POS trace from the terminal is replaced by the fixed reference
                        // "123456".
                        parm.ReferenceNo = "123456";
                    }
                    else
                    {
                        parm.ReferenceNo = ls_placeID;
                    }
                    parm.PrintFile = ls_txt;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = xoutText;
                    parm.MessageText = "";
                    #endregion
                }
                else
                {
                    parm.Response = 1;
                    parm.CardNo = "";

                    parm.Amount = 0;
                    parm.ReferenceNo = "";

                    parm.PrintFile = ls_txt;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;

                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                //【S02_交易失败整体异常】
                parm.Response = 0;
                // Only non-QR transactions reach this branch, because a failed QR-code transaction
                // either succeeds in the loop or returns there; the message carries the terminal's
                // code and its text.
                parm.MessageText = "交易失败，响应码：" + ls_rspCode + ",详细信息如下:\r\n"
               + new string(outdata.rspMsg).TrimEnd('\0').Trim();
            }
            return parm;
        }
    }
}
