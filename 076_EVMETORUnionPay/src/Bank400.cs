/*
 * Sends payment-terminal requests through a native JSON call and turns the replies into BankParm
 * results. Request maps each TransType to a one-letter code and hands it to CallMeth. CallMeth
 * builds a Pay400info request from the input, two ini files and, on some paths, a chooser dialog
 * or a verification dialog over a daily history log. The request is serialized and passed to
 * CreditTransJson with a 2048-character output buffer, and the JSON reply is read as ret400info.
 * Pending payments and refunds are rechecked with the payCheck service in a blocking loop. A
 * successful payment, refund or recheck stores payType/orderNo/amount in Memo, the slash-separated
 * shape a later refund splits again.
 */
using System;
using System.Text;
using TrustPayClient;
using GalriNex;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Reflection;
using System.Runtime.InteropServices;
using BankUtil;
using Newtonsoft.Json.Converters;

using System.Web;
using misDLL;
using System.Drawing.Printing;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Terminal adapter registered under bank code "400"; all work goes through CallMeth and the
    /// single native entry point below.
    /// </summary>
    public class Bank400:BankBase
    {
        /// <summary>
        /// Sets the identity fields read through BankBase; NeedRefNo is false because refunds
        /// locate the original order through Memo, not a reference number.
        /// </summary>
        public Bank400()
        {
            BankCode = "400";
            BankName = "江苏银行 ver1.0.0";
            NeedRefNo = false;
        }

        /// <summary>
        /// Native entry point: the first StringBuilder carries the request JSON in and the second
        /// receives the reply JSON, so the output builder must already have enough capacity before
        /// the call.
        /// </summary>
        [DllImport(@"c:\jspaypos\jspaypos.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint CreditTransJson(StringBuilder ls_str_in, StringBuilder ls_str_out);//交易


        /// <summary>
        /// Every supported TransType is mapped to a one-letter code that CallMeth switches on; the
        /// code alone decides which service and fields are sent.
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
                // Both print types share "P", so CallMeth reports either of them back as
                // PrintLast.
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Settle:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.QueryLast:
                    {
                        return CallMeth(input, "Q");
                    }
                // Unmapped types get a BankParm carrying only a message, so Response keeps its
                // default and the caller sees a failure.
                default: {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            }
        }
        /// lenth 长度
        /// str   字符口
        /// 右部补充空格到指定长度
        private char[] fun(int len, string str)
        {
            // Pads on the right only; fun(5, "ab") gives 'a','b' and three spaces, while a string
            // longer than len comes back whole and is not cut.
            return str.PadRight(len, ' ').ToCharArray();
        }

        /// <summary>
        /// 江苏银行
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and is set to 1 only on the success branches near the end, so
            // every early return reports failure.
            BankParm result = new BankParm();
            result.Response = 0;
            // The output buffer is pre-filled with 2048 spaces so the native call has room to
            // write the reply; the padding is trimmed off before the reply is parsed.
            StringBuilder lStrOut = new StringBuilder(Space(2048));

            // Both values come from the terminal's trans.ini; a missing key yields "", which
            // leaves partnerId empty and proInfo unset.
            string partnerid = BankIniFileHelper.GetLocalSysParam("PARAMETER ASSIGN", "sxpartnerid", "", @"C:\jspaypos\trans.ini");
            string gltr = BankIniFileHelper.GetLocalSysParam("PARAMETER ASSIGN", "PROINFO", "", @"C:\jspaypos\trans.ini");

            string filePath = "";


            string ls_matterType = "";
            var p = new Pay400info();
            string payType = "";
            string orderNo = "";

           

            // One Random instance feeds outtradeNo, msgID and, in one case, FlowNo, so each gets
            // its own draw and they differ even within the same millisecond.
            Random ran = new Random();
            // A 17-digit timestamp followed by Next(9999999), a value from 0 to 9999998 written
            // with one to seven digits, so the merchant order number is 18 to 24 characters long.
            var outtradeNo = string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), ran.Next(9999999));
           
            p.createDate = DateTime.Now.Date.ToString("yyyyMMdd");
            p.createTime = DateTime.Now.ToString("HHmmss");
            p.bizDate = DateTime.Now.Date.ToString("yyyyMMdd");
            // msgID has the same shape as outtradeNo; the "M" path later replaces it with a stored
            // msgID so the recheck refers to the original request.
            p.msgID = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ran.Next(9999999).ToString();
            p.svrCode = "";
            p.partnerId =partnerid;
            p.channelNo = "m";
            p.publicKeyCode = "00";
            p.version = "v1.0.0";
            p.deviceNo = input.PosID;


            if (!string.IsNullOrEmpty(gltr) && gltr.Length > 0)
            {
                // PROINFO is stored URL-encoded in the ini and is decoded as UTF-8 before it is
                // sent.
                p.proInfo = System.Web.HttpUtility.UrlDecode(gltr, System.Text.Encoding.GetEncoding("UTF-8"));
            }
            if (input.AutoFlag == "2")//主扫方式只有刷卡时订单号需手输
            {
               // In this mode the caller's flow number is replaced by a fresh
               // timestamp-plus-random value, so FlowNo is different on every call.
               input.FlowNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ran.Next(9999999).ToString();
            }
            string qrtype = "银联卡";
            if (ls_transType == "C" && input.AutoFlag == "2")//银联卡，支付宝、微信右键出选框
            {
                // Only a payment in mode "2" opens the chooser; an empty bankNo means the cashier
                // closed it, and the method returns before anything is sent.
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                qrtype = frm.bankNo;
                string qrCode = frm.QrCode;
                frm.Dispose();
                if (string.IsNullOrEmpty(qrtype))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }
                else
                {
                    // A bank-card choice is normalised to the "银联卡" label and clears PayCode; any
                    // other choice takes the scanned code from the dialog as PayCode.
                    if (qrtype == "银行卡")
                    {
                        qrtype = "银联卡";
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = qrCode;
                    }
                }
            }


            // PayCode "11" on a payment is not a real code but a request to recheck an order whose
            // earlier result was unknown.
            if (input.PayCode == "11" && ls_transType == "C")//银联异常订单查询的功能
            {
                // The day's file name uses UTC plus eight hours, so the log is chosen by that
                // zone's date whatever the machine's time zone is.
                string filePath_1 = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd")+".txt";

                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath_2 = path + @"\log\UnionPayHistoryOrder\UnionPayHistoryOrder_" + filePath_1;
                // With no history file for the day there is nothing to pick from, and the "11"
                // input is rejected as a bad code.
                if (File.Exists(filePath_2))
                {
                    FormVerification verif = new FormVerification();
                    verif.ShowDialog();
                    string sstt = verif.retinfo;
                    verif.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + sstt);
                    if (string.IsNullOrEmpty(sstt))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }
                    // The selected line is '|'-separated: field 0 becomes Memo (payType/msgID),
                    // field 1 must hold the amount, and field 3 is the original pay code; a line
                    // with fewer than four fields throws here.
                    string[] arr_sstt = sstt.Split('|');


                    // The comparison is on text: an amount of 12.5 formats as "12.50" and must
                    // equal field 1 exactly, so "12.5" in the log would not match.
                    if (input.Amount.ToString("F2") == arr_sstt[1])
                    {
                        // "M" takes the route of a query and sends payCheck with the original
                        // order's pay type. The request reuses the original order's stored msgID
                        // and has no outTradeNo set.
                        ls_transType = "M";//异常订单查询
                        input.Memo = arr_sstt[0];
                        input.PayCode = arr_sstt[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        result.MessageText = "金额不一样，无需异常订单查询！";
                        return result;
                    }

                }
                else
                {
                    result.MessageText = "输入条码错误！";
                    return result;
                }
            }
            

            // Sets result.TransType and checks per-type preconditions before anything is built; an
            // unknown code returns without calling the terminal.
            switch (ls_transType)
            {
                case "C"://消费
                    {
                        result.TransType = TransType.Pay;
                        if (input.Amount <= 0)
                        {
                            result.MessageText = @"交易金额必须大于0";
                            return result;
                        }
                    }
                    break;
                case "D":
                case "R"://退货
                    {
                        // Refund and cancel are both reported as Cancel and both send payRefund
                        // below.
                        result.TransType = TransType.Cancel;

                        string memo2 = input.Memo;
                        // Memo must hold at least three '/'-separated parts, payType/orderNo/third
                        // field, as written by a successful result; fewer parts or a null Memo
                        // throw here, outside any catch.
                        string[] memold = memo2.Split('/');
                        payType= memold[0];

                        orderNo = memold[1].ToString();//订单号
                        string rrf = memold[2].ToString();//rrf号
                        
                        if (input.Amount <= 0)
                        {
                            result.MessageText = @"退款金额必须大于0";
                            return result;
                        }
                    }
                    break;
                case "I"://查询
                    result.TransType = TransType.Query;
                    break;
                case "0"://结算
                    result.TransType = TransType.Settle;
                    break;
                case "P"://票据打印
                    result.TransType = TransType.PrintLast;
                    break;
                case "A":
                    result.TransType = TransType.SignIn;

                    break;
                // A recheck is sent as payCheck with the stored msgID and the current amount; it
                // is also reported to the caller as a Query.
                case "M":
                    result.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    p.service = "payCheck";
                    string memo = input.Memo;
                    string[] memo11 = memo.Split('/');
                    payType = memo11[0];
                    p.msgID = memo11[1];
                    p.totalFee = input.Amount.ToString("0.00");
                    break;
                default:
                    result.MessageText = @"没有此交易类型";
                    return result;

            }
            // Only a payment validates the code: a PayCode of 13 to 24 characters is accepted, for
            // example an 18-digit scan, while 12 or fewer, or 25 or more after trimming, are
            // rejected.
            if (ls_transType == "C")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    result.MessageText = "请扫码交易!";
                    return result;
                }
                else
                {
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        result.MessageText = "请扫码交易!";
                        return result;
                    }
                    // Util.confirmPayType classifies the code; an empty label means the code
                    // belongs to none of the supported wallet or UnionPay kinds.
                    payType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payType) || payType == "")
                    {
                        result.MessageText = "只支持微信支付宝银联二维码！";
                        return result;
                    }
                }


                // The label picks tradeType: 3, 2 or 4; a non-empty label outside these three
                // leaves tradeType empty.
                if (payType == "支付宝")
                {
                    ls_matterType = "3";
                }
                else if (payType == "微信")
                {
                    ls_matterType = "2";
                }
                else if (payType == "银联码" || payType == "数字人民币")
                {
                    ls_matterType = "4";
                }

                // A payment carries a fresh outTradeNo and the scanned code as authCode.
                p.service = "ePay";
                p.totalFee = input.Amount.ToString("0.00");
                p.authCode = input.PayCode;
                p.outTradeNo = outtradeNo;
                p.tradeType = ls_matterType;
            }
            else if (ls_transType == "D"||ls_transType=="R")
            {
                p.service = "payRefund";
                p.totalFee = input.Amount.ToString("0.00");
                // Refunds and rechecks map the stored pay type alike, except that a refund sends
                // "数字人民币" as "4"; anything unrecognised is sent as "1".
                if (payType == "银联码" || payType == "数字人民币")
                    p.tradeType = "4";
                else if (payType == "支付宝")
                    p.tradeType = "3";
                else if (payType == "微信")
                    p.tradeType = "2";
                else
                    p.tradeType = "1";
                // The original order number from Memo identifies what is refunded, while
                // outTradeNo is freshly generated for this refund.
                p.orderNo = orderNo;//原订单号
                p.outTradeNo = outtradeNo;
            }
            else if (ls_transType == "M")
            {
                if (payType == "银联码")
                    p.tradeType = "4";
                else if (payType == "支付宝")
                    p.tradeType = "3";
                else if (payType == "微信")
                    p.tradeType = "2";
                else
                    p.tradeType = "1";
              
            }
            // Serialization and the native call share one try block, so a failure in either
            // returns the exception text as the message and sends nothing further.
            try
            {
                string call_in = HttpClient.SerializeObject_check(p);
                GLog.WriteLog("银联接口400传入参数：" + call_in.ToString());
                StringBuilder callInParam = new StringBuilder(call_in);

                CreditTransJson(callInParam, lStrOut);

                GLog.WriteLog("银联接口400传出参数：" + lStrOut.ToString());
            }
            catch (Exception ee)
            {
                GLog.WriteLog("银联接口400异常，" + ee.Message);
                result.MessageText = "银联接口400异常，" + ee.Message;
                return result;
            }

            string strResult = "";
            string str_backCode = "";
            string str_backMsg = "";
            string isSuccess = "";
            // needquery defaults to "0"; only "1" makes unresolved non-card payments get recorded
            // below for a later "11" recheck.
            string IsQueryRef = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", System.Windows.Forms.Application.StartupPath + "\\banksetquery.ini");
            // Trimming strips the space padding of the pre-filled buffer, so a reply the terminal
            // never wrote leaves an empty string.
            string str01 = lStrOut.ToString().Trim();

            ret400info rstr400 = HttpClient.DeserializeObject<ret400info>(str01.ToString());


            // An empty reply counts as a timeout; a non-card payment is recorded with
            // payType/msgID, the shape the "M" path splits from Memo.
            if (str01.Length < 1)//超时
            {
                if (ls_transType == "C" && payType != "银联卡")
                {
                    if (IsQueryRef == "1")
                    {
                        //交易结果未知
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, payType + "/" + p.msgID, input.Amount.ToString("F2"));

                    }

                }
            }
            else
            {
                if (rstr400 == null)
                {
                    result.MessageText = "返回数据异常";
                    return result;
                }
                //成功获取返回结果.
                str_backCode = rstr400.respCode;
                // Any reply that is not both respCode "000000" and orderStatus "1" is recorded the
                // same way, even if the polling below later resolves it.
                if (str_backCode != "000000" || rstr400.orderStatus != "1")
                {
                    if (payType != "银联卡" && ls_transType == "C")
                    {
                        if (IsQueryRef == "1")
                        {
                            //交易结果未知
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, payType + "/" + p.msgID, input.Amount.ToString("F2"));
                        }
                    }
                }
            }
            // Covers the timeout branch, which never checks rstr400, so no path reaches the field
            // reads below with a null reply.
            if (rstr400 == null)
            {
                result.MessageText = "返回数据异常";
                return result;
            }
            str_backCode = rstr400.respCode;
            // "000000" is the only respCode treated as accepted; the order status then decides
            // between success, polling and failure.
            if (str_backCode == "000000")
            {
                if (rstr400.orderStatus == "1")
                {
                    isSuccess = "1";
                }
                else if ((rstr400.orderStatus == "2" && ls_transType == "C") || (rstr400.orderStatus == "3" && ls_transType == "R"))
                {
                    // Polling reuses the same request object, switched to payCheck, so msgID and
                    // outTradeNo still name the original request.
                    p.service = "payCheck";
                    string call_check = HttpClient.SerializeObject_check(p);
                    GLog.WriteLog("银联接口400轮询传入：" + call_check.ToString());
                    StringBuilder checkInParam = new StringBuilder(call_check);

                    int timesss = 0;
                    while (true)
                    {
                        // The sleep comes before the limit check and the limit is checked before
                        // the counter rises, so there are 16 calls and 17 sleeps, about 34
                        // seconds, before "交易超时！".
                        System.Threading.Thread.Sleep(2000);
                        if (timesss > 15)
                        {
                            strResult = "交易超时！";
                            isSuccess = "3";
                            break;
                        }
                        
                        try
                        {
                            timesss = timesss + 1;
                            // The native call writes into the same output buffer on every round,
                            // and only the latest reply is parsed.
                            CreditTransJson(checkInParam, lStrOut);
                            GLog.WriteLog("银联接口400轮询传出：" + lStrOut.ToString());
                            rstr400 = HttpClient.DeserializeObject<ret400info>(lStrOut.ToString());
                            str_backCode = rstr400.respCode;

                            if (str_backCode == "000000")
                            {
                                if (rstr400.orderStatus == "1")
                                {
                                    isSuccess = "1";

                                    break;
                                }
                                else if ((rstr400.orderStatus == "3" && ls_transType == "R") || (rstr400.orderStatus == "2" && ls_transType == "C"))
                                {

                                    continue;
                                }
                                else
                                {

                                    result.MessageText = @"交易失败：" + rstr400.errMsg;
                                    GLog.WriteLog(result.MessageText);
                                    MessageBox.Show(@"支付失败：" + rstr400.errMsg);
                                    return result;

                                }
                            }
                            else
                            {
                                strResult = @"交易轮询失败：" + rstr400.respMsg;
                                result.MessageText = strResult;
                                return result;

                            }
                        }
                        catch (Exception e)
                        {
                            strResult = "连接银联pos失败:" + e.Message;
                            MessageBox.Show(strResult);
                            GLog.WriteLog("银联接口异常：" + strResult);
                        }
                    }

                }
                else
                {
                    // Any other status is a final failure, and errMsg is carried into the failure
                    // message at the end.
                    strResult = rstr400.errMsg;

                    //不成功
                    isSuccess = "3";

                }

                if (isSuccess == "1")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                    {

                        // The fixed twenty-nines value is returned as CardNo on every successful
                        // payment, refund or recheck.
                        String sysDate = "99999999999999999999"; //流水号
                        // The Memo built here, payType/orderNo/amount rounded to two places, is
                        // what the "D"/"R" branch later splits to refund this order.
                        string m = payType + "/" + rstr400.orderNo + "/" + SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2)); //银联卡查询要这个信息

                        result.Response = 1;//返回成功时必需设置
                        result.CardNo = sysDate;//卡号：用于获取流水号
                        result.Amount = input.Amount;//交易金额
                        result.ReferenceNo = "";//交易参考号
                        result.PrintFile = filePath;//小票打印路径：没有小票为“” 或不设置
                        result.OperID = input.OperID;//交易员工号：根据实际情况传送，这里是用与收款员。
                        result.OperName = input.OperName;//交易员名：根据实际情况传送
                        result.Memo = m;//备注：数据开发方便保存。
                        result.MessageText = "";//返回成功时可以不设置

                    }
                    else
                    {
                        // Sign-in, query, print and settle succeed with no amount, card number or
                        // Memo.
                        result.Response = 1;//返回成功时必需设置
                        result.CardNo = "";//卡号：用于获取流水号
                        result.Amount = 0;//交易金额
                        result.ReferenceNo = "";//交易参考号
                        result.PrintFile = filePath;//小票打印路径：没有小票为“” 或不设置
                        result.OperID = input.OperID;//交易员工号：根据实际情况传送，这里是用与收款员。
                        result.OperName = input.OperName;//交易员名：根据实际情况传送
                        result.Memo = "";//备注：数据开发方便保存。
                        result.MessageText = "";//返回成功时可以不设置
                    }
                }
                else
                {
                    // strResult is either the terminal's errMsg or "交易超时！" after polling runs out.
                    result.MessageText = "交易失败，响应码：" + strResult;

                }
            }
            else
            {
                // A respCode other than "000000" fails at once; the message joins the code with
                // respMsg, while errMsg is read but not shown.
                str_backCode = rstr400.respCode;

                str_backMsg = rstr400.errMsg;
                strResult = rstr400.respMsg;
                result.MessageText = "交易失败,错误码：" + str_backCode + strResult;
            }
            return result;

        }


        #region 公共方法
        /// <summary>
        /// Space(3) returns three spaces; the padding is used only to size the native output
        /// buffer.
        /// </summary>
        protected string Space(int count)
        {
            string output = string.Empty.PadLeft(count, ' ');
            return output;
        }

        /// <summary> 
        /// 从右侧取得预定长度的字符串
        /// 示例：Right(sbuf,8)-截取sbuf右侧的8个字符
        /// </summary> 
        /// <param name="str">字符串</param> 
        /// <param name="num">要截取的长度</param> 
        /// <returns></returns> 
        protected string GetLastStr(string str, int num)
        {
            // A string no longer than num is returned whole; for "ABCDEFGHIJ" and num 8, s is 2
            // and the result is "CDEFGHIJ". A null str throws.
            string result = str;
            int s = 0;
            if (str.Length > num)
            {
                s = str.Length - num;
                result = str.Substring(s, num);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// 银联接口条码分解
        /// </summary>
        public class Pay400info
        {
            /// <summary>
            /// Request body passed to HttpClient.SerializeObject_check; CallMeth fills only the
            /// fields a given service needs, and the rest stay null in the object handed to the
            /// serializer.
            /// </summary>
            public string channelNo { get; set; }
            public string clientInfo { get; set; }
            /// <summary>
            /// 用户ip必输"127.0.0.1"
            /// </summary>
            public string mchIp { get; set; }

            public string msgID { get; set; }
            public string partnerId { get; set; }
            public string publicKeyCode { get; set; }
            public string shopId { get; set; }
            public string svrCode { get; set; }
            public string version { get; set; }
            public string deviceNo { get; set; }
            public string operatorid { get; set; }
            public string createDate { get; set; }
            public string createTime { get; set; }
            public string bizDate { get; set; }
            public string service { get; set; }
            public string totalFee { get; set; }
            public string authCode { get; set; }
            public string outTradeNo { get; set; }
            public string proInfo { get; set; }
            public string attach { get; set; }
            public string tradeType { get; set; }
            public string orderNo { get; set; }
            public string orgoutTradeNo { get; set; }



        }
        /// <summary>
        /// 返回信息
        /// </summary>
        public class ret400info
        {
            /// <summary>
            /// 应答日期
            /// </summary>
            public string respBizDate { get; set; }
            /// <summary>
            /// 应答码
            /// </summary>
            public string respCode { get; set; }
            /// <summary>
            /// 应答描述
            /// </summary>
            public string respMsg { get; set; }
            /// <summary>
            /// 错误码
            /// </summary>
            public string errCode { get; set; }
            /// <summary>
            /// 服务器返回信息
            /// </summary>
            public string errMsg { get; set; }
            /// <summary>
            /// 服务
            /// </summary>
            public string service { get; set; }
            /// <summary>
            /// Reply body deserialized from the terminal; CallMeth decides the outcome only from
            /// respCode and orderStatus, and takes its messages from errMsg and respMsg.
            /// </summary>
            public string totalFee { get; set; }
            /// <summary>
            /// 终端号
            /// </summary>
            public string shopId { get; set; }
            /// <summary>
            /// 设备号
            /// </summary>
            public string deviceNo { get; set; }
            /// <summary>
            /// 商户订单号
            /// </summary>
            public string outTradeNo { get; set; }
            /// <summary>
            /// 系统订单号
            /// </summary>
            public string orderNo { get; set; }
            /// <summary>
            ///    交易日期
            /// </summary>
            public string txnDate { get; set; }
            /// <summary>
            ///    交易时间
            /// </summary>
            public string txnTime { get; set; }
            /// <summary>
            /// 合作方应用ID，填写之前在我司注册的合作方码
            /// </summary>
            public string partnerId { get; set; }

            /// <summary>
            /// 订单状态：1：成功；2：处理中；3：失败；4：异常失败；时间范围输入错误时会返回空订单状态
            /// </summary>
            public string orderStatus { get; set; }
            /// <summary>
            /// These fields are filled if the reply JSON carries them; CallMeth never reads them.
            /// </summary>
            public string qrCode { get; set; }
            public string qrValidTime { get; set; }
            public string limitCount { get; set; }
            public Orderdata orderdata { get; set; }
        }
        /// <summary>
        /// Shape of the nested orderdata object in a reply; its orderStatus uses the same codes as
        /// the top-level status.
        /// </summary>
        public class Orderdata
        {
            /// <summary>
            /// 交易日期
            /// </summary>
            public string transDate { get; set; }
            /// <summary>
            /// 交易时间
            /// </summary>
            public string transTime { get; set; }
            public string orderNo { get; set; }
            public string outTradeNo { get; set; }
            /// <summary>
            /// 交易金额 【正支付金额 退款金额0负】
            /// </summary>
            public string amount { get; set; }
            /// <summary>
            /// 订单状态：1：成功；2：处理中；3：失败；4：异常失败；时间范围输入错误时会返回空订单状态
            /// </summary>
            public string orderStatus { get; set; }
            public string orderType { get; set; }
            public string checkStatus { get; set; }
            public string tradeType { get; set; }
            public string feeRefund { get; set; }
            public string summary { get; set; }
        }
    }
}
