/*
 * Runs four payment-gateway operations as static members of PayOperation: a refund followed by
 * status polling, a scan-code payment with polling, a refund of an earlier payment, and a
 * scan-code consumption with polling. Each one reads its settings from bankinfos.ini in the
 * startup folder, builds and signs a request, posts it, parses the reply and, where the result is
 * still pending, queries again every 3 seconds until a final state is reached or
 * Config.IsCancelPay is set. Results go to the Act callback as a state code and a message: 0 for
 * progress, 1 for success with an identifier, 2 for failure. bank284Pay also sends 3 when the
 * operator cancels. Each method returns as soon as its delegate is queued, so every callback runs
 * on a worker thread. Config.IsCancelPay is the only shared state; it is read here but never
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace EVMETOR.UnionPay
{

    public partial class PayOperation
    {
        #region 银联业务

        #region 新退款
        /// <summary>
        /// Starts a refund against an earlier order and then polls for the refund's outcome.
        /// para.origOrderId must hold at least three '/'-separated segments, and para.txnAmt is
        /// sent as the refund amount. The method returns at once, and all outcomes arrive through
        /// callBackAction.
        /// </summary>
        public static void ConsumptionRefund(SICHUANSCANPAY.ACPParam para, Act callBackAction)
        {
            // The null check runs on the caller's thread, so a missing callback fails right away
            // instead of inside the worker, where even the catch block depends on the callback.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // The whole operation is wrapped in this delegate and started with BeginInvoke at the
            // end of the method. Its string parameter is not used.
            Action<string> async = delegate(string str)
            {
                try
                {
                    // requestData holds the fields that are signed and posted. It is filled only
                    // after the settings below have been loaded.
                    Dictionary<string, string> requestData = new Dictionary<string, string>();

                    Dictionary<string, string> resData = new Dictionary<string, string>();

                    Dictionary<string, string> resData2 = new Dictionary<string, string>();
                    Dictionary<string, string> resData3 = new Dictionary<string, string>();
                    //银行配置信息
                    string clientId = "";
                    string secret = "";
                    string payurl = "";
                    string remark = "";
                    string returnmsg = "";
                    string mchtNo = "";

                    // All gateway settings come from bankinfos.ini in the startup folder. If the
                    // file is missing, the message is reported to the callback as state 2 and the
                    // method returns.
                    if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
                    {
                        // Each GetLocalSysParam call reads one key from the [info] section of the
                        // file and uses the third argument as the fallback when the key is absent.
                        payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        clientId = BankIniFileHelper.GetLocalSysParam("info", "clientId", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        secret = BankIniFileHelper.GetLocalSysParam("info", "secret", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        //商户终端号
                        string mchtTermId = BankIniFileHelper.GetLocalSysParam("info", "mchtTermId", "11111111",
                System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        string validTime = BankIniFileHelper.GetLocalSysParam("info", "validTime", "300",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        //订单标题
                        remark = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "示例订单",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        returnmsg = "无接口配置文件bankinfos.ini!";
                        callBackAction.Invoke(2, returnmsg);
                        return;
                    }
                    string reqSsn = "";

                    // requestNo is a 17-digit timestamp to the millisecond. Prefixed with mchtNo,
                    // it becomes this refund's serial. requestTime is the same moment to the
                    // second. Both values are sent again in every status query so that the query
                    // refers to this refund.
                    string requestNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string requestTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string origOrderid = "";
                    
                    origOrderid = para.origOrderId;

                    // With fewer than three segments, arrId[1] or arrId[2] throws
                    // IndexOutOfRangeException, and the catch block turns that into a state 2
                    // callback. A null origOrderId also ends up there. Example: "A/B/C" gives
                    // origReqSsn "B" and origReqTime "C", and segment "A" is not sent at all.
                    string[] arrId = origOrderid.Split('/');

                    reqSsn = mchtNo + requestNo;

                    requestData["service"] = "ebapOrdRefund0001";//金额交易分账退货
                    requestData["clientId"] = clientId;//客户端ID
                    requestData["secret"] = secret;//客户端密钥
                    requestData["signAlgorithm"] = "SHA256WithRSA";//签名算法
                    requestData["reqSsn"] = reqSsn;// 发送方流水号
                    requestData["reqTime"] = requestTime;// 发送方交易时间
                    requestData["origReqSsn"] = arrId[1];//原发送方流水号
                    requestData["origReqTime"] = arrId[2];//原发送方交易时间
                    requestData["mchtNo"] = mchtNo; //商户号
                    // The amount always carries two decimals. For example, 12.5 is sent as
                    // "12.50".
                    requestData["orderAmt"] = para.txnAmt.ToString("0.00");//订单金额
                    requestData["orderDesc"] = remark;//订单描述

                    GLog.WriteLog("开始退款：");

                    // Signing happens only after every field has been set, so every field is
                    // present in the dictionary when Sign processes it. A field added after this
                    // call would be left out.
                    SICHUANSCANPAY.AcpService.Sign(requestData, Encoding.UTF8);

                    // The request goes to payurl plus "/oper?". The check below treats any reply
                    // containing the marker text as a failed post and reports the whole reply as
                    // the message. Any other reply is parsed as JSON.
                    string repData = SICHUANSCANPAY.AcpService.Post(requestData, requestData, payurl + "/oper?", Encoding.UTF8, 20);
                    if (repData.Contains("post交易失败，异常"))
                    {
                        callBackAction.Invoke(2, repData);
                        return;
                    }
                    // The reply is an envelope. An outer respCode of "0000000000" means the
                    // envelope was accepted. The actual result sits in encryptData as Base64 and
                    // is decoded and parsed as a second object.
                    SICHUANSCANPAY.RETResult1 retinfo = HttpClient.DeserializeObject<SICHUANSCANPAY.RETResult1>(repData.ToString());

                    if (retinfo.respCode == "0000000000")
                    {
                        repData = SICHUANSCANPAY.SDKUtil.DecodeBase64(retinfo.encryptData);
                        GLog.WriteLog("base64解码" + repData);

                        SICHUANSCANPAY.payloadinfo1 resinfo = HttpClient.DeserializeObject<SICHUANSCANPAY.payloadinfo1>(repData);
                        // The refund counts as accepted when the code is an exact success, or when
                        // it starts with "EBAP" and characters 6 to 9 are one of eight listed
                        // values; both cases lead to polling. Because || short-circuits, an exact
                        // success never reaches Substring. Any other code shorter than 10
                        // characters throws ArgumentOutOfRangeException, which ends as state 2.
                        // Example: "EBAPxx0010" has "0010" at positions 6 to 9 and is accepted.
                        if (resinfo.respCode == "0000000000" || (resinfo.respCode.Substring(0, 4) == "EBAP" && (resinfo.respCode.Substring(6, 4) == "0002" || resinfo.respCode.Substring(6, 4) == "0010" || resinfo.respCode.Substring(6, 4) == "0011" || resinfo.respCode.Substring(6, 4) == "0012" || resinfo.respCode.Substring(6, 4) == "0020" || resinfo.respCode.Substring(6, 4) == "0021" || resinfo.respCode.Substring(6, 4) == "0022" || resinfo.respCode.Substring(6, 4) == "0045")))
                        {
                            
                            // idx numbers the attempts from 1 for the log. The sleep is skipped on
                            // the first pass, so the first query goes out immediately and later
                            // ones follow 3 seconds apart.
                            long idx = 1;
                            // Because this is a do-while loop, at least one status query is sent
                            // even if Config.IsCancelPay is already set. The flag is tested only
                            // after a full pass.
                            do
                            {
                                if (idx != 1)
                                {
                                    System.Threading.Thread.Sleep(3000);
                                }
                                callBackAction.Invoke(0, "发起交易状态查询");
                                GLog.WriteLog("第" + idx.ToString() + "次轮询请求数据：\r\n");
                                idx++;

                                Dictionary<string, string> requestData2 = new Dictionary<string, string>();

                                Dictionary<string, string> resData4 = new Dictionary<string, string>();

                                Dictionary<string, string> resData5 = new Dictionary<string, string>();

                                // The query serial is mchtNo, then "QR", then a 15-digit
                                // yyMMddHHmmssfff timestamp. It changes on every pass and never
                                // has the same form as the refund serial.
                                string requestNo2 = DateTime.Now.ToString("yyMMddHHmmssfff");
                                string requestTime2 = DateTime.Now.ToString("yyyyMMddHHmmss");

                                string reqSsn2 = mchtNo + "QR" + requestNo2;

                                requestData2["service"] = "ebapOrdQry0005";//金额交易分账查询结果
                                requestData2["clientId"] = clientId;//客户端ID
                                requestData2["secret"] = secret;//客户端密钥
                                requestData2["signAlgorithm"] = "SHA256WithRSA";//签名算法
                                requestData2["reqSsn"] = reqSsn2;// 发送方流水号
                                requestData2["reqTime"] = requestTime2;// 发送方交易时间                                
                                requestData2["mchtNo"] = mchtNo; //商户号
                                // origReqSsn and origReqTime are this refund's own reqSsn and
                                // requestTime, not the values taken from para. The query therefore
                                // asks about the refund that was just sent.
                                requestData2["origReqSsn"] = reqSsn;// 发送方流水号
                                requestData2["origReqTime"] = requestTime;// 发送方交易时间

                                SICHUANSCANPAY.AcpService.Sign(requestData2, Encoding.UTF8);

                                // Status queries go to payurl plus "/info?" and use the same
                                // failure-marker check as the refund request.
                                string repData2 = SICHUANSCANPAY.AcpService.Post(requestData2, requestData2, payurl + "/info?", Encoding.UTF8, 20);
                                if (repData2.Contains("post交易失败，异常"))
                                {
                                    callBackAction.Invoke(2, repData2);
                                    return;
                                }
                                SICHUANSCANPAY.RETResult1 retinfo2 = HttpClient.DeserializeObject<SICHUANSCANPAY.RETResult1>(repData2.ToString());

                                // The query reply is unwrapped the same way as the refund reply:
                                // the envelope is checked first, then encryptData is decoded and
                                // parsed.
                                if (retinfo2.respCode == "0000000000")
                                {
                                    repData = SICHUANSCANPAY.SDKUtil.DecodeBase64(retinfo2.encryptData);
                                    GLog.WriteLog("base64解码" + repData);

                                    SICHUANSCANPAY.querypayloadinfo1 querypayload = HttpClient.DeserializeObject<SICHUANSCANPAY.querypayloadinfo1>(repData);
                                    // orderState "00" ends with success. States "10" to "13"
                                    // report progress and lead to another pass. States "01", "02",
                                    // "03", "09" and any unlisted state end with state 2.
                                    if (querypayload.respCode == "0000000000")
                                    {
                                        if (querypayload.orderState == "00")
                                        {
                                            // The success message is this refund's serial and time
                                            // joined by '/'.
                                            callBackAction.Invoke(1, reqSsn + "/" + requestTime);
                                            return;
                                        }
                                        else if (querypayload.orderState == "10")
                                        {
                                            callBackAction.Invoke(0, "订单已受理,查询结果...");
                                        }
                                        else if (querypayload.orderState == "11")
                                        {
                                            callBackAction.Invoke(0, "订单处理中,查询结果...");
                                        }
                                        else if (querypayload.orderState == "12")
                                        {
                                            callBackAction.Invoke(0, "用户输密中,查询结果...");
                                        }
                                        else if (querypayload.orderState == "13")
                                        {
                                            callBackAction.Invoke(0, "订单处理超时,查询结果...");
                                        }
                                        else if (querypayload.orderState == "01")
                                        {
                                            callBackAction.Invoke(2, "已撤销");
                                            return;
                                        }
                                        else if (querypayload.orderState == "02")
                                        {
                                            callBackAction.Invoke(2, "已发生退款");
                                            return;
                                        }
                                        else if (querypayload.orderState == "03")
                                        {
                                            callBackAction.Invoke(2, "订单已关闭");
                                            return;
                                        }
                                        else if (querypayload.orderState == "09")
                                        {
                                            callBackAction.Invoke(2, "订单失败");
                                            return;
                                        }
                                        else
                                        {
                                            callBackAction.Invoke(2, querypayload.respMsg);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The same eight "EBAP" codes that were accepted for the
                                        // refund count as not final here: they report respMsg as
                                        // progress and another pass follows. Any other code ends
                                        // the loop. The same 10-character length requirement
                                        // applies.
                                        if (querypayload.respCode.Substring(0, 4) == "EBAP" && (querypayload.respCode.Substring(6, 4) == "0002" || querypayload.respCode.Substring(6, 4) == "0010" || querypayload.respCode.Substring(6, 4) == "0011" || querypayload.respCode.Substring(6, 4) == "0012" || querypayload.respCode.Substring(6, 4) == "0020" || querypayload.respCode.Substring(6, 4) == "0021" || querypayload.respCode.Substring(6, 4) == "0022" || querypayload.respCode.Substring(6, 4) == "0045"))
                                        { callBackAction.Invoke(0, querypayload.respMsg); }
                                        else
                                        { callBackAction.Invoke(2, querypayload.respMsg); return; }

                                    }
                                }
                                else
                                {
                                    callBackAction.Invoke(2, retinfo2.respMsg);
                                    return;
                                }



                            }
                            while (!Config.IsCancelPay);
                            // This is reached only when Config.IsCancelPay is found set after an
                            // unfinished pass. It is reported as state 2, not as a separate cancel
                            // code.
                            callBackAction.Invoke(2, "操作员关闭了查询界面,请让用户取消付款");

                        }
                        else
                        {
                            callBackAction.Invoke(2, resinfo.respMsg);
                            return;
                        }

                    }
                    else
                    {
                        callBackAction.Invoke(2, retinfo.respMsg);
                        return;

                    }



                }

                catch (Exception ex)
                {
                    // Every exception ends the operation with state 2, whether it comes from
                    // settings, a short order id, a malformed reply or the network. Nothing is
                    // rethrown, because no caller is waiting on the delegate.
                    GLog.WriteLog("消费交易失败：" + ex.Message);
                    callBackAction.Invoke(2, "消费交易失败：" + ex.Message);

                }

            };

            // BeginInvoke queues the delegate on the thread pool and the method returns
            // immediately. A UI caller has to marshal callback work back to its own thread.
            async.BeginInvoke("", null, null);
        }
        #endregion

        #region 中行284供应链支付扫码
        /// <summary>开始付款
        /// </summary>
        /// <param name="payCode">付款码</param>
        /// <param name="input">业务数据</param>
        /// <param name="callBackAction">回调方法，返回处理状态及描述</param>
        public static void bank284Pay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // Unlike ConsumptionRefund, this method does not check that bankinfos.ini exists. When
            // the file or a key is missing, every setting simply takes its fallback value.
            Action<string> async = delegate(string str)
            {
                try
                {
                    //url<gateway>http://wctest.gsbankchina.com/gspay/webservice/unitorder/scanPay</gateway>
                    #region  参数赋值
                    string payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "http://wctest.gsbankchina.com/gspay/webservice/unitorder/scanPay",
                        System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                    string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "http://wctest.gsbankchina.com/gspay/webservice/unitorder/query",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string refundUrl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "http://wctest.gsbankchina.com/gspay/webservice/unitorder/refund",
                      System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string Key = BankIniFileHelper.GetLocalSysParam("info", "key", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string appId = BankIniFileHelper.GetLocalSysParam("info", "appid", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string cusId = BankIniFileHelper.GetLocalSysParam("info", "cusid", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string Partner = BankIniFileHelper.GetLocalSysParam("info", "device", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    //商户上授权的二级分行号(选)。在此输入二级分行号，机构号将被覆盖
                    string subBranch = BankIniFileHelper.GetLocalSysParam("info", "subbranch", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    #endregion
                    // myData holds the values exactly as sent. reqsn and randomstr both take
                    // input.FlowNo, and every later status query reuses the same values, so the
                    // payment is identified by its flow number throughout.
                    bank284PayParam myData = new bank284PayParam();
                    myData.appid = appId;//商户分配的接口调用凭证
                    myData.authcode = payCode;//扫码设备读取到的付款码
                    myData.cusid = cusId;//商户的接口测试商户号
                    myData.device = Partner;//终端号
                    myData.reqsn = input.FlowNo;//商户交易请求唯一标识(同一appid下Trxid唯一)
                    myData.trxamt = input.Amount.ToString("0.00");//交易金额(商户传入的原始交易金额)
                    //付款类型判断
                    if (payCode.Substring(0, 2) == "10" || payCode.Substring(0, 2) == "11" || payCode.Substring(0, 2) == "12" ||
                           payCode.Substring(0, 2) == "13" || payCode.Substring(0, 2) == "14" || payCode.Substring(0, 2) == "15")
                    {
                        myData.paytype = "W04";//微信台式机被扫
                    }
                    else if (payCode.Substring(0, 2) == "25" || payCode.Substring(0, 2) == "26" || payCode.Substring(0, 2) == "27" ||
                       payCode.Substring(0, 2) == "28" || payCode.Substring(0, 2) == "29" || payCode.Substring(0, 2) == "30")
                    {
                        myData.paytype = "A04";//支付台式机宝被扫
                    }
                    else
                    {
                        myData.paytype = "U04";//银联二维码台式机被扫
                    }
                    myData.randomstr = input.FlowNo;//商户请求随机字符串，也可以用请求流水号代替
                    #region 生成签名
                    // key is part of the signing input but is not written into the request body
                    // below. Only the resulting sign is sent.
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    param.Add("appid", myData.appid);
                    param.Add("cusid", myData.cusid);
                    param.Add("paytype", myData.paytype);
                    param.Add("trxamt", myData.trxamt);
                    param.Add("reqsn", myData.reqsn);
                    param.Add("randomstr", myData.randomstr);
                    param.Add("device", myData.device);
                    param.Add("authcode", myData.authcode);
                    param.Add("key", Key);
                    //加密
                    myData.sign = EVMETOR.UnionPay.SwiftPass.MD5Util.createSign(param);
                    param.Add("sign", myData.sign);
                    #endregion
                    #region 参数拼接成字符串
                    // The body is a hand-built form string with the same fields, in the same
                    // order, as the signing set minus key, and with sign appended last.
                    StringBuilder s = new StringBuilder();
                    s.Append("appid=").Append(myData.appid);
                    s.Append("&cusid=").Append(myData.cusid);
                    s.Append("&paytype=").Append(myData.paytype);
                    s.Append("&trxamt=").Append(myData.trxamt);
                    s.Append("&reqsn=").Append(myData.reqsn);
                    s.Append("&randomstr=").Append(myData.randomstr);
                    s.Append("&device=").Append(myData.device);
                    s.Append("&authcode=").Append(myData.authcode);
                    s.Append("&sign=").Append(myData.sign);
                    #endregion
                    string myUrl = payUrl;
                    GLog.WriteLog("调用的接口地址：" + myUrl);
                    GLog.WriteLog("传入参数：" + s.ToString());
                    //发送scanpay支付请求
                    string responseMsg = HttpClient.Post(myUrl, s.ToString());
                    GLog.WriteLog("传出参数" + responseMsg);
                    bank284RetInfo result = HttpClient.DeserializeObject<bank284RetInfo>(responseMsg);
                    // retcode "SUCCESS" means the gateway accepted the call, and trxstatus carries
                    // the payment outcome. "3045" or "3008" means the payment is waiting and
                    // polling starts; any other status is handled at once in the else branch.
                    if (result.retcode == "SUCCESS")
                    {
                        if (result.trxstatus == "3045" || result.trxstatus == "3008")
                        {
                            // Here a plain while loop tests Config.IsCancelPay before each pass.
                            // The first pass runs without delay and later passes wait 3 seconds.
                            long idx = 0;
                            while (!Config.IsCancelPay)
                            {
                                if (idx != 0)
                                {
                                    System.Threading.Thread.Sleep(3000);
                                }
                                GLog.WriteLog("需要进行第" + (idx + 1).ToString() + "次轮询，开始组装查询接口数据");
                                idx++;
                                #region  自动查询

                                string data = string.Empty;

                                Random ran = new Random();

                                while (data.Length < 10)
                                {
                                    data += ran.Next(9).ToString();
                                }

                                string time = DateTime.Now.ToString("yyyyMMddHHmmss");

                                string Trxid = time + data;
                                // A progress callback is sent on every pass, before the query goes
                                // out.
                                callBackAction.Invoke(0, "正在等待用户支付...");
                                //生成签名
                                param = new Dictionary<string, string>();
                                param.Add("appid", myData.appid);
                                param.Add("cusid", myData.cusid);
                                param.Add("reqsn", myData.reqsn);
                                param.Add("randomstr", myData.randomstr);
                                param.Add("key", Key);
                                //加密
                                myData.sign = EVMETOR.UnionPay.SwiftPass.MD5Util.createSign(param);
                                param.Add("sign", myData.sign);

                                s = new StringBuilder();
                                s.Append("appid=").Append(myData.appid);
                                s.Append("&cusid=").Append(myData.cusid);
                                s.Append("&reqsn=").Append(myData.reqsn);
                                s.Append("&randomstr=").Append(myData.randomstr);
                                s.Append("&sign=").Append(myData.sign);
                                #endregion
                                myUrl = queryUrl;
                                GLog.WriteLog("调用的接口地址：" + myUrl);
                                GLog.WriteLog("传入参数：" + s.ToString());
                                //发送scanpay支付查询请求
                                responseMsg = HttpClient.Post(myUrl, s.ToString());
                                GLog.WriteLog("传出参数" + responseMsg);
                                result = HttpClient.DeserializeObject<bank284RetInfo>(responseMsg);
                                //定时查询返回结果
                                if (result.retcode == "SUCCESS")
                                {
                                    // "0000" ends with success and returns trxid. "3045" or "3008"
                                    // means the payment is still waiting, so progress is reported
                                    // and the loop continues. Any other status ends with failure
                                    // and errmsg.
                                    switch (result.trxstatus)
                                    {

                                        case "0000":
                                            //付款成功
                                            callBackAction.Invoke(1, result.trxid);
                                            return;
                                        case "3045":
                                        case "3008":
                                            callBackAction.Invoke(0, "待支付!" + result.errmsg);
                                            break;
                                        default:
                                            callBackAction.Invoke(2, "支付失败！" + result.errmsg);
                                            return;
                                    }
                                }
                                else
                                {
                                    // A query whose retcode is not "SUCCESS" stops polling
                                    // immediately; it is not retried.
                                    callBackAction.Invoke(2, "支付失败！" + result.retmsg);
                                    return;
                                }



                                // The flag is checked right after each query's result. A
                                // cancellation set during a pass is reported here with state 3,
                                // the only use of that state in these methods.
                                if (Config.IsCancelPay)
                                {
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction.Invoke(3, "用户取消了付款");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // When the first reply is not "waiting", "0000" means immediate
                            // success with trxid. Every other status is a failure reported with
                            // errmsg.
                            if (result.trxstatus == "0000")
                            {//中行284继续无返回订单号
                                callBackAction.Invoke(1, result.trxid);
                            }
                            else
                            {
                                callBackAction.Invoke(2, "支付失败！" + result.errmsg);
                            }


                            return;
                        }
                    }
                    else
                    {
                        // When retcode is not "SUCCESS", retcode and retmsg are logged and retmsg
                        // is passed on in the failure message.
                        GLog.WriteLog("返回码：" + result.retcode + ",返回码说明：" + result.retmsg);
                        callBackAction.Invoke(2, "付款失败！" + result.retmsg);
                        return;
                    }
                }
              
                catch (Exception ex)
                {
                    // Any exception, including a short payCode or an unparsable reply, ends with
                    // state 2.
                    GLog.WriteLog("执行[FrmWaitFlb284.Pay]时出错," + ex.Message);
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    return;
                }

            };

            async.BeginInvoke("", null, null);
        }
        /// <summary>
        /// 支付退款284
        /// </summary>
        /// <param name="input">退款数据，Memo中首段为要退款的交易ID</param>
        /// <param name="callBackAction">回调方法，返回处理状态及描述</param>
        public static void bank284Refund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // Refunds are a single call with no polling. The outcome is decided from the refund
            // reply alone.
            Action<string> async = delegate(string str)
            {
                try
                {

                    #region  参数赋值
                    // input.Memo must split into at least three '/'-separated segments, and only
                    // the first is used, as the id of the transaction to refund. For example,
                    // "T1/a/b" sends oldtrxid "T1", while "T1/a" is rejected with state 2 before
                    // any setting is read. A null Memo throws and ends in the catch block.
                    string[] strMemo = input.Memo.Split('/');
                    string orgTrxId = string.Empty;
                    string djbhFlag = string.Empty; //单据处理标志
                    string czyxh = string.Empty;   //操作员
                    string shxtksqm = string.Empty; //授权码
                    if (strMemo.Length >= 3)
                    {
                        orgTrxId = strMemo[0];
                    }
                    else
                    {
                        callBackAction.Invoke(2, "退款信息有误！");
                        return;
                    }
                    // The progress callback is sent only after the Memo has passed validation and
                    // before any network work begins.
                    callBackAction.Invoke(0, "正在进行退款操作...");
                    // The same keys as bank284Pay are read, but only refundUrl is used as the
                    // address here.
                    string payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "http://wctest.gsbankchina.com/gspay/webservice/unitorder/scanPay",
                        System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                    string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "http://wctest.gsbankchina.com/gspay/webservice/unitorder/query",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string refundUrl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "http://wctest.gsbankchina.com/gspay/webservice/unitorder/refund",
                 System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string Key = BankIniFileHelper.GetLocalSysParam("info", "key", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string appId = BankIniFileHelper.GetLocalSysParam("info", "appid", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string cusId = BankIniFileHelper.GetLocalSysParam("info", "cusid", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    string Partner = BankIniFileHelper.GetLocalSysParam("info", "device", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    //商户上授权的二级分行号(选)。在此输入二级分行号，机构号将被覆盖
                    string subBranch = BankIniFileHelper.GetLocalSysParam("info", "subbranch", "",
                    System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    #endregion
                    bank284RefParam myData = new bank284RefParam();
                    myData.appid = appId;//商户分配的接口调用凭证
                    myData.cusid = cusId;//商户的接口测试商户号
                    myData.device = Partner;//终端号
                    // reqsn and randomstr take this refund's own FlowNo. The payment being
                    // refunded is identified only by oldtrxid. trxamt is the refund amount with
                    // two decimals.
                    myData.reqsn = input.FlowNo;//商户交易请求唯一标识(同一appid下Trxid唯一)
                    myData.trxamt = input.Amount.ToString("0.00");//交易金额(商户传入的原始交易金额)
                    myData.randomstr = input.FlowNo;//商户请求随机字符串，也可以用请求流水号代替
                    #region 生成签名
                    // The signing set includes oldtrxid and omits paytype and authcode. The body
                    // below lists the same fields in the same order, minus key and with sign last.
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    param.Add("appid", myData.appid);
                    param.Add("cusid", myData.cusid);
                    param.Add("device", myData.device);
                    param.Add("trxamt", myData.trxamt);
                    param.Add("reqsn", myData.reqsn);
                    param.Add("oldtrxid", orgTrxId);
                    param.Add("randomstr", myData.randomstr);
                    param.Add("key", Key);
                    //加密
                    myData.sign = EVMETOR.UnionPay.SwiftPass.MD5Util.createSign(param);
                    param.Add("sign", myData.sign);
                    #endregion
                    #region 参数拼接成字符串
                    StringBuilder s = new StringBuilder();
                    s.Append("appid=").Append(myData.appid);
                    s.Append("&cusid=").Append(myData.cusid);
                    s.Append("&device=").Append(myData.device);
                    s.Append("&trxamt=").Append(myData.trxamt);
                    s.Append("&reqsn=").Append(myData.reqsn);
                    s.Append("&oldtrxid=").Append(orgTrxId);
                    s.Append("&randomstr=").Append(myData.randomstr);
                    s.Append("&sign=").Append(myData.sign);
                    #endregion
                    string myUrl = refundUrl;
                    GLog.WriteLog("调用的接口地址：" + myUrl);
                    GLog.WriteLog("传入参数：" + s.ToString());
                    //发送scanpay支付请求
                    string responseMsg = HttpClient.Post(myUrl, s.ToString());
                    // The reply is parsed before it is logged, so a reply that fails to parse goes
                    // to the catch block without being written to the log first.
                    bank284RetInfo result = HttpClient.DeserializeObject<bank284RetInfo>(responseMsg);
                    GLog.WriteLog("传出参数" + responseMsg);
                    GLog.WriteLog("返回码：" + result.retcode + ",返回码说明：" + result.errmsg);
                    if (result.retcode == "SUCCESS")//接口返回
                    {
                        // Only "0000" counts as a successful refund and returns trxid. Every other
                        // status ends at once with errmsg.
                        switch (result.trxstatus)
                        {
                            case "0000":  //退款成功
                                callBackAction.Invoke(1, result.trxid);
                                break;
                            default:
                                callBackAction.Invoke(2, "退款失败！" + result.errmsg);
                                return;
                        }
                    }
                    else
                    {
                        //接口返回异常
                        callBackAction.Invoke(2, "失败！" + result.errmsg);
                        GLog.WriteLog("付款失败！" + result.errmsg);
                        return;
                    }

                }

                catch (Exception ex)
                {
                    // Every exception ends with state 2, and the message is prefixed the same way
                    // as the non-success reply.
                    GLog.WriteLog("执行[FrmWaitFlb284.Refund]时出错," + ex.Message);
                    callBackAction.Invoke(2, "失败！" + ex.Message);
                    return;
                }
            };

            async.BeginInvoke("", null, null);
        }
        #endregion

        #region 宁波银行扫码
        /// <summary>
        /// Runs a scan-code consumption: para.qrcode is sent as the auth code, para.orderId as the
        /// unique trace number and para.txnAmt as the total. On success the callback receives
        /// orderId and the gateway's out_trade_id joined by '/'.
        /// </summary>
        public static void NBConsumption(SICHUANSCANPAY.ACPParam para, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            Action<string> async = delegate(string str)
            {
                // orderinfo is declared outside the try block so the catch block can pass it on.
                // It stays empty if an exception occurs before it is set from para.orderId.
                string orderinfo = "";
                try
                {
                    Dictionary<string, string> requestData = new Dictionary<string, string>();

                    //银行配置信息
                    string secret = "";
                    string payurl = "";
                    string remark = "";
                    string returnmsg = "";
                    string mchtNo = "";
                    string shop_id = "";
                    string staff_id = "";

                    if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
                    {
                        // secret is read here as the private key for RSA2 signing. It goes through
                        // AlipaySignature.RSAPrivateKeyJava2DotNet before being handed to the
                        // signer.
                        payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        secret = BankIniFileHelper.GetLocalSysParam("info", "secret", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "",
                            System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        shop_id = BankIniFileHelper.GetLocalSysParam("info", "shop_id", "",
                   System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        remark = BankIniFileHelper.GetLocalSysParam("info", "remark", "示例订单",
                         System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        staff_id = BankIniFileHelper.GetLocalSysParam("info", "staff_id", "",
                   System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        // As in ConsumptionRefund, a missing settings file is reported to the
                        // callback as state 2.
                        returnmsg = "无接口配置文件bankinfos.ini!";
                        callBackAction.Invoke(2, returnmsg);
                        return;
                    }

                    string requestNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    orderinfo = para.orderId;
                    requestData["tran_code"] = "isScan";  //交易码
                    requestData["mchnt_cd"] = mchtNo;  //商户号
                    requestData["staff_id"] = staff_id;  //操作员
                    requestData["shop_id"] = shop_id;  //门店号
                    requestData["trace_no"] = para.orderId;  //交易唯一号
                    // total_fee uses the default ToString of para.txnAmt, not the fixed "0.00"
                    // format used by the other methods.
                    requestData["total_fee"] = para.txnAmt.ToString();
                    requestData["auth_code"] = para.qrcode;  //     授权码
                    requestData["remark"] = remark;  //订单备注

                    GLog.WriteLog("开始交易：");

                    // The link string is built from the fields set so far and then signed with
                    // RSA2. sign is added only afterwards, so it is not part of the signed text.
                    // The query below repeats the same steps.
                    string linkstr = AlipaySignature.CreateLinkString_new(requestData, true, false, Encoding.UTF8);
                    requestData["sign"] = EVMETOR.UnionPay.ICBCPay.IcbcSignature.sign(linkstr, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(secret), "utf-8", "");

                    // The whole dictionary, sign included, is serialized to JSON and posted with
                    // JSON content types.
                    string Req = HttpClient.SerializeObject(requestData);
                    GLog.WriteLog("支付接口传入数据：" + Req);
                    string payRSP = HttpClient.SendData_Ex(payurl + "?Content-Type=application/json", Req, null, "application/json", "application/json", true, 20000, 20000);
                    GLog.WriteLog("支付接口返回结果" + payRSP);
                    NBretinforeject retinfo = HttpClient.DeserializeObject<NBretinforeject>(payRSP.ToString());

                    // return_code "00" means the request was accepted. trans_status "02" is an
                    // immediate success. Any other status goes straight to polling without being
                    // examined first.
                    if (retinfo.return_code == "00" )
                    {
                        if (retinfo.trans_status == "02")
                        {
                            callBackAction.Invoke(1, orderinfo + "/" + retinfo.out_trade_id);
                            return;
                        }
           
                        // This loop exits only through a return. Cancellation is tested at the top
                        // of every pass, including the first, so a flag that is already set stops
                        // the loop before any query and is reported as state 2.
                        long idx = 1;
                        while (true)
                        {
                            if (Config.IsCancelPay)
                            {
                                GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                                callBackAction.Invoke(2, "操作员关闭了查询界面,请让用户取消付款");
                                return;

                            }
                            if (idx != 1)
                            {
                                System.Threading.Thread.Sleep(3000);
                            }
                            callBackAction.Invoke(0, "发起交易状态查询");
                            GLog.WriteLog("第" + idx.ToString() + "次轮询请求数据：\r\n");
                            idx++;

                            Dictionary<string, string> requestData2 = new Dictionary<string, string>();



                            string requestNo2 = DateTime.Now.ToString("yyMMddHHmmssfff");

                            string reqSsn2 = mchtNo + "QR" + requestNo2;

                            // The query identifies the order by trace_no and by the out_trade_id
                            // from the first reply. That first value is reused on every pass.
                            requestData2["tran_code"] = "queryOrderStatus";//交易查询接口
                            requestData2["mchnt_cd"] = mchtNo;  //商户号
                            requestData2["trace_no"] = orderinfo;  //交易唯一号
                            requestData2["out_trade_id"] = retinfo.out_trade_id;  //支付服务返回的外部订单号

                            string linkstr2 = AlipaySignature.CreateLinkString_new(requestData2, true, false, Encoding.UTF8);
                            requestData2["sign"] = EVMETOR.UnionPay.ICBCPay.IcbcSignature.sign(linkstr2, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(secret), "utf-8", "");

                            string Req2 = HttpClient.SerializeObject(requestData2);
                            GLog.WriteLog("查询接口传入数据：" + Req2);
                            string payRSP2 = HttpClient.SendData_Ex(payurl + "?Content-Type=application/json", Req2, null, "application/json", "application/json", true, 20000, 20000);
                            GLog.WriteLog("查询接口返回结果" + payRSP2);
                            NBretinforeject retinfo2 = HttpClient.DeserializeObject<NBretinforeject>(payRSP2.ToString());

                            // "02" ends with success. "00" and "01" report progress and lead to
                            // another pass. Any other state ends with the status code and its
                            // description joined together.
                            if (retinfo2.return_code == "00")
                            {
                                if (retinfo2.trans_status == "02")
                                {
                                    callBackAction.Invoke(1, orderinfo + "/" + retinfo2.out_trade_id);
                                    return;
                                }
                                else if (retinfo2.trans_status == "00" || retinfo2.trans_status == "01")
                                {
                                    callBackAction.Invoke(0, "交易支付中...");
                                }
                                else
                                {
                                    callBackAction.Invoke(2, retinfo2.trans_status+retinfo2.trans_status_desc);
                                    return;
                                }

                                

                            }
                            else
                            {
                                // A query with a return_code other than "00" ends polling
                                // immediately with return_msg.
                                callBackAction.Invoke(2, retinfo2.return_msg);
                                return;
                            }

                        }



                    }

                    else
                    {
                        callBackAction.Invoke(2, retinfo.return_msg);
                         return;

                    }


                }
                catch (Exception ex)
                {

                    // When HttpClient.ContainsSpecMsg recognizes the exception message, nothing is
                    // reported here. After a 2-second wait, orderinfo and the callback are handed
                    // to NBConsumptionquery, which takes over reporting. This can happen from the
                    // first request or from any polling pass. Every other exception ends with
                    // state 2.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {//超时，异常
                        GLog.WriteLog("执行[FrmWaitFlb292.Pay]时出错!" + ex.Message + "转入异常查询！");
                        System.Threading.Thread.Sleep(2000);
                        NBConsumptionquery(orderinfo, callBackAction);

                    }
                    else
                    {
                        callBackAction.Invoke(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb292.Pay]时出错" + ex.Message);
                        return;
                    }
                }

            };

            // Like the other methods, this queues the delegate with BeginInvoke and returns before
            // any request is made.
            async.BeginInvoke("", null, null);
        }
        #endregion
        #endregion
    }
}
