/*
 * Runs the query and refund calls for a scan-code payment over HTTP, each on a background worker,
 * and reports back only through the caller's callback. Both methods read their connection and
 * merchant settings from bankinfos.ini in the application folder. Each builds a header dictionary
 * and a small JSON payload, signs the header with AcpService.Sign and posts both with
 * AcpService.Post. They then read the JSON reply's code and the TransStatus inside its payload.
 * Polling repeats every 3 seconds until a success reply arrives or the shared Config.IsCancelPay
 * flag is set, and any exception is reported as a failure.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
//以下命名空间针对扫码支付添加
using Newtonsoft.Json;
using EVMETOR.UnionPay.HENANSCANPAY;
namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        //一维码银联全渠道支付---------------------------------start
        #region 付款查询
        /// <summary>
        /// 消费查询
        /// </summary>
        /// <param name="input">支付查询实体类</param>
        /// <param name="callBackAction">回调函数</param>
        public static void HNRCUQPay(BankParm input,Act callBackAction)
        {
            //如果回调函数为空，抛出异常
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // The lambda holds all the work and is started with BeginInvoke after the method
            // returns, so every result arrives on a worker thread through callBackAction. As used
            // here, 0 is a progress message, 1 is success and 2 is failure. A null input or Memo
            // throws inside the lambda and is reported as a status-2 failure, not to the caller.
            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    //1.写日志
                    GLog.WriteLog("开始组装查询接口数据！");
                    //2.业务逻辑部分

                    string appcode = "";
                    string payurl = "";
                    string deviceId = "";
                    string branchId = "";
                    string MerNbr = "";
                    
                    // Without the ini file nothing is sent: the caller gets one status-2 failure
                    // and the worker ends.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {

                        // Each key falls back to the literal default when it is missing from the
                        // [info] section, so a partial file still yields values.
                        payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "http://203.0.113.10:8030/SericeCenter", Application.StartupPath + "\\bankinfos.ini");
                        appcode = BankIniFileHelper.GetLocalSysParam("info", "appCode", "YOUR_APP_CODE", Application.StartupPath + "\\bankinfos.ini");
                        MerNbr = BankIniFileHelper.GetLocalSysParam("info", "MerNbr", "YOUR_MERCHANT_NO", Application.StartupPath + "\\bankinfos.ini");
                        string SubMerchantId = BankIniFileHelper.GetLocalSysParam("info", "SubMerchantId", "YOUR_SUB_MERCHANT_ID", Application.StartupPath + "\\bankinfos.ini");
                        string AreaInfo = BankIniFileHelper.GetLocalSysParam("info", "AreaInfo", "1564900", Application.StartupPath + "\\bankinfos.ini");
                        branchId = BankIniFileHelper.GetLocalSysParam("info", "branchId", "1600299999", Application.StartupPath + "\\bankinfos.ini");
                        deviceId = BankIniFileHelper.GetLocalSysParam("info", "deviceId", "YOUR_DEVICE_ID", Application.StartupPath + "\\bankinfos.ini");
                        string OrderTitle = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "sale", Application.StartupPath + "\\bankinfos.ini");

                    }
                    else
                    {
                        GLog.WriteLog("付款失败！无接口配置文件bankinfos.ini ！");
                        callBackAction(2, "付款失败！无接口配置文件bankinfos.ini ！");
                        return;
                    }
                    // The order id to poll comes from input.Memo as given. It is sent as MerSeqNbr
                    // and echoed in the success message.
                    string orderid = input.Memo;
                    // billDate is fixed once, when the worker starts, so a poll that crosses
                    // midnight still reports the start day.
                    string billDate = DateTime.Now.ToString("yyyyMMdd");
                    // queryCnt starts at 1, so the != 0 test below holds on the first pass too and
                    // the first query already waits 3 seconds.
                    int queryCnt = 1;
                    do
                    {
                        if (queryCnt != 0)
                        {
                            Thread.Sleep(3000);
                        }
                        // A progress callback is sent on each pass, before the request is built.
                        callBackAction(0, "发起交易状态查询");
                        GLog.WriteLog("第" + queryCnt.ToString() + "次轮询请求数据：\r\n");
                        Dictionary<string, string> dicHead = new Dictionary<string, string>();
                        Dictionary<string, string> qDic = new Dictionary<string, string>();
                        Dictionary<string, string> resDic = new Dictionary<string, string>();
                        string tmpSeqDigital = DateTime.Now.ToString("yyMMdd");
                        string dateTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        string recDate = DateTime.Now.ToString("HHmmssfff");
                        string orderDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // Each pass makes a fresh id: "45", then six yyMMdd digits, appcode and
                        // nine HHmmssfff digits. With appcode "AC" that gives 2+6+2+9 = 19
                        // characters, unique per millisecond.
                        string sequenceId = "45" + tmpSeqDigital + appcode + recDate;
                        dicHead["appCode"] = appcode;
                        dicHead["version"] = "1.0";
                        dicHead["sequenceId"] = sequenceId;
                        dicHead["timestamp"] = dateTime;
                        dicHead["charset"] = "UTF-8";
                        dicHead["algorithm"] = "SHA256withRSA";
                        dicHead["deviceId"] = deviceId;
                        dicHead["channelId"] = "45";
                        dicHead["branchId"] = branchId;
                        // The logged header holds only the nine common fields, because the
                        // merchant fields are added after this line.
                        GLog.WriteLog("head：" + EVMETOR.UnionPay.HENANSCANPAY.SDKUtil.CreateLinkString(dicHead, true, true, Encoding.UTF8));
                        // MerSeqNbr and MerNbr go into the header before signing, so Sign sees
                        // them.
                        dicHead["MerSeqNbr"] = orderid;
                        dicHead["MerNbr"] = MerNbr;
                        qDic["MerNbr"] = MerNbr;
                        qDic["MerSeqNbr"] = orderid;
                        StringBuilder sbj = new StringBuilder();
                        foreach (KeyValuePair<string, string> item in qDic)
                        {
                            // Each pair is written as "key":"value", followed by a comma. The
                            // Remove below drops the last comma, which needs at least one entry.
                            // For example, MerNbr M1 and MerSeqNbr O1 give
                            // {"MerNbr":"M1","MerSeqNbr":"O1"}.
                            sbj.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                        }
                        string payload = "{" + sbj.Remove(sbj.Length - 1, 1).ToString() + "}";
                        GLog.WriteLog("payload：" + payload);
                        // Sign runs before transCode and payload are added, so those two entries
                        // are not among what it sees. It must leave a "signature" entry in
                        // dicHead. Otherwise the indexer below throws KeyNotFoundException, which
                        // is reported as a failure.
                        AcpService.Sign(dicHead, Encoding.UTF8);
                        // The query uses the qryQrOrderStatus transaction code.
                        dicHead["transCode"] = "hnnx.trade.sandbox.upp.qryQrOrderStatus";
                        dicHead["payload"] = payload;
                        // resDic carries only the signature and the payload, and is posted next to
                        // the full header.
                        resDic["signature"] = dicHead["signature"];
                        resDic["payload"] = dicHead["payload"];
                        // BackTransUrl is a shared static, and every request here overwrites it
                        // with the configured payurl just before posting.
                        SDKConfig.BackTransUrl = payurl;
                        GLog.WriteLog("接口地址：" + payurl);
                        // Post returns the reply body as text, or a text holding the post-failure
                        // marker that is tested next.
                        string ret = EVMETOR.UnionPay.HENANSCANPAY.AcpService.Post(dicHead, resDic, SDKConfig.BackTransUrl, Encoding.UTF8);
                        // A failed post stops polling at once and passes the error text to the
                        // caller as a failure.
                        if (ret.Contains("post交易失败，异常"))
                        {
                            callBackAction(2, ret);
                            return;
                        }
                        //解析返回msg串
                        RETResult ret1 = JsonConvert.DeserializeObject<RETResult>(ret.ToString());
                        // Only a reply code of "000000" leads to the payload being parsed. Any
                        // other code just moves on to the next pass, with no callback.
                        if (ret1.code == "000000")
                        {
                            payloadinfo info = JsonConvert.DeserializeObject<payloadinfo>(ret1.payload.ToString());
                            // A TransStatus of "0" ends polling as paid. Any other status posts a
                            // progress message and the loop goes on.
                            if (info.TransStatus == "0")
                            {
                                GLog.WriteLog("付款成功！");
                                // The success message has three slash-separated parts: the order
                                // id twice, then billDate.
                                callBackAction(1, orderid + "/" + orderid + "/" + billDate);
                                return;
                            }
                            else
                            {
                                callBackAction(0, "正在查询订单支付状态...");
                            }
                        }
                        // The cancel flag is checked only after each full pass, so at least one
                        // query runs even if it is already set.
                        queryCnt++;
                    }
                    while (!Config.IsCancelPay);
                    // On cancel the caller gets a progress message and then a failure with the
                    // same text.
                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                }
                catch (Exception ex)
                {
                    // Any exception, including a malformed JSON reply or a missing payload, ends
                    // the worker with one status-2 failure.
                    callBackAction(2, "支付订单查询失败！" + ex.Message);
                    GLog.WriteLog("执行[HNRCUQPay]时出错" + ex.Message);
                }
            });
            //开启新线程处理调用第三方业务
            action.BeginInvoke("", null, null);
        }

        #endregion

        #region 退款
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="input">实体化支付确认参数对象</param>
        /// <param name="callBackAction"> 回调函数</param>
        public static void HNRCURefund(BankParm input,Act callBackAction)
        {
            // A null callback is the only error thrown to the caller; everything else is reported
            // through the callback.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");
            // The refund sends one return request, then may poll the status of that refund. All of
            // this runs on the worker started by BeginInvoke.
            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    //1.写日志
                    GLog.WriteLog("退款开始:");
                    // Memo must hold at least four slash-separated parts. The third is the
                    // original order id and the fourth is its date. For "A/B/O1/D1", oldorderid is
                    // "O1" and billDate is "D1", and any parts past the fourth are ignored.
                    string[] stemp = input.Memo.Split(new char[] { '/' });//订单联合主键
                    string syspaycode = string.Empty;
                    string assno = string.Empty;
                    string oldorderid = string.Empty;
                    string billDate = string.Empty;
                    // With fewer than four parts nothing is sent and a status-2 failure is
                    // reported.
                    if (stemp.Length>=4)
                    {
                        syspaycode = stemp[0];
                        assno = stemp[1];
                        oldorderid = stemp[2];
                        billDate = stemp[3];
                    }
                    else
                    {
                        GLog.WriteLog("退款信息有误");
                        callBackAction(2, "退款信息有误！");
                        return ;
                    }
                    //1.写日志
                    GLog.WriteLog("开始组装退款接口数据！");
                    Dictionary<string, string> dicHead = new Dictionary<string, string>();
                    Dictionary<string, string> RefundDic1 = new Dictionary<string, string>();
                    Dictionary<string, string> resDic = new Dictionary<string, string>();
                    Dictionary<string, string> RefundDic = new Dictionary<string, string>();
                    string appcode = string.Empty;
                    string payurl = string.Empty;
                    string branchId = string.Empty;
                    string deviceId = string.Empty;
                    string MerNbr = string.Empty;
                    string SubMerchantId = string.Empty;
                    // The same ini keys and defaults as the query are read, and SubMerchantId is
                    // also kept for the refund fields.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {

                        payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "http://203.0.113.10:8030/SericeCenter", Application.StartupPath + "\\bankinfos.ini");
                        appcode = BankIniFileHelper.GetLocalSysParam("info", "appCode", "YOUR_APP_CODE", Application.StartupPath + "\\bankinfos.ini");
                        MerNbr = BankIniFileHelper.GetLocalSysParam("info", "MerNbr", "YOUR_MERCHANT_NO", Application.StartupPath + "\\bankinfos.ini");
                        SubMerchantId = BankIniFileHelper.GetLocalSysParam("info", "SubMerchantId", "YOUR_SUB_MERCHANT_ID", Application.StartupPath + "\\bankinfos.ini");
                        string AreaInfo = BankIniFileHelper.GetLocalSysParam("info", "AreaInfo", "1564900", Application.StartupPath + "\\bankinfos.ini");
                        branchId = BankIniFileHelper.GetLocalSysParam("info", "branchId", "1600299999", Application.StartupPath + "\\bankinfos.ini");
                        deviceId = BankIniFileHelper.GetLocalSysParam("info", "deviceId", "YOUR_DEVICE_ID", Application.StartupPath + "\\bankinfos.ini");


                    }
                    else
                    {
                        GLog.WriteLog("退款失败！无接口配置文件bankinfos.ini ！");
                        callBackAction(2, "退款失败！无接口配置文件bankinfos.ini ！");
                        return;
                    }

                    //拼接head
                    string tmpSeqDigital = DateTime.Now.ToString("yyMMdd");
                    string dateTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string recDate = DateTime.Now.ToString("HHmmssfff");
                    string orderDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The new sequenceId serves as the refund's own MerSeqNbr and SubMerSeqNo. It
                    // is also the id polled later and the text returned on polled success.
                    string sequenceId = "45" + tmpSeqDigital + appcode + recDate;
                    dicHead["appCode"] = appcode;
                    dicHead["version"] = "1.0";
                    dicHead["sequenceId"] = sequenceId;
                    dicHead["timestamp"] = dateTime;
                    dicHead["charset"] = "UTF-8";
                    dicHead["algorithm"] = "SHA256withRSA";
                    dicHead["deviceId"] = deviceId;
                    dicHead["channelId"] = "45";
                    dicHead["branchId"] = branchId;
                    GLog.WriteLog("开始退款：");
                    GLog.WriteLog("head：" + EVMETOR.UnionPay.HENANSCANPAY.SDKUtil.CreateLinkString(dicHead, true, true, Encoding.UTF8));
                    // The refund fields are added to the header before Sign, so they are covered
                    // by whatever Sign computes.
                    dicHead["MerNbr"] = MerNbr;
                    dicHead["MerSeqNbr"] = sequenceId;
                    dicHead["MerTransDateTime"] = orderDate;
                    dicHead["OrigMerSeqNbr"] = oldorderid;
                    dicHead["OrigMerDate"] = billDate;

                    // The amount is written with two decimals, so 12.5 becomes "12.50". The same
                    // value fills both the original and the sub-merchant amount.
                    dicHead["OrigTransAmt"] = input.Amount.ToString("0.00"); //原交易金额
                    dicHead["SubTransAmt"] = input.Amount.ToString("0.00"); //子商户交易金额 SubTransAmt为必填字段，如果总金额不等于各子商户的交易金额总和，参与子商户分账的金额按比例分账
                    dicHead["OrigSubMerSeqNo"] = oldorderid; //原子商户流水号
                    dicHead["OrigSubMerDate"] = billDate;//原子商户交易日期
                    dicHead["SubMerchantId"] = SubMerchantId;
                    dicHead["SubMerSeqNo"] = sequenceId;
                    dicHead["SubMerDateTime"] = orderDate;
                    dicHead["OrderNbr"] = oldorderid; //订单号
                    //按照步骤签名：
                    RefundDic["MerNbr"] = MerNbr;
                    // The payload repeats the thirteen refund fields already placed in the header.
                    RefundDic["MerSeqNbr"] = sequenceId;
                    RefundDic["MerTransDateTime"] = orderDate;
                    RefundDic["OrderNbr"] = oldorderid;
                    RefundDic["OrigMerDate"] = billDate;
                    RefundDic["OrigMerSeqNbr"] = oldorderid;
                    RefundDic["OrigSubMerDate"] = billDate;
                    RefundDic["OrigSubMerSeqNo"] = oldorderid;
                    RefundDic["OrigTransAmt"] = input.Amount.ToString("0.00");
                    RefundDic["SubMerDateTime"] = orderDate;
                    RefundDic["SubMerSeqNo"] = sequenceId;
                    RefundDic["SubMerchantId"] = SubMerchantId;
                    RefundDic["SubTransAmt"] = input.Amount.ToString("0.00");
                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<string, string> item in RefundDic)
                    {
                        sb.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                    }
                    // The same comma-trimming join as the query. RefundDic is never empty here, so
                    // Remove is safe from an empty builder.
                    string payload = "{" + sb.Remove(sb.Length - 1, 1).ToString() + "}";
                    GLog.WriteLog("payload：" + payload);
                    // Signing again comes before transCode and payload are set, in the same order
                    // as the query.
                    EVMETOR.UnionPay.HENANSCANPAY.AcpService.Sign(dicHead, Encoding.UTF8);
                    // The first post uses the returntrans transaction code, and the polls below
                    // switch to qryQrOrderStatus.
                    dicHead["transCode"] = "hnnx.trade.sandbox.upp.returntrans";
                    dicHead["payload"] = payload;
                    resDic["signature"] = dicHead["signature"];
                    resDic["payload"] = dicHead["payload"];
                    SDKConfig.BackTransUrl = payurl;
                    GLog.WriteLog("接口地址：" + payurl);
                    // A post-failure marker in the reply ends the refund at once as a failure,
                    // before any polling.
                    string ret = EVMETOR.UnionPay.HENANSCANPAY.AcpService.Post(dicHead, resDic, SDKConfig.BackTransUrl, Encoding.UTF8);
                    if (ret.Contains("post交易失败，异常"))
                    {
                        callBackAction(2, ret);
                        return;
                    }
                    //解析返回msg串
                    RETResult ret1 = JsonConvert.DeserializeObject<RETResult>(ret.ToString());
                    // A code other than "000000" fails the refund with the reply's message and
                    // does not poll.
                    if (ret1.code == "000000")
                    {
                        payloadinfo info = JsonConvert.DeserializeObject<payloadinfo>(ret1.payload.ToString());
                        // A TransStatus of "0" in the first reply means the refund is done without
                        // polling.
                        if (info.TransStatus == "0")
                        {
                            GLog.WriteLog("退款成功！");
                            callBackAction(1, "退款成功！");
                            return;
                        }
                        // Otherwise the refund is treated as pending, and polling begins with the
                        // count at 1.
                        int queryCnt = 1;
                        do
                        {
                            // Every poll, the first included, waits 3 seconds before querying.
                            Thread.Sleep(3000);
                            callBackAction(0, "发起退款状态查询");
                            GLog.WriteLog("第" + queryCnt.ToString() + "次轮询退款请求数据：\r\n");
                            Dictionary<string, string> dicHead1 = new Dictionary<string, string>();
                            Dictionary<string, string> qDic = new Dictionary<string, string>();
                            Dictionary<string, string> resDic1 = new Dictionary<string, string>();
                            string tmpSeqDigital1 = DateTime.Now.ToString("yyMMdd");
                            string dateTime1 = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                            string recDate1 = DateTime.Now.ToString("HHmmssfff");
                            string orderDate1 = DateTime.Now.ToString("yyyyMMddHHmmss");
                            string sequenceId1 = "45" + tmpSeqDigital1 + appcode + recDate1;
                            dicHead1["appCode"] = appcode;
                            dicHead1["version"] = "1.0";
                            dicHead1["sequenceId"] = sequenceId1;
                            dicHead1["timestamp"] = dateTime1;
                            dicHead1["charset"] = "UTF-8";
                            dicHead1["algorithm"] = "SHA256withRSA";
                            dicHead1["deviceId"] = deviceId;
                            dicHead1["channelId"] = "45";
                            dicHead1["branchId"] = branchId;
                            GLog.WriteLog("head：" + EVMETOR.UnionPay.HENANSCANPAY.SDKUtil.CreateLinkString(dicHead1, true, true, Encoding.UTF8));
                            // The poll asks about the refund's own sequenceId, not the original
                            // order id.
                            dicHead1["MerSeqNbr"] = sequenceId;
                            dicHead1["MerNbr"] = MerNbr;
                            qDic["MerNbr"] = MerNbr;
                            qDic["MerSeqNbr"] = sequenceId;
                            StringBuilder sbj = new StringBuilder();
                            foreach (KeyValuePair<string, string> item in qDic)
                            {
                                sbj.AppendFormat("\"{0}\":\"{1}\",", item.Key, item.Value);
                            }
                            string payload2 = "{" + sbj.Remove(sbj.Length - 1, 1).ToString() + "}";
                            GLog.WriteLog("payload：" + payload2);
                            AcpService.Sign(dicHead1, Encoding.UTF8);
                            dicHead1["transCode"] = "hnnx.trade.sandbox.upp.qryQrOrderStatus";
                            dicHead1["payload"] = payload2;
                            resDic1["signature"] = dicHead1["signature"];
                            resDic1["payload"] = dicHead1["payload"];
                            SDKConfig.BackTransUrl = payurl;
                            GLog.WriteLog("接口地址：" + payurl);
                            // Each poll builds a fresh header and signs it, following the same
                            // steps as the query loop.
                            string ret2 = EVMETOR.UnionPay.HENANSCANPAY.AcpService.Post(dicHead1, resDic1, SDKConfig.BackTransUrl, Encoding.UTF8);
                            if (ret2.Contains("post交易失败，异常"))
                            {
                                callBackAction(2, ret2);
                                return;
                            }
                            RETResult ret3 = JsonConvert.DeserializeObject<RETResult>(ret2.ToString());
                            // A non-"000000" poll reply is skipped silently and the next pass
                            // follows.
                            if (ret3.code == "000000")
                            {
                                payloadinfo info2 = JsonConvert.DeserializeObject<payloadinfo>(ret3.payload.ToString());
                                if (info2.TransStatus == "0")
                                {
                                    // On success the refund's sequenceId is returned, not a fixed
                                    // message.
                                    callBackAction(1, sequenceId);
                                    return;
                                }
                                else
                                {
                                    callBackAction(0, "正在等待退款交易完成...");
                                }
                            }
                            queryCnt++;
                        }
                        while (!Config.IsCancelPay);
                        // After a cancel the outcome is unknown, so the caller gets a failure
                        // saying the real refund result decides.
                        GLog.WriteLog("操作员关闭了查询界面,以实际退款结果为准！");
                        callBackAction(2, "操作员关闭了查询界面,以实际退款结果为准！");
                    }
                    else
                    {
                        // The reply's message text is passed on with the failure.
                        GLog.WriteLog("退款失败！接口相应信息：" + ret1.message);
                        callBackAction(2, "退款失败！接口相应信息：" + ret1.message);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from parsing, Memo splitting or signing all end here as one
                    // failure callback.
                    callBackAction(2, "退款失败！" + ex.Message);
                    GLog.WriteLog("执行[HNRCURefund]时出错" + ex.Message);
                }
            });
            //开启新线程处理调用第三方业务
            action.BeginInvoke("", null, null);
        }

        #endregion
        //一维码银联全渠道支付---------------------------------end
    }
}
