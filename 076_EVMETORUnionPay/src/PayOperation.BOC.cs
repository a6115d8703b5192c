/*
 * Runs three bank operations on a background delegate and reports progress and outcome through a
 * callback. The first is a refund against a JSON endpoint configured in bankinfos383.ini and
 * signed with HmacSHA256_2. The second is a scan-code payment, and the third a payment status
 * query, both against an RSA2-signed GBK endpoint configured in BOCPAY.ini. Each public method
 * checks the callback synchronously, hands the work to BeginInvoke and returns at once, so every
 * callback call comes from the worker thread. Across all three, status 0 carries a progress
 * message, 1 a success payload and 2 a failure message. BOCPay and BOCQPay share the TraceNo
 * counter stored in BOCPAY.ini, and the polling loops end only on a final answer or when
 * Config.IsCancelPay is true.
 */
using EVMETOR.UnionPay.ICBCPay;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联支付类
    /// </summary>
    public partial class PayOperation
    {
        /// <summary>
        /// Refunds a prior payment: input.FlowNo becomes the refund order number, and the first
        /// '/'-separated segment of input.Memo names the original order. The result arrives only
        /// through callBackAction: 1 with FlowNo on success, 2 with a message on failure, 0 while a
        /// pending refund is being polled.
        /// </summary>
        public static void XLrefund(BankParm input, Act callBackAction)
        {
            // This is the only check that runs on the caller's thread, so a null callback throws
            // here instead of being lost inside the background delegate.
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // The whole refund runs inside this delegate, and the catch at its end turns every
            // exception into a callback, so nothing escapes the worker thread.
            Action<string> action1 = (str) =>
            {
                try
                {
                    #region 读取配置文件
                    // Each value falls back to the given default when the ini file or key is
                    // absent, so the refund can run without bankinfos383.ini existing.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://dz.payhost.example:8001", Application.StartupPath + "\\bankinfos383.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "YOUR_HMAC_KEY", Application.StartupPath + "\\bankinfos383.ini");
                    string shop_id = BankIniFileHelper.GetLocalSysParam("info", "shop_id", "SHOP0001", Application.StartupPath + "\\bankinfos383.ini");
                    string pos_id = BankIniFileHelper.GetLocalSysParam("info", "pos_id", "POS001", Application.StartupPath + "\\bankinfos383.ini");
                    #endregion
                    #region 退款
                    // Memo is expected to look like the payload BOCPay reports on success
                    // (FlowNo/type/TranId/amount/...). Only segment 0 is used here. A null Memo
                    // throws and ends in the failure callback.
                    string[] str1sZFB = input.Memo.Split('/');
                    //请求代理的参数
                    bank383Parm parm = new bank383Parm();
                    parm.shop_id = shop_id;
                    parm.pos_id = pos_id;
                    parm.mch_order_no = input.FlowNo;
                    parm.mch_ori_order_no = str1sZFB[0];
                    // The amount is sent as an integer string scaled by 100, e.g. 12.34 becomes
                    // "1234".
                    parm.amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                    // The timestamp is part of the signed fields, so it must be set before the
                    // dictionary below is built.
                    parm.timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                    parm.sign_method = "B";
                    //构造加签用的字典
                    Dictionary<string, string> dicParmOri = new Dictionary<string, string>();
                    dicParmOri.Add("shop_id", parm.shop_id);
                    dicParmOri.Add("pos_id", parm.pos_id);
                    dicParmOri.Add("mch_order_no", parm.mch_order_no);
                    dicParmOri.Add("mch_ori_order_no", parm.mch_ori_order_no);
                    dicParmOri.Add("amount", parm.amount);
                    dicParmOri.Add("timestamp", parm.timestamp);
                    dicParmOri.Add("sign_method", parm.sign_method);
                    //对字典参数排序
                    string keyNew = "&key=" + key;
                    // The joined parameter string is suffixed with "&key=" plus the key, then
                    // passed to HmacSHA256_2 with the same key. The uppercased result becomes
                    // parm.sign, so sign must stay outside the dictionary it signs.
                    string paramsSort = AlipaySignature.CreateLinkString_new(dicParmOri, true, false, Encoding.UTF8);
                    string sign = AlipaySignature.HmacSHA256_2(paramsSort + keyNew, key).ToUpper();
                    parm.sign = sign;
                    string jsonParm = HttpClient.SerializeObject_check(parm);
                    GLog.WriteLog("383退款接口传入数据：" + jsonParm);
                    string hourl = url + "/Refund";
                    GLog.WriteLog("调用的接口地址：" + hourl);
                    // Posts the JSON with a 20-second timeout. A transport exception goes to the
                    // catch, where ContainsSpecMsg decides between XLQPay and a plain failure.
                    string ret1 = HttpClient.HttpReqJson(hourl, jsonParm, 20);
                    bank383ret retInfo = HttpClient.DeserializeObject<bank383ret>(ret1);
                    GLog.WriteLog("传出参数" + ret1);
                    // "0" is the only code treated as a completed refund. "NNN1" and "NNN2" start
                    // the status polling below. Any other code is reported as a failure with
                    // err_msg.
                    if (retInfo.result_code == "0")
                    {
                        callBackAction(1, input.FlowNo);
                        return;
                    }
                    else if (retInfo.result_code == "NNN1" || retInfo.result_code == "NNN2")
                    {
                        #region 退款查询
                        // The query reuses url, shop_id, pos_id and the refund's own mch_order_no,
                        // so it asks about the refund just sent and not about the original
                        // payment.
                        hourl = url + "/OrderQuery";
                        // Counts polls for the log only; the loop has no upper bound.
                        int iHH = 0;                        
                        //请求代理的参数
                        parm = new bank383Parm();
                        dicParmOri = new Dictionary<string, string>();
                        parm.shop_id = shop_id;
                        parm.pos_id = pos_id;
                        parm.mch_order_no = input.FlowNo;                        
                        // The query body and its signature are built once, before the loop, so
                        // every poll resends the same timestamp and sign.
                        parm.timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                        parm.sign_method = "B";
                        //构造加签用的字典
                        dicParmOri.Add("shop_id", parm.shop_id);
                        dicParmOri.Add("pos_id", parm.pos_id);
                        dicParmOri.Add("mch_order_no", parm.mch_order_no);                       
                        dicParmOri.Add("timestamp", parm.timestamp);
                        dicParmOri.Add("sign_method", parm.sign_method);
                        //对字典参数排序
                        paramsSort = AlipaySignature.CreateLinkString_new(dicParmOri, true, false, Encoding.UTF8);
                        sign = AlipaySignature.HmacSHA256_2(paramsSort + keyNew, key).ToUpper();
                        parm.sign = sign;
                        jsonParm = HttpClient.SerializeObject_check(parm);

                        GLog.WriteLog("退款查询请求地址"+hourl);
                        GLog.WriteLog("383退款查询请求参数：" + jsonParm);
                        // Each pass checks the cancel flag first, then waits 3 seconds before
                        // querying, so even the first query starts 3 seconds after the refund
                        // reply.
                        do
                        {
                            // On cancel the operator message is sent twice, first as progress (0),
                            // then as the final failure (2). Receivers treat only the second as
                            // the end of the operation.
                            if (Config.IsCancelPay)
                            {
                                callBackAction(0, "操作员取消了退款,请让顾客取消付款！");                               
                                GLog.WriteLog("操作员取消交易.");
                                callBackAction(2, "操作员取消了退款,请让顾客取消付款！");
                                return;
                            }
                            else
                            {
                                Thread.Sleep(3000);//托管等待3秒
                                GLog.WriteLog("需要进行第" + (iHH + 1).ToString() + "次轮询");
                                iHH++;
                                ret1 = HttpClient.HttpReqJson(hourl, jsonParm, 20);
                                GLog.WriteLog("退款查询传出参数" + ret1);

                                retInfo = HttpClient.DeserializeObject<bank383ret>(ret1);                               
                                // The query result uses the same codes as the refund reply: "0"
                                // ends with success, "NNN1"/"NNN2" keep polling, anything else
                                // ends with failure.
                                if (retInfo.result_code == "0")
                                {
                                    callBackAction(1, input.FlowNo);
                                    return;
                                }
                                else if (retInfo.result_code == "NNN1" || retInfo.result_code == "NNN2")
                                {
                                    // Reports progress and falls through to the next pass, where
                                    // the cancel flag is checked again.
                                    callBackAction(0, "退款中," + retInfo.err_msg);
                                }
                                else
                                {
                                    callBackAction(2, "退款失败," + retInfo.err_msg);
                                    return;
                                }
                            }
                        } while (true);
                        #endregion
                    }
                    else
                    {
                        // Codes outside "0", "NNN1" and "NNN2" on the first reply end the refund
                        // without any query.
                        GLog.WriteLog("退款失败！" + retInfo.err_msg);
                        callBackAction(2, "退款失败！" + retInfo.err_msg);
                        return;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("退款失败！" + ex.Message);
                    // Only messages that ContainsSpecMsg accepts hand the same input and callback
                    // to XLQPay. Everything else, including null Memo or JSON errors, becomes a
                    // final failure callback.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb383.refund]时出错!" + ex.Message + "转入异常查询！");
                        // XLQPay is called from inside the worker, and this delegate then returns
                        // without sending any callback of its own.
                        XLQPay(input, callBackAction);
                    }
                    else
                    {
                        callBackAction(2, "退款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb383.refund]时出错" + ex.Message);
                    }
                }
            };
            // Starts the delegate asynchronously and returns immediately; the string argument is
            // ignored by the lambda.
            action1.BeginInvoke("", null, null);
        }
        /// <summary>
        /// 银行卡账交易
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="callBackAction">回调方法</param>
        public static void BOCPay(BankParm input, Act callBackAction)
        {
            // As in XLrefund, a null callback is rejected on the caller's thread before any
            // background work starts.
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // The outer try guards the setup steps (ini reads, trace number parsing, pay-type
            // detection). The inner try guards the network exchange, so only request failures can
            // be routed to BOCQPay.
            Action<string> action1 = (str) =>
            {
                try
                {
                    #region 交易初始化
                    GLog.WriteLog("交易开始:");
                    string url = "";
                    string TraceNo = "";
                    string TranId = "";
                    string TermId = "";
                    string MerId = "";
                    string BussId = "";
                    string prikey = "";
                    int curTraceNo = 0;
                    #endregion
                    #region 读取配置文件
                    //读取配置文
                    if (File.Exists(Application.StartupPath + "\\BOCPAY.ini") == true)
                    {
                        // Keys missing from an existing file read as empty strings. Only TermId
                        // and BussId are validated below; url, MerId and prikey are used as read.
                        url = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\BOCPAY.ini");
                        TermId = BankIniFileHelper.GetLocalSysParam("info", "TermId", "", Application.StartupPath + "\\BOCPAY.ini");
                        MerId = BankIniFileHelper.GetLocalSysParam("info", "MerId", "", Application.StartupPath + "\\BOCPAY.ini");
                        BussId = BankIniFileHelper.GetLocalSysParam("info", "BussId", "", Application.StartupPath + "\\BOCPAY.ini");
                        prikey = BankIniFileHelper.GetLocalSysParam("info", "prikey", "", Application.StartupPath + "\\BOCPAY.ini");
                        TraceNo = BankIniFileHelper.GetLocalSysParam("info", "TraceNo", "", Application.StartupPath + "\\BOCPAY.ini");
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！无接口配置文件BOCPAY.ini ！");
                        callBackAction(2, "付款失败！无接口配置文件BOCPAY.ini ！");
                        return;
                    }
                    //配置文件检测
                    if (string.IsNullOrEmpty(TermId) || TermId == "")
                    {
                        // Each configuration failure reports status 2 and ends the operation
                        // before any trace number is consumed.
                        GLog.WriteLog("付款失败！接口配置文件BOCPAY.ini中终端号TermId为空 ！");
                        callBackAction(2, "付款失败！接口配置文件BOCPAY.ini中终端号TermId为空 ！");
                        return;
                    }

                    if (string.IsNullOrEmpty(BussId) || BussId == "")
                    {
                        GLog.WriteLog("付款失败！接口配置文件BOCPAY.ini中业务编号BussId为空 ！");
                        callBackAction(2, "付款失败！接口配置文件BOCPAY.ini中业务编号BussId为空 ！");
                        return;
                    }
                    // With no stored counter, this request uses "000001" and stores "1", so the
                    // next request reads "1" and sends "000002".
                    if (string.IsNullOrEmpty(TraceNo) || TraceNo == "")
                    {
                        TraceNo = "000001";
                        curTraceNo = 1;
                        BankIniFileHelper.SetLocalSysParam("info", "TraceNo", "1", Application.StartupPath + "\\BOCPAY.ini");
                    }
                    else
                    {
                        // Only the first six characters are parsed, e.g. a stored "1000000" is
                        // read as "100000". A non-numeric value makes Convert.ToInt32 throw into
                        // the outer catch.
                        if (TraceNo.Length >= 6)
                        {
                            TraceNo = TraceNo.Substring(0, 6);
                        }
                        // The incremented value is written back before the request is sent, so a
                        // number is consumed even if the payment later fails.
                        curTraceNo = Convert.ToInt32(TraceNo) + 1;
                        TraceNo = curTraceNo.ToString();
                        // The file receives the full incremented number, while the request gets a
                        // six-character form: 41 becomes 42, stored as "42" and sent as "000042".
                        // 999999 becomes 1000000, stored in full and sent as "100000".
                        BankIniFileHelper.SetLocalSysParam("info", "TraceNo", TraceNo, Application.StartupPath + "\\BOCPAY.ini");
                        if (TraceNo.Length >= 6)
                        {
                            TraceNo = TraceNo.Substring(0, 6);
                        }
                        else
                        {
                            TraceNo = TraceNo.PadLeft(6, '0');
                        }
                    }
                    #endregion
                    #region 根据收款码判断付款类型
                    // The pay code alone decides the channel. whichpost goes into PayType and
                    // later into OldPayType of queries, and TranId into OldTranId, so these pairs
                    // must stay matched.
                    string pay_type = Util.confirmPayType(input.PayCode);
                    string whichpost = "";
                    if (pay_type == "支付宝")
                    {
                        whichpost = "ZFBA";
                        TranId = "201001";
                    }
                    else if (pay_type == "微信")
                    {
                        whichpost = "WEIX";
                        TranId = "201002";
                    }
                    else if (pay_type == "数字人民币")
                    {
                        whichpost = "DZZF";
                        TranId = "201012";
                    }
                    else
                    {
                        whichpost = "UPAY";
                        TranId = "201003";
                    }
                    #endregion
                    #region 银联码暂不支持
                    // Anything not recognised as the three listed types falls to "UPAY" and is
                    // rejected here, so the later UPAY branches are never reached from this
                    // method.
                    if (whichpost == "UPAY")
                    {
                        GLog.WriteLog("付款失败！银行支付接口不支持银联码支付，请使用微信支付宝数字人民币！");
                        callBackAction(2, "付款失败！银行支付接口不支持银联码支付，请使用微信支付宝数字人民币！");
                        return;
                    }
                    #endregion
                    // whichpost and TranId are set by this point, so the catch below can rebuild
                    // the four-field Memo that BOCQPay expects.
                    try
                    {
                        #region 组装接口数据
                        //指令数据
                        Dictionary<string, object> dicUsrParam = new Dictionary<string, object>();
                        // InDate, InTime and BatchNo come from three separate DateTime.Now reads,
                        // so they can disagree across a midnight or second boundary.
                        string InDate = DateTime.Now.ToString("yyyyMMdd");
                        string InTime = DateTime.Now.ToString("HHmmss");
                        string BatchNo = DateTime.Now.ToString("yyMMdd");
                        dicUsrParam["MsgVer"] = "1000";
                        dicUsrParam["InDate"] = InDate;
                        dicUsrParam["InTime"] = InTime;
                        dicUsrParam["TranId"] = TranId;
                        dicUsrParam["BussId"] = BussId;
                        dicUsrParam["MerTp"] = "01";
                        dicUsrParam["Drctn"] = "11";
                        dicUsrParam["MerId"] = MerId;
                        dicUsrParam["TermId"] = TermId;
                        dicUsrParam["PayLs"] = input.FlowNo;
                        dicUsrParam["TraceNo"] = TraceNo;
                        dicUsrParam["BatchNo"] = BatchNo;
                        dicUsrParam["PayType"] = whichpost;
                        dicUsrParam["AuthCode"] = input.PayCode;
                        // TranAmt is the amount times 100 left-padded to 12 characters, e.g. 12.34
                        // becomes "000000001234". The success and failure payloads carry the
                        // unpadded "1234".
                        dicUsrParam["TranAmt"] = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        dicUsrParam["CcyCode"] = "156";
                        //加签报文
                        string JsonSend = "";
                        string JsonRecv = "";

                        // Only these four fields, joined with '|', are signed. The rest of the
                        // dictionary goes out unsigned, and Sign is added afterwards.
                        string sigMsg = MerId + "|" + TermId + "|" + input.FlowNo + "|" + TraceNo;
                        GLog.WriteLog("加签报文：" + sigMsg);
                        // prikey from the ini is converted by RSAPrivateKeyJava2DotNet before
                        // signing. An empty or malformed key throws into the inner catch, which
                        // ContainsSpecMsg may or may not route to BOCQPay.
                        string sign = IcbcSignature.sign(sigMsg, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                        GLog.WriteLog("RSA2加签：" + sign);
                        //请求报文
                        dicUsrParam["Sign"] = sign;
                        // Sign has to be in the dictionary before serialisation, since the JSON is
                        // built from the dictionary as it stands.
                        JsonSend = HttpClient.SerializeObject(dicUsrParam);
                        GLog.WriteLog("请求报文：" + JsonSend);

                        //响应报文
                        Encoding encode = Encoding.GetEncoding("GBK");
                        // Requests and responses use GBK with a 60-second timeout. A timeout
                        // throws, and a transport error of that kind goes to the status query.
                        JsonRecv = HttpClient.HttpReqJson(url, JsonSend, 60, encode);
                        GLog.WriteLog("响应报文：" + JsonRecv);
                        // "1" means a final answer was already reported. "2" means the outcome is
                        // unknown and the status polling below must run.
                        string ret_code = "1";
                        if (!string.IsNullOrEmpty(JsonRecv) && JsonRecv != "")
                        {
                            // A missing RespCode or RespMsg key yields null, and ToString then
                            // throws, so such a reply goes to the inner catch and not to the
                            // empty-code check.
                            JObject retjson = (Newtonsoft.Json.Linq.JObject)(Newtonsoft.Json.JsonConvert.DeserializeObject(JsonRecv.ToString()));
                            string RespCode = retjson["RespCode"].ToString();
                            string RespMsg = retjson["RespMsg"].ToString();
                            // "000000" is the only code treated as paid. "888888", "999999" and an
                            // empty code are treated as not yet known. Any other code is a
                            // definite failure.
                            if (RespCode == "000000")
                            {
                                string BankDate = retjson["BankDate"].ToString();
                                GLog.WriteLog("付款成功！");
                                if (whichpost == "UPAY")
                                {
                                    string PayVounum = retjson["PayVounum"].ToString();
                                    callBackAction(1, input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString() + "/" + BankDate + "/" + PayVounum);
                                    return;
                                }
                                else
                                {
                                    // The success payload is
                                    // FlowNo/whichpost/TranId/amount/BankDate/OrderNo. Its first
                                    // four segments are the layout that BOCQPay and XLrefund read
                                    // back from Memo.
                                    string OrderNo = retjson["OrderNo"].ToString();
                                    callBackAction(1, input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString() + "/" + BankDate + "/" + OrderNo);
                                    return;
                                }
                            }
                            else if (RespCode == "888888" || RespCode == "999999" || string.IsNullOrEmpty(RespCode))
                            {
                                // The pending codes are not reported here; the polling block below
                                // sends the first progress message.
                                ret_code = "2";
                            }
                            else
                            {
                                // The failure text carries, after '|', the same four order fields,
                                // so a caller can reuse them as Memo for a later query.
                                GLog.WriteLog("付款失败！银行通信响应码：" + RespCode + RespMsg);
                                callBackAction(2, "付款失败！银行通信响应码：" + RespCode + RespMsg + "|" + input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString());
                                return;
                            }
                        }
                        else
                        {
                            // An empty reply is treated like a pending code and leads to polling,
                            // not to failure.
                            GLog.WriteLog("支付接口没有响应信息，准备发起交易查询.....");
                            ret_code = "2";
                        }
                        #endregion
                        #region 付款不成功发起查询
                        if (ret_code == "2")
                        {
                            // Counts query passes for the log and for skipping the delay before
                            // the first pass.
                            long curLoop = 0;
                            do
                            {
                                #region 等待连续交易查询
                                // The first query goes out immediately after the payment reply,
                                // and each later one 5 seconds after the previous reply.
                                if (curLoop != 0)
                                {
                                    Thread.Sleep(5000);//托管等待5秒
                                }
                                GLog.WriteLog("需要进行第" + (curLoop + 1).ToString() + "次轮询，开始组装查询接口数据");
                                curLoop++;
                                #endregion
                                #region   等待交易完成
                                // Sent on every pass, so the caller sees one "waiting" message per
                                // query plus one more for each pending reply.
                                callBackAction(0, "正在等待用户支付...");
                                #endregion
                                #region 交易查询

                                #region 生成轮询查询的交易流水号和交易流水
                                // Each query consumes a fresh trace number from the shared counter
                                // in BOCPAY.ini, using the same read, increment, store and pad
                                // steps as the payment request.
                                TraceNo = BankIniFileHelper.GetLocalSysParam("info", "TraceNo", "", Application.StartupPath + "\\BOCPAY.ini");
                                if (string.IsNullOrEmpty(TraceNo) || TraceNo == "")
                                {
                                    TraceNo = "000001";
                                    curTraceNo = 1;
                                    BankIniFileHelper.SetLocalSysParam("info", "TraceNo", "1", Application.StartupPath + "\\BOCPAY.ini");
                                }
                                else
                                {
                                    if (TraceNo.Length >= 6)
                                    {
                                        TraceNo = TraceNo.Substring(0, 6);
                                    }
                                    curTraceNo = Convert.ToInt32(TraceNo) + 1;
                                    TraceNo = curTraceNo.ToString();
                                    BankIniFileHelper.SetLocalSysParam("info", "TraceNo", TraceNo, Application.StartupPath + "\\BOCPAY.ini");
                                    if (TraceNo.Length >= 6)
                                    {
                                        TraceNo = TraceNo.Substring(0, 6);
                                    }
                                    else
                                    {
                                        TraceNo = TraceNo.PadLeft(6, '0');
                                    }
                                }
                                // The query's own PayLs is TermId plus a 14-digit timestamp plus
                                // the six-character trace number, so it differs from the payment's
                                // FlowNo, which is sent as OldPayLs.
                                string PayLs = DateTime.Now.ToString("yyyyMMddHHmmss");
                                string qryPayLs = TermId + PayLs + TraceNo;

                                InDate = DateTime.Now.ToString("yyyyMMdd");
                                InTime = DateTime.Now.ToString("HHmmss");
                                BatchNo = DateTime.Now.ToString("yyMMdd");
                                //指令数据
                                Dictionary<string, object> dicUsrParamQry = new Dictionary<string, object>();
                                dicUsrParamQry["MsgVer"] = "1000";
                                dicUsrParamQry["InDate"] = InDate;
                                dicUsrParamQry["InTime"] = InTime;
                                // The query uses its own TranId, while the original payment's
                                // type, TranId, FlowNo and padded amount go in the Old* fields the
                                // bank uses to find it.
                                dicUsrParamQry["TranId"] = "201006";
                                dicUsrParamQry["BussId"] = BussId;
                                dicUsrParamQry["MerTp"] = "01";
                                dicUsrParamQry["Drctn"] = "11";
                                dicUsrParamQry["MerId"] = MerId;
                                dicUsrParamQry["TermId"] = TermId;
                                dicUsrParamQry["PayLs"] = qryPayLs;
                                dicUsrParamQry["TraceNo"] = TraceNo;
                                dicUsrParamQry["BatchNo"] = BatchNo;
                                dicUsrParamQry["OldPayType"] = whichpost;
                                dicUsrParamQry["OldTranId"] = TranId;
                                dicUsrParamQry["OldPayLs"] = input.FlowNo;
                                dicUsrParamQry["OldTranAmt"] = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                                dicUsrParamQry["OldCcyCode"] = "156";
                                #endregion
                                //加签报文

                                string sigMsgQry = MerId + "|" + TermId + "|" + qryPayLs + "|" + TraceNo;
                                GLog.WriteLog("加签报文：" + sigMsgQry);
                                // The signature covers MerId|TermId|qryPayLs|TraceNo of this
                                // query, not the original payment's fields.
                                string signQry = IcbcSignature.sign(sigMsgQry, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                                GLog.WriteLog("RSA2加签：" + signQry);
                                //请求报文
                                dicUsrParamQry["Sign"] = signQry;
                                string JsonSendQry = HttpClient.SerializeObject(dicUsrParamQry);
                                GLog.WriteLog("请求报文：" + JsonSendQry);
                                //响应报文
                                string JsonRecvQry = HttpClient.HttpReqJson(url, JsonSendQry, 60, encode);
                                // An exception from this request or from parsing the reply leaves
                                // the loop and goes to the inner catch, which can hand the same
                                // order to BOCQPay.
                                GLog.WriteLog("响应报文：" + JsonRecvQry);
                                ret_code = "1";
                                // Two layers of codes are checked: RespCode says whether the query
                                // itself worked, and OldRespCode gives the state of the original
                                // payment.
                                if (!string.IsNullOrEmpty(JsonRecvQry) && JsonRecvQry != "")
                                {
                                    JObject retjson = (Newtonsoft.Json.Linq.JObject)(Newtonsoft.Json.JsonConvert.DeserializeObject(JsonRecvQry.ToString()));
                                    string RespCode = retjson["RespCode"].ToString();
                                    string RespMsg = retjson["RespMsg"].ToString();
                                    if (RespCode == "000000")
                                    {
                                        // These keys are read only when the query itself
                                        // succeeded. If one is missing, ToString throws into the
                                        // inner catch.
                                        string qryRespCode = retjson["OldRespCode"].ToString();
                                        string qryRespMsg = retjson["OldRespMsg"].ToString();
                                        // The original payment's codes follow the same split as
                                        // the first reply: "000000" paid, "888888"/"999999"/empty
                                        // still pending, anything else failed.
                                        if (qryRespCode == "000000")
                                        {
                                            string BankDate = retjson["OldBankDate"].ToString();
                                            GLog.WriteLog("付款成功！");
                                            if (whichpost == "UPAY")
                                            {
                                                string PayVounum = retjson["OldPayVounum"].ToString();
                                                callBackAction(1, input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString() + "/" + BankDate + "/" + PayVounum);
                                                return;
                                            }
                                            else
                                            {
                                                string OrderNo = retjson["OldOrderNo"].ToString();
                                                callBackAction(1, input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString() + "/" + BankDate + "/" + OrderNo);
                                                return;
                                            }
                                        }
                                        else if (qryRespCode == "888888" || qryRespCode == "999999" || string.IsNullOrEmpty(qryRespCode))
                                        {
                                            // continue in a do-while jumps to the loop condition,
                                            // so the cancel flag is checked after every pending
                                            // reply.
                                            callBackAction(0, "正在等待用户支付...");
                                            continue;
                                        }
                                        else
                                        {
                                            // A definite failure of the original payment ends
                                            // polling with the same '|'-suffixed four-field text
                                            // as the first reply.
                                            GLog.WriteLog("付款失败！银行通信响应码：" + qryRespCode + qryRespMsg);
                                            callBackAction(2, "付款失败！银行通信响应码：" + qryRespCode + qryRespMsg + "|" + input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString());
                                            return;
                                        }
                                    }
                                    else if (RespCode == "888888" || RespCode == "999999" || string.IsNullOrEmpty(RespCode))
                                    {
                                        // A pending code on the query itself is treated like a
                                        // pending payment and the loop goes on.
                                        callBackAction(0, "正在等待用户支付...");
                                        continue;
                                    }
                                    else
                                    {
                                        GLog.WriteLog("付款失败！银行通信响应码：" + RespCode + RespMsg);
                                        callBackAction(2, "付款失败！银行通信响应码：" + RespCode + RespMsg + "|" + input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString());
                                        return;
                                    }
                                }
                                else
                                {
                                    // An empty query reply also counts as pending, so an endpoint
                                    // that keeps answering empty keeps this loop running until
                                    // cancel.
                                    callBackAction(0, "正在等待用户支付...");
                                    continue;
                                }
                                #endregion
                            } while (Config.IsCancelPay == false);
                            // The condition is checked only after a pass, so at least one query is
                            // sent even if the cancel flag was already set. The message is then
                            // sent first as progress and then as the final failure.
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");                           
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        else
                        {
                            // Reached only when ret_code is "1". Every path that sets "1" has
                            // already called the callback and returned, so no further callback is
                            // due here.
                            return;
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Only exceptions whose message ContainsSpecMsg accepts are treated as an
                        // unknown outcome worth querying. Other errors end with a plain failure.
                        if (HttpClient.ContainsSpecMsg(ex.Message))
                        {
                            GLog.WriteLog("执行[PayOperation.BOCPay]时出错," + ex.Message + "转入异常查询！");
                            // Memo is overwritten with FlowNo/whichpost/TranId/amount, the four
                            // fields BOCQPay requires. Any earlier Memo content on the shared
                            // input object is lost.
                            input.Memo = input.FlowNo + "/" + whichpost + "/" + TranId + "/" + Convert.ToInt32(input.Amount * 100).ToString();
                            // BOCQPay starts its own background delegate and this worker returns
                            // at once, so the callback receives all further messages from the
                            // query.
                            BOCQPay(input, callBackAction);
                            return;
                        }
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.BOCPay]时出错," + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    // Catches setup errors such as an unparsable TraceNo or an exception from
                    // confirmPayType, none of which lead to a status query.
                    callBackAction(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.BOCPay]时出错," + ex.Message);
                }
            };
            // Returns to the caller before any configuration is read; all results arrive through
            // callBackAction.
            action1.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls the bank for the state of an earlier payment described by input.Memo
        /// (FlowNo/type/TranId/amount). It reports success with the same six-field payload BOCPay
        /// uses, and runs until a final answer or until Config.IsCancelPay is true.
        /// </summary>
        public static void BOCQPay(BankParm input, Act callBackAction)
        {
            // A null callback throws synchronously, before the background delegate is started.
            if (null == callBackAction)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // All work, including the repeated queries, runs in this delegate, and its single
            // catch turns any exception into a final failure callback.
            Action<string> action1 = (str) =>
            {
                try
                {
                    #region 交易初始化
                    GLog.WriteLog("开始组装支付查询接口数据！");
                    string url = "";
                    string TraceNo = "";
                    string TermId = "";
                    string MerId = "";
                    string BussId = "";
                    string prikey = "";
                    int curTraceNo = 0;
                    #endregion
                    #region 读取配置文件
                    //读取配置文
                    if (File.Exists(Application.StartupPath + "\\BOCPAY.ini") == true)
                    {
                        // TraceNo is not read here; it is read and advanced once per query inside
                        // the loop.
                        url = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\BOCPAY.ini");
                        TermId = BankIniFileHelper.GetLocalSysParam("info", "TermId", "", Application.StartupPath + "\\BOCPAY.ini");
                        MerId = BankIniFileHelper.GetLocalSysParam("info", "MerId", "", Application.StartupPath + "\\BOCPAY.ini");
                        BussId = BankIniFileHelper.GetLocalSysParam("info", "BussId", "", Application.StartupPath + "\\BOCPAY.ini");
                        prikey = BankIniFileHelper.GetLocalSysParam("info", "prikey", "", Application.StartupPath + "\\BOCPAY.ini");
                    }
                    else
                    {
                        GLog.WriteLog("查询失败！无接口配置文件BOCPAY.ini ！");
                        callBackAction(2, "查询失败！无接口配置文件BOCPAY.ini ！");
                        return;
                    }
                    //配置文件检测
                    if (string.IsNullOrEmpty(TermId) || TermId == "")
                    {
                        // As in BOCPay, only TermId and BussId are checked; url, MerId and prikey
                        // are used even when empty.
                        GLog.WriteLog("查询失败！接口配置文件BOCPAY.ini中终端号TermId为空 ！");
                        callBackAction(2, "查询失败！接口配置文件BOCPAY.ini中终端号TermId为空 ！");
                        return;
                    }
                    if (string.IsNullOrEmpty(BussId) || BussId == "")
                    {
                        GLog.WriteLog("查询失败！接口配置文件BOCPAY.ini中业务编号BussId为空 ！");
                        callBackAction(2, "查询失败！接口配置文件BOCPAY.ini中业务编号BussId为空 ！");
                        return;
                    }
                    // A null Memo makes Split throw into the catch below, giving "支付订单查询失败！"
                    // instead of the format message.
                    string[] Memo = input.Memo.Split('/');
                    string oldflowno = string.Empty;
                    string pay_type = string.Empty;
                    string oldTranId = string.Empty;
                    string oldamount = string.Empty;
                    // At least four segments are needed. Extra segments, such as BankDate and
                    // OrderNo from a success payload, are ignored, so a full success payload can
                    // also be queried.
                    if (Memo.Length >= 4)
                    {
                        oldflowno = Memo[0];
                        pay_type = Memo[1];
                        oldTranId = Memo[2];
                        oldamount = Memo[3];
                    }
                    else
                    {
                        GLog.WriteLog("原支付订单信息有误！");
                        callBackAction(2, "原支付订单信息有误！");
                        return;
                    }
                    // The stored type is sent unchanged as OldPayType, so it must be one of the
                    // codes BOCPay writes (ZFBA, WEIX, DZZF, UPAY) for the lookup to match.
                    string whichpost = pay_type;
                    #endregion

                    // 确认支付状态
                    #region 组装支付查询接口数据
                    Dictionary<string, object> dicUsrParamQry = new Dictionary<string, object>();
                    // Counts passes for the log and for skipping the wait before the first query.
                    long curQry = 0;

                    // Like BOCPay's loop, the condition is checked only after a pass, so at least
                    // one query is sent even if cancel was already requested.
                    do
                    {
                        // No wait before the first query; each later query follows the previous
                        // reply by 5 seconds.
                        if (curQry != 0)
                        {
                            Thread.Sleep(5000);//托管等待5秒
                        }
                        GLog.WriteLog("需要进行第" + (curQry + 1).ToString() + "次轮询，开始组装支付查询接口数据");
                        curQry++;
                        callBackAction(0, "正在查询订单状态...");
                        #region 生成轮询查询的交易流水号和交易流水
                        // Each pass takes a new trace number from the counter shared with BOCPay:
                        // read, parse the first six characters, add one, store in full, then pad
                        // or cut to six for the request.
                        TraceNo = BankIniFileHelper.GetLocalSysParam("info", "TraceNo", "", Application.StartupPath + "\\BOCPAY.ini");
                        if (string.IsNullOrEmpty(TraceNo) || TraceNo == "")
                        {
                            TraceNo = "000001";
                            curTraceNo = 1;
                            BankIniFileHelper.SetLocalSysParam("info", "TraceNo", "1", Application.StartupPath + "\\BOCPAY.ini");
                        }
                        else
                        {
                            if (TraceNo.Length >= 6)
                            {
                                TraceNo = TraceNo.Substring(0, 6);
                            }
                            curTraceNo = Convert.ToInt32(TraceNo) + 1;
                            TraceNo = curTraceNo.ToString();
                            BankIniFileHelper.SetLocalSysParam("info", "TraceNo", TraceNo, Application.StartupPath + "\\BOCPAY.ini");
                            if (TraceNo.Length >= 6)
                            {
                                TraceNo = TraceNo.Substring(0, 6);
                            }
                            else
                            {
                                TraceNo = TraceNo.PadLeft(6, '0');
                            }
                        }
                        // PayLs is rebuilt on each pass, so every query has its own
                        // TermId+timestamp+TraceNo serial while OldPayLs keeps pointing at the
                        // original payment.
                        string PayLs = DateTime.Now.ToString("yyyyMMddHHmmss");
                        string qryPayLs = TermId + PayLs + TraceNo;

                        string InDate = DateTime.Now.ToString("yyyyMMdd");
                        string InTime = DateTime.Now.ToString("HHmmss");
                        string BatchNo = DateTime.Now.ToString("yyMMdd");
                        // A new dictionary per pass keeps the Sign from the previous pass out of
                        // the next request.
                        dicUsrParamQry = new Dictionary<string, object>();
                        dicUsrParamQry["MsgVer"] = "1000";
                        dicUsrParamQry["InDate"] = InDate;
                        dicUsrParamQry["InTime"] = InTime;
                        dicUsrParamQry["TranId"] = "201006";
                        dicUsrParamQry["BussId"] = BussId;
                        dicUsrParamQry["MerTp"] = "01";
                        dicUsrParamQry["Drctn"] = "11";
                        dicUsrParamQry["MerId"] = MerId;
                        dicUsrParamQry["TermId"] = TermId;
                        dicUsrParamQry["PayLs"] = qryPayLs;
                        dicUsrParamQry["TraceNo"] = TraceNo;
                        dicUsrParamQry["BatchNo"] = BatchNo;
                        dicUsrParamQry["OldPayType"] = whichpost;
                        dicUsrParamQry["OldTranId"] = oldTranId;
                        dicUsrParamQry["OldPayLs"] = oldflowno;
                        // oldamount is expected to be the unpadded integer amount times 100 from
                        // the Memo, e.g. "1234" becomes "000000001234".
                        dicUsrParamQry["OldTranAmt"] = oldamount.PadLeft(12, '0');
                        dicUsrParamQry["OldCcyCode"] = "156";
                        #endregion

                        // The signature covers this query's MerId|TermId|qryPayLs|TraceNo only,
                        // matching how BOCPay signs its queries.
                        string sigMsgQry = MerId + "|" + TermId + "|" + qryPayLs + "|" + TraceNo;
                        GLog.WriteLog("加签报文：" + sigMsgQry);
                        string signQry = IcbcSignature.sign(sigMsgQry, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(prikey), "utf-8", "");
                        GLog.WriteLog("RSA2加签：" + signQry);
                        dicUsrParamQry["Sign"] = signQry;
                        string JsonSendQry = HttpClient.SerializeObject(dicUsrParamQry);
                        GLog.WriteLog("请求报文：" + JsonSendQry);
                        //响应报文
                        Encoding encode = Encoding.GetEncoding("GBK");
                        // The reply is read with the GBK encoding. An exception here is not
                        // retried; it ends the whole query through the catch below.
                        string JsonRecvQry = HttpClient.HttpReqJson(url, JsonSendQry, 60, encode);
                        GLog.WriteLog("响应报文：" + JsonRecvQry);
                        if (!string.IsNullOrEmpty(JsonRecvQry) && JsonRecvQry != "")
                        {
                            // A reply missing RespCode, RespMsg or any Old* key read below makes
                            // ToString throw, which ends the query as a failure.
                            JObject retjson = (Newtonsoft.Json.Linq.JObject)(Newtonsoft.Json.JsonConvert.DeserializeObject(JsonRecvQry.ToString()));
                            string RespCode = retjson["RespCode"].ToString();
                            string RespMsg = retjson["RespMsg"].ToString();
                            // RespCode judges the query request; the original payment's state is
                            // only in the Old* fields read after it.
                            if (RespCode == "000000")
                            {
                                string qryRespCode = retjson["OldRespCode"].ToString();
                                string qryRespMsg = retjson["OldRespMsg"].ToString();
                                // "000000" in OldRespCode is the only paid result; "888888",
                                // "999999" or empty keep polling.
                                if (qryRespCode == "000000")
                                {
                                    string BankDate = retjson["OldBankDate"].ToString();
                                    GLog.WriteLog("查询订单付款成功！");
                                    if (whichpost == "UPAY")
                                    {
                                        string PayVounum = retjson["OldPayVounum"].ToString();
                                        // The payload rebuilds the original four Memo fields and
                                        // appends BankDate and the voucher or order number, the
                                        // same layout as BOCPay's success payload.
                                        callBackAction(1, oldflowno + "/" + pay_type + "/" + oldTranId + "/" + oldamount + "/" + BankDate + "/" + PayVounum);
                                        return;
                                    }
                                    else
                                    {
                                        string OrderNo = retjson["OldOrderNo"].ToString();
                                        callBackAction(1, oldflowno + "/" + pay_type + "/" + oldTranId + "/" + oldamount + "/" + BankDate + "/" + OrderNo);
                                        return;
                                    }
                                }
                                else if (qryRespCode == "888888" || qryRespCode == "999999" || string.IsNullOrEmpty(qryRespCode))
                                {
                                    // Progress is reported and continue jumps to the cancel check
                                    // in the loop condition before the next wait.
                                    callBackAction(0, "正在查询订单状态...");
                                    continue;
                                }
                                else
                                {
                                    // Any other original-payment code is final. Unlike BOCPay, the
                                    // failure text carries no order fields after the code and
                                    // message.
                                    GLog.WriteLog("查询失败！银行通信响应码：" + qryRespCode + qryRespMsg);
                                    callBackAction(2, "查询失败！银行通信响应码：" + qryRespCode + qryRespMsg);
                                    return;
                                }
                            }
                            else if (RespCode == "888888" || RespCode == "999999" || string.IsNullOrEmpty(RespCode))
                            {
                                // A pending code on the query itself keeps the loop going, like a
                                // pending payment.
                                callBackAction(0, "正在查询订单状态...");
                                continue;
                            }
                            else
                            {
                                GLog.WriteLog("查询失败！银行通信响应码：" + RespCode + RespMsg);
                                callBackAction(2, "查询失败！银行通信响应码：" + RespCode + RespMsg);
                                return;
                            }
                        }
                        else
                        {
                            // An empty reply counts as pending, so only a final code, an exception
                            // or the cancel flag ends the loop.
                            callBackAction(0, "正在查询订单状态...");
                            continue;
                        }
                    } while (Config.IsCancelPay == false);
                    // Reached only when the cancel flag stops the loop; the message is sent as
                    // progress and then as the final failure.
                    callBackAction(0, "操作员取消了查询！");
                    GLog.WriteLog("操作员取消了查询.");
                    callBackAction(2, "操作员取消了查询！");

                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception, including a failed request or a malformed reply, ends the
                    // query with status 2; nothing here retries.
                    callBackAction(2, "支付订单查询失败！" + ex.Message);
                    GLog.WriteLog("执行[BOCQPay]时出错" + ex.Message);
                }
            };
            // Returns before the first query is built; all outcomes come back through
            // callBackAction on the worker thread.
            action1.BeginInvoke("", null, null);
        }
    }
}
