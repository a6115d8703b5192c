/*
 * Builds fixed-offset request packets for a native payment terminal function, calls it once per
 * transaction, and turns its separator-delimited reply into a BankParm. Request maps each
 * TransType to a one-letter code, and CallMeth switches on that letter to fill a 2048-byte buffer
 * field by field, with byte 28 written between fields. For a sale the operator first picks a
 * payment method in a dialog. For a void or refund the original payment's details are read from
 * input.Memo, and the original date decides which packet is built. After ccbDoTradeSingle returns
 * 0, the reply is split on the same separator byte. On success, sale, void and refund replies
 * become a five-part slash string that is stored in Memo, in the order the void/refund path reads
 * it back.
 */
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;
using System.Text;
using dotNetPOS;
using System.IO;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行MIS丰收付，停用
    /// </summary>
    public class Bank236 : BankBase
    {

        //调用API的关键dllL可以根据需求修改dll的路径

        [DllImport("c:\\gmc\\Proxydll.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);

        /// <summary>
        /// Sets the bank code and display name that identify this implementation, and clears
        /// NeedRefNo.
        /// </summary>
        public Bank236()
        {
            this.BankCode = "236";
            this.BankName = "建行MISPOS丰收付(2016-04-07)";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Returns count spaces. It gives RefNo, BatchNo and TraceNo default widths of 6, 12 and 8,
        /// the widths of the fields they are later copied into. A count of 0 gives an empty string,
        /// and a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string t = string.Empty.PadLeft(count, ' ');
            return t;
        }

        ///读取返回字符格式
        private string fun_tran(byte str)
        {
            // Turns one reply byte into a one-character string through the ASCII decoder, so the
            // parsed reply fields are ASCII text. The GB2312 decode further down only feeds the
            // log.
            byte[] bytes = new byte[1];
            bytes[0] = Convert.ToByte(str);
            return Convert.ToString(System.Text.Encoding.ASCII.GetString(bytes));
        }

        /// <summary>
        /// Returns the string's raw UTF-16 code units, two bytes per character in the machine's
        /// byte order, with no terminator. "AB" gives four bytes.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public override BankParm Request(BankParm input)
        {

            // The letter chosen here is the only thing CallMeth switches on. Both print types
            // share "P", and any other type gets only a message, without the terminal ever being
            // called.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");//交易
                case TransType.Cancel:
                    return CallMeth(input, "D");//撤销
                case TransType.Return:
                    return CallMeth(input, "R");//退货
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            // Response starts at 0 and is set to 1 only when the reply's first field is "00".
            // Every early return below, including cancelled dialogs, bad Memo and non-zero native
            // results, leaves it at 0.
            BankParm output = new BankParm();

            //根据各银行实际情况，由这里调用各银行业务逻辑

            string AuthCode = string.Empty;
            output.Response = 0;

            //获取输入输出参数 
            string ls_amt = string.Empty;
            string lpath = @"c:\gmc\config.ini";
            string printpath = "xyprint.txt";

            //上传参考号码
            string ReferenceNo = input.FlowNo.Trim().PadLeft(20, '0');


            //传过去的参数待计算处理
            string date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string time = date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string cardNo = "";


            string LogFile = String.Empty.PadRight(12, '0');


            string signMac = String.Empty;

            // Both buffers start zero-filled, and each layout below writes only the first few
            // dozen bytes of the request. The reply parser walks all 2048 output bytes, so
            // trailing zero bytes become '\0' characters at the end of the last field.
            byte[] str_input = new byte[2048];
            byte[] str_output = new byte[2048];

            // Byte 28 is the ASCII file separator. It is written after every field and in place of
            // every empty field, and the reply is split on the same byte.
            byte[] obuf = new byte[] { (byte)Convert.ToInt32(28) };

            string TransCode = string.Empty;
            string Transtr = string.Empty;
            // These defaults have the same widths as the Array.Copy lengths used for them later.
            // The void/refund path replaces them with Memo parts, and those parts must be at least
            // as long.
            string RefNo = Space(6);
            string BatchNo = Space(12);
            string TraceNo = Space(8);
            string PosTransTypeStr = string.Empty;
            string PadString = string.Empty;
            string RefundNo = string.Empty;

            // On the success path, mark picks the payment label and becomes the fourth part of the
            // stored Memo string. It stays "00" for types that never set it.
            string mark = "00";//标记
            string old_payNo = string.Empty;//原凭证号
            string tranpay = string.Empty;//交易支付方式

            // Only a sale asks for a payment method. bankNo must have at least two characters, or
            // Substring throws. For every code except "01", it must also contain a '/' followed by
            // a second part, or the [1] index throws. An empty result or an unrecognised code
            // shows a message and returns with Response 0.
            if (ls_transType == "C")
            {
                FrmBankchoose236 bankChoose = new FrmBankchoose236();
                bankChoose.ShowDialog();
                string bankNo = bankChoose.bankNo;
                bankChoose.Dispose();
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！", "提示");
                    return output;
                }
                switch (bankNo.Substring(0, 2))
                {
                    case "01":
                        mark = "01";
                        break;
                    case "86":
                        mark = "86";
                        // The part after the slash goes into tranpay. The sale layout below never
                        // copies it into the request buffer.
                        string[] returnmessage86 = bankNo.Split('/');
                        tranpay = returnmessage86[1];
                        break;
                    case "74":
                        mark = "74";
                        string[] returnmessage74 = bankNo.Split('/');
                        tranpay = returnmessage74[1];
                        break;
                    case "83":
                        mark = "83";
                        string[] returnmessage83 = bankNo.Split('/');
                        tranpay = returnmessage83[1];
                        break;
                    case "82":
                        mark = "82";
                        string[] returnmessage82 = bankNo.Split('/');
                        tranpay = returnmessage82[1];
                        break;
                    default:
                        mark = "00";
                        MessageBox.Show("未选择交易方式！");
                        return output;
                }
            }

            switch (ls_transType)
            {
                case "C"://交易
                    output.TransType = TransType.Pay;
                    // The amount is sent in hundredths as 12 zero-padded digits. For example,
                    // 12.34 becomes 1234 and then "000000001234". Any non-negative Int32 fits in
                    // 12 digits, so the 12-byte copy below never reads past the string.
                    int jiaoyi_amt = Convert.ToInt32(input.Amount * 100);
                    ls_amt = jiaoyi_amt.ToString().PadLeft(12, '0');



                    tranpay = tranpay.PadLeft(37, '0');
                    RefundNo = RefundNo.PadLeft(37, '0');

                    // The sale's transaction code is the two-character payment code picked in the
                    // dialog, such as "01" or "74".
                    TransCode = mark;
                    Transtr = "1";
                    PadString = "1";

                    byte[] TransType_buf = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                    byte[] Transtr_buf = System.Text.Encoding.ASCII.GetBytes(Transtr);
                    byte[] PadString_buf = System.Text.Encoding.ASCII.GetBytes(PadString);
                    byte[] ls_amt_buf = System.Text.Encoding.ASCII.GetBytes(ls_amt);
                    byte[] CardNo_buf = System.Text.Encoding.ASCII.GetBytes(tranpay);
                    byte[] RefundNo_buf = System.Text.Encoding.ASCII.GetBytes(RefundNo);

                    // Sale layout: code at 0–1, separator at 2, Transtr at 3, separator at 4,
                    // PadString at 5, and three separators at 6–8. Then come the amount at 9–20
                    // and separators from 21 to 31.
                    Array.Copy(TransType_buf, 0, str_input, 0, 2);
                    Array.Copy(obuf, 0, str_input, 2, 1);
                    Array.Copy(Transtr_buf, 0, str_input, 3, 1);

                    Array.Copy(obuf, 0, str_input, 4, 1);
                    Array.Copy(PadString_buf, 0, str_input, 5, 1);

                    Array.Copy(obuf, 0, str_input, 6, 1);//PosType
                    Array.Copy(obuf, 0, str_input, 7, 1);
                    Array.Copy(obuf, 0, str_input, 8, 1);
                    Array.Copy(ls_amt_buf, 0, str_input, 9, 12);

                    Array.Copy(obuf, 0, str_input, 21, 1);//批次号
                    Array.Copy(obuf, 0, str_input, 22, 1);
                    Array.Copy(obuf, 0, str_input, 23, 1);
                    Array.Copy(obuf, 0, str_input, 24, 1);
                    Array.Copy(obuf, 0, str_input, 25, 1);
                    Array.Copy(obuf, 0, str_input, 26, 1);
                    Array.Copy(obuf, 0, str_input, 27, 1);
                    Array.Copy(obuf, 0, str_input, 28, 1);
                    Array.Copy(obuf, 0, str_input, 29, 1);

                    // Both branches write the same two separators at 30 and 31, so the chosen
                    // payment code changes only bytes 0–1 of the sale packet.
                    if (TransCode == "01")//银联
                    {
                        Array.Copy(obuf, 0, str_input, 30, 1);
                        Array.Copy(obuf, 0, str_input, 31, 1);
                    }
                    else if (TransCode == "86" || TransCode == "74" || TransCode == "83" || TransCode == "82")
                    {
                        Array.Copy(obuf, 0, str_input, 30, 1);
                        Array.Copy(obuf, 0, str_input, 31, 1);


                    }

                    break;
                case "D":
                case "R":
                    // "D" and "R" share this path. Whether a void or a refund packet is built
                    // depends on the original transaction's date, not on the letter passed in.
                    output.TransType = TransType.Cancel;
                    DateTime ToDayTime = DateTime.Now.Date;

                    DateTime dtx = input.OperDate.Date;
                    string DuiHuaiDay = dtx.Year.ToString() + dtx.Month.ToString().PadLeft(2, '0') + dtx.Day.ToString().PadLeft(2, '0') + dtx.Hour.ToString().PadLeft(2, '0') + dtx.Minute.ToString().PadLeft(2, '0') + dtx.Second.ToString().PadLeft(2, '0');
                    // This is the number of whole days from the original date to today. An
                    // original from today gives 0 and takes the void branch. Yesterday gives 1,
                    // and a future date gives a negative number; both fall through to the refund
                    // layout.
                    int PanDuandays = (ToDayTime - dtx).Days;

                    int tuihuo = Convert.ToInt32(input.Amount * 100);
                    ls_amt = tuihuo.ToString().PadLeft(12, '0');
                    
                    // Memo must split into at least five '/'-separated parts: reference, batch,
                    // trace, payment code and refund number. With fewer parts a message box is
                    // shown and the method returns with Response 0.
                    string[] returnDate = input.Memo.Split('/');
                    if (returnDate.Length > 4)
                    {
                        RefNo = returnDate[0].ToString();
                        BatchNo = returnDate[1].ToString();
                        TraceNo = returnDate[2].ToString();
                        PosTransTypeStr = returnDate[3].ToString();
                        mark = PosTransTypeStr;
                        RefundNo = returnDate[4].ToString();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return output;
                    }
                    // Payment code "82" is rejected before any packet is built, with the same text
                    // in a message box and in MessageText.
                    if (PosTransTypeStr == "82")
                    {
                        MessageBox.Show("丰收付交易不支持撤销或退货！");
                        output.MessageText = "丰收付交易不支持撤销或退货！";
                        return output;
                    }

                    if (PanDuandays >= 0 && PanDuandays < 1)
                    {
                        output.TransType = TransType.Cancel;

                            // Same-day void of a card payment uses code "02". It places the 6-byte
                            // RefNo at 22–27, so the first Memo part must be at least 6 characters
                            // or Array.Copy throws.
                            if (PosTransTypeStr == "01")
                            {
                                TransCode = "02";
                                PadString = "1";
                                Transtr = "1";

                                byte[] TransType_buf04 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                                byte[] Transtr_buf04 = System.Text.Encoding.ASCII.GetBytes(Transtr);
                                byte[] PadString_buf04 = System.Text.Encoding.ASCII.GetBytes(PadString);
                                byte[] ls_amt_buf04 = System.Text.Encoding.ASCII.GetBytes(ls_amt);
                                byte[] RefNo_buf04 = System.Text.Encoding.ASCII.GetBytes(RefNo);

                                Array.Copy(TransType_buf04, 0, str_input, 0, 2);
                                Array.Copy(obuf, 0, str_input, 2, 1);
                                Array.Copy(PadString_buf04, 0, str_input, 3, 1);

                                Array.Copy(obuf, 0, str_input, 4, 1);
                                Array.Copy(Transtr_buf04, 0, str_input, 5, 1);

                                Array.Copy(obuf, 0, str_input, 6, 1);
                                Array.Copy(obuf, 0, str_input, 7, 1);
                                Array.Copy(obuf, 0, str_input, 8, 1);
                                Array.Copy(ls_amt_buf04, 0, str_input, 9, 12);

                                Array.Copy(obuf, 0, str_input, 21, 1);
                                Array.Copy(RefNo_buf04, 0, str_input, 22, 6);
                                Array.Copy(obuf, 0, str_input, 28, 1);
                                Array.Copy(obuf, 0, str_input, 29, 1);
                                Array.Copy(obuf, 0, str_input, 30, 1);
                                Array.Copy(obuf, 0, str_input, 31, 1);
                                Array.Copy(obuf, 0, str_input, 32, 1);
                                Array.Copy(obuf, 0, str_input, 33, 1);
                                Array.Copy(obuf, 0, str_input, 34, 1);
                                Array.Copy(obuf, 0, str_input, 35, 1);
                                Array.Copy(obuf, 0, str_input, 36, 1);
                                Array.Copy(obuf, 0, str_input, 37, 1);
                            }
                            else if (PosTransTypeStr == "86" || PosTransTypeStr == "74" || PosTransTypeStr == "83")
                            {
                            // The void code depends on the original payment code: "86" becomes
                            // "75", and both "74" and "83" become "76".
                            switch (PosTransTypeStr)
                            {
                                case "86":
                                    TransCode = "75";
                                    break;
                                case "74":
                                    TransCode = "76";
                                    break;
                                case "83":
                                    TransCode = "76";
                                    break;
                                default:
                                    break;
                            }
                            PadString = "1";
                                Transtr = "1";

                                byte[] TransType_buf05 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                                byte[] Transtr_buf05 = System.Text.Encoding.ASCII.GetBytes(Transtr);
                                byte[] PadString_buf05 = System.Text.Encoding.ASCII.GetBytes(PadString);
                                byte[] ls_amt_buf05 = System.Text.Encoding.ASCII.GetBytes(ls_amt);
                                // This packet has twelve '0' characters at 24–35 and an 8-byte
                                // TraceNo at 38–45. The third Memo part must therefore be at least
                                // 8 characters long.
                                byte[] CardNo_buf05 = System.Text.Encoding.ASCII.GetBytes("000000000000");
                                byte[] RefundNo_buf05 = System.Text.Encoding.ASCII.GetBytes(TraceNo);

                                Array.Copy(TransType_buf05, 0, str_input, 0, 2);
                                Array.Copy(obuf, 0, str_input, 2, 1);
                                Array.Copy(PadString_buf05, 0, str_input, 3, 1);

                                Array.Copy(obuf, 0, str_input, 4, 1);
                                Array.Copy(Transtr_buf05, 0, str_input, 5, 1);

                                Array.Copy(obuf, 0, str_input, 6, 1);
                                Array.Copy(obuf, 0, str_input, 7, 1);
                                Array.Copy(obuf, 0, str_input, 8, 1);
                                Array.Copy(ls_amt_buf05, 0, str_input, 9, 12);

                                Array.Copy(obuf, 0, str_input, 21, 1);
                                Array.Copy(obuf, 0, str_input, 22, 1);
                                Array.Copy(obuf, 0, str_input, 23, 1);

                                Array.Copy(CardNo_buf05, 0, str_input, 24, 12);

                                Array.Copy(obuf, 0, str_input, 36, 1);
                                Array.Copy(obuf, 0, str_input, 37, 1);
                                Array.Copy(RefundNo_buf05, 0, str_input, 38, 8);

                                Array.Copy(obuf, 0, str_input, 46, 1);
                                Array.Copy(obuf, 0, str_input, 47, 1);
                                Array.Copy(obuf, 0, str_input, 48, 1);
                                Array.Copy(obuf, 0, str_input, 49, 1);
                                Array.Copy(obuf, 0, str_input, 50, 1);

                            }

                        // This break leaves the outer switch, so a same-day transaction never
                        // reaches the refund layout below.
                        break;
                    }
                    // Refund layout, reached only when the original date is not today.
                    output.TransType = TransType.Return;

                    if (PosTransTypeStr == "01")
                    {//银行卡
                        // A card refund uses code "03". It sends BatchNo as 12 bytes at 24–35 and
                        // TraceNo as 8 bytes at 38–45, so the second and third Memo parts need at
                        // least 12 and 8 characters.
                        TransCode = "03";
                        PadString = "1";
                        Transtr = "1";

                        byte[] TransType_buf15 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                        byte[] Transtr_buf15 = System.Text.Encoding.ASCII.GetBytes(Transtr);
                        byte[] PadString_buf15 = System.Text.Encoding.ASCII.GetBytes(PadString);
                        byte[] ls_amt_buf15 = System.Text.Encoding.ASCII.GetBytes(ls_amt);
                        byte[] oldto_buf15 = System.Text.Encoding.ASCII.GetBytes(BatchNo);
                        byte[] RefundNo_buf15 = System.Text.Encoding.ASCII.GetBytes(TraceNo);


                        Array.Copy(TransType_buf15, 0, str_input, 0, 2);
                        Array.Copy(obuf, 0, str_input, 2, 1);
                        Array.Copy(PadString_buf15, 0, str_input, 3, 1);

                        Array.Copy(obuf, 0, str_input, 4, 1);
                        Array.Copy(Transtr_buf15, 0, str_input, 5, 1);

                        Array.Copy(obuf, 0, str_input, 6, 1);
                        Array.Copy(obuf, 0, str_input, 7, 1);
                        Array.Copy(obuf, 0, str_input, 8, 1);
                        Array.Copy(ls_amt_buf15, 0, str_input, 9, 12);

                        Array.Copy(obuf, 0, str_input, 21, 1);
                        Array.Copy(obuf, 0, str_input, 22, 1);
                        Array.Copy(obuf, 0, str_input, 23, 1);

                        Array.Copy(oldto_buf15, 0, str_input, 24, 12);

                        Array.Copy(obuf, 0, str_input, 36, 1);
                        Array.Copy(obuf, 0, str_input, 37, 1);
                        Array.Copy(RefundNo_buf15, 0, str_input, 38, 8);

                        Array.Copy(obuf, 0, str_input, 46, 1);
                        Array.Copy(obuf, 0, str_input, 47, 1);
                        Array.Copy(obuf, 0, str_input, 48, 1);
                        Array.Copy(obuf, 0, str_input, 49, 1);
                        Array.Copy(obuf, 0, str_input, 50, 1);

                    }
                    else if (PosTransTypeStr == "86" || PosTransTypeStr == "74" || PosTransTypeStr == "83")
                    {
                    // The refund codes are the same as the void codes: "86" becomes "75", and "74"
                    // and "83" become "76". The packet has the same layout as the same-day QR
                    // void.
                    switch (PosTransTypeStr)
                    {
                        case "86":
                            TransCode = "75";
                            break;
                        case "74":
                            TransCode = "76";
                            break;
                        case "83":
                            TransCode = "76";
                            break;
                        default:
                            break;
                    }
                    PadString = "1";
                        Transtr = "1";

                        byte[] TransType_buf05 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                        byte[] Transtr_buf05 = System.Text.Encoding.ASCII.GetBytes(Transtr);
                        byte[] PadString_buf05 = System.Text.Encoding.ASCII.GetBytes(PadString);
                        byte[] ls_amt_buf05 = System.Text.Encoding.ASCII.GetBytes(ls_amt);
                        byte[] CardNo_buf05 = System.Text.Encoding.ASCII.GetBytes("000000000000");
                        byte[] RefundNo_buf05 = System.Text.Encoding.ASCII.GetBytes(TraceNo);

                        Array.Copy(TransType_buf05, 0, str_input, 0, 2);
                        Array.Copy(obuf, 0, str_input, 2, 1);
                        Array.Copy(PadString_buf05, 0, str_input, 3, 1);

                        Array.Copy(obuf, 0, str_input, 4, 1);
                        Array.Copy(Transtr_buf05, 0, str_input, 5, 1);

                        Array.Copy(obuf, 0, str_input, 6, 1);
                        Array.Copy(obuf, 0, str_input, 7, 1);
                        Array.Copy(obuf, 0, str_input, 8, 1);
                        Array.Copy(ls_amt_buf05, 0, str_input, 9, 12);

                        Array.Copy(obuf, 0, str_input, 21, 1);
                        Array.Copy(obuf, 0, str_input, 22, 1);
                        Array.Copy(obuf, 0, str_input, 23, 1);

                        Array.Copy(CardNo_buf05, 0, str_input, 24, 12);

                        Array.Copy(obuf, 0, str_input, 36, 1);
                        Array.Copy(obuf, 0, str_input, 37, 1);
                        Array.Copy(RefundNo_buf05, 0, str_input, 38, 8);

                        Array.Copy(obuf, 0, str_input, 46, 1);
                        Array.Copy(obuf, 0, str_input, 47, 1);
                        Array.Copy(obuf, 0, str_input, 48, 1);
                        Array.Copy(obuf, 0, str_input, 49, 1);
                        Array.Copy(obuf, 0, str_input, 50, 1);
                    }
                    break;
                case "P"://打印
                    output.TransType = TransType.PrintLast;

                    // An empty ReferenceNo sends "000000". Otherwise its first six characters are
                    // sent, so a length from 1 to 5 makes Substring throw.
                    if (input.ReferenceNo.Length > 0)
                    {
                        RefNo = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        RefNo = "000000";
                    }

                    // Print uses code "61". It has the same six-byte header, separators at 6–9,
                    // the 6-byte reference at 10–15, and separators from 16 to 23.
                    TransCode = "61";
                    PadString = "1";
                    Transtr = "1";

                    byte[] TransType_buf11 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                    byte[] Transtr_buf11 = System.Text.Encoding.ASCII.GetBytes(Transtr);
                    byte[] PadString_buf11 = System.Text.Encoding.ASCII.GetBytes(PadString);
                    byte[] RefNo_buf11 = System.Text.Encoding.ASCII.GetBytes(RefNo);

                    Array.Copy(TransType_buf11, 0, str_input, 0, 2);
                    Array.Copy(obuf, 0, str_input, 2, 1);
                    Array.Copy(PadString_buf11, 0, str_input, 3, 1);

                    Array.Copy(obuf, 0, str_input, 4, 1);
                    Array.Copy(Transtr_buf11, 0, str_input, 5, 1);

                    Array.Copy(obuf, 0, str_input, 6, 1);
                    Array.Copy(obuf, 0, str_input, 7, 1);
                    Array.Copy(obuf, 0, str_input, 8, 1);
                    Array.Copy(obuf, 0, str_input, 9, 1);

                    Array.Copy(RefNo_buf11, 0, str_input, 10, 6);

                    Array.Copy(obuf, 0, str_input, 16, 1);
                    Array.Copy(obuf, 0, str_input, 17, 1);
                    Array.Copy(obuf, 0, str_input, 18, 1);
                    Array.Copy(obuf, 0, str_input, 19, 1);
                    Array.Copy(obuf, 0, str_input, 20, 1);
                    Array.Copy(obuf, 0, str_input, 21, 1);
                    Array.Copy(obuf, 0, str_input, 22, 1);
                    Array.Copy(obuf, 0, str_input, 23, 1);//批次号

                    break;
                case "A"://签到
                    // Sign-in ("51"), settlement ("52") and query ("04") send only the six-byte
                    // header followed by separators at 6–18, with no amount or reference.
                    output.TransType = TransType.SignIn;
                    TransCode = "51";
                    PadString = "1";
                    Transtr = "1";

                    byte[] TransType_buf13 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                    byte[] Transtr_buf13 = System.Text.Encoding.ASCII.GetBytes(PadString);
                    byte[] PadString_buf13 = System.Text.Encoding.ASCII.GetBytes(Transtr);

                    Array.Copy(TransType_buf13, 0, str_input, 0, 2);
                    Array.Copy(obuf, 0, str_input, 2, 1);
                    Array.Copy(Transtr_buf13, 0, str_input, 3, 1);

                    Array.Copy(obuf, 0, str_input, 4, 1);
                    Array.Copy(PadString_buf13, 0, str_input, 5, 1);

                    Array.Copy(obuf, 0, str_input, 6, 1);
                    Array.Copy(obuf, 0, str_input, 7, 1);
                    Array.Copy(obuf, 0, str_input, 8, 1);//PosType
                    Array.Copy(obuf, 0, str_input, 9, 1);

                    Array.Copy(obuf, 0, str_input, 10, 1);
                    Array.Copy(obuf, 0, str_input, 11, 1);
                    Array.Copy(obuf, 0, str_input, 12, 1);
                    Array.Copy(obuf, 0, str_input, 13, 1);
                    Array.Copy(obuf, 0, str_input, 14, 1);
                    Array.Copy(obuf, 0, str_input, 15, 1);
                    Array.Copy(obuf, 0, str_input, 16, 1);
                    Array.Copy(obuf, 0, str_input, 17, 1);//批次号
                    Array.Copy(obuf, 0, str_input, 18, 1);
                    break;
                case "0"://结算
                    output.TransType = TransType.Settle;
                    TransCode = "52";
                    PadString = "1";
                    Transtr = "1";

                    byte[] TransType_buf14 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                    byte[] Transtr_buf14 = System.Text.Encoding.ASCII.GetBytes(PadString);
                    byte[] PadString_buf14 = System.Text.Encoding.ASCII.GetBytes(Transtr);

                    Array.Copy(TransType_buf14, 0, str_input, 0, 2);
                    Array.Copy(obuf, 0, str_input, 2, 1);
                    Array.Copy(Transtr_buf14, 0, str_input, 3, 1);

                    Array.Copy(obuf, 0, str_input, 4, 1);
                    Array.Copy(PadString_buf14, 0, str_input, 5, 1);

                    Array.Copy(obuf, 0, str_input, 6, 1);
                    Array.Copy(obuf, 0, str_input, 7, 1);
                    Array.Copy(obuf, 0, str_input, 8, 1);//PosType
                    Array.Copy(obuf, 0, str_input, 9, 1);

                    Array.Copy(obuf, 0, str_input, 10, 1);
                    Array.Copy(obuf, 0, str_input, 11, 1);
                    Array.Copy(obuf, 0, str_input, 12, 1);
                    Array.Copy(obuf, 0, str_input, 13, 1);
                    Array.Copy(obuf, 0, str_input, 14, 1);
                    Array.Copy(obuf, 0, str_input, 15, 1);
                    Array.Copy(obuf, 0, str_input, 16, 1);
                    Array.Copy(obuf, 0, str_input, 17, 1);//批次号
                    Array.Copy(obuf, 0, str_input, 18, 1);

                    break;
                case "Q":
                    output.TransType = TransType.Query;
                    TransCode = "04";
                    PadString = "1";
                    Transtr = "1";

                    byte[] TransType_buf16 = System.Text.Encoding.ASCII.GetBytes(TransCode);//
                    byte[] Transtr_buf16 = System.Text.Encoding.ASCII.GetBytes(PadString);
                    byte[] PadString_buf16 = System.Text.Encoding.ASCII.GetBytes(Transtr);

                    Array.Copy(TransType_buf16, 0, str_input, 0, 2);
                    Array.Copy(obuf, 0, str_input, 2, 1);
                    Array.Copy(Transtr_buf16, 0, str_input, 3, 1);

                    Array.Copy(obuf, 0, str_input, 4, 1);
                    Array.Copy(PadString_buf16, 0, str_input, 5, 1);

                    Array.Copy(obuf, 0, str_input, 6, 1);
                    Array.Copy(obuf, 0, str_input, 7, 1);
                    Array.Copy(obuf, 0, str_input, 8, 1);//PosType
                    Array.Copy(obuf, 0, str_input, 9, 1);

                    Array.Copy(obuf, 0, str_input, 10, 1);
                    Array.Copy(obuf, 0, str_input, 11, 1);
                    Array.Copy(obuf, 0, str_input, 12, 1);
                    Array.Copy(obuf, 0, str_input, 13, 1);
                    Array.Copy(obuf, 0, str_input, 14, 1);
                    Array.Copy(obuf, 0, str_input, 15, 1);
                    Array.Copy(obuf, 0, str_input, 16, 1);
                    Array.Copy(obuf, 0, str_input, 17, 1);//批次号
                    Array.Copy(obuf, 0, str_input, 18, 1);

                    break;
                default:
                    // Reached only when a letter outside the seven handled above is passed in
                    // directly. No packet is sent and Response stays 0.
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            //以上是组织发往服务器的包

            try
            {
                //删除上次交易返回打印信息

                if (File.Exists(printpath))
                {
                    File.Delete(printpath);
                }


                // The whole 2048-byte request is logged as hex before the call, including its zero
                // padding.
                GLog.WriteLog("请求信息：" + Util.ToHexString(str_input));
                // The configuration path is passed as ASCII bytes with a trailing zero, which
                // makes a null-terminated string for the native side.
                byte[] configfile = System.Text.Encoding.ASCII.GetBytes(lpath + "\0");
                // The native call fills str_output in place. A return value of 0 is the only
                // result that goes on to reply parsing.
                int n = ccbDoTradeSingle(configfile, str_input, str_output);
                if (n != 0)
                {
                    // Each known non-zero code gets its own explanation, and every other non-zero
                    // value gets the generic system-error text. The method returns with Response 0
                    // and the number in MessageText.
                    string msg = "";
                    if (n == 1)
                        msg = "入参问题，参数解析失败，检查参数格式";
                    else if (n == 3)
                        msg = "入参问题，参数为NULL";
                    else if (n == 5)
                        msg = "初始化失败，检查文件路径或串口配置";
                    else if (n == -5)
                        msg = "当笔交易未完成，不能进行下一笔交易";
                    else if (n == -201)
                        msg = "串口初始化失败，检查串口配置";
                    else if (n == -901)
                        msg = "握手失败";
                    else if (n == -999)
                        msg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    else msg = "系统错误，保存comf.log日志文件，联系相关人员";
                    output.MessageText = "交易失败，响应码：" + n + ": " + msg;
                    return output;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the delete, the log or the native call are rethrown to the
                // caller.
                throw ex;
            }

            StringBuilder ls_str = new StringBuilder();

            byte[] out_buf = str_output;
            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Each separator byte becomes '|' and every other byte becomes its ASCII character,
            // giving a single string that is split into fields below.
            foreach (byte da in out_buf)
            {
                if (da == 28)
                {
                    ls_str.Append('|');
                }
                else
                {
                    ls_str.Append(fun_tran(da));
                }
            }
            GLog.WriteLog("返回信息：" + Util.ToHexString(out_buf));
            // This GB2312 decode of the full output buffer is used only for the log line. The
            // fields parsed below come from the ASCII pass above.
            Transtr = encoding.GetString(str_output, 0, str_output.Length);
            GLog.WriteLog("返回信息(转换)：" + Transtr);
            string[] arrTransData = ls_str.ToString().Split('|');
            if (arrTransData.Length == 0)
            {
                output.MessageText = "交易失败，返回参数有问题!";
                return output;
            }

            // Field 0 is the result code, and only "00" counts as success.
            string ResultCode = arrTransData[0];
            if (ResultCode == "00")//00
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // A sale, void or refund reads fields 10, 15, 16 and 18, so the reply must
                    // have at least 19 fields and field 16 must have at least 8 characters.
                    // Otherwise indexing or Substring throws.
                    string cardnoin = arrTransData[10].Trim(); //打印数据中的卡号
                    // An empty card number is replaced by twenty '9' characters. A number of 19
                    // characters or more is cut to its first 19, and shorter ones are kept as they
                    // are.
                    if (cardnoin.Length == 0)
                    {
                        cardnoin = "99999999999999999999";
                    }
                    else if (cardnoin.Length >= 19)
                    {
                        cardnoin = cardnoin.Substring(0, 19).Trim();
                    }
                    GLog.WriteLog("凭证号："+ arrTransData[15] + "参考号：" + arrTransData[18] + "交易日期：" + arrTransData[16]);
                    string returnHostNo = arrTransData[15];//商户参考号
                    string returnRefNo = arrTransData[18];//原参考号
                    string returnyouEn = arrTransData[16].Substring(0, 8);//日期
                    string returnsure = "";//支付方式
                    // On the sale path mark comes from the chosen method. For voids and refunds it
                    // is the original payment code read from Memo.
                    switch (mark)
                    {
                        case "01":
                            returnsure = "银行卡";
                            break;
                        case "74":
                            returnsure = "微信";
                            break;
                        case "83":
                            returnsure = "支付宝";
                            break;
                        case "86":
                            returnsure = "银联二维码";
                            break;
                        case "82":
                            returnsure = "丰收付";
                            break;
                        default:
                            returnsure = "其他";
                            break;
                    }
                    // The five parts are field 15, field 18, the 8-character date, mark and the
                    // label. When this Memo is passed back, the void/refund path reads them as
                    // RefNo, BatchNo, TraceNo, payment code and RefundNo. A card void then sends
                    // field 15 as the 6-byte reference, while a refund sends field 18 as the
                    // 12-byte batch and the date as the 8-byte trace.
                    string tranMessage = returnHostNo + "/" + returnRefNo + "/" + returnyouEn + "/" + mark + "/" + returnsure.ToString();

                    // Both branches leave the file containing only this transaction's line plus a
                    // fixed suffix, because WriteAllText replaces any existing content.
                    if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                    {
                        File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                        System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", tranMessage + "----" + "建行百富MISPOS测试日志");
                    }
                    else
                    {
                        System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", tranMessage + "----" + "建行百富MISPOS测试日志");
                    }

                    // The amount is echoed from the input, not read from the reply, and
                    // ReferenceNo takes reply field 15.
                    output.Response = 1;
                    output.CardNo = cardnoin;
                    output.Amount = input.Amount;
                    output.ReferenceNo = returnHostNo;
                    output.PrintFile = printpath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = tranMessage;
                    output.MessageText = "";

                }
                else
                {
                    // Sign-in, settlement, query and print report success with empty card,
                    // reference and Memo and a zero amount, but PrintFile still points at the
                    // print file path.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = printpath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // Any result code other than "00" returns with Response 0 and that code in
                // MessageText.
                output.MessageText = "交易失败，响应码：" + ResultCode;
            }

            return output;
        }
    }
}
