/*
 * Builds a 154-character request for a payment terminal, sends it through CardTrans in PCComm.dll,
 * and decodes a 2048-byte reply into a BankParm. Request maps each TransType to a one-letter code,
 * but CallMeth only handles sale, cancel and return, and it reports every other code as
 * unsupported. The payment channel comes from a chooser dialog for new work, or from the last two
 * characters of the original Memo for cancel and return. A successful reply gives a card number
 * and reference at fixed offsets, and Memo is saved in a form whose tail a later cancel or return
 * reads back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using dotNetPOS;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adapter for bank code "065", used through the BankBase.Request override.
    /// </summary>
    public class Bank065 : BankBase
    {
        public Bank065()
        {
            BankCode = "065";
            BankName = "快钱支付";
        }

        /// <summary>
        /// Query, sign-in, print and settle are routed to CallMeth, which then rejects them.
        /// Unknown types get a message-only BankParm.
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
        /// 入参
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public String szTransType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public String szHisNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public String szTransAmt;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public String szID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public String szOldTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public String szRes;
        }
        /// <summary>
        /// 出参
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String szTransType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String szErrorCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public String szCustNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String szTermNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String szHisTrace;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String szTransAmt;


            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public String szCardNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public String szDateTime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String szRefNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public String szRes;
        }
        /// <summary>
        /// The request is passed with an explicit length, and the reply comes back as raw bytes
        /// along with a reply length. The returned short and the reply length are ignored.
        /// </summary>
        [DllImport("PCComm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern short CardTrans(StringBuilder szSendStr, int SendLen, byte[] szReciveStr, ref int RecvLen);


        /// <summary>
        /// Response stays 0 unless the reply code is "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR POSStr = new MIS_POS_STR();
            string cardtype = String.Empty;
            output.Response = 0;

            string tr_amount = String.Empty;
            string pos_client_no = input.PosID.Trim().PadRight(8).Substring(0, 8);
            // The operator id is padded or cut to 10 here, matching szID.
            string oper_no = input.OperID.Trim().PadRight(10).Substring(0, 10);

            // The trimmed flow number is cut to its last 24 characters and left-padded with '0'.
            // For example, "12345" becomes nineteen zeros followed by "12345".
            string flownofrombank = GetLastStr(input.FlowNo.Trim(), 24).PadLeft(24, '0');
            POSStr.szID = oper_no;
            // The reserve and original-trace fields are sent as blanks for every transaction type.
            POSStr.szRes = Space(100);
            POSStr.szOldTrace = Space(6);

            // A relative path, so the receipt file is resolved against the process's current
            // directory.
            string PrintFile = "toprint.txt";



            string thedatetime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string refno12 = "".PadRight(12, '0');

            string sSendStr = "";
            string sRecStr = "";// 返回字符串
            // Fixed 2048-byte reply buffer that the native call fills.
            byte[] bRec = new byte[2048];


            string bankType = "00";
            if (ls_transType == "D" || ls_transType == "R")
            {
                // Cancel and return take the channel from the original Memo's last two characters.
                // For a Memo of "@/REF/04", this gives "04".
                bankType = GetLastStr(input.Memo, 2);
            }
            else
            {
                // The dialog also appears for query and sign-in, which are rejected only after the
                // operator has chosen. Choosing nothing aborts.
                FrmBankchoose065 bankFrm = new FrmBankchoose065();
                bankFrm.ShowDialog();
                string bankcard = bankFrm.bankNo;

                if (string.IsNullOrEmpty(bankcard))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }

                // F1 maps to "01", F2 to "04", F3 to "05", and any other choice to "00".
                if (bankcard == "普通支付(F1)")
                {
                    bankType = "01";
                }

                else if (bankcard == "微信支付宝(F2)")
                {
                    bankType = "04";
                }else if (bankcard == "顾客扫码支付(F3)")
                {
                    bankType = "05";
                }
                else
                {
                    bankType = "00";
                }

            }

            switch (ls_transType)
            {
                case "C":   // 交易
                    output.TransType = TransType.Pay;
                    // Amount in cents, rounded by Convert.ToInt32 and zero-padded to 12, so 5.5
                    // becomes "000000000550".
                    tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // For a sale, the channel code itself is sent as the transaction type.
                    POSStr.szTransType = bankType;          // 交易类型
                    POSStr.szTransAmt = tr_amount;    // 交易金额
                    POSStr.szHisNo = flownofrombank; // 交易流水
                    break;


                case "D":   //撤销
                case "R":   //退货
                    output.TransType = TransType.Cancel;

                    DateTime dateNow = DateTime.Now.Date;
                    DateTime dateOldTrace = input.OperDate.Date;

                    string oldTheDate = dateOldTrace.Year.ToString() + dateOldTrace.Month.ToString().PadLeft(2, '0') + dateOldTrace.Day.ToString().PadLeft(2, '0');

                    thedatetime = dateOldTrace.Year.ToString() + dateOldTrace.Month.ToString().PadLeft(2, '0') + dateOldTrace.Day.ToString().PadLeft(2, '0') + dateOldTrace.Hour.ToString().PadLeft(2, '0') + dateOldTrace.Minute.ToString().PadLeft(2, '0') + dateOldTrace.Second.ToString().PadLeft(2, '0');

                    // Whole calendar days between the original date and today. A value of 0 means
                    // the original is from today.
                    int kk = (dateNow - dateOldTrace).Days;

                    tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // A same-day original on channel "01" is voided with type "02". Same-day
                    // originals on other channels use "03", and older ones also go out as type
                    // "03" but are labelled Return.
                    if (kk >= 0 && kk < 1)
                    {
                        output.TransType = TransType.Cancel;
                        if (bankType == "01")
                        {
                            POSStr.szTransType = "02";          // 交易类型
                        }
                        else
                        {
                            POSStr.szTransType = "03";          // 交易类型
                        }
                    }
                    else
                    {
                        output.TransType = TransType.Return;
                        POSStr.szTransType = "03";          // 交易类型
                    }
                    POSStr.szTransAmt = tr_amount;    // 交易金额
                    POSStr.szHisNo = flownofrombank; // 交易流水
                    break;




                // Query and sign-in return before any device call, and so do settle and print
                // through the default case.
                case "I":   // 交易查询
                    output.TransType = TransType.Query;
                    output.MessageText = "没有此交易类型";
                    return output;
                             
                case "A":   // 签到
                    output.TransType = TransType.SignIn;
                    output.MessageText = "没有此交易类型";
                    return output;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;

            }

            try
            {
                // Any old receipt is deleted before the call, so a leftover file is not reported
                // in PrintFile.
                sRecStr = "";
                if (File.Exists(PrintFile))
                {
                    File.Delete(PrintFile);
                }
                int iRecLng = 0;
                // Field order must match MIS_POS_STR. Each field has to be exactly its declared
                // width for the total to equal the 154 passed as SendLen.
                sSendStr = POSStr.szTransType
                            + POSStr.szHisNo
                            + POSStr.szTransAmt
                            + POSStr.szID
                            + POSStr.szOldTrace
                            + POSStr.szRes;
                StringBuilder szSendStr = new StringBuilder(sSendStr);
                CardTrans(szSendStr, 154, bRec, ref iRecLng);
            }
            catch (Exception ex)
            {
                // A failure to load or call the DLL is returned as a message instead of being
                // thrown.
                string returnMsg = "连接银联pos失败:" + ex.Message;
                output.MessageText = returnMsg;
                return output;
            }



            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
            byte[] getByte = bRec;

            // The first 216 bytes are decoded with NUL characters turned into spaces and then
            // trimmed. The result is used for logging and for the field positions read below.
            sRecStr = encoding.GetString(getByte, 0, 216).Replace('\0', ' ').Trim();// 取打印信息

            // Failures while writing the log file are swallowed, so logging cannot stop the
            // transaction result from being returned.
            try
            {
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", sRecStr + "快钱支付测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", sRecStr + "快钱支付测试日志");
                }
            }
            catch (Exception)
            {
            }

            // Bytes 2 and 3 hold the result code, after the 2-byte transaction type that is echoed
            // back.
            string returnCode = encoding.GetString(getByte, 2, 2);



            if (returnCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string kkNo = "";
                    string returnRefNo = "";

                    try
                    {
                        // The card number is 21 characters at 69, and the reference is 12
                        // characters at 104. A reply too short for these positions makes Substring
                        // throw, which is reported as a conversion failure.
                        kkNo = sRecStr.Substring(69, 21).Trim();
                        returnRefNo = sRecStr.Substring(104, 12).Trim();
                        if (kkNo.Length == 0)
                        {
                            kkNo = "9999999999999999999";
                        }
                    }
                    catch (Exception ex)
                    {
                        output.MessageText = "转换截取失败：" + ex.Message;
                        return output;
                    }
                    // Memo becomes "@/reference/channel". Cancel and return only read its last two
                    // characters, the channel.
                    string beizhu = "@" + "/" + returnRefNo + "/" + bankType;

                    output.Response = 1;
                    output.CardNo = kkNo;
                    output.Amount = input.Amount;
                    output.ReferenceNo = returnRefNo; //参考号
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = beizhu; //备用流水号
                    output.MessageText = "";
                    // OperDate is set to now, and the cancel path later compares it with the
                    // current day to choose between void and return.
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
                // Only the two-character code is shown on failure, not the full reply.
                output.MessageText = "交易失败，响应码：" + returnCode;
            }


            return output;

        }
        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string fred = string.Empty.PadLeft(count, ' ');
            return fred;
        }
        /// <summary>
        /// Keeps the last num characters of str. Shorter or equal strings are returned as they are,
        /// so "AB" with num 24 stays "AB" and gets its padding from the caller.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int jj = 0;
            if (str.Length > num)
            {
                jj = str.Length - num;
                str = str.Substring(jj, num);
            }

            return str;
        }

    }
}
