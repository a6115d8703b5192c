/*
 * Runs sales, voids and refunds through a native SoftPOS library. Each request is a fixed-width
 * text string passed to CreditTransABC, and each reply is read at fixed byte offsets. Request maps
 * the caller's transaction type to a one-letter code and hands off to CallMeth. CallMeth pads each
 * field to its width, calls the library, writes the raw reply to returnbank.txt and the log, and
 * fills a BankParm. A successful sale or refund stores a '/'-separated memo, and a later void or
 * refund splits that same memo to find the original bank memo and amount, so the memo layout and
 * that parsing must change together.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank191:BankBase
    {
       
        public Bank191()
            : base()
        {
            this.BankCode = "191";
            this.BankName = "SOFTPOS银石 Ver:1.07";
            // CallMeth never reads ReferenceNo; voids and refunds take the original transaction's
            // data from Memo instead.
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Holds the request field values at widths 10+10+1+12+3+12+64+6 = 118 characters. The
        /// struct itself is never marshalled: CallMeth concatenates its fields into a string, so a
        /// width change here must be matched by the Space() padding there.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string mis_zffs;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string zk_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string ret_message;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_yl;
        }

        /// <summary>
        /// The request goes in as a plain string and the reply comes back in the StringBuilder's
        /// buffer; CallMeth ignores the uint result and judges success only from the reply text.
        /// </summary>
        [DllImport("c:\\gmc\\softpos.dll")]
        private static extern uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);
        
        /// <summary>
	    /// 处理接口
	    /// </summary>
	    /// <param name="input">
	    /// input.PosID : Pos机终端编号
	    /// input.OperID : 操作员号
	    /// input.TransType : 交易类型（Pay-消费,Cancel-消费撤销,Query-余额查询,Print-签购单打印）
	    /// input.ReferenceNo : 原交易处理中心流水号（消费撤销、签购单重打印适用）
	    /// input.CardNo : 银行卡号（手工输入时适用）
	    /// input.Amount : 交易金额(RMB)
	    /// input.PrintFile : 签购单存放文件名
	    /// input.PosNotes : Pos机自定义数据，返回时将按原样返回
	    /// input.Memo : 备用
	    /// </param>
	    /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Pay, Cancel and Return each get their own code. Query, SignIn, both print types and
            // Settle all send the same "0" request, and CallMeth reports each of them back as
            // PrintLast.
            switch (input.TransType)
            {
                case TransType.Pay :
                    return CallMeth(input, "C");

                case TransType.Cancel:
                    return CallMeth(input, "D");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.Query :
                    return CallMeth(input, "0");

                case TransType.SignIn :
                    return CallMeth(input, "0");

                case TransType.PrintLast :
                    return CallMeth(input, "0");

                case TransType.PrintTheTrans :
                    return CallMeth(input, "0");

                case TransType.Settle :
                    return CallMeth(input, "0");

                default :
                    // Unknown types return at once with only a message set, without calling the
                    // library.
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm vrs = new BankParm();
            MIS_POS_STR req = new MIS_POS_STR();
            string ls_amt = string.Empty;
            vrs.Response = 0;

            // Trimmed IDs are right-padded with spaces to exactly 10 characters. An ID longer than
            // 10 gives Space a negative count and PadLeft throws ArgumentOutOfRangeException; this
            // happens before the try block, so the exception reaches the caller.
            req.pos_client_no = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            req.oper_no = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            string ls_pos_req = "";

            string printfileStr = "c:\\gmc\\toprint.txt";
            string ls_time;
            string ls_temp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') ;
            ls_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            ls_amt = "";
            // Filling the builder with 1024 spaces gives it a capacity of at least 1024, which the
            // interop marshaller uses as the size of the native output buffer.
            string ls_str_in = Util.Space(1024);
            StringBuilder ls_str_out = new StringBuilder();
            ls_str_out.Append(ls_str_in);
            string v = "00/";

            switch (ls_transType)
            {
                case "C":              //消费交易
                    vrs.TransType = TransType.Pay;
                    // Converts the yuan amount to whole fen, rounded by Convert.ToInt32, and
                    // zero-pads it to 12 digits: 12.34 gives 1234 and then "000000001234".
                    int fenT = Convert.ToInt32(input.Amount * 100);
                    ls_amt = fenT.ToString().PadLeft(12, '0');

                    req.txn_type = "C";
                    req.tr_amount = ls_amt;
                    req.mis_zffs = "000";

                    // Sale layout: 10 + 10 + 1 + 12 + 3, then 12 blanks for zk_amount, 64 for
                    // ret_message and 6 for mis_yl, 118 characters in all.
                    ls_pos_req = req.pos_client_no + req.oper_no + req.txn_type + req.tr_amount +
                          req.mis_zffs + Space(12) + Space(64) + Space(6);
                    break;

                case "D":              //消费撤销
                case "R":
                    // Void and refund share this branch. The code actually sent depends only on
                    // the day difference, not on which of the two the caller asked for.
                    vrs.TransType = TransType.Cancel;

                    DateTime now = DateTime.Now;
                    DateTime today = now.Date;
                    DateTime operDay = input.OperDate.Date;
                    ls_temp = (((operDay.Year.ToString() + operDay.Month.ToString().PadLeft(2, '0')) + operDay.Day.ToString().PadLeft(2, '0')));
                    ls_time = operDay.Hour.ToString().PadLeft(2, '0') + operDay.Minute.ToString().PadLeft(2, '0') + operDay.Second.ToString().PadLeft(2, '0');
                    // Days counts whole days from the original date to today. The same day gives 0
                    // and sends a void; an earlier day sends a refund. An OperDate after today
                    // gives a negative count and also lands in the refund branch.
                    TimeSpan span = (TimeSpan)(today - operDay);
                    int dayDiff = span.Days;
                    int fenDe = Convert.ToInt32(input.Amount * 100);
                    ls_amt = fenDe.ToString().PadLeft(12, '0');
                    // The memo is the one built on success below: ref/trade/bank memo/amount/pay
                    // kind/code/. Part [2] is the bank memo and part [3] the 12-digit amount. A
                    // memo with fewer than four parts makes these indexes throw
                    // IndexOutOfRangeException outside the try block.
                    string[] memoParts = input.Memo.Split('/');

                    // Same-day partial returns of card payments are refused here. The payment kind
                    // is read from the end of the original memo.
                    if ((dayDiff >= 0 && dayDiff < 1) && (memoParts[3] != ls_amt) && input.Memo.EndsWith("/01/"))
                    {
                        vrs.MessageText = "当天退货只支持按单全退";
                        return vrs;
                    }

                    if (dayDiff >= 0 && dayDiff < 1)
                    {
                        vrs.TransType = TransType.Cancel;
                        req.txn_type = "D";
                        req.tr_amount = ls_amt;
                        // The original bank memo goes into the 64-character ret_message slot,
                        // padded with spaces. When the memo comes from this class, that part was
                        // cut from a 64-byte reply field, so the pad count is not negative.
                        ls_pos_req = req.pos_client_no + req.oper_no
                            + req.txn_type + req.tr_amount + req.mis_zffs + Space(12)
                            + memoParts[2].ToString().Trim()
                            + Space(64 - memoParts[2].Trim().Length) + Space(6);
                    }
                    else
                    {
                        vrs.TransType = TransType.Return;
                        req.txn_type = "R";
                        req.tr_amount = ls_amt;
                        ls_pos_req = req.pos_client_no + req.oper_no
                            + req.txn_type + req.tr_amount + req.mis_zffs + Space(12)
                            + memoParts[2].ToString().Trim()
                            + Space(64 - memoParts[2].Trim().Length) + Space(6);
                    }
                    break;

                case "0":
                    vrs.TransType = TransType.PrintLast;
                    req.txn_type = "0";
                    req.tr_amount = "000000000000";
                    req.mis_zffs = "000";
                    // mis_zffs is set as for a sale, so the request is
                    // 10 + 10 + 1 + 12 + 3 + 82 = 118 characters.
                    ls_pos_req = req.pos_client_no + req.oper_no + req.txn_type + req.tr_amount + req.mis_zffs + Space(82);
                    break;

                default:
                    vrs.MessageText = "没有此交易类型";
                    return vrs;
            }

            try
            {
                ls_str_in = "";
                // Deleting the receipt file first means any file found after the call was not left
                // over from an earlier transaction.
                if (System.IO.File.Exists(printfileStr))
                    System.IO.File.Delete(printfileStr);
                GLog.WriteLog("传入参数：" + ls_pos_req.ToString());
                CreditTransABC(ls_pos_req, ls_str_out);
            }
            catch (Exception e)
            {
                // Any exception from the call, including a missing or unloadable DLL, is shown in
                // a message box and returned as the message with Response still 0.
                string msg = "连接银联pos失败:" + e.Message;
                MessageBox.Show(msg);
                vrs.MessageText = msg;
                return vrs;
            }

            // Always leaves a returnbank.txt in the start-up folder, holding the reply and the
            // marker text.
            ls_str_in = ls_str_out.ToString();
            if (System.IO.File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + @"\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_str_in + "SOFTPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_str_in + "SOFTPOS测试日志");

            }

            GLog.WriteLog("传出参数：" + ls_str_in.ToString());
            // An empty reply stops here. A one-character reply passes this check, but Substring(0,
            // 2) below then throws.
            if (ls_str_in.Length < 1)
            {
                vrs.MessageText = "返回的长度为0";
                return vrs;
            }

            // The offsets below are byte positions in GB2312, where each Chinese character takes
            // two bytes, so the reply is re-encoded before slicing instead of indexing the string.
            // GetString throws if the reply is shorter than offset plus count. With the bank memo
            // at bytes 225 to 288, a money reply needs at least 289 bytes, and no try covers this
            // part.
            var encoding = Encoding.GetEncoding("GB2312");
            byte[] iskyBytes = encoding.GetBytes(ls_str_in);

            // Only "00" counts as success; any other code is reported back with Response 0.
            string ls_ret_code = ls_str_in.Substring(0, 2);
            if (ls_ret_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is 19 bytes from offset 2 with all spaces removed; a blank
                    // number becomes twenty 9s.
                    string ls_str_bank_cardid = encoding.GetString(iskyBytes, 2, 19).Trim().Replace(" ", "");
                    if (ls_str_bank_cardid.Length == 0)
                        ls_str_bank_cardid = "99999999999999999999";
                    // Reads the reference number (6 bytes at 34), the trade number (12 bytes at
                    // 44) and the bank memo (64 bytes at 225).
                    string ls_str_ref_no = encoding.GetString(iskyBytes, 34, 6);
                    string mis_trade_number = encoding.GetString(iskyBytes, 44, 12);
                    string ls_str_bank_memo = encoding.GetString(iskyBytes, 225, 64).Trim();
                    // The 4-byte app id has its blank or NUL padding and leading zeros removed, so
                    // "0906" and "906 " both match the 3-character codes.
                    string ls_str_appid = encoding.GetString(iskyBytes, 40, 4).Trim(' ', '\0').TrimStart('0');
                    // The app id picks the payment kind. Any id other than 906, 907 or 908,
                    // including a blank one, counts as a bank card with code "01/", which the
                    // same-day check in the void branch looks for.
                    string payway = "";
                    //银联|银联卡/银联二维码
                    if (ls_str_appid == "906")
                    {
                        v = "02/";
                        payway = "支付宝";
                        vrs.payway = EVMETOR.UnionPay.UnionPayType.YL2;
                        vrs.payname = "银联|支付宝";
                    }
                    else if (ls_str_appid == "907")
                    {
                        v = "03/";
                        payway = "微信";
                        vrs.payway = EVMETOR.UnionPay.UnionPayType.YL3;
                        vrs.payname = "银联|微信";
                    }
                    else if (ls_str_appid == "908")
                    {
                        v = "04/";
                        payway = "银联码";
                        vrs.payway = EVMETOR.UnionPay.UnionPayType.YL4;
                        vrs.payname = "银联|银联码";
                    }
                    else
                    {
                        v = "01/";
                        payway = "银联卡";
                        vrs.payway = EVMETOR.UnionPay.UnionPayType.YL1;
                        vrs.payname = "银联|银联卡";
                    }
                    // Example: ref "123456", trade number "000000000789", bank memo "ABC", amount
                    // "000000001234" and a card payment give
                    // "123456/000000000789/ABC/000000001234/银联卡/01/". The trailing '/' comes from
                    // v, so a split yields an empty last part. A '/' inside the bank memo would
                    // shift the parts the void branch reads.
                    string memo = ls_str_ref_no + "/" + mis_trade_number + "/" + ls_str_bank_memo + "/" + ls_amt + "/" + payway + "/" + v;
                    vrs.Response = 1;
                    vrs.CardNo = ls_str_bank_cardid;
                    // Amount echoes the requested amount, not a value parsed from the reply.
                    vrs.Amount = input.Amount;
                    vrs.ReferenceNo = ls_str_ref_no;
                    vrs.PrintFile = printfileStr;
                    vrs.OperID = input.OperID;
                    vrs.OperName = input.OperName;
                    vrs.Memo = memo;
                    vrs.MessageText = "";
                }
                else
                {
                    // Non-money transactions report success with fixed placeholder card, reference
                    // and memo values, since their reply is not parsed beyond the code.
                    vrs.Response = 1;
                    vrs.CardNo = "99999999999999999999";
                    vrs.Amount = 0;
                    vrs.ReferenceNo = "000000";
                    vrs.PrintFile = printfileStr;
                    vrs.OperID = input.OperID;
                    vrs.OperName = input.OperName;
                    vrs.Memo = "其它辅助交易";
                    vrs.MessageText = "";
                }
            }
            else
            {
                vrs.MessageText = "交易失败，响应码：" + ls_ret_code;
            }
            return vrs;
        }

        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

        /// <summary>
        /// Returns the last num characters, or str unchanged when it is not longer: ("12345678", 6)
        /// gives "345678" and ("123", 6) gives "123".
        /// </summary>
        protected string GetLastStr(string str,int num)
        {
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }

            return str;
        }

    }
}
