/*
 * Runs bank transactions on a POS terminal through a native library, or through a scan-to-pay
 * dialog. The transaction kinds are payment, cancel, return, query, settlement, reprint and
 * sign-in. Request maps the caller's transaction type to a one-letter code and hands it to
 * CallMeth. CallMeth builds a fixed-width request string, sends it to the native bankall entry
 * point or shows FrmPayFlb117 for QR payments, and parses the outcome into a BankParm. On success
 * the memo holds three '/'-separated parts ending in the channel code, and a later cancel or
 * return must pass that memo back in. QR results depend on bankinfos.ini beside the executable,
 * which also supplies the merchant code for the receipt written by WritePrintFiles.
 */
namespace EVMETOR.UnionPay
{
    using misDLL;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using UnionPay;

    /// <summary>
    /// Apart from the codes set in the constructor, nothing is kept between calls; calls share data
    /// only through bankinfos.ini and the receipt files on disk.
    /// </summary>
    public class Bank117 : BankBase
    {
        public Bank117()
        {
            this.BankCode = "117";
            this.BankName = "银联商务MISPOS(ver:20180423-1.5)";
            base.NeedRefNo = false;
        }

        /// <summary>
        /// Native terminal entry point at a fixed path. The request string goes in ls_str_in and
        /// the reply is written back into ls_str_out, so CallMeth preallocates 1024 characters
        /// there before calling.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint="bankall")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm;
            MIS_POS_STR structure;
            string reply;
            string str7 = string.Empty;
            string memo;
            dotNetPOS.FrmBankSelect060 select;
            string amountText = string.Empty;
            parm = new BankParm();
            parm.Response = 0;
            structure = new MIS_POS_STR();   
            // Pads the terminal and operator IDs to 8-character fields. An ID longer than 8 after
            // trimming gives Space a negative count, so PadLeft throws ArgumentOutOfRangeException
            // before anything is sent.
            string posid = input.PosID.Trim() + this.Space(8 - input.PosID.Trim().Length);
            string newid = input.OperID.Trim() + this.Space(8 - input.OperID.Trim().Length);
            structure.pos_client_no = posid;
            structure.oper_no = newid;
            string printfile = "receipt.txt";
           
