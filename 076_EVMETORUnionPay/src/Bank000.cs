/*
 * Implements bank code "000": Request maps each TransType to a one-letter code, and CallMeth
 * builds fixed-width fields, obtains a reply string and parses it by fixed offsets into a
 * BankParm. The reply is composed locally from a constant prefix, Random digits, the padded amount
 * and the date field, so it begins with "00" and the success branch is the one taken. For pay,
 * cancel and return, the reply's voucher, reference, batch, date and reserved fields are joined
 * with "/" into Memo. A later cancel or return must pass that Memo back. CreatePrint then writes a
 * receipt file whose name is returned in PrintFile.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using misDLL;
using EVMETOR.UnionPay;

namespace EVMETOR.UnionPay
{
    public class Bank000 : BankBase
    {
        public Bank000()
        {
            this.BankCode = "000";
            this.BankName = "SISS银联测试接口(ver:1.01)";
        }

        /// <summary>
        /// Settle, SignIn, PrintLast and PrintTheTrans all share code "0", so CallMeth cannot tell
        /// them apart and reports each as TransType.Settle; any other TransType gets a BankParm
        /// carrying only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "0");
                case TransType.Settle: return CallMeth(input, "0");
                case TransType.PrintLast: return CallMeth(input, "0");
                case TransType.PrintTheTrans: return CallMeth(input, "0");
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Response starts at 0 and becomes 1 only on the "00" reply path; every early return
        /// leaves it at 0, and most set MessageText to explain why.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = 0;
            string ls_amt = string.Empty;

            // PosID and OperID are right-padded to 10 characters for fixed-width fields; longer
            // values are not shortened, and a null value throws here before the try block.
            string ls_posId = input.PosID.PadRight(10, ' ');
            string ls_operId = input.OperID.PadRight(10, ' ');
            string ls_filename = "toprint.txt";
            string ls_ret = Util.Space(1024);
            StringBuilder sb = new StringBuilder();
            sb.Append(ls_ret);

            // Voucher, reference and batch default to six zeros and reserved to twelve; only a
            // cancel or return overwrites them, taking them from the original Memo.
            string ls_voucher = "".PadRight(6, '0');
            string ls_reference = "".PadRight(6, '0');
            string ls_batch = "".PadRight(6, '0');
            // Builds a 14-character yyyyMMddHHmmss stamp from separate DateTime.Now reads.
            string ls_datetime = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0') + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ls_reserved = "".PadRight(12, '0');


            switch (ls_transType)
            {
                case "C":
                    {// 消费
                        result.TransType = TransType.Pay;
                        // The amount becomes cents zero-padded to 12 digits, so 12.34 gives 1234
                        // and then "000000001234"; a value too large for Int32 throws here,
                        // outside the try block.
                        int i_amt = System.Convert.ToInt32(input.Amount * 100);
                        ls_amt = i_amt.ToString().PadLeft(12, '0');
                        String sendMsg = ls_posId + ls_operId + ls_transType + ls_amt + ls_voucher + ls_reference + ls_batch + ls_datetime + ls_reserved;
                        break;
                    }
                case "D":
                case "R":
                    { //退货
                        // Both D and R start as Cancel; the day check below decides which type the
                        // result reports.
                        result.TransType = TransType.Cancel;
                        DateTime t = System.DateTime.Now;
                        DateTime p_date = t.Date;
                        DateTime tmpDate = input.OperDate.Date;
                        int d = tmpDate.Year;
                        ls_datetime = d.ToString() + tmpDate.Month.ToString().PadLeft(2, '0') + tmpDate.Day.ToString().PadLeft(2, '0') + tmpDate.Hour.ToString().PadLeft(2, '0') + tmpDate.Minute.ToString().PadLeft(2, '0') + tmpDate.Second.ToString().PadLeft(2, '0');
                        // Memo needs at least five "/"-separated parts in the order
                        // voucher/reference/batch/datetime/reserved, the layout this method writes
                        // on success; extra parts are ignored, and fewer end the call with
                        // Response 0.
                        String[] tmp = input.Memo.Split('/');
                        if (tmp.Length >= 5)
                        {
                            ls_voucher = tmp[0];
                            ls_reference = tmp[1];
                            ls_batch = tmp[2];
                            ls_datetime = tmp[3];
                            ls_reserved = tmp[4];
                        }
                        else
                        {
                            result.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return result;
                        }

                        // Counts whole days from the original transaction's date to today. A span
                        // of 0 keeps a same-day Cancel, while a negative span or one of a day or
                        // more reports TransType.Return; for example, an original from two days
                        // ago gives 2.
                        TimeSpan ts = p_date - tmpDate;
                        int ts2 = ts.Days;
                        int i_amt = System.Convert.ToInt32(input.Amount * 100);
                        ls_amt = i_amt.ToString().PadLeft(12, '0');

                        if (ts2 >= 0 && ts2 < 1)
                        {
                            String sendMsg = ls_posId + ls_operId + ls_transType + ls_amt + ls_voucher + ls_reference + ls_batch + ls_datetime + ls_reserved;
                        }
                        else
                        {
                            result.TransType = TransType.Return;
                            String sendMsg = ls_posId + ls_operId + "R" + ls_amt + ls_voucher + ls_reference + ls_batch + ls_datetime + ls_reserved;
                        }
                        break;
                    }
                case "I":
                    {   // 查询
                        result.TransType = TransType.Query;
                        // Query and settle send a zero amount field.
                        ls_amt = "000000000000";
                        String sendMsg = ls_posId + ls_operId + ls_transType + ls_amt + ls_voucher + ls_reference + ls_batch + ls_datetime + ls_reserved;
                        break;
                    }
                case "0":
                    {   // 结算
                        result.TransType = TransType.Settle;
                        ls_amt = "000000000000";
                        String sendMsg = ls_posId + ls_operId + ls_transType + ls_amt + ls_voucher + ls_reference + ls_batch + ls_datetime + ls_reserved;
                        break;
                    }
                default:
                    {
                        result.MessageText = "没有此交易类型";
                        return result;
                    }
            }

            try
            {
                // The query and settle paths still return PrintFile pointing at this name, though
                // only pay, cancel and return call CreatePrint to write the file again.
                if (File.Exists(ls_filename) == true) File.Delete(ls_filename);
                ls_ret = sb.ToString();

                Random rd = new Random();
                // Reply layout: a 10-character constant, then up to 5 and 6 random digits
                // right-padded with '0', 21 characters in all, followed by the one-letter code at
                // offset 21 and the 12-digit amount at 22.
                ls_ret = "0045635100" + rd.Next(99999).ToString().PadRight(5, '0') + rd.Next(999999).ToString().PadRight(6, '0');
                ls_ret = ls_ret + ls_transType + ls_amt;
                // Three random 6-digit fields follow at offsets 34, 40 and 46, then the date field
                // at 52 and a random value padded to 12 characters at 66. These match the offsets
                // parsed below when the date field is 14 characters long.
                ls_ret = ls_ret + rd.Next(999999).ToString().PadRight(6, '0') + rd.Next(999999).ToString().PadRight(6, '0') + rd.Next(999999).ToString().PadRight(6, '0');
                ls_ret = ls_ret + ls_datetime;
                ls_ret = ls_ret + rd.Next(Int32.MaxValue).ToString().PadRight(12, '0');
            }
            catch (Exception ex)
            {
                // Any exception from deleting the file or composing the reply ends the call with
                // Response 0 and the exception text.
                String errdesc = "连接银联pos失败:" + ex.Message;

                result.MessageText = errdesc;
                return result;
            }


            // This check keeps Substring(0, 2) below from running on an empty reply.
            if (ls_ret.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            // Only the first two characters decide success; any other code returns the result with
            // Response 0 and no message set.
            string returnCode = ls_ret.Substring(0, 2);
            if (returnCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Fixed offsets are: card 2–20, pay type 21, amount 22–33, voucher 34–39,
                    // reference 40–45, batch 46–51, date 52–65 and reserved 66–77. A reply shorter
                    // than 78 characters throws ArgumentOutOfRangeException here.
                    string cardNo = ls_ret.Substring(2, 19);
                    string payType = ls_ret.Substring(21, 1);
                    string nAmount = ls_ret.Substring(22, 12);
                    string voucher = ls_ret.Substring(34, 6);
                    string reference = ls_ret.Substring(40, 6);
                    string batch = ls_ret.Substring(46, 6);
                    string date_Time = ls_ret.Substring(52, 14);
                    string reserved = ls_ret.Substring(66, 12);

                    // The 12-digit cents field converts back to currency, so "000000001234" gives
                    // 12.34.
                    decimal amt = System.Math.Round((System.Convert.ToDecimal(nAmount) / 100), 2);

                    // This slash-joined Memo is what a later cancel or return must send back in
                    // input.Memo.
                    string ret_memo = voucher + "/" + reference + "/" + batch + "/" + date_Time + "/" + reserved;
                    result.Response = Convert.ToInt16(1);
                    result.CardNo = cardNo;
                    result.Amount = amt;
                    result.ReferenceNo = voucher;            
                    result.PrintFile = ls_filename;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = ret_memo;
                    result.MessageText = "";
                    result.OperDate = DateTime.Now;

                    result.payway = UnionPayType.YL1;
                    result.payname = "银联|银联卡";

                    // The receipt is written after the result is filled, so an I/O error here
                    // propagates to the caller instead of returning the result.
                    this.CreatePrint(ls_filename, ls_transType, cardNo, amt, voucher);
                }
                else
                {
                    // Non-payment codes report success with empty card, reference and memo fields,
                    // a zero amount and OperDate left unset.
                    result.Response = Convert.ToInt16(1);
                    result.CardNo = "";
                    result.Amount = 0M;
                    result.ReferenceNo = "";
                    result.PrintFile = ls_filename;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            return result;
        }
        /// <summary>
        /// Recreates the file from scratch and writes receipt lines in Encoding.Default. Any code
        /// but "C" is printed as 退货. A card number longer than 10 characters shows its first five
        /// characters, five asterisks, then everything from index 10; a 19-digit number therefore
        /// keeps its first 5 and last 9 digits.
        /// </summary>
        public void CreatePrint(string filename, string trantype, string cardno, decimal amt, string refno)
        {
            string s_a = string.Empty;

            if (File.Exists(filename) == true) File.Delete(filename);
            using (FileStream fs_a = new FileStream(filename, FileMode.Append, FileAccess.Write))
            {
                StreamWriter sw_a = new StreamWriter(fs_a, Encoding.Default);

                s_a = "商户号:*********";
                sw_a.WriteLine(s_a);
                s_a = "终端号:*********";
                sw_a.WriteLine(s_a);
                s_a = "交易类型:" + (trantype == "C" ? "消费" : "退货");
                sw_a.WriteLine(s_a);
                s_a = "银行卡号:" + (cardno.Length > 10 ? cardno.Substring(0, 5) + "*****" + cardno.Substring(10) : cardno);
                sw_a.WriteLine(s_a);
                s_a = "交易日期:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw_a.WriteLine(s_a);
                s_a = "交易金额:" + amt.ToString();
                sw_a.WriteLine(s_a);
                s_a = "系统流水号:" + refno;
                sw_a.WriteLine(s_a);
                s_a = "客户签名:";
                sw_a.WriteLine(s_a);

                // Closing the writer also closes fs_a, so the following Close and the using
                // disposal have nothing left to release.
                sw_a.Close();
                fs_a.Close();
            }
        }
    }
}
