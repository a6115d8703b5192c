/*
 * Takes payments through one bank's open API and checks their outcome. GDNXPay submits a pre-order
 * with the customer's scanned code and then polls for the result. GDNXQPay only polls an order
 * that already exists. Both read their settings from bankinfos381.ini beside the executable, do
 * all their work on a background delegate, and report through the callback, which can get several
 * status-0 progress calls before one final 1 or 2. Each request body is JSON, AES-encrypted with a
 * per-API token and RSA2-signed. Tokens and their expiry times are cached in the same ini file,
 * and both methods share the inspOrdertoken and inspOrderTokenExpTime keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Jayrock.Json;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Newtonsoft.Json.Linq;
using Com.Sinotrust.SSPMS.Client.Security;
using Com.Sinotrust.SSPMS.Client.Util;
using Aop.Api.Util;
using EVMETOR.UnionPay.HUBEICDPAY;
using TrustPayClient;
using EVMETOR.UnionPay.SSTJSYHPAY;
using EVMETOR.UnionPay.ICBCPay;
using EVMETOR.UnionPay.HENANSCQBPAY;
using COM.CCB.EnDecryptAlgorithm;
using EVMETOR.UnionPay.oletest;
using Aop.Api.Request;
using Aop.Api.Response;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 广东农信NXPay方式
        /// <summary>
        /// 广东农信银联云闪付付款方式
        /// </summary>
        /// <param name="input">付款参数</param>
        /// <param name="callBackAction">回调函数(参数1:结果0-未知,1-成功,2-失败；参数2:成功时为"订单号/交易号"，否则为提示信息或失败原因)</param>
        public static void GDNXPay(BankParm input, Act callBackAction)
        {
            // Only the callback is checked here, before the background work starts, so the caller
            // gets this exception directly. A null input is only found inside the try, where the
            // catch reports it through the callback as a failure.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // All network and file work runs inside this delegate, so the method returns before
            // the payment ends. Results arrive on another thread, so UI code in the callback has
            // to marshal back to its own thread.
            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    GLog.WriteLog("交易开始:");
                    // The headers dictionary is reused for the query calls further down. Every key
                    // is assigned again before each request, so nothing from an earlier request is
                    // left over.
                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    Dictionary<string, string> result = new Dictionary<string, string>();
                    Dictionary<string, object> biz_content = new Dictionary<string, object>();
                    Dictionary<string, string> iniResult = new Dictionary<string, string>();
                    string URL = "";
                    string getSignKeyURL = "";
                    string OrderTitle = "";
                    string appid = "";
                    string terminalId = "";
                    string mercId = "";
                    string cstId = "";
                    string deviceType = "";
                    string serialNum = "";
                    string prikey = "";
                    string payWay = "";
                    string authToken = "";
                    string preOrdertoken = "";
                    string inspOrdertoken = "";
                    string preOrderTokenExpTime = "";
                    string inspOrderTokenExpTime = "";
                    // Without the ini file the method fails at once and sends no request. With the
                    // file, only url, OrderTitle and deviceType have non-empty defaults; the other
                    // keys become empty strings when absent.
                    if (File.Exists(Application.StartupPath + "\\bankinfos381.ini"))
                    {
                        // The endpoint paths are appended to this value with no separator, so a
                        // configured url has to end with a slash. For example, a base "…/" plus
                        // "api/pay/preOrder" gives "…/api/pay/preOrder".
                        URL = BankIniFileHelper.GetLocalSysParam("info", "url", "https://open_test.gdrcu.com/", Application.StartupPath + "\\bankinfos381.ini");
                        appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos381.ini");
                        mercId = BankIniFileHelper.GetLocalSysParam("info", "mercId", "", Application.StartupPath + "\\bankinfos381.ini");
                        cstId = BankIniFileHelper.GetLocalSysParam("info", "cstId", "", Application.StartupPath + "\\bankinfos381.ini");
                        prikey = BankIniFileHelper.GetLocalSysParam("info", "prikey", "", Application.StartupPath + "\\bankinfos381.ini");
                        OrderTitle = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "Contoso商品", Application.StartupPath + "\\bankinfos381.ini");
                        deviceType = BankIniFileHelper.GetLocalSysParam("info", "deviceType", "11", Application.StartupPath + "\\bankinfos381.ini");
                        serialNum = BankIniFileHelper.GetLocalSysParam("info", "serialNum", "", Application.StartupPath + "\\bankinfos381.ini");
                        terminalId = BankIniFileHelper.GetLocalSysParam("info", "terminalId", "", Application.StartupPath + "\\bankinfos381.ini");
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！无接口配置文件bankinfos381.ini ！");
                        callBackAction.Invoke(2, "付款失败！无接口配置文件bankinfos381.ini ！");
                        return;
                    }
                    // The pay channel comes from classifying the scanned code. An Alipay code maps
                    // to ALIPAY_BCTP, a WeChat code maps to WX_BCTP, and any other result,
                    // including an unrecognised one, falls back to UNIONPAY_BCTP.
                    string payType = Util.confirmPayType(input.PayCode);
                    if (payType == "支付宝")
                        payWay = "ALIPAY_BCTP";
                    else if (payType == "微信")
                        payWay = "WX_BCTP";
                    else
                        payWay = "UNIONPAY_BCTP";
                    // The loop is left only through a return. When the cached pre-order token
                    // fails the expiry check, the else branch fetches a new one and stores it in
                    // the ini, then the loop runs again. That pass re-reads the expiry and the
                    // token from the file, so the new token is used only through what was written
                    // to the ini.
                    while (true)
                    {
                        preOrderTokenExpTime = BankIniFileHelper.GetLocalSysParam("info", "preOrderTokenExpTime", "1970-01-01 00:00:01", Application.StartupPath + "\\bankinfos381.ini");
                        var time1 = Convert.ToDateTime(preOrderTokenExpTime);
                        var time2 = DateTime.Now;
                        // The cached token is used only when DiffSeconds of the current time and
                        // the stored expiry is positive. Any other result takes the token-fetch
                        // branch.
                        if (RsaDemo.Common.DiffSeconds(time2, time1) > 0)
                        {
                            authToken = BankIniFileHelper.GetLocalSysParam("info", "preOrdertoken", "", Application.StartupPath + "\\bankinfos381.ini");

                            // The flow number is the merchant order number here and also the
                            // cstSeqNo header below. The query requests later look up the order by
                            // this same value.
                            biz_content["outTradeNo"] = input.FlowNo;
                            biz_content["payWay"] = payWay;
                            biz_content["mercId"] = mercId;
                            // The same amount is sent as both the order amount and the amount to
                            // be received.
                            biz_content["payOrderAmount"] = input.Amount;
                            biz_content["mercProName"] = OrderTitle;
                            biz_content["payType"] = "1";//1：正扫 2：反扫
                            biz_content["payOrdRcvAmt"] = input.Amount;
                            biz_content["qrCodeInfo"] = input.PayCode;
                            // The optional device fields go into the body only when non-empty.
                            // deviceType defaults to "11", so it is sent unless the ini sets it to
                            // an empty value.
                            if (!string.IsNullOrEmpty(deviceType))
                            {
                                biz_content["deviceType"] = deviceType;
                            }
                            if (!string.IsNullOrEmpty(serialNum))
                            {
                                biz_content["serialNum"] = serialNum;
                            }
                            if (!string.IsNullOrEmpty(terminalId))
                            {
                                biz_content["terminalId"] = terminalId;
                            }
                            string biz_contentStr = HttpClient.SerializeObject_check(biz_content);
                            GLog.WriteLog("交易body：" + biz_contentStr);
                            // The token string is used both as the AES key for the body and as the
                            // authToken header. The body and the key therefore have to come from
                            // the same token fetch.
                            string encrypt = AopUtils.AesEncrypt(authToken, biz_contentStr, "utf-8");
                            // The signature covers the encrypted text, not the plain JSON. The ini
                            // private key is passed through RSAPrivateKeyJava2DotNet, so it is
                            // expected in the Java key format that this converter accepts.
                            string sign = IcbcSignature.sign(encrypt, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                            headers["apiCode"] = "pay.preOrder";
                            headers["version"] = "0.0.1";
                            headers["appId"] = appid;
                            headers["signType"] = "RSA2";
                            headers["charset"] = "UTF-8";
                            headers["format"] = "json";
                            headers["cstId"] = cstId;
                            headers["Content-Type"] = "text/json;charset=UTF-8";
                            headers["cstSeqNo"] = input.FlowNo;
                            headers["sign"] = sign;
                            headers["authToken"] = authToken;
                            string url = URL + "api/pay/preOrder";
                            // The response is parsed into an envelope with biz_code, biz_msg and
                            // an encrypted biz_content. A null response string, or a null biz_code
                            // or orderStatus further down, throws NullReferenceException, which
                            // the catch reports as a failure.
                            string strBizContent = HENANSCANPAY.AcpService.Post381(headers, encrypt, url, Encoding.UTF8);
                            var Returninfo = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381Returninfo>(strBizContent.ToString());
                            if (Returninfo != null)
                            {
                                if (Returninfo.biz_code.ToUpper() == "SUCCESS")
                                {
                                    if (!string.IsNullOrEmpty(Returninfo.biz_content))
                                    {
                                        // The response payload is decrypted with the same token
                                        // that encrypted the request.
                                        string biz_content1 = AopUtils.AesDencrypt(authToken, Returninfo.biz_content, "utf-8");
                                        GLog.WriteLog("biz_content解密：" + biz_content1);
                                        var biz_content_info = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381paybiz_content>(biz_content1.ToString());
                                        if (biz_content_info != null)
                                        {
                                            if (biz_content_info.orderStatus.ToUpper() == "S")
                                            {
                                                callBackAction.Invoke(1, input.FlowNo + "/" + biz_content_info.payOrderNo);
                                                return;
                                            }
                                            if (biz_content_info.orderStatus.ToUpper() == "W" || biz_content_info.orderStatus.ToUpper() == "U")
                                            {
                                                for (long i = 0; i < 12; i++)
                                                {
                                                    if (i != 0)
                                                    {
                                                        Thread.Sleep(5000);
                                                    }
                                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                                    // A progress callback is sent before every query, so
                                                    // the caller sees one status-0 message per poll,
                                                    // plus another when the order is still pending.
                                                    callBackAction.Invoke(0, "正在等待用户支付...");
                                                    // The inner loop runs one query. It repeats only
                                                    // after a query-token refresh, so the query then
                                                    // runs with the new token. Both a pending result and
                                                    // a missing or undecodable payload leave the loop
                                                    // with break, and that poll counts as used.
                                                    while (true)
                                                    {
                                                        // The query token and its expiry sit under their own
                                                        // ini keys, separate from the pre-order token.
                                                        // GDNXQPay reads and writes the same keys.
                                                        inspOrderTokenExpTime = BankIniFileHelper.GetLocalSysParam("info", "inspOrderTokenExpTime", "1970-01-01 00:00:01", Application.StartupPath + "\\bankinfos381.ini");
                                                        time1 = Convert.ToDateTime(inspOrderTokenExpTime);
                                                        time2 = DateTime.Now;
                                                        if (RsaDemo.Common.DiffSeconds(time2, time1) > 0)
                                                        {
                                                            inspOrdertoken = BankIniFileHelper.GetLocalSysParam("info", "inspOrdertoken", "", Application.StartupPath + "\\bankinfos381.ini");
                                                            // A new dictionary is made so that only outTradeNo
                                                            // and mercId are sent, not the pre-order fields.
                                                            biz_content = new Dictionary<string, object>();
                                                            biz_content["outTradeNo"] = input.FlowNo;
                                                            biz_content["mercId"] = mercId;
                                                            GLog.WriteLog("查询body：" + HttpClient.SerializeObject(biz_content));
                                                            string encrypt1 = AopUtils.AesEncrypt(inspOrdertoken, HttpClient.SerializeObject(biz_content), "utf-8");
                                                            string sign1 = IcbcSignature.sign(encrypt1, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                                                            headers["apiCode"] = "pay.inspOrder";
                                                            headers["version"] = "0.0.2";
                                                            headers["appId"] = appid;
                                                            headers["signType"] = "RSA2";
                                                            headers["charset"] = "UTF-8";
                                                            headers["format"] = "json";
                                                            headers["cstId"] = cstId;
                                                            headers["Content-Type"] = "text/json;charset=UTF-8";
                                                            headers["cstSeqNo"] = input.FlowNo;
                                                            headers["sign"] = sign1;
                                                            headers["authToken"] = inspOrdertoken;
                                                            string url1 = URL + "api/pay/inspOrder";
                                                            string strBizContent1 = HENANSCANPAY.AcpService.Post381(headers, encrypt1, url1, Encoding.UTF8);
                                                            var Returninfo1 = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381Returninfo>(strBizContent1.ToString());
                                                            if (Returninfo1 != null)
                                                            {
                                                                // A non-success envelope ends the payment as failed,
                                                                // but an empty payload or one that deserializes to
                                                                // null only goes on to the next poll.
                                                                if (Returninfo1.biz_code.ToUpper() == "SUCCESS")
                                                                {
                                                                    if (!string.IsNullOrEmpty(Returninfo1.biz_content))
                                                                    {
                                                                        string biz_content2 = AopUtils.AesDencrypt(inspOrdertoken, Returninfo1.biz_content, "utf-8");
                                                                        GLog.WriteLog("查询biz_content解密：" + biz_content2);
                                                                        // The query payload has its own type, and its order
                                                                        // number is read from payOrdNo, not payOrderNo as in
                                                                        // the pre-order reply.
                                                                        var biz_content_info1 = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381querybiz_content>(biz_content2.ToString());
                                                                        if (biz_content_info1 != null)
                                                                        {
                                                                            if (biz_content_info1.orderStatus.ToUpper() == "S")
                                                                            {
                                                                                callBackAction.Invoke(1, input.FlowNo + "/" + biz_content_info1.payOrdNo);
                                                                                return;
                                                                            }
                                                                            // A still-pending order sends another progress
                                                                            // message and leaves the inner loop. Control then
                                                                            // reaches the cancel check and the next poll.
                                                                            if (biz_content_info1.orderStatus.ToUpper() == "W" || biz_content_info1.orderStatus.ToUpper() == "U")
                                                                            {
                                                                                callBackAction.Invoke(0, "用户支付中...");
                                                                                break;
                                                                            }
                                                                            // Any status other than S, W or U ends polling as a
                                                                            // failure.
                                                                            callBackAction.Invoke(2, "支付失败！");
                                                                            return;
                                                                        }
                                                                        else
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    callBackAction.Invoke(2, "支付失败！");
                                                                    return;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                callBackAction.Invoke(2, "支付失败！");
                                                                return;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The token request asks for a client_credentials
                                                            // grant. The URL path names the appid, the API code
                                                            // and the version the token will be valid for.
                                                            bank381tokenParam biz_content3 = new bank381tokenParam();
                                                            biz_content3.grantType = "client_credentials";
                                                            biz_content3.appSecret = appid;
                                                            string biz_contentStr2 = HttpClient.SerializeObject(biz_content3);
                                                            getSignKeyURL = URL + "auth/getTokenAndAesKey/" + appid + "/" + "pay.inspOrder" + "/" + "0.0.2";
                                                            GLog.WriteLog("获取token请求地址：" + getSignKeyURL);
                                                            GLog.WriteLog("token请求发送:" + biz_contentStr2.ToString());
                                                            string result2 = HttpClient.SendData(getSignKeyURL, biz_contentStr2, null, true, 30000, 60000);
                                                            GLog.WriteLog("token请求已返回");
                                                            var returninfo2 = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381tokenReturninfo>(result2.ToString());
                                                            if (returninfo2 != null)
                                                            {
                                                                if (returninfo2.biz_code.ToUpper() == "SUCCESS")
                                                                {
                                                                    if (!string.IsNullOrEmpty(returninfo2.biz_content.encryptKey))
                                                                    {
                                                                        inspOrdertoken = returninfo2.biz_content.encryptKey;
                                                                        int encryptKeyExpiresIn = returninfo2.biz_content.encryptKeyExpiresIn;
                                                                        // The expiry is stored as the current local time
                                                                        // plus the returned seconds. For example, 7200
                                                                        // seconds at 10:00:00 gives 12:00:00. Writing both
                                                                        // keys is what lets the next pass of the inner loop
                                                                        // find a valid token.
                                                                        string encryptKeyExpiresIn_str = System.DateTime.Now.AddSeconds(encryptKeyExpiresIn).ToString("yyyy-MM-dd HH:mm:ss");
                                                                        BankIniFileHelper.SetLocalSysParam("info", "inspOrdertoken", inspOrdertoken, Application.StartupPath + "\\bankinfos381.ini");
                                                                        BankIniFileHelper.SetLocalSysParam("info", "inspOrderTokenExpTime", encryptKeyExpiresIn_str, Application.StartupPath + "\\bankinfos381.ini");
                                                                    }
                                                                    else
                                                                    {
                                                                        callBackAction.Invoke(2, "获取token失败！");
                                                                        return;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    callBackAction.Invoke(2, "获取token失败！");
                                                                    return;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A token response that cannot be parsed does not
                                                                // fail the payment. It leaves the inner loop with no
                                                                // query sent, and this poll counts as used.
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // Cancellation is checked only after each poll's
                                                    // query work. A flag raised during the 5-second
                                                    // sleep is seen after the next query has run, so a
                                                    // success reported by that query still wins. This
                                                    // code does not clear the flag.
                                                    if (Config.IsCancelPay)
                                                    {
                                                        callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                                                        GLog.WriteLog("操作员取消交易.");
                                                        // A status-0 message with the cancel text comes
                                                        // first, then a final failure with the same text, so
                                                        // the caller gets both.
                                                        callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                                                        return;
                                                    }
                                                }
                                                // This is reached only when all 12 polls ended still
                                                // pending or without a usable reply. No further
                                                // request is sent for the order before the failure
                                                // is reported.
                                                callBackAction.Invoke(2, "支付失败！");
                                                return;
                                            }
                                            else
                                            {
                                                callBackAction.Invoke(2, "支付失败！");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            callBackAction.Invoke(2, "支付失败！");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // A successful envelope with an empty payload from the
                                        // pre-order fails here, while the same case during polling
                                        // only moves on to the next query.
                                        callBackAction.Invoke(2, "获取biz_content失败！");
                                        return;
                                    }
                                }
                                else
                                {
                                    // The server's biz_msg is added to the failure text so the
                                    // operator can see why the pre-order was rejected.
                                    callBackAction.Invoke(2, "支付失败！" + Returninfo.biz_msg);
                                    return;
                                }
                            }
                            else
                            {
                                callBackAction.Invoke(2, "支付失败！");
                                return;
                            }
                        }
                        else
                        {
                            bank381tokenParam biz_content3 = new bank381tokenParam();
                            biz_content3.grantType = "client_credentials";
                            biz_content3.appSecret = appid;
                            string biz_contentStr2 = HttpClient.SerializeObject(biz_content3);
                            getSignKeyURL = URL + "auth/getTokenAndAesKey/" + appid + "/" + "pay.preOrder" + "/" + "0.0.1";
                            GLog.WriteLog("获取token请求地址：" + getSignKeyURL);
                            GLog.WriteLog("token请求发送:" + biz_contentStr2.ToString());
                            string result2 = HttpClient.SendData(getSignKeyURL, biz_contentStr2, null, true, 30000, 60000);
                            GLog.WriteLog("token请求已返回");
                            var returninfo2 = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381tokenReturninfo>(result2.ToString());
                            if (returninfo2 != null)
                            {
                                if (returninfo2.biz_code.ToUpper() == "SUCCESS")
                                {
                                    if (!string.IsNullOrEmpty(returninfo2.biz_content.encryptKey))
                                    {
                                        authToken = returninfo2.biz_content.encryptKey;
                                        int encryptKeyExpiresIn = returninfo2.biz_content.encryptKeyExpiresIn;
                                        string encryptKeyExpiresIn_str = System.DateTime.Now.AddSeconds(encryptKeyExpiresIn).ToString("yyyy-MM-dd HH:mm:ss");

                                        BankIniFileHelper.SetLocalSysParam("info", "preOrdertoken", authToken, Application.StartupPath + "\\bankinfos381.ini");
                                        BankIniFileHelper.SetLocalSysParam("info", "preOrderTokenExpTime", encryptKeyExpiresIn_str, Application.StartupPath + "\\bankinfos381.ini");
                                    }
                                    else
                                    {
                                        callBackAction.Invoke(2, "获取token失败！");
                                        return;
                                    }
                                }
                                else
                                {
                                    callBackAction.Invoke(2, "获取token失败！");
                                    return;
                                }
                            }
                            else
                            {
                                // Unlike the query refresh, a pre-order token response that cannot
                                // be parsed ends the payment at once.
                                callBackAction.Invoke(2, "获取token失败！");
                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Network errors, JSON parse errors, bad dates in the ini and null fields all
                    // end here as a final failure that carries the exception message. After that,
                    // nothing is sent to the callback.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.GDNXPay]时出错," + ex.Message);
                }
            });
            // The delegate's string argument is not used. The call returns at once and no
            // completion callback is given.
            action.BeginInvoke("", null, null);
        }
        #endregion

        #region 广东农信NXQPay方式
        /// <summary>
        /// 广东农信银联云闪付查询方式
        /// </summary>
        /// <param name="input">付款参数</param>
        /// <param name="callBackAction">回调函数(参数1:结果0-未知,1-成功,2-失败；参数2:成功时为"订单号/交易号"，否则为提示信息或失败原因)</param>
        public static void GDNXQPay(BankParm input, Act callBackAction)
        {
            // As in GDNXPay, only a missing callback throws to the caller; anything else is
            // reported as a status-2 callback.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    GLog.WriteLog("查询开始:");
                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    Dictionary<string, string> result = new Dictionary<string, string>();
                    Dictionary<string, object> biz_content = new Dictionary<string, object>();
                    Dictionary<string, string> iniResult = new Dictionary<string, string>();
                    string URL = "";
                    string getSignKeyURL = "";
                    string appid = "";
                    string mercId = "";
                    string cstId = "";
                    string prikey = "";
                    string inspOrdertoken = "";
                    string inspOrderTokenExpTime = "";
                    string OrderTitle = "";
                    // Only the settings the query needs are read. A missing ini file fails before
                    // any request.
                    if (File.Exists(Application.StartupPath + "\\bankinfos381.ini"))
                    {
                        URL = BankIniFileHelper.GetLocalSysParam("info", "url", "https://open_test.gdrcu.com/", Application.StartupPath + "\\bankinfos381.ini");
                        appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos381.ini");
                        mercId = BankIniFileHelper.GetLocalSysParam("info", "mercId", "", Application.StartupPath + "\\bankinfos381.ini");
                        cstId = BankIniFileHelper.GetLocalSysParam("info", "cstId", "", Application.StartupPath + "\\bankinfos381.ini");
                        prikey = BankIniFileHelper.GetLocalSysParam("info", "prikey", "", Application.StartupPath + "\\bankinfos381.ini");
                        OrderTitle = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "Contoso商品", Application.StartupPath + "\\bankinfos381.ini");
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！无接口配置文件bankinfos381.ini ！");
                        callBackAction.Invoke(2, "付款失败！无接口配置文件bankinfos381.ini ！");
                        return;
                    }
                    // The polling follows GDNXPay: 12 queries at most, with 5-second sleeps
                    // between them, and a final failure when none reports S.
                    for (long i = 0; i < 12; i++)
                    {
                        if (i != 0)
                        {
                            Thread.Sleep(5000);
                        }
                        GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                        callBackAction.Invoke(0, "正在等待用户支付...");
                        // Each pass either refreshes the query token and loops to re-read it from
                        // the ini, or sends one query and leaves with break or return.
                        while (true)
                        {
                            // These are the same inspOrdertoken keys GDNXPay uses, so a token
                            // cached by one method serves the other until its stored expiry.
                            inspOrderTokenExpTime = BankIniFileHelper.GetLocalSysParam("info", "inspOrderTokenExpTime", "1970-01-01 00:00:01", Application.StartupPath + "\\bankinfos381.ini");
                            var time1 = Convert.ToDateTime(inspOrderTokenExpTime);
                            var time2 = DateTime.Now;
                            // As in GDNXPay, only a positive DiffSeconds result uses the cached
                            // token; any other result fetches a new one.
                            if (RsaDemo.Common.DiffSeconds(time2, time1) > 0)
                            {
                                inspOrdertoken = BankIniFileHelper.GetLocalSysParam("info", "inspOrdertoken", "", Application.StartupPath + "\\bankinfos381.ini");
                                biz_content = new Dictionary<string, object>();
                                // The order is looked up by input.Memo, while the cstSeqNo header
                                // still carries input.FlowNo. The caller has to put the merchant
                                // order number of the earlier payment in Memo.
                                biz_content["outTradeNo"] = input.Memo;
                                biz_content["mercId"] = mercId;
                                GLog.WriteLog("查询body：" + HttpClient.SerializeObject(biz_content));
                                string encrypt = AopUtils.AesEncrypt(inspOrdertoken, HttpClient.SerializeObject(biz_content), "utf-8");
                                string sign = IcbcSignature.sign(encrypt, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                                headers["apiCode"] = "pay.inspOrder";
                                headers["version"] = "0.0.2";
                                headers["appId"] = appid;
                                headers["signType"] = "RSA2";
                                headers["charset"] = "UTF-8";
                                headers["format"] = "json";
                                headers["cstId"] = cstId;
                                headers["Content-Type"] = "text/json;charset=UTF-8";
                                headers["cstSeqNo"] = input.FlowNo;
                                headers["sign"] = sign;
                                headers["authToken"] = inspOrdertoken;
                                string url = URL + "api/pay/inspOrder";
                                string strBizContent = HENANSCANPAY.AcpService.Post381(headers, encrypt, url, Encoding.UTF8);
                                var Returninfo = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381Returninfo>(strBizContent.ToString());
                                if (Returninfo != null)
                                {
                                    // A non-success envelope ends the query with biz_msg added to
                                    // the failure text.
                                    if (Returninfo.biz_code.ToUpper() == "SUCCESS")
                                    {
                                        // An empty payload, or one that deserializes to null, is
                                        // treated like a pending order without a progress message
                                        // and uses up one of the 12 polls.
                                        if (!string.IsNullOrEmpty(Returninfo.biz_content))
                                        {
                                            string biz_content1 = AopUtils.AesDencrypt(inspOrdertoken, Returninfo.biz_content, "utf-8");
                                            GLog.WriteLog("查询biz_content解密：" + biz_content1);
                                            var biz_content_info = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381querybiz_content>(biz_content1.ToString());
                                            if (biz_content_info != null)
                                            {
                                                // "S" returns success as "memo/payOrdNo". "W" or "U"
                                                // keeps polling, and any other status fails. The
                                                // comparison ignores case.
                                                if (biz_content_info.orderStatus.ToUpper() == "S")
                                                {
                                                    callBackAction.Invoke(1, input.Memo + "/" + biz_content_info.payOrdNo);//这里返回请求查询时传送的内容
                                                    return;
                                                }
                                                if (biz_content_info.orderStatus.ToUpper() == "W" || biz_content_info.orderStatus.ToUpper() == "U")
                                                {
                                                    callBackAction.Invoke(0, "用户支付中...");
                                                    break;
                                                }
                                                callBackAction.Invoke(2, "支付失败！");
                                                return;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        callBackAction.Invoke(2, "支付失败！" + Returninfo.biz_msg);
                                        return;
                                    }
                                }
                                else
                                {
                                    callBackAction.Invoke(2, "支付失败！");
                                    return;
                                }
                            }
                            else
                            {
                                bank381tokenParam biz_content3 = new bank381tokenParam();
                                biz_content3.grantType = "client_credentials";
                                biz_content3.appSecret = appid;
                                string biz_contentStr2 = HttpClient.SerializeObject(biz_content3);
                                getSignKeyURL = URL + "auth/getTokenAndAesKey/" + appid + "/" + "pay.inspOrder" + "/" + "0.0.2";
                                GLog.WriteLog("获取token请求地址：" + getSignKeyURL);
                                GLog.WriteLog("token请求发送:" + biz_contentStr2.ToString());
                                string result2 = HttpClient.SendData(getSignKeyURL, biz_contentStr2, null, true, 30000, 60000);
                                GLog.WriteLog("token请求已返回");
                                var returninfo2 = Newtonsoft.Json.JsonConvert.DeserializeObject<bank381tokenReturninfo>(result2.ToString());
                                if (returninfo2 != null)
                                {
                                    if (returninfo2.biz_code.ToUpper() == "SUCCESS")
                                    {
                                        if (!string.IsNullOrEmpty(returninfo2.biz_content.encryptKey))
                                        {
                                            inspOrdertoken = returninfo2.biz_content.encryptKey;
                                            int encryptKeyExpiresIn = returninfo2.biz_content.encryptKeyExpiresIn;
                                            // The expiry is computed as in GDNXPay, current local
                                            // time plus the returned seconds, and written so the
                                            // next pass of the inner loop can use the new token.
                                            string encryptKeyExpiresIn_str = System.DateTime.Now.AddSeconds(encryptKeyExpiresIn).ToString("yyyy-MM-dd HH:mm:ss");
                                            BankIniFileHelper.SetLocalSysParam("info", "inspOrdertoken", inspOrdertoken, Application.StartupPath + "\\bankinfos381.ini");
                                            BankIniFileHelper.SetLocalSysParam("info", "inspOrderTokenExpTime", encryptKeyExpiresIn_str, Application.StartupPath + "\\bankinfos381.ini");
                                        }
                                        else
                                        {
                                            callBackAction.Invoke(2, "获取token失败！");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        callBackAction.Invoke(2, "获取token失败！");
                                        return;
                                    }
                                }
                                else
                                {
                                    // A token response that cannot be parsed skips this poll's
                                    // query and goes on to the cancel check and the next
                                    // iteration.
                                    break;
                                }
                            }
                        }
                        // As in GDNXPay, the cancel flag is checked only between polls and sends a
                        // progress message followed by a final failure.
                        if (Config.IsCancelPay)
                        {
                            callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                    }
                    // All 12 polls ended without a final status, so the query reports failure
                    // without sending any further request.
                    callBackAction.Invoke(2, "支付失败！");
                    return;
                }
                catch (Exception ex)
                {
                    // Any exception in the query flow becomes a final status-2 callback carrying
                    // its message.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.GDNXQPay]时出错," + ex.Message);
                }
            });
            action.BeginInvoke("", null, null);
        }
        #endregion
    }
}