            string timestamp = string.Format("{0:yyyy}", DateTime.Now) + string.Format("{0:MM}", DateTime.Now).PadLeft(2, '0') + string.Format("{0:dd}", DateTime.Now).PadLeft(2, '0') + string.Format("{0:HH}", DateTime.Now).PadLeft(2, '0') + string.Format("{0:mm}", DateTime.Now).PadLeft(2, '0') + string.Format("{0:ss}", DateTime.Now).PadLeft(2, '0');
            "".PadRight(12, '0');
            string str4 = "";
            // A 1024-space reply buffer, so the native call has room to write its answer into
            // ls_str_out.
            reply = misDLL.Util.Space(0x400);
            StringBuilder ls_str_out = new StringBuilder();
            ls_str_out.Append(reply);
            string lrcNo = "";
            // Builds six random digits with Random.Next(9), so each digit is 0 through 8, then
            // pads them to the 18-character lrcno width, e.g. "407215" plus 12 spaces.
            Random random = new Random();
            while (lrcNo.Length < 6)
            {
                lrcNo = lrcNo + random.Next(9).ToString();
            }
            lrcNo = lrcNo + this.Space(0x12 - lrcNo.Length);
            // Channel code, which becomes the last memo part: "11" by default, "00" for bank card,
            // "01" for scan-code payment. Every later step branches on "01" to choose the QR
            // dialog over the native terminal.
            string channel = "11";
            if ((ls_transType == "D") || (ls_transType == "R"))
            {
                // Cancels and returns reuse the channel saved in the payment memo, e.g.
                // "000123/123456789012345/00" gives "00". A memo of two characters or fewer is
                // taken whole.
                channel = this.GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")
            {
                // For payments the cashier picks the method in a modal dialog. Closing it without
                // a choice shows a message and returns with Response 0. A choice other than the
                // two known labels keeps channel "11" and goes to the native terminal.
                select = new dotNetPOS.FrmBankSelect060();
                select.ShowDialog();
                str7 = select.bankNo;
                if (string.IsNullOrEmpty(str7))
                {
                    MessageBox.Show("未选择交易方式！");
                    return parm;
                }
                if (str7 == "银行卡")
                {
                    channel = "00";
                }
                else if (str7 == "扫码支付")
                {
                    channel = "01";
                }
            }
            string oldrefno = "";
            string oldpkcode = "";
            string oldorderref = "";
            string oldorderno = "";
            string oldtype = "";
            string oldreturnmsg = "";
            switch (ls_transType)
            {
                case "C":
                    {
                        parm.TransType = TransType.Pay;
                        // Amount in fen as 12 digits: 12.34 becomes 1234 and then "000000001234".
                        // Convert.ToInt32 rounds any third decimal, and amounts beyond int range
                        // throw OverflowException.
                        int amountInFen = Convert.ToInt32((decimal)(input.Amount * 100M));
                        amountText = amountInFen.ToString().PadLeft(12, '0');
                        structure.txn_type = "000";
                        structure.tr_amount = amountText;
                        structure.pos_client_no = posid;
                        structure.oper_no = newid;
                        // Fields follow the order and widths of MIS_POS_STR: 8+8+3+12, then a
                        // blank date (8), reference (15) and trade number (6), the 18-character
                        // lrc value and 110 blanks, 188 characters in all.
                        str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + structure.tr_amount + this.Space(8) + this.Space(15) + this.Space(6) + lrcNo + this.Space(50) + this.Space(60);
                        if (channel == "01")
                        {
                            // Turns off the cross-thread check for every control in the process
                            // from here on, before the QR dialog opens.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            int qrAmountInFen = Convert.ToInt32((decimal)(input.Amount * 100M));
                            amountText = qrAmountInFen.ToString().PadLeft(12, '0');
                            // The QR dialog runs the whole scan payment modally. Its result code,
                            // order number, wallet type and message are only stored here and are
                            // read after the switch.
                            FrmPayFlb117 have = new FrmPayFlb117(input.Amount);
                            have.ShowDialog();
                            GLog.WriteLog("返回结果" + have.str_outputret.rescode);
                            oldpkcode = have.str_outputret.rescode;
                            oldorderno = have.str_outputret.orderno;
                            oldtype = have.str_outputret.type;
                            oldreturnmsg = have.str_outputret.returnmsg;
                        }
                        break;
                    }
                case "D":
                case "R":
                    {
                        parm.TransType = TransType.Cancel;
                        DateTime now = DateTime.Now.Date;
                        // For refunds, str4 first holds the original date as eight digits: the
                        // year, then the zero-padded month and day. The return request below
                        // places this in its date field.
                        str4 = input.OperDate.Date.Year.ToString() + input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                        timestamp = input.OperDate.Date.Year.ToString() + input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0') + input.OperDate.Date.Hour.ToString().PadLeft(2, '0') + input.OperDate.Date.Minute.ToString().PadLeft(2, '0') + input.OperDate.Date.Second.ToString().PadLeft(2, '0');
                        // Whole calendar days since the original sale. 0 selects a cancel ("001");
                        // anything else, including a negative count for a future OperDate, selects
                        // a return ("002").
                        int days = (now - input.OperDate.Date).Days;
                        int amountInFen = Convert.ToInt32((decimal)(input.Amount * 100M));
                        amountText = amountInFen.ToString().PadLeft(12, '0');
                        // Splits the payment memo into trace or wallet code, reference and
                        // channel. On the card path a memo without '/' makes memoParts[1] throw;
                        // the QR path checks the length first.
                        string[] memoParts = input.Memo.Split(new char[] { '/' });
                        if (!(channel == "01"))
                        {
                            if ((days >= 0) && (days < 1))
                            {
                                parm.TransType = TransType.Cancel;
                                structure.txn_type = "001";
                                structure.mis_trade_number = memoParts[0].ToString();
                                structure.ref_no = memoParts[1].ToString();
                                structure.tr_amount = amountText;
                                // A same-day cancel sends the original trade number in the
                                // 6-character slot and leaves the date and reference blank.
                                str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + structure.tr_amount + this.Space(8) + this.Space(15) + structure.mis_trade_number + lrcNo + this.Space(110);
                            }
                            else
                            {
                                parm.TransType = TransType.Return;
                                structure.txn_type = "002";
                                structure.mis_trade_number = memoParts[0].ToString();
                                structure.ref_no = memoParts[1].ToString();
                                structure.tr_amount = amountText;
                                // A return sends the 8-digit original date and the reference
                                // number from the memo, and leaves the trade number blank.
                                str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + structure.tr_amount + str4 + structure.ref_no + this.Space(6) + lrcNo + this.Space(110);
                            }
                            // Card cancels and returns stop here; the code below handles QR
                            // refunds only.
                            break;
                        }
                        if (memoParts.Length >= 2)
                        {
                            // QR refunds record the original order reference and a refund type in
                            // bankinfos.ini under [info] before the dialog opens. With fewer than
                            // two memo parts no dialog is shown, s stays empty, and the call fails
                            // with an empty message.
                            this.IniWriteValue("info", "refundno", memoParts[1]);
                            if ((days >= 0) && (days < 1))
                            {
                                this.IniWriteValue("info", "refundtype", "2");
                            }
                            else
                            {
                                this.IniWriteValue("info", "refundtype", "2");
                            }
                            // The refund dialog receives the amount negated, e.g. 12.34 becomes
                            // -12.34.
                            FrmPayFlb117 have2 = new FrmPayFlb117(0M - input.Amount);
                            have2.ShowDialog();
                            // Keeps the original wallet code and order reference, so the refund's
                            // memo and receipt repeat them.
                            oldrefno = memoParts[0];
                            oldorderref = memoParts[1];
                            GLog.WriteLog("返回结果" + have2.str_outputret.rescode);
                            oldpkcode = have2.str_outputret.rescode;
                            oldorderno = have2.str_outputret.orderno;
                            oldtype = have2.str_outputret.type;
                            oldreturnmsg = have2.str_outputret.returnmsg;
                        }
                        break;
                    }
                case "I":
                    parm.TransType = TransType.Query;
                    structure.txn_type = "003";
                    // Query, settle and sign-in send only terminal, operator and type; every other
                    // field is blank, which keeps the 188-character layout.
                    str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + lrcNo + this.Space(110);
                    break;

                case "0":
                    parm.TransType = TransType.Settle;
                    structure.txn_type = "006";
                    str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + lrcNo + this.Space(110);
                    break;

                case "P":
                    parm.TransType = TransType.PrintLast;
                    structure.txn_type = "004";
                    // With a reference number, the reprint request carries it just before the lrc
                    // value; an empty one sends six blanks there instead.
                    if (input.ReferenceNo.Length > 0)
                    {
                        structure.ref_no = input.ReferenceNo;
                        str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + structure.ref_no + lrcNo + this.Space(110);
                    }
                    else
                    {
                        str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + lrcNo + this.Space(110);
                    }
                    break;

                case "A":
                    parm.TransType = TransType.SignIn;
                    structure.txn_type = "005";
                    str4 = structure.pos_client_no + structure.oper_no + structure.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + lrcNo + this.Space(110);
                    break;

                // Any other code returns at once, before anything is sent, with Response 0 and a
                // message that the transaction type doesn't exist.
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            string s = "";
            string str10 = "";
            string errMsg = "";
            try
            {
                reply = "";
                // QR path: nothing goes to the native terminal, and the outcome comes from the
                // values the dialog left behind.
                if (channel == "01") //扫码
                {
                    // Removes the previous receipt, so a failed write in WritePrintFiles doesn't
                    // leave an older receipt at the returned path.
                    printfile = "D:\\BankPrint.txt";
                    if (System.IO.File.Exists(printfile))
                    {
                        System.IO.File.Delete(printfile);
                    }
                    String iniFile = System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini";
                    // The dialog's results are used only when bankinfos.ini exists beside the
                    // executable. Without it s stays empty and the call fails with an empty
                    // message.
                    if (System.IO.File.Exists(iniFile))
                    {
                        s = oldpkcode;
                        str10 = oldorderno;
                        str7 = oldtype;
                        errMsg = oldreturnmsg;
                        // For refunds the memo carries forward the original wallet code and order
                        // reference rather than the refund's own.
                        if ((ls_transType == "D") || (ls_transType == "R"))
                        {
                            str7 = oldrefno;    
                            str10 = oldorderref;
                        }
                    }
                    if (s.Length < 2)
                    {
                        parm.MessageText = errMsg;
                        return parm;
                    }
                    // A result code starting with "00" counts as success; any other code fails
                    // with the dialog's return message.
                    if (s.Substring(0, 2) == "00")
                    {
                        if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                        {
                            parm.Response = 1;
                            parm.CardNo = "99999999999999999999";
                            parm.Amount = input.Amount;
                            parm.ReferenceNo = str10;
                            parm.PrintFile = printfile;
                            parm.OperID = input.OperID;
                            parm.OperName = input.OperName;
                            // The memo is wallet code/order reference/"01", the same shape a later
                            // refund splits. WritePrintFiles reads the wallet code and order
                            // reference from it for the receipt.
                            parm.Memo = str7 + @"/" + str10 + @"/" + channel;
                            parm.MessageText = "";
                            if (this.WritePrintFiles(input, parm.Memo))
                            {
                                parm.PrintFile = @"D:\BankPrint.txt";
                            }
                        }
                        else
                        {
                            parm.Response = 1;
                            parm.CardNo = "";
                            parm.Amount = 0M;
                            parm.ReferenceNo = "";
                            parm.PrintFile = printfile;
                            parm.OperID = input.OperID;
                            parm.OperName = input.OperName;
                            parm.Memo = "";
                            parm.MessageText = "";
                        }
                    }
                    else
                    {
                        parm.MessageText = "交易失败，响应码：" + errMsg;
                    }
                }
                else
                {
                    // Card path: deletes receipt.txt, relative to the current directory, so an
                    // earlier file isn't left at the path returned in PrintFile.
                    if (System.IO.File.Exists(printfile))
                    {
                        System.IO.File.Delete(printfile);
                    }
                    GLog.WriteLog("请求信息" + str4);
                    StringBuilder ls_str_in = new StringBuilder(str4);
                    bankall(ls_str_in, ls_str_out);
                    reply = ls_str_out.ToString();
                    GLog.WriteLog("返回信息" + reply.ToString());
                    // Offsets count GB2312 bytes, not characters, so the reply is re-encoded
                    // before slicing. The first two bytes are the response code.
                    Encoding encoding = Encoding.GetEncoding("GB2312");
                    byte[] bytes = encoding.GetBytes(reply);
                    s = encoding.GetString(bytes, 0, 2);
                    if (s == "00")
                    {
                        if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                        {
                            // The card number is bytes 6–25, the trace number bytes 26–31 and the
                            // reference bytes 123–137. A reply shorter than 138 bytes makes
                            // GetString throw ArgumentOutOfRangeException to the caller. A blank
                            // card number is replaced by twenty nines.
                            string cardno = encoding.GetString(bytes, 6, 20).Trim();
                            if (cardno.Length == 0)
                            {
                                cardno = "99999999999999999999";
                            }
                            string traceNo = encoding.GetString(bytes, 0x1a, 6);
                            string referenceNo = encoding.GetString(bytes, 0x7b, 15);
                            // A memo such as "000123/123456789012345/00" is what a later cancel or
                            // return splits to fill its request.
                            memo = traceNo + @"/" + referenceNo + @"/" + channel;
                            parm.Response = 1;
                            parm.CardNo = cardno;
                            parm.Amount = input.Amount;
                            parm.ReferenceNo = traceNo;
                            parm.PrintFile = printfile;
                            parm.OperID = input.OperID;
                            parm.OperName = input.OperName;
                            parm.Memo = memo;
                            parm.MessageText = "";
                        }
                        else
                        {
                            parm.Response = 1;
                            parm.CardNo = "";
                            parm.Amount = 0M;
                            parm.ReferenceNo = "";
                            parm.PrintFile = printfile;
                            parm.OperID = input.OperID;
                            parm.OperName = input.OperName;
                            parm.Memo = "";
                            parm.MessageText = "";
                        }
                    }
                    else
                    {
                        // On failure the whole raw reply becomes the message, and Response stays
                        // 0.
                        parm.MessageText = "交易失败，响应信息：" + reply;
                    }
                }
                return parm;
            }
            catch (Exception exception2)
            {
                throw exception2;
            }
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Reads one INI value through the Win32 profile API into a 255-character buffer. A missing
        /// file, section or key gives an empty string, and longer values are cut to fit.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder retVal = new StringBuilder(0xff);
            GetPrivateProfileString(Section, Key, "", retVal, 0xff, filepath);
            return retVal.ToString();
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Always writes to bankinfos.ini in the startup folder, the same file CallMeth checks
            // and WritePrintFiles reads the merchant code from.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, e.g. ("abc/def/01", 2) gives "01". A string no
            // longer than num comes back unchanged, and null throws.
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }

        public override BankParm Request(BankParm input)
        {
            // Both reprint types share "P". Unmapped types get a "no such interface" message
            // without reaching CallMeth.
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
            }
            return new BankParm { MessageText = "没有此接口" };
        }

       

