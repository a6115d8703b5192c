/*
 * Runs barcode payments, a recovery query and refunds against a JSON gateway configured in
 * bankinfos348.ini, and a barcode payment against a second gateway configured in ZRCCPAY.ini. Each
 * public method checks its callback on the caller's thread, then queues its work with BeginInvoke
 * and reports only through callBackAction: code 0 for progress, 1 for success, 2 for failure. When
 * SHDE_Pay hits an exception that HttpClient.ContainsSpecMsg matches, it copies FlowNo into Memo
 * and hands over to SHDE_QPay, which polls by Memo. Polling loops share the operator flag
 * Config.IsCancelPay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        /// <summary>
        /// 上海电e银行付款
        /// </summary>
        /// <param name="auth_code"></param>
        /// <param name="inputParam"></param>
        /// <param name="callBackAction"></param>
        public static void SHDE_Pay(string auth_code, BankParm inputParam, Act callBackAction)
        {
            // The null check runs before any work is queued, so a missing callback reaches the
            // caller as ArgumentNullException instead of being caught by the background catch
            // block.
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // BeginInvoke on this delegate runs the body asynchronously on a thread-pool thread,
            // and the method returns at once. All results, including errors, therefore reach
            // callBackAction from that background thread, not from the caller's thread.
            new Action<string>((str) =>
            {
                try
                {
                    callBackAction(0, "正在创建交易...");
                    // Each setting is read from bankinfos348.ini in the application's startup
                    // folder on every call, with an empty string as the fallback value.
                    string CreateUrl = BankIniFileHelper.GetLocalSysParam("Info", "paycreateurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string queryUrl = BankIniFileHelper.GetLocalSysParam("Info", "payqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "Refundqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string merchantId = BankIniFileHelper.GetLocalSysParam("Info", "merchantId", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string clientId = BankIniFileHelper.GetLocalSysParam("Info", "clientId", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string mchntName = BankIniFileHelper.GetLocalSysParam("Info", "mchntName", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    // key is the shared secret. It is used only to build the MD5 signature below
                    // and is never added to the request dictionary.
                    string key = BankIniFileHelper.GetLocalSysParam("Info", "key", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string subject = BankIniFileHelper.GetLocalSysParam("Info", "subject", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string noturl = BankIniFileHelper.GetLocalSysParam("Info", "notifyUrl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string channel = "";
                    // The channel comes from the first two characters of the scanned code:
                    // prefixes 25 to 30 give "ali_barcode_pay", 10 to 15 give "wx_barcode_pay",
                    // and 62 gives "yl_barcode_pay". For example, a code starting "134" takes the
                    // second channel. A PayCode shorter than two characters makes Substring throw,
                    // and the catch block below handles that.
                    if (inputParam.PayCode.Substring(0, 2) == "25" || inputParam.PayCode.Substring(0, 2) == "26" || inputParam.PayCode.Substring(0, 2) == "27" ||
                        inputParam.PayCode.Substring(0, 2) == "28" || inputParam.PayCode.Substring(0, 2) == "29" || inputParam.PayCode.Substring(0, 2) == "30")
                    {
                        channel = "ali_barcode_pay";
                    }
                    else if (inputParam.PayCode.Substring(0, 2) == "10" || inputParam.PayCode.Substring(0, 2) == "11" || inputParam.PayCode.Substring(0, 2) == "12" ||
                         inputParam.PayCode.Substring(0, 2) == "13" || inputParam.PayCode.Substring(0, 2) == "14" || inputParam.PayCode.Substring(0, 2) == "15")
                    {
                        channel = "wx_barcode_pay";
                    }
                    else if (inputParam.PayCode.Substring(0, 2) == "62")
                    {
                        channel = "yl_barcode_pay";
                    }
                    else
                    {
                        // Any other prefix fails at once with code 2, and no request is sent.
                        callBackAction(2, "只支持微信支付宝银联二维码！");
                        return;
                    }
                    GLog.WriteLog("交易开始:");
                    Dictionary<string, string> payPars = new Dictionary<string, string>();
                    payPars.Add("clientId", clientId);
                    payPars.Add("merchantId", merchantId);
                    // outOrderNo is the caller's FlowNo. The status queries below reuse it to find
                    // this order.
                    payPars.Add("outOrderNo", inputParam.FlowNo);
                    // totalFee is the amount multiplied by 100 and passed through
                    // SISString.TryInt, so an Amount of 5 is sent as "500".
                    payPars.Add("totalFee", (SISString.TryInt(inputParam.Amount * 100)).ToString());
                    payPars.Add("channel", channel);
                    payPars.Add("mchntName", mchntName);
                    payPars.Add("authCode", inputParam.PayCode);
                    payPars.Add("notifyUrl", noturl);
                    payPars.Add("subject", subject);
                    // The signature input is the link string built from every parameter except
                    // sign, followed by "&key=" and the secret. sign is added only after hashing,
                    // so it never becomes part of its own input.
                    string reqString = AlipaySignature.CreateLinkString_new(payPars, true, false, Encoding.UTF8);
                    reqString += "&key=" + key;
                    // The log copy is cut at the last "&key=" and ends with "&key=***". The signed
                    // fields stay visible in the log, but the secret does not.
                    GLog.WriteLog("加签串" + reqString.Substring(0, reqString.LastIndexOf("&key=")) + "&key=***");
                    // The MD5 digest of that string becomes the sign field. The key reaches the
                    // gateway only inside this digest.
                    string mySign = SwiftPass.MD5Util.GetMD5new(reqString);
                    payPars.Add("sign", mySign);
                    GLog.WriteLog("加签生成sign" + payPars["sign"]);
                    string Param = HttpClient.SerializeObject(payPars);
                    GLog.WriteLog("支付请求" + Param);
                    // The worker thread blocks here until HttpClient.HttpReqJson returns. An
                    // exception thrown here goes to the catch block, where
                    // HttpClient.ContainsSpecMsg chooses between recovery polling and plain
                    // failure.
                    string paystr = HttpClient.HttpReqJson(CreateUrl, Param, 30);//请求付款的地址
                    GLog.WriteLog("支付返回" + paystr);
                    Return348PayInfo returninfo = HttpClient.DeserializeObject<Return348PayInfo>(paystr);
                    // An immediate success needs both returnCode and resultCode to equal
                    // "SUCCESS". The FlowNo is then passed back as the result text.
                    if (returninfo.returnCode == "SUCCESS" && returninfo.resultCode == "SUCCESS")
                    {
                        callBackAction(1, inputParam.FlowNo);
                    }
                    else if (returninfo.returnCode == "SUCCESS" && returninfo.resultCode == "USERPAYING")
                    {
                        // USERPAYING means the customer has not confirmed yet. perSec counts query
                        // rounds and skips the delay before the first one, so rounds start at
                        // about 0, 3 and 6 seconds, plus request time.
                        long perSec = 0;
                        while (true)
                        {
                            // Cancellation is checked at the start of every round, before the
                            // sleep. Config.IsCancelPay is only read here, never reset. On cancel
                            // a progress message and then a failure are sent, so the instruction
                            // to the customer is shown before the final result.
                            if (Config.IsCancelPay)
                            {
                                callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");
                                callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                return;
                            }
                            // The 3-second pause is skipped only when perSec is 0, which is the
                            // first round.
                            if (perSec != 0) Thread.Sleep(3000);
                            GLog.WriteLog("需要进行第" + (perSec + 1) + "次轮询，开始组装查询接口数据"); perSec++;
                            callBackAction(0, "正在等待用户支付...");
                            // The query is signed the same way as the order, but it carries only
                            // clientId, merchantId and outOrderNo.
                            Dictionary<string, string> queryPars = new Dictionary<string, string>();
                            queryPars.Add("clientId", clientId);
                            queryPars.Add("merchantId", merchantId);
                            queryPars.Add("outOrderNo", inputParam.FlowNo);
                            string reqString2 = AlipaySignature.CreateLinkString_new(queryPars, true, false, Encoding.UTF8);
                            reqString2 += "&key=" + key;
                            GLog.WriteLog("加签串" + reqString2.Substring(0, reqString2.LastIndexOf("&key=")) + "&key=***");
                            string mySign2 = SwiftPass.MD5Util.GetMD5new(reqString2);
                            queryPars.Add("sign", mySign2);
                            GLog.WriteLog("加签生成sign" + queryPars["sign"]);
                            string queryParam = HttpClient.SerializeObject(queryPars);
                            GLog.WriteLog("查询请求" + queryParam);
                            string ResString = HttpClient.HttpReqJson(queryUrl, queryParam, 30);
                            GLog.WriteLog("查询返回" + ResString);
                            Return348PayInfo quirreturninfo = HttpClient.DeserializeObject<Return348PayInfo>(ResString);
                            // A query that returns SUCCESS for both codes ends polling with code 1
                            // and the FlowNo.
                            if (quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "SUCCESS")
                            {
                                callBackAction(1, inputParam.FlowNo);
                                return;
                            }
                            // Only SUCCESS with USERPAYING keeps the loop running. Any other pair
                            // is final: resultCode and resultMsg are joined into the failure text
                            // and the loop ends. The number of rounds has no limit other than a
                            // cancel.
                            if (!(quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "USERPAYING"))
                            {
                                callBackAction(2, quirreturninfo.resultCode + quirreturninfo.resultMsg);
                                break;
                            }
                            else if (quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "USERPAYING")
                            {
                                // The gateway's message is passed on as progress, so each round
                                // shows the cashier the pending state.
                                callBackAction(0, "待支付!" + quirreturninfo.resultMsg);
                            }
                        }
                    }
                    else
                    {
                        // A first response that is neither success nor USERPAYING fails with
                        // resultCode followed by resultMsg. This includes any returnCode other
                        // than SUCCESS.
                        callBackAction(2, returninfo.resultCode + returninfo.resultMsg);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // HttpClient.ContainsSpecMsg classifies the exception message. When it
                    // matches, the order's outcome is treated as unknown, and the code switches to
                    // a status query instead of reporting failure.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[PayOperation.SHDE_Pay]时出错!" + ex.Message + "转入异常查询！");
                        //转异常查询
                        inputParam.Memo = inputParam.FlowNo;
                        // Memo must hold the order number before the handover, because SHDE_QPay
                        // reads outOrderNo from Memo and not from FlowNo. After a 2-second pause a
                        // new background poll starts and this worker ends.
                        Thread.Sleep(2000);//睡眠2秒后在执行
                        SHDE_QPay(inputParam, callBackAction);
                    }
                    else
                    {
                        // Every other exception ends the payment with code 2 and the exception
                        // message.
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.SHDE_Pay]时出错!" + ex.Message);
                    }

                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// 上海电e异常查询
        /// </summary>
        /// <param name="inputParam"></param>
        /// <param name="callBackAction"></param>
        public static void SHDE_QPay(BankParm inputParam, Act callBackAction)
        {
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // Recovery poll for an order whose outcome is unknown. The loop matches the one in
            // SHDE_Pay, with a cancel check at the start of each round, 3 seconds between rounds,
            // and only USERPAYING continuing. It keys on inputParam.Memo, which the caller must
            // fill first.
            new Action<string>((str) =>
            {
                try
                {
                    string CreateUrl = BankIniFileHelper.GetLocalSysParam("Info", "paycreateurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string queryUrl = BankIniFileHelper.GetLocalSysParam("Info", "payqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "Refundqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string merchantId = BankIniFileHelper.GetLocalSysParam("Info", "merchantId", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string clientId = BankIniFileHelper.GetLocalSysParam("Info", "clientId", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string mchntName = BankIniFileHelper.GetLocalSysParam("Info", "mchntName", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("Info", "key", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string subject = BankIniFileHelper.GetLocalSysParam("Info", "subject", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string noturl = BankIniFileHelper.GetLocalSysParam("Info", "notifyUrl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    // perSec starts again at 0 on every call, so a retry sends its first query
                    // right after its 2-second pause.
                    long perSec = 0;
                    while (true)
                    {
                        if (Config.IsCancelPay)
                        {
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        if (perSec != 0) Thread.Sleep(3000);
                        GLog.WriteLog("需要进行第" + (perSec + 1) + "次轮询，开始组装查询接口数据"); perSec++;
                        callBackAction(0, "正在等待用户支付...");
                        Dictionary<string, string> queryPars = new Dictionary<string, string>();
                        queryPars.Add("clientId", clientId);
                        queryPars.Add("merchantId", merchantId);
                        // When called from SHDE_Pay, Memo equals the original FlowNo, so this
                        // queries the same order that was sent.
                        queryPars.Add("outOrderNo", inputParam.Memo);
                        string reqString2 = AlipaySignature.CreateLinkString_new(queryPars, true, false, Encoding.UTF8);
                        reqString2 += "&key=" + key;
                        GLog.WriteLog("加签串" + reqString2.Substring(0, reqString2.LastIndexOf("&key=")) + "&key=***");
                        string mySign2 = SwiftPass.MD5Util.GetMD5new(reqString2);
                        queryPars.Add("sign", mySign2);
                        GLog.WriteLog("加签生成sign" + queryPars["sign"]);
                        string queryParam = HttpClient.SerializeObject(queryPars);
                        GLog.WriteLog("查询请求" + queryParam);
                        string ResString = HttpClient.HttpReqJson(queryUrl, queryParam, 30);
                        GLog.WriteLog("查询返回" + ResString);
                        Return348PayInfo quirreturninfo = HttpClient.DeserializeObject<Return348PayInfo>(ResString);
                        if (quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "SUCCESS")
                        {
                            // Success reports Memo as the result, which matches what SHDE_Pay
                            // would have reported.
                            callBackAction(1, inputParam.Memo);
                            return;
                        }
                        // Any answer other than SUCCESS with USERPAYING is final and is reported
                        // with code 2, using the gateway's code and message.
                        if (!(quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "USERPAYING"))
                        {
                            callBackAction(2, quirreturninfo.resultCode + quirreturninfo.resultMsg);
                            break;
                        }
                        else if (quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "USERPAYING")
                        {
                            callBackAction(0, "待支付!" + quirreturninfo.resultMsg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // A matching exception restarts this method after 2 seconds as a new
                    // background worker. Retries have no count limit, so a repeating matching
                    // error keeps polling until the error changes or the operator cancels.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[PayOperation.SHDE_QPay]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);//睡眠2秒后在执行
                        SHDE_QPay(inputParam, callBackAction);
                    }
                    else
                    {
                        // A non-matching exception ends the recovery with code 2.
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.SHDE_QPay]时出错!" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="inputParam"></param>
        /// <param name="callBackAction"></param>
        public static void SHDE_refundPay(BankParm inputParam, Act callBackAction)
        {
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // Refund flow: one signed request goes to the refund address, then the refund query
            // address is polled while the answer stays USERPAYING.
            new Action<string>((str) =>
            {
                try
                {
                    callBackAction(0, "正在创建交易...");
                    string CreateUrl = BankIniFileHelper.GetLocalSysParam("Info", "paycreateurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string queryUrl = BankIniFileHelper.GetLocalSysParam("Info", "payqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "Refundqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string merchantId = BankIniFileHelper.GetLocalSysParam("Info", "merchantId", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string clientId = BankIniFileHelper.GetLocalSysParam("Info", "clientId", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string mchntName = BankIniFileHelper.GetLocalSysParam("Info", "mchntName", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("Info", "key", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string subject = BankIniFileHelper.GetLocalSysParam("Info", "subject", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    string noturl = BankIniFileHelper.GetLocalSysParam("Info", "notifyUrl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos348.ini");
                    // Memo must contain at least one '/'. The part after the first '/' is the
                    // original payment's order number; for example, Memo "A/B123" gives outOrderNo
                    // "B123". Without a '/', memo[1] throws and the catch block reports a refund
                    // failure.
                    string[] memo = inputParam.Memo.Split('/');
                    GLog.WriteLog("退款开始:");
                    Dictionary<string, string> payPars = new Dictionary<string, string>();
                    payPars.Add("clientId", clientId);
                    payPars.Add("merchantId", merchantId);
                    payPars.Add("outOrderNo", memo[1]);
                    // refundNo is this refund's own FlowNo, and it is the only order key used in
                    // the refund status queries.
                    payPars.Add("refundNo", inputParam.FlowNo);
                    payPars.Add("refundCode", "1");
                    // amount uses the same factor of 100 as a payment, so 5 becomes "500".
                    payPars.Add("amount", (SISString.TryInt(inputParam.Amount * 100)).ToString());
                    // Signed with the same scheme as a payment: link string plus "&key=" and the
                    // secret, hashed with MD5, with the secret masked in the log.
                    string reqString = AlipaySignature.CreateLinkString_new(payPars, true, false, Encoding.UTF8);
                    reqString += "&key=" + key;
                    GLog.WriteLog("加签串" + reqString.Substring(0, reqString.LastIndexOf("&key=")) + "&key=***");
                    string mySign = SwiftPass.MD5Util.GetMD5new(reqString);
                    payPars.Add("sign", mySign);
                    GLog.WriteLog("加签生成sign" + payPars["sign"]);
                    string Param = HttpClient.SerializeObject(payPars);
                    GLog.WriteLog("退款请求" + Param);
                    // Sent to the Refundurl setting, not to the payment address.
                    string paystr = HttpClient.HttpReqJson(refundurl, Param, 30);//请求退款的地址
                    GLog.WriteLog("退款返回" + paystr);
                    Return348PayInfo returninfo = HttpClient.DeserializeObject<Return348PayInfo>(paystr);
                    // An immediate success reports the refund's FlowNo.
                    if (returninfo.returnCode == "SUCCESS" && returninfo.resultCode == "SUCCESS")
                    {
                        callBackAction(1, inputParam.FlowNo);
                    }
                    else if (returninfo.returnCode == "SUCCESS" && returninfo.resultCode == "USERPAYING")
                    {
                        // This loop also waits 3 seconds between rounds after the first, but it
                        // never reads Config.IsCancelPay. It runs until the gateway returns a
                        // status other than USERPAYING or an exception is thrown.
                        long perSec = 0;
                        while (true)
                        {
                            if (perSec != 0) Thread.Sleep(3000);
                            GLog.WriteLog("需要进行第" + (perSec + 1) + "次轮询，开始组装查询接口数据"); perSec++;
                            callBackAction(0, "正在等待退款...");
                            Dictionary<string, string> queryPars = new Dictionary<string, string>();
                            queryPars.Add("clientId", clientId);
                            queryPars.Add("merchantId", merchantId);
                            // Refund queries carry only clientId, merchantId and refundNo, and
                            // they go to the Refundqueryurl setting.
                            queryPars.Add("refundNo", inputParam.FlowNo);
                            string reqString2 = AlipaySignature.CreateLinkString_new(queryPars, true, false, Encoding.UTF8);
                            reqString2 += "&key=" + key;
                            GLog.WriteLog("加签串" + reqString2.Substring(0, reqString2.LastIndexOf("&key=")) + "&key=***");
                            string mySign2 = SwiftPass.MD5Util.GetMD5new(reqString2);
                            queryPars.Add("sign", mySign2);
                            GLog.WriteLog("加签生成sign" + queryPars["sign"]);
                            string queryParam = HttpClient.SerializeObject(queryPars);
                            GLog.WriteLog("查询请求" + queryParam);
                            string ResString = HttpClient.HttpReqJson(refundqueryurl, queryParam, 30);
                            GLog.WriteLog("查询返回" + ResString);
                            Return348PayInfo quirreturninfo = HttpClient.DeserializeObject<Return348PayInfo>(ResString);
                            if (quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "SUCCESS")
                            {
                                callBackAction(1, inputParam.FlowNo);
                                return;
                            }
                            // Any pair other than SUCCESS with USERPAYING ends the refund with
                            // code 2, using the gateway's code and message.
                            if (!(quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "USERPAYING"))
                            {
                                callBackAction(2, quirreturninfo.resultCode + quirreturninfo.resultMsg);
                                break;
                            }
                            else if (quirreturninfo.returnCode == "SUCCESS" && quirreturninfo.resultCode == "USERPAYING")
                            {
                                callBackAction(0, "待支付!" + quirreturninfo.resultMsg);
                            }
                        }
                    }
                    else
                    {
                        callBackAction(2, returninfo.resultCode + returninfo.resultMsg);
                    }
                }
                catch (Exception ex)
                {
                    // Every refund exception is final. Refunds have no recovery-query path.
                    GLog.WriteLog("退款失败！" + ex.Message);
                    callBackAction(2, "退款失败！" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// ZRCCPAY
        /// </summary>
        /// <param name="payCode"></param>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void ZRCCPay(string payCode, BankParm input, Act callBackAction)
        {
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // This gateway reads its settings from ZRCCPAY.ini and signs each request with the
            // private key prikey through IcbcSignature.Signature. Outcomes are decided by
            // searching the raw response text for fixed markers, not by parsing fields.
            new Action<string>((str) =>
            {
                try
                {
                    string _url = BankIniFileHelper.GetLocalSysParam("Info", "url", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string _prikey = BankIniFileHelper.GetLocalSysParam("Info", "prikey", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    // _url and _url1 read the same "url" key, so payment and query requests go to
                    // one address. They differ only in the method field, paymethod or querymethod.
                    string _url1 = BankIniFileHelper.GetLocalSysParam("Info", "url", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string dlpid = BankIniFileHelper.GetLocalSysParam("Info", "dlpId", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("Info", "appId", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string prodid = BankIniFileHelper.GetLocalSysParam("Info", "prodId", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string deviceno = BankIniFileHelper.GetLocalSysParam("Info", "deviceNo", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string mer_id = BankIniFileHelper.GetLocalSysParam("Info", "mer_id", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string querymethod = BankIniFileHelper.GetLocalSysParam("Info", "querymethod", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    string paymethod = BankIniFileHelper.GetLocalSysParam("Info", "paymethod", "", System.Windows.Forms.Application.StartupPath + "\\ZRCCPAY.ini");
                    GLog.WriteLog("开始组装支付接口数据！");
                    string randomstr = string.Empty;
                    Random random = new Random();
                    while (randomstr.Length < 4)
                    {
                        randomstr += random.Next(9).ToString();
                    }
                    // mer_id must have at least 12 characters; otherwise Substring throws and the
                    // catch block reports a payment failure.
                    string orderNo = mer_id.Substring(0, 12) + input.FlowNo + randomstr;
                    string timestamp1 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    GLog.WriteLog("交易开始:");
                    ZRCCqr_code_info info = new ZRCCqr_code_info();
                    // The bizContent object carries merchId, the caller's FlowNo as bizId, the
                    // scanned payCode as authCode and the device number. purpPrtry, tradeType and
                    // appTp are fixed values.
                    info.appTp = "01";
                    info.merchId = mer_id;
                    info.purpPrtry = "A6004011";
                    info.tradeType = "MICROPAY";
                    info.bizId = input.FlowNo;
                    // bizTime joins the date and the time of day into yyyyMMddHHmmss, for example
                    // 20240105 plus 140509.
                    info.bizTime = DateTime.Now.ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmss");
                    // bizAmount is a decimal string with two places, so an Amount of 5 becomes
                    // "5.00" and 0.5 becomes "0.50".
                    info.bizAmount = SISString.TryDec(input.Amount).ToString("#0.00");
                    info.ordTitle = "中国-思迅商锐店-思迅商品111";
                    info.deviceNo = deviceno;
                    info.authCode = payCode;
                    // biz_content is the JSON text of info. It is nested as a string value under
                    // the bizContent key.
                    string biz_content = HttpClient.SerializeObject(info);
                    GLog.WriteLog("biz_content:" + biz_content);
                    Dictionary<string, string> payPars1 = new Dictionary<string, string>();
                    payPars1.Add("dlpId", dlpid);
                    payPars1.Add("appId", appid);
                    payPars1.Add("prodId", prodid);
                    payPars1.Add("format", "JSON");
                    payPars1.Add("charset", "utf-8");
                    payPars1.Add("signType", "RSA2");
                    payPars1.Add("timestamp", timestamp1);
                    payPars1.Add("version", "1.0.0");
                    // nonce is "ZJ" plus the current time to the second; 14:05:09 gives
                    // "ZJ140509".
                    payPars1.Add("nonce", "ZJ" + DateTime.Now.ToString("HHmmss"));
                    payPars1.Add("bizContent", biz_content);
                    payPars1.Add("method", paymethod);
                    // sign starts empty in the dictionary. IcbcSignature.Signature receives the
                    // whole dictionary and the private key, and its returned string is logged and
                    // passed to the POST together with the same dictionary.
                    payPars1.Add("sign", "");
                    string returnstr = EVMETOR.UnionPay.ICBCPay.IcbcSignature.Signature(payPars1, _prikey);
                    GLog.WriteLog("加签串:" + returnstr);

                    string charset = "utf-8";

                    GLog.WriteLog("调用的接口地址：" + _url1 + "，传入参数：" + returnstr);
                    string responseData = "";
                    // The POST is synchronous. The response is closed on both branches below,
                    // which releases its connection.
                    HttpWebResponse webResponse = EVMETOR.UnionPay.ICBCPay.WebUtils.CreatePostHttpResponseZj1(_url1, payPars1, charset, returnstr);//请求付款的地址
                    int StatusCode = (int)webResponse.StatusCode;
                    // Only HTTP 200 is read. Any other status closes the response and fails with
                    // the number in the message, so a 500 ends with "...status code: 500".
                    if (StatusCode == 200)
                    {
                        Stream stream = webResponse.GetResponseStream();
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            responseData = reader.ReadToEnd();
                        }
                        webResponse.Close();
                    }
                    else
                    {
                        webResponse.Close();
                        GLog.WriteLog("response status code is not valid. status code: " + StatusCode);
                        callBackAction(2, "失败" + "response status code is not valid. status code: " + StatusCode);
                        return;
                    }
                    GLog.WriteLog("返回数据:" + responseData);
                    // The marker "00000000" must appear somewhere in the text. After that, "失败"
                    // (failure) is tested before "处理中" (processing), and any other body with the
                    // marker counts as success. A body containing both words therefore fails.
                    if (responseData.Contains("00000000"))
                    {
                        if (responseData.Contains("失败"))
                        {
                            callBackAction(2, "失败");
                        }
                        else if (responseData.Contains("处理中"))
                        {
                            // In the processing case the code polls with query requests built like
                            // the payment request, but using ZRCCqr_code_infoquery, another fixed
                            // purpPrtry and querymethod. bizId is the same FlowNo, which ties each
                            // query to this payment.
                            callBackAction(0, "正在等待用户支付...");
                            // j only numbers the rounds in the log; the loop has no round limit.
                            int j = 0;
                            do
                            {
                                GLog.WriteLog("第" + (j + 1) + "次轮询传入数据:");
                                GLog.WriteLog("开始组装支付接口数据！");
                                string randomstr1 = string.Empty;
                                Random random1 = new Random();
                                while (randomstr1.Length < 4)
                                {
                                    randomstr1 += random1.Next(9).ToString();
                                }
                                orderNo = mer_id.Substring(0, 12) + input.FlowNo + randomstr1;
                                timestamp1 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                GLog.WriteLog("交易开始:");
                                ZRCCqr_code_infoquery info1 = new ZRCCqr_code_infoquery();
                                info1.appTp = "01";
                                info1.merchId = mer_id;
                                info1.purpPrtry = "A9001001";
                                info1.bizId = input.FlowNo;
                                info1.bizTime = DateTime.Now.ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmss");
                                string biz_content1 = HttpClient.SerializeObject(info1);
                                GLog.WriteLog("biz_content:" + biz_content1);
                                Dictionary<string, string> payPars2 = new Dictionary<string, string>();
                                // The timestamp is taken again just before the dictionary is
                                // filled, so it matches the moment this round's request is built.
                                timestamp1 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                payPars2.Add("dlpId", dlpid);
                                payPars2.Add("appId", appid);
                                payPars2.Add("prodId", prodid);
                                payPars2.Add("format", "JSON");
                                payPars2.Add("charset", "utf-8");
                                payPars2.Add("signType", "RSA2");
                                payPars2.Add("timestamp", timestamp1);
                                payPars2.Add("version", "1.0.0");
                                payPars2.Add("nonce", "ZJ" + DateTime.Now.ToString("HHmmss"));
                                payPars2.Add("bizContent", biz_content1);
                                payPars2.Add("method", querymethod);
                                payPars2.Add("sign", "");
                                string returnstr1 = EVMETOR.UnionPay.ICBCPay.IcbcSignature.Signature(payPars2, _prikey);
                                GLog.WriteLog("加签串:" + returnstr1);

                                string charset1 = "utf-8";

                                GLog.WriteLog("调用的接口地址：" + _url + "，传入参数：" + returnstr1);
                                string responseData1 = "";
                                // Each round opens a new response and closes it. A non-200 status
                                // on any round ends the whole payment with code 2.
                                HttpWebResponse webResponse1 = EVMETOR.UnionPay.ICBCPay.WebUtils.CreatePostHttpResponseZj1(_url, payPars2, charset1, returnstr1);//请求查询的地址
                                int StatusCode1 = (int)webResponse1.StatusCode;
                                if (StatusCode1 == 200)
                                {
                                    Stream stream1 = webResponse1.GetResponseStream();
                                    using (StreamReader reader1 = new StreamReader(stream1))
                                    {
                                        responseData1 = reader1.ReadToEnd();
                                    }
                                    webResponse1.Close();
                                }
                                else
                                {
                                    webResponse1.Close();
                                    GLog.WriteLog("response status code is not valid. status code: " + StatusCode1);
                                    callBackAction(2, "失败" + "response status code is not valid. status code: " + StatusCode1);
                                    return;
                                }
                                GLog.WriteLog("返回数据:" + responseData1);
                                // Inside a query answer that contains "00000000", the words "失败",
                                // "已关闭" (closed) and "已撤销" (revoked) are each final failures,
                                // tested in that order. "处理中" waits 3 seconds and starts another
                                // round. Any other text is success.
                                if (responseData1.Contains("00000000"))
                                {
                                    if (responseData1.Contains("失败"))
                                    {
                                        callBackAction(2, "失败");
                                        return;
                                    }
                                    else if (responseData1.Contains("已关闭"))
                                    {
                                        callBackAction(2, "失败:已关闭");
                                        return;
                                    }
                                    else if (responseData1.Contains("已撤销"))
                                    {
                                        callBackAction(2, "失败:已撤销");
                                        return;
                                    }
                                    else if (responseData1.Contains("处理中"))
                                    {
                                        callBackAction(0, "正在等待用户支付...");
                                        System.Threading.Thread.Sleep(3000);
                                    }
                                    else
                                    {
                                        callBackAction(1, "付款成功！");
                                        GLog.WriteLog("交易成功！");
                                        return;
                                    }
                                }
                                else
                                {
                                    // An answer without "00000000" leaves the loop, and the line
                                    // after the loop reports a plain failure.
                                    break;
                                }
                                // The cancel flag is checked only after a processing round's
                                // 3-second sleep. The first query therefore always runs, and a
                                // cancel is seen at the end of the current round.
                                if (Config.IsCancelPay)
                                {
                                    GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                                    callBackAction(2, "操作员关闭了查询界面,请让顾客取消付款");
                                    return;
                                }
                                j++;
                            } while (true);
                            // Reached only through the break above, when a query answer lacks the
                            // "00000000" marker.
                            callBackAction(2, "失败"); return;
                        }
                        else
                        {
                            // Success on the first response passes the text "付款成功！" rather than a
                            // flow number, unlike the SHDE methods.
                            callBackAction(1, "付款成功！");
                            GLog.WriteLog("交易成功！");
                        }
                    }
                    else
                    {
                        // A first response without "00000000" fails at once, and no query is
                        // attempted.
                        callBackAction(2, "失败");
                    }
                }
                catch (Exception ex)
                {
                    // Every exception ends the payment with code 2; this gateway has no
                    // recovery-query path. That includes a short mer_id and any error thrown by
                    // the request or signing helpers.
                    callBackAction(2, "付款失败！" + ex.Message); GLog.WriteLog("执行[PayOperation.ZRCCPay]时出错," + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }
    }
}
