/*
 * Drives a card terminal through one native BankTrans call that takes a fixed-width text request
 * and writes its reply into a text buffer. Request maps each supported TransType to a one-letter
 * code and passes it to CallMeth. CallMeth fills every request field with spaces, sets the fields
 * that transaction needs, joins them in struct order and calls the native function. The reply is
 * read at fixed character offsets. A successful payment, cancel or return stores a '/'-separated
 * Memo, and a later cancel or return splits that Memo to find the original trace, reference, date
 * and payment style.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.IO;
    using GalriNex;
    using System.Web.Script.Serialization;


    /// <summary>
    /// MISPOS专业版接入（工行提供的UnionPayDLL。32）
    /// </summary>
    public class Bank083 : BankBase
    {
        /// <summary>
        /// Sets the code and name this terminal type reports through BankBase.
        /// </summary>
        public Bank083()
        {
            BankCode = "083";
            BankName = "MISPOS(Ver1.0.52)";
        }

        /// <summary>
        /// Request fields as strings. CallMeth joins them into one text in this declaration order,
        /// so each field must keep the width CallMeth gives it; otherwise every later field shifts
        /// out of its slot.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string trans;
            public string amount;
            public string old_date;
            public string old_reference;
            public string old_trace;
            public string old_batch;
            public string old_auth;
            public string old_terno;
            public string szFenqiNum;
            public string szServiceNum;
            public string szGoodsNo;
            public string trk2;
            public string trk3;
            public string lrc;
            public string szOrderTrace;
            public string szPrefer;
            public string szRsv;
        }

        /// <summary>
        /// Native entry point; the reply is written into the StringBuilder passed as the second
        /// argument.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", EntryPoint = "BankTrans")]
        private static extern UInt32 BankTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Maps the requested TransType to CallMeth's one-letter code, with both print types
        /// sharing "P". Unsupported types get a result with only MessageText set and Response left
        /// at its default.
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
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the request, runs it and turns the reply into a BankParm. Response stays 0 on
        /// every early return and on a non-"00" reply, and becomes 1 only on success.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm tempresult = new BankParm();
            MIS_POS_STR MIS_POS_Send = new MIS_POS_STR();
            string ls_Out_Info = string.Empty;

            tempresult.Response = 0;

            string amount = string.Empty; 
            // Trims each id and right-pads it to 8 characters. An id longer than 8 after trimming
            // gives Space a negative count, and PadLeft then throws.
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string ls_lrc = "";
            Random rand = new Random();

            // Fills lrc with three random digits, each 0 to 8 because Next(9) excludes 9, for
            // example "407".
            while (ls_lrc.Length < 3)
            {
                ls_lrc += rand.Next(9);
            }

            MIS_POS_Send.lrc = ls_lrc.ToString();
            MIS_POS_Send.posid = ls_posid;
            MIS_POS_Send.operid = ls_operid;

            string PrintFile = "c:\\gmc\\P_TackSingle.txt";
            string date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            date = date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string authNo = "".PadRight(12, '0');

            string ls_tran_PayStyle = "00";//消费支付方式（00普通支付;01微信支付）
            string ls_szRsv = "";//上送信息

            string ls_str_in = "";
            string ls_str_out = Util.Space(1024);
            // The reply buffer starts as 1024 spaces.
            StringBuilder ls_str_out1 = new StringBuilder(Space(1024));
            //全是空格
            MIS_POS_Send.amount = Space(12).ToString();
            MIS_POS_Send.old_date = Space(8).ToString();
            MIS_POS_Send.old_reference = Space(12).ToString();
            MIS_POS_Send.old_trace = Space(6).ToString();
            MIS_POS_Send.old_batch = Space(6).ToString();
            MIS_POS_Send.old_auth = Space(6).ToString();
            MIS_POS_Send.old_terno = Space(8).ToString();
            MIS_POS_Send.szFenqiNum = Space(2).ToString();
            MIS_POS_Send.szServiceNum = Space(2).ToString();
            MIS_POS_Send.szGoodsNo = Space(12).ToString();
            MIS_POS_Send.trk2 = Space(37).ToString();
            MIS_POS_Send.trk3 = Space(104).ToString();
            MIS_POS_Send.szOrderTrace = Space(20).ToString();
            MIS_POS_Send.szPrefer = Space(50).ToString();
            MIS_POS_Send.szRsv = Space(300).ToString();

            // A payment first asks the cashier for a payment style, and closing the dialog without
            // a choice ends the call with Response 0. The plain-card choice selects style "01".
            // Any other choice selects "02" and carries the text after its first '/' into the
            // reserved field.
            if (ls_transType == "C")
            {
                dotNetPOS.FrmBankchoose029 XFchange = new dotNetPOS.FrmBankchoose029();
                XFchange.ShowDialog();
                string banknote = XFchange.bankNo;
                XFchange.Dispose();
                if (string.IsNullOrEmpty(banknote))
                {
                    MessageBox.Show("未选择交易方式！");
                    return tempresult;
                }
                else if (banknote == "普通支付01")
                {
                    ls_tran_PayStyle = "01";
                }
                else
                {
                    ls_tran_PayStyle = "02";
                    string[] barr = banknote.Split('/');
                    ls_szRsv = barr[1];


                }
            }

            switch (ls_transType)
            {
                case "C": //消费
                    tempresult.TransType = TransType.Pay;
                    // Amount goes in whole cents, zero-padded to 12 digits: 12.34 becomes 1234,
                    // which becomes "000000001234".
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    MIS_POS_Send.amount = amount;
                    // Style "01" sends trans "00". Style "02" sends "70" and pads the chosen note
                    // to the 300-character reserved field.
                    if (ls_tran_PayStyle == "01")
                    {
                        MIS_POS_Send.trans = "00";
                    }
                    else
                    {
                        MIS_POS_Send.trans = "70";
                        MIS_POS_Send.szRsv = ls_szRsv.PadRight(300, ' ');
                    }

                    break;
                case "D": //消费取消
                case "R": //退货

                    // For a cancel or return, the payment style is the last two characters of the
                    // stored Memo, which the success path below always ends with.
                    tempresult.TransType = TransType.Cancel;

                    DateTime dateBegin = DateTime.Now.Date;
                    DateTime dateEnd = input.OperDate.Date;
                    string date1 = dateEnd.Year.ToString() + dateEnd.Month.ToString().PadLeft(2, '0') + dateEnd.Day.ToString().PadLeft(2, '0');
                    date = date1 + dateEnd.Hour.ToString().PadLeft(2, '0') + dateEnd.Minute.ToString().PadLeft(2, '0') + dateEnd.Second.ToString().PadLeft(2, '0');

                    // Counts whole days from the original operation date to today. A value of 0
                    // means the sale was made today and is cancelled; any other value falls
                    // through to a return.
                    int days = (dateBegin - dateEnd).Days;

                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    ls_tran_PayStyle = GetLastStr(input.Memo, 2);
                    if (days >= 0 && days < 1)//POSP响应报文没有返回当前交易日期
                    {
                        tempresult.TransType = TransType.Cancel;

                        MIS_POS_Send.amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                        // Memo segments are reference, trace, date-time and merchant text, in the
                        // order the success path writes them. A same-day style "01" cancel sends
                        // trans "01" with segment 0 as the old trace. Style "02" sends "71" with
                        // segment 3 in the reserved field.
                        string[] barr = input.Memo.Split('/');
                        if (ls_tran_PayStyle == "01")
                        {
                            MIS_POS_Send.trans = "01";
                            MIS_POS_Send.old_trace = (barr[0]).ToString();
                        }
                        else if (ls_tran_PayStyle == "02")
                        {
                            MIS_POS_Send.trans = "71";
                            MIS_POS_Send.szRsv = (barr[3]).ToString().PadRight(300, ' ');
                        }
                        // Leaving the switch here skips the return branch below.
                        break;
                    }
                    tempresult.TransType = TransType.Return;
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    MIS_POS_Send.amount = amount;
                    string[] barr1 = input.Memo.Split('/');
                    // A style "01" return sends trans "02", with segment 1 as the old reference
                    // and the first 8 characters of segment 2 as the old date. Style "02" sends
                    // "71" with segment 3 in the reserved field.
                    if (ls_tran_PayStyle == "01")
                    {
                        MIS_POS_Send.trans = "02";
                        MIS_POS_Send.old_reference = (barr1[1]).ToString();
                        MIS_POS_Send.old_date = (barr1[2]).ToString().Substring(0, 8);
                    }
                    else if (ls_tran_PayStyle == "02")
                    {
                        MIS_POS_Send.trans = "71";
                        MIS_POS_Send.szRsv = (barr1[3]).ToString().PadRight(300, ' ');
                    }
                    break;
                case "I":
                    tempresult.TransType = TransType.Query;
                    MIS_POS_Send.trans = "03";
                    break;
                case "0":
                    tempresult.TransType = TransType.Settle;
                    MIS_POS_Send.trans = "06";
                    break;
                // Reprint sends "04", but a non-empty ReferenceNo replaces the trans field with
                // that value.
                case "P":
                    tempresult.TransType = TransType.PrintLast;
                    MIS_POS_Send.trans = "04"; //重打印上一笔交易
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS_POS_Send.trans = input.ReferenceNo;
                    }
                    break;
                case "A":
                    tempresult.TransType = TransType.SignIn;
                    MIS_POS_Send.trans = "05"; //签到交易
                    break;
                default:
                    tempresult.MessageText = "没有此交易类型";
                    return tempresult;
            }

            // With every field at its default width, the joined request is 606 characters long.
            ls_str_in = MIS_POS_Send.posid +
                        MIS_POS_Send.operid +
                        MIS_POS_Send.trans +
                        MIS_POS_Send.amount +
                        MIS_POS_Send.old_date +
                        MIS_POS_Send.old_reference +
                        MIS_POS_Send.old_trace +
                        MIS_POS_Send.old_batch +
                        MIS_POS_Send.old_auth +
                        MIS_POS_Send.old_terno +
                        MIS_POS_Send.szFenqiNum +
                        MIS_POS_Send.szServiceNum +
                        MIS_POS_Send.szGoodsNo +
                        MIS_POS_Send.trk2 +
                        MIS_POS_Send.trk3 +
                        MIS_POS_Send.lrc +
                        MIS_POS_Send.szOrderTrace +
                        MIS_POS_Send.szPrefer +
                        MIS_POS_Send.szRsv;
            try
            {
                ls_str_out = "";
                // Removes any previous receipt file before the call, so the PrintFile returned
                // below does not point at a leftover from an earlier transaction.
                if (System.IO.File.Exists(PrintFile))//先删除
                {
                    System.IO.File.Delete(PrintFile);
                }
                uint Ret = BankTrans(ls_str_in, ls_str_out1);
            }
            catch (Exception ex)
            {
                // Any exception from the delete or the native call reaches the caller instead of
                // becoming a failed result.
                throw ex;
            }
            ls_str_out = ls_str_out1.ToString();
            GLog.WriteLog(ls_str_out.ToString());
            // The first two reply characters are the response code, and only "00" counts as
            // success.
            string resp_code = ls_str_out.Substring(0, 2);


            // On every call, returnbank.txt in the application folder is replaced by the raw reply
            // followed by a fixed marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out1+ "MISPOS1.05测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out1 + "MISPOS1.05测试日志");
            }


            if (resp_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is reply characters 6 to 35, trimmed; a blank one is
                    // replaced with nineteen 9s.
                    string ls_cardno = ls_str_out.Substring(6, 30).Trim();
                    if (ls_cardno.Length == 0)
                    {
                        ls_cardno = "9999999999999999999";
                    }

                    string ls_user_no = ls_str_out.Substring(40, 12);
                    // Reads the reference (6 characters at 52), trace (12 at 58), date-time (14 at
                    // 82) and merchant text (50 at 177). These form Memo as
                    // reference/trace/datetime/merchant/style, the layout the cancel and return
                    // branches split again.
                    string strreference = ls_str_out.Substring(52, 6);
                    string strtrace = ls_str_out.Substring(58, 12);
                    string szDateTime = ls_str_out.Substring(82, 14);
                    string ls_merchant_desc = ls_str_out.Substring(177, 50).Trim();
                    // The reported amount comes from the padded request string, not the reply:
                    // "000000001234" divided by 100 gives 12.34.
                    decimal dc_amount = Math.Round((Convert.ToDecimal(amount)) / 100, 2);
                    string strback = strreference + "/" + strtrace + "/" + szDateTime + "/" + ls_merchant_desc + "/" + ls_tran_PayStyle;



                    tempresult.Response = 1;
                    tempresult.CardNo = ls_cardno;
                    tempresult.Amount = dc_amount;
                    tempresult.ReferenceNo = strreference;
                    tempresult.PrintFile = PrintFile;
                    tempresult.OperID = input.OperID;
                    tempresult.OperName = input.OperName;
                    tempresult.Memo = strback;
                    tempresult.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in report success with an empty card number,
                    // reference and memo.
                    tempresult.Response = 1;
                    tempresult.CardNo = "";
                    tempresult.Amount = 0;
                    tempresult.ReferenceNo = "";
                    tempresult.PrintFile = PrintFile;
                    tempresult.OperID = input.OperID;
                    tempresult.OperName = input.OperName;
                    tempresult.Memo = "";
                    tempresult.MessageText = "";
                }

            }
            else
            {
                // A failure keeps Response 0 and shows the reply's two-character code.
                tempresult.MessageText = "交易失败，响应码：" + resp_code;
            }
            return tempresult;
        }
        /// <summary>
        /// Returns count spaces; a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string retStr = string.Empty.PadLeft(count, ' ');
            return retStr;
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num; for
        /// example ("ref/01", 2) gives "01".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int j = 0;
            if (str.Length > num)
            {
                j = str.Length - num;
                str = str.Substring(j, num);
            }
            return str;
        }
    }
}
