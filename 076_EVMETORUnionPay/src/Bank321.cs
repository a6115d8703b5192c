/*
 * Converts a generic bank request into a JSON command for a native card-terminal library and turns
 * the JSON reply back into a BankParm. Request maps each supported TransType to a one-letter code.
 * CallMeth builds the matching request object for that code, serializes it, logs it, hands it to
 * the native Trans call and deserializes the reply into retinfo. A successful sale or refund
 * returns a slash-separated Memo of six fields, and a later refund splits that same Memo to
 * recover the original trace, voucher, reference and order numbers and the original amount. Any
 * path that returns early leaves Response at 0, with the reason in MessageText.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter for code 321; the nested classes below are the JSON shapes sent to and read
    /// back from the native library.
    /// </summary>
    public class Bank321 : BankBase
    {
        #region DLL调用

        /// <summary>
        /// Both buffers are marshalled as ANSI text with the stdcall convention. The request JSON
        /// goes in through the first builder, and the library writes its JSON reply into the
        /// second, so the second builder's capacity bounds the reply.
        /// </summary>
        [DllImport("ChaseTrans.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint Trans(StringBuilder ls_str_in, StringBuilder ls_str_out);

        #endregion
        /// <summary>
        /// Fixed identity values inherited from BankBase; NeedRefNo is cleared for this bank.
        /// </summary>
        public Bank321()
        {
            BankCode = "321";
            BankName = "农行BMP(JSON-2019-11-08)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Dispatches on TransType to the one-letter code that CallMeth switches on: Pay to C,
        /// Cancel to D, Return to R, Query to I, SignIn to A, PrintLast and PrintTheTrans to P, and
        /// Settle to 0. Any other type gets a fresh BankParm whose MessageText reports that no such
        /// interface exists.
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
                    BankParm other = new BankParm();
                    other.MessageText = "没有此接口";
                    return other;
            }
        }

        /// <summary>
        /// Builds one request for the given code, runs it through the native Trans call and maps
        /// the reply. Response starts at 0 and is set to 1 only after a reply whose respCode is
        /// "00", so every validation failure, caught exception or rejected reply comes back with
        /// Response 0 and a message.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm output = new BankParm();
            string PreorderNo = string.Empty;

            output.Response = 0;
            string ls_amt = string.Empty;
            // The trimmed terminal and operator IDs go into every request; a null PosID or OperID
            // throws here, before anything is sent.
            string ls_counter_no = input.PosID.Trim();
            string ls_op_id = input.OperID.Trim();
            // Receipt file name reported back as PrintFile. Code payments clear it below, so they
            // return an empty PrintFile and skip the delete step.
            string ls_print_path = "print.txt";

            Util.Space(1024);
            // Pre-filled with 2048 spaces so the native call receives a buffer of that size to
            // write its reply into; the reply is trimmed later, so untouched padding does not
            // count as content.
            StringBuilder ls_str_out = new StringBuilder(Space(2048));

            string cashierID = "";
            // transID becomes the first Memo field of sales and refunds. It keeps "00" for
            // code-payment sales, card sales set it to the card label, and refunds take it from
            // the first field of the original Memo.
            string transID = "00";
            string authCodeQR = "";
            string json = "";
            // Local time to ten-thousandths of a second, an 18-character string, sent as the
            // cashierID of sale and refund requests.
            cashierID = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            #region 组装调用DLL需要的参数

            //消费
            if (ls_transType == "C")
            {

                //收费方式
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    // Card sale. The label stored in transID becomes the first Memo field, and a
                    // later refund recognises a card transaction by comparing that field with this
                    // same label. PreorderNo is what the sale request sends as its transID.
                    transID = "银联卡";
                    PreorderNo = "消费";
                    //直接读卡消费

                }
                else
                {
                    // Code payment. The scanned payment code is sent as authCodeQR, transID stays
                    // "00", and the print path is cleared so no receipt file is deleted or
                    // returned.
                    authCodeQR = input.PayCode;
                    //根据付款码判断消费类型
                    string PayType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(PayType) || PayType == "")
                        PayType = "其它";
                    PreorderNo = "收款扫码";
                    ls_print_path = "";
                }

            }


            // Each case sets output.TransType and serializes one request object into json. Cases
            // that cannot build a valid request return at once, before the native call.
            switch (ls_transType)
            {
                //消费
                case "C":
                    output.TransType = TransType.Pay;

                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds fractions of a cent to the nearest
                    // integer, with ties going to even. It throws OverflowException past the Int32
                    // range, and because this line is outside the try below, that exception leaves
                    // the method.
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    jsonsaleinfo saleReq = new jsonsaleinfo
                    {
                        requestType = "sale",
                        requestData = new jsonsaleinfo.saleinfo
                        {
                            amount = ls_amt,
                            counterNo = ls_counter_no,
                            transID = PreorderNo,
                            opID = ls_op_id,
                            cashierID = cashierID,
                            authCodeQR = authCodeQR,
                            cardType = "1"
                        }
                    };
                    json = HttpClient.SerializeObject_check(saleReq);

                    break;

                //撤消请求、退货退款
                case "D":
                // Cancel and refund share one path and both send a "refund" request. TransType is
                // set to Cancel first and replaced by Return once a request is built.
                case "R":
                    output.TransType = TransType.Cancel;
                    DateTime NowDate = DateTime.Now.Date;
                    DateTime OperTime = input.OperDate.Date;
                    // Original transaction date as MMdd: month 3 and day 5 give "0305".
                    string transOldDate = OperTime.Month.ToString().PadLeft(2, '0') + OperTime.Day.ToString().PadLeft(2, '0');

                    // Whole days between today and the original date; 0 means the original
                    // transaction was made today.
                    TimeSpan dt = NowDate - OperTime;
                    int result = dt.Days;

                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Memo written by a successful sale:
                    // transID/traceNo/voucherNo/rrn/orderNo/amount. Index 0 picks the card or code
                    // path, indexes 1 to 3 give the original trace, voucher and reference numbers,
                    // 4 gives the order number and 5 the original amount. Fewer than six parts,
                    // including an empty Memo, return with a parameter error, while a null Memo
                    // throws.
                    string[] strs = input.Memo.Split('/');
                    string orgAmount = string.Empty;
                    if (strs.Length >= 6)
                    {
                        transID = strs[0];
                        orgAmount = strs[5];
                    }
                    else
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }

                    // Compared against the label set for card sales. Any other first field,
                    // including "00" from code payments, takes the full-amount-only path below.
                    if (transID == "银联卡")
                    {
                        #region 撤消和退款
                        // True only when the day difference is exactly 0. A past date, or a future
                        // one giving a negative count, goes to the else branch.
                        if (result >= 0 & result < 1)
                        {
                            // On a same-day card sale a partial amount is refused before any
                            // request; only a full-amount match is sent, as a refund.
                            if (input.Amount != Convert.ToDecimal(orgAmount))
                            {
                                output.MessageText = "当日银行卡交易不支持部分退款，只能整笔退款.";
                                return output;
                            }
                            output.TransType = TransType.Return;
                            jsonrefundinfo refundReq = new jsonrefundinfo
                            {
                                requestType = "refund",
                                requestData = new jsonrefundinfo.refundinfo
                                {
                                    amount = ls_amt,
                                    counterNo = ls_counter_no,
                                    opID = ls_op_id,
                                    cashierID = cashierID,
                                    orgRRN = strs[3],
                                    orgTransDate = transOldDate,
                                    orgTraceNo = strs[1],
                                    orgVoucherNo = strs[2]
                                }
                            };
                            json = HttpClient.SerializeObject_check(refundReq);
                            break;
                        }
                        else
                        {
                            // An earlier-day card transaction is refunded with whatever amount is
                            // given, partial or full, using the same fields as the same-day case.
                            output.TransType = TransType.Return;
                            jsonrefundinfo refundReq = new jsonrefundinfo
                            {
                                requestType = "refund",
                                requestData = new jsonrefundinfo.refundinfo
                                {
                                    amount = ls_amt,
                                    counterNo = ls_counter_no,
                                    opID = ls_op_id,
                                    cashierID = cashierID,
                                    orgRRN = strs[3],
                                    orgTransDate = transOldDate,
                                    orgTraceNo = strs[1],
                                    orgVoucherNo = strs[2]
                                }
                            };
                            json = HttpClient.SerializeObject_check(refundReq);
                            break;
                        }


                        #endregion
                    }
                    else
                    {



                        // Code payments are refunded only for the exact original amount, for
                        // example an original field of "12.34" with Amount 12.34. These refunds
                        // also send the original order number from the fifth Memo field. A
                        // non-numeric sixth field makes Convert.ToDecimal throw outside the try.
                        if (input.Amount == Convert.ToDecimal(orgAmount))
                        {
                            output.TransType = TransType.Return;
                            jsonrefundinfo refundReq = new jsonrefundinfo
                            {
                                requestType = "refund",
                                requestData = new jsonrefundinfo.refundinfo
                                {
                                    amount = ls_amt,
                                    counterNo = ls_counter_no,
                                    opID = ls_op_id,
                                    cashierID = cashierID,
                                    orgRRN = strs[3],
                                    orgTransDate = transOldDate,
                                    orgTraceNo = strs[1],
                                    orgVoucherNo = strs[2],
                                    orgOrderNo = strs[4]
                                }
                            };
                            json = HttpClient.SerializeObject_check(refundReq);
                            break;

                        }
                        else
                        {
                            // A partial amount is refused without calling the library.
                            output.MessageText = "微信、支付宝等条码支付不支持部分退款，只能整笔退款.";
                            return output;

                        }
                    }


                //交易余额查询
                case "I":
                    // The balance query carries only the counter and operator IDs.
                    output.TransType = TransType.Query;
                    jsonelseinfo queryReq = new jsonelseinfo
                    {
                        requestType = "balance",
                        requestData = new jsonelseinfo.elseinfo { counterNo = ls_counter_no, opID = ls_op_id }
                    };
                    json = HttpClient.SerializeObject_check(queryReq);
                    break;

                //重打印上笔
                case "P":
                    // Both print types report PrintTheTrans. A blank ReferenceNo reprints the last
                    // receipt; otherwise the number is left-padded with zeros to 12 characters and
                    // sent as the original RRN, so "1234" becomes "000000001234".
                    output.TransType = TransType.PrintTheTrans;

                    //重印指定订单
                    if (input.ReferenceNo.Trim().Length == 0)
                    {
                        jsonelseinfo reprintLastReq = new jsonelseinfo
                        {
                            requestType = "reprintLast",
                            requestData = new jsonelseinfo.elseinfo { counterNo = ls_counter_no, opID = ls_op_id }
                        };
                        json = HttpClient.SerializeObject_check(reprintLastReq);
                    }
                    else
                    {
                        jsonreprintinfo reprintReq = new jsonreprintinfo
                        {
                            requestType = "reprint",
                            requestData = new jsonreprintinfo.reprintinfo
                            {
                                counterNo = ls_counter_no,
                                opID = ls_op_id,
                                orgRRN = input.ReferenceNo.PadLeft(12, '0')
                            }
                        };
                        json = HttpClient.SerializeObject_check(reprintReq);
                    }
                    break;

                //签到
                case "A":
                    // Sign-in sends payChannel "1" along with the counter and operator IDs.
                    output.TransType = TransType.SignIn;
                    jsonelseinfonew loginReq = new jsonelseinfonew
                    {
                        requestType = "login",
                        requestData = new jsonelseinfonew.elseinfonew { counterNo = ls_counter_no, opID = ls_op_id, payChannel = "1" }
                    };
                    json = HttpClient.SerializeObject_check(loginReq);

                    break;

                //结算
                case "0":
                    // Settlement sends only the counter and operator IDs.
                    output.TransType = TransType.Settle;
                    jsonelseinfo settleReq = new jsonelseinfo
                    {
                        requestType = "settle",
                        requestData = new jsonelseinfo.elseinfo { counterNo = ls_counter_no, opID = ls_op_id }
                    };
                    json = HttpClient.SerializeObject_check(settleReq);
                    break;
                // Reached when CallMeth is called with a code not handled above; nothing is sent.
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }




            #endregion


            try
            {
                // An existing receipt file is removed before the call, so a file found afterwards
                // comes from this transaction. With an empty path, File.Exists returns false and
                // nothing is deleted.
                if (File.Exists(ls_print_path))
                {
                    File.Delete(ls_print_path);
                }

                //记录请求日志
                GLog.WriteLog("请求" + json);

                StringBuilder str = new StringBuilder(json);

                 // Runs synchronously until the native library returns. Its uint result is not
                 // inspected, so success is judged only from the JSON the library wrote into
                 // ls_str_out.
                 Trans(str, ls_str_out);  //请求

                //记录返回日志
                GLog.WriteLog("返回" + ls_str_out);

            }
            catch (Exception error)
            {
                // Delete or logging failures, or a failed native call such as a missing DLL, show
                // a message box and return Response 0.
                string ls_err;
                ls_err = "连接银联pos失败:" + error.Message;
                MessageBox.Show(ls_err);
                output.MessageText = ls_err;
                return output;
            }

            // An empty or all-space buffer means the library wrote no reply.
            if (ls_str_out.ToString().Trim().Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }

            string jsonStr = ls_str_out.ToString();
            // Reply fields map to retinfo by property name. A JSON null literal yields null, while
            // malformed JSON throws a Json.NET exception that is not caught here.
            retinfo ret = JsonConvert.DeserializeObject<retinfo>(jsonStr);
            if (ret == null)
            {
                output.MessageText = "返回数据异常";
                return output;
            }
            string respCode = ret.respCode.Trim();

            string respmsg = ret.result.Trim();
            // Only "00" counts as success. Any other code returns with the code and the result
            // text in MessageText.
            if (respCode == "00")
            {

                //查询到的主控卡号
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Card number for the result. An empty value or the all-F placeholder is
                    // replaced by a fixed run of nines, and a value of 20 or more characters is
                    // cut to its first 20.
                    string aid = ret.pan.Trim();
                    if (aid.Length == 0 || aid == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        aid = "9999999999999999999";
                    }
                    if (aid.Length >= 20)
                    {
                        aid = aid.Substring(0, 20).Trim();
                    }
                    // amt holds the trace number, which also becomes ReferenceNo; stan holds the
                    // voucher number and rn the RRN. These match Memo fields 1 to 3, which a
                    // refund reads back.
                    string amt = ret.traceNo.Trim();
                    string stan = ret.voucherNo.Trim();
                    string rn = ret.rrn.Trim();
                    string tid = "";
                    // Only sales record the order number; refund results leave the fifth Memo
                    // field empty.
                    if (ls_transType == "C")
                    {
                        tid = ret.orderNo.Trim();
                    }

                    // The requested amount rounded to two decimals and turned into text by
                    // SISString; 12.345 rounds to 12.34 because Math.Round sends ties to even. A
                    // later refund compares its amount with this sixth field.
                    string rate = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                    // This field order and the slash separator must stay as they are, because the
                    // refund path splits on '/' and reads fields by position. A slash inside any
                    // field would shift every later field.
                    string memo = transID + "/" + amt + "/" + stan + "/" + rn + "/" + tid + "/" + rate;
                    output.Response = 1;
                    output.CardNo = aid;
                    output.Amount = input.Amount;
                    output.ReferenceNo = amt;
                    output.PrintFile = ls_print_path;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                }
                else
                {
                    // Query, print, sign-in and settle succeed with no card, amount or memo data;
                    // only the print path is passed back.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_print_path;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";

                }

            }
            else
            {
                // respCode and the result text are joined without a separator after the message
                // prefix.
                output.MessageText = "交易失败，响应码：" + respCode + respmsg;
                return output;
            }
            return output;
        }


        /// <summary>
        /// 返回制定长度的空格
        /// </summary>
        /// <param name="count">空格个数</param>
        /// <returns>空格字符串</returns>
        protected string Space(int count)
        {
            // Returns count spaces. A count of 0 gives an empty string, and a negative count makes
            // PadLeft throw ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// 返回尾部指定长度的字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">指定长度</param>
        /// <returns>返回尾部指定长度的字符串</returns>
        protected string GetLastStr(string str, int  num)
        {
            // Keeps the last num characters, so "ABCDEFG" with 3 gives "EFG". A string no longer
            // than num is returned unchanged.
            int qs = 0;
            if (str.Length > num)
            {
                qs = str.Length - num;
                str = str.Substring(qs,num);
            }
            return str;
        }


        /// <summary>
        /// 消费请求结构
        /// </summary>
        public class jsoninfo
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public string requestType { set; get; }

            /// <summary>
            /// 请求数据
            /// </summary>
            public string requestData { set; get; }
        }

        /// <summary>
        /// Sale request: requestType "sale" with the nested saleinfo as requestData.
        /// </summary>
        public class jsonsaleinfo
        {
            public string requestType { set; get; }

            public saleinfo requestData { set; get; }

            /// <summary>
            /// amount is the 12-digit cent string and transID carries the sale label. CallMeth sets
            /// cardType to "1".
            /// </summary>
            public class saleinfo
            {
                /// <summary>
                /// 消费请求
                /// </summary>
                public string amount { set; get; }

                /// <summary>
                /// 16000001
                /// </summary>
                public string counterNo { set; get; }

                /// <summary>
                /// 消费类型
                /// </summary>
                public string transID { set; get; }

                public string opID { set; get; }

                public string cashierID { set; get; }

                /// <summary>
                /// 付款码
                /// </summary>
                public string authCodeQR { set; get; }

                public string cardType { set; get; }
            }

        }

        /// <summary>
        /// 银联返回参数转换成Object
        /// </summary>
        public class retinfo
        {
            /// <summary>
            /// CallMeth calls Trim on respCode and result for every reply, and on pan, traceNo,
            /// voucherNo and rrn for successful sales and refunds, plus orderNo for sales. Those
            /// fields need to be present in the reply.
            /// </summary>
            public string respCode { set; get; }

            public string paymentType { set; get; }

            public string authNo { set; get; }

            public string pan { set; get; }

            public string amount { set; get; }

            public string rrn { set; get; }

            public string expiryDate { set; get; }

            public string transDate { set; get; }

            public string transTime { set; get; }

            public string result { set; get; }

            public string mrchID { set; get; }

            public string termID { set; get; }

            public string mrchName { set; get; }

            public string traceNo { set; get; }

            public string batchNo { set; get; }

            public string voucherNo { set; get; }

            public string cardIssuer { set; get; }

            public string cardInputMethod { set; get; }

            public string orderNo { set; get; }

        }


        /// <summary>
        /// 撤消请求结构
        /// </summary>
        public class jsoncancelinfo
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public string requestType { set; get; }

            public cancelinfo requestData { set; get; }

            public class cancelinfo
            {
                /// <summary>
                /// 消费请求
                /// </summary>
                public string amount { set; get; }

                /// <summary>
                /// 16000001
                /// </summary>
                public string counterNo { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string opID { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string cashierID { set; get; }

                /// <summary>
                /// 原交易参考号
                /// </summary>
                public string orgRRN { set; get; }

                /// <summary>
                /// 原交易流水号
                /// </summary>
                public string orgTraceNo { set; get; }

                /// <summary>
                /// 原交易凭证号
                /// </summary>
                public string orgVoucherNo { set; get; }

            }

        }


        /// <summary>
        /// 退款请求结构
        /// </summary>
        public class jsonrefundinfo
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public string requestType { set; get; }

            /// <summary>
            /// Refund data; orgOrderNo is set only for code-payment refunds.
            /// </summary>
            public refundinfo requestData { set; get; }

            public class refundinfo
            {
                /// <summary>
                /// 消费请求
                /// </summary>
                public string amount { set; get; }

                /// <summary>
                /// 16000001
                /// </summary>
                public string counterNo { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string opID { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string cashierID { set; get; }

                /// <summary>
                /// 原交易参考号
                /// </summary>
                public string orgRRN { set; get; }

                /// <summary>
                /// MMdd of the original transaction, built from OperDate.
                /// </summary>
                public string orgTransDate { set; get; }

                /// <summary>
                /// 原交易流水号
                /// </summary>
                public string orgTraceNo { set; get; }

                /// <summary>
                /// 原交易凭证号
                /// </summary>
                public string orgVoucherNo { set; get; }

                /// <summary>
                /// 原交易订单号
                /// </summary>
                public string orgOrderNo { set; get; }

            }

        }

        /// <summary>
        /// 余额查询结构
        /// </summary>
        public class jsonelseinfo
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public string requestType { set; get; }

            /// <summary>
            /// Shared by the balance, reprintLast and settle requests, whose data is just the
            /// counter and operator IDs.
            /// </summary>
            public elseinfo requestData { set; get; }

            public class elseinfo
            {
                /// <summary>
                /// 16000001
                /// </summary>
                public string counterNo { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string opID { set; get; }

            }

        }

        /// <summary>
        /// 交易余额查询
        /// </summary>
        public class jsonelseinfonew
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public string requestType { set; get; }

            /// <summary>
            /// Used by the login request, with payChannel set to "1".
            /// </summary>
            public elseinfonew requestData { set; get; }

            public class elseinfonew
            {
                /// <summary>
                /// 16000001
                /// </summary>
                public string counterNo { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string opID { set; get; }

                /// <summary>
                /// 1-银行卡
                /// </summary>
                public string payChannel { set; get; }
            }

        }

        /// <summary>
        /// 重打印
        /// </summary>
        public class jsonreprintinfo
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public string requestType { set; get; }

            /// <summary>
            /// Used for the "reprint" request; orgRRN is the zero-padded 12-character reference
            /// number.
            /// </summary>
            public reprintinfo requestData { set; get; }

            public class reprintinfo
            {
                /// <summary>
                /// 16000001
                /// </summary>
                public string counterNo { set; get; }

                /// <summary>
                /// 操作人
                /// </summary>
                public string opID { set; get; }

                /// <summary>
                /// 交易参考号
                /// </summary>
                public string orgRRN { set; get; }

            }

        }
    }
}
