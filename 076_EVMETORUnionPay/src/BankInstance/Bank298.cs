/*
 * Drives a payment terminal through the native bankall entry point. Request maps each TransType to
 * a one-letter code. CallMeth turns that code and the input BankParm into one fixed-width request
 * string, calls bankall, and reads the fixed-offset reply into a result BankParm. For code
 * payments it opens FrmManager on a background thread while bankall blocks, with
 * Config.IsCancelPay false during the call. On a reply other than "00" it loops through
 * FrmBankSelectquery107 to send re-entry requests. On success it writes Memo as
 * reference/institution code/channel/999, and a later cancel or return splits that Memo to rebuild
 * its request.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using misDLL;
using BankUtil;
using dotNetPOS;
namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 银联MISPOS(20181031)
    /// </summary>
    public class Bank298 : BankBase
    {
        #region 银联结构体
        /// <summary>
        /// Field widths match the slots of the request string CallMeth builds, in order:
        /// 8+8+3+12+8+15+6+18+50+60 = 188 characters. The struct is only used to hold field values;
        /// it is never marshalled itself.
        /// </summary>
        public struct MIS_POS_STR
        {//数据结构定义
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string ylzd;
        }

        /// <summary>
        /// Takes the request text in the first buffer and writes the reply into the second.
        /// CallMeth does not read the uint result; success is judged only from the first two reply
        /// characters.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint = "bankall")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);
        #endregion

        private static Action mn;
        /// <summary>
        /// NeedRefNo is false because a cancel or return gets its references from the Memo written
        /// by a successful payment, not from a separate reference number.
        /// </summary>
        public Bank298()
        {
            this.BankCode = "298";
            this.BankName = "银联商务MISPOS(ver:20181031)";
            this.NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // Cancel and Return both go to the same "D"/"R" branch in CallMeth. That branch picks
            // same-day cancel or next-day return from the operation date, not from which of the
            // two was asked.
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return this.CallMeth(input, "C");

                case TransType.Cancel://撤消
                    return this.CallMeth(input, "D");

                case TransType.Return://退货
                    return this.CallMeth(input, "R");

                case TransType.Query://查询
                    return this.CallMeth(input, "I");

                case TransType.SignIn://签到
                    return this.CallMeth(input, "A");

                case TransType.PrintLast://签购单补打
                case TransType.PrintTheTrans://签购单补打
                    return this.CallMeth(input, "P");
                case TransType.Settle://结算
                    return this.CallMeth(input, "0");
                default:
                    // Unmapped types get a result with Response left at its default and only a
                    // message set.
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// One terminal transaction end to end. It builds the request string, clears the old
        /// receipt file, calls bankall, and, for a code payment, repeats re-entry until success or
        /// cancel. It then parses the reply at fixed byte offsets. Response becomes 1 only when the
        /// final reply starts with "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm res = new BankParm();

            res.Response = 0;
            MIS_POS_STR mis_data = new MIS_POS_STR();
            string tr_amount = string.Empty;
            int ln_rtn;
            //流程中传递的参数，可以改成动态的
            string pos_client_no = input.PosID.Trim() + this.Space(8 - input.PosID.Trim().Length);//设备号
            string oper_no = input.OperID.Trim() + this.Space(8 - input.OperID.Trim().Length);//操作员号
            mis_data.pos_client_no = pos_client_no;
            mis_data.oper_no = oper_no;

            string filepath = @"c:\gmc\receipt.txt";

            // Today as yyyyMMdd. The cancel/return branch overwrites it with the operation date,
            // which the next-day return request then carries in its 8-character date slot.
            string lastday = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string datetime = lastday + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ref_no = "".PadRight(12, '0');
            string ls_str_in = "";
            // The 1024 spaces give the out buffer a length before the native call writes into it.
            // ylzd is reused later to hold the reply text.
            string ylzd = Util.Space(1024);

            StringBuilder ls_str_out = new StringBuilder();
            ls_str_out.Append(ylzd);
            //商户请求跟踪号
            string traceNo = "";
            Random random = new Random();
            // Builds a six-digit trace number from digits 0 to 8, then pads it with spaces to fill
            // the 18-character trace slot.
            while (traceNo.Length < 6)
            {
                traceNo += random.Next(9).ToString();
            }
            traceNo += Space(18 - traceNo.Length);
            //传入的支付通道
            string payChannel = "11";
            //二维码
            string payCode = "";
            // For a cancel or return, the channel is the third Memo part, as written by a
            // successful payment, e.g. "123456/ABC.../02/999" gives "02". A Memo with fewer than
            // three parts throws here.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] ss = input.Memo.Split('/');
                payChannel = ss[2];

            }
            else if (ls_transType == "C")
            {
                //没有二维码，就走银行卡通道
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payChannel = "00";
                }
                else
                {
                    payCode = input.PayCode;
                    // Any code type other than the three recognised here stops before the terminal
                    // is called.
                    string payWay = Util.confirmPayType(input.PayCode);
                    if (payWay == "支付宝")
                    {
                        payChannel = "02";
                    }
                    else if (payWay == "微信")
                    {
                        payChannel = "03";
                    }
                    else if (payWay == "银联码")
                    {
                        payChannel = "01";
                    }
                    else
                    {
                        res.MessageText = "只支持微信支付宝银联二维码！";
                        return res;
                    }
                }
            }
            switch (ls_transType)
            {
                case "C":          // 消费
                    res.TransType = TransType.Pay;
                    // Amounts go in cents, zero-padded to 12 digits: 12.34 gives 1234, which
                    // becomes "000000001234".
                    Int32 m = Convert.ToInt32(input.Amount * 100);
                    tr_amount = m.ToString().PadLeft(12, '0');
                    mis_data.txn_type = "000";
                    mis_data.tr_amount = tr_amount;
                    mis_data.pos_client_no = pos_client_no;
                    mis_data.oper_no = oper_no;
                    // Bank card layout with type "000". The three blank slots are date, reference
                    // and trade number. The 50-character code field is blank when there is no pay
                    // code. The lines after it swap only the type code in the string, and the
                    // struct's txn_type stays "000".
                    ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + mis_data.tr_amount + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + payCode.PadRight(50, ' ') + this.Space(60);
                    if (payChannel == "02" || payChannel == "03")
                    {
                        ls_str_in = mis_data.pos_client_no + mis_data.oper_no + "012" + mis_data.tr_amount + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + payCode.PadRight(50, ' ') + this.Space(60);
                    }
                    else if (payChannel == "01")
                    {
                        ls_str_in = mis_data.pos_client_no + mis_data.oper_no + "035" + mis_data.tr_amount + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + payCode.PadRight(50, ' ') + this.Space(60);
                    }
                    break;
                case "D":          // 消费撤销
                case "R":          // 退货
                    res.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now;
                    DateTime today = now.Date;

                    DateTime operDate = input.OperDate.Date;

                    lastday = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');

                    datetime = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0')
                                + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');

                    // Both sides are dates at midnight, so d is whole days. An operation today
                    // gives 0 and a same-day cancel. Yesterday gives 1 and a return. A future date
                    // gives a negative value and also falls to the return branch.
                    TimeSpan ts = today - operDate;

                    int d = ts.Days;

                    m = Convert.ToInt32(input.Amount * 100);
                    tr_amount = m.ToString().PadLeft(12, '0');

                    if (0 <= d && d < 1)
                    {
                        //当天撤销
                        res.TransType = TransType.Cancel;
                        mis_data.txn_type = "001";
                        if (payChannel == "02" || payChannel == "03")
                        {
                            mis_data.txn_type = "013";
                        }
                        else if (payChannel == "01")
                        {
                            mis_data.txn_type = "036";
                        }

                        string[] ss = input.Memo.Split('/');
                        // Memo part 0 is the 6-character reply reference, which fits the
                        // 6-character trade number slot. Part 1 is the 15-character institution
                        // code, which fits the 15-character ref slot.
                        mis_data.mis_trade_number = ss[0].ToString();
                        mis_data.ref_no = ss[1].ToString();
                        mis_data.tr_amount = tr_amount;

                        // A same-day cancel sends the original trade number with blank date and
                        // ref slots. The trailing 110 spaces cover the 50-character code field and
                        // the 60-character reserved field.
                        ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + mis_data.tr_amount + this.Space(8) + this.Space(15) + mis_data.mis_trade_number + traceNo + this.Space(110);
                    }
                    else
                    {
                        //隔天退货
                        res.TransType = TransType.Return;
                        mis_data.txn_type = "002";
                        if (payChannel == "02" || payChannel == "03")
                        {
                            mis_data.txn_type = "014";
                        }
                        else if (payChannel == "01")
                        {
                            mis_data.txn_type = "037";
                        }
                        string[] ss = input.Memo.Split('/');
                        mis_data.mis_trade_number = ss[0].ToString();
                        mis_data.ref_no = ss[1].ToString();
                        mis_data.tr_amount = tr_amount;
                        // A next-day return sends the original date and the institution code
                        // instead, with the trade number slot blank.
                        ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + mis_data.tr_amount + lastday + mis_data.ref_no + this.Space(6) + traceNo + this.Space(110);
                    }
                    break;
                case "I":          // 查询
                    res.TransType = TransType.Query;
                    mis_data.pos_client_no = pos_client_no;
                    mis_data.oper_no = oper_no;
                    mis_data.txn_type = "003";

                    // Query, settle and sign-in all use the same layout: only the IDs, the type
                    // code and the trace number, with every other slot blank.
                    ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + this.Space(110);
                    break;

                case "0":          //结算 结算 一般不需要
                    res.TransType = TransType.Settle;
                    mis_data.txn_type = "006";
                    mis_data.pos_client_no = pos_client_no;
                    mis_data.oper_no = oper_no;
                    ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + this.Space(110);
                    break;
                case "P":          //签购单补打
                    res.TransType = TransType.PrintLast;
                    mis_data.txn_type = "004";
                    mis_data.pos_client_no = pos_client_no;
                    // A given ReferenceNo goes in the slot other requests use for the trade
                    // number. Without one, that slot is blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        mis_data.ref_no = input.ReferenceNo;
                        ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + mis_data.ref_no + traceNo + this.Space(110);
                    }
                    else
                    {
                        ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + this.Space(110);
                    }
                    break;
                case "A":          //签到
                    res.TransType = TransType.SignIn;
                    mis_data.txn_type = "005";
                    mis_data.pos_client_no = pos_client_no;
                    mis_data.oper_no = oper_no;
                    ls_str_in = mis_data.pos_client_no + mis_data.oper_no + mis_data.txn_type + this.Space(12) + this.Space(8) + this.Space(15) + this.Space(6) + traceNo + this.Space(110);

                    break;

                default:
                    res.MessageText = "没有此交易类型";
                    return res;
            }
            try
            {
                ylzd = "";
                // Both branches name the same receipt path. The old file is deleted before the
                // call, so PrintFile refers to whatever the terminal writes this time.
                if (payChannel == "01" || payChannel == "02" || payChannel == "03")
                {
                    filepath = @"c:\gmc\receipt.txt";
                }
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
                // The flag stays false only while bankall blocks. The finally block sets it back
                // even when the call throws, so FrmManager, running on another thread, can tell
                // when the call has ended.
                Config.IsCancelPay = false;
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    Action cancelPay = () =>
                    {
                        FrmManager frm = new FrmManager();
                        frm.ShowDialog();
                    };
                    // BeginInvoke runs the dialog on a thread-pool thread, so bankall can start
                    // without waiting for the form to close.
                    cancelPay.BeginInvoke(null, null);
                }
                GLog.WriteLog("银联接口请求参数:" + ls_str_in);
                StringBuilder push_ret = new StringBuilder(ls_str_in);
                bankall( push_ret, ls_str_out);
                Config.IsCancelPay = true;
                ylzd = ls_str_out.ToString();
                GLog.WriteLog("银联接口返回参数:" + ylzd.ToString());
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                res.MessageText = "银联接口异常：" + ex.Message;
                return res;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            bool isNo01 = false;
            string Result_Flag = "";
            // An empty reply counts as a failure.
            if (ylzd.Trim().Length < 1)
            {
                isNo01 = true;
            }
            else
            {
                // Result code is the first two characters of the reply; anything other than "00"
                // counts as unanswered and, for a QR or UnionPay code payment, enters the re-entry
                // loop below.
                Result_Flag = ylzd.Substring(0, 2);
                if (Result_Flag != "00")
                {
                    isNo01 = true;
                }
            }

            // Only code payments re-enter. A failed card payment (channel 00) goes straight to the
            // failure message at the end.
            if (ls_transType == "C" && (payChannel == "01" || payChannel == "02" || payChannel == "03"))
            {
                //银联卡 和 微信支付宝 会在这开启长轮 拿到返回吗 交易已接通会50补录
                while (isNo01)
                {
                    FrmBankSelectquery107 selfrm = new FrmBankSelectquery107();
                    selfrm.ShowDialog();
                    // An empty value or "ESC" from the dialog ends the loop with Response still 0,
                    // and the user is told to check the terminal.
                    string paysel = selfrm.bankNo;

                    if (paysel == "ESC" || string.IsNullOrEmpty(paysel))
                    {
                        res.MessageText = "银行卡类取消交易";
                        System.Windows.Forms.MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return res;
                    }

                    string tracenoB = "";
                    Random randomB = new Random();
                    while (tracenoB.Length < 6)
                    {
                        tracenoB += randomB.Next(9).ToString();
                    }
                    tracenoB += Space(18 - tracenoB.Length);


                    // Re-entry request with type "050". It sends the amount already in mis_data, a
                    // fresh trace number, and the value entered in the dialog in the 50-character
                    // code field.
                    ls_str_in = mis_data.pos_client_no + mis_data.oper_no + "050" + mis_data.tr_amount + this.Space(8) + this.Space(15) + this.Space(6) + tracenoB + paysel.PadRight(50, ' ') + this.Space(60);
                    GLog.WriteLog("补录信息" + ls_str_in.ToString());
                    StringBuilder push_ret_temp = new StringBuilder(ls_str_in);
                    string ylzd_B = Util.Space(1024);
                    StringBuilder ls_str_out_temp = new StringBuilder();
                    ls_str_out_temp.Append(ylzd_B);
                    bankall(push_ret_temp, ls_str_out_temp);
                    // Each pass replaces the reply, so parsing below always sees the last re-entry
                    // answer.
                    ls_str_out = ls_str_out_temp;
                    ylzd = ls_str_out.ToString();
                    GLog.WriteLog("补录结果：" + ylzd.ToString());
                    if (ylzd.Length < 1)
                    {
                        isNo01 = true;
                    }
                    else
                    {
                        Result_Flag = ylzd.Substring(0, 2);
                        if (Result_Flag == "00")
                        {
                            isNo01 = false;
                        }
                        else
                        {
                            isNo01 = true;
                        }
                    }
                }
            }
            
            // The offsets below are byte positions in the GB2312 form of the reply: result code
            // 0-1, card number 6-25, reference 26-31 and institution code 123-137.
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] bytes = gb.GetBytes(ylzd);
            Result_Flag = gb.GetString(bytes, 0, 2);
            if (Result_Flag == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string Pan = gb.GetString(bytes, 6, 20).Trim();
                    if (Pan.Length == 0)
                    {
                        // A reply with a blank card number, as a code payment can give, gets
                        // twenty 9s so CardNo is never empty.
                        Pan = "99999999999999999999";
                    }
                    string Ref_No = gb.GetString(bytes, 26, 6);
                    string inscode = gb.GetString(bytes, 123, 15);
                    // This Memo format is what a later cancel or return splits on "/": part 0 is
                    // the reference, part 1 is the institution code and part 2 is the channel.
                    string mark = Ref_No + "/" + inscode + "/" + payChannel + "/999";
                    res.Response = 1;
                    res.CardNo = Pan;
                    res.Amount = input.Amount;
                    res.ReferenceNo = Ref_No;
                    res.PrintFile = filepath;
                    res.OperID = input.OperID;
                    res.OperName = input.OperName;
                    res.Memo = mark;
                    res.MessageText = "";
                    // Channels 00 and 01 map to YL1 with the card name, and 02 and 03 map to YL2
                    // with the mobile name.
                    if (payChannel == "00")
                    {
                        res.payway = UnionPayType.YL1;
                        res.payname = "银联|银联卡";
                    }
                    else if (payChannel == "02")
                    {
                        res.payway = UnionPayType.YL2;
                        res.payname = "银联|移动支付";
                    }
                    else if (payChannel == "03")
                    {
                        res.payway = UnionPayType.YL2;
                        res.payname = "银联|移动支付";;                        
                    }
                    else if (payChannel == "01")
                    {
                        res.payway = UnionPayType.YL1;
                        res.payname = "银联|银联卡";
                    }
                    
                }
                else
                {
                    // Query, settle, print and sign-in report success with no card, amount or
                    // reference, but still point at the receipt file.
                    res.Response = 1;
                    res.CardNo = "";
                    res.Amount = 0;
                    res.ReferenceNo = "";
                    res.PrintFile = filepath;
                    res.OperID = input.OperID;
                    res.OperName = input.OperName;
                    res.Memo = "";
                    res.MessageText = "";
                }
            }
            else
            {
                // The raw reply text is included so the terminal's own response code and message
                // can be seen.
                res.MessageText = "交易失败，响应信息：" + ylzd;
            }
            return res;

        }

        protected string Space(int count)
        {
            // PadLeft on an empty string yields exactly count spaces: Space(3) gives three spaces,
            // and Space(0) gives "".
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        /// <summary>
        /// Keeps the last num characters: "ABCDEFG" with num 3 gives n = 4 and "EFG". A string no
        /// longer than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int n = 0;
            if (str.Length > num)
            {
                n = str.Length - num;
                str = str.Substring(n, num);
            }
            return str;
        }
    }
}
