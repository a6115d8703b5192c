/*
 * Bridges the POS's generic bank request to a native card and QR payment terminal library through
 * one exported function. Request maps each transaction kind to a one-letter code and hands it to
 * CallMeth. CallMeth works out whether the payment is by card or QR code, may ask the cashier
 * through dialogs, and takes a daily trace number from an ini file beside the executable. It then
 * fills the fixed-width input record, calls the library, and retries QR results with a
 * confirmation query when the result code is not "00". The reply becomes a BankParm whose Memo
 * stores the fields that a later void or refund reads back.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection.Emit;
using dotNetPOS;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TrustPayClient;

namespace EVMETOR.UnionPay
{
    public class Bank417 : BankBase
    {
        /// <summary>
        /// Sets the bank code and display name, and clears NeedRefNo so that callers are not asked
        /// for a reference number.
        /// </summary>
        public Bank417()
        {
            this.BankCode = "417";
            this.BankName = "河北农信-艾体威尔V1.0.3.3";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each TransType to the letter CallMeth switches on: Pay C, Cancel D, Return R, Query
        /// I, SignIn A, both print kinds P and Settle "0". Any other kind returns a BankParm with
        /// only a message and Response left at its default. The letter M never comes from here,
        /// because CallMeth sets it itself for one scan choice.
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
                    return new BankParm{MessageText = "没有此接口" };
            }
        }




        /// <summary>
        /// The ANSI profile reader copies at most intSize characters, including the terminator,
        /// into retVal. When the key is absent it copies the default given.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// The 255-character buffer matches the size passed, so values longer than 254 characters
        /// come back cut short.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            //读取ini中对应的值		
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Unlike IniReadValue, the path is fixed to bankinfos417.ini in the application's startup
        /// folder, so reads and writes meet only when callers pass that same path.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, System.Windows.Forms.Application.StartupPath + @"\bankinfos417.ini");
        }
        /// <summary>
        /// This is the output record the native call fills in. Each field is a fixed ByValArray of
        /// one-byte ANSI chars, and most widths are one more than the data they hold, as in 3 for a
        /// two-character code. Readers turn a field into text with new
        /// string(...).TrimEnd('\0').Trim(). The field order and sizes must match the native layout
        /// exactly, or every later field is read from the wrong offset.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] rspCode;			/* 应答返回码	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] rspMsg;				/* 应答返回描述*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] transType;			/* 交易类型	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] merchantName;		/* 商户名称	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] merchantNum;		/* 商户号 	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] terminalNum;		/* 终端号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] transCardNum;		/* 交易卡号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] expDate;			/* 有效期		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] batchNum;			/* 本地批次号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldbatchNum;		/* 原批次号		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] posTraceNum;		/* POS流水号    	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldposTraceNum;	/* 原凭证号    	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] hostTrace;			/* 银联侧参考号 	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] settleDate;			/* 中心清算日期	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] transDate;			/* 交易日期		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] transTime;			/* 交易时间		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] authorNum;			/* 授权码 		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] transAmount;		/* 交易金额		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] cardType;			/* 卡类型		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] cardNameCode;		/* 卡编码		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cardName;			/* 卡名称		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] merOrder;			/* 商户订单号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] payChanel;			/* 支付渠道		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] refundOrder;		/* 退款订单号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] tradeNo;			/* 交易参考号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1025)]
            public char[] ticketContent;		/* 打印小票内容	*/
        }
        /// <summary>
        /// This is the input record sent to the native call, and the same width rule applies.
        /// CallMeth sets only the fields a given transaction needs, and the native call receives
        /// fields left null as zero-filled buffers of their declared size.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] transType;			/* 交易类型		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] transAmount;		/* 交易金额		*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] MisTrace;			/* POS流水号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] InstallmentTimes;	/* 分期时间      */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldAuthNo;			/* 原交易授权号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldPostrace;		/* 原交易POS流水号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] oldHostTrace;		/* 原交易银联侧参考号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] oldTransDate;		/* 原交易日期	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] qrCode;			/* 二维码信息	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] merOrder;			/* 商户订单号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] refundOrder;		/* 退款订单号	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] payChanel;			/* 支付渠道	*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cashPcNum;          /* 收银机号 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] cashierNum;		/* 收银员号 */
        }

        #region

        [DllImport(@"c:\gmc\KeeperClient.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        private static Action km = null;
        /// <summary>
        /// Returns a BankParm with Response 1 on success and Response 0 with MessageText otherwise.
        /// Cashier cancellations, bad memos and missing configuration all return before the native
        /// call is made.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm cs = new BankParm();
            cs.Response = 0;
            string psPath = "c:\\gmc\\xyprint.txt";
            string paytype = "";
            string pstxt = "";
            string paytxt = string.Empty;
            // For a pay with AutoFlag "2" the cashier picks the method first. An empty choice ends
            // the call, the card choice clears PayCode, and any other choice takes the scanned
            // code from the dialog.
            if(ls_transType == "C")
            {
                if (input.AutoFlag == "2")
                {
                    FrmBankchoose146 choosebank = new FrmBankchoose146(true);
                    choosebank.ShowDialog();
                    paytxt = choosebank.bankNo;
                    if (string.IsNullOrEmpty(paytxt))
                    {
                        cs.MessageText = "收银员取消交易!";
                        return cs;
                    }
                    else
                    {
                        if (paytxt == "银行卡")
                        {
                            input.PayCode = "";
                            paytype = "01";
                        }
                        else
                        {
                            input.PayCode = choosebank.QrCode;
                            paytype = "02";
                        }
                    }
                }
            }

            // For pay and the internal scan query, the method now follows PayCode alone: an empty
            // code means card ("01"). Otherwise it is a QR payment ("02") whose label comes from
            // Util.confirmPayType, and an empty label rejects the code.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    pstxt = "银联卡";
                    paytype = "01"; //01 多应用 02 二维码
                }
                else
                {
                    paytype = "02";
                    pstxt = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(pstxt) || pstxt == "")
                    {
                        cs.MessageText = "只支持微信支付宝银联二维码！";
                        return cs;
                    }
                }
            }

            // Voids and refunds recover the method from the first '/'-separated part of the stored
            // Memo, which the success branch below writes as its label. Any label other than the
            // three QR names is treated as card.
            if (ls_transType == "D" || ls_transType == "R")
            {
                var mp = input.Memo.Split('/');
                if (mp[0] == "微信" || mp[0] == "支付宝" || mp[0] == "银联码")
                {
                    paytype = "02";
                    pstxt = mp[0];
                }
                else
                {
                    paytype = "01"; //01 多应用 02 二维码
                    pstxt = "银联卡";
                }
            }
            if (ls_transType == "A" || ls_transType == "0" || ls_transType == "P" || ls_transType == "I")
                paytype = "01";

            // PayCode "11" on a pay opens a second chooser. Only its one listed scan option with a
            // non-empty code goes on, and it turns the call into the internal M query keyed by
            // that code. Every other outcome returns asking the cashier to scan.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                FrmBankchoose417 choosebank = new FrmBankchoose417(true);
                choosebank.ShowDialog();
                string bank = choosebank.bankNo;
                if (string.IsNullOrEmpty(bank))
                {
                    cs.MessageText = "请扫码交易!";
                    return cs;
                }
                else
                {
                    if(bank== "丰收互联码支付")
                    {
                        string code = choosebank.QrCode;
                        if(string.IsNullOrEmpty(code))
                        {
                            cs.MessageText = "请扫码交易!";
                            return cs;
                        }
                        input.PayCode = code;
                        ls_transType = "M";
                        GLog.WriteLog("银联接口查询结果,扫码:"+ code);
                    }
                    else
                    {
                        cs.MessageText = "请扫码交易!";
                        return cs;
                    }
                }
            }

            MIS_POS_STR str_input = new MIS_POS_STR();
            // Each field below is built by Util.funEOC with the width of its SizeConst and a fill
            // character.
            str_input.cashPcNum = Util.funEOC(input.PosID.Trim(), 21, ' ', false);
            str_input.cashierNum = Util.funEOC(input.OperID.Trim(), 21, ' ', false);
            string rand = string.Empty;
            Random ran = new Random();
            // Builds ten random characters, each from ran.Next(9), so each is a digit from 0 to 8.
            while (rand.Length < 10)
            {
                rand += ran.Next(9).ToString();
            }
            // The merchant order is a 17-digit millisecond timestamp followed by the 10 random
            // digits, making 27 characters. mno is kept so it can be logged and written into the
            // Memo.
            string refno = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string mno = refno + rand;
            str_input.merOrder = Util.funEOC(mno, 41, '0', true);
            // bbno is today as yyyyMMdd, built by hand and compared with the date stored in the
            // ini file.
            string bbno = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ppno = "";
            string nnno = "";
            // Without the ini file there is no trace counter, so the call stops here with a
            // message box as well as the returned text.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\bankinfos417.ini"))
            {
                ppno = IniReadValue("info", "date", System.Windows.Forms.Application.StartupPath + @"\bankinfos417.ini");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("POS目录无接口配置文件bankinfos417.ini!");
                cs.MessageText = "POS目录无接口配置文件bankinfos417.ini!";
                return cs;
            }
            // The trace counter restarts each day. If the stored date is empty or not today, the
            // date is rewritten and the trace becomes "000001". Otherwise the stored number is
            // incremented and saved, so "000041" becomes 42 and then "000042". The counter is
            // saved before the native call, so a number is used up even if the transaction later
            // fails.
            if (string.IsNullOrEmpty(ppno) || ppno != bbno)
            {
                this.IniWriteValue("info", "date", bbno);
                this.IniWriteValue("info", "no", "000001");
                nnno = "000001";
                str_input.MisTrace = Util.funEOC(nnno, 7, '0', true);
            }
            else
            {
                // int.Parse throws on a stored number that isn't an integer. This line is outside
                // the try below, so that exception reaches the caller of CallMeth.
                int pp = int.Parse(IniReadValue("info", "no", System.Windows.Forms.Application.StartupPath + @"\bankinfos417.ini"));
                pp = pp + 1;
                // 999999 is the last number that fits six digits, so reaching 1000000 refuses the
                // transaction.
                if (pp == 1000000)
                {
                    System.Windows.Forms.MessageBox.Show("一天只支持999999笔交易!");
                    cs.MessageText = "一天只支持999999笔交易!";
                    return cs;
                }
                nnno = pp.ToString().PadLeft(6, '0');
                this.IniWriteValue("info", "no", nnno);
                str_input.MisTrace = Util.funEOC(nnno, 7, '0', true);
            }
            switch (ls_transType)
            {
                case "C":
                    cs.TransType = TransType.Pay;
                    // Amounts go to the library in cents, so 12.34 becomes 1234 before being
                    // padded to 13 characters.
                    var amt = System.Convert.ToInt32(input.Amount * 100);
                    str_input.transAmount = Util.funEOC(amt.ToString(), 13, '0', true);
                    // A card pay uses S1. A QR pay uses S6 and also carries the scanned code in
                    // the 33-wide qrCode field.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        paytxt = "银行卡";
                        str_input.transType = Util.funEOC("S1", 3, '\0', false);
                    }
                    else
                    {
                        paytxt = "扫码支付";
                        str_input.transType = Util.funEOC("S6", 3, '\0', false);
                        str_input.qrCode = Util.funEOC(input.PayCode, 33, ' ', false);
                    }
                    break;
                case "D":
                case "R":
                    if (input.Memo.Split('/').Length >= (paytype == "02" ? 6 : 4))
                    {
                        // A QR refund reads up to psz[5] and a card one up to psz[3], so the check
                        // above asks for six or four '/'-separated parts.
                        var psz = input.Memo.Split('/');
                        // psz follows the Memo layout written on success: label / POS trace / host
                        // reference / amount / mno / returned merchant order. psz[3] is the
                        // original amount as text.
                        var refAmount = psz[3].ToString();
                        // A QR refund (S8) identifies the original by the merchant order the
                        // library returned, psz[5], and not by mno in psz[4].
                        if (paytype == "02")
                        {
                            cs.TransType = TransType.Return;
                            var aamt = System.Convert.ToInt32(input.Amount * 100);
                            str_input.transAmount = Util.funEOC(aamt.ToString(), 13, '0', true);
                            str_input.transType = Util.funEOC("S8", 3, '\0', false);
                            var mn = psz[5].Trim();
                            str_input.merOrder = Util.funEOC(mn, 41, ' ', false);
                        }
                        else if (paytype == "01")
                        {
                                // A card void (S2) is chosen only when the original was made
                                // today, so daysDuration is 0, and the full original amount is
                                // taken back. It needs only the old POS trace, psz[1]. A sale from
                                // yesterday (daysDuration 1), or a partial amount today, becomes a
                                // refund (S3) using the host reference psz[2] and the original
                                // date. A refAmount that is not numeric makes Convert.ToDecimal
                                // throw here.
                                DateTime from = DateTime.Now.Date;
                                DateTime to = input.OperDate.Date;
                                int daysDuration = (from - to).Days;
                                if (daysDuration >= 0 && daysDuration < 1 && input.Amount == System.Convert.ToDecimal(refAmount))
                                {
                                    cs.TransType = TransType.Cancel;
                                    var aamt = System.Convert.ToInt32(input.Amount * 100);
                                    str_input.transAmount = Util.funEOC(aamt.ToString(), 13, '0', true);
                                    str_input.transType = Util.funEOC("S2", 3, '\0', false);
                                    str_input.oldPostrace = Util.funEOC(psz[1], 7, '0', true);
                                }
                                else
                                {
                                    cs.TransType = TransType.Return;
                                    str_input.transAmount = Util.funEOC((System.Convert.ToInt32(input.Amount * 100).ToString()), 13, '0', true);
                                    str_input.transType = Util.funEOC("S3", 3, '\0', false);
                                    str_input.oldHostTrace = Util.funEOC(psz[2], 13, '0', true);
                                    str_input.oldTransDate = Util.funEOC(input.OperDate.ToString("yyyyMMdd"), 9, '0', true);
                                }
                        }
                        else
                        {
                            cs.MessageText = string.Format("[{0}]不支持退货！", "该类型");
                            return cs;
                        }
                    }
                    else
                    {
                        cs.MessageText = "退货信息有误，请确认!";
                        return cs;
                    }
                    break;
                case "I":
                    cs.TransType = TransType.Query;
                    str_input.transType = Util.funEOC("S4", 3, '\0', false);
                    break;
                case "0":
                    cs.TransType = TransType.Settle;
                    str_input.transType = Util.funEOC("Q2", 3, '\0', false);
                    break;
                case "P":
                    // Print passes ReferenceNo as the old POS trace to reprint one transaction.
                    // With an empty ReferenceNo the trace is blank and the last transaction is
                    // printed. Both use Q3.
                    if (input.ReferenceNo.Length > 0)
                    {
                        cs.TransType = TransType.PrintTheTrans;
                        str_input.oldPostrace = Util.funEOC(input.ReferenceNo, 7, '0', true);
                    }
                    else
                    {
                        cs.TransType = TransType.PrintLast;
                        str_input.oldPostrace = Util.funEOC("", 7, ' ', true);
                    }
                    str_input.transType = Util.funEOC("Q3", 3, '\0', false);
                    break;
                case "A":
                    cs.TransType = TransType.SignIn;
                    str_input.transType = Util.funEOC("Q1", 3, '\0', false);
                    break;
                // The M query (S9) sends the scanned code from the chooser in the merOrder field.
                case "M":
                    cs.TransType = TransType.Query;
                    str_input.transType = Util.funEOC("S9", 3, '\0', false);
                    str_input.merOrder = Util.funEOC(input.PayCode, 41, ' ', false);
                    break;
                default:
                    cs.MessageText = "不支持此交易类型";
                    return cs;
            }



            MIS_POS_RESTR str_output = new MIS_POS_RESTR();

            try
            {
                // The print file is deleted first, so the one found after the call belongs to this
                // transaction.
                if (System.IO.File.Exists(psPath)) //打印小票
                {
                    System.IO.File.Delete(psPath);
                }
                // Config.IsCancelPay is false only while the native call runs. The catch and
                // finally blocks both set it back to true, whether the call returns or throws.
                Config.IsCancelPay = false;
                // QR pays are logged with the merchant order before the call, and again on an
                // exception or a failed result, keyed by mno.
                if (ls_transType == "C" && paytype == "02")
                {
                    GLog.WriteLog("扫码支付接口记录：" + mno);
                    GLog.WriteLog_error_new(mno, input.PayCode, mno, input.Amount.ToString("F2"));
                }
                // For a scanned pay, a FrmManager dialog runs through BeginInvoke on a thread-pool
                // thread, so it stays on screen while the blocking native call waits on this
                // thread.
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                        Action act = new Action(() =>
                        {
                            FrmManager pm = new FrmManager();
                            pm.ShowDialog();
                        }
                        );
                        act.BeginInvoke(null, null);
                }
                GLog.GetTData(str_input, BankCode + "输入参数:");
                // The library fills str_output in place. Its return value is not read, so success
                // is judged only from rspCode below.
                MisPosInterface(ref str_input, ref str_output);
                Config.IsCancelPay = true;
                GLog.GetTData(str_output, BankCode + "输出参数:");
            }
            catch (Exception ex)
            {
                if (ls_transType == "C" && paytype == "02")
                {
                    GLog.WriteLog_error_new(mno, input.PayCode, mno, input.Amount.ToString("F2"));
                }
                Config.IsCancelPay = true;
                GLog.WriteLog("银联接口异常：" + ex.Message);
                cs.MessageText = "银联接口异常：" + ex.Message;
                return cs;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            // msg is the two-character result code with terminators and spaces removed, and "00"
            // is the only value treated as success.
            string msg = new string(str_output.rspCode).TrimEnd('\0').Trim();

            bool isok = false;
            // isok here means "still unconfirmed". Any code other than "00" shows the library's
            // message and sets it, which drives the retry loop for QR transactions.
            if (msg != "00")
            {
                isok = true;
                MessageBox.Show("银联接口返回:" + msg + new string(str_output.rspMsg).TrimEnd('\0').Trim());
            }
            if (paytype == "02")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // For QR pays, voids and refunds, the cashier is asked after each half-second
                    // wait whether to check again. The answer "否" returns a failure, with a
                    // warning that the terminal's result is what counts. Any other answer resends
                    // the same input with transType Q8 into a fresh output record. The loop ends
                    // only when the code comes back "00" or the cashier stops. Card transactions
                    // skip this loop and fail at once on a non-"00" code.
                    while (isok)
                    {
                        System.Threading.Thread.Sleep(500);
                        FrmBankSelectquery305 choosebank = new FrmBankSelectquery305();
                        choosebank.ShowDialog();
                        var bank = choosebank.bankNo;
                        if (bank == "否")
                        {
                            cs.MessageText = "银行卡类取消交易";
                            GLog.WriteLog(cs.MessageText);
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return cs;
                        }
                        else
                        {
                            str_input.transType = Util.funEOC("Q8", 3, '\0', false);
                            GLog.GetTData(str_input, BankCode + "再次确认Q8输入参数:");
                            str_output = new MIS_POS_RESTR();
                            MisPosInterface(ref str_input, ref str_output);
                            GLog.GetTData(str_output, BankCode + "再次确认Q8输出参数:");
                            msg = new string(str_output.rspCode).TrimEnd('\0').Trim();
                            if (msg == "00")
                            {
                                isok = false;
                            }
                            else
                            {
                                isok = true;
                                MessageBox.Show("再次确认银联接口返回:" + msg + new string(str_output.rspMsg).TrimEnd('\0').Trim());
                            }
                        }
                    }
                }
            }
            if (msg == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R"|| ls_transType == "M")
                {
                    // An empty card number is replaced by nineteen 9s, and a longer one is cut to
                    // its first 19 characters.
                    string pay_card = new string(str_output.transCardNum).TrimEnd('\0').Trim();
                    if (pay_card.Trim() == "")
                    {
                        pay_card = "9999999999999999999";
                    }
                    else if (pay_card.Length >= 19)
                    {
                        pay_card = pay_card.Substring(0, 19);
                    }
                    string hao = new string(str_output.posTraceNum).TrimEnd('\0').Trim();
                    string bo = new string(str_output.hostTrace).TrimEnd('\0').Trim();
                    string memo = "";
                    string refAmount = "";
                    // The M query leaves refAmount empty, so its Memo keeps six parts with an
                    // empty amount slot.
                    if(ls_transType!="M")
                        refAmount = VELTEVIKString.TryStr(Math.Round(VELTEVIKString.TryDec(input.Amount), 2));
                    string merOrder = new string(str_output.merOrder).TrimEnd('\0').Trim();
                    // This six-part Memo is what the void and refund branches above split on '/',
                    // so its order and separators must stay in step with the psz indexes there.
                    memo = pstxt + "/" + hao + "/" + bo + "/" + refAmount + "/" + mno + "/" + merOrder;
                    cs.Response = 1;
                    cs.CardNo = pay_card;
                    cs.Amount = input.Amount;
                    // When the library returns no POS trace, ReferenceNo falls back to "123456".
                    if (string.IsNullOrEmpty(hao))
                        cs.ReferenceNo = "123456";
                    else
                        cs.ReferenceNo = hao;
                    cs.PrintFile = psPath;
                    cs.OperID = input.OperID;
                    cs.OperName = input.OperName;
                    cs.Memo = memo;
                    cs.MessageText = "";
                }
                else
                {
                    // Sign-in, settle, query and print succeed without card or amount data, but
                    // they still point PrintFile at the print file path.
                    cs.Response = 1;
                    cs.CardNo = "";
                    cs.Amount = 0;
                    cs.ReferenceNo = ""; 
                    cs.PrintFile = psPath;
                    cs.OperID = input.OperID;
                    cs.OperName = input.OperName;
                    cs.Memo = "";
                    cs.MessageText = "";
                }
            }
            else
            {
                // On a failed result the response code and the library's message are combined into
                // MessageText, and QR pays are logged once more with their merchant order.
                if (ls_transType == "C" && paytype == "02")
                {
                    GLog.WriteLog_error_new(mno, input.PayCode, mno, input.Amount.ToString("F2"));
                }
                cs.Response = 0;
                cs.MessageText = "交易失败，响应码：" + msg + ",详细信息如下:\r\n" + new string(str_output.rspMsg).TrimEnd('\0').Trim();
            }

            return cs;
        }
        #endregion

    }
}
