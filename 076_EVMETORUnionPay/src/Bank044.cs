/*
 * Drives a card terminal through the native bankall entry point for pay, cancel, return, query,
 * settle, reprint and sign-in. Request turns the caller's TransType into a one-letter code, and
 * CallMeth uses that code to build a fixed-width request string, calls the DLL, and slices fields
 * out of the fixed-width reply into a new BankParm. A pay's memo comes back as two reply slices
 * joined by '/', which is the form that cancel and return split again, so a sale's memo feeds its
 * later reversal.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.XPath;

    public class Bank044 : BankBase
    {
        /// <summary>
        /// The native call writes its reply into ls_str_out in place, so the caller must pass a
        /// builder that already has room; CallMeth fills it with 1024 spaces first.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll", EntryPoint="bankall")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);
        public Bank044()
        {
            this.BankCode = "044";
            this.BankName = "营销联盟MISPOS2(ver:20150825)";
        }

        /// <summary>
        /// Returns a fresh BankParm rather than changing input; Response stays 0 unless the
        /// terminal answers with code 00, and an unknown ls_transType returns at once without
        /// calling the DLL.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            parm.Response = 0;
            string amountText = string.Empty;
            // Pads the trimmed ID with trailing spaces to 8 characters; an ID longer than 8 makes
            // Space get a negative count, and PadLeft then throws ArgumentOutOfRangeException.
            string posIdText = input.PosID.Trim() + this.Space(8 - input.PosID.Trim().Length);
            string operIdText = input.OperID.Trim() + this.Space(8 - input.OperID.Trim().Length);
            mis_pos_str.pos_client_no = posIdText;
            mis_pos_str.oper_no = operIdText;
            string receiptFile = @"c:\gmc\bank\receipt.txt";
            string response = "";
            StringBuilder ls_str_out = new StringBuilder();
            ls_str_out.Append(Util.Space(0x400));
            string randomDigits = "";
            Random random = new Random();
            // Builds the 3-character slot that sits before the 100-space tail; random.Next(9)
            // gives one digit from 0 to 8 per pass.
            while (randomDigits.Length < 3)
            {
                randomDigits = randomDigits + random.Next(9).ToString();
            }
            string ls_str_in = "";
            switch (ls_transType)
            {
                case "C":
                    parm.TransType = TransType.Pay;
                    // Amounts go in whole cents, zero-padded to 12 digits: 12.34 becomes 1234,
                    // then "000000001234".
                    int payAmountInCents = Convert.ToInt32((decimal) (input.Amount * 100));
                    amountText = payAmountInCents.ToString().PadLeft(12, '0');
                    mis_pos_str.txn_type = "00";
                    mis_pos_str.tr_amount = amountText;
                    mis_pos_str.pos_client_no = posIdText;
                    mis_pos_str.oper_no = operIdText;
                    // Request layout is position 8, operator 8, type 2, amount 12, date 8,
                    // reference 12, trade number 6, random 3, then 100 spaces, 159 characters in
                    // all; slots a type does not use are filled with spaces.
                    ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + this.Space(8) + this.Space(12) + this.Space(6) + randomDigits + this.Space(100);
                    break;

                case "D":
                case "R":
                    parm.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now;
                    DateTime today = now.Date;
                    DateTime saleDate = input.OperDate.Date;
                    string saleDateText = saleDate.Year.ToString() + saleDate.Month.ToString().PadLeft(2, '0') + saleDate.Day.ToString().PadLeft(2, '0');
                    // Only the calendar dates are compared, so days counts whole days between the
                    // sale date and today.
                    TimeSpan age = (TimeSpan) (today - saleDate);
                    int days = age.Days;
                    int returnAmountInCents = Convert.ToInt32((decimal) (input.Amount * 100));
                    amountText = returnAmountInCents.ToString().PadLeft(12, '0');
                    // A sale from today (days 0) is sent as a cancel with type 01; any other gap,
                    // including a sale date later than today, becomes a return with type 02 and
                    // sends the sale date and reference number.
                    if ((days >= 0) && (days < 1))
                    {
                        parm.TransType = TransType.Cancel;
                        mis_pos_str.txn_type = "01";
                        char[] separator = new char[] { '/' };
                        // Memo must hold at least one '/', or memoParts[1] throws
                        // IndexOutOfRangeException; the first part fills the 6-character
                        // trade-number slot and the second the 12-character reference slot, so
                        // parts of other lengths shift every later field.
                        string[] memoParts = input.Memo.Split(separator);
                        mis_pos_str.mis_trade_number = memoParts[0].ToString();
                        mis_pos_str.ref_no = memoParts[1].ToString();
                        mis_pos_str.tr_amount = amountText;
                        ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + this.Space(8) + this.Space(12) + mis_pos_str.mis_trade_number + randomDigits + this.Space(100);
                    }
                    else
                    {
                        parm.TransType = TransType.Return;
                        mis_pos_str.txn_type = "02";
                        char[] separator = new char[] { '/' };
                        string[] memoParts = input.Memo.Split(separator);
                        mis_pos_str.mis_trade_number = memoParts[0].ToString();
                        mis_pos_str.ref_no = memoParts[1].ToString();
                        mis_pos_str.tr_amount = amountText;
                        ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + mis_pos_str.tr_amount + saleDateText + mis_pos_str.ref_no + this.Space(6) + randomDigits + this.Space(100);
                    }
                    break;

                case "I":
                    parm.TransType = TransType.Query;
                    mis_pos_str.txn_type = "03";
                    ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + randomDigits + this.Space(100);
                    break;

                case "0":
                    parm.TransType = TransType.Settle;
                    mis_pos_str.txn_type = "06";
                    ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + randomDigits + this.Space(100);
                    break;

                case "P":
                    parm.TransType = TransType.PrintLast;
                    mis_pos_str.txn_type = "04";
                    // With a reference number, it goes into the 6-character trade-number slot, so
                    // it must be 6 characters to keep the layout; without one, all optional slots
                    // are spaces.
                    if (input.ReferenceNo.Length > 0)
                    {
                        mis_pos_str.ref_no = input.ReferenceNo;
                        ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + mis_pos_str.ref_no + randomDigits + this.Space(100);
                    }
                    else
                    {
                        ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + randomDigits + this.Space(100);
                    }
                    break;

                case "A":
                    parm.TransType = TransType.SignIn;
                    mis_pos_str.txn_type = "05";
                    ls_str_in = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + this.Space(12) + this.Space(8) + this.Space(12) + this.Space(6) + randomDigits + this.Space(100);
                    break;

                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            try
            {
                response = "";
                // The old receipt is deleted first, so a receipt file found afterwards was written
                // during this call.
                if (File.Exists(receiptFile))
                {
                    File.Delete(receiptFile);
                }
                // A leading "0" is added ahead of the 159-character layout before it reaches the
                // DLL.
                StringBuilder ls_str_in_t = new StringBuilder("0" + ls_str_in);
                bankall(ls_str_in_t, ls_str_out);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            response = ls_str_out.ToString();
            // The first two reply characters are the result code; a reply shorter than 2
            // characters is used whole.
            string resultCode = response.Length < 2 ? response : response.Substring(0, 2);
            // Each reply is written with a marker to returnbank1.txt next to the executable,
            // replacing the copy from the previous call.
            if (File.Exists(Application.StartupPath + @"\returnbank1.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank1.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank1.txt", response + "营销联盟MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank1.txt", response + "营销联盟MISPOS测试日志");
            }
            // On failure the whole raw reply becomes MessageText and Response remains 0.
            if (resultCode != "00")
            {
                parm.MessageText = response;
            }
            else
            {
                if (((ls_transType == "C") || (ls_transType == "D")) || (ls_transType == "R"))
                {
                    // Reply slices for money operations: card number at 6 (20 chars), reference at
                    // 26 (6), amount at 32 (12), and a 12-character field at 123 that becomes the
                    // second memo part.
                    string cardNo = response.Substring(6, 20);
                    string replyAmount = response.Substring(0x20, 12);
                    string referenceNo = response.Substring(0x1a, 6);
                    string str23 = response.Substring(0x7b, 12);
                    if (cardNo.Trim().Length == 0)
                    {
                        // A blank card number is replaced with twenty 9s, so CardNo is never empty
                        // on a successful pay, cancel or return.
                        cardNo = "99999999999999999999";
                    }
                    // The reply amount is in cents, so "000000001234" gives 12.34.
                    decimal amount = Math.Round((decimal) (Convert.ToDecimal(replyAmount) / 100M), 2);
                    // Joins the 6-character reference and the 12-character field with '/', which
                    // matches the widths cancel and return expect when they split Memo.
                    string memo = referenceNo + "/" + str23;
                    parm.Response = 1;
                    parm.CardNo = cardNo;
                    parm.Amount = amount;
                    parm.ReferenceNo = referenceNo;
                    parm.PrintFile = receiptFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = memo;
                    parm.MessageText = "";
                }
                else
                {
                    // Query, settle, reprint and sign-in report success with empty card, reference
                    // and memo and an amount of zero.
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0M;
                    parm.ReferenceNo = "";
                    parm.PrintFile = receiptFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            return parm;
        }

        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on; PrintLast and
        /// PrintTheTrans both send the same reprint request, type 04.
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
            }
            // Any other TransType gets a new BankParm with only a message, and its Response is
            // left at the default.
            return new BankParm { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Holds request fields while CallMeth builds the string by hand; each SizeConst matches
        /// the width CallMeth pads or expects for that slot.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=1)]
            public string cardtype;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=2)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=3)]
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=100)]
            public string reference;
        }
    }
}
