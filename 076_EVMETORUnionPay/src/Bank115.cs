/*
 * Drives a card and QR payment terminal through one native library call that takes a fixed-width
 * text request and fills a text response. Request maps the caller's transaction type to a
 * one-letter code. CallMeth turns that letter into a two-character command inside a MIS_POS_STR,
 * pads every field to its width, joins the fields, calls BankTrans, then slices the response by
 * GB2312 byte offsets into a BankParm. A successful payment stores a slash-separated Memo that a
 * later cancel or return reads back by position, so the Memo layout and the indexes read from it
 * must change together.
 */
using dotNetPOS;
using System;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// MISPOS(Ver1.0.8)
    /// </summary>
    public class Bank115 : BankBase
    {
        /// <summary>
        /// Imports the terminal library's only entry point. With default marshaling the request
        /// string and the response StringBuilder pass as ANSI text, and the builder's capacity
        /// (1024 here) is the room the reply gets.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"c:\gmc\MisPos.dll")]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        public Bank115()
        {
            this.BankCode = "115";
            this.BankName = "MISPOS(Ver1.0.8)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on. Cancel and Return
        /// reach the same branch there, which picks cancel or return from the age of the original
        /// sale, not from the letter. PrintLast and PrintTheTrans share "P". Any other type gets a
        /// BankParm that carries only a message and no Response value.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            if (input.TransType == TransType.Pay)
            {
                return CallMeth(input, "C");
            }
            else if (input.TransType == TransType.Cancel)
            {
                return CallMeth(input, "D");
            }
            else if (input.TransType == TransType.Return)
            {
                return CallMeth(input, "R");
            }
            else if (input.TransType == TransType.Query)
            {
                return CallMeth(input, "I");
            }
            else if (input.TransType == TransType.SignIn)
            {
                return CallMeth(input, "A");
            }
            else if (input.TransType == TransType.PrintLast || input.TransType == TransType.PrintTheTrans)
            {
                return CallMeth(input, "P");
            }
            else if (input.TransType == TransType.Settle)
            {
                return CallMeth(input, "0");
            }
            else
            {
                return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Holds the request fields in the order they are joined. CallMeth first fills every field
        /// with spaces of its width, so with default widths the request is 606 characters long. A
        /// value of a different length placed in a field shifts every field after it.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string trans;
            public string amount;
            public string old_date; //yyyymmdd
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
        };

        /// <summary>
        /// Returns a BankParm whose Response is 1 only when the terminal answers "00". On an early
        /// exit or a failure Response stays 0, and MessageText, when it is set, says why. The
        /// letter decides both the command sent and the TransType reported back.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pr = new BankParm();
            MIS_POS_STR p_MIS_POS_STR = new MIS_POS_STR();
            string ls_clx = string.Empty;
            pr.Response = 0;
            string ls_amount = string.Empty;
            // Pads each ID on the right to 8 characters, so "P1" becomes "P1" plus six spaces. An
            // ID longer than 8 gives a negative count, and PadLeft inside Space then throws.
            string strPosId = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string strOperId = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string ls_lrc = "";//藕及检证
            Random r = new Random();
            // Builds three random digits for the lrc field. Random.Next(9) yields 0 to 8, so each
            // digit falls in that range.
            while (ls_lrc.Length < 3)
            {
                ls_lrc = ls_lrc + r.Next(9).ToString();//10以内不包括10
            }
            p_MIS_POS_STR.lrc = ls_lrc.ToString();       //藕及检证
            p_MIS_POS_STR.posid = strPosId;    //终端号8位
            p_MIS_POS_STR.operid = strOperId; //操作员号8位
            // This receipt path is returned as PrintFile. It is emptied below only for QR payments
            // when printing is switched off in banksetprint.ini.
            string _printFile = @"c:\gmc\P_TackSingle.txt";
            string ls_trace = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_trace = ls_trace + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            ls_amount = "".PadRight(12, '0');
            string str_out = "";
            string str_tmp = Util.Space(1024);//暂时放在这
            StringBuilder pb_str_out = new StringBuilder(Space(1024));//暂时放在这

            // Every optional field starts as blanks of its fixed width, so the joined request
            // keeps its layout whether or not a branch fills the field.
            p_MIS_POS_STR.amount = Space(12).ToString();
            p_MIS_POS_STR.old_date = Space(8).ToString();
            p_MIS_POS_STR.old_reference = Space(12).ToString();
            p_MIS_POS_STR.old_trace = Space(6).ToString();
            p_MIS_POS_STR.old_batch = Space(6).ToString();
            p_MIS_POS_STR.old_auth = Space(6).ToString();
            p_MIS_POS_STR.old_terno = Space(8).ToString();
            p_MIS_POS_STR.szFenqiNum = Space(2).ToString();
            p_MIS_POS_STR.szServiceNum = Space(2).ToString();
            p_MIS_POS_STR.szGoodsNo = Space(12).ToString();
            p_MIS_POS_STR.trk2 = Space(37).ToString();
            p_MIS_POS_STR.trk3 = Space(104).ToString();
            p_MIS_POS_STR.szOrderTrace = Space(20).ToString();
            p_MIS_POS_STR.szPrefer = Space(50).ToString();
            p_MIS_POS_STR.szRsv = Space(300).ToString();

            string tmp_pay = "00";
            string ls_paytype = "";
            // For cancel and return, the last four characters of the stored Memo recover the tag a
            // successful payment appended, such as "YLK/" or "ZFB/". That tag later picks the
            // bank-card or QR command.
            if (ls_transType == "D" || ls_transType == "R")
            {
                tmp_pay = GetLastStr(input.Memo, 4);
            }
            else if (ls_transType == "C")
            {
                // The dialog blocks until it is closed. An empty bankNo means nothing was chosen,
                // and the method returns with Response 0 without calling the device.
                FrmBankchoose064 frm = new FrmBankchoose064();
                frm.ShowDialog();
                string szchoice = frm.bankNo;
                frm.Dispose();
                if (string.IsNullOrEmpty(szchoice))
                {
                    MessageBox.Show("未选择交易方式！");
                    return pr;
                }
                else
                {
                    // A choice that starts with "POS" carries the QR kind after its first slash,
                    // and that part becomes ls_paytype. Util.confirmPayType must turn ls_paytype
                    // into one of the three names tested below, or the payment stops with a
                    // message. A choice that is neither form leaves tmp_pay at "00".
                    if (szchoice == "银行卡01")
                    {
                        tmp_pay = "YLK" + "/";  //银行卡
                    }
                    else if (szchoice.Substring(0, 3) == "POS")
                    {
                        string[] tmp1 = szchoice.Split('/'); //POS/支付宝
                        ls_paytype = tmp1[1];
                        var zfbwx = Util.confirmPayType(ls_paytype); //确定SISS交易类型码，支付宝SU/微信SC/银联SN
                        if (string.IsNullOrEmpty(zfbwx) || zfbwx == "")
                        {
                            pr.MessageText = "只支持微信支付宝银联二维码！";
                            return pr;
                        }
                        else
                        {
                            if (zfbwx == "支付宝")
                            {
                                tmp_pay = "ZFB" + "/";//支付宝
                            }
                            if (zfbwx == "微信")
                            {
                                tmp_pay = "WXF" + "/";//微信
                            }
                            if (zfbwx == "银联码")       //银联cup支付
                            {
                                tmp_pay = "YLF" + "/";//银联
                            }
                        }
                        // When the print switch reads "0" (also the default passed in), the print
                        // path becomes empty. Nothing is then deleted before the call, and
                        // PrintFile comes back empty.
                        if (BankIniFileHelper.GetLocalSysParam("Info", "banksetprint", "0", Application.StartupPath + "\\" + "banksetprint.ini" as string) == "0")
                        {
                            _printFile = @"";
                        }
                    }
                }

            }

            //-------
            switch (ls_transType)
            {
                case "C":                         //消费
                    pr.TransType = TransType.Pay;
                    // Converts the amount to cents and pads it to 12 digits: 12.34 becomes 1234
                    // and then "000000001234".
                    int intAmount = Convert.ToInt32(input.Amount * 100);

                    ls_amount = intAmount.ToString().PadLeft(12, '0');
                    p_MIS_POS_STR.amount = ls_amount;
                    p_MIS_POS_STR.trans = tmp_pay;
                    // Only the bank-card tag sends command "00". Every other tag, including the
                    // "00" left when no QR kind matched, sends "60" and puts the QR kind text,
                    // padded to 300 characters, into szRsv.
                    if (tmp_pay == "YLK" + "/")
                    {
                        p_MIS_POS_STR.trans = "00";
                    }
                    else  //银联码
                    {
                        p_MIS_POS_STR.trans = "60";
                        p_MIS_POS_STR.szRsv = ls_paytype.PadRight(300, ' ');
                    }
                    break;
                case "D":                      //60消费撤消  2023.10.24
                case "R":                     //60消费退货  2023.10.24
                    pr.TransType = TransType.Cancel;
                    DateTime date_selected = DateTime.Now;
                    DateTime dtNow = date_selected.Date;
                    DateTime dtOper = input.OperDate.Date;
                    ls_trace = dtOper.Date.Year.ToString() + dtOper.Month.ToString().PadLeft(2, '0') + dtOper.Day.ToString().PadLeft(2, '0');
                    ls_trace = ls_trace + dtOper.Hour.ToString().PadLeft(2, '0') + dtOper.Minute.ToString().PadLeft(2, '0') + dtOper.Second.ToString().PadLeft(2, '0');
                    // Both dates are taken at midnight, so iDays counts calendar days. A sale from
                    // earlier today gives 0 and is cancelled; a sale from yesterday or before
                    // gives 1 or more and is returned. A sale date after today gives a negative
                    // value and also takes the return branch.
                    int iDays = (dtNow - dtOper).Days;      //交易撤销：消费/消费撤销/消费退货    2023.10.24
                    intAmount = Convert.ToInt32(input.Amount * 100);

                    ls_amount = intAmount.ToString().PadLeft(12, '0');
                    if ((iDays >= 0) && (iDays < 1))     //撤销
                    {
                        pr.TransType = TransType.Cancel;
                        p_MIS_POS_STR.amount = ls_amount;
                        // The Memo was built by a successful payment as
                        // refno/authno/date-time/customname/tag. For a card cancel, part 0 (the
                        // six-byte field) fills old_trace; for a QR cancel, part 3 goes to szRsv.
                        // A Memo with fewer parts makes the index throw.
                        string[] strLastNo = input.Memo.Split('/');
                        if (tmp_pay == "YLK" + "/")
                        {
                            p_MIS_POS_STR.trans = "01";
                            p_MIS_POS_STR.old_trace = strLastNo[0].ToString();

                        }
                        else        //银联码撤销
                        {
                            p_MIS_POS_STR.trans = "62";
                            p_MIS_POS_STR.szRsv = strLastNo[3].ToString().PadRight(300, ' ');
                        }
                    }
                    else         //退货
                    {
                        pr.TransType = TransType.Return;
                        p_MIS_POS_STR.amount = ls_amount;
                        // For a card return, part 1 (the twelve-byte field read from offset 58)
                        // becomes old_reference. The first eight characters of part 2, the
                        // fourteen-character date-time, become old_date.
                        String[] str_lastNo = input.Memo.Split('/');

                        if (tmp_pay == "YLK" + "/")
                        {
                            p_MIS_POS_STR.trans = "02";
                            p_MIS_POS_STR.old_reference = str_lastNo[1].ToString();
                            p_MIS_POS_STR.old_date = str_lastNo[2].ToString().Substring(0, 8);

                        }
                        else      //退货
                        {
                            p_MIS_POS_STR.trans = "62";
                            p_MIS_POS_STR.szRsv = str_lastNo[3].ToString().PadRight(300, ' ');
                        }
                    }
                    break;
                case "I":
                    pr.TransType = TransType.Query;
                    p_MIS_POS_STR.trans = "03";
                    break;
                case "0":
                    pr.TransType = TransType.Settle;
                    p_MIS_POS_STR.trans = "06";
                    break;
                case "P":
                    pr.TransType = TransType.PrintLast;
                    p_MIS_POS_STR.trans = "04";
                    // An empty ReferenceNo leaves old_trace blank. Otherwise it is padded or cut
                    // to six characters: "123" becomes "123" plus three spaces, and "12345678"
                    // becomes "123456".
                    if (input.ReferenceNo.Length > 0)
                    {
                        p_MIS_POS_STR.old_trace = input.ReferenceNo.PadRight(6, ' ').Substring(0, 6);
                    }
                    break;
                case "A":
                    pr.TransType = TransType.SignIn;
                    p_MIS_POS_STR.trans = "05";
                    break;
                default:
                    pr.MessageText = "没有此交易类型";
                    return pr;
            }

            // The joining order, together with the widths set above, fixes every field's position
            // in the request string.
            string str_in = p_MIS_POS_STR.posid + p_MIS_POS_STR.operid + p_MIS_POS_STR.trans + p_MIS_POS_STR.amount + p_MIS_POS_STR.old_date + p_MIS_POS_STR.old_reference + p_MIS_POS_STR.old_trace + p_MIS_POS_STR.old_batch + p_MIS_POS_STR.old_auth + p_MIS_POS_STR.old_terno +
                             p_MIS_POS_STR.szFenqiNum + p_MIS_POS_STR.szServiceNum + p_MIS_POS_STR.szGoodsNo + p_MIS_POS_STR.trk2 + p_MIS_POS_STR.trk3 + p_MIS_POS_STR.lrc + p_MIS_POS_STR.szOrderTrace + p_MIS_POS_STR.szPrefer + p_MIS_POS_STR.szRsv;      //自动修改：交易类型对应参数

            try
            {
                // Any file left at the print path is removed before the call. When printing is off
                // the path is empty, File.Exists returns false, and nothing is deleted.
                if (System.IO.File.Exists(_printFile))
                {
                    System.IO.File.Delete(_printFile);
                }

                GLog.WriteLog(str_in.ToString());
                // The return value is not read. Success is judged only from the code in the first
                // two bytes of the output.
                BankTrans(str_in, pb_str_out);
                GLog.WriteLog(pb_str_out.ToString());
            }
            catch (Exception dlle)
            {
                throw dlle;
            }
            str_out = pb_str_out.ToString();
            string my_rspcd = "";
            // The response is re-encoded to GB2312 bytes because the fields below sit at fixed
            // byte offsets, and a Chinese character takes two bytes there. The response code is
            // bytes 0–1 and the failure text is bytes 127–176.
            System.Text.Encoding ed = System.Text.Encoding.GetEncoding("GB2312");
            byte[] m_BytUnicode;
            m_BytUnicode = ed.GetBytes(str_out);
            my_rspcd = ed.GetString(m_BytUnicode, 0, 2).Trim();
            string strmy = ed.GetString(m_BytUnicode, 127, 50).Trim();

            // After every call that gets this far, the raw response plus a fixed suffix replaces
            // returnbank.txt in the program folder.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_out + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_out + "MISPOS测试日志");
            }

            if (my_rspcd == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")       //添加退货判断条件         2023.10.24
                {
                    // The card number is bytes 6–35. An empty or all-F value is replaced with
                    // nineteen nines, and a value of 20 or more characters is cut to its first 20.
                    string cardno = ed.GetString(m_BytUnicode, 6, 30).Trim();
                    if ((cardno.Length == 0) || (cardno == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF"))
                    {
                        cardno = "9999999999999999999";
                    }
                    if (cardno.Length >= 20)
                    {
                        cardno = cardno.Substring(0, 20).Trim();
                    }
                    string oper = ed.GetString(m_BytUnicode, 40, 12).Trim();
                    string refno = ed.GetString(m_BytUnicode, 52, 6).Trim();
                    string authno = ed.GetString(m_BytUnicode, 58, 12).Trim();
                    string ls_date_time = ed.GetString(m_BytUnicode, 82, 14).Trim();
                    string ls_customname = ed.GetString(m_BytUnicode, 177, 50).Trim();
                    decimal ls_amount2 = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);

                    // A later cancel or return splits this layout by index, and GetLastStr reads
                    // back its last four characters as the tag. With tag "YLK/" the Memo ends in
                    // "YLK/". Adding or reordering parts breaks both readers.
                    string memo = refno + "/" + authno + "/" + ls_date_time + "/" + ls_customname + "/" + tmp_pay;

                    pr.Response = 1;
                    pr.CardNo = cardno;
                    pr.Amount = input.Amount;
                    pr.ReferenceNo = refno;
                    pr.PrintFile = _printFile;
                    pr.OperID = input.OperID;
                    pr.OperName = input.OperName;
                    pr.Memo = memo;
                    pr.MessageText = "";
                }
                else
                {
                    // Query, settle, sign-in and print results carry no card data: Response is 1,
                    // the amount is 0, and card, reference and memo are empty.
                    pr.Response = 1;
                    pr.CardNo = "";
                    pr.Amount = 0;
                    pr.ReferenceNo = "";
                    pr.PrintFile = _printFile;
                    pr.OperID = input.OperID;
                    pr.OperName = input.OperName;
                    pr.Memo = "";
                    pr.MessageText = "";
                }
            }
            else
            {

                // On failure the message joins the response code and the text from bytes 127–176,
                // with no separator between them.
                pr.MessageText = "交易失败，响应码：" + my_rspcd + strmy;
            }

            return pr;
        }
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string blank = string.Empty.PadLeft(count, ' ');
            return blank;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is no longer than num.
        /// "abcdef" with 4 gives "cdef", and "ab" gives "ab". A null string throws on Length.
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
