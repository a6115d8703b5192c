/*
 * Runs a payment-service client configured from YZYYF.ini in the application's startup folder. It
 * covers four jobs: taking a coded payment, polling an existing order, refunding, and sending the
 * agetId–custId link request. The three public operations hand their work to a background delegate
 * and report only through callBackAction, with status 0 for progress, 1 for success and 2 for
 * failure. Most requests follow one path: fill a parameter object, copy its fields into a
 * dictionary, build a string to sign, hash it with SHA256, pass the digest and publicKey through
 * encryptData, store the result as sign, serialize the object and post it as JSON. Before a
 * payment, query or refund, YZYYFAgetToCust is run while agettocustflag is "0", and the caller
 * then writes "1" so later calls skip it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.ICBCPay;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        /// <summary>
        /// Starts a payment for input.Amount with the customer's code input.PayCode under order
        /// number input.FlowNo, then returns at once; the outcome arrives later through
        /// callBackAction. A null callback is rejected here, on the caller's thread, before any
        /// work is queued. Every later failure, including exceptions inside the worker, is reported
        /// as status 2 instead of being thrown.
        /// </summary>
        public static void YZYYFPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // BeginInvoke on this delegate runs the body on a thread-pool thread, so
            // callBackAction is invoked from that worker thread, not from the caller's. The string
            // parameter is unused; "" is passed only to fit the delegate's signature.
            new Action<string>(delegate (string str)
            {
                try
                {
                    // Every setting is read fresh from the ini file on each call, so edits to
                    // YZYYF.ini take effect on the next payment without a restart. The third
                    // argument, "", is passed as the default for a missing key.
                    string payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string latitude = BankIniFileHelper.GetLocalSysParam("info", "latitude", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string longitude = BankIniFileHelper.GetLocalSysParam("info", "longitude", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string agetId = BankIniFileHelper.GetLocalSysParam("info", "agetId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string custId = BankIniFileHelper.GetLocalSysParam("info", "custId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string driveNo = BankIniFileHelper.GetLocalSysParam("info", "driveNo", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string tradingIp = BankIniFileHelper.GetLocalSysParam("info", "tradingIp", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string custLogin = BankIniFileHelper.GetLocalSysParam("info", "custLogin", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string publicKey = BankIniFileHelper.GetLocalSysParam("Info", "publicKey", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string access = BankIniFileHelper.GetLocalSysParam("Info", "access", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string type = BankIniFileHelper.GetLocalSysParam("Info", "type", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    // Taken once, so the signed string and the serialized request carry the same
                    // timestamp; the format has second precision.
                    string timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    GLog.WriteLog("交易开始:");
                    // An empty flag is treated as "0", and only the exact text "0" triggers the
                    // link step; any other value, including unexpected text, skips it.
                    string agetToCustFlag = BankIniFileHelper.GetLocalSysParam("info", "agettocustflag", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    if (string.IsNullOrEmpty(agetToCustFlag))
                    {
                        agetToCustFlag = "0";
                    }
                    if (agetToCustFlag == "0")
                    {
                        // A null or empty result is mapped to "0" below, so only a non-empty value
                        // other than "0" counts as success; YZYYFAgetToCust itself returns either
                        // "1" or "0" on every path.
                        string bindResult = YZYYFAgetToCust();
                        if (string.IsNullOrEmpty(bindResult))
                        {
                            bindResult = "0";
                        }
                        if (bindResult == "0")
                        {
                            callBackAction(2, "支付失败！虚拟机构关联商户失败");
                            return;
                        }
                        // Storing "1" means the link request is sent only until one succeeds;
                        // clearing the key or setting it back to "0" forces a new link attempt on
                        // the next call.
                        BankIniFileHelper.SetLocalSysParam("info", "agettocustflag", "1", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    }
                    bank371PayParam payParam = new bank371PayParam();
                    payParam.access = access;
                    payParam.latitude = latitude;
                    payParam.longitude = longitude;
                    payParam.agetId = agetId;
                    payParam.custId = custId;
                    payParam.driveNo = driveNo;
                    payParam.tradingIp = tradingIp;
                    payParam.custLogin = custLogin;
                    payParam.type = type;
                    // The amount is scaled by 100, so 12.34 becomes "1234". Convert.ToInt32 on a
                    // decimal rounds half to even, so 0.125 gives 12.5 and then 12. A value beyond
                    // the int range throws OverflowException, which the catch reports as status 2.
                    payParam.txamt = Convert.ToInt32(input.Amount * 100m).ToString();
                    // Both amount fields carry the same scaled value.
                    payParam.txamtOrder = Convert.ToInt32(input.Amount * 100m).ToString();
                    payParam.code = input.PayCode;
                    payParam.orderNo = input.FlowNo;
                    payParam.timeStamp = timeStamp;
                    payParam.version = "1.0.0";
                    // The dictionary is filled from the object's own fields after they are all
                    // set, so the signed string and the posted JSON hold the same values. A field
                    // added to the request would need a matching entry here to be covered by the
                    // signature.
                    Dictionary<string, string> signParams = new Dictionary<string, string>();
                    signParams.Add("access", payParam.access);
                    signParams.Add("latitude", payParam.latitude);
                    signParams.Add("longitude", payParam.longitude);
                    signParams.Add("agetId", payParam.agetId);
                    signParams.Add("custId", payParam.custId);
                    signParams.Add("driveNo", payParam.driveNo);
                    signParams.Add("tradingIp", payParam.tradingIp);
                    signParams.Add("custLogin", payParam.custLogin);
                    signParams.Add("type", payParam.type);
                    signParams.Add("txamt", payParam.txamt);
                    signParams.Add("txamtOrder", payParam.txamtOrder);
                    signParams.Add("code", payParam.code);
                    signParams.Add("orderNo", payParam.orderNo);
                    signParams.Add("timeStamp", payParam.timeStamp);
                    signParams.Add("version", payParam.version);
                    // The signature is built in three steps. The parameters become one link
                    // string, SHA256 hashes it, and encryptData transforms that digest with the
                    // configured publicKey; the final text is what the server receives in sign.
                    string prestr = AlipaySignature.CreateLinkString_new(signParams, onlySignString: true, false, Encoding.UTF8);
                    GLog.WriteLog("加签串：" + prestr);
                    string sign = IcbcSignature.SHA256(prestr);
                    GLog.WriteLog("SHA256加签：" + sign);
                    sign = IcbcSignature.encryptData(sign, publicKey, "UTF-8");
                    GLog.WriteLog("加签生成Sign签名:" + sign);
                    payParam.sign = sign;
                    signParams.Add("sign", payParam.sign);
                    GLog.WriteLog("调用的接口地址：" + payUrl);
                    // The serialized object, including sign, is the request body; the third
                    // argument to HttpReqJson is 20 in every call in this file.
                    string requestJson = HttpClient.SerializeObject_new(payParam);
                    GLog.WriteLog("请求报文：" + requestJson);
                    string responseJson = HttpClient.HttpReqJson(payUrl, requestJson, 20);
                    GLog.WriteLog("响应报文：" + responseJson);
                    // A null or empty reply skips parsing and reaches the failure at the end of
                    // this block.
                    if (!string.IsNullOrEmpty(responseJson) && responseJson != "")
                    {
                        // The cast throws if the reply is JSON but not an object. A missing code
                        // or msg makes the JObject indexer return null, so ToString throws; both
                        // cases land in the catch as status 2.
                        JObject json = (JObject)JsonConvert.DeserializeObject(responseJson.ToString());
                        string code = json["code"].ToString();
                        string msg = json["msg"].ToString();
                        // Contains is used rather than equality, so any code that includes 000000
                        // counts as success. The result joins the local FlowNo and the server's
                        // data.orderNo with '/', so FlowNo A1 and orderNo B2 give "A1/B2".
                        if (code.Contains("000000"))
                        {
                            GLog.WriteLog("付款成功！");
                            callBackAction(1, input.FlowNo + "/" + json["data"]["orderNo"].ToString().Trim());
                            return;
                        }
                        // Only a code containing 222222 leads to status polling; any other code
                        // fails at once, with the code and msg appended.
                        if (!code.Contains("222222"))
                        {
                            callBackAction(2, "付款失败！通信响应码：" + code + msg);
                            return;
                        }
                        // queryCount counts the queries already sent. On the first pass the count
                        // is 0, so there is no sleep, the query is sent and the count becomes 1.
                        // The second and third passes sleep 10 seconds first and end at 2 and 3.
                        // The fourth pass sees 3 and fails, so at most three queries are sent.
                        long queryCount = 0L;
                        do
                        {
                            // This check comes before sleeping and sending, so the third query's
                            // pending reply still reaches the cancel check in the while condition
                            // before this failure fires.
                            if (queryCount == 3)
                            {
                                callBackAction(2, "付款失败！支付后查询三次支付状态无响应");
                                return;
                            }
                            if (queryCount != 0)
                            {
                                Thread.Sleep(10000);
                            }
                            GLog.WriteLog("需要进行第" + (queryCount + 1).ToString() + "次轮询，开始组装查询接口数据");
                            queryCount++;
                            // A progress message goes out before each query and again after each
                            // pending reply.
                            callBackAction(0, "正在等待用户支付...");
                            string queryTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            bank371PayQParam queryParam = new bank371PayQParam();
                            // The query looks up the order by the same FlowNo used in the payment,
                            // with its own fresh timestamp and signature.
                            queryParam.orderNo = input.FlowNo;
                            queryParam.agetId = agetId;
                            queryParam.custId = custId;
                            queryParam.custLogin = custLogin;
                            queryParam.timeStamp = queryTimeStamp;
                            queryParam.version = "1.0.0";
                            Dictionary<string, string> querySignParams = new Dictionary<string, string>();
                            querySignParams.Add("orderNo", queryParam.orderNo);
                            querySignParams.Add("agetId", queryParam.agetId);
                            querySignParams.Add("custId", queryParam.custId);
                            querySignParams.Add("custLogin", queryParam.custLogin);
                            querySignParams.Add("timeStamp", queryParam.timeStamp);
                            querySignParams.Add("version", queryParam.version);
                            string queryPrestr = AlipaySignature.CreateLinkString_new(querySignParams, onlySignString: true, false, Encoding.UTF8);
                            GLog.WriteLog("加签串" + queryPrestr);
                            string querySign = IcbcSignature.SHA256(queryPrestr);
                            GLog.WriteLog("SHA256加签：" + querySign);
                            querySign = IcbcSignature.encryptData(querySign, publicKey, "UTF-8");
                            GLog.WriteLog("加签生成Sign签名:" + querySign);
                            queryParam.sign = querySign;
                            querySignParams.Add("sign", queryParam.sign);
                            GLog.WriteLog("调用的接口地址：" + queryUrl);
                            string queryRequest = HttpClient.SerializeObject_new(queryParam);
                            GLog.WriteLog("请求报文：" + queryRequest);
                            string queryResponse = HttpClient.HttpReqJson(queryUrl, queryRequest, 20);
                            GLog.WriteLog("响应报文：" + queryResponse);
                            // Unlike the first reply, an empty query reply ends the payment here
                            // with its own failure message.
                            if (string.IsNullOrEmpty(queryResponse) || !(queryResponse != ""))
                            {
                                callBackAction(2, "付款失败！支付接口没有响应信息");
                                return;
                            }
                            JObject queryJson = (JObject)JsonConvert.DeserializeObject(queryResponse.ToString());
                            string queryCode = queryJson["code"].ToString();
                            string queryMsg = queryJson["msg"].ToString();
                            if (queryCode.Contains("000000"))
                            {
                                GLog.WriteLog("付款成功！");
                                callBackAction(1, input.FlowNo + "/" + queryJson["data"]["orderNo"].ToString().Trim());
                                return;
                            }
                            // A pending code falls through to the next pass; any code that is
                            // neither success nor pending fails here.
                            if (!queryCode.Contains("222222"))
                            {
                                callBackAction(2, "支付失败！通信响应码：" + queryCode + queryMsg);
                                return;
                            }
                            callBackAction(0, "正在等待用户支付...");
                        } while (!Config.IsCancelPay);
                        // Cancellation sends the same text twice, first as progress (0) and then
                        // as the final failure (2).
                        callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                        GLog.WriteLog("操作员取消交易.");
                        callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                        return;
                    }
                    // Reached only when the first payment reply is null or empty.
                    callBackAction(2, "付款失败！支付接口没有响应信息");
                }
                catch (Exception ex)
                {
                    // Any exception from reading settings, signing, the HTTP call or parsing ends
                    // here, and only ex.Message is passed on and logged.
                    callBackAction(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[YZYYFPay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls the status of an existing order whose number is taken from input.Memo, reporting
        /// through callBackAction as YZYYFPay does; it sends no payment itself. Unlike the polling
        /// inside YZYYFPay, it has no query cap. It stops only on a success, a non-pending reply,
        /// an empty reply, an exception or a cancel.
        /// </summary>
        public static void YZYYFQPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string agetId = BankIniFileHelper.GetLocalSysParam("info", "agetId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string custId = BankIniFileHelper.GetLocalSysParam("info", "custId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string custLogin = BankIniFileHelper.GetLocalSysParam("info", "custLogin", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string publicKey = BankIniFileHelper.GetLocalSysParam("Info", "publicKey", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    GLog.WriteLog("开始组装查询接口数据！");
                    string agetToCustFlag = BankIniFileHelper.GetLocalSysParam("info", "agettocustflag", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    if (string.IsNullOrEmpty(agetToCustFlag))
                    {
                        agetToCustFlag = "0";
                    }
                    if (agetToCustFlag == "0")
                    {
                        // The link step runs here too, so a query made before any payment still
                        // sets agettocustflag.
                        string bindResult = YZYYFAgetToCust();
                        if (string.IsNullOrEmpty(bindResult))
                        {
                            bindResult = "0";
                        }
                        if (bindResult == "0")
                        {
                            callBackAction(2, "支付失败！虚拟机构关联商户失败");
                            return;
                        }
                        BankIniFileHelper.SetLocalSysParam("info", "agettocustflag", "1", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    }
                    // These locals are declared outside the loop but reassigned on every pass, so
                    // each query gets a fresh timestamp and signature.
                    long queryCount = 0L;
                    string queryTimeStamp;
                    bank371PayQParam queryParam;
                    Dictionary<string, string> signParams;
                    string prestr;
                    string sign;
                    string requestJson;
                    do
                    {
                        // The first query is sent at once; every later one waits 10 seconds first.
                        if (queryCount != 0)
                        {
                            Thread.Sleep(10000);
                        }
                        GLog.WriteLog("需要进行第" + (queryCount + 1).ToString() + "次轮询，开始组装查询接口数据");
                        queryCount++;
                        queryTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        queryParam = new bank371PayQParam();
                        // Memo holds the order number to query, and the success message echoes it
                        // in place of FlowNo, so Memo A1 with data.orderNo B2 reports "A1/B2".
                        queryParam.orderNo = input.Memo;
                        queryParam.agetId = agetId;
                        queryParam.custId = custId;
                        queryParam.custLogin = custLogin;
                        queryParam.timeStamp = queryTimeStamp;
                        queryParam.version = "1.0.0";
                        signParams = new Dictionary<string, string>();
                        signParams.Add("orderNo", queryParam.orderNo);
                        signParams.Add("agetId", queryParam.agetId);
                        signParams.Add("custId", queryParam.custId);
                        signParams.Add("custLogin", queryParam.custLogin);
                        signParams.Add("timeStamp", queryParam.timeStamp);
                        signParams.Add("version", queryParam.version);
                        prestr = AlipaySignature.CreateLinkString_new(signParams, onlySignString: true, false, Encoding.UTF8);
                        GLog.WriteLog("加签串" + prestr);
                        sign = IcbcSignature.SHA256(prestr);
                        GLog.WriteLog("SHA256加签：" + sign);
                        sign = IcbcSignature.encryptData(sign, publicKey, "UTF-8");
                        GLog.WriteLog("加签生成Sign签名:" + sign);
                        queryParam.sign = sign;
                        signParams.Add("sign", queryParam.sign);
                        GLog.WriteLog("调用的接口地址：" + queryUrl);
                        requestJson = HttpClient.SerializeObject_new(queryParam);
                        GLog.WriteLog("请求报文：" + requestJson);
                        string responseJson = HttpClient.HttpReqJson(queryUrl, requestJson, 20);
                        GLog.WriteLog("响应报文：" + responseJson);
                        if (!string.IsNullOrEmpty(responseJson) && responseJson != "")
                        {
                            JObject json = (JObject)JsonConvert.DeserializeObject(responseJson.ToString());
                            string code = json["code"].ToString();
                            string msg = json["msg"].ToString();
                            if (code.Contains("000000"))
                            {
                                GLog.WriteLog("付款成功！");
                                callBackAction(1, input.Memo + "/" + json["data"]["orderNo"].ToString().Trim());
                                return;
                            }
                            // In a do-while, continue jumps to the while condition, so a pending
                            // reply checks Config.IsCancelPay before the next pass. This is the
                            // only path that loops.
                            if (code.Contains("222222"))
                            {
                                callBackAction(0, "正在等待用户支付...");
                                continue;
                            }
                            callBackAction(2, "付款订单查询失败！通信响应码：" + code + msg);
                        }
                        else
                        {
                            callBackAction(2, "付款订单查询失败！支付接口没有响应信息");
                        }
                        // Success returns earlier, so reaching this return means a failure was
                        // just reported; one reply that is neither success nor pending ends the
                        // polling.
                        return;
                    }
                    while (!Config.IsCancelPay);
                    // Reached only when the cancel flag is seen after a pending reply; the same
                    // text is then sent as progress and as failure.
                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                }
                catch (Exception ex)
                {
                    // The catch uses status 2 for every exception, such as a malformed reply or a
                    // missing code field.
                    callBackAction(2, "支付订单查询失败！" + ex.Message);
                    GLog.WriteLog("执行[YZYYFQPay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Refunds input.Amount against a paid order whose pay type and order number are packed
        /// into input.Memo, then follows the refund status until it settles. Results arrive through
        /// callBackAction on a worker thread. The refund gets its own new order number, and the
        /// status queries use that number rather than the original payment's.
        /// </summary>
        public static void YZYYFRefund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    string refundUrl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string refundQueryUrl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string agetId = BankIniFileHelper.GetLocalSysParam("info", "agetId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string custId = BankIniFileHelper.GetLocalSysParam("info", "custId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string custLogin = BankIniFileHelper.GetLocalSysParam("info", "custLogin", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string publicKey = BankIniFileHelper.GetLocalSysParam("Info", "publicKey", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string timeStamp2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // This is a 17-digit millisecond timestamp; with a three-character suffix the
                    // refund number is 20 characters long, for example the 17 digits followed by
                    // posno 012.
                    string orderTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string posNo = BankIniFileHelper.GetLocalSysParam("info", "posno", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    string posSuffix;
                    // posno is used only when it is exactly three characters long. Otherwise
                    // Random.Next(100, 999) gives a value from 100 to 998, because the upper bound
                    // is exclusive.
                    if (!string.IsNullOrEmpty(posNo) && posNo != "" && posNo.Length == 3)
                    {
                        posSuffix = posNo;
                    }
                    else
                    {
                        posSuffix = new Random().Next(100, 999).ToString();
                    }
                    string refundOrderNo = orderTime + posSuffix;
                    GLog.WriteLog("开始组装退款接口数据！");
                    // The same link step as in the payment runs before the refund, with the same
                    // flag handling.
                    string agetToCustFlag = BankIniFileHelper.GetLocalSysParam("info", "agettocustflag", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    if (string.IsNullOrEmpty(agetToCustFlag))
                    {
                        agetToCustFlag = "0";
                    }
                    if (agetToCustFlag == "0")
                    {
                        string bindResult = YZYYFAgetToCust();
                        if (string.IsNullOrEmpty(bindResult))
                        {
                            bindResult = "0";
                        }
                        if (bindResult == "0")
                        {
                            callBackAction(2, "支付失败！虚拟机构关联商户失败");
                            return;
                        }
                        BankIniFileHelper.SetLocalSysParam("info", "agettocustflag", "1", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                    }
                    // Memo is split on '/', and at least three parts are required. Part 0 is the
                    // pay type and part 2 the original order number; part 1 is not read. For
                    // "微信/X/Y" the type is 微信 and Y is sent as both reOrderNo and tOrderNo. A null
                    // Memo throws, and the catch reports it.
                    string[] memoParts = input.Memo.Split(new char[1]
                    {
                    '/'
                    });
                    string payType = string.Empty;
                    string payOrderNo = string.Empty;
                    if (memoParts.Length >= 3)
                    {
                        payType = memoParts[0];
                        payOrderNo = memoParts[2];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    bank371ReturnParam returnParam = new bank371ReturnParam();
                    returnParam.orderNo = refundOrderNo;
                    returnParam.reOrderNo = payOrderNo;
                    returnParam.tOrderNo = payOrderNo;
                    returnParam.agetId = agetId;
                    returnParam.custId = custId;
                    returnParam.custLogin = custLogin;
                    // refundAmount is an int here, scaled by 100 like the payment amount, and
                    // turned into text only for signing.
                    returnParam.refundAmount = Convert.ToInt32(input.Amount * 100m);
                    // The pay type text selects tag: 微信 gives "2", 支付宝 gives "1", and any other
                    // text, including an empty part, gives "9".
                    if (payType == "微信")
                    {
                        returnParam.tag = "2";
                    }
                    else if (payType == "支付宝")
                    {
                        returnParam.tag = "1";
                    }
                    else
                    {
                        returnParam.tag = "9";
                    }
                    returnParam.timeStamp = timeStamp2;
                    returnParam.version = "1.0.0";
                    Dictionary<string, string> signParams = new Dictionary<string, string>();
                    signParams.Add("orderNo", returnParam.orderNo);
                    signParams.Add("reOrderNo", returnParam.reOrderNo);
                    signParams.Add("tOrderNo", returnParam.tOrderNo);
                    signParams.Add("agetId", returnParam.agetId);
                    signParams.Add("custId", returnParam.custId);
                    signParams.Add("custLogin", returnParam.custLogin);
                    signParams.Add("refundAmount", returnParam.refundAmount.ToString());
                    signParams.Add("tag", returnParam.tag);
                    signParams.Add("timeStamp", returnParam.timeStamp);
                    signParams.Add("version", returnParam.version);
                    string prestr = AlipaySignature.CreateLinkString_new(signParams, onlySignString: true, false, Encoding.UTF8);
                    GLog.WriteLog("加签串" + prestr);
                    string sign = IcbcSignature.SHA256(prestr);
                    GLog.WriteLog("SHA256加签：" + sign);
                    sign = IcbcSignature.encryptData(sign, publicKey, "UTF-8");
                    GLog.WriteLog("加签生成Sign签名:" + sign);
                    returnParam.sign = sign;
                    signParams.Add("sign", returnParam.sign);
                    GLog.WriteLog("调用的接口地址：" + refundUrl);
                    string requestJson = HttpClient.SerializeObject_new(returnParam);
                    GLog.WriteLog("请求报文：" + requestJson);
                    string responseJson = HttpClient.HttpReqJson(refundUrl, requestJson, 20);
                    GLog.WriteLog("响应报文：" + responseJson);
                    // A null or empty refund reply skips parsing and reaches the failure at the
                    // end.
                    if (!string.IsNullOrEmpty(responseJson) && responseJson != "")
                    {
                        JObject json = (JObject)JsonConvert.DeserializeObject(responseJson.ToString());
                        string code = json["code"].ToString();
                        string msg = json["msg"].ToString();
                        // A success code alone does not settle the refund; data.orderStatus
                        // decides. "4" succeeds, "3" fails, and "5" starts status polling. Any
                        // other value falls to the failure after this block.
                        if (code.Contains("000000"))
                        {
                            string orderStatus = json["data"]["orderStatus"].ToString();
                            if (orderStatus == "4")
                            {
                                GLog.WriteLog("退款成功！");
                                callBackAction(1, "退款成功！");
                                return;
                            }
                            if (orderStatus == "3")
                            {
                                GLog.WriteLog("退款失败！接口相应信息：" + code + msg);
                                callBackAction(2, "退款失败！接口相应信息：" + code + msg);
                                return;
                            }
                            if (orderStatus == "5")
                            {
                                callBackAction(0, "退款中，正在查询退款状态....");
                                GLog.WriteLog("开始组装退款状态查询接口数据！");
                                // This loop has no query cap. It ends on status 3 or 4, on an
                                // unexpected status, on an empty response, on an exception or
                                // when the operator cancels before a later query.
                                long queryCount = 0L;
                                // These are declared outside the loop so the failure after it can
                                // report the code and msg of the reply that broke out.
                                string queryCode;
                                string queryMsg;
                                while (true)
                                {
                                    // The cancel flag is read only after a sleep, so the first
                                    // status query always runs.
                                    if (queryCount != 0)
                                    {
                                        Thread.Sleep(10000);
                                        if (Config.IsCancelPay)
                                        {
                                            GLog.WriteLog("操作员取消退款状态查询.");
                                            callBackAction(2, "操作员取消了退款状态查询，请稍后再查询退款结果！");
                                            return;
                                        }
                                    }
                                    GLog.WriteLog("需要进行第" + (queryCount + 1).ToString() + "次轮询，开始组装退款状态查询接口数据");
                                    queryCount++;
                                    string queryTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    bank371ReturnQParam queryParam = new bank371ReturnQParam();
                                    // Status is looked up by the refund's own new order number;
                                    // this request carries no custLogin.
                                    queryParam.orderNo = refundOrderNo;
                                    queryParam.agetId = agetId;
                                    queryParam.custId = custId;
                                    queryParam.timeStamp = queryTimeStamp;
                                    queryParam.version = "1.0.0";
                                    Dictionary<string, string> querySignParams = new Dictionary<string, string>();
                                    querySignParams.Add("orderNo", queryParam.orderNo);
                                    querySignParams.Add("agetId", queryParam.agetId);
                                    querySignParams.Add("custId", queryParam.custId);
                                    querySignParams.Add("timeStamp", queryParam.timeStamp);
                                    querySignParams.Add("version", queryParam.version);
                                    string queryPrestr = AlipaySignature.CreateLinkString_new(querySignParams, onlySignString: true, false, Encoding.UTF8);
                                    GLog.WriteLog("加签串" + queryPrestr);
                                    string querySign = IcbcSignature.SHA256(queryPrestr);
                                    GLog.WriteLog("加签生成Sign签名:" + querySign);
                                    queryParam.sign = querySign;
                                    querySignParams.Add("sign", queryParam.sign);
                                    GLog.WriteLog("调用的接口地址：" + refundQueryUrl);
                                    string queryRequest = HttpClient.SerializeObject_new(queryParam);
                                    GLog.WriteLog("请求报文：" + queryRequest);
                                    string queryResponse = HttpClient.HttpReqJson(refundQueryUrl, queryRequest, 20);
                                    GLog.WriteLog("响应报文：" + queryResponse);
                                    if (string.IsNullOrEmpty(queryResponse) || !(queryResponse != ""))
                                    {
                                        callBackAction(2, "退款状态查询失败！接口没有响应信息");
                                        return;
                                    }
                                    JObject queryJson = (JObject)JsonConvert.DeserializeObject(queryResponse.ToString());
                                    queryCode = queryJson["code"].ToString();
                                    queryMsg = queryJson["msg"].ToString();
                                    // A reply without the success code sends no callback and goes
                                    // straight to the next pass, so the loop keeps polling on such
                                    // replies.
                                    if (queryCode.Contains("000000"))
                                    {
                                        orderStatus = queryJson["data"]["orderStatus"].ToString();
                                        if (orderStatus == "3")
                                        {
                                            GLog.WriteLog("退款失败！接口相应信息：" + queryCode + queryMsg);
                                            callBackAction(2, "退款失败！接口相应信息：" + queryCode + queryMsg);
                                            return;
                                        }
                                        if (orderStatus == "4")
                                        {
                                            GLog.WriteLog("退款成功！");
                                            callBackAction(1, "退款成功！");
                                            return;
                                        }
                                        // Status 5 stays in the loop with a progress message; any
                                        // other status breaks out to the failure below.
                                        if (orderStatus != "5")
                                        {
                                            break;
                                        }
                                        callBackAction(0, "正在退款中...");
                                    }
                                }
                                GLog.WriteLog("退款失败！接口相应信息：" + queryCode + queryMsg);
                                callBackAction(2, "退款失败！接口相应信息：" + queryCode + queryMsg);
                                return;
                            }
                            // Reached when the code contains 000000 but orderStatus is not 3, 4 or
                            // 5.
                            GLog.WriteLog("退款失败！接口相应信息：" + code + msg);
                            callBackAction(2, "退款失败！接口相应信息：" + code + msg);
                        }
                        else
                        {
                            // Reached when the refund reply's code does not contain 000000.
                            GLog.WriteLog("退款失败！接口相应信息：" + code + msg);
                            callBackAction(2, "退款失败！接口相应信息：" + code + msg);
                        }
                        return;
                    }
                    // Reached only when the refund reply is null or empty.
                    callBackAction(2, "退款失败！接口没有响应信息");
                }
                catch (Exception ex)
                {
                    callBackAction(2, "退款失败！" + ex.Message);
                    GLog.WriteLog("执行[YZYYFRefund]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Sends the agetId–custId link request and returns "1" when the link exists afterwards and
        /// "0" otherwise. It runs synchronously on the caller's thread and never throws, since
        /// every exception becomes "0". It reads agettocustflag but never writes it, so callers
        /// have to store "1" themselves after success.
        /// </summary>
        public static string YZYYFAgetToCust()
        {
            try
            {
                string agetId = BankIniFileHelper.GetLocalSysParam("info", "agetId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                string custId = BankIniFileHelper.GetLocalSysParam("info", "custId", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                string publicKey = BankIniFileHelper.GetLocalSysParam("Info", "publicKey", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                string agetToCustUrl = BankIniFileHelper.GetLocalSysParam("info", "agettocusturl", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                string agetToCustFlag = BankIniFileHelper.GetLocalSysParam("info", "agettocustflag", "", System.Windows.Forms.Application.StartupPath + "\\YZYYF.ini");
                if (string.IsNullOrEmpty(agetToCustFlag))
                {
                    agetToCustFlag = "0";
                }
                // A stored "1" returns at once without sending any request.
                if (agetToCustFlag == "1")
                {
                    GLog.WriteLog("虚拟机构已经关联商户成功！");
                    return "1";
                }
                string timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                GLog.WriteLog("开始组装虚拟机构关联商户接口数据！");
                bank371agettocustParam bindParam = new bank371agettocustParam();
                bindParam.agetId = agetId;
                bindParam.custId = custId;
                bindParam.timeStamp = timeStamp;
                // The link request signs only these four fields, using the same three-step
                // signature as the other requests.
                bindParam.version = "1.0.0";
                Dictionary<string, string> signParams = new Dictionary<string, string>();
                signParams.Add("agetId", bindParam.agetId);
                signParams.Add("custId", bindParam.custId);
                signParams.Add("timeStamp", bindParam.timeStamp);
                signParams.Add("version", bindParam.version);
                string prestr = AlipaySignature.CreateLinkString_new(signParams, onlySignString: true, false, Encoding.UTF8);
                GLog.WriteLog("待加签串：" + prestr);
                string sign = IcbcSignature.SHA256(prestr);
                GLog.WriteLog("SHA256加签：" + sign);
                sign = IcbcSignature.encryptData(sign, publicKey, "UTF-8");
                GLog.WriteLog("加签生成Sign签名:" + sign);
                bindParam.sign = sign;
                signParams.Add("sign", bindParam.sign);
                GLog.WriteLog("调用的接口地址：" + agetToCustUrl);
                string requestJson = HttpClient.SerializeObject_new(bindParam);
                GLog.WriteLog("请求报文：" + requestJson);
                string responseJson = HttpClient.HttpReqJson(agetToCustUrl, requestJson, 20);
                GLog.WriteLog("响应报文：" + responseJson);
                string result;
                if (!string.IsNullOrEmpty(responseJson) && responseJson != "")
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(responseJson.ToString());
                    string code = json["code"].ToString();
                    string msg = json["msg"].ToString();
                    if (code.Contains("000000"))
                    {
                        GLog.WriteLog("虚拟机构关联商户成功！");
                        result = "1";
                    }
                    else if (code.Contains("000003") && msg.Contains("商户已关联"))
                    {
                        GLog.WriteLog("虚拟机构已经关联商户成功！");
                        result = "1";
                    }
                    else
                    {
                        GLog.WriteLog("虚拟机构关联商户失败！接口响应：" + code + msg);
                        result = "0";
                    }
                }
                else
                {
                    // A null or empty reply gives "0", the same result as a rejected link.
                    GLog.WriteLog("虚拟机构关联商户失败！接口没有响应信息");
                    result = "0";
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions, including a reply that is not a JSON object, return "0", which each
                // caller turns into a link failure reported as status 2.
                GLog.WriteLog("执行[虚拟机构关联商户YZYYFAgetToCust]时出错" + ex.Message);
                return "0";
            }
        }
    }
}
