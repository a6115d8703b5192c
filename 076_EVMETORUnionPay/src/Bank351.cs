/*
 * Builds a 0x1C-separated ASCII request in a 2048-byte buffer, passes it to a native stdcall
 * function together with a configuration file path, and turns the separated reply back into a
 * BankParm. Request maps each TransType to a one-letter code. CallMeth picks a two-digit code for
 * that letter and writes header and body fields at fixed byte offsets. After the call, a nonzero
 * return code becomes a failure message. Otherwise the reply is split on the separator, and a
 * successful pay, cancel or return takes its card number, reference and memo from reply fields 10,
 * 15, 16 and 18. The memo built on success has the same four slash-separated positions that the
 * cancel/return branch reads back from input.Memo.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;    

    /// <summary>
    /// Implements BankBase for one device interface, and keeps no state between calls other than
    /// the identity set in the constructor.
    /// </summary>
    public class Bank351 : BankBase
    {
        /// <summary>
        /// Sets the code, display name and NeedRefNo flag. Callers can read these before any
        /// request is made.
        /// </summary>
        public Bank351()
        {
            this.BankCode = "351";
            this.BankName = "建行MISPOS(2016-04-07)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// The native entry point takes three caller-owned byte buffers: a null-terminated ASCII
        /// config path, the request and a response buffer that the callee fills. No lengths are
        /// passed, so the 0x800-byte sizes in CallMeth are the only room the callee gets.
        /// </summary>
        [DllImport("c:\\gmc\\Proxydll.DLL", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);
        /// <summary>
        /// Returns count spaces, so 0 gives an empty string. A negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            return string.Empty.PadLeft(count, ' ');
        }
        /// <summary>
        /// Turns one reply byte into a one-character string through Encoding.ASCII. Bytes of 0x80
        /// and above come out as '?', so any GB2312 text in the reply is lost in the '|'-joined
        /// copy that CallMeth parses.
        /// </summary>
        private string fun_tran(byte str)
        {
            byte[] array = new byte[1];
            array[0] = Convert.ToByte((int)str);
            return Convert.ToString(Encoding.ASCII.GetString(array));
        }
        /// <summary>
        /// Copies the raw UTF-16 code units, two bytes per char in machine byte order, so "AB"
        /// gives 4 bytes. This is not a one-byte-per-char encoding like the ASCII used elsewhere in
        /// the file.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * 2];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        /// <summary>
        /// Both print types share the "P" request. Any TransType without a case returns a BankParm
        /// holding only a message, and the native function is not called.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch(input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                case TransType.Query:
                    return this.CallMeth(input, "Q");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
            }
            return new BankParm { MessageText = "没有此接口" };
        }
        /// <summary>
        /// Runs in three stages: fill sendPoint for the given code, call the native function inside
        /// a try, then parse desPoint. parm.Response stays 0 on every early return and is set to 1
        /// only on the two success paths at the end.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm=new BankParm();
			parm.Response = 0;
            string filename = @"c:\gmc\config.ini";
            string fileText = @"c:\gmc\template_print.txt";
            string responseStr = string.Empty;
            // Both buffers start zeroed. Request bytes past the last written separator stay 0, and
            // the reply is parsed over the full 2048 bytes, trailing zeros included.
            byte[] sendPoint = new byte[0x800];
            byte[] desPoint = new byte[0x800];
            // 0x1C is the ASCII field-separator byte. Every field boundary in the request is one
            // copy of it, and it is the split point when the reply is parsed.
            byte[] Seperator = new byte[] { 0x1c };
            string ls_amount = string.Empty;
            string ls_originalID = string.Empty;
            string ls_CESN = string.Empty;
            // These defaults match the widths used when they are copied into the request: 6 bytes
            // for the reference and 8 for ls_BSSN.
            string ls_Refer = Space(6);
            string ls_BSSN = Space(8);
            string ls_SPT = "00";
            string ls_PINBlock = string.Empty;
            string ls_track2 = string.Empty;
            // This default stays in place unless the pay branch or the memo overrides it. It only
            // matters for C, D and R, where it ends up in the success memo.
            string ls_ispayType = "银联卡";
            string Chars = string.Empty;
            string ls_rspjymd = string.Empty;
            string ls_rspjylsh = string.Empty;
            byte[] Bytes, Bytes1, Bytes2, Bytes3, Bytes4, Bytes5, Bytes8, Bytes9;
            int result;
            // A pay with no PayCode uses code "01" and the card type. A pay with a code uses "92",
            // the pay type from Util.confirmPayType ("其它" when that is empty), and the trimmed
            // code as ls_track2, which is later placed at offset 30.
            if (ls_transType == "C")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_SPT = "01";
                    ls_ispayType ="银联卡";
                }
                else
                {
                   
                    ls_ispayType = Util.confirmPayType(input.PayCode);
                    if (String.IsNullOrEmpty(ls_ispayType)||ls_ispayType == "")
                    {
                        ls_ispayType = "其它";
                    }
                    ls_SPT = "92";
                    ls_track2 = input.PayCode.Trim();
                }
            }
            switch (ls_transType)
            {
                case "C":       //消费
                    parm.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 zero-padded digits, e.g. 12.34 → 1234 →
                    // "000000001234". Convert.ToInt32 rounds half to even (0.125 → 12.5 → 12) and
                    // throws OverflowException above 21474836.47. This happens before the try, so
                    // the exception reaches the caller.
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // 0x25 is 37, so the PIN block becomes 37 '0' characters. The request layout
                    // below never copies it.
                    ls_PINBlock = ls_PINBlock.PadLeft(0x25, '0');
                    Chars = ls_SPT;
                    ls_rspjymd = "1";
                    ls_rspjylsh="1";                   
                   
                    Bytes = Encoding.ASCII.GetBytes(Chars);
                    Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                    Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                    Bytes3 = Encoding.ASCII.GetBytes(ls_amount);
                    Bytes5 = Encoding.ASCII.GetBytes(ls_track2);
                    Encoding.ASCII.GetBytes(ls_PINBlock);
                    // Pay layout: the code at bytes 0–1, then "1" at 3 and "1" at 5, each followed
                    // by a separator. Separators also fill bytes 7 and 8, the 12 amount digits go
                    // at 9–20, and nine separators fill 21–29.
                    Array.Copy(Bytes, 0, sendPoint, 0, 2);
                    Array.Copy(Seperator, 0, sendPoint, 2, 1);
                    Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                    Array.Copy(Seperator, 0, sendPoint, 4, 1);
                    Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                    Array.Copy(Seperator, 0, sendPoint, 6, 1);
                    //表头
                    Array.Copy(Seperator, 0, sendPoint, 7, 1);
                    //表体
                    Array.Copy(Seperator, 0, sendPoint, 8, 1);
                    Array.Copy(Bytes3, 0, sendPoint, 9, 12);
                    Array.Copy(Seperator, 0, sendPoint, 21, 1);
                    Array.Copy(Seperator, 0, sendPoint, 22, 1);
                    Array.Copy(Seperator, 0, sendPoint, 23, 1);
                    Array.Copy(Seperator, 0, sendPoint, 24, 1);
                    Array.Copy(Seperator, 0, sendPoint, 25, 1);
                    Array.Copy(Seperator, 0, sendPoint, 26, 1);
                    Array.Copy(Seperator, 0, sendPoint, 27, 1);
                    Array.Copy(Seperator, 0, sendPoint, 28, 1);
                    Array.Copy(Seperator, 0, sendPoint, 29, 1);
                    // For "01" the request ends with two separators at 30 and 31. For "92" the
                    // code bytes start at 30 and the two separators follow them, e.g. an 18-byte
                    // code fills 30–47 with separators at 48 and 49.
                    if (Chars == "01")
                    {
                        Array.Copy(Seperator, 0, sendPoint, 30, 1);
                        Array.Copy(Seperator, 0, sendPoint, 31, 1);
                    }
                    else if (Chars == "92")
                    {
                        Array.Copy(Bytes5, 0, sendPoint, 30, Bytes5.Length);
                        Array.Copy(Seperator, 0, sendPoint, 30 + Bytes5.Length, 1);
                        Array.Copy(Seperator, 0, sendPoint, 31 + Bytes5.Length, 1);
                    }
                    break;
                // D and R share one branch, and the day difference decides which request is built.
                // The TransType the caller sent does not decide it, so a same-day "R" is sent and
                // reported as Cancel, and an older "D" as Return.
                case "D":       //撤消
                case "R":       //退货
                    parm.TransType = TransType.Cancel;
                    DateTime ldt_now = DateTime.Now.Date;
                    DateTime ldt_current = input.OperDate.Date;
                    // Both dates are truncated to midnight on the local clock. A transaction from
                    // today gives 0 and takes the cancel path, one from yesterday gives 1. An
                    // OperDate in the future gives a negative count, which also goes to the return
                    // path.
                    int int_day = (ldt_now - ldt_current).Days;
                   
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    string ls_memoStr = input.Memo;
                    // Memo must split into at least four '/' pieces. A null Memo throws
                    // NullReferenceException. Fewer pieces show a message box and return with
                    // Response 0, without setting MessageText. The pieces map to original ID,
                    // CESN, BSSN and pay type in that order.
                    string[] memoStr = ls_memoStr.Split('/');
                    if (memoStr.Length > 3)
                    {
                        ls_originalID= memoStr[0].ToString();
                        ls_CESN=memoStr[1].ToString();
                        ls_BSSN=memoStr[2].ToString();
                        ls_ispayType=memoStr[3].ToString();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return parm;
                    }
                    
                   
                    if (int_day >= 0 && int_day < 1)
                    {
                        parm.TransType = TransType.Cancel;
                        // A same-day card cancel uses "02" and copies the first 6 bytes of the
                        // original ID to 22–27. A memo piece shorter than 6 ASCII chars makes
                        // Array.Copy throw ArgumentException outside the try.
                        if (ls_ispayType == "银联卡")
                        {
                            ls_SPT = "02";
                            ls_rspjymd = "1";
                            ls_rspjylsh = "1";
                            Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                            Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                            Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                            Bytes3 = Encoding.ASCII.GetBytes(ls_amount);
                            Bytes4 = Encoding.ASCII.GetBytes(ls_originalID);
                            Array.Copy(Bytes, 0, sendPoint, 0, 2);
                            Array.Copy(Seperator, 0, sendPoint, 2, 1);
                            Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                            Array.Copy(Seperator, 0, sendPoint, 4, 1);
                            Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                            Array.Copy(Seperator, 0, sendPoint, 6, 1);
                            //表头
                            Array.Copy(Seperator, 0, sendPoint, 7, 1);
                            Array.Copy(Seperator, 0, sendPoint, 8, 1);
                            Array.Copy(Bytes3, 0, sendPoint, 9, 12);
                            Array.Copy(Seperator, 0, sendPoint, 21, 1);
                            //表体
                            Array.Copy(Bytes4, 0, sendPoint, 22, 6);
                            Array.Copy(Seperator, 0, sendPoint, 28, 1);
                            Array.Copy(Seperator, 0, sendPoint, 29, 1);
                            Array.Copy(Seperator, 0, sendPoint, 30, 1);
                            Array.Copy(Seperator, 0, sendPoint, 31, 1);
                            Array.Copy(Seperator, 0, sendPoint, 32, 1);
                            Array.Copy(Seperator, 0, sendPoint, 33, 1);
                            Array.Copy(Seperator, 0, sendPoint, 34, 1);
                            Array.Copy(Seperator, 0, sendPoint, 35, 1);
                            Array.Copy(Seperator, 0, sendPoint, 36, 1);
                            Array.Copy(Seperator, 0, sendPoint, 37, 1);
                        }
                        else {
                            ls_SPT = "94";
                            ls_rspjymd = "1";
                            ls_rspjylsh = "1";
                            Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                            Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                            Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                            Bytes3 = Encoding.ASCII.GetBytes(ls_amount);
                            Bytes4 = Encoding.ASCII.GetBytes("000000000000");
                            Bytes9 = Encoding.ASCII.GetBytes(ls_BSSN);
                            Array.Copy(Bytes, 0, sendPoint, 0, 2);
                            Array.Copy(Seperator, 0, sendPoint, 2, 1);
                            Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                            Array.Copy(Seperator, 0, sendPoint, 4, 1);
                            Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                            Array.Copy(Seperator, 0, sendPoint, 6, 1);
                            //表头
                            Array.Copy(Seperator, 0, sendPoint, 7, 1);
                            Array.Copy(Seperator, 0, sendPoint, 8, 1);
                            Array.Copy(Bytes3, 0, sendPoint, 9, 12);
                            Array.Copy(Seperator, 0, sendPoint, 21, 1);
                            Array.Copy(Seperator, 0, sendPoint, 22, 1);
                            Array.Copy(Seperator, 0, sendPoint, 23, 1);
                            Array.Copy(Bytes4, 0, sendPoint, 24, 12);
                            Array.Copy(Seperator, 0, sendPoint, 36, 1);
                            //表体
                            Array.Copy(Seperator, 0, sendPoint, 37, 1);
                            Array.Copy(Bytes9, 0, sendPoint, 38, 8);
                            Array.Copy(Seperator, 0, sendPoint, 46, 1);
                            Array.Copy(Seperator, 0, sendPoint, 47, 1);
                            Array.Copy(Seperator, 0, sendPoint, 48, 1);
                            Array.Copy(Seperator, 0, sendPoint, 49, 1);
                            Array.Copy(Seperator, 0, sendPoint, 50, 1);
                        }
                    }
                    else
                    {
                        parm.TransType = TransType.Return;
                        // A card return uses "03", the first 12 bytes of ls_CESN at 24–35 and the
                        // first 8 bytes of ls_BSSN at 38–45. This needs memo pieces of at least 12
                        // and 8 ASCII chars.
                        if (ls_ispayType == "银联卡")
                        {
                            //银联卡退货
                            ls_SPT = "03";
                            ls_rspjymd = "1";
                            ls_rspjylsh = "1";
                          
                            Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                            Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                            Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                            Bytes3 = Encoding.ASCII.GetBytes(ls_amount);
                            Bytes5 = Encoding.ASCII.GetBytes(ls_CESN);
                            Bytes8 = Encoding.ASCII.GetBytes(ls_BSSN);
                            
                            Array.Copy(Bytes, 0, sendPoint, 0, 2);
                            Array.Copy(Seperator, 0, sendPoint, 2, 1);
                            Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                            Array.Copy(Seperator, 0, sendPoint, 4, 1);
                            Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                            Array.Copy(Seperator, 0, sendPoint, 6, 1);
                            //表头
                            Array.Copy(Seperator, 0, sendPoint, 7, 1);
                            Array.Copy(Seperator, 0, sendPoint, 8, 1);
                            Array.Copy(Bytes3, 0, sendPoint, 9, 12);
                            Array.Copy(Seperator, 0, sendPoint, 21, 1);
                            Array.Copy(Seperator, 0, sendPoint, 22, 1);
                            Array.Copy(Seperator, 0, sendPoint, 23, 1);
                            Array.Copy(Bytes5, 0, sendPoint, 24, 12);
                            Array.Copy(Seperator, 0, sendPoint, 36, 1);
                            //表体
                            Array.Copy(Seperator, 0, sendPoint, 37, 1);
                            Array.Copy(Bytes8, 0, sendPoint, 38, 8);
                            Array.Copy(Seperator, 0, sendPoint, 46, 1);
                            Array.Copy(Seperator, 0, sendPoint, 47, 1);
                            Array.Copy(Seperator, 0, sendPoint, 48, 1);
                            Array.Copy(Seperator, 0, sendPoint, 49, 1);
                            Array.Copy(Seperator, 0, sendPoint, 50, 1);
                        }
                        else {
                            ls_SPT = "94";
                            ls_rspjymd = "1";
                            ls_rspjylsh = "1";
                           

                            Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                            Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                            Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                            Bytes3 = Encoding.ASCII.GetBytes(ls_amount);
                            Bytes4 = Encoding.ASCII.GetBytes("000000000000");
                            Bytes9 = Encoding.ASCII.GetBytes(ls_BSSN);
                            Array.Copy(Bytes, 0, sendPoint, 0, 2);
                            Array.Copy(Seperator, 0, sendPoint, 2, 1);
                            Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                            Array.Copy(Seperator, 0, sendPoint, 4, 1);
                            Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                            Array.Copy(Seperator, 0, sendPoint, 6, 1);
                            //表头
                            Array.Copy(Seperator, 0, sendPoint, 7, 1);
                            Array.Copy(Seperator, 0, sendPoint, 8, 1);
                            Array.Copy(Bytes3, 0, sendPoint, 9, 12);
                            Array.Copy(Seperator, 0, sendPoint, 21, 1);
                            Array.Copy(Seperator, 0, sendPoint, 22, 1);
                            Array.Copy(Seperator, 0, sendPoint, 23, 1);
                            Array.Copy(Bytes4, 0, sendPoint, 24, 12);
                            Array.Copy(Seperator, 0, sendPoint, 36, 1);
                            //表体
                            Array.Copy(Seperator, 0, sendPoint, 37, 1);
                            Array.Copy(Bytes9, 0, sendPoint, 38, 8);
                            Array.Copy(Seperator, 0, sendPoint, 46, 1);
                            Array.Copy(Seperator, 0, sendPoint, 47, 1);
                            Array.Copy(Seperator, 0, sendPoint, 48, 1);
                            Array.Copy(Seperator, 0, sendPoint, 49, 1);
                            Array.Copy(Seperator, 0, sendPoint, 50, 1);
                        }
                    }
                    break;
                case "P":
                    parm.TransType = TransType.PrintLast;
                    // The reference is left-padded with '0' to 6 chars, e.g. "123" → "000123".
                    // Only the first 6 bytes are copied to 10–15, so a longer value is cut. A null
                    // ReferenceNo throws before the try.
                    ls_Refer = input.ReferenceNo.ToString().PadLeft(6, '0');
                    ls_SPT = "61";
                    ls_rspjymd = "1";
                    ls_rspjylsh = "1";
                    Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                    Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                    Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                    Bytes4 = Encoding.ASCII.GetBytes(ls_Refer);

                    Array.Copy(Bytes, 0, sendPoint, 0, 2);
                    Array.Copy(Seperator, 0, sendPoint, 2, 1);
                    Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                    Array.Copy(Seperator, 0, sendPoint, 4, 1);
                    Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                    Array.Copy(Seperator, 0, sendPoint, 6, 1);
                    //表头
                    Array.Copy(Seperator, 0, sendPoint, 7, 1);
                    Array.Copy(Seperator, 0, sendPoint, 8, 1);
                    Array.Copy(Seperator, 0, sendPoint, 9, 1);
                    Array.Copy(Bytes4, 0, sendPoint, 10, 6);
                    Array.Copy(Seperator, 0, sendPoint, 16, 1);
                    Array.Copy(Seperator, 0, sendPoint, 17, 1);
                    Array.Copy(Seperator, 0, sendPoint, 18, 1);
                    Array.Copy(Seperator, 0, sendPoint, 19, 1);
                    Array.Copy(Seperator, 0, sendPoint, 20, 1);
                    Array.Copy(Seperator, 0, sendPoint, 21, 1);
                    Array.Copy(Seperator, 0, sendPoint, 22, 1);
                    Array.Copy(Seperator, 0, sendPoint, 23, 1);
                    //表体
                    break;
                // Sign-in sends only the "51" header and a run of separators over bytes 7–18, with
                // no amount or reference.
                case "A":
                    parm.TransType = TransType.SignIn;
                    ls_SPT = "51";
                    ls_rspjymd = "1";
                    ls_rspjylsh = "1";
                  
                    Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                    Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                    Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);
                    Array.Copy(Bytes, 0, sendPoint, 0, 2);
                    Array.Copy(Seperator, 0, sendPoint, 2, 1);
                    Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                    Array.Copy(Seperator, 0, sendPoint, 4, 1);
                    Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                    Array.Copy(Seperator, 0, sendPoint, 6, 1);
                    //表头
                    Array.Copy(Seperator, 0, sendPoint, 7, 1);
                    Array.Copy(Seperator, 0, sendPoint, 8, 1);
                    Array.Copy(Seperator, 0, sendPoint, 9, 1);
                    Array.Copy(Seperator, 0, sendPoint, 10, 1);
                    Array.Copy(Seperator, 0, sendPoint, 11, 1);
                    Array.Copy(Seperator, 0, sendPoint, 12, 1);
                    Array.Copy(Seperator, 0, sendPoint, 13, 1);
                    Array.Copy(Seperator, 0, sendPoint, 14, 1);
                    Array.Copy(Seperator, 0, sendPoint, 15, 1);
                    Array.Copy(Seperator, 0, sendPoint, 16, 1);
                    Array.Copy(Seperator, 0, sendPoint, 17, 1);
                    Array.Copy(Seperator, 0, sendPoint, 18, 1);
                    //表体
                    break;
                // Uses the same header-plus-separators layout as sign-in, with code "52".
                case "0":
                    parm.TransType = TransType.Settle;
                    ls_SPT = "52";
                    ls_rspjymd = "1";
                    ls_rspjylsh = "1";
                   
                    Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                    Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                    Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);

                    Array.Copy(Bytes, 0, sendPoint, 0, 2);
                    Array.Copy(Seperator, 0, sendPoint, 2, 1);
                    Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                    Array.Copy(Seperator, 0, sendPoint, 4, 1);
                    Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                    Array.Copy(Seperator, 0, sendPoint, 6, 1);
                    //表头
                    Array.Copy(Seperator, 0, sendPoint, 7, 1);
                    Array.Copy(Seperator, 0, sendPoint, 8, 1);
                    Array.Copy(Seperator, 0, sendPoint, 9, 1);
                    Array.Copy(Seperator, 0, sendPoint, 10, 1);
                    Array.Copy(Seperator, 0, sendPoint, 11, 1);
                    Array.Copy(Seperator, 0, sendPoint, 12, 1);
                    Array.Copy(Seperator, 0, sendPoint, 13, 1);
                    Array.Copy(Seperator, 0, sendPoint, 14, 1);
                    Array.Copy(Seperator, 0, sendPoint, 15, 1);
                    Array.Copy(Seperator, 0, sendPoint, 16, 1);
                    Array.Copy(Seperator, 0, sendPoint, 17, 1);
                    Array.Copy(Seperator, 0, sendPoint, 18, 1);
                 
                    //表体
                    break;
                // Uses the same layout as sign-in and settle, with code "04".
                case "Q":
                    parm.TransType = TransType.Query;
                    ls_SPT = "04";
                    ls_rspjymd = "1";
                    ls_rspjylsh = "1";

                    Bytes = Encoding.ASCII.GetBytes(ls_SPT);
                    Bytes1 = Encoding.ASCII.GetBytes(ls_rspjymd);
                    Bytes2 = Encoding.ASCII.GetBytes(ls_rspjylsh);

                    Array.Copy(Bytes, 0, sendPoint, 0, 2);
                    Array.Copy(Seperator, 0, sendPoint, 2, 1);
                    Array.Copy(Bytes1, 0, sendPoint, 3, 1);
                    Array.Copy(Seperator, 0, sendPoint, 4, 1);
                    Array.Copy(Bytes2, 0, sendPoint, 5, 1);
                    Array.Copy(Seperator, 0, sendPoint, 6, 1);
                    //表头
                    Array.Copy(Seperator, 0, sendPoint, 7, 1);
                    Array.Copy(Seperator, 0, sendPoint, 8, 1);
                    Array.Copy(Seperator, 0, sendPoint, 9, 1);
                    Array.Copy(Seperator, 0, sendPoint, 10, 1);
                    Array.Copy(Seperator, 0, sendPoint, 11, 1);
                    Array.Copy(Seperator, 0, sendPoint, 12, 1);
                    Array.Copy(Seperator, 0, sendPoint, 13, 1);
                    Array.Copy(Seperator, 0, sendPoint, 14, 1);
                    Array.Copy(Seperator, 0, sendPoint, 15, 1);
                    Array.Copy(Seperator, 0, sendPoint, 16, 1);
                    Array.Copy(Seperator, 0, sendPoint, 17, 1);
                    Array.Copy(Seperator, 0, sendPoint, 18, 1);
                    
                    //表体
                    break;
                // CallMeth is public, so a code other than the seven handled above returns here
                // without calling the native function.
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            try
            {
                // The template file is deleted before the call, so a file at that path afterwards
                // is not left from an earlier run. On success PrintFile points to this path.
                if (System.IO.File.Exists(fileText))
                {
                    System.IO.File.Delete(fileText);
                }
                // The hex log covers the whole 2048-byte buffer, trailing zero bytes included.
                GLog.WriteLog("请求信息：" + Util.ToHexString(sendPoint));
                
               
                // The path needs an explicit "\0" because the native side receives a bare byte
                // array and no length.
                result = ccbDoTradeSingle(Encoding.ASCII.GetBytes(filename + "\0"), sendPoint, desPoint);
                // Each documented nonzero code maps to its own message, and any other value gets
                // the generic system-error text. All of these return with Response 0.
                if (result != 0)
                {
                    string result_msg;
                    if (result == 1)
                    {
                        result_msg = "入参问题，参数解析失败，检查参数格式";
                    }
                    else if (result == 3)
                    {
                        result_msg = "入参问题，参数为NULL";
                    }
                    else if (result == 5)
                    {
                        result_msg = "初始化失败，检查文件路径或串口配置";
                    }
                    else if (result == -5)
                    {
                        result_msg = "当笔交易未完成，不能进行下一笔交易";
                    }
                    else if (result == -201)
                    {
                        result_msg = "串口初始化失败，检查串口配置";
                    }
                    else if (result == -901)
                    {
                        result_msg = "握手失败";
                    }
                    else if (result == -999)
                    {
                        result_msg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    }
                    else
                    {
                        result_msg = "系统错误，保存comf.log日志文件，联系相关人员";
                    }
                    parm.MessageText = "交易失败，响应码：" + result.ToString () + ": "+result_msg;                   
                    return parm;
                }
            }
            catch (Exception exception)
            {
                GLog.WriteLog ("银联接口异常：" + exception.Message);
                parm.MessageText = "银联接口异常：" + exception.Message;
                return parm;
            }
            // Each separator byte becomes '|' and every other byte goes through fun_tran. The zero
            // bytes after the reply become '\0' characters in the last piece, and non-ASCII bytes
            // become '?'.
            StringBuilder builder1 = new StringBuilder();
            byte[] bytes = desPoint;
            Encoding encoding = Encoding.GetEncoding("GB2312");
            foreach (byte num in bytes)
            {
                if (num == 0x1c)
                {
                    builder1.Append("|");
                }
                else
                {
                    builder1.Append(this.fun_tran(num));
                }
            }
            GLog.WriteLog("返回信息：" + Util.ToHexString(bytes));
            // The full GB2312 decode is used only for the log and the failure message. Field
            // parsing uses the ASCII-based '|' string.
            responseStr = encoding.GetString(desPoint, 0, desPoint.Length);
            GLog.WriteLog("返回信息(转换)：" + responseStr);

            string s = builder1.ToString();
            char[] chArray3 = new char[] { '|' };
            string[] resultResponse = s.Split(chArray3);
            
            if (resultResponse.Length == 0)
            {
                parm.MessageText = "交易失败，返回参数有问题!";
                return parm;
            }
            // Reading piece 1 needs at least one separator in the reply. With none,
            // IndexOutOfRangeException is thrown, and this is outside the try.
            string response_type = resultResponse[0];
            string response_msg = resultResponse[1];
            // "00" in the first field means success. Any other value goes to the failure message.
            if (response_type == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Field 10 is the card number. Empty becomes twenty '9' characters, 19 or more
                    // chars are cut to the first 19 and trimmed, and shorter values are kept, e.g.
                    // a 16-digit number passes unchanged.
                    string ls_reserveed = resultResponse[10].Trim();
                    if (ls_reserveed.Length == 0)
                    {
                        ls_reserveed = "99999999999999999999";
                    }
                    else if (ls_reserveed.Length >= 19)
                    {
                        ls_reserveed = ls_reserveed.Substring(0, 19).Trim();
                    }
                    // These reads need at least 19 pieces in the reply and a field 16 of at least
                    // 8 chars. Otherwise indexing or Substring throws.
                    GLog.WriteLog("凭证号：" + resultResponse[15] + "参考号：" + resultResponse[18] + "交易日期：" + resultResponse[16]);
                    string ls_Ref = resultResponse[15];
                    string ls_UnSeqcode = resultResponse[18];
                    string ls_dat = resultResponse[16].Substring(0,8); ;
                    // Memo layout is reference/sequence/first 8 chars of field 16/pay type. A
                    // cancel or return reads these back as original ID, CESN, BSSN and pay type,
                    // so the pay type carries forward from the original sale.
                    string ls_memo = ls_Ref + "/" + ls_UnSeqcode + "/" + ls_dat + "/" + ls_ispayType;
                    parm.Response = 1;
                    parm.CardNo = ls_reserveed;
                    //resultResponse[10]=cardno
                    parm.Amount = input.Amount;
                    parm.ReferenceNo = ls_Ref;
                    parm.PrintFile = fileText;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = ls_memo;
                    parm.MessageText = "";
                }
                else
                {
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0.00M;
                    parm.ReferenceNo = "";
                    parm.PrintFile = fileText;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText ="" ;
                }
                
            }
            else
            {
                // The failure text joins the whole decoded reply with field 1, and Response stays
                // 0.
                parm.MessageText = "交易失败，响应码：" + responseStr +response_msg ;
            }

            return parm;
        }
    }
}
