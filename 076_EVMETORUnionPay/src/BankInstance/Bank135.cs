/*
 * Drives a UnionPay MIS POS terminal through the native bankall call for payments, voids, refunds,
 * queries, sign-in, settlement and reprints. Request maps the caller's TransType to a one-letter
 * code. CallMeth turns that code into one fixed-width request string, and for a payment it first
 * asks the cashier to pick card or QR payment in a dialog. It then calls the native library and
 * cuts the reply by GB2312 byte offsets into a BankParm. A successful payment, void or refund
 * stores the trade number, reference and pay type in Memo as slash-separated fields, and a later
 * void or refund reads those fields back from input.Memo, so both sides must keep the same format.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using dotNetPOS;
using System.IO;
using System.Windows.Forms;
using System.Timers;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank135 : BankBase
    {
        public Bank135()
        {
            this.BankCode = "135";
            this.BankName = "银联商务MISPOS(ver:20181031)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on. PrintLast and
        /// PrintTheTrans both send P. Any other type gets a new BankParm that carries only a
        /// message and never reaches the terminal.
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
                    return this.CallMeth(input, "P");
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm()
                    {
                        MessageText = "没有此接口",
                    };
            }
        }

        /// <summary>
        /// Holds the request fields with the widths the terminal expects: 8+8+3+12+8+15+6+18+50+60
        /// = 188 characters. The struct is never passed to bankall; CallMeth uses it only as field
        /// storage and concatenates the fields in this same order, filling blank ones with Space.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;//客户端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;//柜员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;//交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;//交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;//交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ref_no;//交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;//MIS交易唯一编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string lrcno;//流水跟踪号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;//交易mis唯一编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string ylzd;//预留字段
        };

        /// <summary>
        /// Native entry point at a fixed path; it reads the request from the first buffer and
        /// writes the reply into the second. Its uint result is not read, and CallMeth judges the
        /// outcome only from the first two characters of the reply.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint = "bankall")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        //交易方法   支持 支付、退货、撤销、查询、签到、结算，重打印。
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // transHead is the result on every path. Response stays 0 unless the terminal answers
            // 00, so each early return reports failure: no pay method chosen, an unsupported QR
            // code, an unknown letter, or the cashier cancelling re-entry.
            BankParm transHead = new BankParm();
            MIS_POS_STR st_misPos_in = new MIS_POS_STR();
            transHead.Response = 0;
            string amt = "0";
            // POS and operator IDs are trimmed and right-padded with spaces to fill the 8-char
            // client and operator fields, e.g. PosID "P01" becomes "P01" followed by five spaces.
            string machineNo = input.PosID.Trim() + Util.Space(8 - input.PosID.Trim().Length);
            string OperID = input.OperID.Trim() + Util.Space(8 - input.OperID.Trim().Length);
            st_misPos_in.pos_client_no = machineNo;
            st_misPos_in.oper_no = OperID;
            string fileString = "c:\\gmc\\receipt.txt";
            string is_transTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0')
                                                + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            is_transTime = is_transTime.PadRight(12, '0');

            string ls_str_in = "";
            // The reply StringBuilder is pre-filled with 1024 spaces, so the buffer handed to
            // bankall has at least that much room for the reply.
            string ls_str_out = Space(1024);
            StringBuilder pos_str_out = new StringBuilder();
            pos_str_out.Append(ls_str_out);

            string ls_lrc = "";
            // Builds the 18-char trace field from six random digits, each 0 to 8 because Next(9)
            // excludes 9, followed by 12 spaces, e.g. "304718" plus 12 spaces.
            Random rd = new Random();
            while (ls_lrc.Length < 6)
            {
                ls_lrc += rd.Next(9);
            }
            ls_lrc += Space(18 - ls_lrc.Length);
            // Pay-type code that selects the request codes and is stored in Memo: 00 for the 银行卡01
            // choice, 01, 02 and 03 for the QR kinds classified below, and 11 for any other
            // choice.
            string payType = "11";

            string is_yl = "";
            // A void or refund takes its pay type from the third slash-separated field of the Memo
            // that a successful payment wrote, so QR payments are reversed with the QR request
            // codes. A Memo with fewer than three fields throws here.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] tk_memo = input.Memo.Split(new char[] { '/' });
                payType = tk_memo[2];
            }
            else if (ls_transType == "C")
            {
                // For a payment the cashier picks the method in a modal dialog. Its bankNo is the
                // literal 银行卡01, a value starting with POS whose part after the first slash is the
                // scanned code, or anything else, which keeps pay type 11.
                FrmBankchoose064 frmChoose = new FrmBankchoose064();
                frmChoose.ShowDialog();
                string paytype = frmChoose.bankNo;
                // Closing the dialog without a choice returns with Response 0 before anything is
                // sent to the terminal.
                if (string.IsNullOrEmpty(paytype))
                {
                    MessageBox.Show("未选择交易方式！");
                    return transHead;
                }
                if (paytype == "银行卡01")
                {
                    payType = "00";
                }
                else if (paytype.Substring(0, 3) == "POS")
                {
                    fileString = "c:\\gmc\\receipt.txt";
                    string[] type = paytype.Split(new Char[] { '/' });
                    is_yl = type[1];
                    // Util.confirmPayType classifies the scanned code. An empty answer refuses the
                    // payment without contacting the terminal. 支付宝 maps to 02, 微信 to 03 and 银联码 to
                    // 01.
                    string colltype = Util.confirmPayType(is_yl);
                    if (string.IsNullOrEmpty(colltype) || colltype == "")
                    {
                        transHead.MessageText = "只支持微信支付宝银联二维码！";
                        return transHead;
                    }
                    if (colltype == "支付宝")
                    {
                        payType = "02";
                    }
                    if (colltype == "微信")
                    {
                        payType = "03";
                    }
                    if (colltype == "银联码")
                    {
                        payType = "01";
                    }
                }
                else
                {
                    payType = "11";
                }
            }


            switch (ls_transType)
            {
                case "C":
                    {
                        transHead.TransType = TransType.Pay;
                        // The amount goes out in whole cents, zero-padded to 12 digits: 12.34
                        // becomes 1234 and then 000000001234.
                        int i_amt = Convert.ToInt32(input.Amount * 100);
                        amt = i_amt.ToString().PadLeft(12, '0');
                        st_misPos_in.txn_type = "000";
                        st_misPos_in.tr_amount = amt;
                        st_misPos_in.pos_client_no = machineNo;
                        st_misPos_in.oper_no = OperID;

                        // Card layout with txn_type 000. The date, reference and trade-number
                        // slots are blank, and the 50-char reference and 60-char reserve fields
                        // are all spaces.
                        ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + st_misPos_in.tr_amount
                            + Space(8) + Space(15) + Space(6) + ls_lrc + Space(50) + Space(60);

                        // QR payments replace the type with 012 for pay types 02 and 03, or 035
                        // for pay type 01. They carry the scanned code, space-padded to 50, in the
                        // reference field.
                        if (payType == "02" || payType == "03")
                        {
                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + "012" + st_misPos_in.tr_amount
                                + Space(8) + Space(15) + Space(6) + ls_lrc + is_yl.PadRight(50, ' ') + Space(60);
                        }
                        else if (payType == "01")
                        {
                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + "035" + st_misPos_in.tr_amount
                                + Space(8) + Space(15) + Space(6) + ls_lrc + is_yl.PadRight(50, ' ') + Space(60);
                        }
                    }
                    break;
                case "D":
                    {
                        transHead.TransType = TransType.Cancel;
                        // The choice between void and refund depends on the date, not on the
                        // requested letter, because D and R build identical requests. Both values
                        // are midnights, so Days is 0 only when OperDate is today. An OperDate of
                        // yesterday gives 1 and a refund, and a future OperDate gives a negative
                        // number and also a refund.
                        DateTime pos_date = System.DateTime.Now.Date;
                        DateTime t_work_dt = input.OperDate.Date;
                        string dt_6 = t_work_dt.Year.ToString() + t_work_dt.Month.ToString().PadLeft(2, '0') + t_work_dt.Day.ToString().PadLeft(2, '0');
                        string str_t_work_dt = t_work_dt.Year.ToString() + t_work_dt.Month.ToString().PadLeft(2, '0') + t_work_dt.Day.ToString().PadLeft(2, '0') +
                                    t_work_dt.Hour.ToString().PadLeft(2, '0') + t_work_dt.Minute.ToString().PadLeft(2, '0') + t_work_dt.Second.ToString().PadLeft(2, '0');
                        int is_datediff = (int)(pos_date - t_work_dt).Days;

                        int i_amt = Convert.ToInt32(input.Amount * 100);
                        amt = i_amt.ToString().PadLeft(12, '0');
                        // Same-day branch sends a void with txn_type 001, or 013 or 036 for the QR
                        // pay types. It is identified by Memo's first field, the 6-char trade
                        // number, placed in the trade-number slot, with the date and reference
                        // slots blank. Space(110) fills the 50-char reference and 60-char reserve
                        // fields.
                        if ((0 <= is_datediff) && (is_datediff < 1))
                        {
                            transHead.TransType = TransType.Cancel;
                            st_misPos_in.txn_type = "001";
                            if (payType == "02" || payType == "03")
                            {
                                st_misPos_in.txn_type = "013";
                            }
                            else if (payType == "01")
                            {
                                st_misPos_in.txn_type = "036";
                            }
                            string[] tg_memo = input.Memo.Split(new char[] { '/' });
                            st_misPos_in.mis_trade_number = tg_memo[0].ToString();
                            st_misPos_in.ref_no = tg_memo[1].ToString();
                            st_misPos_in.tr_amount = amt;

                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + st_misPos_in.tr_amount
                                        + Space(8) + Space(15) + st_misPos_in.mis_trade_number + ls_lrc + Space(110);
                        }
                        else
                        {
                            // Any other day sends a refund with txn_type 002, or 014 or 037 for
                            // QR. Instead of the trade number, it sends the original date as
                            // yyyyMMdd and Memo's second field, the 15-char reference read from
                            // the earlier reply, leaving the trade-number slot blank.
                            transHead.TransType = TransType.Return;
                            st_misPos_in.txn_type = "002";
                            if (payType == "02" || payType == "03")
                            {
                                st_misPos_in.txn_type = "014";
                            }
                            else if (payType == "01")
                            {
                                st_misPos_in.txn_type = "037";
                            }
                            string[] tg_memo = input.Memo.Split(new char[] { '/' });
                            st_misPos_in.mis_trade_number = tg_memo[0].ToString();
                            st_misPos_in.ref_no = tg_memo[1].ToString();
                            st_misPos_in.tr_amount = amt;

                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + st_misPos_in.tr_amount
                                        + dt_6 + st_misPos_in.ref_no + Space(6) + ls_lrc + Space(110);
                        }
                    }
                    break;
                case "R":
                    {
                        // Same as the D case above, including the date rule that picks void or
                        // refund.
                        transHead.TransType = TransType.Cancel;
                        DateTime pos_date = System.DateTime.Now.Date;
                        DateTime t_work_dt = input.OperDate.Date;

                        string dt_6 = t_work_dt.Year.ToString() + t_work_dt.Month.ToString().PadLeft(2, '0') + t_work_dt.Day.ToString().PadLeft(2, '0');
                        string str_t_work_dt = t_work_dt.Year.ToString() + t_work_dt.Month.ToString().PadLeft(2, '0') + t_work_dt.Day.ToString().PadLeft(2, '0') +
                                    t_work_dt.Hour.ToString().PadLeft(2, '0') + t_work_dt.Minute.ToString().PadLeft(2, '0') + t_work_dt.Second.ToString().PadLeft(2, '0');
                        int is_datediff = (int)(pos_date - t_work_dt).Days;

                        int i_amt = Convert.ToInt32(input.Amount * 100);
                        amt = i_amt.ToString().PadLeft(12, '0');
                        if ((0 <= is_datediff) && (is_datediff < 1))
                        {
                            transHead.TransType = TransType.Cancel;
                            st_misPos_in.txn_type = "001";
                            if (payType == "02" || payType == "03")
                            {
                                st_misPos_in.txn_type = "013";
                            }
                            else if (payType == "01")
                            {
                                st_misPos_in.txn_type = "036";
                            }
                            string[] tg_memo = input.Memo.Split(new char[] { '/' });
                            st_misPos_in.mis_trade_number = tg_memo[0].ToString();
                            st_misPos_in.ref_no = tg_memo[1].ToString();
                            st_misPos_in.tr_amount = amt;

                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + st_misPos_in.tr_amount
                                        + Space(8) + Space(15) + st_misPos_in.mis_trade_number + ls_lrc + Space(110);
                        }
                        else
                        {
                            transHead.TransType = TransType.Return;
                            st_misPos_in.txn_type = "002";
                            if (payType == "02" || payType == "03")
                            {
                                st_misPos_in.txn_type = "014";
                            }
                            else if (payType == "01")
                            {
                                st_misPos_in.txn_type = "037";
                            }
                            string[] tg_memo = input.Memo.Split(new char[] { '/' });
                            st_misPos_in.mis_trade_number = tg_memo[0].ToString();
                            st_misPos_in.ref_no = tg_memo[1].ToString();
                            st_misPos_in.tr_amount = amt;

                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + st_misPos_in.tr_amount
                                        + dt_6 + st_misPos_in.ref_no + Space(6) + ls_lrc + Space(110);
                        }
                    }
                    break;
                case "I":
                    {
                        // Query, settlement and sign-in send only client, operator, type and
                        // trace; every other slot is spaces.
                        transHead.TransType = TransType.Query;
                        st_misPos_in.txn_type = "003";
                        ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + ls_lrc + Space(110);
                    }
                    break;
                case "0":
                    {
                        transHead.TransType = TransType.Settle;
                        st_misPos_in.txn_type = "006";
                        ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + ls_lrc + Space(110);
                    }
                    break;
                case "P":
                    {
                        transHead.TransType = TransType.PrintLast;
                        st_misPos_in.txn_type = "004";
                        // A reprint with a ReferenceNo places it in the 6-char trade-number slot,
                        // so the trace and later fields stay aligned only if it is exactly 6
                        // characters. A ReferenceNo set by this class on success is the 6-char
                        // trade number. Without one, the slot is blank.
                        if (input.ReferenceNo.Length > 0)
                        {
                            st_misPos_in.ref_no = input.ReferenceNo;
                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + Space(12) + Space(8) + Space(15) + st_misPos_in.ref_no + ls_lrc + Space(110);
                        }
                        else
                        {
                            ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + ls_lrc + Space(110);
                        }
                    }
                    break;

                case "A":
                    {
                        transHead.TransType = TransType.SignIn;
                        st_misPos_in.txn_type = "005";
                        ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + st_misPos_in.txn_type + Space(12) + Space(8) + Space(15) + Space(6) + ls_lrc + Space(110);
                    }
                    break;
                default:
                    // Request passes only the letters handled above; a direct caller with another
                    // letter gets this message with Response 0.
                    transHead.MessageText = "没有此交易类型";
                    return transHead;

            }
            try
            {
                ls_str_out = "";
                if (payType == "01" || payType == "02" || payType == "03")
                {
                    fileString = "c:\\gmc\\receipt.txt";
                }
                // Deletes the receipt file before the call, so the PrintFile path returned on
                // success does not point at a receipt left by an earlier transaction.
                if (File.Exists(fileString))
                {
                    File.Delete(fileString);
                }
                GLog.WriteLog("请求信息" + ls_str_in);
                StringBuilder pos_str_in = new StringBuilder(ls_str_in);
                // Blocks until the terminal replies; the reply is read back from pos_str_out after
                // the try block.
                bankall(pos_str_in, pos_str_out);
            }
            catch (Exception e)
            {
                throw e;
            }

            ls_str_out = pos_str_out.ToString();
            GLog.WriteLog("返回信息" + ls_str_out.ToString());

            bool flag = false;
            string returncode = "";
            // An empty reply or any code other than "00" counts as failure. For a QR payment, a
            // failure starts the re-entry loop below; a void or refund is not re-entered.
            if (ls_str_out.Trim().Length < 1)
            {
                flag = true;
            }
            else
            {
                returncode = ls_str_out.Substring(0, 2);
                if (returncode != "00")
                {
                    flag = true;
                }
            }

            //补录
            while (ls_transType == "C" && (payType == "01" || payType == "02" || payType == "03") && flag)
            {
                // Re-entry runs only for QR payments. The cashier enters a value in a second
                // dialog, and it is sent with txn_type 050 and the original amount, client and
                // operator. ESC or an empty entry ends with Response 0 and a warning that the
                // terminal decides the real outcome. Otherwise the loop repeats until a reply
                // starts with 00.
                FrmBankSelectquery107 frmSelect = new FrmBankSelectquery107();
                frmSelect.ShowDialog();
                string paytype = frmSelect.bankNo;
                if (paytype == "ESC" || string.IsNullOrEmpty(paytype))
                {
                    transHead.MessageText = "银行卡类取消交易";
                    MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                    return transHead;
                }

                // Each re-entry attempt builds its own random 18-char trace field in the same way
                // as the first request.
                string ls_lrcs = "";
                Random rds = new Random();
                while (ls_lrcs.Length < 6)
                {
                    ls_lrcs += rds.Next(9);
                }
                ls_lrcs += Space(18 - ls_lrcs.Length);
                // The entered value fills the 50-char reference field; tr_amount still holds the
                // 12-digit cents value set in case C.
                ls_str_in = st_misPos_in.pos_client_no + st_misPos_in.oper_no + "050" + st_misPos_in.tr_amount + Space(8) + Space(15) + Space(6) + ls_lrcs + paytype.PadRight(50, ' ') + Space(60);
                GLog.WriteLog("补录信息" + ls_str_in.ToString());
                StringBuilder pos_str_ins = new StringBuilder(ls_str_in);
                string ls_str_outs = Util.Space(1024);

                StringBuilder pos_str_outs = new StringBuilder();
                pos_str_outs.Append(ls_str_outs);

                bankall(pos_str_ins, pos_str_outs);
                ls_str_out = pos_str_outs.ToString();
                GLog.WriteLog("补录结果：" + ls_str_out.ToString());
                if (ls_str_out.Length < 1)
                {
                    flag = true;
                }
                else
                {
                    returncode = ls_str_out.Substring(0, 2);
                    if (returncode == "00")
                    {
                        flag = false;
                        break;
                    }
                    else
                    {
                        flag = true;
                    }
                }
            }

            // Offsets below count GB2312 bytes, not characters, so a Chinese character in the
            // reply takes two positions. returncode is taken again here so it reflects the last
            // reply, whether that came from the first call or from re-entry.
            Encoding tt = Encoding.GetEncoding("GB2312");
            byte[] by_rt = tt.GetBytes(ls_str_out);
            returncode = tt.GetString(by_rt, 0, 2);


            if (returncode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is bytes 6 to 25. A blank one becomes twenty 9s, so CardNo
                    // is never empty on success.
                    string is_cardNo = tt.GetString(by_rt, 6, 20).Trim();
                    if (is_cardNo.Length == 0)
                    {
                        is_cardNo = "99999999999999999999";
                    }
                    // The trade number is bytes 26 to 31 and the reference is bytes 123 to 137.
                    // Together with the pay type they form Memo, e.g.
                    // 000123/123456789012345/02/999, which a later void or refund splits back into
                    // these three values.
                    string is_trnum = tt.GetString(by_rt, 26, 6);
                    string is_lrc = tt.GetString(by_rt, 123, 15);
                    string is_memo = is_trnum + "/" + is_lrc + "/" + payType + "/" + "999";

                    transHead.Response = 1;
                    transHead.CardNo = is_cardNo;
                    transHead.Amount = input.Amount;
                    // ReferenceNo carries the 6-char trade number, the value a reprint puts in its
                    // 6-char slot.
                    transHead.ReferenceNo = is_trnum;
                    transHead.PrintFile = fileString;
                    transHead.OperID = input.OperID;
                    transHead.OperName = input.OperName;
                    transHead.Memo = is_memo;
                    transHead.MessageText = "";
                    // Pay types 00 and 01 report as YL1, and 02 and 03 as YL2; pay type 11 leaves
                    // payway and payname unset.
                    if (payType == "00")
                    {
                        transHead.payway = UnionPayType.YL1;
                        transHead.payname = "银联|银联卡";
                    }
                    else if (payType == "02")//扫码
                    {
                        transHead.payway = UnionPayType.YL2;
                        transHead.payname = "银联|移动支付";
                    }
                    else if (payType == "03")//扫码
                    {
                        transHead.payway = UnionPayType.YL2;
                        transHead.payname = "银联|移动支付";
                    }
                    else if (payType == "01")//消费码
                    {
                        transHead.payway = UnionPayType.YL1;
                        transHead.payname = "银联|银联卡";
                    }
                }
                else
                {
                    // Query, settlement, sign-in and reprint succeed with no card, amount or Memo,
                    // returning only the receipt path and operator.
                    transHead.Response = 1;
                    transHead.CardNo = "";
                    transHead.Amount = 0;
                    transHead.ReferenceNo = "";
                    transHead.PrintFile = fileString;
                    transHead.OperID = input.OperID;
                    transHead.OperName = input.OperName;
                    transHead.Memo = "";
                    transHead.MessageText = "";
                }
            }
            else
            {
                // Any code other than 00 leaves Response at 0 and appends the raw reply to the
                // message.
                transHead.MessageText = "交易失败，响应信息：" + ls_str_out;
            }
            return transHead;
        }

        /// <summary>
        /// Returns count spaces, e.g. Space(18 - 6) gives the 12 spaces that complete the trace
        /// field. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string i_space = System.String.Empty.PadLeft(count, ' ');
            return i_space;
        }

        /// <summary>
        /// Returns the last num characters of str, e.g. ("ABCDEFGH", 3) gives "FGH". A string of
        /// num characters or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int pos = 0;
            if (str.Length > num)
            {
                pos = str.Length - num;
                str = str.Substring(pos, num);
            }

            return str;
        }
    }
}
