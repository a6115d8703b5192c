/*
 * Drives a card terminal through the native bankall entry point. Request maps the caller's
 * transaction kind to a one-letter code, and CallMeth builds a fixed-width request string for that
 * code, passes it to the library with an output buffer, logs and saves the reply, and parses it
 * into a BankParm. Each field is padded with Space so every value lands at a fixed offset. A
 * successful pay, void or return stores the trade number and reference in Memo joined by '/', and
 * a later void or return reads both parts back from Memo, so cancels depend on the memo kept from
 * the original payment.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace EVMETOR.UnionPay
{
/// <summary>
/// 营销联盟MisPos银联刷卡
/// </summary>
    public class Bank093 : BankBase
    {
        public Bank093()
        {
            this.BankCode = "093";
            this.BankName = "营销联盟MISPOS2(ver:20150825)";
        }
        /// <summary>
        /// Fixed field widths of the terminal record. CallMeth never marshals this struct; it only
        /// holds strings that are concatenated by hand, so these SizeConst values document the slot
        /// widths that the Space calls must match.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cardtype;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string reference;
        }
        /// <summary>
        /// Takes the request text and fills ls_str_out with the reply. The caller's StringBuilder
        /// is pre-filled with 1024 spaces, which gives the native side room to write.
        /// </summary>
        [DllImport("c:\\ums\\posinf.dll", EntryPoint = "bankall")]
        private extern static uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Cancel and Return send different letters, but CallMeth handles D and R the same way and
        /// chooses void or return from the original date. Both print kinds share P. Any other kind
        /// returns a message without touching the terminal.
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
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.PrintLast: 
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR pParam = new MIS_POS_STR();
            output.Response = 0;
            string i2_money = string.Empty;
            // Pads each ID to the 8-character slot. An ID longer than 8 characters after trimming
            // makes Space get a negative count, which throws.
            string operid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string opername = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            pParam.pos_client_no = operid;
            pParam.oper_no = opername;

            string dllfile = "c:\\ums\\bank\\receipt.txt";//返回银联返回小票打印UMP目录文件

            string st_p = "";
            string outString = Util.Space(1024);
            StringBuilder t = new StringBuilder();
            t.Append(outString);
            string ban_code = "";

            // Three random digits, each 0 to 8, fill the 3-character slot that follows the
            // 6-character trade-number slot in every request.
            Random ramdon = new Random();//随机数种子
            while (ban_code.Length < 3)
            {
                ban_code += ramdon.Next(9);
            }

            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount in cents, left-padded to 12 digits, so 12.34 becomes "000000001234".
                    i2_money = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    pParam.txn_type = "00";
                    pParam.tr_amount = i2_money;
                    operid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
                    opername = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
                    pParam.pos_client_no = operid;
                    pParam.oper_no = opername;
                    // Slots in order are terminal 8, operator 8, type 2, amount 12, date 8,
                    // reference 12, trade number 6, random 3 and trailer 100, which comes to 159
                    // characters before the leading "0" is added.
                    st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + pParam.tr_amount+ Space(8) + Space(12) + Space(6)+ban_code+Space(100);
                    break;
                case "D"://撤单
                case "R":
                    output.TransType = TransType.Cancel;
                    DateTime datetime1 = DateTime.Now.Date;
                    DateTime datetime2 = input.OperDate.Date;
                    // Original transaction date as eight digits: year, two-digit month and
                    // two-digit day. Only the return request sends it.
                    string nowdate1ref = datetime2.Year.ToString() + datetime2.Month.ToString().PadLeft(2, '0') + datetime2.Day.ToString().PadLeft(2, '0');
                    TimeSpan ts = datetime1 - datetime2;
                    int ts1 = ts.Days;
                    i2_money = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Only an original date equal to today's date gives 0 days and takes the void
                    // path. Any other date, earlier or later, takes the return path.
                    if (ts1 >= 0&& ts1 < 1)
                    {
                        output.TransType = TransType.Cancel;
                        pParam.txn_type = "01";
                        // Memo must look like "trade/reference", as written by a successful pay.
                        // Without a '/', index 1 does not exist and the lookup throws.
                        string[] noinfo = input.Memo.Split('/');
                        pParam.mis_trade_number = noinfo[0].ToString();
                        pParam.ref_no = noinfo[1].ToString();
                        pParam.tr_amount = i2_money;
                        // A void sends only the trade number, in the trade-number slot, and leaves
                        // the date and reference slots blank.
                        st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + pParam.tr_amount + Space(8) + Space(12) + pParam.  mis_trade_number + ban_code + Space(100);
                    }
                    else
                    {
                        //撤单日期与今天对比超过一天的走退货流程
                        output.TransType = TransType.Return;
                        pParam.txn_type = "02";
                        string[] noinfo = input.Memo.Split('/');
                        pParam.mis_trade_number = noinfo[0].ToString();
                        pParam.ref_no = noinfo[1].ToString();
                        pParam.tr_amount = i2_money;
                        // A return sends the original date and the reference number instead, and
                        // leaves the trade-number slot blank.
                        st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + pParam.tr_amount + nowdate1ref + pParam.ref_no + Space(6) + ban_code + Space(100);
                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    pParam.txn_type = "03";
                    st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ban_code+Space(100);
                    break;
                case "0":
                    output.TransType = TransType.Settle; 
                    pParam.txn_type = "06";
                    st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ban_code+Space(100);
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    pParam.txn_type = "04";
                    // A pay stores its 6-character trade number in ReferenceNo, and that value
                    // fits the 6-character trade-number slot used here to pick a receipt. With an
                    // empty ReferenceNo the slot stays blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pParam.ref_no = input.ReferenceNo;
                        st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + Space(12) + Space(8) + Space(12) + pParam.ref_no + ban_code + Space(100);
                    }
                    else
                    {
                        st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ban_code + Space(100);
                    }
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    pParam.txn_type = "05";
                    st_p = pParam.pos_client_no + pParam.oper_no + pParam.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + ban_code + Space(100);
                    break;

                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                outString = "";
                if (System.IO.File.Exists(dllfile))
                {
                    // Deleting the old receipt before the call means any receipt.txt found
                    // afterwards was written during this call.
                    System.IO.File.Delete(dllfile);
                }
                // A "0" is put in front of every request string.
                string st_p1 = "0" + st_p;
                StringBuilder p_sb = new StringBuilder(st_p1);
                bankall(p_sb, t);
            }
            catch (Exception E)
            {
                throw E;
            }
            outString = t.ToString();
            // The first two characters of the reply are the response code. A reply shorter than
            // two characters is used whole.
            string l_resp = outString.Length < 2 ? outString : outString.Substring(0, 2);
            GLog.WriteLog(outString.ToString());
            if (outString.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            // The raw reply plus a marker text is written to returnbank1.txt beside the
            // executable, replacing what the file held before.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt"))
            {
                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt");
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt", outString + "营销联盟MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt", outString + "营销联盟MISPOS测试日志");
            }
            // Any code other than "00" returns the whole reply as the message, with Response left
            // at 0.
            if (l_resp != "00")
            {
                output.MessageText = outString;
                return output;
            }            
            if (l_resp == "00")
            {
                // Reply offsets: card number 6–25, trade number 26–31, amount in cents 32–43,
                // reference 123–134. The parsed amount "000000001234" becomes 12.34.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string l_card_no = outString.Substring(6, 20).ToString();
                    string l_ldje = outString.Substring(32, 12);
                    string l_trans_no = outString.Substring(26, 6);
                    string l_txn_ref_no = outString.Substring(123, 12);
                    // A blank card number is replaced by twenty 9s, so CardNo is never empty on
                    // success.
                    if (l_card_no.Trim().Length == 0)
                        l_card_no = "99999999999999999999";
                    decimal l_amount = Math.Round(Convert.ToDecimal(l_ldje) / 100, 2);
                    // Same "trade/reference" form that the void and return branches split.
                    string l_memo = l_trans_no + "/" + l_txn_ref_no;
                    output.Response = 1;
                    output.CardNo = l_card_no;
                    output.Amount = l_amount;
                    output.ReferenceNo = l_trans_no;   // LRC效验及交易跟踪号
                    output.PrintFile = dllfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = l_memo;
                    output.MessageText = "";
                }
                else
                {
                    // Query, settle, sign-in and print succeed with no card data. Only PrintFile
                    // and the operator are carried over.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";   // LRC效验及交易跟踪号
                    output.PrintFile = dllfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ""; //"流水号/批次号"
                    output.MessageText = "";
                }
            }
            else
            {
                output.MessageText = "交易失败，响应码：" + l_resp;
            }
            return output;
        }
        /// <summary>
        /// Returns count spaces. A count of zero gives an empty string, and a negative count
        /// throws.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
    }
}
