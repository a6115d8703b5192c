/*
 * Runs payment, query and refund flows against three gateways, each configured from its own ini
 * file in the application folder: query and refund for fuiou (bankinfos341.ini), barcode pay,
 * query and refund for CDbank (bankinfos.ini), and barcode pay with polling for CS
 * (bankinfos345.ini). Every public method checks the callback on the caller's thread and then does
 * all its work in a delegate started with BeginInvoke. Results are reported only through
 * callBackAction: status 0 for progress text, 1 with a result value, 2 with an error text. Each
 * request is signed, serialized to JSON and posted through HttpClient, and pending results are
 * polled every three seconds. The unbounded polls stop on Config.IsCancelPay, and in the pay and
 * query methods an exception whose message HttpClient.ContainsSpecMsg recognizes switches to a
 * query run instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.unionpay.acp.sdk;
using System.Web;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using EVMETOR.UnionPay.ICBCPay;
using EVMETOR.UnionPay.UnionPayWX;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region fuiou
        /// <summary>
        /// Polls the fuiou query endpoint for the order number held in input.Memo until the gateway
        /// reports a final state. It reports status 1 with that same order number on success.
        /// </summary>
        public static void fuiouquery_new(BankParm input, Act callBackAction)
        {
            // The null check runs on the caller's thread before the work starts, so a missing
            // callback throws to the caller instead of being caught by the catch below.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // BeginInvoke runs this lambda on a thread-pool thread and returns at once. Every
            // callback is therefore raised from that background thread, so a form receiving it has
            // to marshal to its UI thread.
            new Action<string>((str) =>
            {
                try
                {
                    // Settings are read from the "info" section of bankinfos341.ini with empty
                    // defaults. They are read again on every call, so edits to the file apply to
                    // the next operation.
                    string PayUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos341.ini");
                    string Queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos341.ini");
                    string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", Application.StartupPath + "\\bankinfos341.ini");
                    string mchnt_key = BankIniFileHelper.GetLocalSysParam("info", "mchnt_key", "", Application.StartupPath + "\\bankinfos341.ini");
                    string mchnt_cd = BankIniFileHelper.GetLocalSysParam("info", "mchnt_cd", "", Application.StartupPath + "\\bankinfos341.ini");
                    string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", Application.StartupPath + "\\bankinfos341.ini");
                    string term_ip = BankIniFileHelper.GetLocalSysParam("info", "term_ip", "", Application.StartupPath + "\\bankinfos341.ini");
                    string goods_des = BankIniFileHelper.GetLocalSysParam("info", "goods_des", "", Application.StartupPath + "\\bankinfos341.ini");
                    string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", Application.StartupPath + "\\bankinfos341.ini");
                    // Util.confirmPayType turns input.PayCode into a channel label. Only the three
                    // labels below map to a gateway order_type; any other label ends the call with
                    // status 2 before a request is sent.
                    string Pay = Util.confirmPayType(input.PayCode);
                    string PayType = "";
                    if (Pay == "支付宝")
                    {
                        PayType = "ALIPAY";
                    }
                    else if (Pay == "微信")
                    {
                        PayType = "WECHAT";
                    }
                    else if (Pay == "银联码")//银联二维码
                    {
                        PayType = "UNIONPAY";
                    }
                    else
                    {
                        callBackAction(2, "只支持微信支付宝银联二维码！");
                        return;
                    }
                    #region 查询文件组装
                    // num counts rounds. The first round runs at once and each later one waits
                    // three seconds. There is no upper bound, so the loop ends only on a final
                    // state, a non-pending code, cancellation or an exception.
                    long num = 0;
                    Return341PayInfo queryout;
                    while (true)
                    {
                        // The cancel flag is read at the start of each round. On cancel the same
                        // text is sent first as status 0 and then as status 2, and the status 2 is
                        // what ends the caller's wait.
                        if (Config.IsCancelPay)
                        {
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        if (num != 0)
                        {
                            Thread.Sleep(3000);
                        }
                        GLog.WriteLog("需要进行第" + (num + 1).ToString() + "次轮询，开始组装查询接口数据");
                        num++;
                        Dictionary<string, string> queryDic = new Dictionary<string, string>();
                        // Each round gets a fresh random_str. Guid format "N" gives 32 hex digits
                        // without hyphens, so no two query requests are signed over the same
                        // string.
                        Guid g = Guid.NewGuid();
                        string randomStr = g.ToString("N");
                        queryDic.Add("version", "1.0");
                        queryDic.Add("mchnt_cd", mchnt_cd);//商户编号
                        queryDic.Add("term_id", term_id);//终端编号
                        queryDic.Add("random_str", randomStr);//30位以内的随机字符串
                        queryDic.Add("order_type", PayType);//ALIPAY
                        queryDic.Add("mchnt_order_no", input.Memo);//63位以内的字符串
                        // The sign covers values only, joined with "|" in this fixed order with
                        // the merchant key last. For example, mchnt_cd M1, WECHAT, order F1,
                        // terminal T1 and random r give "M1|WECHAT|F1|T1|r|1.0|KEY", which is
                        // MD5-hashed and uppercased. Changing a value in the dictionary without
                        // changing it here produces a different digest.
                        string Signature = mchnt_cd + "|" + PayType + "|" + input.Memo + "|" + term_id + "|" + randomStr + "|1.0|" + mchnt_key;
                        string qSign = SwiftPass.MD5Util.GetMD5(Signature, "utf-8").ToUpper();
                        queryDic.Add("sign", qSign);//32位以内字符串数字
                        string data_json = HttpClient.SerializeObject(queryDic);
                        GLog.WriteLog("调用的接口地址：" + Queryurl);
                        GLog.WriteLog("查询传入参数：" + data_json.ToString());
                        string backbody = HttpClient.HttpReqJsontls12(Queryurl, data_json, 20);
                        // The body is URL-decoded with the GBK code page before JSON parsing, so
                        // any percent-encoded bytes in it are read as GBK text.
                        backbody = HttpUtility.UrlDecode(backbody.ToString(), Encoding.GetEncoding("GBK"));
                        GLog.WriteLog("查询传出参数" + backbody);
                        queryout = (Return341PayInfo)HttpClient.DeserializeObject<Return341PayInfo>(backbody);
                        // result_code "000000" means the query call itself worked, and trans_stat
                        // then carries the order state. SUCCESS reports status 1 with input.Memo,
                        // USERPAYING and NOTPAY keep polling, and any other state fails with
                        // result_msg.
                        if (queryout.result_code == "000000")
                        {
                            if (queryout.trans_stat == "SUCCESS")
                            {
                                callBackAction(1, input.Memo);
                                return;
                            }
                            else if (queryout.trans_stat == "USERPAYING" || queryout.trans_stat == "NOTPAY")
                            {
                                callBackAction(0, "正在等待用户支付...");
                                continue;
                            }
                            else
                            {
                                callBackAction(2, queryout.result_msg);
                                return;
                            }
                        }
                        else if (queryout.result_code == "9999")
                        {
                            callBackAction(0, "正在等待用户支付...");
                            continue;
                        }
                        else
                        {
                            // Any other result code leaves the loop and is reported below as
                            // status 2 with the gateway's result_msg.
                            break;
                        }
                    }
                    callBackAction(2, queryout.result_msg);
                    #endregion
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // Only exceptions that ContainsSpecMsg recognizes are retried. After two
                    // seconds a new asynchronous run of this query starts with the same input and
                    // callback, and this run ends. Each such exception starts another run, and no
                    // count is kept between runs.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        #region 异常进入查询--直接查询机制
                        GLog.WriteLog("执行[FrmWaitFlb341.queryPay]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        PayOperation.fuiouquery_new(input, callBackAction);
                        #endregion
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb341.queryPay]时出错" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }
        /// <summary>
        /// Sends one refund request to the fuiou refund endpoint, with no polling. It reports
        /// status 1 with input.FlowNo when result_code is "000000".
        /// </summary>
        public static void fuiouRefund_new(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // This uses the same pattern as fuiouquery_new: the background delegate reports only
            // through the callback.
            new Action<string>((str) =>
            {
                try
                {
                    string PayUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos341.ini");
                    string Queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos341.ini");
                    string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", Application.StartupPath + "\\bankinfos341.ini");
                    string mchnt_key = BankIniFileHelper.GetLocalSysParam("info", "mchnt_key", "", Application.StartupPath + "\\bankinfos341.ini");
                    string mchnt_cd = BankIniFileHelper.GetLocalSysParam("info", "mchnt_cd", "", Application.StartupPath + "\\bankinfos341.ini");
                    string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", Application.StartupPath + "\\bankinfos341.ini");
                    string term_ip = BankIniFileHelper.GetLocalSysParam("info", "term_ip", "", Application.StartupPath + "\\bankinfos341.ini");
                    string goods_des = BankIniFileHelper.GetLocalSysParam("info", "goods_des", "", Application.StartupPath + "\\bankinfos341.ini");
                    string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", Application.StartupPath + "\\bankinfos341.ini");
                    /**********退款金额检查**********/
                    string[] strRet = input.Memo.Split('/');
                    string PayType = string.Empty;
                    string PayOrderID = string.Empty;
                    string PayAmount = string.Empty;
                    if (strRet.Length >= 3)
                    {
                        PayType = strRet[0];
                        PayOrderID = strRet[1];
                        PayAmount = strRet[2];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    // The label here comes straight from Memo, not from Util.confirmPayType, so it
                    // must equal one of the three literal labels exactly.
                    string Pay = PayType;
                    string PayCode = "";
                    if (Pay == "支付宝")
                    {
                        PayCode = "ALIPAY";
                    }
                    else if (Pay == "微信")
                    {
                        PayCode = "WECHAT";
                    }
                    else if (Pay == "银联码")//银联二维码
                    {
                        PayCode = "UNIONPAY";
                    }
                    else
                    {
                        callBackAction(2, "只支持微信支付宝银联二维码！");
                        return;
                    }
                    // This progress message is sent only after the Memo and label checks pass.
                    callBackAction(0, "正在进行退款操作...");
                    #region 退款文件组装
                    Dictionary<string, string> myDic = new Dictionary<string, string>();
                    Guid g = Guid.NewGuid();
                    string randomStr = g.ToString("N");
                    myDic.Add("version", "1.0");
                    myDic.Add("mchnt_cd", mchnt_cd);//商户编号
                    myDic.Add("term_id", term_id);//终端编号
                    myDic.Add("random_str", randomStr);//30位以内的随机字符串
                    myDic.Add("order_type", PayCode);//ALIPAY
                    myDic.Add("mchnt_order_no", PayOrderID);//63位以内的字符串
                    // refund_order_no is input.FlowNo, the same value reported back as the status
                    // 1 result.
                    myDic.Add("refund_order_no", input.FlowNo);
                    myDic.Add("total_amt", PayAmount);
                    // refund_amt is input.Amount in hundredths. Convert.ToInt32 rounds to the
                    // nearest whole number rather than truncating, so 12.34 becomes 1234.
                    myDic.Add("refund_amt", (Convert.ToInt32(input.Amount * 100)).ToString());
                    // The refund sign order is
                    // mchnt_cd|order_type|mchnt_order_no|refund_order_no|total_amt|refund_amt|term_id|random_str|1.0|key.
                    // The amount is computed a second time here and must match the refund_amt
                    // entry above.
                    string refundSignature = mchnt_cd + "|" + PayCode + "|" + PayOrderID + "|" + input.FlowNo + "|" + PayAmount + "|" + (Convert.ToInt32(input.Amount * 100)).ToString() + "|" + term_id + "|" + randomStr + "|1.0|" + mchnt_key;
                    string Sign = SwiftPass.MD5Util.GetMD5(refundSignature, "utf-8").ToUpper();
                    myDic.Add("sign", Sign);//32位以内字符串数字
                    string refundParam = HttpClient.SerializeObject(myDic);
                    GLog.WriteLog("调用的接口地址：" + Refundurl);
                    GLog.WriteLog("退款传入参数" + refundParam);
                    string strRefundResponse = HttpClient.HttpReqJsontls12(Refundurl, refundParam, 20);
                    strRefundResponse = HttpUtility.UrlDecode(strRefundResponse.ToString(), Encoding.GetEncoding("GBK"));
                    GLog.WriteLog("退款传出参数" + strRefundResponse);
                    Return341PayInfo outRefund = (Return341PayInfo)HttpClient.DeserializeObject<Return341PayInfo>(strRefundResponse);
                    // Only result_code is checked. Any other code fails with result_msg, and an
                    // exception fails directly without the query fallback that fuiouquery_new
                    // uses.
                    if (outRefund.result_code == "000000")
                    {
                        callBackAction(1, input.FlowNo);
                        return;
                    }
                    callBackAction(2, outRefund.result_msg);
                    #endregion
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("退款失败！" + ex.Message);
                    callBackAction(2, "退款失败！" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }
        #endregion

        /// <summary>
        /// Posts a barcode payment for input.FlowNo to the CDbank gateway. If the gateway answers
        /// pending, it polls the order query up to ten times. If an exception message is recognized
        /// by ContainsSpecMsg, it hands over to CDbank_query.
        /// </summary>
        public static void CDbank_Pay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>((str) =>
            {
                try
                {

                    // Settings come from bankinfos.ini. When a key is missing, url falls back to a
                    // default host, accountNo to cusid, device to "1001" and subject to a default
                    // merchant name.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "http://aggregate.payhub.example", Application.StartupPath + "\\bankinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
                    string accountNo = BankIniFileHelper.GetLocalSysParam("info", "accountNo", cusid, Application.StartupPath + "\\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "1001", Application.StartupPath + "\\bankinfos.ini");
                    string Subject = BankIniFileHelper.GetLocalSysParam("info", "subject", "示例商户", Application.StartupPath + "\\bankinfos.ini");

                    bank342Root Root = new bank342Root();
                    bank342PayParam pay = new bank342PayParam();
                    // authCode comes from the payCode argument, not from any field of input.
                    pay.authCode = payCode;
                    pay.merchatNo = cusid;
                    pay.accountNo = accountNo;
                    pay.terminalId = device;
                    // merchatOrderNo is input.FlowNo. Both the poll below and the exception
                    // fallback look the order up by this value.
                    pay.merchatOrderNo = input.FlowNo;
                    // totalFee is input.Amount in hundredths, rounded by Convert.ToInt32, so 12.34
                    // becomes "1234".
                    pay.totalFee = (Convert.ToInt32(input.Amount * 100)).ToString();
                    pay.scene = "1";
                    pay.subject = Subject;

                    Root.input = pay;

                    // The signed dictionary mirrors the payload fields by name and value. A field
                    // set on pay without a matching entry here is still sent but is not covered by
                    // the sign.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("merchatNo", pay.merchatNo);
                    // The signed dictionary carries the same accountNo value as the payload.
                    dic.Add("accountNo", pay.accountNo);
                    dic.Add("merchatOrderNo", pay.merchatOrderNo);
                    dic.Add("scene", "1");
                    dic.Add("authCode", pay.authCode);
                    dic.Add("totalFee", pay.totalFee);
                    dic.Add("subject", pay.subject);
                    dic.Add("terminalId", pay.terminalId);
                    // The sign is produced by IcbcSignature.getSignDataSHA1WithRSA from dic and
                    // the configured key, and signType "10" is sent with it.
                    Root.sign = IcbcSignature.getSignDataSHA1WithRSA(dic, key, "");
                    Root.signType = "10";
                    string LocalRequestJson = HttpClient.SerializeObject_check(Root);

                    GLog.WriteLog("支付接口传入数据：" + LocalRequestJson);


                    string _url = url + "/payment/orderBarcode";
                    GLog.WriteLog("调用的接口地址：" + _url);
                    string backbody = HttpClient.HttpReqJson(_url, LocalRequestJson, 20);
                    // The body is parsed before it is logged, so a parse exception reaches the
                    // catch without this response having been written to the log.
                    bank342Ref_root output = HttpClient.DeserializeObject<bank342Ref_root>(backbody);
                    GLog.WriteLog("传出参数" + backbody);

                    // respCode "000000" means the request was accepted, and trasState then decides
                    // the outcome. "1" means paid at once and is reported with orderNo alone, "2"
                    // means pending and is polled, and any other value fails with transDesc.
                    if (output.respCode == "000000")
                    {
                        if (output.output.trasState == "1")
                        {
                            callBackAction(1, output.output.orderNo);
                        }
                        else if (output.output.trasState == "2")
                        {
                            #region 进入轮询查询，查询到交易结果
                            int i;
                            // A pending payment is polled at most ten times, each after a
                            // three-second wait, which is about thirty seconds plus request time.
                            // Each round rebuilds and re-signs a query that holds only merchatNo
                            // and merchatOrderNo.
                            for (i = 0; i < 10; i++)//设置查询最大次数
                            {
                                Thread.Sleep(3000);
                                GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                Root = new bank342Root();
                                pay = new bank342PayParam();
                                dic = new Dictionary<string, string>();

                                _url = url + "/payment/orderQuery";
                                pay.merchatNo = cusid;
                                pay.merchatOrderNo = input.FlowNo;
                                Root.input = pay;
                                dic.Add("merchatNo", pay.merchatNo);
                                dic.Add("merchatOrderNo", pay.merchatOrderNo);
                                Root.sign = IcbcSignature.getSignDataSHA1WithRSA(dic, key, "");
                                Root.signType = "10";

                                LocalRequestJson = HttpClient.SerializeObject_check(Root);
                                GLog.WriteLog("查询请求参数" + LocalRequestJson);

                                backbody = HttpClient.HttpReqJson(_url, LocalRequestJson, 20);
                                GLog.WriteLog("查询传出参数" + backbody);
                                bank342seach_Root out342seach = HttpClient.DeserializeObject<bank342seach_Root>(backbody);
                                // A respCode other than "000000" sends no callback, and the loop
                                // simply moves on to the next round.
                                if (out342seach.respCode == "000000")
                                {
                                    if (out342seach.output.trasState == "100")
                                    {
                                        // A successful query reports "totalFee/orderNo", for
                                        // example "1234/ORD7", whereas the immediate success above
                                        // reports orderNo alone, so a caller must accept both
                                        // forms.
                                        callBackAction(1, out342seach.output.totalFee + "/" + out342seach.output.orderNo);
                                        return;
                                    }
                                    else if (out342seach.output.trasState == "10")
                                    {
                                        callBackAction(0, "待付款," + out342seach.output.transDesc);
                                    }
                                    else if (out342seach.output.trasState == "20")
                                    {
                                        callBackAction(0, "付款中," + out342seach.output.transDesc);
                                    }
                                    else if (out342seach.output.trasState == "-10")
                                    {
                                        callBackAction(2, "订单超时," + out342seach.output.transDesc);
                                        return;
                                    }
                                    else
                                    {
                                        callBackAction(2, "交易失败！" + out342seach.output.transDesc);
                                        return;
                                    }
                                }
                            }
                            // This point is reached only when all ten rounds ended without a final
                            // state, with i equal to 10, so the check always holds here.
                            if (i >= 10)
                            {
                                GLog.WriteLog("查询多次无结果,可能存在异常!");
                                callBackAction(2, "查询多次无结果,可能存在异常!");
                                return;
                            }
                            #endregion
                        }
                        else
                        {
                            GLog.WriteLog("付款失败！" + output.output.transDesc);
                            callBackAction(2, "付款失败！" + output.output.transDesc);
                            return;
                        }
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！" + output.respMsg);
                        callBackAction(2, "付款失败！" + output.respMsg);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        #region 异常进入查询--直接查询机制
                        GLog.WriteLog("执行[FrmWaitFlb342.Pay]时出错!" + ex.Message + "转入异常查询！");
                        // CDbank_query reads the merchant order number from input.Memo, so Memo is
                        // overwritten with FlowNo first, which changes the caller's BankParm.
                        // Unlike the other fallbacks, there is no pause before the hand-over.
                        input.Memo = input.FlowNo;
                        PayOperation.CDbank_query(input, callBackAction);
                        #endregion
                    }
                    else
                    {
                        GLog.WriteLog("执行[FrmWaitFlb342.Pay]时出错" + ex.Message);
                        callBackAction(2, "付款失败！" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls the CDbank order query for the merchant order number in input.Memo, with no round
        /// limit, until a final state, an error code, cancellation or an exception.
        /// </summary>
        public static void CDbank_query(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>((str) =>
            {
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "http://aggregate.payhub.example", Application.StartupPath + "\\bankinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");

                    bank342Root Root = new bank342Root();
                    bank342PayParam pay = new bank342PayParam();
                    pay.merchatNo = cusid;
                    pay.merchatOrderNo = input.Memo;
                    Root.input = pay;

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("merchatNo", pay.merchatNo);
                    dic.Add("merchatOrderNo", pay.merchatOrderNo);
                    Root.sign = IcbcSignature.getSignDataSHA1WithRSA(dic, key, "");
                    Root.signType = "10";
                    // The request is built and signed once, and the same JSON is sent every round,
                    // because it carries no time or random field.
                    string LocalRequestJson = HttpClient.SerializeObject_check(Root);

                    GLog.WriteLog("支付接口传入数据：" + LocalRequestJson);


                    string _url = url + "/payment/orderQuery";
                    GLog.WriteLog("调用的接口地址：" + _url);

                    #region 开始轮询
                    long LoopAmount = 0;//轮询计数器
                    while (true)
                    {
                        if (Config.IsCancelPay)
                        {
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        // The first round runs at once and later rounds wait three seconds.
                        // Cancellation is checked before each wait.
                        if (LoopAmount != 0) { Thread.Sleep(3000); }
                        GLog.WriteLog("需要进行第" + (LoopAmount + 1).ToString() + "次轮询，开始组装查询接口数据");
                        LoopAmount++;

                        string backbody = HttpClient.HttpReqJson(_url, LocalRequestJson, 20);
                        GLog.WriteLog("传出参数" + backbody);
                        bank342seach_Root out342seach = HttpClient.DeserializeObject<bank342seach_Root>(backbody);
                        // Unlike the poll inside CDbank_Pay, a respCode other than "000000" here
                        // ends the query with status 2 and respMsg.
                        if (out342seach.respCode == "000000")
                        {
                            // The state mapping matches CDbank_Pay's poll. "100" means paid and is
                            // reported as "totalFee/orderNo", "10" (awaiting payment) and "20"
                            // (paying) keep polling, and "-10" (timed out) and any other value
                            // fail.
                            if (out342seach.output.trasState == "100")
                            {
                                callBackAction(1, out342seach.output.totalFee + "/" + out342seach.output.orderNo);
                                return;
                            }
                            else if (out342seach.output.trasState == "10")
                            {
                                callBackAction(0, "待付款," + out342seach.output.transDesc);
                                continue;
                            }
                            else if (out342seach.output.trasState == "20")
                            {
                                callBackAction(0, "付款中," + out342seach.output.transDesc);
                                continue;
                            }
                            else if (out342seach.output.trasState == "-10")
                            {
                                callBackAction(2, "订单超时," + out342seach.output.transDesc);
                                return;
                            }
                            else
                            {
                                callBackAction(2, "交易失败！" + out342seach.output.transDesc);
                                return;
                            }

                        }
                        else
                        {
                            GLog.WriteLog(out342seach.respMsg);
                            callBackAction(2, out342seach.respMsg);
                            return;
                        }

                    }
                    #endregion

                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // A recognized exception starts a fresh run after two seconds. Memo is
                    // unchanged, so that run queries the same order; no count is kept between
                    // runs.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        #region 异常进入查询--直接查询机制
                        GLog.WriteLog("执行[FrmWaitFlb342.QPay]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        PayOperation.CDbank_query(input, callBackAction);
                        #endregion
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb342.QPay]时出错" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Requests a CDbank refund for the original order named in input.Memo, using input.FlowNo
        /// as the refund number. If the gateway answers in progress, it polls the refund query up
        /// to five times.
        /// </summary>
        public static void CDbank_Refu(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>((str) =>
            {
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "http://aggregate.payhub.example", Application.StartupPath + "\\bankinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");


                    // Memo needs at least three "/"-separated parts, but only the first two are
                    // read: the original order number, then an amount. For example, "ORD9/1000/x"
                    // gives orderNo ORD9. Fewer than three parts fail before any request.
                    string[] strRet = input.Memo.Split('/');
                    string PayOrderID = string.Empty;
                    string PayAmount = string.Empty;
                    if (strRet.Length >= 3)
                    {
                        PayOrderID = strRet[0];
                        PayAmount = strRet[1];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }

                    bank342RefRoot Root = new bank342RefRoot();
                    bank342RefParam pay = new bank342RefParam();
                    pay.merchatNo = cusid;
                    pay.orderNo = PayOrderID;
                    pay.merchatRefundNo = input.FlowNo;
                    // refundAmt comes from input.Amount in hundredths, not from the amount in
                    // Memo.
                    pay.refundAmt = (Convert.ToInt32(input.Amount * 100)).ToString();
                    Root.input = pay;

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("merchatNo", pay.merchatNo);
                    dic.Add("orderNo", pay.orderNo);
                    // merchatRefundNo is input.FlowNo, and the refund query below looks the refund
                    // up by this value together with orderNo.
                    dic.Add("merchatRefundNo", pay.merchatRefundNo);
                    dic.Add("refundAmt", pay.refundAmt);
                    Root.sign = IcbcSignature.getSignDataSHA1WithRSA(dic, key, "");
                    Root.signType = "10";
                    string LocalRequestJson = HttpClient.SerializeObject_check(Root);

                    GLog.WriteLog("支付接口传入数据：" + LocalRequestJson);

                    string _url = url + "/payment/transRefund";
                    GLog.WriteLog("调用的接口地址：" + _url);

                    string backbody = HttpClient.HttpReqJson(_url, LocalRequestJson, 20);
                    bank342Refu_root outRefu = HttpClient.DeserializeObject<bank342Refu_root>(backbody);
                    GLog.WriteLog("传出参数" + backbody);
                    if (outRefu.respCode == "000000")
                    {
                        // refundState "2" means completed and is reported as "refundAmt/orderNo".
                        // "1" means accepted and is polled. "3", "-1" and any other value fail
                        // with a fixed text.
                        if (outRefu.output.refundState == "2")
                        {
                            callBackAction(1, outRefu.output.refundAmt + "/" + outRefu.output.orderNo);
                            return;
                        }
                        else if (outRefu.output.refundState == "1")
                        {
                            #region 进入轮询查询，查询到交易结果
                            int i = 0;
                            // This polls up to five rounds, three seconds apart. States "2" and
                            // "1" both end with status 1 (completed or initiated), and "3", "-1"
                            // and "0" end with status 2. Any other state, or a respCode other than
                            // "000000", moves on to the next round. Success here sends a fixed
                            // text instead of the amount/order pair.
                            while (i < 5)
                            {
                                i++;
                                Thread.Sleep(3000);
                                Root = new bank342RefRoot();
                                pay = new bank342RefParam();
                                dic = new Dictionary<string, string>();

                                _url = url + "/payment/transQuery";
                                pay.merchatNo = cusid;
                                pay.orderNo = PayOrderID;
                                pay.merchatRefundNo = input.FlowNo;
                                Root.input = pay;
                                dic.Add("merchatNo", pay.merchatNo);
                                dic.Add("orderNo", pay.orderNo);
                                dic.Add("merchatRefundNo", pay.merchatRefundNo);
                                Root.sign = IcbcSignature.getSignDataSHA1WithRSA(dic, key, "");
                                Root.signType = "10";

                                LocalRequestJson = HttpClient.SerializeObject_check(Root);
                                GLog.WriteLog("查询请求参数" + LocalRequestJson);

                                backbody = HttpClient.HttpReqJson(_url, LocalRequestJson, 20);
                                GLog.WriteLog("查询返回参数" + backbody);
                                bank342seachRef_Root outsearcRefah = HttpClient.DeserializeObject<bank342seachRef_Root>(backbody);
                                if (outsearcRefah.respCode == "000000")
                                {
                                    if (outsearcRefah.output.refundState == "2")
                                    {
                                        callBackAction(1, "退款成功！");
                                        return;
                                    }
                                    else if (outsearcRefah.output.refundState == "1")
                                    {
                                        callBackAction(1, "退款发起成功");
                                        return;
                                    }
                                    else if (outsearcRefah.output.refundState == "3")
                                    {
                                        callBackAction(2, "退款失败，允许再次发起退款" + outsearcRefah.output.refundDesc);
                                        return;
                                    }
                                    else if (outsearcRefah.output.refundState == "-1")
                                    {
                                        callBackAction(2, "不允许退款" + outsearcRefah.output.refundDesc);
                                        return;
                                    }
                                    else if (outsearcRefah.output.refundState == "0")
                                    {
                                        callBackAction(2, "未退款！" + outsearcRefah.output.refundDesc);
                                        return;
                                    }
                                }

                            }
                            // This point is reached only when five rounds brought no handled
                            // state, with i equal to 5.
                            if (i >= 5)
                            {
                                GLog.WriteLog("查询多次暂无结果!");
                                callBackAction(2, "查询多次暂无结果!");
                                return;
                            }
                            #endregion
                        }
                        else
                        {
                            if (outRefu.output.refundState == "3")
                            {
                                callBackAction(2, "退款失败，允许再次发起退款");
                                return;
                            }
                            else if (outRefu.output.refundState == "-1")
                            {
                                callBackAction(2, "不允许退款");
                                return;
                            }
                            else
                            {
                                callBackAction(2, "未退款！");
                                return;
                            }
                        }

                    }
                    else
                    {
                        callBackAction(2, outRefu.respMsg);
                        GLog.WriteLog(outRefu.respMsg);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("退款失败！" + ex.Message);
                    // Both branches report status 2. The ContainsSpecMsg branch differs only in
                    // its log line and does not start a query.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        #region 异常进入查询--直接查询机制
                        GLog.WriteLog("执行[FrmWaitFlb342.Refu]时出错!" + ex.Message + "转入异常查询！");
                        callBackAction(2, "退款失败！" + ex.Message);
                        #endregion
                    }
                    else
                    {
                        callBackAction(2, "退款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb342.Refu]时出错" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }

        #region 中铁银通支付
        /// <summary>
        /// 主入口发中铁银通二维码支付(被扫支付)
        /// </summary>
        /// <param name="auth_code">条码值（18位）</param>
        /// <param name="inputParam">BankParm</param>
        /// <param name="callBackAction">回调</param>
        public static void CS_Pay(string auth_code, BankParm inputParam, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>((str) =>
            {
                try
                {
                    // A progress message goes out before any setup. Then one create request is
                    // sent, and if its code is "201" an unbounded poll of the query URL follows.
                    callBackAction(0, "正在创建交易...");
                    #region 支付

                    // Settings come from the "Info" section of bankinfos345.ini. PrivateKey holds
                    // a file path that is passed to CommonUtils.RsaUtil.LoadPrivateKey.
                    string PayCreateUrl = BankIniFileHelper.GetLocalSysParam("Info", "paycreateurl", "", Application.StartupPath + "\\bankinfos345.ini");
                    string PayQueryUrl = BankIniFileHelper.GetLocalSysParam("Info", "payqueryurl", "", Application.StartupPath + "\\bankinfos345.ini");
                    string merchant_id = BankIniFileHelper.GetLocalSysParam("Info", "merchant_id", "", Application.StartupPath + "\\bankinfos345.ini");
                    string PrivateKeyPath = BankIniFileHelper.GetLocalSysParam("Info", "PrivateKey", "", Application.StartupPath + "\\bankinfos345.ini");
                    string cashier_id = BankIniFileHelper.GetLocalSysParam("Info", "cashier_id", "", Application.StartupPath + "\\bankinfos345.ini");

                    GLog.WriteLog("交易开始:");
                    Dictionary<string, string> o_pay = new Dictionary<string, string>();
                    o_pay["merchant_id"] = merchant_id;//商户号
                    o_pay["cashier_id"] = cashier_id;//收银台识别码
                    o_pay["oper_no"] = inputParam.OperID;//操作员代码
                    o_pay["out_trade_no"] = inputParam.FlowNo;//交易凭证号 商户
                    // total_amount is formatted with two decimals, so 12.5 becomes "12.50", unlike
                    // the integer hundredths used by the other gateways.
                    o_pay["total_amount"] = inputParam.Amount.ToString("0.00");// 交易金额
                    // expire_time is five minutes after the local clock, in the same text format
                    // as timestamp.
                    o_pay["expire_time"] = DateTime.Now.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"); //交易订单就失效时间
                    o_pay["channel_type"] = "bmp";//渠道类型   bmp
                    o_pay["pay_type"] = "micro";//支付方式 固定值micro
                    // The auth_code field is taken from inputParam.PayCode.
                    o_pay["auth_code"] = inputParam.PayCode;//付款码 
                    o_pay["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//时间戳 :yyyy-MM-dd HH:mm:ss
                    o_pay["version"] = "1.0";
                    //RSA加签
                    string messageInfo = AlipaySignature.CreateLinkString_new(o_pay, true, false, System.Text.Encoding.UTF8);
                    GLog.WriteLog("加签串" + messageInfo);
                    // The key is loaded from the file on every call with the "PKCS1" and "RSA2"
                    // arguments. It is exported to XML including private parameters, because
                    // SwiftPass.RSAHelper.SignData is given the key as XML. That same XML signs
                    // every poll below with SHA256.
                    RSACryptoServiceProvider key_pay = CommonUtils.RsaUtil.LoadPrivateKey(PrivateKeyPath, "PKCS1", "RSA2");
                    string privateKeyXml = key_pay.ToXmlString(true);
                    string sign = SwiftPass.RSAHelper.SignData(privateKeyXml, messageInfo, "SHA256");

                    o_pay["sign"] = sign;
                    GLog.WriteLog("加签生成sign" + o_pay["sign"]);

                    string data_json = HttpClient.SerializeObject(o_pay);

                    GLog.WriteLog("支付请求" + data_json);
                    string backbody = HttpClient.HttpReqJson(PayCreateUrl, data_json, 30);

                    GLog.WriteLog("支付返回" + backbody);
                    Return345PayInfo payout = (Return345PayInfo)HttpClient.DeserializeObject<Return345PayInfo>(backbody);

                    // Code "200" means paid at once and is reported with pay_order_id. "201" means
                    // pending. Any other code fails with the code and message concatenated.
                    if (payout.code == "200")
                    {

                        callBackAction(1, payout.pay_order_id);
                    }
                    else if (payout.code == "201")
                    {
                        #region 轮询
                        // The poll has no round limit and checks cancellation first. It sends a
                        // progress message every round, and a second one whenever the query
                        // answers "201".
                        long num = 0;
                        Return345PayInfo queryout;
                        while (true)
                        {
                            if (Config.IsCancelPay)
                            {
                                callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");
                                callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                return;
                            }
                            if (num != 0)
                            {
                                Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (num + 1).ToString() + "次轮询，开始组装查询接口数据");
                            num++;

                            callBackAction(0, "正在等待用户支付...");

                            Dictionary<string, string> o_query = new Dictionary<string, string>();
                            o_query["merchant_id"] = merchant_id;//商户号
                            o_query["out_trade_no"] = inputParam.FlowNo;
                            // A fresh timestamp each round makes every query string differ, so
                            // each one is signed anew. The query carries only merchant_id,
                            // out_trade_no and timestamp.
                            o_query["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//时间戳 :yyyy-MM-dd HH:mm:ss
                            //RSA加签
                            string messageInfo_query = AlipaySignature.CreateLinkString_new(o_query, true, false, System.Text.Encoding.UTF8);
                            GLog.WriteLog("加签串" + messageInfo_query);

                            string sign_query = SwiftPass.RSAHelper.SignData(privateKeyXml, messageInfo_query, "SHA256");
                            o_query["sign"] = sign_query;
                            GLog.WriteLog("加签生成sign" + o_query["sign"]);

                            string querystring = HttpClient.SerializeObject(o_query);

                            GLog.WriteLog("查询请求" + querystring);
                            string querybody = HttpClient.HttpReqJson(PayQueryUrl, querystring, 30);

                            GLog.WriteLog("查询返回" + querybody);
                            queryout = (Return345PayInfo)HttpClient.DeserializeObject<Return345PayInfo>(querybody);
                            if (queryout.code == "200")
                            {
                                callBackAction(1, queryout.pay_order_id);
                                return;
                            }
                            else if (queryout.code == "201")
                            {
                                callBackAction(0, "待支付!" + queryout.message);
                                continue;
                            }
                            else
                            {
                                // Any code other than "200" or "201" leaves the loop and is
                                // reported below as the code followed by the message.
                                break;
                            }
                        }
                        callBackAction(2, queryout.code + queryout.message);

                        #endregion
                    }
                    else
                    {
                        callBackAction(2, payout.code + payout.message);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[PayOperation.CS_Pay]时出错!" + ex.Message + "转入异常查询！");
                        // Memo is overwritten with FlowNo before the two-second pause and the
                        // hand-over to CS_QPay, as CDbank_Pay does before calling CDbank_query.
                        inputParam.Memo = inputParam.FlowNo;
                        System.Threading.Thread.Sleep(2000);
                        CS_QPay(inputParam, callBackAction);
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.CS_Pay]时出错!" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }
        #endregion
    }
}
