/*
 * Adapts a native card-terminal library to the shared BankBase request interface. Request maps
 * each TransType to a one-character code and passes it to CallMeth, which builds a fixed-width
 * request string from the padded terminal and operator IDs, the code, a 12-digit amount in cents
 * and a trade number. CallMeth then deletes the print file, calls the native CreditTransABC with a
 * buffer of 1024 spaces, writes the reply to a log file under the startup folder, and reads fixed
 * offsets of the reply into a new BankParm. Each call builds its own buffers and blocks until the
 * native call returns.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class Bank022 : BankBase
    {
        /// <summary>
        /// The native function takes the request text and writes its reply into the StringBuilder;
        /// CallMeth ignores the returned uint and reads only the buffer.
        /// </summary>
        [DllImport(@"c:\gmc\softpos.dll")]
        private static extern uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);

        public Bank022()
        {
            base.BankCode = "022";
            base.BankName = "SOFTPOS(ver:001.02)";
        }

        /// <summary>
        /// Query, SignIn, PrintLast, PrintTheTrans and Settle all send code "0", so the library
        /// gets the same request for all five, and CallMeth labels the result Settle. Any other
        /// type returns a BankParm that has only MessageText set.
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
                    return this.CallMeth(input, "0");

                case TransType.SignIn:
                    return this.CallMeth(input, "0");

                case TransType.PrintLast:
                    return this.CallMeth(input, "0");

                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "0");

                case TransType.Settle:
                    return this.CallMeth(input, "0");
            }
            return new BankParm { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Response becomes 1 only when the reply starts with "00". The request is terminal ID (10
        /// chars), operator ID (10), type (1), amount (12) and trade number, so with a 6-character
        /// trade number it is 39 characters long.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            parm.Response = 0;
            string amountText = string.Empty;
            // Pads each ID to 10 characters. An ID longer than 10 after trimming gives Space a
            // negative count, and PadLeft then throws ArgumentOutOfRangeException.
            string posClientNo = input.PosID.Trim() + this.Space(10 - input.PosID.Trim().Length);
            string operNo = input.OperID.Trim() + this.Space(10 - input.OperID.Trim().Length);
            mis_pos_str.pos_client_no = posClientNo;
            mis_pos_str.oper_no = operNo;
            string path = @"c:\gmc\toprint.txt";
            string timeStamp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string requestText = "";
            // 0x400 is 1024, so the native side is handed a buffer that already holds 1024
            // characters.
            string ls_str_out = Util.Space(0x400);
            StringBuilder outBuffer = new StringBuilder();
            outBuffer.Append(ls_str_out);
            if (ls_transType != null)
            {
                if (ls_transType == "C")
                {
                    parm.TransType = TransType.Pay;
                    // Convert.ToInt32 rounds the cents half to even, so 12.345 becomes 1234.5 and
                    // then 1234, sent as "000000001234". Amounts beyond the int range throw
                    // OverflowException.
                    int amountCents = Convert.ToInt32((decimal) (input.Amount * 100M));
                    amountText = amountCents.ToString().PadLeft(12, '0');
                    mis_pos_str.txn_type = "C";
                    mis_pos_str.tr_amount = amountText;
                    mis_pos_str.pos_client_no = posClientNo;
                    mis_pos_str.oper_no = operNo;
                    mis_pos_str.mis_trade_number = "000000";
                    requestText = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_trade_number;
                }
                else if ((ls_transType == "D") || (ls_transType == "R"))
                {
                    // Both "D" and "R" arrive here. The age of OperDate, not the code passed in,
                    // decides whether a cancel or a return is sent.
                    parm.TransType = TransType.Cancel;
                    DateTime today = DateTime.Now.Date;
                    DateTime operDate = input.OperDate.Date;
                    timeStamp = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0') + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');
                    TimeSpan span = (TimeSpan) (today - operDate);
                    int days = span.Days;
                    int amountCents = Convert.ToInt32((decimal) (input.Amount * 100M));
                    amountText = amountCents.ToString().PadLeft(12, '0');
                    // days counts whole days from OperDate's date to today. A same-day sale (0) is
                    // cancelled by trade number. Yesterday (1) or any earlier date becomes a
                    // return, and so does a future date, because it gives a negative count.
                    if ((days >= 0) && (days < 1))
                    {
                        parm.TransType = TransType.Cancel;
                        mis_pos_str.txn_type = "D";
                        char[] separator = new char[] { '/' };
                        // Memo is expected in the "ref/bank/extra" form built on success below, so
                        // part 0 is the original reference number. Split always returns at least
                        // one element, but a null Memo throws NullReferenceException.
                        string[] memoParts = input.Memo.Split(separator);
                        mis_pos_str.mis_trade_number = memoParts[0].ToString();
                        mis_pos_str.tr_amount = amountText;
                        requestText = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_trade_number;
                    }
                    else
                    {
                        parm.TransType = TransType.Return;
                        mis_pos_str.txn_type = "R";
                        mis_pos_str.mis_trade_number = "000000";
                        mis_pos_str.tr_amount = amountText;
                        requestText = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_trade_number;
                    }
                }
                else if (ls_transType == "0")
                {
                    parm.TransType = TransType.Settle;
                    // Code "0" always sends this fixed amount field and does not use input.Amount.
                    mis_pos_str.tr_amount = "000000001234";
                    mis_pos_str.txn_type = "0";
                    mis_pos_str.mis_trade_number = "000000";
                    mis_pos_str.pos_client_no = posClientNo;
                    mis_pos_str.oper_no = operNo;
                    requestText = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + mis_pos_str.mis_trade_number;
                }
                else
                {
                    parm.MessageText = "没有此交易类型";
                    return parm;
                }
            }
            else
            {
                parm.MessageText = "没有此交易类型";
                return parm;
            }
            try
            {
                // Cleared before the call; it takes the reply from outBuffer once the call returns.
                ls_str_out = "";
                // Deleting the print file first means any file at that path afterwards was written
                // during this call; that path is returned as PrintFile.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                CreditTransABC(requestText, outBuffer);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            ls_str_out = outBuffer.ToString();
            // If returnbank1.txt already exists, it is replaced with this reply. Otherwise the
            // reply goes to returnbankgh1.txt, and returnbank1.txt is never created here.
            if (File.Exists(Application.StartupPath + @"\returnbank1.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank1.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank1.txt", ls_str_out + "SOFTPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbankgh1.txt", ls_str_out + "SOFTPOS测试日志");
            }
            // The first two reply characters are the response code. Any value other than "00" is
            // reported in MessageText, with Response left at 0.
            string retCode = ls_str_out.Substring(0, 2);
            if (retCode == "00")
            {
                if (((ls_transType == "C") || (ls_transType == "D")) || (ls_transType == "R"))
                {
                    // Reply layout: card number at 2–20 (19 chars), one char at 21, amount at
                    // 22–33, reference at 34–39, bank code at 40–42 and an extra field at 43–54. A
                    // reply shorter than 55 characters makes Substring throw.
                    string cardNo = ls_str_out.Substring(2, 0x13);
                    ls_str_out.Substring(0x15, 1);
                    string amountField = ls_str_out.Substring(0x16, 12);
                    if (cardNo.Trim().Length == 0)
                    {
                        // A blank card number is replaced by a fixed run of nines, so CardNo is
                        // never empty for a successful sale, cancel or return.
                        cardNo = "99999999999999999999";
                    }
                    string refNo = ls_str_out.Substring(0x22, 6);
                    string bankCode = ls_str_out.Substring(40, 3);
                    string extraField = ls_str_out.Substring(0x2b, 12);
                    // The amount field is in cents: "000000001234" becomes 12.34. Text that is not
                    // numeric throws FormatException.
                    decimal amount = Math.Round(Convert.ToDecimal(amountField) / 100M, 2);
                    // Joined with '/' so that a later cancel can split the memo and send part 0
                    // back as mis_trade_number.
                    string memo = refNo + "/" + bankCode + "/" + extraField;
                    parm.Response = 1;
                    parm.CardNo = cardNo;
                    parm.Amount = amount;
                    parm.ReferenceNo = refNo;
                    parm.PrintFile = path;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = memo;
                    parm.MessageText = "";
                }
                else
                {
                    // Code "0" replies are not parsed past the response code; the card, amount and
                    // reference fields are blanked.
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0M;
                    parm.ReferenceNo = "";
                    parm.PrintFile = path;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                parm.MessageText = "交易失败，响应码：" + retCode;
            }
            return parm;
        }

        /// <summary>
        /// Returns count spaces. A negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            return string.Empty.PadLeft(count, ' ');
        }

        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2)]
            public string retcode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x13)]
            public string pan;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=6)]
            public string txn_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string card_bank_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=6)]
            public string ref_no;
        }

        /// <summary>
        /// CallMeth joins these fields in the order terminal, operator, type, amount, trade number,
        /// not in declaration order. SizeConst applies only to marshaling, so joining the strings
        /// does not enforce these widths; a trade number taken from Memo keeps whatever length it
        /// has.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=1)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=6)]
            public string mis_trade_number;
        }
    }
}
