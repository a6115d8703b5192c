/*
 * Runs three ICBC QR-code operations for the point of sale: charging a buyer's payment code,
 * re-querying an earlier order, and refunding one. Each public method checks its callback, then
 * runs its work on a background delegate via BeginInvoke. That work reads gateway settings from
 * ICBCPAY.ini on every call. It builds a parameter dictionary and signs the API path followed by
 * the linked parameters with an RSA2 private key. It then POSTs the result and deserializes the
 * JSON reply. Progress goes back through callBackAction: 0 while waiting, 1 on success, 2 on any
 * failure or exception. The two query loops repeat every three seconds until a final status, an
 * HTTP error or Config.IsCancelPay stops them.
 */
using System;
using System.Collections.Generic;
using TrustPayClient;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Web;
using misDLL;
using System.Text;
using COM.CCB.EnDecryptAlgorithm;
using EVMETOR.UnionPay.ICBCPay;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 工银E支付
        /// <summary>
        /// Charges the code the buyer presents (payCode) for input.Amount under order number
        /// input.FlowNo. If the first reply says the payment is pending ("0"), it keeps polling the
        /// query endpoint in the same background call until the order resolves. Returns at once;
        /// the outcome only ever arrives through callBackAction.
        /// </summary>
        public static void ICBCPay(string payCode, BankParm input, Act callBackAction)
        {
            // Checked on the caller's thread before anything is queued, because every result path
            // below reports through this callback and nothing else.
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            // BeginInvoke runs the lambda on a thread-pool thread, so every callBackAction call
            // comes from that thread, not the UI thread; a Windows Forms handler must marshal to
            // the UI itself. The str argument is passed as "" and not used.
            new Action<string>((str) =>
            {
                // Every exception in the flow lands in the catch below and is turned into a
                // failure callback. That includes config, signing, network and parsing errors,
                // such as a reply without response_biz_content.
                try
                {
                    // Each setting is read from ICBCPAY.ini next to the executable. The URL keys
                    // fall back to the built-in gateway addresses when absent; mer_id, app_id and
                    // prikey fall back to empty strings.
                    string server_url = BankIniFileHelper.GetLocalSysParam("Info", "url", "https://gw.open.icbc.com.cn/api/qrcode/pay/V4", Application.StartupPath + "\\ICBCPAY.ini");
                    // The sign path must match the endpoint in server_url, because it is prepended
                    // to the signed string. If it names a different API, the gateway will see a
                    // different string than was signed.
                    string signurl = BankIniFileHelper.GetLocalSysParam("Info", "signurl", "/api/qrcode/pay/V4?", Application.StartupPath + "\\ICBCPAY.ini");
                    string queryurl = BankIniFileHelper.GetLocalSysParam("Info", "queryurl", "https://gw.open.icbc.com.cn/api/qrcode/query/V5", Application.StartupPath + "\\ICBCPAY.ini");
                    string signqueryurl = BankIniFileHelper.GetLocalSysParam("Info", "signqueryurl", "/api/qrcode/query/V5?", Application.StartupPath + "\\ICBCPAY.ini");

                    // mer_id must be at least 12 characters long. msg_id takes its first 12
                    // characters, and a shorter value, including the empty default, makes
                    // Substring throw, which ends in the "付款失败！" callback.
                    string mer_id = BankIniFileHelper.GetLocalSysParam("Info", "mer_id", "", Application.StartupPath + "\\ICBCPAY.ini");
                    string app_id = BankIniFileHelper.GetLocalSysParam("Info", "app_id", "", Application.StartupPath + "\\ICBCPAY.ini");
                    string prikey = BankIniFileHelper.GetLocalSysParam("Info", "prikey", "", Application.StartupPath + "\\ICBCPAY.ini");

                    GLog.WriteLog("开始组装支付接口数据！");

                    string serviceId = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\ICBCPay.ini");

                    //交易时间
                    string datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    // FlowNo is sent as out_trade_no. The polling loop below queries by this same
                    // value, so it identifies the order for both the pay and the query calls.
                    string FlowNo = input.FlowNo;
                    string RandomNum = string.Empty;
                    Random ro = new Random();
                    // Builds a 4-digit suffix. Next(9) returns 0 to 8, so each digit is in that
                    // range, for example "5071".
                    while (RandomNum.Length < 4)
                    {
                        RandomNum += ro.Next(9).ToString();
                    }


                    // msg_id is the first 12 characters of mer_id, then FlowNo, then the random
                    // suffix. For example, with a 15-character mer_id, FlowNo "P7788" and suffix
                    // "5071", msg_id is its first 12 characters + "P77885071".
                    string msg_id = mer_id.Substring(0, 12) + input.FlowNo + RandomNum;

                    string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    GLog.WriteLog("交易开始:");

                    ICBCqr_code_info requestJsonEntity = new ICBCqr_code_info();
                    requestJsonEntity.qr_code = payCode;
                    requestJsonEntity.mer_id = mer_id;
                    requestJsonEntity.out_trade_no = FlowNo;
                    // The amount is scaled by 100 before the integer conversion. An Amount of
                    // 12.34 gives 1234.00, which is sent as "1234" when TryInt returns that whole
                    // value.
                    requestJsonEntity.order_amt = SISString.TryInt(input.Amount * 100).ToString();
                    // trade_date and trade_time each read the clock separately. A call that
                    // crosses midnight between the two lines could pair the old date with the new
                    // day's time.
                    requestJsonEntity.trade_date = System.DateTime.Now.ToString("yyyyMMdd");
                    requestJsonEntity.trade_time = System.DateTime.Now.ToString("HHmmss");
                    requestJsonEntity.attach = "jalvino";
                    requestJsonEntity.sub_app_id = "";
                    String reqJson = HttpClient.SerializeObject(requestJsonEntity);
                    GLog.WriteLog("biz_content:" + reqJson);
                    // The envelope fields shared by every gateway call; the business payload
                    // travels as the JSON string in biz_content.
                    Dictionary<string, string> sPara = new Dictionary<string, string>();
                    sPara["app_id"] = app_id;
                    sPara["msg_id"] = msg_id;
                    sPara["format"] = "json";
                    sPara["charset"] = "utf-8";
                    sPara["sign_type"] = "RSA2";
                    sPara["timestamp"] = timestamp;
                    sPara["biz_content"] = reqJson;
                    // The signed text is the sign path followed by the link string built from
                    // sPara. "sign" is not yet in the dictionary here, so it is excluded from its
                    // own signature. Any parameter added after this line would be sent but not
                    // covered by the signature.
                    String preSignStr = AlipaySignature.CreateLinkString_new(sPara, true, false, Encoding.UTF8);
                    preSignStr = signurl + preSignStr;
                    GLog.WriteLog("加签串:" + preSignStr);
                    // The private key text from the ini file is converted by
                    // RSAPrivateKeyJava2DotNet before IcbcSignature signs preSignStr with RSA2 in
                    // UTF-8. The resulting signature is stored as the "sign" parameter that goes
                    // out with the request.
                    sPara["sign"] = IcbcSignature.sign(preSignStr, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                    GLog.WriteLog("加签生成sign:" + sPara["sign"]);
                    // fullUrl is built only for the log line below. It skips null or empty values,
                    // and the request itself is posted from sPara, not from this string.
                    StringBuilder fullUrl = new StringBuilder();
                    int pa = 0;
                    String charset = "utf-8";
                    foreach (String key2 in sPara.Keys)
                    {
                        if (sPara[key2] != null && !sPara[key2].Equals(""))
                        {
                            if (pa > 0)
                                fullUrl.AppendFormat("&{0}={1}", key2, sPara[key2]);
                            else
                                fullUrl.AppendFormat("{0}={1}", key2, sPara[key2]);
                            pa++;
                        }
                    }
                    GLog.WriteLog("调用的接口地址：" + server_url + "，传入参数：" + fullUrl.ToString());
                    string result = "";
                    // Posts every entry of sPara, including "sign", to the pay endpoint. Only the
                    // status code decides whether the body is read.
                    HttpWebResponse httpResp = WebUtils.CreatePostHttpResponse(server_url, sPara, charset);

                    int statusCode = (int)httpResp.StatusCode;
                    // Only status 200 has its body read. Any other code closes the response and
                    // reports failure with that code, without trying to parse an error body.
                    if (statusCode == 200)
                    {
                        Stream respStream = httpResp.GetResponseStream();
                        StreamReader streamReader = new StreamReader(respStream);
                        result = streamReader.ReadToEnd();
                        httpResp.Close();
                    }
                    else
                    {
                        httpResp.Close();
                        GLog.WriteLog("response status code is not valid. status code: " + statusCode);
                        callBackAction.Invoke(2, "失败response status code is not valid. status code: " + statusCode);
                        return;
                    }
                    GLog.WriteLog("返回数据:" + result);
                    // The reply is read as ICBCretinfo. A missing response_biz_content throws on
                    // the next line and ends in the catch-block failure.
                    ICBCretinfo retentity = HttpClient.DeserializeObject<ICBCretinfo>(result);


                    // return_code 0 means the gateway accepted the call. Only then is pay_status
                    // examined: "1" is paid, "0" is pending, and any other value is reported as a
                    // failure with return_msg.
                    if (retentity.response_biz_content.return_code == 0)
                    {
                        if (retentity.response_biz_content.pay_status == "1")
                        {
                            callBackAction.Invoke(1, "付款成功！");
                            GLog.WriteLog("交易成功！");
                            return;
                        }
                        else if (retentity.response_biz_content.pay_status == "0")
                        {
                            // Pending: the caller first gets a 0 callback, then the same order is
                            // polled against the query endpoint until a final answer.
                            callBackAction.Invoke(0, "正在等待用户支付...");
                            // The loop has no upper bound; i only numbers the log lines. It ends
                            // only through a return: paid, status "3", a non-zero return_code, a
                            // non-200 status, an exception, or the cancel flag.
                            for (int i = 0; ; i++)
                            {
                                GLog.WriteLog("第" + (i + 1).ToString() + "次轮询传入数据:");

                                GLog.WriteLog("开始组装支付接口数据！");

                                //交易时间
                                datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                                // Each poll gets a fresh msg_id from a new 4-digit suffix and a
                                // fresh timestamp, so no two query messages reuse the same
                                // envelope values.
                                RandomNum = string.Empty;
                                ro = new Random();
                                while (RandomNum.Length < 4)
                                {
                                    RandomNum += ro.Next(9).ToString();
                                }


                                msg_id = mer_id.Substring(0, 12) + input.FlowNo + RandomNum;

                                timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                GLog.WriteLog("交易开始:");

                                // The query payload carries only mer_id and out_trade_no, so it
                                // looks up the order created by the pay request above.
                                ICBCqr_code_infoquery requestJsonEntity2 = new ICBCqr_code_infoquery();
                                requestJsonEntity2.mer_id = mer_id;
                                requestJsonEntity2.out_trade_no = FlowNo;
                                string reqJson2 = HttpClient.SerializeObject(requestJsonEntity2);
                                GLog.WriteLog("biz_content:" + reqJson2);
                                Dictionary<string, string> sPara2 = new Dictionary<string, string>();
                                sPara2["app_id"] = app_id;
                                sPara2["msg_id"] = msg_id;
                                sPara2["format"] = "json";
                                sPara2["charset"] = "utf-8";
                                sPara2["sign_type"] = "RSA2";
                                sPara2["timestamp"] = timestamp;
                                sPara2["biz_content"] = reqJson2;
                                String preSignStr2 = AlipaySignature.CreateLinkString_new(sPara2, true, false, Encoding.UTF8);
                                // Reuses preSignStr, but now prefixes the query sign path, because
                                // the query is posted to queryurl and must be signed for that
                                // path.
                                preSignStr = signqueryurl + preSignStr2;
                                GLog.WriteLog("加签串:" + preSignStr);
                                sPara2["sign"] = IcbcSignature.sign(preSignStr, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                                GLog.WriteLog("加签生成sign:" + sPara2["sign"]);
                                StringBuilder fullUrl2 = new StringBuilder();
                                int pa2 = 0;
                                String charset2 = "utf-8";
                                foreach (String key2 in sPara2.Keys)
                                {
                                    if (sPara2[key2] != null && !sPara2[key2].Equals(""))
                                    {
                                        if (pa2 > 0)
                                            fullUrl2.AppendFormat("&{0}={1}", key2, sPara2[key2]);
                                        else
                                            fullUrl2.AppendFormat("{0}={1}", key2, sPara2[key2]);
                                        pa2++;
                                    }
                                }
                                GLog.WriteLog("调用的接口地址：" + queryurl + "，传入参数：" + fullUrl2.ToString());
                                string result2 = "";
                                HttpWebResponse httpResp2 = WebUtils.CreatePostHttpResponse(queryurl, sPara2, charset2);

                                int statusCode2 = (int)httpResp2.StatusCode;
                                if (statusCode2 == 200)
                                {
                                    Stream respStream2 = httpResp2.GetResponseStream();
                                    StreamReader streamReader2 = new StreamReader(respStream2);
                                    result2 = streamReader2.ReadToEnd();
                                    httpResp2.Close();
                                }
                                else
                                {
                                    httpResp2.Close();
                                    GLog.WriteLog("response status code is not valid. status code: " + statusCode2);
                                    callBackAction.Invoke(2, "失败response status code is not valid. status code: " + statusCode2);
                                    return;
                                }
                                GLog.WriteLog("返回数据:" + result2);
                                ICBCretinfo retentity2 = HttpClient.DeserializeObject<ICBCretinfo>(result2);
                                // Poll results: "1" means paid and "3" means failed. Any other
                                // pay_status counts as still waiting and triggers another 0
                                // callback, followed by a 3000 ms pause.
                                if (retentity2.response_biz_content.return_code == 0)
                                {
                                    if (retentity2.response_biz_content.pay_status == "1")
                                    {
                                        callBackAction.Invoke(1, "付款成功！");
                                        GLog.WriteLog("交易成功！");
                                        return;
                                    }
                                    else if (retentity2.response_biz_content.pay_status == "3")
                                    {
                                        callBackAction.Invoke(2, "失败" + retentity2.response_biz_content.return_msg);
                                        return;
                                    }
                                    else
                                    {
                                        callBackAction.Invoke(0, "正在等待用户支付...");
                                        Thread.Sleep(3000);
                                    }
                                }
                                else
                                {
                                    callBackAction.Invoke(2, "失败" + retentity2.response_biz_content.return_msg);
                                    return;
                                }
                                // The cancel flag is checked only after a waiting round, that is
                                // after the sleep. An operator's cancel is noticed about three
                                // seconds plus one request later. A paid or failed reply in that
                                // round wins over the flag.
                                if (Config.IsCancelPay)
                                {
                                    GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                                    // The order is not cancelled at the gateway here. The callback
                                    // only tells the operator to have the customer cancel the
                                    // payment on their side.
                                    callBackAction.Invoke(2, "操作员关闭了查询界面,请让顾客取消付款");
                                    return;
                                }
                            }

                        }
                        else
                        {
                            callBackAction.Invoke(2, "失败" + retentity.response_biz_content.return_msg);
                            return;
                        }
                    }
                    else
                    {
                        callBackAction.Invoke(2, "失败" + retentity.response_biz_content.return_msg);
                        return;
                    }

                }
                catch (Exception exp)
                {
                    callBackAction.Invoke(2, "付款失败！" + exp.Message);
                    GLog.WriteLog("执行[PayOperation.ICBCPay]时出错," + exp.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls the query endpoint for an order made earlier, such as one whose pay call ended
        /// without a clear answer. It uses the same loop and exit rules as the polling part of
        /// ICBCPay, and sends no payment request.
        /// </summary>
        public static void ICBCQPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            new Action<string>((str) =>
            {
                try
                {
                    // The pay URLs are read here too but play no part in the query flow below;
                    // only queryurl and signqueryurl reach the request.
                    string server_url = BankIniFileHelper.GetLocalSysParam("Info", "url", "https://gw.open.icbc.com.cn/api/qrcode/pay/V4", Application.StartupPath + "\\ICBCPAY.ini");
                    string signurl = BankIniFileHelper.GetLocalSysParam("Info", "signurl", "/api/qrcode/pay/V4?", Application.StartupPath + "\\ICBCPAY.ini");
                    string queryurl = BankIniFileHelper.GetLocalSysParam("Info", "queryurl", "https://gw.open.icbc.com.cn/api/qrcode/query/V5", Application.StartupPath + "\\ICBCPAY.ini");
                    string signqueryurl = BankIniFileHelper.GetLocalSysParam("Info", "signqueryurl", "/api/qrcode/query/V5?", Application.StartupPath + "\\ICBCPAY.ini");

                    string mer_id = BankIniFileHelper.GetLocalSysParam("Info", "mer_id", "", Application.StartupPath + "\\ICBCPAY.ini");
                    string app_id = BankIniFileHelper.GetLocalSysParam("Info", "app_id", "", Application.StartupPath + "\\ICBCPAY.ini");
                    string prikey = BankIniFileHelper.GetLocalSysParam("Info", "prikey", "", Application.StartupPath + "\\ICBCPAY.ini");

                    GLog.WriteLog("开始组装查询接口数据！");

                    string serviceId = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\ICBCPay.ini");

                    //交易时间
                    string datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The order being queried comes from input.Memo, not input.FlowNo.
                    // input.FlowNo only feeds msg_id, so Memo must carry the out_trade_no of the
                    // original payment.
                    string FlowNo = input.Memo;
                    string RandomNum = string.Empty;
                    Random ro = new Random();
                    while (RandomNum.Length < 4)
                    {
                        RandomNum += ro.Next(9).ToString();
                    }


                    string msg_id = mer_id.Substring(0, 12) + input.FlowNo + RandomNum;

                    string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    GLog.WriteLog("异常查询交易开始:");
                    // The 0 callback is sent before the first query. The caller sees "checking"
                    // even if the first reply is already final.
                    callBackAction.Invoke(0, "正在查询用户支付情况...");
                    // Unbounded like the ICBCPay loop: j only numbers the log lines, and only a
                    // return leaves it.
                    for (int j = 0; ; j++)
                    {
                        GLog.WriteLog("第" + (j + 1).ToString() + "次轮询传入数据:");

                        GLog.WriteLog("开始组装异常查询接口数据！");

                        //交易时间
                        datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        RandomNum = string.Empty;
                        ro = new Random();
                        while (RandomNum.Length < 4)
                        {
                            RandomNum += ro.Next(9).ToString();
                        }


                        // mer_id must again be at least 12 characters. A shorter value throws on
                        // the first pass and ends in the "付款失败！" callback.
                        msg_id = mer_id.Substring(0, 12) + input.FlowNo + RandomNum;

                        timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        GLog.WriteLog("交易开始:");

                        ICBCqr_code_infoquery requestJsonEntity2 = new ICBCqr_code_infoquery();
                        requestJsonEntity2.mer_id = mer_id;
                        requestJsonEntity2.out_trade_no = FlowNo;
                        string reqJson2 = HttpClient.SerializeObject(requestJsonEntity2);
                        GLog.WriteLog("biz_content:" + reqJson2);
                        Dictionary<string, string> sPara2 = new Dictionary<string, string>();
                        sPara2["app_id"] = app_id;
                        sPara2["msg_id"] = msg_id;
                        sPara2["format"] = "json";
                        sPara2["charset"] = "utf-8";
                        sPara2["sign_type"] = "RSA2";
                        sPara2["timestamp"] = timestamp;
                        sPara2["biz_content"] = reqJson2;
                        String preSignStr2 = AlipaySignature.CreateLinkString_new(sPara2, true, false, Encoding.UTF8);
                        // The query sign path is prepended before signing, matching the queryurl
                        // the request is posted to.
                        preSignStr2 = signqueryurl + preSignStr2;
                        GLog.WriteLog("加签串:" + preSignStr2);
                        sPara2["sign"] = IcbcSignature.sign(preSignStr2, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                        GLog.WriteLog("加签生成sign:" + sPara2["sign"]);
                        StringBuilder fullUrl2 = new StringBuilder();
                        int pa2 = 0;
                        String charset2 = "utf-8";
                        foreach (String key2 in sPara2.Keys)
                        {
                            if (sPara2[key2] != null && !sPara2[key2].Equals(""))
                            {
                                if (pa2 > 0)
                                    fullUrl2.AppendFormat("&{0}={1}", key2, sPara2[key2]);
                                else
                                    fullUrl2.AppendFormat("{0}={1}", key2, sPara2[key2]);
                                pa2++;
                            }
                        }
                        GLog.WriteLog("调用的接口地址：" + queryurl + "，传入参数：" + fullUrl2.ToString());
                        string result2 = "";
                        // One POST per round. Any non-200 status ends the whole query with a
                        // failure, with no retry on the next round.
                        HttpWebResponse httpResp2 = WebUtils.CreatePostHttpResponse(queryurl, sPara2, charset2);

                        int statusCode2 = (int)httpResp2.StatusCode;
                        if (statusCode2 == 200)
                        {
                            Stream respStream2 = httpResp2.GetResponseStream();
                            StreamReader streamReader2 = new StreamReader(respStream2);
                            result2 = streamReader2.ReadToEnd();
                            httpResp2.Close();
                        }
                        else
                        {
                            httpResp2.Close();
                            GLog.WriteLog("response status code is not valid. status code: " + statusCode2);
                            callBackAction.Invoke(2, "失败response status code is not valid. status code: " + statusCode2);
                            return;
                        }
                        GLog.WriteLog("返回数据:" + result2);
                        ICBCretinfo retentity2 = HttpClient.DeserializeObject<ICBCretinfo>(result2);
                        // The same status rules as the ICBCPay poll: "1" paid, "3" failed,
                        // anything else waits 3000 ms. A non-zero return_code fails at once.
                        if (retentity2.response_biz_content.return_code == 0)
                        {
                            if (retentity2.response_biz_content.pay_status == "1")
                            {
                                callBackAction.Invoke(1, "付款成功！");
                                GLog.WriteLog("交易成功！");
                                return;
                            }
                            else if (retentity2.response_biz_content.pay_status == "3")
                            {
                                callBackAction.Invoke(2, "失败" + retentity2.response_biz_content.return_msg);
                                return;
                            }
                            else
                            {
                                callBackAction.Invoke(0, "正在等待用户支付...");
                                Thread.Sleep(3000);
                            }
                        }
                        else
                        {
                            callBackAction.Invoke(2, "失败" + retentity2.response_biz_content.return_msg);
                            return;
                        }

                        // Checked only after a waiting round. The flag is read, never reset, here,
                        // so clearing it for the next transaction happens outside this method.
                        if (Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                            callBackAction.Invoke(2, "操作员关闭了查询界面,请让顾客取消付款");
                            return;
                        }
                    }

                }
                catch (Exception exp)
                {
                    callBackAction.Invoke(2, "付款失败！" + exp.Message);
                    GLog.WriteLog("执行[PayOperation.ICBCQPay]时出错," + exp.Message);
                }
            }).BeginInvoke("", null, null);
        }
        #endregion
        #region 工行E支付退款
        /// <summary>
        /// Sends one refund request for input.Amount against an earlier order. The original order
        /// number is read from input.Memo, and the result is judged from a single reply with no
        /// follow-up query.
        /// </summary>
        public static void ICBCPayrefund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            new Action<string>((str) =>
            {
                try
                {
                    // Among the URLs read here, only refundurl and signrefundurl are used by the
                    // refund request itself.
                    string server_url = BankIniFileHelper.GetLocalSysParam("Info", "url", "https://gw.open.icbc.com.cn/api/qrcode/pay/V4", Application.StartupPath + "\\ICBCPAY.ini");
                    string signurl = BankIniFileHelper.GetLocalSysParam("Info", "signurl", "/api/qrcode/pay/V4?", Application.StartupPath + "\\ICBCPAY.ini");
                    string queryurl = BankIniFileHelper.GetLocalSysParam("Info", "queryurl", "https://gw.open.icbc.com.cn/api/qrcode/query/V5", Application.StartupPath + "\\ICBCPAY.ini");
                    string signqueryurl = BankIniFileHelper.GetLocalSysParam("Info", "signqueryurl", "/api/qrcode/query/V5?", Application.StartupPath + "\\ICBCPAY.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("Info", "refundurl", "https://gw.open.icbc.com.cn/api/qrcode/reject/V3", Application.StartupPath + "\\ICBCPAY.ini");
                    string signrefundurl = BankIniFileHelper.GetLocalSysParam("Info", "signrefundurl", "/api/qrcode/reject/V3?", Application.StartupPath + "\\ICBCPAY.ini");

                    string mer_id = BankIniFileHelper.GetLocalSysParam("Info", "mer_id", "", Application.StartupPath + "\\ICBCPAY.ini");
                    string app_id = BankIniFileHelper.GetLocalSysParam("Info", "app_id", "", Application.StartupPath + "\\ICBCPAY.ini");
                    string prikey = BankIniFileHelper.GetLocalSysParam("Info", "prikey", "", Application.StartupPath + "\\ICBCPAY.ini");

                    GLog.WriteLog("开始组装退款接口数据！");

                    //交易时间
                    string datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    // input.FlowNo becomes reject_no, the number of this refund, and also forms
                    // the middle of msg_id.
                    string FlowNo = input.FlowNo;

                    string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Memo must hold at least two '/'-separated parts. The second part is the
                    // original order's out_trade_no. For example, "R01/P7788" gives oldFlowNo
                    // "P7788". A Memo without '/' is rejected before any request is made, and a
                    // null Memo throws and is caught below.
                    string[] strs = input.Memo.Split('/');
                    string strFlowNo = string.Empty;
                    string oldFlowNo = string.Empty;
                    string strAmount = string.Empty;
                    string returnMsg = string.Empty;
                    if (strs.Length >= 2)
                    {
                        strFlowNo = strs[0];
                        oldFlowNo = strs[1];
                    }
                    else
                    {
                        callBackAction.Invoke(2, "退款信息有误！");
                        return;
                    }
                    GLog.WriteLog("退款开始:");
                    string RandomNum = string.Empty;
                    Random ro = new Random();
                    while (RandomNum.Length < 4)
                    {
                        RandomNum += ro.Next(9).ToString();
                    }


                    // Built the same way as in the pay call. A mer_id shorter than 12 characters
                    // throws here, after Memo has been validated.
                    string msg_id = mer_id.Substring(0, 12) + input.FlowNo + RandomNum;

                    ICBCqr_code_inforeject requestJsonEntity = new ICBCqr_code_inforeject();
                    requestJsonEntity.mer_id = mer_id;
                    // out_trade_no points at the original payment and reject_no names this refund.
                    // Swapping them would target the wrong order.
                    requestJsonEntity.out_trade_no = oldFlowNo;
                    requestJsonEntity.reject_no = FlowNo;
                    // The refund amount is scaled by 100 like order_amt. For example, 5.00 becomes
                    // "500", so a partial refund is sent as whatever input.Amount holds.
                    requestJsonEntity.reject_amt = SISString.TryInt(input.Amount * 100).ToString();
                    String reqJson = HttpClient.SerializeObject(requestJsonEntity);
                    GLog.WriteLog("biz_content:" + reqJson);
                    Dictionary<string, string> sPara = new Dictionary<string, string>();
                    sPara["app_id"] = app_id;
                    sPara["msg_id"] = msg_id;
                    sPara["format"] = "json";
                    sPara["charset"] = "utf-8";
                    sPara["sign_type"] = "RSA2";
                    sPara["timestamp"] = timestamp;
                    sPara["biz_content"] = reqJson;
                    String preSignStr = AlipaySignature.CreateLinkString_new(sPara, true, false, Encoding.UTF8);
                    // Signed against the refund path. That path must match refundurl, which is
                    // where the request is posted.
                    preSignStr = signrefundurl + preSignStr;
                    GLog.WriteLog("加签串:" + preSignStr);
                    sPara["sign"] = IcbcSignature.sign(preSignStr, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                    GLog.WriteLog("加签生成sign:" + sPara["sign"]);
                    StringBuilder fullUrl = new StringBuilder();
                    int pa = 0;
                    String charset = "utf-8";
                    foreach (String key2 in sPara.Keys)
                    {
                        if (sPara[key2] != null && !sPara[key2].Equals(""))
                        {
                            if (pa > 0)
                                fullUrl.AppendFormat("&{0}={1}", key2, sPara[key2]);
                            else
                                fullUrl.AppendFormat("{0}={1}", key2, sPara[key2]);
                            pa++;
                        }
                    }
                    GLog.WriteLog("调用的接口地址：" + refundurl + "，传入参数：" + fullUrl.ToString());
                    string result = "";
                    // There is a single POST with no polling afterwards, so the refund outcome
                    // rests entirely on this one reply.
                    HttpWebResponse httpResp = WebUtils.CreatePostHttpResponse(refundurl, sPara, charset);

                    int statusCode = (int)httpResp.StatusCode;
                    if (statusCode == 200)
                    {
                        Stream respStream = httpResp.GetResponseStream();
                        StreamReader streamReader = new StreamReader(respStream);
                        result = streamReader.ReadToEnd();
                        httpResp.Close();
                    }
                    else
                    {
                        httpResp.Close();
                        GLog.WriteLog("response status code is not valid. status code: " + statusCode);
                        callBackAction.Invoke(2, "失败response status code is not valid. status code: " + statusCode);
                        return;
                    }
                    GLog.WriteLog("返回数据:" + result);
                    // The refund reply is read as ICBCretinforeject, a different shape from the
                    // pay and query replies.
                    ICBCretinforeject retentity = HttpClient.DeserializeObject<ICBCretinforeject>(result);

                    if (retentity.response_biz_content.return_code == 0)
                    {

                        // Success needs both return_code 0 and a positive returned reject_amt. A
                        // null amount converts to 0 and counts as failure. For example, a reply
                        // with reject_amt "500" and return_code 0 succeeds, while "0" reports
                        // return_msg as a failure.
                        decimal refundAmount = Convert.ToDecimal(retentity.response_biz_content.reject_amt);
                        if (retentity.response_biz_content.return_code == 0 && refundAmount > 0)
                        {
                            callBackAction.Invoke(1, "退款成功！");
                            GLog.WriteLog("退款成功！");
                            return;
                        }
                        else
                        {
                            callBackAction.Invoke(2, "失败" + retentity.response_biz_content.return_msg);
                            return;
                        }
                    }
                    else
                    {
                        callBackAction.Invoke(2, "失败" + retentity.response_biz_content.return_msg);
                        return;
                    }




                }
                catch (Exception exp)
                {
                    // An exception can occur after the refund was already posted, for example
                    // while parsing the reply. The message therefore asks the operator to confirm
                    // with the customer whether the money was returned.
                    callBackAction.Invoke(2, "退款失败！" + exp.Message + "请和顾客核实是否退款成功！");
                    GLog.WriteLog("执行[PayOperation.ICBCPay]时出错," + exp.Message + "请和顾客核实是否退款成功！");
                }
            }).BeginInvoke("", null, null);
        }

        #endregion
    }
}
