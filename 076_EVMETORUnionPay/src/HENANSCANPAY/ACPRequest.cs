/*
 * Runs scan-code payments and refunds against a remote payment service and reports progress
 * through a callback taking a status code and a text: 0 for progress, 1 for success with the
 * merchant order number, 2 for failure or an unknown outcome. Consumption and Refund follow the
 * same path. Each reads its settings from bankinfos.ini in the start-up folder, builds one flat
 * field dictionary plus a JSON payload string in ordinal key order, signs the dictionary, posts it
 * and parses the reply with Newtonsoft.Json. When the first reply is neither "0" nor "3", each
 * method polls the status-query transaction every 3 seconds until a final status arrives or the
 * shared Config.IsCancelPay flag is set.
 */
#region  引用

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EVMETOR.UnionPay;
using System.Threading;
using System.Windows.Forms;
using com.unionpay.acp.sdk;
using Callback = EVMETOR.UnionPay.Act;
#endregion

namespace EVMETOR.UnionPay.HENANSCANPAY {
    /// <summary>
    /// 河南农信接口类
    /// </summary>
    public class ACPRequest {
        private static int k = 1;
        /// <summary>
        /// 消费交易
        /// </summary>
        /// <param name="para"></param>
        /// <param name="callBackAction"></param>
        public static void Consumption(ACPParam para, Callback callBackAction) {
            // Runs on the calling thread for the whole exchange, including the 3-second sleeps
            // while polling. Any exception thrown in the body is caught at the end and reported as
            // status 2.
            try {
                Dictionary<string, string> headdata = new Dictionary<string, string>();
                Dictionary<string, string> returndata = new Dictionary<string, string>();
                // Holds only the payload fields and becomes the JSON payload string. headdata
                // carries the same fields flat next to the head fields, so the dictionary that
                // gets signed holds both.
                Dictionary<string, string> formsign = new Dictionary<string, string>();
                string credId = "";
                string payurl = "";
                string AreaInfo = "";
                string branchId = "";
                string returnmsg = "";
                string MerNbr = "";
                string SubMerchantId = "";
                string OrderTitle = "";
                string deviceId = "";
                // Every setting comes from the info section of bankinfos.ini in the application's
                // start-up folder, and the path is rebuilt for each read. Only the file's
                // existence is checked here.
                if (File.Exists(Application.StartupPath + "\\" + "bankinfos.ini")) {
                    payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl",
                        "http://203.0.113.10:8030/SericeCenter",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    credId = BankIniFileHelper.GetLocalSysParam("info", "appCode", "APP_CODE_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    MerNbr = BankIniFileHelper.GetLocalSysParam("info", "MerNbr", "MER_NBR_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    SubMerchantId = BankIniFileHelper.GetLocalSysParam("info", "SubMerchantId", "SUB_MERCHANT_ID_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    AreaInfo = BankIniFileHelper.GetLocalSysParam("info", "AreaInfo", "1564900",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    branchId = BankIniFileHelper.GetLocalSysParam("info", "branchId", "BRANCH_ID_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    deviceId = BankIniFileHelper.GetLocalSysParam("info", "deviceId", "DEVICE_ID_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    OrderTitle = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "sale", Application.StartupPath + "\\" + "bankinfos.ini");
                }
                else {
                    // When the file is absent, the caller gets status 2 with this message, which
                    // is also logged.
                    returnmsg = "无接口配置文件bankinfos.ini!";
                    // The missing file is logged before the callback runs, and nothing is sent to
                    // the server.
                    GLog.WriteLog(returnmsg);
                    callBackAction.Invoke(2, returnmsg);
                    return;
                }
                string sTransDate = DateTime.Now.ToString("yyMMdd");
                string sTimestamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                string sNonceStr = DateTime.Now.ToString("HHmmssfff");
                // Joins the channel code 45, a six-digit yyMMdd date, the app code and a
                // nine-digit HHmmssfff time. At 14:05:09.123 with app code A1 it ends in
                // "A1140509123". It serves as the message sequence, as MerSeqNbr, as the order
                // number polled for later, and as the value returned on success.
                string sequenceId = "45" + sTransDate + credId + sNonceStr;
                // A 14-digit yyyyMMddHHmmss value, used both as MerTransDateTime and in the
                // payload JSON.
                string txnTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                //以下head
                headdata["appCode"] = credId;// 平台应用代码 
                headdata["version"] = "1.0";// 报文版本号 
                headdata["sequenceId"] = sequenceId;// 报文序列号 
                headdata["timestamp"] = sTimestamp;//时间戳 
                headdata["charset"] = "UTF-8";//报文字符 
                headdata["algorithm"] = "SHA256withRSA";// 签名算法 
                headdata["deviceId"] = deviceId;// 收银机终端号 
                headdata["channelId"] = "45";// 第三方渠道代码 
                headdata["branchId"] = branchId;// 机构编码 
                GLog.WriteLog("开始交易：");
                // Logged before any payload field is added, so this log line shows only the head
                // fields.
                GLog.WriteLog("head：" + SDKUtil.CreateLinkString(headdata, true, true, Encoding.UTF8));
                //以下payload，业务报文体
                //以下数据为变量
                headdata["AreaInfo"] = AreaInfo;// 地区信息
                // From here on, payload fields are added to headdata as well, so signing covers
                // head and payload fields together.
                headdata["CurrencyCd"] = "CNY";// 货币代码
                headdata["MerSeqNbr"] = sequenceId;// 商户分配的消费的订单号
                headdata["MerTransDateTime"] = txnTime;// 交易时间
                headdata["MerUrl"] = "http";// 商户会获取支付结果(支付状态、花呗、优惠等)的地址
                headdata["OrderTitle"] = OrderTitle;// 支付宝：订单的标题
                headdata["QrCodeInfo"] = para.qrcode;// 支付二维码，扫码号
                headdata["SubMerchantId"] = SubMerchantId;// 与合作机构的商户编号
                // Two decimals are always written, so 1 becomes "1.00" and 12.3 becomes "12.30".
                // The same expression fills formsign below, so both copies carry the same text.
                headdata["TransAmt"] = para.txnAmt.ToString("0.00");// 交易金额 String
                                                                //以下数据为定值
                headdata["MerNbr"] = MerNbr;// 商户号
                headdata["ChannelNbr"] = "03";// 银行代码ChannelNbr 01:微信，02:支付宝，03:银联
                                          //按照字典序排列后的数据
                formsign["AreaInfo"] = AreaInfo;// 地区信息
                // Keys are added in ordinal alphabetical order (ChannelNbr before CurrencyCd,
                // MerSeqNbr before MerTransDateTime), and the JSON is emitted in the order this
                // dictionary enumerates. A new key has to be slotted in by hand to keep that
                // order.
                formsign["ChannelNbr"] = "03";// 银行代码ChannelNbr 01:微信，02:支付宝，03:银联
                formsign["CurrencyCd"] = "CNY";// 货币代码
                formsign["MerNbr"] = MerNbr;// 商户号
                formsign["MerSeqNbr"] = sequenceId;// 商户分配的消费的订单号
                formsign["MerTransDateTime"] = txnTime;// 交易时间
                formsign["MerUrl"] = "http";// 商户会获取支付结果(支付状态、花呗、优惠等)的地址
                formsign["OrderTitle"] = OrderTitle;// 支付宝：订单的标题
                formsign["QrCodeInfo"] = para.qrcode;// 支付二维码，扫码号
                formsign["SubMerchantId"] = SubMerchantId;// 与合作机构的商户编号
                formsign["TransAmt"] = para.txnAmt.ToString("0.00");// 交易金额 String
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> item in formsign) {
                    // Values are written between quotes as they stand, so every field, TransAmt
                    // included, goes out as a JSON string.
                    sb.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                }
                // Removing the last character drops the trailing comma, and formsign is never
                // empty here. Two entries give a result shaped like
                // {"MerNbr":"x","MerSeqNbr":"y"}.
                string strdata = "{" + sb.Remove(sb.Length - 1, 1).ToString() + "}";
                GLog.WriteLog("payload：" + strdata);
                //签名
                AcpService.Sign(headdata, Encoding.UTF8);
                // Sign ran while transCode and payload were still absent, so those two entries are
                // not in the dictionary at signing time. Reading headdata["signature"] below
                // relies on Sign having stored that key; if it is missing, the indexer throws and
                // the catch reports status 2.
                headdata["transCode"] = "hnnx.trade.sandbox.upp.coretoall";
                headdata["payload"] = strdata;
                // Only the signature and the JSON payload travel in returndata, while the full
                // headdata is passed to Post as well.
                returndata["signature"] = headdata["signature"];
                returndata["payload"] = headdata["payload"];
                // BackTransUrl is a static setting, so this assignment also changes the URL seen
                // by any later user of SDKConfig.
                SDKConfig.BackTransUrl = payurl;
                string ret = AcpService.Post(headdata, returndata, SDKConfig.BackTransUrl, Encoding.UTF8);
                //解码对方返回结果
                RETResult res = Newtonsoft.Json.JsonConvert.DeserializeObject<RETResult>(ret.ToString());
                // The reply is a JSON envelope with a code, a message and a nested payload. Any
                // code other than 000000 ends the call at once with status 2 and the server's
                // message, with no polling.
                if (res.code != "000000") {
                    callBackAction.Invoke(2, res.message);
                    return;
                }

                // The nested payload is turned back into text and parsed a second time as
                // payloadinfo. A null payload throws, and the catch turns that into status 2.
                payloadinfo payinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<payloadinfo>(res.payload.ToString());
                // Only TransStatus "0" counts as paid and "3" (failed) ends with status 2. Every
                // other value falls through to polling.
                if (payinfo.TransStatus == "0") {
                    // Success hands back sequenceId, the merchant order number, not the server's
                    // TransSeqNbr.
                    callBackAction.Invoke(1, sequenceId);
                    return;
                }
                if (payinfo.TransStatus == "3") {
                    callBackAction.Invoke(2, "交易失败");
                    return;
                }
                //这个交易仍然处于付款状态，需要轮询查询付款状态
                //轮询交易状态
                int querycnt = 1; // 第1次查询
                ///每隔3秒秒查询一次，直到收款
                do {
                    // Sleeping before each query puts the first status check 3 seconds after the
                    // initial reply. A cancel request is noticed only after a full round.
                    Thread.Sleep(3000);
                    // Every round first reports status 0, so the caller sees progress even when
                    // the query reply is unusable.
                    callBackAction.Invoke(0, "发起交易状态查询");

                    GLog.WriteLog("第" + querycnt.ToString() + "次轮询请求数据：\r\n");
                    Dictionary<string, string> headdata2 = new Dictionary<string, string>();
                    Dictionary<string, string> returndata2 = new Dictionary<string, string>();
                    string sTransDate2 = DateTime.Now.ToString("yyMMdd");
                    string sTimestamp2 = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string sNonceStr2 = DateTime.Now.ToString("HHmmssfff");
                    // Each query gets a fresh message sequence number. The order being asked about
                    // stays the original sequenceId, which goes into MerSeqNbr below.
                    string sequenceId2 = "45" + sTransDate2 + credId + sNonceStr2;

                    //以下head
                    headdata2["appCode"] = credId;// 平台应用代码     
                    headdata2["version"] = "1.0";// 报文版本号     
                    headdata2["sequenceId"] = sequenceId2;// 报文序列号     
                    headdata2["timestamp"] = sTimestamp2;//时间戳     
                    headdata2["charset"] = "UTF-8";//报文字符     
                    headdata2["algorithm"] = "SHA256withRSA";// 签名算法     
                    headdata2["deviceId"] = deviceId;// 收银机终端号     
                    headdata2["channelId"] = "45";// 第三方渠道代码     
                    headdata2["branchId"] = branchId;// 机构编码 
                    GLog.WriteLog("head：" + SDKUtil.CreateLinkString(headdata2, true, true, Encoding.UTF8));
                    //以下payload
                    headdata2["MerSeqNbr"] = sequenceId;
                    // The query payload holds just MerSeqNbr and MerNbr, both present in headdata
                    // for signing and in formsign2 for the JSON text.
                    headdata2["MerNbr"] = MerNbr;
                    //按照字典序进行排列后的数据
                    Dictionary<string, string> formsign2 = new Dictionary<string, string>();
                    // MerNbr sorts before MerSeqNbr in ordinal order ('N' before 'S'), which keeps
                    // the payload in the same key order as the consumption request.
                    formsign2["MerNbr"] = MerNbr;//商户号
                    formsign2["MerSeqNbr"] = sequenceId;// 商户订单号String最大10长度不固定
                    StringBuilder sb2 = new StringBuilder();
                    foreach (KeyValuePair<string, string> item in formsign2) {
                        sb2.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                    }
                    string strdata2 = "{" + sb2.Remove(sb2.Length - 1, 1).ToString() + "}";
                    GLog.WriteLog("payload：" + strdata2);
                    //签名
                    AcpService.Sign(headdata2, Encoding.UTF8);
                    // This status-query code is also used by Refund's polling, with the same two
                    // payload fields.
                    headdata2["transCode"] = "hnnx.trade.sandbox.upp.qryQrOrderStatus";
                    headdata2["payload"] = strdata2;
                    returndata2["signature"] = headdata2["signature"];
                    returndata2["payload"] = headdata2["payload"];
                    SDKConfig.BackTransUrl = payurl;
                    string ret2 = AcpService.Post(headdata2, returndata2, SDKConfig.BackTransUrl, Encoding.UTF8);
                    //解码对方返回结果
                    RETResult res2 = Newtonsoft.Json.JsonConvert.DeserializeObject<RETResult>(ret2.ToString());
                    // A reply code other than 000000 is not treated as a failure: the round ends
                    // without a callback, and the loop queries again.
                    if (res2.code == "000000") {
                        payloadinfo payinfo2 = Newtonsoft.Json.JsonConvert.DeserializeObject<payloadinfo>(res2.payload.ToString());
                        if (payinfo2.TransStatus == "0") {
                            callBackAction.Invoke(1, sequenceId);
                            return;
                        } else if (payinfo2.TransStatus == "3") {
                            callBackAction.Invoke(2, "交易失败");
                            return;
                        } else {
                            callBackAction.Invoke(0, "正在等待用户输入密码...");
                        }
                    }
                    // querycnt feeds only the log text. The loop has no upper bound and ends only
                    // through a final status, an exception or the cancel flag.
                    querycnt++;
                } while (!Config.IsCancelPay);
                // Reached only after Config.IsCancelPay stops the loop. That flag is read after
                // each round and not reset here, so if it is already set on entry, at most one
                // query runs. Status 2 here means the payment outcome is unknown.
                callBackAction.Invoke(2, "操作员关闭了查询界面,请让用户取消付款");//如此提示外面的调用进程付款交易结果未知,由它发起交易查询
            } catch (Exception e1111) {
                // File, network, signing, JSON and dictionary errors all end here, and only the
                // exception message reaches the log and the callback.
                GLog.WriteLog("消费交易失败：" + e1111.Message);
                callBackAction.Invoke(2, "消费交易失败：" + e1111.Message);
            }
        }
        /// <summary>
        /// 退款交易
        /// </summary>
        /// <param name="para"></param>
        /// <param name="callBackAction"></param>
        public static void Refund(ACPParam para, Callback callBackAction) {
            // Follows the same sign, post and poll sequence as Consumption with the refund
            // transaction code. On success it returns the refund's own new sequenceId, while the
            // original order is found through para.origOrderId.
            try {
                Dictionary<string, string> headdata = new Dictionary<string, string>();
                Dictionary<string, string> returndata = new Dictionary<string, string>();
                string credId = "";
                string payurl = "";
                string AreaInfo = "";
                string branchId = "";
                string returnmsg = "";
                string MerNbr = "";
                string SubMerchantId = "";
                string deviceId = "";
                // Reads the same settings as Consumption except OrderTitle, which the refund
                // payload does not use.
                if (File.Exists(Application.StartupPath + "\\" + "bankinfos.ini")) {
                    payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl",
                        "http://203.0.113.10:8030/SericeCenter",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    credId = BankIniFileHelper.GetLocalSysParam("info", "appCode", "APP_CODE_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    MerNbr = BankIniFileHelper.GetLocalSysParam("info", "MerNbr", "MER_NBR_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    SubMerchantId = BankIniFileHelper.GetLocalSysParam("info", "SubMerchantId", "SUB_MERCHANT_ID_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    AreaInfo = BankIniFileHelper.GetLocalSysParam("info", "AreaInfo", "1564900",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    branchId = BankIniFileHelper.GetLocalSysParam("info", "branchId", "BRANCH_ID_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                    deviceId = BankIniFileHelper.GetLocalSysParam("info", "deviceId", "DEVICE_ID_PLACEHOLDER",
                        Application.StartupPath + "\\" + "bankinfos.ini");
                }
                else {
                    returnmsg = "无接口配置文件bankinfos.ini!";
                    GLog.WriteLog(returnmsg);
                    callBackAction.Invoke(2, returnmsg);
                    return;
                }
                string sTransDate = DateTime.Now.ToString("yyMMdd");
                string sTimestamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                string sNonceStr = DateTime.Now.ToString("HHmmssfff");
                string txnTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // Built exactly as in Consumption. It identifies the refund order itself and is
                // later used as MerSeqNbr and SubMerSeqNo.
                string sequenceId = "45" + sTransDate + credId + sNonceStr;
                //以下head
                headdata["appCode"] = credId;// 平台应用代码     
                headdata["version"] = "1.0";// 报文版本号     
                headdata["sequenceId"] = sequenceId;// 报文序列号     
                headdata["timestamp"] = sTimestamp;//时间戳     
                headdata["charset"] = "UTF-8";//报文字符     
                headdata["algorithm"] = "SHA256withRSA";// 签名算法     
                headdata["deviceId"] = deviceId;// 收银机终端号     
                headdata["channelId"] = "45";// 第三方渠道代码     
                headdata["branchId"] = branchId;// 机构编码 
                GLog.WriteLog("开始退款：");
                // As in Consumption, only head fields exist when this line is logged.
                GLog.WriteLog("head：" + SDKUtil.CreateLinkString(headdata, true, true, Encoding.UTF8));
                ////以下payload
                ////以下数据为变量
                string[] split = para.origOrderId.Split('/');
                // origOrderId is split on '/' and needs at least three parts: part 1 is the
                // original order number and part 2 the original amount. "P/ORD1/12.50" gives
                // "ORD1" and "12.50", and part 0 is ignored. Fewer parts or a null value throw,
                // which ends in status 2 from the catch.
                headdata["MerNbr"] = MerNbr;//商户号
                headdata["MerSeqNbr"] = sequenceId;// 商户订单号String最大10长度不固定
                headdata["MerTransDateTime"] = txnTime;//交易时间
                // split[1] is reused as OrigMerSeqNbr, OrigSubMerSeqNo and OrderNbr, in headdata
                // and again in formsign.
                headdata["OrigMerSeqNbr"] = split[1];// 原消费交易的商户订单号
                // origTxnTime is passed through unchanged as both OrigMerDate and OrigSubMerDate.
                headdata["OrigMerDate"] = para.origTxnTime;// 原消费交易时间
                // The original amount is sent as the text taken from origOrderId, with no
                // reformatting.
                headdata["OrigTransAmt"] = split[2];//原消费交易的消费金额 String
                // The refund amount comes from txnAmt with two decimals, so 5 becomes "5.00". It
                // can differ from OrigTransAmt.
                headdata["SubTransAmt"] = para.txnAmt.ToString("0.00");
                headdata["OrigSubMerSeqNo"] = split[1];// 合作机构的订单号
                headdata["OrigSubMerDate"] = para.origTxnTime;// 合作机构的订单生成时间
                headdata["SubMerchantId"] = SubMerchantId;// 特约商户号
                // The new refund sequenceId is also used as SubMerSeqNo, and txnTime as
                // SubMerDateTime.
                headdata["SubMerSeqNo"] = sequenceId;//合作机构的订单号
                headdata["SubMerDateTime"] = txnTime;// 交易时间
                headdata["OrderNbr"] = split[1];
                //计算签名信息
                Dictionary<string, string> formsign = new Dictionary<string, string>();
                // Keys are again added in ordinal order, where capitals sort before lower case, so
                // SubMerDateTime and SubMerSeqNo come before SubMerchantId.
                formsign["MerNbr"] = MerNbr;//商户号
                formsign["MerSeqNbr"] = sequenceId;// 商户订单号String最大10长度不固定
                formsign["MerTransDateTime"] = txnTime;//交易时间
                formsign["OrderNbr"] = split[1];
                formsign["OrigMerDate"] = para.origTxnTime;// 原消费交易时间
                formsign["OrigMerSeqNbr"] = split[1];// 原消费交易的商户订单号
                formsign["OrigSubMerDate"] = para.origTxnTime;// 合作机构的订单生成时间
                formsign["OrigSubMerSeqNo"] = split[1];// 合作机构的订单号
                formsign["OrigTransAmt"] = split[2];//原消费交易的消费金额 String
                formsign["SubMerDateTime"] = txnTime;// 交易时间
                formsign["SubMerSeqNo"] = sequenceId;//合作机构的订单号
                formsign["SubMerchantId"] = SubMerchantId;// 特约商户号
                formsign["SubTransAmt"] = para.txnAmt.ToString("0.00");
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> item in formsign) {
                    sb.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                }
                // Drops the trailing comma; formsign has thirteen entries here, so it is never
                // empty.
                string strdata = "{" + sb.Remove(sb.Length - 1, 1).ToString() + "}";
                GLog.WriteLog("payload：" + strdata);
                //签名
                AcpService.Sign(headdata, Encoding.UTF8);
                // As in Consumption, transCode and payload are added only after signing.
                headdata["transCode"] = "hnnx.trade.sandbox.upp.returntrans";
                headdata["payload"] = strdata;
                returndata["signature"] = headdata["signature"];
                returndata["payload"] = headdata["payload"];
                SDKConfig.BackTransUrl = payurl;
                string ret = AcpService.Post(headdata, returndata, SDKConfig.BackTransUrl, Encoding.UTF8);
                //解码对方返回结果
                RETResult res = Newtonsoft.Json.JsonConvert.DeserializeObject<RETResult>(ret.ToString());
                // A rejected refund request ends at once with status 2 and the server's message.
                if (res.code != "000000") {
                    callBackAction.Invoke(2, res.message);
                    return;
                }

                payloadinfo payinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<payloadinfo>(res.payload.ToString());
                // Only "0" ends the refund at once and "3" (failed) ends with status 2. Any other
                // status starts polling.
                if (payinfo.TransStatus == "0") {
                    // An immediate success returns the refund sequenceId, not the original order
                    // number.
                    callBackAction.Invoke(1, sequenceId);
                    return;
                }
                if (payinfo.TransStatus == "3") {
                    callBackAction.Invoke(2, "交易失败");
                    return;
                }
                //退款仍在处理中，需要轮询查询退款状态
                //轮询交易状态
                int querycnt = 1; // 第1次查询
                                  ///每隔3秒秒查询一次，直到退款完成
                do {
                    // Same 3-second cycle as the payment poll, with a progress callback before
                    // each query.
                    Thread.Sleep(3000);
                    callBackAction.Invoke(0, "发起退款状态查询");

                    GLog.WriteLog("第" + querycnt.ToString() + "次轮询退款请求数据：\r\n");
                    Dictionary<string, string> headdata2 = new Dictionary<string, string>();
                    Dictionary<string, string> returndata2 = new Dictionary<string, string>();
                    string sTransDate2 = DateTime.Now.ToString("yyMMdd");
                    string sTimestamp2 = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string sNonceStr2 = DateTime.Now.ToString("HHmmssfff");
                    // A fresh message sequence for each query, while the refund order asked about
                    // stays sequenceId.
                    string sequenceId2 = "45" + sTransDate2 + credId + sNonceStr2;

                    //以下head
                    headdata2["appCode"] = credId;// 平台应用代码     
                    headdata2["version"] = "1.0";// 报文版本号     
                    headdata2["sequenceId"] = sequenceId2;// 报文序列号     
                    headdata2["timestamp"] = sTimestamp2;//时间戳     
                    headdata2["charset"] = "UTF-8";//报文字符     
                    headdata2["algorithm"] = "SHA256withRSA";// 签名算法     
                    headdata2["deviceId"] = deviceId;// 收银机终端号     
                    headdata2["channelId"] = "45";// 第三方渠道代码     
                    headdata2["branchId"] = branchId;// 机构编码 

                    GLog.WriteLog("head：" + SDKUtil.CreateLinkString(headdata2, true, true, Encoding.UTF8));
                    //以下payload
                    headdata2["MerSeqNbr"] = sequenceId;
                    // MerSeqNbr here is the refund's own sequenceId, so the query tracks the
                    // refund rather than the original payment.
                    headdata2["MerNbr"] = MerNbr;
                    //按照字典序进行排列后的数据
                    Dictionary<string, string> formsign2 = new Dictionary<string, string>();
                    formsign2["MerNbr"] = MerNbr;//商户号
                    formsign2["MerSeqNbr"] = sequenceId;// 商户订单号String最大10长度不固定
                    StringBuilder sb2 = new StringBuilder();
                    foreach (KeyValuePair<string, string> item in formsign2) {
                        sb2.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                    }
                    string strdata2 = "{" + sb2.Remove(sb2.Length - 1, 1).ToString() + "}";
                    GLog.WriteLog("payload：" + strdata2);
                    //签名
                    AcpService.Sign(headdata2, Encoding.UTF8);
                    headdata2["transCode"] = "hnnx.trade.sandbox.upp.qryQrOrderStatus";
                    headdata2["payload"] = strdata2;
                    returndata2["signature"] = headdata2["signature"];
                    returndata2["payload"] = headdata2["payload"];
                    SDKConfig.BackTransUrl = payurl;
                    string ret2 = AcpService.Post(headdata2, returndata2, SDKConfig.BackTransUrl, Encoding.UTF8);
                    //解码对方返回结果
                    RETResult res2 = Newtonsoft.Json.JsonConvert.DeserializeObject<RETResult>(ret2.ToString());
                    // As in the payment poll, a reply code other than 000000 just leads to another
                    // round.
                    if (res2.code == "000000") {
                        payloadinfo payinfo2 = Newtonsoft.Json.JsonConvert.DeserializeObject<payloadinfo>(res2.payload.ToString());
                        if (payinfo2.TransStatus == "0") {
                            callBackAction.Invoke(1, sequenceId);
                            return;
                        } else if (payinfo2.TransStatus == "3") {
                            callBackAction.Invoke(2, "交易失败");
                            return;
                        } else {
                            callBackAction.Invoke(0, "正在等待退款交易完成...");
                        }
                    }
                    // Counts rounds for the log only. Stopping depends on a final status, an
                    // exception or Config.IsCancelPay.
                    querycnt++;
                } while (!Config.IsCancelPay);
                // Reached only through the cancel flag, so status 2 here leaves the real refund
                // result open.
                callBackAction.Invoke(2, "操作员关闭了查询界面,以实际退款结果为准！");//如此提示外面的调用进程退款交易结果未知,由它发起交易查询

            } catch (Exception e1111) {
                // Any exception on the refund path ends here with status 2 and the exception
                // message.
                GLog.WriteLog("消费交易失败：" + e1111.Message);
                callBackAction.Invoke(2, "消费交易失败：" + e1111.Message);
            }
        }

        /// <summary>
        /// 远程调用Https时的证书验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error) {
            // Accepts a server certificate only when the TLS check reported no policy errors at
            // all. The signature fits the RemoteCertificateValidationCallback delegate.
            return error == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// 证书认证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public bool CheckValidationResult(Object sender, X509Certificate certificate, X509Chain chain,
            System.Net.Security.SslPolicyErrors errors) {
            // Applies the same rule as RemoteCertificateValidate. As an instance method, it needs
            // an ACPRequest object before it can be passed as a delegate.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
