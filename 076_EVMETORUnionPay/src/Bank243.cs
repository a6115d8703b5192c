/*
 * Runs bank card and QR payments through a native MIS terminal library by mapping the POS's
 * transaction types onto one fixed-width request record. Request turns the caller's TransType into
 * a one-letter code. CallMeth then builds an MIS_IN record from that code, calls the native
 * function once, and reads the MIS_OUT reply back into a BankParm. For a successful pay, cancel or
 * return, the result's Memo holds a "label/trace" pair. A later cancel or return must pass that
 * same pair back in its input Memo.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class Bank243 : BankBase
    {
        /// <summary>
        /// Sets the identity used by BankBase and marks this bank as not needing a reference
        /// number.
        /// </summary>
        public Bank243()
        {
            this.BankCode = "243";
            this.BankName = "MIS接口V2.1";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// The DLL path is fixed and calls use StdCall with ANSI strings. Both records go by ref,
        /// so the native side reads MIS_IN and fills MIS_OUT in place.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MisPosInterface(ref MIS_IN str_in, ref MIS_OUT str_out);
        /// <summary>
        /// Pay, Cancel, Return, Query and SignIn each get their own letter; both print types share
        /// "P". Any other type falls through to a result that carries only an error message.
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
                    return this.CallMeth(input, "Q");

                case TransType.SignIn:
                    return this.CallMeth(input, "I");

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
            }
            BankParm parm = new BankParm {
                MessageText = "没有此接口"
            };
            return parm;
        }

        /// <summary>
        /// Builds the request in three steps: a trace number, then the fields for the chosen
        /// letter, then the native call. The letter sets which reply fields are copied into the
        /// returned BankParm. Exits that come before the native call return parm with only the
        /// fields set so far.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            string str = @"c:\gmc\xyprint.txt";
            BankParm parm = new BankParm();
            MIS_IN mis_in = new MIS_IN();
            string bankChoice = "";
            string qrPayCode = "";
            // Each date and time part is zero-padded, so the timestamp is always 14 digits in
            // yyyyMMddHHmmss form.
            string timeStamp = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            timeStamp = timeStamp + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string randomDigits = "";
            Random random = new Random();
            // Each pass appends one digit from Next(9), so the loop stops at exactly six digits.
            while (randomDigits.Length < 6)
            {
                randomDigits = randomDigits + random.Next(9);
            }
            string traceNum = timeStamp + randomDigits.Substring(0, 6);
            int num = 0;
            // Counts seconds since midnight, since 0xe10 is 3600. At 13:05:09 that is 46800 + 300
            // + 9 = 47109, padded to "0000047109". The full trace number is 14 + 6 + 10 = 30
            // characters, which fits CashTraceNum's 31-character buffer with room for the
            // terminating null.
            num += ((DateTime.Now.Hour * 0xe10) + (DateTime.Now.Minute * 60)) + DateTime.Now.Second;
            string secondsOfDay = num.ToString().PadLeft(10, '0');
            traceNum = traceNum + secondsOfDay;
            mis_in.CashTraceNum = traceNum;
            switch (ls_transType)
            {
                case "C":
                {
                    // The cashier picks a payment channel in a modal dialog. An empty choice means
                    // the dialog was dismissed, and the method returns before any native call.
                    dotNetPOS.FrmBankchoose029 choose = new dotNetPOS.FrmBankchoose029();
                    choose.ShowDialog();
                    bankChoice = choose.bankNo;
                    if (string.IsNullOrEmpty(bankChoice))
                    {
                        MessageBox.Show("收银员取消交易！");
                        return parm;
                    }
                    if (bankChoice == "普通支付01")
                    {
                        mis_in.TransType = Util.fun(3, "01");
                    }
                    else
                    {
                        // For non-standard choices, the text after the first '/' is taken as the
                        // QR payment code for the QRPay field.
                        string[] bankArray = bankChoice.Split(new char[] { '/' });
                        qrPayCode = bankArray[1].Trim();
                        mis_in.TransType = Util.fun(3, "F0");
                        mis_in.QRPay = Util.fun(0x3d, qrPayCode, ' ', false);
                    }
                    // The amount is sent in cents: 12.34 becomes 1234. The width 13 matches the
                    // TransAmount buffer.
                    mis_in.TransAmount = Util.fun(13, Convert.ToInt32(input.Amount * 100M).ToString(), '0');
                    mis_in.CashPcNum = Util.fun(0x10, input.PosID, ' ', false);
                    mis_in.CashierNum = Util.fun(0x10, input.OperID, ' ', false);
                    parm.TransType = TransType.Pay;
                    break;
                }
                case "D":
                case "R":
                {
                    // Memo must have the "label/trace" form that a successful pay writes. Anything
                    // with no '/' is rejected before the terminal is called.
                    if (input.Memo.Length <= 0)
                    {
                        parm.Response = 0;
                        parm.MessageText = "Memo信息有误";
                        return parm;
                    }
                    string[] strArray = input.Memo.Split(new char[] { '/' });
                    if (strArray.Length <= 1)
                    {
                        parm.Response = 0;
                        parm.MessageText = "Memo信息有误";
                        return parm;
                    }
                    // Only the label produced for QrType "0" selects code "02"; any other label
                    // selects "F1". The trace after the '/' becomes OldPostrace. Both D and R
                    // report TransType.Cancel in the result.
                    if (strArray[0] != "银联")
                    {
                        mis_in.TransType = Util.fun(3, "F1");
                    }
                    else
                    {
                        mis_in.TransType = Util.fun(3, "02");
                    }
                    mis_in.TransAmount = Util.fun(13, Convert.ToInt32(input.Amount * 100M).ToString(), '0');
                    mis_in.OldPostrace = Util.fun(7, strArray[1]);
                    mis_in.CashPcNum = Util.fun(0x10, input.PosID, ' ', false);
                    mis_in.CashierNum = Util.fun(0x10, input.OperID, ' ', false);
                    parm.TransType = TransType.Cancel;
                    break;
                }
                case "Q":
                    mis_in.TransType = Util.fun(3, "04");
                    mis_in.CashPcNum = Util.fun(0x10, input.PosID, ' ', false);
                    mis_in.CashierNum = Util.fun(0x10, input.OperID, ' ', false);
                    parm.TransType = TransType.Query;
                    break;

                case "I":
                    mis_in.TransType = Util.fun(3, "51");
                    mis_in.CashPcNum = Util.fun(0x10, input.PosID, ' ', false);
                    mis_in.CashierNum = Util.fun(0x10, input.OperID, ' ', false);
                    parm.TransType = TransType.SignIn;
                    break;

                case "P":
                    mis_in.TransType = Util.fun(3, "61", ' ', false);
                    mis_in.CashPcNum = Util.fun(0x10, input.PosID, ' ', false);
                    mis_in.CashierNum = Util.fun(0x10, input.OperID, ' ', false);
                    // With a reference number, the print targets that trace, and PrintTheTrans
                    // switches the code from "61" to "22". Without one, OldPostrace is sent blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        mis_in.OldPostrace = Util.fun(7, input.ReferenceNo, '0');
                        if (input.TransType == TransType.PrintTheTrans)
                            mis_in.TransType = Util.fun(3, "22", ' ', false);
                    }
                    else
                    {
                        mis_in.OldPostrace = Util.fun(7, "");
                    }
                    // The input type is copied through so the caller can tell PrintLast from
                    // PrintTheTrans.
                    parm.TransType = input.TransType;
                    break;

                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            MIS_OUT mis_out = new MIS_OUT();
            try
            {
                // Removes any earlier copy of the file whose path is returned as PrintFile, so a
                // file from a previous call is not handed back.
                if (System.IO.File.Exists(str))
                {
                    System.IO.File.Delete(str);
                }
                GLog.GetTData<MIS_IN>(mis_in, "传入数据:");
                // The int result is not read; success is judged only from RspCode. The surrounding
                // catch also covers the DLL or its entry point failing to load.
                MisPosInterface(ref mis_in, ref mis_out);
                GLog.GetTData<MIS_OUT>(mis_out, "传出数据:");
            }
            catch (Exception exception)
            {
                GLog.WriteLog("银联接口异常，" + exception.Message);
                parm.MessageText = "银联接口异常，" + exception.Message;
                return parm;
            }
            // new char[1] is an array holding one '\0', so this strips null padding from the fixed
            // buffer before the whitespace trim.
            string rspCode = mis_out.RspCode.Trim(new char[1]);
            if (rspCode.Trim() == "00")
            {
                if (((ls_transType == "C") || (ls_transType == "D")) || (ls_transType == "R"))
                {
                    // An empty card number (for example on a QR payment) becomes a 19-nine
                    // placeholder. Longer numbers are cut to 20 characters.
                    string cardNo = mis_out.CardNum.Trim(new char[1]);
                    if (cardNo.Trim().Length == 0)
                    {
                        cardNo = "9999999999999999999";
                    }
                    if (cardNo.Trim().Length >= 20)
                    {
                        cardNo = cardNo.Trim().Substring(0, 20);
                    }
                    string posTraceNum = mis_out.PosTraceNum.Trim(new char[1]);
                    string payMethod = mis_out.QrType.Trim(new char[1]);
                    // Known QrType codes become display labels. An unknown code is kept as-is, and
                    // it still ends up in Memo.
                    switch (payMethod)
                    {
                        case "0":
                            payMethod = "银联";
                            break;

                        case "1":
                            payMethod = "微信";
                            break;

                        case "2":
                            payMethod = "支付宝";
                            break;

                        case "4":
                            payMethod = "云闪付";
                            break;
                    }
                    // This "label/trace" string is exactly what the D and R branches later split
                    // on '/'.
                    string memo = payMethod + "/" + posTraceNum.Trim();
                    parm.Response = 1;
                    parm.CardNo = cardNo.Trim();
                    parm.TerminalNo = mis_out.TerminalNum.Trim(new char[1]);
                    parm.MerchantNo = mis_out.MerchantNum.Trim(new char[1]);
                    parm.Amount = input.Amount;
                    parm.ReferenceNo = "123456";
                    parm.OperDate = input.OperDate;
                    parm.FlowNo = input.FlowNo;
                    parm.PrintFile = str;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = memo;
                    parm.MessageText = "";
                    return parm;
                }
                // Query, sign-in and print succeed without card data: amount zero, a placeholder
                // card number and an empty memo.
                parm.Response = 1;
                parm.CardNo = "9999999999999999999";
                parm.Amount = 0M;
                parm.ReferenceNo = "";
                parm.PrintFile = str;
                parm.OperID = input.OperID;
                parm.OperName = input.OperName;
                parm.Memo = "";
                parm.MessageText = "";
                return parm;
            }
            // Any response code other than "00" is a failure, and the terminal's own message is
            // passed back.
            parm.Response = 0;
            parm.MessageText = mis_out.RspMessage.Trim(new char[1]).Trim();
            return parm;
        }

        /// <summary>
        /// The field order and SizeConst values set the native memory layout, so they must not be
        /// reordered or resized. Each ByValTStr buffer holds SizeConst - 1 characters plus a null.
        /// The widths passed to Util.fun in CallMeth (3, 13, 7, 16, 61) mirror these sizes.
        /// </summary>
        public struct MIS_IN
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string TransType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=13)]
            public string TransAmount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=7)]
            public string OldPostrace;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=13)]
            public string OldHostTrace;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
            public string OldTransDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=7)]
            public string OldAuthNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
            public string CashTraceNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
            public string CashPcNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
            public string CashierNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=61)]
            public string QRPay;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=61)]
            public string Reserve;
        }

        /// <summary>
        /// Filled by the native call. Its buffers arrive null-padded, which is why CallMeth strips
        /// '\0' from each field it reads.
        /// </summary>
        public struct MIS_OUT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string TransType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string RspCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
            public string RspMessage;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
            public string MerchantNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
            public string TerminalNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
            public string CardNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string OldTranType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
            public string ExpDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=7)]
            public string BatchNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=7)]
            public string PosTraceNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=15)]
            public string TransDateTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=7)]
            public string AuthorNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=13)]
            public string HostTrace;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=13)]
            public string TransAmount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=13)]
            public string CardHoldAmount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2)]
            public string OfflineFlag;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2)]
            public string QrType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=61)]
            public string Reserve;
        }
    }
}
