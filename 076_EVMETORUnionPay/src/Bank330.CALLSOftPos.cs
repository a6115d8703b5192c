/*
 * Drives a payment terminal library through one native export. Request maps each transaction type
 * to a one-letter code. CallMeth builds a fixed-width text request from the operator ID, the
 * amount, and either a pay code or the stored memo, and CallSoftPos.CreditTrans loads rcbpay.dll,
 * passes the request and returns the reply text. The first two characters of the reply are a
 * result code. "00" is success, and "07" sends pay, void and refund requests into a loop that asks
 * the operator through a dialog and resends a query until "00" comes back or the operator gives
 * up. On success the reference number is cut from a fixed byte range of the GB2312-encoded reply
 * and stored, with the channel and amount, in Memo, in the slash-separated form that void and
 * refund later read back.
 */
using System;
using System.Windows.Forms;
using System.Text;

using System.Diagnostics;//进程
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 调用POS
    /// </summary>
    public class Bank330 : BankBase
    {
        public Bank330()
        {
            BankCode = "330";
            BankName = "新大陆RCBPay";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // Query, SignIn, both print types and Settle all map to "0", so each sends the same
            // request built in the "0" branch of CallMeth and comes back marked as Settle.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "0");
                case TransType.SignIn:
                    return CallMeth(input, "0");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "0");
                case TransType.Settle:
                    return CallMeth(input, "0");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Response is set to 1 only when the reply code is "00". Every early return, including a
        /// rejected pay code, a library exception and an empty reply, leaves Response at 0 with the
        /// reason in MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm OutPut = new BankParm();
            string TparmBankNo = "银联卡";
            string filename1 = "toprint.txt";
            OutPut.Response = 0;
            string str_money = string.Empty;
            // Pads the operator ID to 10 characters. An ID longer than 10 after trimming is cut to
            // its first 10 characters.
            string cashier = input.OperID.Trim().PadRight(10).Substring(0, 10);
            string str_inFile = "";
            string str_outFile = Util.Space(1024);

            switch (ls_transType)
            {
                //销售
                case "C":
                    OutPut.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 zero-padded digits: 12.34 gives 1234 and
                    // then "000000001234". Convert.ToInt32 rounds to the nearest whole number,
                    // with ties to even, so a third decimal place is rounded rather than cut.
                    Int32 amttemp = Convert.ToInt32(input.Amount * 100);
                    str_money = amttemp.ToString().PadLeft(12, '0');
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        TparmBankNo = "银联卡";
                        // A card sale without a pay code is laid out as cashier (10), then "C",
                        // then amount (12), then blank fields of 38, 32 and 6, which is 99
                        // characters in all.
                        str_inFile = cashier + "C" + str_money + Space(38).ToString() + Space(32).ToString() + Space(6).ToString();
                    }
                    else
                    {
                        // A pay code passes only if its untrimmed length is over 12 and its
                        // trimmed length is under 25, so a code of 13 to 24 characters without
                        // surrounding spaces is accepted. Anything else is treated as not scanned.
                        if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                        {
                            OutPut.MessageText = "请扫码交易!";
                            return OutPut;
                        }
                        // The channel name returned here is the first part of Memo on success. An
                        // empty result stops the sale before the library is called.
                        TparmBankNo = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(TparmBankNo) || TparmBankNo == "")
                        {
                            OutPut.MessageText = "只支持微信支付宝银联二维码！";
                            return OutPut;
                        }
                        // The trimmed pay code fills the 32-character field, padded with spaces,
                        // so the request stays at 99 characters.
                        str_inFile = cashier + "C" + str_money + Space(38).ToString() + input.PayCode.Trim() + Space(32 - input.PayCode.Trim().Length) + Space(6).ToString();
                    }
                    break;
                //撤销、退货
                case "D":
                case "R":
                    Int32 temp2 = Convert.ToInt32(input.Amount * 100);
                    str_money = temp2.ToString().PadLeft(12, '0');
                    // Memo is read as channel/reference/amount, the form this method writes on
                    // success. Part 0 becomes the channel for the new Memo and part 1 the original
                    // reference. A Memo without a slash has no part 1, and a reference over 38
                    // characters makes the Space count negative. Either case throws outside the
                    // try block, so the exception reaches the caller.
                    string[] arrList = input.Memo.Split('/');
                    TparmBankNo = arrList[0];
                    GLog.WriteLog("调用退货接口");
                    OutPut.TransType = TransType.Return;
                    // Void and refund both send "R", so the library gets the same request for
                    // either. The original reference goes in the 38-character field that a sale
                    // leaves blank.
                    str_inFile = cashier + "R" + str_money + arrList[1].Trim() + Space(38 - arrList[1].Trim().Length) + Space(32).ToString() + Space(6).ToString();
                    break;
                //结算
                case "0":
                    OutPut.TransType = TransType.Settle;
                    // "0" plus twelve zeros takes the place of the type letter and amount, keeping
                    // the 99-character layout.
                    str_inFile = cashier + "0000000000000" + Space(38).ToString() + Space(32).ToString() + Space(6).ToString();
                    break;
                default:
                    OutPut.MessageText = "没有此交易类型";
                    return OutPut;
            }

            try
            {
                // The receipt file is deleted before each call so that a file left by an earlier
                // transaction is not handed back in PrintFile.
                if (File.Exists(filename1)) { File.Delete(filename1); }
                GLog.WriteLog("330传入参数：" + str_inFile);
                str_outFile = CallSoftPos.CreditTrans(str_inFile, "rcbpay.dll");
                GLog.WriteLog("330传出参数：" + str_outFile.ToString().Trim());
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                OutPut.MessageText = "银联接口异常：" + ex.Message;
                return OutPut;
            }

            string So = "";
            bool needQuery = false;
            // A blank reply returns at once, before the query loop, so no follow-up query is sent
            // for it.
            if (str_outFile.Trim().Length < 1)
            {
                needQuery = true;
                OutPut.MessageText = "银联接口调用异常，返回空串";
                return OutPut;
            }
            So = str_outFile.Substring(0, 2);
            if (So == "07")
            {
                needQuery = true;
            }
            // Only pay, void and refund enter the loop. For "0" requests a "07" reply falls
            // through to the failure branch.
            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
            {
                while (needQuery)
                {
                    // Each pass waits half a second and then asks the operator. "ESC" or an empty
                    // choice ends with Response 0. Any other value sends a query ("Q" plus twelve
                    // zeros) and loops again unless the reply starts with "00".
                    Thread.Sleep(500);
                    dotNetPOS.FrmBankSelectquery107 frmQuery = new dotNetPOS.FrmBankSelectquery107();
                    frmQuery.ShowDialog();
                    string bankNo = frmQuery.bankNo;
                    if (bankNo == "ESC" || string.IsNullOrEmpty(bankNo))
                    {
                        OutPut.MessageText = "银行卡类取消交易";
                        GLog.WriteLog(OutPut.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return OutPut;
                    }
                    str_inFile = cashier + "Q000000000000" + Space(38).ToString() + Space(32).ToString() + Space(6).ToString();
                    GLog.WriteLog("补录信息" + str_inFile.ToString());
                    str_outFile = CallSoftPos.CreditTrans(str_inFile, "rcbpay.dll");
                    GLog.WriteLog("补录结果：" + str_outFile.ToString());
                    if (str_outFile.Length < 1)
                    {
                        needQuery = true;
                    }
                    else
                    {
                        So = str_outFile.Substring(0, 2);
                        if (So == "00")
                        {
                            needQuery = false;
                        }
                        else
                        {
                            needQuery = true;
                            MessageBox.Show("再次查询银联接口返回:" + str_outFile);
                        }
                    }
                }
            }

            // The offsets below count GB2312 bytes, not characters, so double-byte text earlier in
            // the reply shifts them away from string indexes.
            Encoding gbEncoding = Encoding.GetEncoding("GB2312");
            byte[] byteArray = gbEncoding.GetBytes(str_outFile);
            if (So == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //卡号
                    string BankCard = "99999999999999999999";
                    //银行参考号
                    string BankNo = gbEncoding.GetString(byteArray, 161, 38).Trim();
                    // The reference is the 38 bytes from byte 161. The card number is always
                    // twenty nines, and a blank reference is replaced by "123456".
                    string BankStr = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    // The new Memo joins the channel, the reference and the amount rounded to two
                    // places, in the order a later void or refund splits it.
                    string MemoBank = TparmBankNo + "/" + BankNo + "/" + BankStr;
                    OutPut.Response = 1;
                    OutPut.CardNo = BankCard;
                    OutPut.Amount = input.Amount;
                    if (string.IsNullOrEmpty(BankNo))
                    {
                        OutPut.ReferenceNo = "123456";
                    }
                    else
                    {
                        OutPut.ReferenceNo = BankNo;
                    }
                    OutPut.PrintFile = filename1;
                    OutPut.OperID = input.OperID;
                    OutPut.OperName = input.OperName;
                    OutPut.Memo = MemoBank;
                    OutPut.MessageText = "";
                }
                else
                {
                    // Non-payment requests report success with an empty card number, reference and
                    // memo and a zero amount.
                    OutPut.Response = 1;
                    OutPut.CardNo = "";
                    OutPut.Amount = 0;
                    OutPut.ReferenceNo = "";
                    OutPut.PrintFile = filename1;
                    OutPut.OperID = input.OperID;
                    OutPut.OperName = input.OperName;
                    OutPut.Memo = "";
                    OutPut.MessageText = "";
                }
            }
            else
            {
                OutPut.Response = 0;
                // The failure text is the 64 bytes after the code with every space removed,
                // appended to the code.
                string BankError = gbEncoding.GetString(byteArray, 2, 64).Trim().Replace(" ", "");
                OutPut.MessageText = "交易失败，返回码:" + So + BankError;
            }
            return OutPut;
        }

        #region "公用"
        /// <summary>
        /// Keeps the last num characters: ("1234567", 4) gives "4567". A string of num characters
        /// or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int need = 0;
            if (str.Length > num)
            {
                need = str.Length - num;
                str = str.Substring(need, num);
            }
            return str;
        }

        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException,
        /// which limits how long a padded field's content may be.
        /// </summary>
        protected string Space(int count)
        {
            string strcount = string.Empty.PadLeft(count, ' ');
            return strcount;
        }
        #endregion

        public class CallSoftPos
        {
            /// <summary>
            /// Both parameters are StringBuilders so the native function gets a writable buffer for
            /// each. The input is copied into one and the reply is read from the other.
            /// </summary>
            private delegate int CreditTransABC(StringBuilder xmlstr, StringBuilder xmlout);

            public static string CreditTrans(string strinbuff, string dll_path)
            {
                // The reply buffer is sized at 1024 characters, which bounds what the native side
                // can write.
                StringBuilder strout = new StringBuilder(1024);
                StringBuilder pszDecrypted = new StringBuilder(1024);
                strout.Append(strinbuff);
                int module = NativeMethod.LoadLibrary(dll_path);
                // A library that fails to load yields an empty string rather than an exception.
                // CallMeth reports that as an empty reply, and inside the query loop it asks the
                // operator again.
                if (module == 0)
                    return string.Empty;
                // The export is looked up by name on every call, and the library is loaded and
                // freed around each transaction.
                IntPtr intPtr = NativeMethod.GetProcAddress(module, "ScanQRcodePay");
                CreditTransABC invoker = (CreditTransABC)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(CreditTransABC));
                // The native return value is discarded. Only the text written to the output buffer
                // decides the result.
                invoker(strout, pszDecrypted);
                NativeMethod.FreeLibrary(module);
                return pszDecrypted.ToString();
            }
        }

        public static class NativeMethod
        {
            /// <summary>
            /// These kernel32 imports load the terminal library at run time, so dll_path chooses
            /// the file instead of a fixed DllImport path.
            /// </summary>
            [DllImport("kernel32.dll")]
            public static extern int LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

            [DllImport("kernel32.dll")]
            public static extern IntPtr GetProcAddress(int hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

            [DllImport("kernel32.dll")]
            public static extern bool FreeLibrary(int hModule);
        }
    }
}
