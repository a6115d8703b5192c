/*
 * Drives a payment terminal through a native Trans function that takes a JSON request string and
 * writes a JSON reply into a caller-supplied buffer. Request maps each TransType to a one-letter
 * code. CallMeth turns that code into one of the nested request shapes, serializes it and sends
 * it, then parses the reply into retinfo and copies it into a BankParm. For payments a chooser
 * dialog first picks between card and scanned-code payment. A successful sale or refund stores a
 * slash-separated memo (channel/trace/voucher/rrn/order/amount) in the result, and a later cancel
 * or return must pass that memo back in input.Memo, because the refund fields are read from it by
 * position.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 农行BMP
    /// </summary>
    public class Bank257 : BankBase
    {
        /// <summary>
        /// Native entry point: the request goes in through the first buffer and the reply is
        /// written into the second, whose capacity the caller sets in advance; CallMeth does not
        /// examine the uint result.
        /// </summary>
        [DllImport("ChaseTrans.dll", EntryPoint = "Trans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint Trans(StringBuilder ls_str_in, StringBuilder ls_str_out);

        public class jsoninfo
        {
            public string requestType { get; set; }
            public string requestData { get; set; }
        }
        /// <summary>
        /// Sale request envelope; Json.NET writes the property names unchanged, so requestType and
        /// requestData appear as those exact keys, with saleinfo nested under requestData.
        /// </summary>
        public class jsonsaleinfo
        {
            public string requestType { get; set; }
            public saleinfo requestData { get; set; }


            public class saleinfo
            {
                /// <summary>
                /// Amount in cents as a 12-digit zero-padded string, e.g. 12.50 becomes
                /// 000000001250.
                /// </summary>
                public string amount { get; set; }
                public string counterNo { get; set; }
                public string transID { get; set; }
                public string opID { get; set; }
                /// <summary>
                /// CallMeth fills cashierID with the timestamp flow number, while the operator ID
                /// goes into opID.
                /// </summary>
                public string cashierID { get; set; }
                public string authCodeQR { get; set; }
                public string cardType { get; set; }
            }
        }
        /// <summary>
        /// Reply shape deserialized from the output buffer; any key missing from the reply leaves
        /// its property null.
        /// </summary>
        public class retinfo
        {
            /// <summary>
            /// Only "00" is treated as success; on failure, result is appended to the message.
            /// </summary>
            public string respCode { get; set; }
            public string paymentType { get; set; }
            public string authNo { get; set; }
            public string pan { get; set; }
            public string amount { get; set; }
            public string rrn { get; set; }
            public string expiryDate { get; set; }
            public string transDate { get; set; }
            public string transTime { get; set; }
            public string result { get; set; }
            public string mrchID { get; set; }
            public string termID { get; set; }
            public string mrchName { get; set; }
            public string traceNo { get; set; }
            public string batchNo { get; set; }
            public string voucherNo { get; set; }
            public string cardIssuer { get; set; }
            public string cardInputMethod { get; set; }
            public string orderNo { get; set; }
        }
        public class jsoncancelinfo
        {
            public string requestType { get; set; }
            public cancelinfo requestData { get; set; }

            public class cancelinfo
            {
                public string amount { get; set; }
                public string counterNo { get; set; }
                public string opID { get; set; }
                public string cashierID { get; set; }

                public string orgRRN { get; set; }

                public string orgTraceNo { get; set; }

                public string orgVoucherNo { get; set; }
            }
        }
        /// <summary>
        /// Used for both cancel (D) and return (R) requests; orgOrderNo is filled only for channels
        /// other than card.
        /// </summary>
        public class jsonrefundinfo
        {
            public string requestType { get; set; }
            public refundinfo requestData { get; set; }
            public class refundinfo
            {
                public string amount { get; set; }
                public string counterNo { get; set; }
                public string opID { get; set; }
                public string cashierID { get; set; }
                public string orgRRN { get; set; }

                /// <summary>
                /// Original transaction date as MMDD, taken from input.OperDate.
                /// </summary>
                public string orgTransDate { get; set; }
                public string orgTraceNo { get; set; }

                public string orgVoucherNo { get; set; }
                public string orgOrderNo { get; set; }
            }
        }
        public class jsonelseinfo
        {
            public string requestType { get; set; }
            public elseinfo requestData { get; set; }
            public class elseinfo
            {
                public string counterNo { get; set; }
                public string opID { get; set; }
            }
        }
        /// <summary>
        /// Same as jsonelseinfo plus payChannel; only the login (sign-in) request uses it.
        /// </summary>
        public class jsonelseinfonew
        {
            public string requestType { get; set; }
            public elseinfonew requestData { get; set; }
            public class elseinfonew
            {
                public string counterNo { get; set; }
                public string opID { get; set; }
                public string payChannel { get; set; }
            }
        }
        /// <summary>
        /// Reprint body carrying the original RRN taken from input.ReferenceNo.
        /// </summary>
        public class jsonreprintinfo
        {
            public string requestType { get; set; }
            public reprintinfo requestData { get; set; }
            public class reprintinfo
            {
                public string counterNo { get; set; }
                public string opID { get; set; }
                public string orgRRN { get; set; }
            }
        }



        public Bank257()
        {
            BankCode = "257";
            BankName = "农行BMP(JSON-2019-08-06)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Cancel and Return both become refund requests in CallMeth. PrintLast and PrintTheTrans
        /// share "P", and CallMeth tells them apart only by whether input.ReferenceNo is blank. An
        /// unknown type returns a BankParm that carries only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query:
                    {
                        return CallMeth(input, "I");
                    }
                case TransType.SignIn:
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.PrintLast:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Settle:
                    {
                        return CallMeth(input, "0");
                    }
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 调用接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response stays 0 on every early return; only a "00" reply sets it to 1.
            BankParm ret = new BankParm();
            string ReqJson = string.Empty;
            ret.Response = 0;
            string amt = string.Empty;
            // Trimmed PosID and OperID are sent as counterNo and opID in every request.
            string counterNo = input.PosID.Trim();//终端号  
            string cashierID = input.OperID.Trim();
            // Receipt file reported as PrintFile; cleared for scanned-code payments, so no file
            // name is reported for them.
            string ls_print = "print.txt";
            Util.Space(1024);
            StringBuilder d_out = new StringBuilder(Space(2048));
            string ls_flowno = "";
            DateTime dtnow = DateTime.Now;
            // Flow number of 18 digits: year, month, day, hour, minute, second and four
            // fractional-second digits; sent as cashierID in sale and refund requests.
            ls_flowno = dtnow.ToString("yyyyMMddHHmmssffff");
            // Default channel; for payments the chooser replaces it, and for refunds the memo's
            // first field does.
            string paychannel = "00";
            string grqrcode = "";
            string transid = "";
            string cardType = "1";

            // Payment needs the chooser first, because the selection decides the channel, the
            // scanned code and the transID before the request is built.
            if (ls_transType == "C")
            {
                dotNetPOS.FrmBankchoose029 f = new dotNetPOS.FrmBankchoose029();
                f.ShowDialog();
                string bankch = f.bankNo;
                f.Dispose();
                // A chooser closed without a selection ends the call with Response 0 and no
                // message text.
                if (string.IsNullOrEmpty(bankch))
                {
                    MessageBox.Show("未选择交易方式！");
                    return ret;
                }
                // Any other choice is read as text with the scanned code after the first '/', and
                // Util.confirmPayType derives the channel name that is later stored as memo field
                // [0].
                if (bankch == "普通支付01")
                {
                    paychannel = "银联卡";
                    transid = "消费";
                }
                else
                {
                    grqrcode = bankch.Split('/')[1];
                    paychannel = Util.confirmPayType(grqrcode);
                    transid = "收款扫码";
                    ls_print = "";
                }
            }
            switch (ls_transType)
            {
                case "C":
                    {
                        ret.TransType = TransType.Pay;
                        // Convert.ToInt32 rounds the cent value to the nearest integer with ties
                        // to even, e.g. 12.345 gives 1234.5, which becomes 1234; amounts above
                        // 21474836.47 overflow Int32 and throw.
                        int iamt = Convert.ToInt32(input.Amount * (decimal)(100));
                        amt = iamt.ToString().PadLeft(12, '0');
                        jsonsaleinfo jsoninfo = new jsonsaleinfo();
                        jsoninfo.requestType = "sale";
                        jsonsaleinfo.saleinfo sale = new jsonsaleinfo.saleinfo();
                        sale.amount = amt;
                        sale.counterNo = counterNo;
                        sale.transID = transid;
                        sale.opID = cashierID;
                        sale.cashierID = ls_flowno;
                        sale.authCodeQR = grqrcode;
                        sale.cardType = cardType;
                        jsoninfo.requestData = sale;
                        ReqJson = JsonConvert.SerializeObject(jsoninfo);
                        break;
                    }

                case "D":
                case "R":
                    {
                        // Provisional type; every branch that goes on to build a request sets
                        // Return instead.
                        ret.TransType = TransType.Cancel;

                        DateTime nowdate = DateTime.Now.Date;
                        DateTime olddatetime = input.OperDate.Date;
                        string oldoperdate = olddatetime.Year.ToString() + olddatetime.Month.ToString().PadLeft(2, '0') + olddatetime.Day.ToString().PadLeft(2, '0');
                        oldoperdate = oldoperdate + olddatetime.Hour.ToString().PadLeft(2, '0') + olddatetime.Minute.ToString().PadLeft(2, '0') + olddatetime.Second.ToString().PadLeft(2, '0');

                        // MMDD of the original date, e.g. 5 March gives 0305; sent as
                        // orgTransDate.
                        string oldoperdate2 = olddatetime.Month.ToString().PadLeft(2, '0') + olddatetime.Day.ToString().PadLeft(2, '0');

                        // Whole days from the original date to today. A value of 0 means the same
                        // day; a future date gives a negative value, which the card branch handles
                        // like an earlier day.
                        int dtdis = (nowdate - olddatetime).Days;
                        int iamt = Convert.ToInt32(input.Amount * (decimal)(100));
                        amt = iamt.ToString().PadLeft(12, '0');


                        // Memo written by a successful sale: [0] channel, [1] traceNo, [2]
                        // voucherNo, [3] rrn, [4] orderNo, [5] amount, e.g.
                        // 银联卡/000123/000045/123456789012/ORD1/12.50.
                        string[] mainargs = input.Memo.Split('/');

                        string mispaycode = string.Empty;
                        // With fewer than six fields the memo cannot be indexed as above, so the
                        // call stops before the terminal is contacted.
                        if (mainargs.Length >= 6)
                        {
                            paychannel = mainargs[0];
                            mispaycode = mainargs[5];
                        }
                        else
                        {
                            ret.MessageText = "系统调用参数有误，请联系软件供应商！";
                            return ret;
                        }
                        if (paychannel == "银联卡")
                        {
                            // Memo field [5] must parse as a decimal here and in the non-card
                            // branch, because Convert.ToDecimal throws otherwise and this code is
                            // outside any try block.
                            if ((dtdis >= 0) && (dtdis < 1))
                            {
                                // Same-day card refund with a different amount is rejected
                                // without calling the terminal.
                                if (input.Amount == Convert.ToDecimal(mispaycode))
                                {
                                    ret.TransType = TransType.Return;
                                    jsonrefundinfo jsoninfo = new jsonrefundinfo();
                                    jsoninfo.requestType = "refund";
                                    jsonrefundinfo.refundinfo refund = new jsonrefundinfo.refundinfo();
                                    refund.amount = amt;
                                    refund.counterNo = counterNo;
                                    refund.opID = cashierID;
                                    refund.cashierID = ls_flowno;
                                    refund.orgRRN = mainargs[3];
                                    refund.orgTransDate = oldoperdate2;
                                    refund.orgTraceNo = mainargs[1];
                                    refund.orgVoucherNo = mainargs[2];
                                    jsoninfo.requestData = refund;
                                    ReqJson = HttpClient.SerializeObject_check(jsoninfo);
                                }
                                else
                                {
                                    ret.MessageText = "当日银联卡退货只能整笔退款.";
                                    return ret;
                                }
                            }
                            else {
                                ret.TransType = TransType.Return;
                                jsonrefundinfo jsoninfo = new jsonrefundinfo();
                                jsoninfo.requestType = "refund";
                                jsonrefundinfo.refundinfo refund = new jsonrefundinfo.refundinfo();
                                refund.amount = amt;
                                refund.counterNo = counterNo;
                                refund.opID = cashierID;
                                refund.cashierID = ls_flowno;
                                refund.orgRRN = mainargs[3];
                                refund.orgTransDate = oldoperdate2;
                                refund.orgTraceNo = mainargs[1];
                                refund.orgVoucherNo = mainargs[2];
                                jsoninfo.requestData = refund;
                                ReqJson = HttpClient.SerializeObject_check(jsoninfo);
                            }

                        }
                        else
                        {
                            // Other channels always require the full original amount and also pass
                            // the original order number from memo field [4].
                            if (input.Amount == Convert.ToDecimal(mispaycode))
                            {
                                ret.TransType = TransType.Return;
                                jsonrefundinfo jsoninfo = new jsonrefundinfo();
                                jsoninfo.requestType = "refund";
                                jsonrefundinfo.refundinfo refund = new jsonrefundinfo.refundinfo();
                                refund.amount = amt;
                                refund.counterNo = counterNo;
                                refund.opID = cashierID;
                                refund.cashierID = ls_flowno;
                                refund.orgRRN = mainargs[3];
                                refund.orgTransDate = oldoperdate2;
                                refund.orgTraceNo = mainargs[1];
                                refund.orgVoucherNo = mainargs[2];
                                refund.orgOrderNo = mainargs[4];
                                jsoninfo.requestData = refund;
                                ReqJson = HttpClient.SerializeObject_check(jsoninfo);
                            }
                            else {
                                ret.MessageText = "微信、支付宝等条码支付不支持部分退款，只能整笔退款.";
                                return ret;
                            }
                        }
                        break;
                    }
                case "I":
                    {
                        ret.TransType = TransType.Query;
                        // Query, settle and reprint-last share the two-field elseinfo body and
                        // differ only in requestType.
                        jsonelseinfo jsoninfo = new jsonelseinfo();
                        jsoninfo.requestType = "balance";
                        jsonelseinfo.elseinfo elseinfo = new jsonelseinfo.elseinfo();
                        elseinfo.counterNo = counterNo;
                        elseinfo.opID = cashierID;

                        jsoninfo.requestData = elseinfo;
                        ReqJson = HttpClient.SerializeObject_check(jsoninfo);

                        break;
                    }

                case "P":
                    {
                        ret.TransType = TransType.PrintTheTrans;
                        // A blank ReferenceNo asks for the last receipt; otherwise the reference
                        // is sent as the original RRN left-padded to 12 digits, e.g. 4567 becomes
                        // 000000004567.
                        if (input.ReferenceNo.Trim().Length == 0)
                        {
                            jsonelseinfo jsoninfo = new jsonelseinfo();
                            jsoninfo.requestType = "reprintLast";
                            jsonelseinfo.elseinfo elseinfo = new jsonelseinfo.elseinfo();
                            elseinfo.counterNo = counterNo;
                            elseinfo.opID = cashierID;

                            jsoninfo.requestData = elseinfo;
                            ReqJson = HttpClient.SerializeObject_check(jsoninfo);
                        }
                        else
                        {
                            jsonreprintinfo jsoninfo = new jsonreprintinfo();
                            jsoninfo.requestType = "reprint";
                            jsonreprintinfo.reprintinfo reprint = new jsonreprintinfo.reprintinfo();
                            reprint.counterNo = counterNo;
                            reprint.opID = cashierID;
                            reprint.orgRRN = input.ReferenceNo.PadLeft(12, '0');
                            jsoninfo.requestData = reprint;
                            ReqJson = HttpClient.SerializeObject_check(jsoninfo);
                        }


                        break;
                    }
                case "0":
                    {
                        ret.TransType = TransType.Settle;

                        jsonelseinfo jsoninfo = new jsonelseinfo();
                        jsoninfo.requestType = "settle";
                        jsonelseinfo.elseinfo elseinfo = new jsonelseinfo.elseinfo();
                        elseinfo.counterNo = counterNo;
                        elseinfo.opID = cashierID;

                        jsoninfo.requestData = elseinfo;
                        ReqJson = HttpClient.SerializeObject_check(jsoninfo);

                        break;
                    }
                case "A":
                    {
                        ret.TransType = TransType.SignIn;
                        jsonelseinfonew jsoninfo = new jsonelseinfonew();
                        jsoninfo.requestType = "login";
                        jsonelseinfonew.elseinfonew elseinfo = new jsonelseinfonew.elseinfonew();
                        elseinfo.counterNo = counterNo;
                        elseinfo.opID = cashierID;
                        // Sign-in always sends payChannel "1".
                        elseinfo.payChannel = "1";
                        jsoninfo.requestData = elseinfo;
                        ReqJson = HttpClient.SerializeObject_check(jsoninfo);

                        break;
                    }
                default:
                    {
                        ret.MessageText = "没有此交易类型";
                        return ret;
                    }
            }


            try
            {

                // Removes an earlier receipt before the call, so a receipt left over from a
                // previous transaction is not reported as this one's PrintFile.
                if (File.Exists(ls_print))
                {
                    File.Delete(ls_print);
                }
                GLog.WriteLog("请求" + ReqJson);
                StringBuilder d_in = new StringBuilder(ReqJson);

                // Blocks until the native call returns; exceptions such as a missing DLL are
                // caught below, shown in a message box and returned as message text.
                Trans(d_in, d_out);
                GLog.WriteLog("返回" + d_out.ToString());

            }
            catch (Exception ex)
            {
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                ret.MessageText = msg;
                return ret;
            }

            // The buffer starts as 2048 spaces, so a buffer the native side left untouched trims
            // to empty and is reported as a zero-length reply.
            if (d_out.ToString().Trim().Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                return ret;
            }

            // Json.NET returns null for a reply such as the literal null; malformed JSON throws
            // instead, outside the try block.
            retinfo retinfo = JsonConvert.DeserializeObject<retinfo>(d_out.ToString());

            if (retinfo == null)
            {
                ret.MessageText = "返回数据异常";
                return ret;
            }
            string ls_return = retinfo.respCode.Trim();
            string ls_restr = retinfo.result.Trim();

            if (ls_return == "00")
            {

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_pcard = retinfo.pan.Trim();
                    // An empty pan or that fixed filler value is replaced by nineteen 9s; pans of
                    // 20 or more characters are cut to 20.
                    if (ls_pcard.Length == 0 || ls_pcard == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        ls_pcard = "9999999999999999999";
                    }
                    else
                    {
                        if (ls_pcard.Length >= 20)
                        {
                            ls_pcard = ls_pcard.Substring(0, 20).Trim();
                        }
                    }
                    // traceNo becomes ReferenceNo and memo field [1]; voucherNo and rrn follow as
                    // fields [2] and [3].
                    string ls_ref = retinfo.traceNo.Trim();
                    string ls_batch = retinfo.voucherNo.Trim();
                    string ls_rrn = retinfo.rrn.Trim();
                    string ls_memo = "";
                    // Only sales record the order number; refunds leave memo field [4] empty.
                    if (ls_transType == "C")
                    {
                        ls_memo = retinfo.orderNo.Trim();
                    }
                    string ls_amt = SISString.TryStr(System.Math.Round(SISString.TryDec(input.Amount), 2));
                    // This is the layout the D/R branch splits on '/', so its field order must
                    // stay in step with the mainargs indexes used there.
                    string ls_memo1 = paychannel + "/" + ls_ref + "/" + ls_batch + "/" + ls_rrn + "/" + ls_memo + "/" + ls_amt;
                    ret.Response = 1;
                    ret.CardNo = ls_pcard;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = ls_ref;
                    ret.PrintFile = ls_print;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = ls_memo1;
                    ret.MessageText = "";

                }
                else
                {
                    // Query, print, settle and sign-in report success with no card number, a zero
                    // amount and an empty memo.
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = ls_print;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                // Failure keeps Response 0; the message joins respCode and result with no
                // separator between them.
                ret.MessageText = "交易失败，响应码：" + ls_return + ls_restr;
            }
            return ret;
        }

        #region[Space]
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string ls_list = string.Empty;
            ls_list = string.Empty.PadLeft(count, ' ');
            return ls_list;
        }
        #endregion
        #region[GetLastStr]
        /// <summary>
        /// Keeps the last num characters, e.g. ("ABCDEF", 3) gives "DEF"; a string no longer than
        /// num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)  //逆序截取字符串
        {
            int markLen = 0;
            if (str.Length > num)
            {
                markLen = str.Length - num;
                str = str.Substring(markLen, num);
            }
            return str;
        }
        #endregion
    }
}
