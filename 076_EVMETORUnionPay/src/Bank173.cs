/*
 * Drives a MIS-POS terminal through the native MenuApp entry point, which takes one fixed-width
 * request string and fills a reply buffer. Request maps each TransType to a one-character code.
 * CallMeth fills a MIS_POS_STR with padded fields and sets its transaction type from that code,
 * using a method dialog for sales and the stored Memo for voids and refunds. It then joins the
 * fields in declaration order and calls MenuApp. The reply is cut at fixed offsets into result
 * code, amount, card number, reference and order id. A successful payment, void or refund stores a
 * label/identifier pair in Memo for a later reversal to read.
 */
using BankUtil;
using dotNetPOS;
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 瑞康POS
    /// </summary>
    public class Bank173 : BankBase
    {

        /// <summary>
        /// 调用API接口
        /// </summary>
        /// <param name="ls_str_in">传入字符串 格式为: 交易类型(2)+交易金额(12)+机具编号(8)+操作员号(8)+其他信息</param>
        /// <param name="ls_str_out">传出字符串</param>
        /// <returns>返回状态信息是0表示成功 其他信息表示失败:返回成功代码,详情参照: RETURNCD.TXT</returns>
        [DllImport(@"C:\ricom\trans.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MenuApp(string ls_str_in, StringBuilder ls_str_out);

        public Bank173()
        {
            this.BankCode = "173";
            this.BankName = "瑞康银商通MIS-POS V1.0.6";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Request调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans share code P, Settle uses the digit zero and lookup uses
            // L. Any other type returns a message without calling the terminal.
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
                case TransType.QueryLast:
                    return this.CallMeth(input, "Q");
                case TransType.lookup:
                    return this.CallMeth(input, "L");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <param name="input"></param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bp = new BankParm { Response = 0 };
            // This file is deleted before each call, and its path is returned on every success.
            string s_printFile = @"C:\ricom\toprint.txt";

            MIS_POS_STR mis_pos = new MIS_POS_STR();

            #region
            // The amount becomes whole cents with ties rounded to even, e.g. 12.34 gives 1234.
            // Each field is passed to Util.fun with a fixed width: 2 for the type, then 12, 8, 8,
            // 16, 12, 8, 15, 6, 6, 2, 35 and 35. That makes 165 characters when each field comes
            // out at its width. Unused fields are filled with zeros or spaces so later fields keep
            // their offsets.
            int n = Convert.ToInt32(input.Amount * 100);
            mis_pos.tr_amount = Util.fun(n.ToString(), 12, '0', true);
            mis_pos.pos_client_no = Util.fun(input.PosID, 8, ' ', false);
            mis_pos.oper_no = Util.fun(input.OperID, 8, ' ', false);
            mis_pos.flow_no = Util.fun("", 16, ' ', true);
            mis_pos.ref_no = Util.fun("", 12, '0', true);
            mis_pos.txn_date = Util.fun("", 8, '0', true);
            mis_pos.termail_no = Util.fun("", 15, '0', true);
            mis_pos.mis_trade_number = Util.fun("", 6, '0', true);
            mis_pos.ApprovalCode = Util.fun("", 6, '0', true);
            mis_pos.fenqi = Util.fun("", 2, '0', true);
            mis_pos.qrcode = Util.fun("", 35, ' ', true);
            mis_pos.orderid = Util.fun("", 35, ' ', true);
            string type = string.Empty;
            switch (ls_transType)
            {
                case "C":
                    bp.TransType = TransType.Pay;
                    //调用窗体
                    FrmBankchoose173 ff = new FrmBankchoose173();
                    // The dialog supplies both the method label and any scanned code. An empty
                    // label means the cashier cancelled, and no terminal call is made.
                    ff.ShowDialog();
                    type = ff.bankNo;
                    string qrCode = ff.QrCode;
                    ff.Dispose();
                    if (string.IsNullOrEmpty(type))
                    {

                        bp.MessageText = "收银员取消交易!";
                        return bp;
                    }

                    // Each wallet label selects its own txn_type and sends the scanned code in the
                    // 35-character qrcode field. The card label sends no code, and an unrecognised
                    // label aborts. The chosen label stays in type for building Memo from the
                    // reply.
                    if (type == "云闪付")
                    {
                        mis_pos.txn_type = "36";
                        mis_pos.qrcode = Util.fun(qrCode, 35, ' ', false);
                    }
                    else if (type == "微信")
                    {
                        mis_pos.txn_type = "32";
                        mis_pos.qrcode = Util.fun(qrCode, 35, ' ', false);
                    }
                    else if (type == "支付宝")
                    {
                        mis_pos.txn_type = "28";
                        mis_pos.qrcode = Util.fun(qrCode, 35, ' ', false);
                    }
                    else if (type == "银行卡")
                    {
                        mis_pos.txn_type = "05";
                    }
                    else
                    {
                        bp.MessageText = "未知支付方式";
                        return bp;
                    }
                    break;
                case "D":
                case "R":
                    // Memo must be longer than four characters. Its first field must be 云闪付 or
                    // 银行卡, the only two labels that can be reversed here.
                    if (input.Memo.Length > 4)
                    {
                        string[] tags = input.Memo.Split('/');
                        type = tags[0];
                        if (type == "云闪付" || type == "银行卡")
                        {
                            // Only calendar dates are compared, so zero days means a void and
                            // anything else a refund. Wallet reversals also send the stored order
                            // id from the second Memo field; card reversals send none.
                            TimeSpan tss;
                            DateTime ss = DateTime.Now, operDate = input.OperDate;
                            ss = ss.Date;
                            operDate = operDate.Date;
                            tss = ss - operDate;
                            int dates = tss.Days;
                            if (dates >= 0 && dates < 1)//撤销判定 当天交易
                            {
                                bp.TransType = TransType.Cancel;
                                if (type == "银行卡")
                                {
                                    mis_pos.txn_type = "07";
                                }
                                else
                                {
                                    mis_pos.txn_type = "37";
                                    mis_pos.orderid = Util.fun(tags[1], 35, ' ', false);
                                }
                            }
                            else
                            {
                                bp.TransType = TransType.Return;
                                if (type == "银行卡")
                                {
                                    mis_pos.txn_type = "08";
                                }
                                else
                                {
                                    mis_pos.txn_type = "38";
                                    mis_pos.orderid = Util.fun(tags[1], 35, ' ', false);
                                }
                            }
                        }
                        else
                        {
                            bp.MessageText = string.Format("[{0}]不支持退货！", type);
                            return bp;
                        }
                    }
                    else
                    {
                        bp.MessageText = "退货信息异常";
                        return bp;
                    }
                    break;
                case "I":
                    bp.TransType = TransType.Query;
                    mis_pos.txn_type = "06";
                    break;
                // Settle, print and sign-in all send the same txn_type "ff", so nothing else in
                // the request tells them apart.
                case "0":
                    bp.TransType = TransType.Settle;
                    mis_pos.txn_type = "ff";
                    break;
                case "P":
                    bp.TransType = TransType.PrintLast;
                    mis_pos.txn_type = "ff";
                    break;
                case "A":
                    bp.TransType = TransType.SignIn;
                    mis_pos.txn_type = "ff";
                    break;
                case "Q":
                    bp.TransType = TransType.QueryLast;
                    mis_pos.txn_type = "31";
                    break;
                case "L":
                    //条码收软聚合
                    bp.TransType = TransType.lookup;
                    mis_pos.txn_type = "35";
                    break;

                default:
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }

            #endregion

            // The fields are joined in the same order as MIS_POS_STR declares them, which is the
            // order the terminal reads them in.
            string s_in = mis_pos.txn_type + mis_pos.tr_amount + mis_pos.pos_client_no + mis_pos.oper_no + mis_pos.flow_no +
                          mis_pos.ref_no + mis_pos.txn_date + mis_pos.termail_no + mis_pos.mis_trade_number + mis_pos.ApprovalCode + mis_pos.fenqi + mis_pos.qrcode + mis_pos.orderid;

            // The buffer starts with Util.Space(512) as its content, which sets the capacity
            // available to the native call for writing the reply.
            StringBuilder s_out = new StringBuilder(Util.Space(512));

            try
            {
                // A missing DLL, a failed delete or any other exception inside this block is
                // logged and returned as failure before the reply is parsed.
                if (System.IO.File.Exists(s_printFile))
                {
                    System.IO.File.Delete(s_printFile);
                }

                GLog.WriteLog("传入参数：" + s_in);

                // MenuApp's return value is not used; success is judged only from the first two
                // characters of the reply.
                MenuApp(s_in, s_out);//获取到的参考号需要保存

                GLog.WriteLog("传出参数：" + s_out.ToString().Trim());
            }
            catch (Exception exception)
            {
                bp.Response = 0;
                bp.MessageText = "银联接口异常" + exception.Message;
                GLog.WriteLog("银联接口异常:" + exception.Message);
                return bp;

            }

            string s_Rtc = s_out.ToString();

            // A reply that is empty or all whitespace is treated as failure.
            if (s_Rtc.Trim().Length < 1)
            {
                bp.MessageText = "银行返回的长度为0";
                return bp;
            }

            string s_tr_code = s_Rtc.Substring(0, 2);//"00"为成功
            if (s_tr_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply layout used below: characters 0–1 are the result code, 2–13 the amount
                    // in cents, 14–32 the card number, 33–44 the reference, and 151–185 the wallet
                    // order id. A blank card field gets the placeholder of nines.
                    string s_cardNo = s_Rtc.Substring(14, 19).Trim();
                    if (s_cardNo.Length <= 0) s_cardNo = "9999999999999999999";
                    string s_memo = "";
                    string s_tradeFlowId = s_Rtc.Substring(2, 12);
                    string s_pos_client_no = s_Rtc.Substring(33, 12);
                    // Wallet payments store the order id, which a later reversal reads as tags[1]
                    // into orderid. Card payments store the reference instead.
                    if (type == "云闪付")
                    {
                        s_memo = type + "/" + s_Rtc.Substring(151, 35).Trim();
                    }
                    else if (type == "微信")
                    {
                        s_memo = type + "/" + s_Rtc.Substring(151, 35).Trim();
                    }
                    else if (type == "支付宝")
                    {
                        s_memo = type + "/" + s_Rtc.Substring(151, 35).Trim();
                    }
                    else if (type == "银行卡")
                    {
                        s_memo = type + "/" + s_pos_client_no;
                    }
                    else
                    {
                        s_memo = type + "/";
                    }

                    bp.Response = 1;
                    bp.CardNo = s_cardNo;
                    // The amount comes from the reply, not from the input: "000000001234" becomes
                    // 12.34, with midpoints rounded away from zero.
                    bp.Amount = Math.Round(Convert.ToDecimal(s_tradeFlowId) / 100, 2, MidpointRounding.AwayFromZero);
                    bp.ReferenceNo = s_pos_client_no;
                    bp.PrintFile = s_printFile;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = s_memo;
                    bp.MessageText = "";

                }
                else
                {
                    // Other successful operations return a placeholder card number, a zero amount
                    // and no reference or Memo.
                    bp.Response = 1;
                    bp.CardNo = "9999999999999999999";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = s_printFile;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";

                    bp.MessageText = "";
                }
            }
            else
            {
                // A failure reports only the two-character result code from the reply.
                bp.Response = 0;
                bp.MessageText = "交易失败，返回码:" + s_tr_code;
            }

            return bp;
        }

        #region
        /// <summary>
        /// Holds the request fields as strings already padded in CallMeth, declared in the same
        /// order in which they are concatenated into the MenuApp input.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string txn_type;
            public string tr_amount;
            public string pos_client_no;
            public string oper_no;
            public string flow_no;
            public string ref_no;
            public string txn_date;
            public string termail_no;
            public string mis_trade_number;
            public string ApprovalCode;
            public string fenqi;
            public string qrcode;
            public string orderid;
        }
        #endregion




    }



}
