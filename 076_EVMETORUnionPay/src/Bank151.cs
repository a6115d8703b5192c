/*
 * Builds requests for a native MIS terminal library by filling a struct of fixed-width fields,
 * joining them in declaration order and calling BankTrans, then reads the reply by GB2312 byte
 * offsets. Request maps each TransType to a letter for CallMeth. CallMeth first settles pay_type,
 * taken from the last four characters of Memo for cancel/return or from a method dialog and
 * Util.confirmPayType for pay, then sets the transaction code and the fields that kind needs. A
 * two-character reply code "00" means success. For pay, cancel and return, reply fields and
 * pay_type are joined into Memo with '/', which is the layout that later cancel/return requests
 * split.
 */
using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// ver:2018/12
    /// </summary>
    class Bank151 : BankBase
    {
        public Bank151()
        {
            this.BankCode = "151";
            this.BankName = "建行MIS(Ver:20181123)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Field order here is the order fields are concatenated into the request. CallMeth gives
        /// them widths: posid 8, operid 8, trans 2, amount 12, old_date 8, old_reference 12,
        /// old_trace 6, old_batch 6, old_auth 6, old_terno 8, szFenqiNum 2, szServiceNum 2,
        /// szGoodsNo 12, trk2 37, trk3 104, lrc 3, szOrderTrace 20, szPrefer 50 and szRsv 300, for
        /// 606 characters.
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
        /// Native entry point loaded from a fixed absolute path. It takes the request and fills the
        /// caller's 1024-space builder with the reply.
        /// </summary>
        [DllImport(@"c:\gmc\MisPos.dll")]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Same letter mapping as the other terminal classes, minus lookup; PrintLast and
        /// PrintTheTrans both print the last receipt.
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
                    return new BankParm()
                    {
                        MessageText = "没有此接口"
                    };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            MIS_POS_STR mis = new MIS_POS_STR();
            string lsStr = string.Empty;
            result.Response = 0;
            string lsAmount = string.Empty;
            // Ids are right-padded to 8 characters; an id longer than 8 gives Space a negative
            // count and throws.
            string lsPosId = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string lsOperId = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string lrc = "";
            // Fills the 3-character lrc field with random digits; Next(9) yields 0 to 8, so a
            // value such as "407" is possible but no digit 9 ever appears.
            Random r = new Random();
            while (lrc.Length < 3)
            {
                lrc = lrc + r.Next(9).ToString();
            }
            mis.lrc = lrc.ToString();
            mis.posid = lsPosId;
            mis.operid = lsOperId;
            // This receipt file is deleted before each call and returned as PrintFile on success.
            string printFile = @"c:\gmc\P_TackSingle.txt";
            string s1 = String.Format("{0}{1}{2}", DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString().PadLeft(2, '0'), DateTime.Now.Day.ToString().PadLeft(2, '0'));
            s1 = s1 + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string lsTelnum = "".PadRight(12, '0');
            String res;
            string res_test = Util.Space(1024);
            StringBuilder res_packet = new StringBuilder(Space(1024));
            mis.amount = Space(12).ToString();
            mis.old_date = Space(8).ToString();
            mis.old_reference = Space(12).ToString();
            mis.old_trace = Space(6).ToString();
            mis.old_batch = Space(6).ToString();
            mis.old_auth = Space(6).ToString();
            mis.old_terno = Space(8).ToString();
            mis.szFenqiNum = Space(2).ToString();
            mis.szServiceNum = Space(2).ToString();
            mis.szGoodsNo = Space(12).ToString();
            mis.trk2 = Space(37).ToString();
            mis.trk3 = Space(104).ToString();
            mis.szOrderTrace = Space(20).ToString();
            mis.szPrefer = Space(50).ToString();
            mis.szRsv = Space(300).ToString();
            string pay_type = "00";
            string pay_url = "";
            // Cancel and return take pay_type from the end of the stored Memo, which success
            // writes ending in "/" plus a four-character code. For example, a memo ending "/YLK/"
            // gives "YLK/". A null Memo throws.
            if (ls_transType == "D" || ls_transType == "R")  //退货
            {
                pay_type = GetLastStr(input.Memo, 4);
            }
            else if (ls_transType == "C")
            {
                FrmBankchoose064 fmv = new FrmBankchoose064();
                fmv.ShowDialog();
                string bankNo = fmv.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return result;
                }

                // The card choice gives "YLK/". A choice starting with "POS" must be "POS.../url",
                // and its URL is classified. Any other choice leaves pay_type "00". A choice
                // shorter than 3 characters throws on Substring.
                if (bankNo == "银行卡01")
                {
                    pay_type = "YLK/";
                }
                else if (bankNo.Substring(0, 3) == "POS")
                {
                    string[] str = bankNo.Split('/');
                    pay_url = str[1];
                    // Only the three code kinds named below get a pay_type. An empty
                    // classification stops the sale with a message, and any other name leaves
                    // "00".
                    string qrcode = Util.confirmPayType(pay_url);
                    if (string.IsNullOrEmpty(qrcode) || qrcode == "")
                    {
                        result.MessageText = "只支持微信支付宝银联二维码！";
                        return result;
                    }
                    if (qrcode == "支付宝") { pay_type = "ZFB/"; }
                    if (qrcode == "微信") { pay_type = "WXF/"; }
                    if (qrcode == "银联码") { pay_type = "YLF/"; }
                }
            }
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    lsTelnum = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    mis.amount = lsTelnum;
                    mis.trans = pay_type;
                    // A card sale is code "00". Every other pay_type, including "00", is sent as
                    // code "60" with the URL right-padded into the 300-character szRsv.
                    if (pay_type == "YLK/")
                    {
                        mis.trans = "00";
                    }
                    else
                    {
                        mis.trans = "60";
                        mis.szRsv = pay_url.PadRight(300, ' ');
                    }
                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now.Date;
                    DateTime operdate = input.OperDate.Date;
                    s1 = operdate.Year.ToString() + operdate.Month.ToString().PadLeft(2, '0') + operdate.Day.ToString().PadLeft(2, '0');
                    s1 = s1 + operdate.Hour.ToString().PadLeft(2, '0') + operdate.Minute.ToString().PadLeft(2, '0') + operdate.Second.ToString().PadLeft(2, '0');
                    // A sale from today is cancelled; an older one, or one with a future date, is
                    // returned.
                    TimeSpan dd = now - operdate;
                    int dif = dd.Days;
                    lsTelnum = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    if (dif < 1 && dif >= 0)//消费撤销
                    {
                        result.TransType = TransType.Cancel;
                        mis.amount = lsTelnum;
                        // Memo parts are reference/reply field/date-time/reply payload/pay type. A
                        // card cancel (code 01) sends part 0 as the original trace, and a
                        // code-scan cancel (code 62) sends part 3 in szRsv.
                        string[] yl = input.Memo.Split('/');
                        if (pay_type == "YLK/")
                        {
                            mis.trans = "01";
                            mis.old_trace = yl[0].ToString().PadRight(6, ' ');
                        }
                        else
                        {
                            mis.trans = "62";
                            mis.szRsv = yl[3].ToString().PadRight(300, ' ');
                        }
                    }
                    else//消费退货
                    {
                        result.TransType = TransType.Return;
                        mis.amount = lsTelnum;
                        string[] yinla = input.Memo.Split('/');
                        if (pay_type == "YLK/")
                        {
                            mis.trans = "02";
                            mis.old_reference = yinla[1].ToString();
                            // A card return (code 02) sends Memo's part 1 as the original
                            // reference and the first 8 characters of part 2, taken from reply
                            // bytes 82–95, as the original date.
                            mis.old_date = yinla[2].ToString().Substring(0, 8);
                        }
                        else
                        {
                            mis.trans = "62";
                            mis.szRsv = yinla[3].ToString().PadRight(300, ' ');
                        }
                    }
                    break;
                case "I":
                    result.TransType = TransType.Query;
                    mis.trans = "03";
                    break;
                case "0":  //结算
                    result.TransType = TransType.Settle;
                    mis.trans = "06";
                    break;

                case "P": //</param>打印  打印最后交易凭条
                    result.TransType = TransType.PrintLast;
                    mis.trans = "04";
                    // With no ReferenceNo, old_trace stays six spaces.
                    if (input.ReferenceNo.Length > 0)
                    {
                        // Left-padded with '0' or cut to the 6-character field width so later
                        // fields keep their positions.
                        mis.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    break;
                case "A":
                    result.TransType = TransType.SignIn;
                    mis.trans = "05";
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;

            }

            MIS_POS_STR mis_str = mis;

            // Array order must match the struct's field order because the request is plain
            // concatenation; any field of the wrong width shifts every field after it.
            string[] strbuffer = new string[]
                {
                    mis_str.posid,
                    mis_str.operid,
                    mis_str.trans,
                    mis_str.amount,
                    mis_str.old_date,
                    mis_str.old_reference,
                    mis_str.old_trace,
                    mis_str.old_batch,
                    mis_str.old_auth,
                    mis_str.old_terno,
                    mis_str.szFenqiNum,
                    mis_str.szServiceNum,
                    mis_str.szGoodsNo,
                    mis_str.trk2,
                    mis_str.trk3,
                    mis_str.lrc,
                    mis_str.szOrderTrace,
                    mis_str.szPrefer,
                    mis_str.szRsv
                };
            res_test = String.Join("", strbuffer);
            try
            {
                // Removes the previous receipt before the call.
                if (System.IO.File.Exists(printFile))
                {
                    System.IO.File.Delete(printFile);
                }
                GLog.WriteLog(res_test.ToString());
                BankTrans(res_test, res_packet);
                GLog.WriteLog(res_packet.ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }

            res = res_packet.ToString();
            // Reply fields are sliced by byte offsets in GB2312, where a Chinese character takes
            // two bytes, so the reply is re-encoded first.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
            String ls_Res = "";
            byte[] buffer = encoding.GetBytes(res);
            // Bytes 0–1 hold the response code, and bytes 127–176 hold the description used in
            // failure messages.
            ls_Res = encoding.GetString(buffer, 0, 2).Trim();
            string ls_desc = encoding.GetString(buffer, 127, 50).Trim();

            // The raw reply is kept in returnbank.txt under the startup folder, replacing the
            // previous copy.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", res + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", res + "MISPOS测试日志");
            }

            if (ls_Res == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_CardNo = "";
                    string ls_Amount = "";
                    string ls_ReferenceNo = "";
                    string rev = "";
                    // Bytes 6–35 hold the card number. An empty value or thirty 'F's becomes the
                    // all-nines number, and anything 20 characters or longer is cut to 20.
                    ls_CardNo = encoding.GetString(buffer, 6, 30).Trim();
                    if (ls_CardNo.Length == 0 || ls_CardNo == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        ls_CardNo = "9999999999999999999";
                    }
                    if (ls_CardNo.Length >= 20)
                    {
                        ls_CardNo = ls_CardNo.Substring(0, 20).Trim();
                    }
                    // Amount comes from bytes 40–51, reference from 52–57, the next stored field
                    // from 58–69, the date-time from 82–95 and the payload from 177–226.
                    ls_Amount = encoding.GetString(buffer, 40, 12).Trim();  //实际付款金额
                    ls_ReferenceNo = encoding.GetString(buffer, 52, 6).Trim();  //参考号
                    rev = encoding.GetString(buffer, 58, 12).Trim();
                    string datetime = encoding.GetString(buffer, 82, 14).Trim();
                    string pays = encoding.GetString(buffer, 177, 50).Trim();
                    Math.Round(Convert.ToDecimal(lsTelnum) / 100, 2);
                    // pay_type ends Memo so that GetLastStr(Memo, 4) recovers it on a later cancel
                    // or return.
                    string mo = ls_ReferenceNo + "/" + rev + "/" + datetime + "/" + pays + "/" + pay_type;
                    result.Response = 1;
                    result.CardNo = ls_CardNo;
                    result.Amount = input.Amount;
                    result.ReferenceNo = ls_ReferenceNo;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = mo;
                    result.MessageText = "";
                    // pay_type selects payway and payname. A pay_type of "00" matches none of
                    // these codes, so both stay at their defaults.
                    if (pay_type == "YLK/") { result.payway = UnionPayType.YL1; result.payname = "银联|银联卡"; }
                    else if (pay_type == "WXF/") { result.payway = UnionPayType.YL3; result.payname = "银联|微信"; }
                    else if (pay_type == "ZFB/") { result.payway = UnionPayType.YL2; result.payname = "银联|支付宝"; }
                    else if (pay_type == "YLF/") { result.payway = UnionPayType.YL4; result.payname = "银联|银联码"; }
                }
                else
                {
                    // Query, settle, print and sign-in report success with no card data and an
                    // empty message.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // A failure message joins the two-character code with the trimmed description.
                result.MessageText = "交易失败，响应码：" + ls_Res + ls_desc;
            }

            return result;
        }

        /// <summary>
        /// Returns count spaces; a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string lsStr = string.Empty;
            lsStr = lsStr.PadLeft(count, ' ');
            return lsStr;
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer; a null str
        /// throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int lvcount = 0;
            if (str.Length > num)
            {
                lvcount = str.Length - num;
                str = str.Substring(lvcount, num);
            }
            return str;
        }
    }
}