        protected string Space(int count)
        {
            // Returns count spaces. A negative count makes PadLeft throw, which is how an
            // over-long ID fails in CallMeth.
            return string.Empty.PadLeft(count, ' ');
        }

        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Writes a text receipt for QR results to D:\BankPrint.txt and reports whether the write
        /// worked. Memo part 0 picks the wallet name, printing blank for unknown codes, and part 1
        /// is printed as the voucher number. A memo with fewer than two parts throws before the try
        /// block.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            string str = "\r\n\r\n";
            string walletName = "";
            string[] strArray = strPrint.Split(new char[] { '/' });
            if (strArray[0] == "mcpay")
            {
                walletName = "微信";
            }
            else if (strArray[0] == "alipay")
            {
                walletName = "支付宝";
            }
            else if (strArray[0] == "qqpay")
            {
                walletName = "qq钱包";
            }
            else if (strArray[0] == "bestpay")
            {
                walletName = "翼支付";
            }
            else if (strArray[0] == "ylpay")
            {
                walletName = "银联钱包";
            }
            else if (strArray[0] == "jdpay")
            {
                walletName = "京东钱包";
            }
            str = str + "          银联签购单           \r\n";
            str = str + "------------------------------\r\n";
            str = str + "商户编号(TERMINAL NAME)：\r\n";
            str = str + "　　" + IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            str = str + "操作员号(OPERATOR NO)：\r\n";
            str = str + "　　" + input.OperID + "\r\n";
            str = str + "交易类型(TRANS TYPE)：\r\n";
            if (input.TransType == TransType.Pay)
            {
                str = str + "　　消费付款\r\n";
            }
            else if (((input.TransType == TransType.Cancel) || (input.TransType == TransType.Return)))
            {
                str = str + "　　取消付款\r\n";
            }
            else
            {
                str = str + "　　其它交易\r\n";
            }
            str = str + "交易流水号(VOUCHER NO)：\r\n";
            str = str + "　　" + strArray[1] + "\r\n";
            str = str + "日期时间(DATE/TIME)：\r\n";
            // Uses DateTime's default ToString, so the printed format follows the current culture.
            str = str + "　　" + input.OperDate + "\r\n";
            str = str + "金额(AMOUNT)：\r\n";
            str = str + "　　" + input.Amount.ToString("0.00") + "\r\n";
            str = str + "备注(REFERENCE)：\r\n";
            str = str + "　　" + walletName + "\r\n";
            str = str + "------------------------------\r\n";
            str = str + "\r\n";
            try
            {
                // FileMode.Create overwrites any earlier receipt, and the bytes are GB2312. An I/O
                // failure is logged and returns false, so CallMeth keeps the PrintFile it had
                // already set.
                using (FileStream stream = File.Open(@"D:\BankPrint.txt", FileMode.Create))
                {
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(str);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
                stream.Close();
                stream.Dispose();
                }
            }
            catch (Exception)
            {
                GLog.WriteLog("生成打印文件异常.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Field widths of the terminal request, 188 characters in all. CallMeth lays out its
        /// request string in this order and these widths, but passes the string, not the struct, to
        /// the native call.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=15)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x12)]
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=50)]
            public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=60)]
            public string ylzd;
        }
    }
}
