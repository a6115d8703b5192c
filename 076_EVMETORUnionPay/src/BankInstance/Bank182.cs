/*
 * Runs one card-terminal transaction through the native misposTrans export. Request maps the
 * caller's TransType to a one-letter code. CallMeth turns that code into a fixed-width
 * MIS_POS_STR, makes the call and reads MIS_POS_RESTR back into a BankParm. Every request field is
 * a space-padded char array built by fun, and the counter and operator IDs are sent as 20
 * characters on every call. A sale may first show a dialog to choose card or QR payment, and
 * cancels and returns rebuild their reference data from the Memo that a successful sale stored, so
 * that memo's format must stay stable.
 */
using dotNetPOS;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank182 : BankBase
    {
        /// <summary>
        /// The native export fills str_output from str_input. CharSet.Ansi and StdCall must match
        /// the library, and CallMeth never reads the uint it returns.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        public Bank182()
        {
            this.BankCode = "182";
            this.BankName = "北京捷文科技MIS接口（Ver 3.22）";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Picks the one-letter code that CallMeth switches on, and both print types share P. Any
        /// other TransType returns a new BankParm that carries only an error message, and the
        /// terminal is not called.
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
                default:
                    return new BankParm
                    {
                        MessageText = "没有此接口"
                    };
            }
        }
        /// <summary>
        /// Pads str with spaces to len characters and returns the chars. A longer string comes back
        /// at full length and is not cut. Example: fun(8, "123") gives "123" followed by five
        /// spaces.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }



        /// <summary>
        /// Builds the request for one code, may show dialogs to gather QR data, calls the terminal
        /// once, and returns a BankParm whose Response is 1 only when RspCode is 00. Every early
        /// return leaves Response at 0, with MessageText set or, after a message box, left empty. A
        /// null PosID or OperID, or a null Memo on the cancel/return path, throws instead of
        /// returning an error.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = default(BankParm);
            MIS_POS_STR str = default(MIS_POS_STR);
            MIS_POS_RESTR output = default(MIS_POS_RESTR);
            string paramin = string.Empty;


            result.Response = 0;
            string amountStr = string.Empty;
            // Space(20 - length) throws when a trimmed ID is longer than 20 characters, so both
            // IDs must fit in 20. fun then leaves the 20-character value unchanged.
            string posId = input.PosID.Trim() + this.Space(20 - input.PosID.Trim().Length);
            string operId = input.OperID.Trim() + this.Space(20 - input.OperID.Trim().Length);
            str.platId = new char[20];
            str.platId = this.fun(20, posId);
            str.operId = new char[20];
            str.operId = this.fun(20, operId);

            // This path is handed back as PrintFile on success. It is deleted just before the
            // call, so a file found there afterwards cannot be left over from an earlier
            // transaction.
            string printFile = "c:\\gmc\\ICBCPRTTKT.txt";
            string transTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            transTime = transTime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string.Empty.PadRight(12, '0');
            // payMode defaults to 00, and only a sale changes it. It becomes the fourth part of
            // the success memo, which a later cancel or return reads back to decide between the
            // card and QR paths.
            string payMode = "00";
            string qrCode = "";
            string transCode = ls_transType;
            switch (transCode)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    // The amount in yuan becomes a 12-digit, zero-padded count of fen: 12.34 gives
                    // 1234 and then "000000001234". Convert.ToInt32 rounds half to even, so 0.125
                    // becomes 12.
                    string amountText = (Convert.ToInt32(input.Amount * 100m)).ToString().PadLeft(12, '0');
                    amountStr = amountText;
                    str.transType = this.fun(2, "05");
                    str.transAmount = this.fun(12, amountStr);
                    {
                        // The dialog's bankNo is its only output. Empty or null means the cashier
                        // closed it without choosing, which aborts with Response 0 and no terminal
                        // call.
                        FrmBankchoose029 bankChoose = new FrmBankchoose029();
                        bankChoose.ShowDialog();
                        string choice = bankChoose.bankNo;
                        bankChoose.Dispose();
                        if (string.IsNullOrEmpty(choice))
                        {
                            MessageBox.Show("未选择交易方式！");
                            return result;
                        }
                        // Any choice other than the fixed plain-card string is read as
                        // '/'-separated text. Its second part is sent as the QR code, padded to
                        // 50, with request type 46.
                        if (choice != "普通支付01")
                        {
                            payMode = "02";
                            string[] parts = choice.Split(new char[]
                            {
                                '/'
                            });
                            qrCode = parts[1];
                            str.QRCardNo = this.fun(50, qrCode.Trim() + this.Space(50 - qrCode.Trim().Length));
                            str.transType = this.fun(2, "46");
                            string qrStr = qrCode;
                            // Util.confirmPayType classifies the scanned code. An empty result
                            // rejects the sale, the three recognised names select payMode 02, 03
                            // or 04, and any other non-empty name keeps the 02 set above.
                            string payType = Util.confirmPayType(qrStr);
                            if (string.IsNullOrEmpty(payType) || payType == "")
                            {
                                result.MessageText = "只支持微信支付宝银联二维码！";
                                return result;
                            }
                            if (payType == "支付宝")
                            {
                                payMode = "02";
                            }
                            if (payType == "微信")
                            {
                                payMode = "03";
                            }
                            if (payType == "银联码")
                            {
                                payMode = "04";
                            }
                        }
                        else
                        {
                            // A plain card sale uses payMode 01 and keeps request type 05, the
                            // same value set before the dialog.
                            payMode = "01";
                            str.transType = this.fun(2, "05");
                        }
                        break;
                    }
                // Cancel and return share one path. Which of them is sent to the terminal, and
                // reported back in result.TransType, depends on the age of OperDate and not on the
                // letter passed in.
                case "D":
                case "R":
                    {
                        result.TransType = TransType.Cancel;
                        System.DateTime today = default(System.DateTime);
                        today = DateTime.Now.Date;
                        System.DateTime operDate = input.OperDate.Date;
                        transTime = operDate.Year.ToString();
                        transTime += operDate.Month.ToString().PadLeft(2, '0');
                        transTime += operDate.Day.ToString().PadLeft(2, '0');
                        transTime += operDate.Hour.ToString().PadLeft(2, '0');
                        transTime += operDate.Minute.ToString().PadLeft(2, '0');
                        transTime += operDate.Second.ToString().PadLeft(2, '0');
                        // Counts whole days between today and the original date. The same calendar
                        // day gives 0 and a cancel. Yesterday gives 1 and a return, and so does a
                        // future OperDate, whose count is negative.
                        int days = (today - operDate).Days;
                        int amountCents = Convert.ToInt32(input.Amount * 100m);
                        amountStr = amountCents.ToString().PadLeft(12, '0');
                        string memo = input.Memo;
                        char[] separator = new char[]
                        {
                            '/'
                        };
                        // Memo must be the string built when the sale succeeded:
                        // referNo/transDate/terminalId/payMode/999. A memo with fewer than four
                        // '/'-separated parts is rejected with an error message.
                        string[] memoParts = memo.Split(separator);
                        if (memoParts.Length < 4)
                        {
                            result.MessageText = "请确认您是否输入有误!";
                            return result;
                        }
                        // The fourth memo part is the pay mode stored at sale time. 02, 03 and 04
                        // mark a QR payment, so the cashier must type in the QR card number and
                        // order number again.
                        string memoPayMode = memoParts[3].Trim();
                        if (memoPayMode == "02" || memoPayMode == "03" || memoPayMode == "04")
                        {
                            FrmBankchooseretinput029 retInput = new FrmBankchooseretinput029();
                            retInput.ShowDialog();
                            string retinfo = retInput.retinfo;
                            if (string.IsNullOrEmpty(retinfo))
                            {
                                MessageBox.Show("二维码信息为空,不能退货！");
                                return result;
                            }
                            char[] separator2 = new char[]
                            {
                                '/'
                            };
                            // retinfo is expected as two '/'-separated values. Fewer than two
                            // parts aborts. Only the first two are sent, as the QR card number and
                            // order number, each padded to 50.
                            string[] retParts = retinfo.Split(separator2);
                            if (retParts.Length < 2)
                            {
                                MessageBox.Show("请确认您是否输入有误!");
                                return result;
                            }
                            str.transType = this.fun(2, "47");
                            str.QRCardNo = this.fun(50, retParts[0]);
                            str.QROrderNo = this.fun(50, retParts[1]);
                        }
                        else
                        {
                            // A card cancel or return uses request type 04, while the QR branch
                            // above uses 47.
                            str.transType = this.fun(2, "04");
                        }
                        // A same-day cancel sends the reference number and transaction date taken
                        // from memo parts 0 and 1, each padded to 8. It does not send a terminal
                        // ID.
                        if (days >= 0 && days < 1)
                        {
                            result.TransType = TransType.Cancel;
                            str.transAmount = this.fun(12, amountStr);
                            // A memo of 18 characters or fewer is rejected even after it passes
                            // the four-part check. For example, "a/b/c/01/999" has five parts but
                            // is only 12 characters long, so it fails here.
                            if (input.Memo.Length > 18)
                            {
                                str.ReferNo = this.fun(8, memoParts[0].ToString());
                                str.TransDate = this.fun(8, memoParts[1].ToString());
                            }
                            else
                            {
                                result.MessageText = "请确认您是否输入有误!";
                                return result;
                            }
                        }
                        else
                        {
                            // An older transaction is sent as a return. It also needs the terminal
                            // ID from the third memo part, padded to 15.
                            result.TransType = TransType.Return;
                            str.transAmount = this.fun(12, amountStr);
                            if (input.Memo.Length > 18)
                            {
                                str.ReferNo = this.fun(8, memoParts[0].ToString());
                                str.TransDate = this.fun(8, memoParts[1].ToString());
                                str.TerminalId = this.fun(15, memoParts[2].ToString());
                            }
                            else
                            {
                                result.MessageText = "请确认您是否输入有误!";
                                return result;
                            }
                        }
                        break;
                    }
                // Query, settle and sign-in send only a request type plus the two IDs. transAmount
                // stays unset, so the amount read back below is empty.
                case "I":
                    result.TransType = TransType.Query;
                    str.transType = this.fun(2, "10");
                    break;
                case "0":
                    result.TransType = TransType.Settle;
                    str.transType = this.fun(2, "15");
                    break;
                case "P":
                    // Both print request types are reported back as PrintLast.
                    result.TransType = TransType.PrintLast;
                    str.transType = this.fun(2, "13");
                    if (input.ReferenceNo.Length > 0)
                    {
                        // Only the first 8 characters are sent; a shorter ReferenceNo is sent
                        // padded with spaces. An empty one leaves ReferNo unset for the reprint.
                        str.ReferNo = this.fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    }
                    break;
                case "A":
                    result.TransType = TransType.SignIn;
                    str.transType = this.fun(2, "09");
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            // Only the file deletion and the native call are guarded. A missing library, a missing
            // export or a file error becomes a connection-failure message with Response 0.
            try
            {
                if (System.IO.File.Exists(printFile))
                {
                    System.IO.File.Delete(printFile);
                }
                misposTrans(ref str, ref output);
            }
            catch (Exception ex)
            {
                string messageText = "连接银联pos失败:" + ex.Message;
                result.MessageText = messageText;
                return result;
            }
            // The terminal fills fixed-width arrays, so each value has its trailing NULs removed
            // and is then trimmed of spaces before use.
            string rspMessage = new string(output.RspMessage).TrimEnd(new char[]
            {
                '\0'
            }).Trim();
            // The response message is logged before the code is checked, so failed transactions
            // are logged too.
            GLog.WriteLog(rspMessage.ToString());
            string rspCode = new string(output.RspCode).TrimEnd(new char[]
            {
                '\0'
            }).Trim();
            // Both branches only log the same eight values and do not change result. The success
            // branch differs only in showing a blank amount as twelve zeros.
            if (rspCode == "00")
            {
                string cardNo = new string(output.CardNo).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                // The amount is read back from the request, not from the response's Amount field.
                // new string on a null array gives an empty string, which is why the all-zero
                // default is needed.
                string transAmount = new string(str.transAmount).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                if (transAmount.Trim() == "")
                {
                    transAmount = "000000000000";
                }
                // ReferNo is padded on the right with zeros to 8 characters, so a returned "1234"
                // becomes "12340000".
                string referNo = new string(output.ReferNo).TrimEnd(new char[]
                {
                    '\0'
                }).Trim().PadRight(8, '0');
                string transDate = new string(output.transdate).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                string terminalId = new string(output.TerminalId).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                // GetLastStr keeps only the last four characters of the QR card number for the
                // log.
                string qrCardTail = this.GetLastStr(new string(output.QRCardNo).TrimEnd(new char[]
                {
                    '\0'
                }), 4);
                GLog.WriteLog(string.Concat(new string[]
                {
                    " 参数1：",
                    rspCode,
                    " 参数2：",
                    rspMessage,
                    " 参数3：",
                    cardNo,
                    " 参数4：",
                    transAmount,
                    " 参数5：",
                    referNo,
                    " 参数6：",
                    transDate,
                    " 参数7：",
                    terminalId,
                    " 参数8：",
                    qrCardTail
                }));
            }
            else
            {
                string cardNo = new string(output.CardNo).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                string transAmount = new string(str.transAmount).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                string referNo = new string(output.ReferNo).TrimEnd(new char[]
                {
                    '\0'
                }).Trim().PadRight(8, '0');
                string transDate = new string(output.transdate).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                string terminalId = new string(output.TerminalId).TrimEnd(new char[]
                {
                    '\0'
                }).Trim();
                string qrCardTail = this.GetLastStr(new string(output.QRCardNo).TrimEnd(new char[]
                {
                    '\0'
                }), 4);
                GLog.WriteLog(string.Concat(new string[]
                {
                    " 参数1：",
                    rspCode,
                    " 参数2：",
                    rspMessage,
                    " 参数3：",
                    cardNo,
                    " 参数4：",
                    transAmount,
                    " 参数5：",
                    referNo,
                    " 参数6：",
                    transDate,
                    " 参数7：",
                    terminalId,
                    " 参数8：",
                    qrCardTail
                }));
            }
            // For every call that reaches the terminal, returnbank.txt in the startup folder is
            // replaced with this call's response message plus a fixed suffix. Earlier contents are
            // not kept.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", rspMessage + "----北京捷文科技建行测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", rspMessage + "----北京捷文科技建行测试日志");
            }
            if (rspCode == "00")
            {
                // Only sales, cancels and returns build the memo that a later cancel or return
                // parses. Query, settle, sign-in and print succeed with an empty card number,
                // reference and memo and a zero amount.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo = new string(output.CardNo).TrimEnd(new char[]
                    {
                        '\0'
                    }).Trim();
                    string transAmount = new string(str.transAmount).TrimEnd(new char[]
                    {
                        '\0'
                    }).Trim();
                    if (transAmount.Trim() == "")
                    {
                        transAmount = "000000000000";
                    }
                    // A blank card number is replaced by nineteen 9s, so CardNo is never empty on
                    // a successful sale, cancel or return.
                    if (cardNo.Trim() == "")
                    {
                        cardNo = "9999999999999999999";
                    }
                    string referNo = new string(output.ReferNo).TrimEnd(new char[]
                    {
                        '\0'
                    }).Trim().PadRight(8, '0');
                    string transDate = new string(output.transdate).TrimEnd(new char[]
                    {
                        '\0'
                    }).Trim();
                    string terminalId = new string(output.TerminalId).TrimEnd(new char[]
                    {
                        '\0'
                    }).Trim();
                    string qrCardTail = this.GetLastStr(new string(output.QRCardNo).TrimEnd(new char[]
                    {
                        '\0'
                    }), 4);
                    decimal amountInYuan = Math.Round(Convert.ToDecimal(transAmount) / 100m, 2);
                    // The memo layout is referNo/transDate/terminalId/payMode/999. The
                    // cancel/return path reads parts 0 to 3 by position, so their order and the
                    // '/' separators must not change. For example, reference 12345678, date D,
                    // terminal T and payMode 03 give "12345678/D/T/03/999".
                    string memo = referNo + "/" + transDate + "/" + terminalId + "/" + payMode + "/" + "999";
                    result.Response = 1;
                    result.CardNo = cardNo;
                    // The amount returned is the caller's own input, not a value read from the
                    // terminal's reply.
                    result.Amount = input.Amount;
                    result.ReferenceNo = referNo;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = memo;
                    result.MessageText = "";
                }
                else
                {
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0m;
                    result.ReferenceNo = "";
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // On failure Response stays 0. The code and the terminal's text are joined without
                // a separator, so code AB with text X appears as "ABX" after the prefix.
                result.MessageText = "交易失败，响应码：" + rspCode + rspMessage;
            }
            return result;
        }


        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count makes PadLeft
        /// throw.
        /// </summary>
        protected string Space(int count)
        {
            string text = string.Empty.PadLeft(count, ' ');
            return text;
        }
        /// <summary>
        /// Returns the last num characters, or str unchanged when it is not longer than num.
        /// ("6222001234", 4) gives "1234", and ("12", 4) gives "12". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }
        /// <summary>
        /// This is the response record that misposTrans fills. Its fields are laid out in
        /// declaration order, and each is a fixed run of characters of SizeConst length, so the
        /// order and sizes must match the native definition exactly. CallMeth reads only RspCode,
        /// RspMessage, CardNo, ReferNo, transdate, TerminalId and QRCardNo.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;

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

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            /// <summary>
            /// Holds two characters. After trimming, "00" is the only value CallMeth treats as
            /// success.
            /// </summary>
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

            /// <summary>
            /// Holds up to 100 characters of text. It is logged, written to returnbank.txt and
            /// appended to the failure message.
            /// </summary>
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

            /// <summary>
            /// Only its last four characters reach the log, and it is not copied into the result.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// This is the request record passed by reference to misposTrans, and its declaration order
        /// and SizeConst values fix the layout. Every call that reaches the terminal sets
        /// transType, platId and operId. Depending on the code, CallMeth also sets transAmount,
        /// QRCardNo, QROrderNo, ReferNo, TransDate and TerminalId, and leaves the other fields
        /// unset.
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Holds the two-character request type chosen in CallMeth. It is 05 for a card sale,
            /// 46 for a QR sale, 04 for a card cancel or return and 47 for a QR cancel or return.
            /// Query, settle, print and sign-in use 10, 15, 13 and 09.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;

            /// <summary>
            /// Filled from the second memo part for cancels and returns.
            /// </summary>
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

            /// <summary>
            /// Filled from the first memo part for cancels and returns, or from the first eight
            /// characters of ReferenceNo for a print.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;

            /// <summary>
            /// Sent only on the return path, when the original transaction is not from today.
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
            /// Filled from the sale dialog's QR code, or from the typed-in QR card number for a QR
            /// cancel or return.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

    }
}
