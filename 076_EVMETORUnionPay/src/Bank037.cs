/*
 * Drives a card terminal through a single native call, sending one request built from the
 * MIS_POS_STR fields; it is 115 characters when every field fits its width. For pay and query, the
 * operator first picks one of two payment options in a modal FrmBankchoose dialog. That choice
 * (LX) selects the transaction type code and is stored as the third part of the result's Memo.
 * Cancel and return later read that part back to pick their own codes. The reply's first two
 * characters decide success. On success, pay, cancel and return read card, amount and reference
 * from fixed character offsets.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank037 : BankBase//桂林银行MISPOS(Ver1.0.3)
    {
        public Bank037()
        {
            this.BankCode = "037";
            this.BankName = "桂林银行MISPOS(Ver1.0.3)";
        }

        /// <summary>
        /// CallMeth judges the outcome from the reply text written into ls_str_out, not from the
        /// returned number.
        /// </summary>
        [DllImport("MisPos.dll")]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on, and both print kinds
        /// share "P". Any other kind returns only an error message, without calling the terminal.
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
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    BankParm ret = new BankParm();
                    ret.MessageText = "没有此接口";
                    return ret;
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm Ref_BankParm = new BankParm();
            MIS_POS_STR pos;
            pos = new MIS_POS_STR();
            String ln_ret = String.Empty;
            Ref_BankParm.Response = 0;
            string returnValue = string.Empty;
            // Pads each ID with trailing spaces to 20 characters. An ID longer than 20 after
            // trimming makes Space throw ArgumentOutOfRangeException.
            string posid = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            String lrc = "";
            Random rd = new Random();
            // Builds a three-digit random code, each digit 0 to 8 from Random.Next(9). It is sent
            // as the last 3 characters of the request.
            while (lrc.Length < 3)
            {
                lrc = lrc + rd.Next(9).ToString();
            }
            pos.lrc = lrc.ToString();
            pos.posid = posid;
            pos.operid = operid;
            // The receipt path is relative, so it resolves against the current working directory
            // rather than the application folder.
            string tmpFile = @"P_TackSingle.txt";
            String amount = "";
            String sn = "";
            String nowDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String transDate = "".PadRight(12, '0');
            String strData = "";     //bank的完整请求报文。
            String retValue = Util.Space(1024);
            StringBuilder sb = new StringBuilder(Space(1024));
            // Every optional slot starts as blanks of its width: amount 12, old_date 8,
            // old_reference 12, old_trace 6, bussinessno 30, payno 2. Each transaction then
            // overwrites only what it needs. trans gets no default.
            pos.amount = Space(12).ToString();
            pos.old_date = Space(8).ToString();
            pos.old_reference = Space(12).ToString();
            pos.old_trace = Space(6).ToString();
            pos.bussinessno = Space(30).ToString();
            pos.payno = Space(2).ToString();
            string LX = "00";
            // Only pay and query show the dialog. Closing it without a choice shows a message and
            // returns with Response 0. The option text ending in 01 sets LX to "01", the one
            // ending in 02 sets "02", and anything else sets "00".
            if (ls_transType == "C" || ls_transType == "I")
            {
                FrmBankchoose frm = new FrmBankchoose();
                frm.ShowDialog();
                string bankNo = frm.bankNo;
                if (String.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return Ref_BankParm;
                }
                else
                {
                    if (bankNo == "普通消费01")
                    {
                        LX = "01";
                    }
                    else if (bankNo == "积分消费02")
                    {
                        LX = "02";
                    }
                    else
                    {
                        LX = "00";
                    }
                }
            }

            switch (ls_transType)
            {
                case "C":   //消费交易
                    Ref_BankParm.TransType = TransType.Pay;
                    Int32 amount_p = 0;
                    amount_p = Convert.ToInt32(input.Amount * 100);
                    amount = amount_p.ToString().PadLeft(12, '0');
                    pos.amount = amount;
                    // LX "01" sends type "00" and LX "02" sends type "07", for example an ordinary
                    // versus a points-based sale as the dialog options name them.
                    if (LX == "01")
                    {
                        pos.trans = "00";
                        break;
                    }
                    else if (LX == "02")
                    {
                        pos.trans = "07";
                        break;
                    }
                    break;
                case "D":
                case "R":
                    {
                        Ref_BankParm.TransType = TransType.Cancel;
                        DateTime time = DateTime.Now;
                        DateTime inportDate = input.OperDate.Date;
                        DateTime nowtime = time.Date;
                        Int32 iyear = inportDate.Year;
                        Int32 imonth = inportDate.Month;
                        Int32 iday = inportDate.Day;
                        sn = iyear.ToString() + imonth.ToString().PadLeft(2, '0') + iday.ToString().PadLeft(2, '0');
                        TimeSpan datebetween = nowtime - inportDate;
                        Int32 chadian = datebetween.Days;
                        Int32 amount_c = 0;
                        amount_c = Convert.ToInt32(input.Amount * 100);
                        amount = amount_c.ToString().PadLeft(12, '0');
                        // Memo is expected in the form this class writes on success, "@/" +
                        // reference + "/" + LX. The third part restores LX, and the second is the
                        // original reference that returns send.
                        string[] ss = input.Memo.Split('/');
                        string bankss = ss[2].ToString();
                        LX = bankss;
                        // An operation dated today (0 whole days ago) becomes a cancel, with type
                        // "01" for LX "01" and "09" for LX "02". The caller's ReferenceNo goes
                        // into the 6-character old_trace slot.
                        if (chadian >= 0 && chadian < 1)
                        {
                            Ref_BankParm.TransType = TransType.Cancel;
                            amount_c = Convert.ToInt32(input.Amount * 100);
                            amount = amount_c.ToString().PadLeft(12, '0');
                            pos.amount = amount;
                            if (bankss == "01")
                            {
                                pos.trans = "01";
                            }
                            else if (bankss == "02")
                            {
                                pos.trans = "09";
                            }
                            pos.old_trace = input.ReferenceNo;
                            break;
                        }
                        // Any other day difference, including a future date, becomes a return with
                        // type "02" or "10". The original reference and the operation date as
                        // yyyyMMdd fill old_reference and old_date.
                        Ref_BankParm.TransType = TransType.Return;
                        amount_c = Convert.ToInt32(input.Amount * 100);
                        amount = amount_c.ToString().PadLeft(12, '0');
                        pos.amount = amount;
                        if (bankss == "01")
                        {
                            pos.trans = "02";
                        }
                        else if (bankss == "02")
                        {
                            pos.trans = "10";
                        }
                        pos.old_reference = ss[1].ToString();
                        pos.old_date = sn;
                        break;
                    }
                case "I":  //查询余额
                    {
                        Ref_BankParm.TransType = TransType.Query;
                        // A query uses type "03" for LX "01" and "08" for LX "02", and the amount
                        // stays blank.
                        if (LX == "01")
                        {
                            pos.trans = "03";
                            break;
                        }
                        else if (LX == "02")
                        {
                            pos.trans = "08";
                        }
                        break;
                    }

                case "0":   //结算 
                    Ref_BankParm.TransType = TransType.Settle;
                    pos.trans = "06";
                    break;

                case "P":   //打印
                    Ref_BankParm.TransType = TransType.PrintLast;
                    pos.trans = "04";
                    // A non-empty ReferenceNo selects which transaction to print through
                    // old_trace; otherwise the slot stays blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pos.old_trace = input.ReferenceNo;
                        break;
                    }
                    break;

                case "A":  //签到
                    Ref_BankParm.TransType = TransType.SignIn;
                    pos.trans = "05";
                    break;

                default:
                    Ref_BankParm.MessageText = "没有此交易类型";
                    return Ref_BankParm;
            }
            // The fields are concatenated in declaration order: 20 + 20 + 2 + 12 + 8 + 12 + 6 + 30
            // + 2 + 3 = 115 characters when each value fits its width.
            strData = pos.posid + pos.operid + pos.trans + pos.amount + pos.old_date + pos.old_reference + pos.old_trace + pos.bussinessno + pos.payno + pos.lrc;

            try
            {
                retValue = "";
                // Removing an earlier receipt first means a file found afterwards was written by
                // this call; the same path is returned in PrintFile.
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
                BankTrans(strData, sb);
            }
            catch (Exception err)
            {
                throw err;
            }
            retValue = sb.ToString();
            // A reply shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException here, outside the try block.
            String retCode = retValue.Substring(0, 2);
            if (retCode != "00")
            {
                // Failures are appended with the current time to the log file only if that file
                // already exists. The result carries just the two-character code as MessageText.
                if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
                {
                    File.AppendAllText(Application.StartupPath + @"\returnbank.txt", System.DateTime.Now.ToString() + retValue + "桂林银行MISPOS测试日志//");
                }
                Ref_BankParm.MessageText = retCode;
                return Ref_BankParm;
            }
            else if (retCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply fields by zero-based character offset: card 2–21, amount 56–67,
                    // reference 68–79. An all-blank card number becomes twenty 9s.
                    String catNo = retValue.Substring(2, 20).Trim();
                    if (catNo.Trim().Length == 0)
                    {
                        catNo = "99999999999999999999";
                    }
                    String amountreturn = retValue.Substring(56, 12);
                    String ref_no = retValue.Substring(68, 12);
                    // Unlike the pay path's request amount, the result Amount comes from the reply
                    // in cents, so "000000001234" gives 12.34.
                    Decimal amountreturnint = Math.Round(Convert.ToDecimal(amountreturn) / 100, 2);
                    // This memo format is what cancel and return parse later: part two is the
                    // reference and part three is the payment option LX.
                    String memo = "@/" + ref_no + "/" + LX.ToString();
                    Ref_BankParm.Response = 1;
                    Ref_BankParm.CardNo = catNo;
                    Ref_BankParm.Amount = amountreturnint;
                    Ref_BankParm.ReferenceNo = ref_no;
                    Ref_BankParm.PrintFile = tmpFile;
                    Ref_BankParm.OperID = input.OperID;
                    Ref_BankParm.OperName = input.OperName;
                    Ref_BankParm.Memo = memo;
                    Ref_BankParm.MessageText = "";
                }
                else
                {
                    Ref_BankParm.Response = 1;
                    Ref_BankParm.CardNo = "";
                    Ref_BankParm.Amount = 0;
                    Ref_BankParm.ReferenceNo = "";
                    Ref_BankParm.PrintFile = tmpFile;
                    Ref_BankParm.OperID = input.OperID;
                    Ref_BankParm.OperName = input.OperName;
                    Ref_BankParm.Memo = "";
                    Ref_BankParm.MessageText = "";
                }
            }
            return Ref_BankParm;
        }

        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string tmp = string.Empty.PadLeft(count, ' ');
            return tmp;
        }
        /// <summary>
        /// CallMeth joins these fields in exactly this declaration order, so reordering them
        /// changes the request layout.
        /// </summary>
        public struct MIS_POS_STR
        {
            public String posid;
            public String operid;
            public String trans;
            public String amount;
            public String old_date;
            public String old_reference;
            public String old_trace;
            public String bussinessno;
            public String payno;
            public String lrc;
        }
    }
}
