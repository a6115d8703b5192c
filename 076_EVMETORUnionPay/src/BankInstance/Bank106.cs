/*
 * Connects the POS's generic BankParm requests to a native payment terminal library. Request maps
 * each TransType to a one-letter code, and CallMeth turns that code into a request frame of ASCII
 * fields separated by 0x1C bytes, sends it through ccbDoTradeSingle with a fixed config path, and
 * parses the reply. For a payment, a dialog picks the pay method first. Cancels and returns read
 * the original trade's details from the slash-separated Memo and choose between a same-day cancel
 * and a later return. The reply is split on 0x1C into fields, with field 0 as the response code,
 * and selected fields are copied into the returned BankParm, whose Memo uses the same four-part
 * slash form. Each call also logs the raw reply and writes it to two text files under the startup
 * folder.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EVMETOR.UnionPay;
using BankUtil;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Bank adapter registered under code "106". It keeps no state between calls, so every call to
    /// CallMeth builds its request buffer, output buffer and result object from scratch.
    /// </summary>
    public class Bank106 : BankBase
    {
        /// <summary>
        /// Native entry point with an ANSI, stdcall signature. It takes the config file path as a
        /// NUL-terminated byte string, the request frame and a caller-allocated reply buffer.
        /// CallMeth treats a return value of 0 as "the terminal answered" and maps any other value
        /// to an error message.
        /// </summary>
        [DllImport("c:\\gmc\\Proxydll.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);
        /// <summary>
        /// Sets the bank code, a display name, and NeedRefNo = false, which tells the base class
        /// that this bank does not require a reference number from the caller.
        /// </summary>
        public Bank106()
        {
            BankCode = "106";
            BankName = "建行MISPOS慧兜圈(2016-04-07)";
            NeedRefNo = false;
        }
        /// <summary>
        /// Builds a string of exactly count spaces by left-padding an empty string. CallMeth uses
        /// it as the default value for the fixed-width old-trade fields.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty;
            s = s.PadLeft(count, ' ');
            return s;
        }
        /// <summary>
        /// Turns one reply byte into a one-character string using ASCII decoding, so any byte above
        /// 0x7F comes out as '?'. Readable text in those bytes survives only in the separate GB2312
        /// decoding that CallMeth logs.
        /// </summary>
        private string fun_tran(byte str)
        {
            byte[] m_byte = new byte[1];
            m_byte[0] = Convert.ToByte(str);
            return Convert.ToString(Encoding.ASCII.GetString(m_byte));
        }

        /// <summary>
        /// Copies the raw UTF-16 code units of str into a byte array of two bytes per character,
        /// with no text encoding applied. For example, "AB" becomes four bytes, low byte first for
        /// each character on little-endian machines.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Dispatches on TransType to CallMeth with a one-letter code. Pay is C, Cancel is D,
        /// Return is R, SignIn is A, Settle is 0 and Query is Q. Both print types share P. Any
        /// other type returns a fresh BankParm carrying only a "no such interface" message, with
        /// Response left at its default.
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
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request frame for ls_transType, calls the terminal, and fills output from the
        /// reply. Response stays 0 on every early return and on a non-"00" reply, and is set to 1
        /// only on success. The frame is written by absolute byte offset into input_str, so every
        /// field width below fixes where every later field starts.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            #region 声明变量
            BankParm output = new BankParm();
            String printInfo = string.Empty;

            // Marks the result as failed up front, so each early return below reports failure
            // without setting Response again.
            output.Response = 0;
            string  amt = string.Empty;
            string configfile = @"c:\gmc\config.ini";
            string printfile = @"c:\gmc\toPrint.txt";
            // Left-pads the trimmed flow number to 20 characters with '0', for example "123"
            // becomes seventeen zeros followed by "123". FlowNo must not be null, or Trim throws
            // before anything else runs.
            string n_flow = input.FlowNo.Trim().PadLeft(20, '0');

            // Builds the current date as a four-digit year plus two-digit month and day. The next
            // line appends two-digit hour, minute and second to give a 14-character timestamp.
            string date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            String s_time = date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            // Default amount field of twelve '0' characters. The pay, cancel and return branches
            // replace it with the real amount in cents.
            string tradedata = "".PadRight(12, '0');
            String ret, strtransType = string.Empty;
            string str_input = string.Empty;
            // Reply buffer of 2048 bytes handed to the native call. The whole buffer is later
            // parsed, including the zero bytes after the terminal's data.
            byte[] str_output = new byte[2048];
             // Request frame buffer, zero-filled on creation. Bytes a branch does not write stay 0
             // and follow the last separator.
             byte[] input_str = new byte[2048];
            // ASCII File Separator (0x1C), written between fields and also searched for when the
            // reply is split.
            byte[] fieldSeparator = new byte[1] { 0x1C };

            string ls_transTypenew = string.Empty;
            string ls_transversion = string.Empty;
            string ls_signflag = string.Empty;
            // The old-trade fields default to their fixed widths of 6, 12 and 8 spaces. These
            // widths match the byte counts copied for them later, so the copies do not fail when
            // the Memo supplies no value.
            string mpNo = Space(6);  
            string oldBillNo = Space(12);
            string oldterm = Space(8);
            string oldPayMeth = string.Empty;
            // Pay-method code. The payment dialog reassigns it, and it is appended to the Memo on
            // success. For cancel and return it stays "00".
            string PayMeth = "00";
            string cardPassword = string.Empty;
            string payCode = string.Empty;
           string  retinfo=string.Empty;

            #endregion

                // A payment first asks the operator for a pay method. The dialog's bankNo starts
                // with a two-digit method code and, for some methods, carries extra data after a
                // '/'.
                if (ls_transType == "C")  //缴费
                {
                    FrmBankchoose100 frmBank = new FrmBankchoose100();
                    frmBank.ShowDialog();
                    string s_bankNo = frmBank.bankNo;
                    // Closing the dialog without a choice ends the call with Response 0 and no
                    // terminal call.
                    if (string.IsNullOrEmpty(s_bankNo))
                    {
                        MessageBox.Show("未选择交易方式！", "提示"); return output;
                    }
                    // The first two characters select the method, so bankNo must be at least two
                    // characters long. For the codes that call Split, the text must contain a '/'
                    // or indexing element 1 throws.
                    switch (s_bankNo.Substring(0, 2))
                    {
                        case "01"://现金
                            PayMeth = "01";
                            break;

                        case "86":// 微信扫码
                            PayMeth = "86";
                            string[] reInfo = s_bankNo.Split('/');
                            // For codes 86 and 74 the text after the slash is kept as payCode.
                            // Only the 74 frame below writes it into the request.
                            payCode = reInfo[1];
                            break;

                        case "74":// 支付宝扫码
                            PayMeth = "74";
                            string[] reInfo1 = s_bankNo.Split('/');
                            payCode = reInfo1[1];
                            break;

                        case "77":// 储蓄卡
                            PayMeth = "77";
                            break;

                        case "78":// 贷记卡
                            PayMeth = "78";
                            break;


                        case "81":// 微信拉起
                            PayMeth = "81";
                            string[] reInfo2 = s_bankNo.Split('/');
                            // For codes 81, 83, 84 and 87 the text after the slash goes into
                            // cardPassword instead of payCode.
                            cardPassword = reInfo2[1];
                            break;

                        case "83":// 微信退款
                            PayMeth = "83";
                            string[] reInfo3 = s_bankNo.Split('/');
                            cardPassword = reInfo3[1];
                            break;

                        case "84":// 支付宝退款
                            PayMeth = "84";
                            string[] reInfo4 = s_bankNo.Split('/');
                            cardPassword = reInfo4[1];
                            break;

                        case "87":// 支付宝收款
                            PayMeth = "87";
                            string[] reInfo5 = s_bankNo.Split('/');
                            cardPassword = reInfo5[1];
                            break;
                        // Any unrecognised prefix is treated as "no method chosen" and returns
                        // before a frame is built.
                        default:
                            PayMeth = "00";
                            MessageBox.Show("未选择交易方式！"); return output;
                    
                    } 


                }


                // Builds the frame for the chosen code. Every frame starts with the same header: a
                // two-character trade code at bytes 0-1, FS at 2, version '1' at 3, FS at 4, sign
                // flag '1' at 5, FS at 6.
                switch (ls_transType)
                {
                    case "C":  //缴费
                        {
                            output.TransType = TransType.Pay; // 00
                            // Converts the amount to whole cents and left-pads it to 12 digits.
                            // For example, 12.34 gives 1234, which becomes "000000001234" and
                            // fills bytes 9-20. An amount of 21,474,836.48 or more overflows
                            // Convert.ToInt32.
                            tradedata = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            // Left-pads cardPassword to 37 characters with '0'. An empty value
                            // becomes 37 zeros.
                            cardPassword = cardPassword.PadLeft(37, '0');

                            // For a payment, the frame's trade code is the pay-method code itself,
                            // for example "01" or "74".
                            ls_transTypenew = PayMeth;
                            ls_transversion = "1";
                            ls_signflag = "1";
                            byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                            byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                            byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);

                            byte[] byteData5 = Encoding.ASCII.GetBytes(tradedata);//12
                            
                            byte[] byteData12 = Encoding.ASCII.GetBytes(payCode);
                           
                            byte[] byteData15 = Encoding.ASCII.GetBytes(cardPassword);

                            // Pay frame layout: header at 0-6, two empty fields (FS at 7 and 8),
                            // the 12-digit amount at 9-20, then a run of empty fields marked by FS
                            // bytes from 21 onward.
                            Array.Copy(byteData1, 0, input_str, 0, 2);
                            Array.Copy(fieldSeparator, 0, input_str, 2, 1);

                            Array.Copy(byteData2, 0, input_str, 3, 1);//3
                            Array.Copy(fieldSeparator, 0, input_str, 4, 1);

                            Array.Copy(byteData3, 0, input_str, 5, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                          
                           
                            Array.Copy(fieldSeparator, 0, input_str, 7, 1);//7
                            Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                            // Copies exactly 12 bytes. This relies on the padded amount never
                            // being longer than 12 digits, which holds for any amount that fits
                            // Convert.ToInt32.
                            Array.Copy(byteData5, 0, input_str, 9, 12);//9
                            
                            //字段13保留，为空
                            Array.Copy(fieldSeparator, 0, input_str, 21, 1);
                            //字段14保留，为空
                            Array.Copy(fieldSeparator, 0, input_str, 22, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 23, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 24, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 25, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 26, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 27, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 28, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 29, 1);
                            // The tail of the frame depends on the method. Card and cash methods
                            // end with two more FS bytes at 30 and 31.
                            if (ls_transTypenew == "01" ||ls_transTypenew=="77"|| ls_transTypenew == "78")
                            {
                                Array.Copy(fieldSeparator, 0, input_str, 30, 1);
                                Array.Copy(fieldSeparator, 0, input_str, 31, 1);
                            }
                            else if (ls_transTypenew == "86" || ls_transTypenew == "78")
                            {
                                //二维码支付交易，以上字段均设置为0x1C
                                Array.Copy(fieldSeparator, 0, input_str, 30, 1);
                                Array.Copy(fieldSeparator, 0, input_str, 31, 1);
                            }
                            else if (ls_transTypenew == "74")
                            {
                                //支付宝扫码交易
                                Array.Copy(byteData12, 0, input_str, 30, byteData12.Length);
                                Array.Copy(fieldSeparator, 0, input_str, 30 + byteData12.Length, 1);
                                Array.Copy(fieldSeparator, 0, input_str, 30 + byteData12.Length + 1, 1);
                            }
                            else if (ls_transTypenew == "81" || ls_transTypenew == "83" || ls_transTypenew == "84" || ls_transTypenew == "87")
                            {
                                Array.Copy(fieldSeparator, 0, input_str, 30, 1);
                                Array.Copy(fieldSeparator, 0, input_str, 31, 1);


                            }

                            break;

                        }

                    case "D":  //撤销
                    case "R":  //退货
                        {
                            // Cancel and return share this branch. Which one is actually sent
                            // depends on how many days have passed since the original trade, and
                            // TransType is set again below.
                            output.TransType = TransType.Cancel;
                            DateTime B_time = DateTime.Now.Date;
                            DateTime limit_date = input.OperDate.Date;
                            date = limit_date.Year.ToString() + limit_date.Month.ToString().PadLeft(2, '0') + limit_date.Day.ToString().PadLeft(2, '0');
                            s_time = date + limit_date.Hour.ToString().PadLeft(2, '0') + limit_date.Minute.ToString().PadLeft(2, '0') + limit_date.Second.ToString().PadLeft(2, '0');

                            // Whole days between today and the original trade's date, with both
                            // truncated to midnight. A trade from earlier today gives 0, which
                            // leads to a cancel. A trade from yesterday gives 1, and a future
                            // OperDate gives a negative number, and both lead to a return.
                            int enabledays = (B_time - limit_date).Days;
                            tradedata = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            // The Memo must hold at least four slash-separated parts, read as
                            // mpNo, oldBillNo, oldterm and the original pay method. This is the
                            // same four-part form the success path writes. A null Memo throws
                            // here.
                            String[] str = input.Memo.Split('/');
                            GLog.WriteLog(input.Memo);
                            if (str.Length > 3)
                            {
                                mpNo = str[0].ToString();
                                oldBillNo = str[1].ToString();
                                if (string.IsNullOrEmpty(oldBillNo))
                                {
                                    // An empty original bill number is replaced with twelve '0'
                                    // characters so the 12-byte copy below has enough data.
                                    oldBillNo = "000000000000";
                                }
                                oldterm = str[2].ToString();
                                oldPayMeth = str[3].ToString();
                            }
                            else
                            {
                                MessageBox.Show("退货失败,请确认单号!");
                                return output;
                            }

                            // Original trades paid with codes 77, 78, 81, 83, 84 or 87 are refused
                            // with a message, and no request is sent.
                            if (oldPayMeth == "77" || oldPayMeth == "78" || oldPayMeth == "81" || oldPayMeth == "83" || oldPayMeth == "84" || oldPayMeth == "87")
                            {
                                MessageBox.Show("惠兜圈类交易不支持撤销或退货！");
                                output.MessageText = "惠兜圈类交易不支持撤销或退货！";
                                return output;
                            }
                            // Same-day branch: the request is a cancel of the original trade.
                            if (enabledays >= 0 && enabledays < 1)
                            {
                                output.TransType = TransType.Cancel;
                                //撤销交易
                                if (oldPayMeth == "01")//现金
                                {

                                    // Cash cancel uses trade code "02". The first six bytes of
                                    // mpNo go to bytes 22-27, so mpNo must be at least six ASCII
                                    // characters or Array.Copy throws. FS bytes then follow at
                                    // 28-37.
                                    ls_transTypenew = "02";
                                    ls_transversion = "1";
                                    ls_signflag = "1";
                                    byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                                    byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                                    byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);

                                    byte[] byteData5 = Encoding.ASCII.GetBytes(tradedata);//12

                                    byte[] byteData22 = Encoding.ASCII.GetBytes(mpNo);

                                    Array.Copy(byteData1, 0, input_str, 0, 2);
                                    Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                                    Array.Copy(byteData2, 0, input_str, 3, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                                    Array.Copy(byteData3, 0, input_str, 5, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                                    Array.Copy(byteData5, 0, input_str, 9, 12);//9
                                  
                                    Array.Copy(fieldSeparator, 0, input_str, 21, 1);//B
                                    Array.Copy(byteData22, 0, input_str, 22, 6);//C
                                    Array.Copy(fieldSeparator, 0, input_str, 28, 1);//23
                                    Array.Copy(fieldSeparator, 0, input_str, 29, 1);//F
                                    Array.Copy(fieldSeparator, 0, input_str, 30, 1);//24
                                    Array.Copy(fieldSeparator, 0, input_str, 31, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 32, 1);//25
                                    Array.Copy(fieldSeparator, 0, input_str, 33, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 34, 1);//25
                                    Array.Copy(fieldSeparator, 0, input_str, 35, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 36, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 37, 1);
                                }
                                else if (oldPayMeth == "86" || oldPayMeth == "74")
                                {
                                    // QR-paid trades are reversed with trade code 75 for an
                                    // original code 86, and 76 for an original code 74.
                                    switch (oldPayMeth)
                                    {
                                        case "86": ls_transTypenew = "75"; break;
                                        case "74": ls_transTypenew = "76"; break;
                                    }

                                    //将二维码数据通过单发器读头录入交易（银联二维码）
                                    FrmBankchooseretinput092 frmretinput = new FrmBankchooseretinput092();
                                    frmretinput.ShowDialog();
                                    retinfo = frmretinput.retinfo;
                                    GLog.WriteLog(retinfo);
                                    if (string.IsNullOrEmpty(retinfo))
                                    {
                                        MessageBox.Show("二维码信息为空,不能退货！");
                                        return output;
                                    }
                                    ls_transversion = "1";
                                    ls_signflag = "1";
                                    byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                                    byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                                    byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);
                                    byte[] byteData5 = Encoding.ASCII.GetBytes(tradedata);//12
                                    // QR cancel layout: header, the amount at 9-20, FS at 21-23,
                                    // the original bill number at 24-35, FS at 36-37, the original
                                    // terminal at 38-45, FS at 46-49, then the QR data from byte
                                    // 50 followed by one FS. oldBillNo needs at least 12 bytes and
                                    // oldterm at least 8, or the copies throw.
                                    byte[] byteData22 = Encoding.ASCII.GetBytes(oldBillNo);
                                    byte[] byteData23 = Encoding.ASCII.GetBytes(oldterm);
                                    byte[] byteData25 = Encoding.ASCII.GetBytes(retinfo);
                                    Array.Copy(byteData1, 0, input_str, 0, 2);
                                    Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                                    Array.Copy(byteData2, 0, input_str, 3, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                                    Array.Copy(byteData3, 0, input_str, 5, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                                    Array.Copy(byteData5, 0, input_str, 9, 12);//9
                                  
                                    Array.Copy(fieldSeparator, 0, input_str, 21, 1);//B
                                    Array.Copy(fieldSeparator, 0, input_str, 22, 1);//C
                                    Array.Copy(fieldSeparator, 0, input_str, 23, 1);//23
                                    Array.Copy(byteData22, 0, input_str, 24, 12);
                                    Array.Copy(fieldSeparator, 0, input_str, 36, 1);//F
                                    Array.Copy(fieldSeparator, 0, input_str, 37, 1);
                                    Array.Copy(byteData23, 0, input_str, 38, 8);//25 B

                                    Array.Copy(fieldSeparator, 0, input_str, 46, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 47, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 48, 1);
                                    Array.Copy(fieldSeparator, 0, input_str, 49, 1);
                                    // The QR data has no fixed width. Its length moves the closing
                                    // separator, and it must fit in the 2048-byte buffer after
                                    // byte 50.
                                    Array.Copy(byteData25, 0, input_str, 50, byteData25.Length);
                                    Array.Copy(fieldSeparator, 0, input_str, 50 + byteData25.Length, 1);
                                }
                                else
                                {
                                    MessageBox.Show("慧兜圈类交易[" + oldPayMeth + "]暂不支持退货!", "提示");
                                    output.MessageText = "出现未知的交易类型";
                                    return output;
                                }
                            }
                            else
                            {
                                // Later than the same day, so the request is a return instead of a
                                // cancel.
                                output.TransType = TransType.Return;
                                //退货交易
                                    if (oldPayMeth == "01")
                                    {

                                        // Cash return uses trade code "03". Its layout matches the
                                        // QR one up to byte 49, and it ends with FS at byte 50
                                        // instead of QR data.
                                        ls_transTypenew = "03";
                                        ls_transversion = "1";
                                        ls_signflag = "1";
                                        byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                                        byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                                        byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);
                                        byte[] byteData5 = Encoding.ASCII.GetBytes(tradedata);//12

                                        byte[] byteData22 = Encoding.ASCII.GetBytes(oldBillNo);
                                        byte[] byteData23 = Encoding.ASCII.GetBytes(oldterm);


                                        Array.Copy(byteData1, 0, input_str, 0, 2);
                                        Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                                        Array.Copy(byteData2, 0, input_str, 3, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                                        Array.Copy(byteData3, 0, input_str, 5, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                                        Array.Copy(byteData5, 0, input_str, 9, 12);//9

                                        Array.Copy(fieldSeparator, 0, input_str, 21, 1);//B
                                        Array.Copy(fieldSeparator, 0, input_str, 22, 1);//C
                                        Array.Copy(fieldSeparator, 0, input_str, 23, 1);//23
                                        Array.Copy(byteData22, 0, input_str, 24, 12);
                                        Array.Copy(fieldSeparator, 0, input_str, 36, 1);//F
                                        Array.Copy(fieldSeparator, 0, input_str, 37, 1);
                                        Array.Copy(byteData23, 0, input_str, 38, 8);//25 

                                        Array.Copy(fieldSeparator, 0, input_str, 46, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 47, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 48, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 49, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 50, 1);
                                    }
                                    else if (oldPayMeth == "86" || oldPayMeth == "74")
                                    {

                                        // The QR return uses the same 75/76 codes and the same
                                        // layout as the same-day QR cancel. Only output.TransType
                                        // differs.
                                        switch (oldPayMeth)
                                        {
                                            case "86": ls_transTypenew = "75"; break;
                                            case "74": ls_transTypenew = "76"; break;
                                        }

                                        //将二维码数据通过单发器读头录入交易（银联二维码）
                                        FrmBankchooseretinput092 frmretinput = new FrmBankchooseretinput092();
                                        frmretinput.ShowDialog();
                                        retinfo = frmretinput.retinfo;
                                        GLog.WriteLog(retinfo);
                                        if (string.IsNullOrEmpty(retinfo))
                                        {
                                            MessageBox.Show("二维码信息为空,不能退货！");
                                            return output;
                                        }
                                        ls_transversion = "1";
                                        ls_signflag = "1";
                                        byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                                        byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                                        byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);
                                        byte[] byteData5 = Encoding.ASCII.GetBytes(tradedata);//12
                                        byte[] byteData22 = Encoding.ASCII.GetBytes(oldBillNo);//24
                                        byte[] byteData23 = Encoding.ASCII.GetBytes(oldterm);//25
                                        byte[] byteData25 = Encoding.ASCII.GetBytes(retinfo);//26
                                        Array.Copy(byteData1, 0, input_str, 0, 2);
                                        Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                                        Array.Copy(byteData2, 0, input_str, 3, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                                        Array.Copy(byteData3, 0, input_str, 5, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                                        Array.Copy(byteData5, 0, input_str, 9, 12);//9
                                      
                                        Array.Copy(fieldSeparator, 0, input_str, 21, 1);//B
                                        Array.Copy(fieldSeparator, 0, input_str, 22, 1);//C
                                        Array.Copy(fieldSeparator, 0, input_str, 23, 1);//23
                                        Array.Copy(byteData22, 0, input_str, 24, 12);
                                        Array.Copy(fieldSeparator, 0, input_str, 36, 1);//F
                                        Array.Copy(fieldSeparator, 0, input_str, 37, 1);
                                        Array.Copy(byteData23, 0, input_str, 38, 8);//25 

                                        Array.Copy(fieldSeparator, 0, input_str, 46, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 47, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 48, 1);
                                        Array.Copy(fieldSeparator, 0, input_str, 49, 1);
                                        Array.Copy(byteData25, 0, input_str, 50, byteData25.Length);
                                        Array.Copy(fieldSeparator, 0, input_str, 50 + byteData25.Length, 1);
                                    }
                                    else
                                    {
                                        MessageBox.Show("慧兜圈类交易[" + oldPayMeth + "]暂不支持退货!", "提示");
                                        output.MessageText = "出现未知的交易类型";
                                        return output;
                                    }

                                }

                            break;

                        }

                    // Reprint request with trade code "61". The first six characters of
                    // ReferenceNo go to bytes 10-15, so a non-empty ReferenceNo shorter than six
                    // characters throws. An empty one sends "000000".
                    case "P":  //重打印
                        {
                            output.TransType = TransType.PrintLast;
                            if (input.ReferenceNo.Length > 0)
                            {
                                mpNo = input.ReferenceNo.Substring(0, 6);
                            }
                            else
                            {
                                mpNo = "000000";
                            }
                            ls_transTypenew = "61";
                            ls_transversion = "1";
                            ls_signflag = "1";
                            byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                            byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                            byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);

                            byte[] byteData10 = Encoding.ASCII.GetBytes(mpNo);

                            Array.Copy(byteData1, 0, input_str, 0, 2);
                            Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                            Array.Copy(byteData2, 0, input_str, 3, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                            Array.Copy(byteData3, 0, input_str, 5, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 9, 1);
                            Array.Copy(byteData10, 0, input_str, 10, 6);//10
                            Array.Copy(fieldSeparator, 0, input_str, 16, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 17, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 18, 1);

                            Array.Copy(fieldSeparator, 0, input_str, 19, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 20, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 21, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 22, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 23, 1);
                            break;
                        }

                    // Sign-in request with trade code "51". It has no data fields: the header is
                    // followed by FS bytes at 7-18.
                    case "A":  //签到
                        {
                            output.TransType = TransType.SignIn;
                            ls_transTypenew = "51";
                            ls_transversion = "1";
                            ls_signflag = "1";
                            byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                            byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                            byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);

                            Array.Copy(byteData1, 0, input_str, 0, 2);
                            Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                            Array.Copy(byteData2, 0, input_str, 3, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                            Array.Copy(byteData3, 0, input_str, 5, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 9, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 10, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 11, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 12, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 13, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 14, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 15, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 16, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 17, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 18, 1);
                            break;
                        }

                    // Settlement request with trade code "52", using the same empty field layout
                    // as sign-in.
                    case "0":  //结算
                        {
                            output.TransType = TransType.Settle;
                            ls_transTypenew = "52";
                            ls_transversion = "1";
                            ls_signflag = "1";
                            byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                            byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                            byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);

                            Array.Copy(byteData1, 0, input_str, 0, 2);
                            Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                            Array.Copy(byteData2, 0, input_str, 3, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                            Array.Copy(byteData3, 0, input_str, 5, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 9, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 10, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 11, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 12, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 13, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 14, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 15, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 16, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 17, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 18, 1);

                            break;
                        }

                    // Query request with trade code "04", using the same empty field layout as
                    // sign-in.
                    case "Q":  //查询
                        {
                            output.TransType = TransType.Query;
                            ls_transTypenew = "04";
                            ls_transversion = "1";
                            ls_signflag = "1";

                            byte[] byteData1 = Encoding.ASCII.GetBytes(ls_transTypenew);
                            byte[] byteData2 = Encoding.ASCII.GetBytes(ls_transversion);
                            byte[] byteData3 = Encoding.ASCII.GetBytes(ls_signflag);

                            Array.Copy(byteData1, 0, input_str, 0, 2);
                            Array.Copy(fieldSeparator, 0, input_str, 2, 1);
                            Array.Copy(byteData2, 0, input_str, 3, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 4, 1);
                            Array.Copy(byteData3, 0, input_str, 5, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 6, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 7, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 8, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 9, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 10, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 11, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 12, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 13, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 14, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 15, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 16, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 17, 1);
                            Array.Copy(fieldSeparator, 0, input_str, 18, 1);

                            break;

                        }

                    // Unreachable through Request, but it guards direct calls to CallMeth with an
                    // unknown code.
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;

                }
                try
                {

                    // Deletes the print file first, so a file found at that path after the call
                    // cannot be one left over from an earlier call.
                    if (File.Exists(printfile))
                        File.Delete(printfile);//删除文件
                    // Appends a NUL so the native side receives a C-style terminated path string.
                    byte[] configfilebyte = Encoding.ASCII.GetBytes(configfile + "\0");
                    Int32 tradeReturnCode = ccbDoTradeSingle(configfilebyte, input_str, str_output);
                    
                    // A non-zero code means the trade did not complete. The code is mapped to a
                    // message, and the method returns without reading the reply.
                    if (tradeReturnCode != 0)
                    {
                        string message = string.Empty;
                        // 1 means the parameters could not be parsed, 3 means a null parameter, 5
                        // means initialisation failed, -5 means the previous trade is still
                        // unfinished, -201 means serial port initialisation failed, -901 means the
                        // handshake failed, and -999 means a timeout that calls for checking the
                        // terminal's last trade. Any other value is reported as a system error.
                        if (tradeReturnCode == 0x01) { message = "入参问题，参数解析失败，检查参数格式"; }
                        else if (tradeReturnCode == 0x03) { message = "入参问题，参数为NULL"; }
                        else if (tradeReturnCode == 0x05) { message = "初始化失败，检查文件路径或串口配置"; }
                        else if (tradeReturnCode == -5) { message = "当笔交易未完成，不能进行下一笔交易"; }
                        else if (tradeReturnCode == -201) { message = "串口初始化失败，检查串口配置"; }
                        else if (tradeReturnCode == -901) { message = "握手失败"; }
                        else if (tradeReturnCode == -999) { message = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功"; }
                        else { message = "系统错误，保存comf.log日志文件，联系相关人员"; }
                          
                       // The message includes the numeric code. For example, a timeout reads
                       // "...响应码：-999: " followed by the timeout text.
                       output.MessageText = "交易失败，响应码：" + tradeReturnCode + ": " + message;
                        return output;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                System.Text.StringBuilder resultValue = new System.Text.StringBuilder();
               
               
                // Rebuilds the whole 2048-byte reply as text, turning each FS (28) into '|' so it
                // can be split. Trailing zero bytes become '\0' characters at the end of the last
                // field.
                foreach (byte i in str_output)
                {
                    if (i == 28)
                    {
                        resultValue.Append('|');
                    }
                    else
                    {
                        resultValue.Append(this.fun_tran(i));
                    }
                }
                // A second decoding of the same bytes as GB2312. It is used only for the log and
                // for returnbank.txt, never for parsing.
                amt = Encoding.GetEncoding("GB2312").GetString(str_output, 0, str_output.Length);
                GLog.WriteLog("返回"+amt.ToString());
                // Field i of the reply is ret_Array[i]. Because Split always returns at least one
                // element, index 0 is always present.
                string[] ret_Array = resultValue.ToString().Split('|');
               
                if (ret_Array.Length == 0)
                {
                    output.MessageText ="交易失败，返回参数有问题!";
                   return output;
                  
                }

                // Both branches end by writing the GB2312 text to returnbank.txt and the
                // '|'-joined text to returnbank1.txt in the startup folder, each with a fixed
                // suffix. WriteAllText replaces any existing content.
                if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", amt + "----建行百富MISPOS测试日志");
                    System.IO.File.Delete(Application.StartupPath + "\\returnbank1.txt");
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", resultValue.ToString() + "----建行百富MISPOS测试日志");
                }
                else
                {
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", amt + "----建行百富MISPOS测试日志");
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", resultValue.ToString() + "----建行百富MISPOS测试日志");
                }


// Field 0 is the terminal's response code. Only "00" counts as success.
string res=ret_Array[0];

if(res=="00"){

                // For pay, cancel and return, the result carries the card number, reference and a
                // memo. The reply must therefore have at least 19 fields.
                if (ls_transType=="C" ||ls_transType=="D" ||ls_transType=="R")
                {
                    // Takes the first 19 characters of field 10 and trims them. Field 10 must be
                    // at least 19 characters long or Substring throws. An all-blank card number is
                    // replaced by twenty '9' characters.
                    string s_card = ret_Array[10].Substring(0, 19).Trim();
                    if (s_card.Length == 0) { s_card = "99999999999999999999"; }
                    string s_ref = ret_Array[15];
                    string s_serailno = ret_Array[18];
                    // The first eight characters of field 16 become the date part of the memo.
                    string s_date = ret_Array[16].Substring(0, 8);
                    // Builds Memo as reference/serial/date/pay method, for example "R1/S1/D1/86".
                    // The cancel and return branches read these four parts back in the same order.
                    String s_memo = s_ref+"/"+s_serailno + "/" + s_date + "/" + PayMeth;
                    output.Response = 1;
                    output.CardNo = s_card;
                    output.Amount = input.Amount;
                    output.ReferenceNo = s_ref; 
                    // Points the caller at the print file path, which was cleared before the call.
                    output.PrintFile = printfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = s_memo;
                    output.MessageText ="";
                }
                else
                {
                    // For sign-in, settlement, query and reprint, success carries no card,
                    // reference or amount data, only Response 1 and the print file path.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount =0;
                    output.ReferenceNo ="";
                    output.PrintFile = printfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText ="";
                }

}
else
{
       // A non-"00" reply leaves Response at 0 and reports the raw response code. Any reply fields
       // after it are ignored.
       output.MessageText = "交易失败，响应码：" + res;
}

            // Every path that reaches here has output.TransType set by the switch. Response is 1
            // only when field 0 was "00".
            return output;
        }       
    }
}
