/*
 * Drives a card terminal through a single native call that takes a request string and writes its
 * reply into a 1024-space buffer. Request turns the caller's TransType into a one-letter code.
 * CallMeth turns that code into a space-padded, fixed-width request, calls bankall, and slices the
 * reply at fixed character offsets into a new BankParm. Cancel and return share one path, and the
 * operation date decides between them. The receipt file is deleted before the call, and the raw
 * reply is written to a log file in the application folder afterwards. Response becomes 1 only
 * when the reply starts with "00".
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// The constructor only sets the bank code and display name; everything the terminal sees is
    /// built in CallMeth.
    /// </summary>
    public class Bank035 : BankBase//营销联盟MISPOS(ver:20150825)
    {
        public Bank035()
        {
            this.BankCode = "035";
            this.BankName = "营销联盟MISPOS(ver:20150825)";
        }

        /// <summary>
        /// The native routine reads the request from the first builder and writes its reply into
        /// the second. The library is loaded from a fixed absolute path, so if it is absent there
        /// the first call throws DllNotFoundException. CallMeth judges the outcome from the reply
        /// text, not from the returned number.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Maps each supported TransType to the letter that CallMeth switches on, and both print
        /// kinds share "P". Any other kind returns a new BankParm carrying only an error message,
        /// without calling the terminal.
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
        /// <summary>
        /// Every early return leaves Response at the 0 set below, with MessageText telling why.
        /// This covers an unknown code, an empty reply and a code other than "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm Ref_BankParm = new BankParm();

            MIS_POS_STR pos;
            pos = new MIS_POS_STR();
            String ln_ret = String.Empty;
            Ref_BankParm.Response = 0;
            string returnValue = string.Empty;

            // Pads each ID with trailing spaces to the 8-character field, so "12" becomes "12"
            // followed by six spaces. An ID longer than 8 after trimming gives Space a negative
            // count, and PadLeft throws ArgumentOutOfRangeException.
            string posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            pos.pos_client_no = posid;
            pos.oper_no = operid;
            string receiptFile = @"c:\gmc\bank\receipt.txt";
            String amount = "";
            String sn = "";
            String nowDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String transDate = "".PadRight(12, '0');
            String strData = "";
            // The output builder starts as 1024 spaces so the native side has a buffer of that
            // length to fill. sb is the same builder that is read back as the reply after the
            // call.
            String retValue = Util.Space(1024);
            StringBuilder sb = new StringBuilder(retValue);
            retValue = sb.ToString();
            String lrc = "";
            // Builds a three-digit random code, for example "507". Random.Next(9) yields 0 to 8,
            // so each digit falls in that range. The code fills the 3-character slot just before
            // the 50-space tail of every request.
            Random rd = new Random();
            while (lrc.Length < 3)
            {
                lrc = lrc + rd.Next(9).ToString();
            }
            switch (ls_transType)
            {
                case "C":   //消费交易
                    {
                        Ref_BankParm.TransType = TransType.Pay;
                        Int32 amount_p = 0;
                        // Converts the amount to cents and left-pads it with zeros to 12
                        // characters, so 12.34 becomes 1234 and then "000000001234".
                        // Convert.ToInt32 rounds any fraction of a cent to the nearest integer.
                        amount_p = Convert.ToInt32(input.Amount * 100);

                        amount = amount_p.ToString().PadLeft(12, '0');
                        pos.txn_type = "00";
                        pos.tr_amount = amount;
                        pos.pos_client_no = posid;
                        pos.oper_no = operid;

                        // Pay layout: terminal 8, operator 8, type 2, amount 12, blank slots of 8,
                        // 12 and 6, the 3-digit code and 50 blanks, for 109 characters in all.
                        strData = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + Space(8) + Space(12) + Space(6) + lrc + Space(50);
                    }
                    break;

                // "D" and "R" both land here, and the letter does not decide the outcome. An
                // operation dated today becomes a cancel with type "01", and any other date
                // becomes a return with type "02". The result's TransType reports which one was
                // sent.
                case "D":   //撤销交易
                case "R":	//退货交易
                    {
                        Ref_BankParm.TransType = TransType.Cancel;

                        DateTime time = DateTime.Now;
                        DateTime inportDate = input.OperDate.Date;
                        DateTime nowtime = time.Date;
                        Int32 iyear = inportDate.Year;
                        Int32 imonth = inportDate.Month;
                        Int32 iday = inportDate.Day;
                        String ihour = inportDate.Hour.ToString();
                        String imin = inportDate.Minute.ToString();
                        String isec = inportDate.Second.ToString();
                        // sn is the operation date as year, two-digit month and two-digit day, 8
                        // characters, which fills the date slot of a return request.
                        sn = iyear.ToString() + imonth.ToString().PadLeft(2, '0') + iday.ToString().PadLeft(2, '0');
                        nowDate = iyear.ToString() + imonth.ToString().PadLeft(2, '0') + iday.ToString().PadLeft(2, '0') + ihour.ToString().PadLeft(2, '0') + imin.ToString().PadLeft(2, '0') + isec.PadLeft(2, '0');
                        // chadian counts whole days from the operation date to today, with both
                        // taken at midnight. An operation today gives 0 and becomes a cancel.
                        // Yesterday gives 1, and a future date gives a negative count; both become
                        // a return.
                        TimeSpan datebetween = nowtime - inportDate;
                        Int32 chadian = datebetween.Days;
                        Int32 amount_c = 0;
                        amount_c = Convert.ToInt32(input.Amount * 100);
                        amount = amount_c.ToString().PadLeft(12, '0');
                        if (chadian >= 0 && chadian < 1)
                        {
                            Ref_BankParm.TransType = TransType.Cancel;
                            pos.txn_type = "01";

                            // Memo needs at least two '/'-separated parts. The first goes to the
                            // 6-wide trade-number slot used by cancels, and the second to the
                            // reference slot used by returns. With fewer parts, ss[1] throws
                            // IndexOutOfRangeException.
                            string[] ss = input.Memo.Split('/');
                            pos.mis_trade_number = ss[0].ToString();
                            pos.ref_no = ss[1].ToString();
                            pos.tr_amount = amount;
                            // A cancel fills only the 6-character trade-number slot, the one a pay
                            // request leaves blank last. The 8-character date and 12-character
                            // reference slots stay blank.
                            strData = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + Space(8) + Space(12) + pos.mis_trade_number + lrc + Space(50);
                        }
                        else
                        {
                            Ref_BankParm.TransType = TransType.Return;
                            pos.txn_type = "02";
                            string[] ss = input.Memo.Split('/');
                            pos.mis_trade_number = ss[0].ToString();
                            pos.ref_no = ss[1].ToString();
                            pos.tr_amount = amount;
                            // A return fills the date slot with sn and the reference slot with the
                            // second memo part, and leaves the trade-number slot blank.
                            strData = pos.pos_client_no + pos.oper_no + pos.txn_type + pos.tr_amount + sn + pos.ref_no + Space(6) + lrc + Space(50);
                        }
                    }
                    break;
                case "I":  //查询余额
                    {
                        Ref_BankParm.TransType = TransType.Query;
                        pos.txn_type = "03";
                        // A query sends no amount, so the 12-character amount slot is blank.
                        // Settlement and sign-in below use the same shape, with types "06" and
                        // "05".
                        strData = pos.pos_client_no + pos.oper_no + pos.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + lrc + Space(50);
                    }

                    break;
                case "0":   //结算 
                    {
                        Ref_BankParm.TransType = TransType.Settle;
                        pos.txn_type = "06";
                        strData = pos.pos_client_no + pos.oper_no + pos.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + lrc + Space(50);
                    }
                    break;

                case "P":   //打印
                    {
                        Ref_BankParm.TransType = TransType.PrintLast;
                        pos.txn_type = "04";
                        // A non-empty ReferenceNo takes the 6-character trade-number slot so a
                        // specific transaction is printed; without one, the slot stays blank.
                        if (input.ReferenceNo.Length > 0)
                        {
                            pos.ref_no = input.ReferenceNo;
                            strData = pos.pos_client_no + pos.oper_no + pos.txn_type + Space(12) + Space(8) + Space(12) + pos.ref_no + lrc + Space(50);
                        }
                        else
                        {
                            strData = pos.pos_client_no + pos.oper_no + pos.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + lrc + Space(50);
                        }
                    }
                    break;

                case "A":  //签到
                    {
                        Ref_BankParm.TransType = TransType.SignIn;
                        pos.txn_type = "05";
                        strData = pos.pos_client_no + pos.oper_no + pos.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + lrc + Space(50);
                    }

                    break;

                default:
                    {
                        Ref_BankParm.MessageText = "没有此交易类型";
                        return Ref_BankParm;
                    }
            }
            try
            {
                retValue = "";
                // Removing any earlier receipt first means a receipt file present afterwards was
                // written by this call. The same path is handed back in PrintFile.
                if (File.Exists(receiptFile))
                    File.Delete(receiptFile);
                // The request goes out with a "00" prefix in front of the fixed-width fields, and
                // the reply overwrites the contents of sb.
                string len = "00" + strData;
                StringBuilder sb1 = new StringBuilder(len);
                bankall(sb1, sb);
                
            }
            catch (Exception err)
            {
                
                // Any exception from the native call, including a missing library, propagates to
                // the caller of Request.
                throw err;
            }
            retValue=sb.ToString();
            // Takes the first two characters of the reply, or the whole reply if it is shorter.
            // "00" means success; any other code returns the full raw reply as MessageText.
            String retCode = retValue.Length >= 2 ? retValue.Substring(0, 2) : retValue;
            GLog.WriteLog(retValue.ToString());
            if (retValue.Length < 1)
            {
                Ref_BankParm.MessageText = "返回的长度为0";
                return Ref_BankParm;
            }
            // The file keeps only the latest raw reply followed by a fixed marker text.
            // File.WriteAllText overwrites an existing file anyway, so both arms leave the same
            // content.
            if (File.Exists(Application.StartupPath + @"\returnbank1.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank1.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank1.txt", retValue + "营销联盟MISPOS测试日志");
            }
            else 
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank1.txt", retValue + "营销联盟MISPOS测试日志");
            }            
            if (retCode != "00")
            {
                Ref_BankParm.MessageText = retValue;
                return Ref_BankParm;
            }
            else if (retCode == "00")
            {
                // Only pay, cancel and return replies are sliced for card and reference data.
                // Query, settlement, print and sign-in succeed with those fields blanked.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply fields by zero-based character offset: card 6–25, reference 26–31,
                    // amount 32–43, trade number 123–134. A reply shorter than 135 characters
                    // makes Substring throw ArgumentOutOfRangeException. An all-blank card number
                    // is replaced with twenty 9s.
                    String catNo = retValue.Substring(6, 20);
                    if (catNo.Trim().Length == 0)
                    {
                        catNo = "99999999999999999999";
                    }
                    String amountreturn = retValue.Substring(32, 12);
                    String ref_no = retValue.Substring(26, 6);
                    String mis_trade_number = retValue.Substring(123, 12);
                    // The reply amount is read as cents, so "000000001234" gives 12.34. A
                    // non-numeric field throws FormatException here, and the result still echoes
                    // input.Amount.
                    Decimal amountreturnint = Math.Round(Convert.ToDecimal(amountreturn) / 100, 2);
                    // Memo carries the reference, then the trade number, joined by '/'.
                    String memo = ref_no.ToString() + "/" + mis_trade_number.ToString();
                    Ref_BankParm.Response = 1;
                    Ref_BankParm.CardNo = catNo;
                    Ref_BankParm.Amount = input.Amount;
                    Ref_BankParm.ReferenceNo = ref_no;
                    Ref_BankParm.PrintFile = receiptFile;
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
                    Ref_BankParm.PrintFile = receiptFile;
                    Ref_BankParm.OperID = input.OperID;
                    Ref_BankParm.OperName = input.OperName;
                    Ref_BankParm.Memo = "";
                    Ref_BankParm.MessageText = "";    
                }

            }
            return Ref_BankParm;
        }

        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string tmp = string.Empty.PadLeft(count, ' ');
            return tmp;
        }
        /// <summary>
        /// Names the request fields. CallMeth concatenates the ones it sets into a string, so the
        /// ByValTStr sizes neither pad nor cut these values there. The widths come from Space and
        /// PadLeft in CallMeth.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String cardtype;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String pos_client_no;   //POS终端号 

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String oper_no;   //操作员号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String txn_type;   //交易类型

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String tr_amount;   //交易金额

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String txn_date;   //交易日期

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String ref_no;   //交易参考号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String mis_trade_number;   //POS交易凭证号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String lrcno;   //3位随机校验码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String reference;   //冲正原交易日期时间
        }
    }
}
