/*
 * Drives the native BankTrans entry point in c:\gmc\MisPos.dll. CallMeth fills a MIS_POS_STR with
 * fixed-width, space-padded fields and sets a two-digit trans code for the operation. It joins all
 * fields into one request string and reads the reply at fixed byte offsets. Card and scanned-code
 * pays are told apart by whether PayCode is empty. Refunds read the channel and old identifiers
 * back from a '/'-separated Memo, which a successful C, D or R writes as
 * channel/batch/reference/amount/mdn. For a non-card channel, a failed reply leads to repeated
 * status queries confirmed by the operator, until one returns "00" or the operator gives up.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using dotNetPOS;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 建行支付接口,银联卡消费、撤销、退货类
    /// </summary>
    public class Bank326 : BankBase
    {
        /// <summary>
        /// The native call receives the request string and fills the StringBuilder. Its UInt32
        /// return is not read, so the outcome is judged only from the reply's first two characters.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll", EntryPoint = "BankTrans")]
        static extern UInt32 BankTrans(string ls_str_in, System.Text.StringBuilder ls_str_out);

        public Bank326()
        {
            BankCode = "326";
            BankName = "建行支付接口V1.0.10";
            NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share mode P, and Settle maps to mode "0". Any other type
        /// gets only a message.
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR tran_str = new MIS_POS_STR();
            string ls_settle_date = string.Empty;
            output.Response = 0;

            string amount = string.Empty;
            // Position and operator IDs are right-padded to 8 characters to fill their fixed slots
            // at the start of the request.
            string tid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string rtn = "";
            // The lrc field is three random digits. Each is 0 to 8, because Next(9) excludes 9.
            Random rnd = new Random();
            while (rtn.Length < 3)
            {
                rtn = rtn + rnd.Next(9).ToString();
            }
            tran_str.lrc = rtn.ToString();
            tran_str.posid = tid;
            tran_str.operid = oid;
            string PrintText = "c:\\gmc\\P_TackSingle.txt";
            string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            ls_settle_date = "";
            string tempStr = Util.Space(1024);
            // The reply buffer starts as 1024 spaces, so it already has that length and capacity
            // when passed to the native call.
            System.Text.StringBuilder rtnData = new System.Text.StringBuilder(Space(1024));
            // Every field starts as spaces of its fixed width (amount 12, old_date 8, trk2 37,
            // szRsv 300 and so on). The joined request then keeps the same offsets even for fields
            // an operation never sets.
            tran_str.amount = Space(12).ToString();
            tran_str.old_date = Space(8).ToString();
            tran_str.old_reference = Space(12).ToString();
            tran_str.old_trace = Space(6).ToString();
            tran_str.old_batch = Space(6).ToString();
            tran_str.old_auth = Space(6).ToString();
            tran_str.old_terno = Space(8).ToString();
            tran_str.szFenqiNum = Space(2).ToString();
            tran_str.szServiceNum = Space(2).ToString();
            tran_str.szGoodsNo = Space(12).ToString();
            tran_str.trk2 = Space(37).ToString();
            tran_str.trk3 = Space(104).ToString();
            tran_str.szrsv1 = Space(20).ToString();
            tran_str.szPrefer = Space(50).ToString();
            tran_str.szRsv = Space(300).ToString();
            Random rd = new Random();
            // The order number is a 17-digit timestamp followed by a random number below 99999999,
            // left-padded with '0' to 30. For example, 17 digits plus "123" is 20 characters and
            // gets ten leading zeros.
            string temp = string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), rd.Next(99999999));
            tran_str.szOrderNo = temp.PadLeft(30, '0');
            //解释Memo说明
            string pay_chanel = "银联卡";
            if (ls_transType == "C")
            {
                // An empty PayCode means a card pay with trans 00. Otherwise trans is 60, the code
                // is space-padded to 300 in szRsv, and an unrecognised code is labelled as other.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    pay_chanel = "银联卡";
                    tran_str.trans = "00";
                }
                else
                {
                    pay_chanel = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(pay_chanel) || "" == pay_chanel)
                    {
                        pay_chanel = "其它";
                    }
                    tran_str.trans = "60";
                    tran_str.szRsv = input.PayCode.PadRight(300, ' ');//填充自定义参数
                }
            }

            //银行接口开始
            switch (ls_transType)
            {
                case "C":
                    //消费
                    output.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 zero-padded digits. For example, 12.34
                    // gives 1234, which becomes "000000001234". Convert.ToInt32 on a decimal
                    // rounds half to even.
                    int iamt = System.Convert.ToInt32(input.Amount * 100);
                    amount = iamt.ToString().PadLeft(12, '0');
                    tran_str.amount = amount;
                    break;
                case "D":
                case "R":
                    output.TransType = TransType.Cancel;
                    //撤销或退货
                    DateTime ls_today = System.DateTime.Now;
                    // i_days is whole days from the original OperDate to today. It is 0 for a
                    // same-day original, and negative if OperDate lies in the future.
                    DateTime ls_old_date = ls_today.Date;
                    DateTime ls_in_date = input.OperDate.Date;
                    ls_settle_date = ls_in_date.Year.ToString() + ls_in_date.Month.ToString().PadLeft(2, '0') + ls_in_date.Day.ToString().PadLeft(2, '0');
                    TimeSpan days = ls_old_date - ls_in_date;
                    int i_days = days.Days;
                    int iamt1 = System.Convert.ToInt32(input.Amount * 100);
                    amount = iamt1.ToString().PadLeft(12, '0');
                    //解释memo并处理退货信息
                    string[] retmemo_ret = input.Memo.Split('/');
                    // The Memo parts are used by position: [0] channel, [1] old trace, [2] old
                    // reference, [3] original amount, [4] the value placed in szRsv. Part 3 is
                    // always read, so a Memo with fewer than four parts throws here.
                    pay_chanel = retmemo_ret[0];//有拼接老流水号
                    string old_amt_shua = retmemo_ret[3].ToString();//扫码退货需要检验原交易金额
                    tran_str.amount = amount;

                    // A card refund on the same day (i_days 0) for the full original amount is
                    // sent as void trans 01, keyed by Memo part 1 padded to 6. Anything else, such
                    // as yesterday's sale or a partial amount, goes as refund trans 02. That
                    // request uses Memo part 2 as the old reference and OperDate as a yyyyMMdd
                    // old_date.
                    if (pay_chanel == "银联卡")
                    {
                        //银联卡撤销或退货
                        if (i_days >= 0 && i_days < 1 && input.Amount == Convert.ToDecimal(old_amt_shua))
                        {
                            GLog.WriteLog("调用银行撤销接口");
                            output.TransType = TransType.Cancel;
                            tran_str.trans = "01";
                            tran_str.old_trace = retmemo_ret[1].ToString().PadRight(6, ' ');
                        }
                        else
                        {
                            GLog.WriteLog("调用银行退货接口");
                            output.TransType = TransType.Return;
                            tran_str.amount = amount;
                            tran_str.trans = "02";
                            tran_str.old_reference = retmemo_ret[2].ToString();
                            tran_str.old_date = ls_settle_date;

                        }
                    }
                    else
                    {
                        //扫码交易退货
                        GLog.WriteLog("调用扫码退货接口");
                        // A scanned-code refund always uses trans 62 and ignores the day count.
                        // Memo part 4 is space-padded to 300 in szRsv.
                        output.TransType = TransType.Return;
                        tran_str.amount = amount;
                        tran_str.trans = "62";
                        tran_str.szRsv = retmemo_ret[4].ToString().PadRight(300, ' ');
                    }

                    break;
                case "I":  //银行交易查询
                    output.TransType = TransType.Query;
                    tran_str.trans = "03";
                    break;
                case "0":  //结算
                    output.TransType = TransType.Settle;
                    tran_str.trans = "06";
                    break;
                case "P":
                    //打印
                    output.TransType = TransType.PrintLast;
                    tran_str.trans = "04";
                    // Util.fun formats a non-empty ReferenceNo into the 6-character old_trace. An
                    // empty one sends "000000".
                    if (input.ReferenceNo.Length > 0)
                    {
                        tran_str.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    else
                    {
                        tran_str.old_trace = "000000";
                    }
                    break;
                case "A":  //签到
                    output.TransType = TransType.SignIn;
                    tran_str.trans = "05";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            // This concatenation order defines the request layout. Reordering fields or changing
            // any padded width shifts every later field.
            string inString = tran_str.posid + tran_str.operid + tran_str.trans + tran_str.amount +
                 tran_str.old_date + tran_str.old_reference + tran_str.old_trace + tran_str.old_batch +
                tran_str.old_auth + tran_str.old_terno + tran_str.szFenqiNum + tran_str.szServiceNum + tran_str.szGoodsNo + tran_str.trk2 +
                tran_str.trk3 + tran_str.lrc + tran_str.szrsv1 + tran_str.szPrefer + tran_str.szRsv + tran_str.szOrderNo;
            try
            {
                // The slip file is deleted before the call, so after the call it exists only if
                // the native side writes a new one. Its path is returned as PrintFile on success.
                if (System.IO.File.Exists(PrintText))
                {
                    System.IO.File.Delete(PrintText);
                }
                GLog.WriteLog("326请求：" + inString.ToString());
                BankTrans(inString, rtnData);
                GLog.WriteLog("326返回：" + rtnData.ToString());
            }
            catch (Exception e)
            {
                output.MessageText = "银联接口异常" + e.Message;
                GLog.WriteLog("银联接口异常:" + e.Message);
                return output;
            }
            //读返回数据
            tempStr = rtnData.ToString();
            bool retbool = false;
            string cstr = "";
            // An empty reply, or one not starting with "00", marks failure. A non-empty failure is
            // also shown to the operator.
            if (tempStr.Trim().Length < 1)
            {
                retbool = true;
            }
            else
            {
                cstr = tempStr.Substring(0, 2);
                if (cstr != "00")
                {
                    retbool = true;
                    MessageBox.Show("银联接口返回:" + tempStr);
                }
            }

            // The query loop runs only for a non-card channel whose reply failed. For card
            // channels, and for modes that never set a channel, the failed reply goes straight to
            // parsing.
            if (pay_chanel != "银联卡")//扫码先查询交易结果,查询成功之后再退款
            {
                while (retbool == true)
                {
                    FrmBankSelectquery0981 frm = new FrmBankSelectquery0981();
                    frm.ShowDialog();
                    string bankinfo = frm.bankNo;
                    frm.Dispose();
                    // Answering "否" ends with Response 0. Answering "是" sends a status query. Any
                    // other value shows the dialog again.
                    if (bankinfo == "否")
                    {
                        output.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                        GLog.WriteLog(output.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                        return output;
                    }
                    else if (bankinfo == "是")
                    {
                        // Only trans changes to 64, so the query reuses every other field of the
                        // failed request, including szOrderNo and szRsv. A fresh 1024-space buffer
                        // replaces the old reply.
                        tran_str.trans = "64";
                        inString = tran_str.posid + tran_str.operid + tran_str.trans + tran_str.amount +
                     tran_str.old_date + tran_str.old_reference + tran_str.old_trace + tran_str.old_batch +
                    tran_str.old_auth + tran_str.old_terno + tran_str.szFenqiNum + tran_str.szServiceNum + tran_str.szGoodsNo + tran_str.trk2 +
                    tran_str.trk3 + tran_str.lrc + tran_str.szrsv1 + tran_str.szPrefer + tran_str.szRsv + tran_str.szOrderNo;
                        tempStr = Util.Space(1024);
                        rtnData = new StringBuilder();
                        rtnData.Append(tempStr);
                        GLog.WriteLog("请求查询：" + inString.ToString());
                        BankTrans(inString, rtnData);
                        tempStr = rtnData.ToString();
                        GLog.WriteLog("查询结果：" + tempStr.ToString());
                        if (tempStr.Length < 1)
                        {
                            retbool = true;
                        }
                        else
                        {
                            cstr = tempStr.Substring(0, 2);
                            if (cstr != "00")
                            {
                                retbool = true;
                            }
                            else
                            {
                                retbool = false;
                                MessageBox.Show("银联接口查询返回:" + tempStr);
                            }
                        }
                    }
                }
            }
            System.Text.Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bsUnicode = gb.GetBytes(tempStr);
            cstr = gb.GetString(bsUnicode, 0, 2).Trim();
            // The reply is read by GB2312 byte offsets: 0–1 response code and 127–176 result text.
            // For C, D and R, the code below also reads 6–35 card number, 52–57 batch, 58–69
            // reference and 177–226 mdn. A reply shorter than 177 bytes makes these reads throw.
            string result = gb.GetString(bsUnicode, 127, 50).Trim();

            if (cstr == "00")
            {
                //交易成功
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    //消费、撤销、退货成功
                    string ls_card_no = gb.GetString(bsUnicode, 6, 30).Trim();
                    // A blank card field, or one of all 'F', becomes the fixed 19-nine card
                    // number. At most 20 characters are kept.
                    if (ls_card_no.Length == 0 || ls_card_no ==
                        "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        ls_card_no = "9999999999999999999";
                    }

                    if (ls_card_no.Length >= 20)
                        ls_card_no = ls_card_no.Substring(0, 20).Trim();

                    string ls_batch_no = gb.GetString(bsUnicode, 52, 6).Trim();
                    string ls_ref = gb.GetString(bsUnicode, 58, 12).Trim();
                    string ls_mdn = gb.GetString(bsUnicode, 177, 50).Trim();
                   string amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    // This Memo feeds later refunds through the indices read above. Batch becomes
                    // old_trace, reference becomes old_reference, the amount decides void versus
                    // refund, and mdn fills szRsv for scanned refunds.
                    string msg = pay_chanel + "/" + ls_batch_no + "/" + ls_ref + "/" + amt + "/" + ls_mdn;

                    output.Response = 1;
                    output.CardNo = ls_card_no;
                    output.Amount = input.Amount;
                    // An empty batch falls back to "123456" as ReferenceNo. Otherwise the batch is
                    // used.
                    if (string.IsNullOrEmpty(ls_batch_no))
                    {
                        output.ReferenceNo = "123456";
                    }
                    else
                    {
                        output.ReferenceNo = ls_batch_no;
                    }
                    output.PrintFile = PrintText;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = msg;
                    output.MessageText = "";
                }
                else
                {
                    // Successful modes I, "0", P and A return Response 1 with empty card,
                    // reference and memo and zero amount.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = PrintText;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // On failure, the message joins the two-character code with the trimmed result
                // text from bytes 127–176.
                output.MessageText = "交易失败，响应码：" + cstr + result;
            }
            return output;
        }
        protected string Space(int count)
        {
            // PadLeft on an empty string returns exactly count spaces, and zero gives an empty
            // string.
            string ls_rtn = String.Empty.PadLeft(count, ' ');
            return ls_rtn;
        }

        #region 数据类型
        //结构体
        public struct MIS_POS_STR
        {
            /// <summary>
            /// These fields hold already-padded strings. Only their joined text is passed to the
            /// native call, so the struct's own memory layout is never marshalled.
            /// </summary>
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
            public string szFenqiNum;       //2
            public string szServiceNum;   //2
            public string szGoodsNo;      //12
            public string trk2;
            public string trk3;
            public string lrc;
            public string szrsv1;      // 20
            public string szPrefer;         //50 
            public string szRsv;            //300
            public string szOrderNo;        //30
        }
        #endregion

        /// <summary>
        /// 截取右边字符串
        /// </summary>
        /// <param name="str">需要截取的字符串</param>
        /// <param name="num">右边给定长度</param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {

            // Returns the last num characters, for example ("20240101", 4) gives "0101". A string
            // of num characters or fewer is returned as is.
            int length = 0;
            if (str.Length > num)
            {
                length = str.Length - num;

                str = Convert.ToString(str.Substring(length, num));

            }
            return str;
        }
    }
}
