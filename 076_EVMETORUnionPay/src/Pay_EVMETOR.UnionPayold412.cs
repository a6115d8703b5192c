/*
 * Runs refund, barcode payment, payment-wait and refund operations against HTTP payment services.
 * Each public method checks its callback, wraps the work in a closure and queues it with
 * BeginInvoke, so the caller returns at once and every result arrives through callBackAction: 0
 * with progress text, 1 on success, 2 on failure. Each closure reads its settings from an ini file
 * under the startup folder, signs a field dictionary by appending "&key=" plus the secret and
 * taking an MD5, and posts the serialized request object as JSON. While the service reports a
 * pending state, the closure polls a query endpoint every three seconds. The static
 * Config.IsCancelPay flag, which can be set from elsewhere, stops some of these polls.
 */
using EVMETOR.UnionPay.SwiftPass;
using GalriNex;
using GalriNex.DataAccess;
using GalriNex.Model;
using GalriNex.Pub;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BankUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Threading;
using System.Net.Security;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 预退款
        /// <summary>
        /// 预退款(回调)
        /// </summary>
        public static void TGRefund(BankParm input, Act callBackAction)
        {
            // The only check made on the caller's thread: with no callback there would be no way
            // to report any outcome. A null input is not checked here. It fails inside the
            // closure's try block and is reported as code 2.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The whole refund runs in this closure, which BeginInvoke starts at the end of the
            // method. The string parameter only receives the "" passed there.
            Action<string> action = str =>
            {
                try
                {
                    // Every setting comes from section "info" of bankinfos418.ini in the startup
                    // folder, with "" when a key is missing. refundurl and refundqueryurl are the
                    // endpoints this flow calls, and account and key enter every signature.
                    var url1 = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos418.ini");        
                    var url2 = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos418.ini");//查询接口      
                    var url3 = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfos418.ini");   //退款接口                
                    var url4 = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", Application.StartupPath + "\\bankinfos418.ini");   //退款查询接口
                    var account = BankIniFileHelper.GetLocalSysParam("info", "account", "", Application.StartupPath + "\\bankinfos418.ini");   //清算账户               
                    var secert = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos418.ini");   //秘钥               
                    GLog.WriteLog("退款开始");

                    // Memo must carry at least three '/'-separated parts, and only the third
                    // becomes upOrderId. For example, "M1/O1/U1" sends U1, and any further parts
                    // are ignored. With fewer parts the closure reports code 2 and sends nothing.
                    // A null Memo throws and lands in the catch.
                    string[] arr = input.Memo.Split(new char[] { '/' });
                    string v_MchId = String.Empty;
                    string v_OrderNo = String.Empty;
                    string v_UpOrderId = String.Empty;
                    if (arr.Length >= 3)
                    {
                        v_MchId = arr[0];
                        v_OrderNo = arr[1];
                        v_UpOrderId = arr[2];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    refund418 refundobj = new refund418();
                    refundobj.account = account;//账户
                    refundobj.lowRefundNo = input.FlowNo;//退款流水号
                    refundobj.upOrderId = v_UpOrderId;//原始银行流水号
                    // The "#0.00" format always keeps a leading digit and two decimals: 12.3
                    // becomes "12.30" and 0.5 becomes "0.50". The same string is sent and signed.
                    refundobj.refundMoney = SISString.TryDec(input.Amount).ToString("#0.00");//退款金额 --单位元                        

                    // The dictionary holds the same four values as refundobj, so the signature
                    // covers what is sent. A field changed on only one of them would make the two
                    // disagree.
                    Dictionary<string, string> signDic_new = new Dictionary<string, string>();
                    signDic_new.Add("account", refundobj.account);
                    signDic_new.Add("lowRefundNo", refundobj.lowRefundNo);
                    signDic_new.Add("refundMoney", refundobj.refundMoney);
                    signDic_new.Add("upOrderId", refundobj.upOrderId);
                    //生成组装排序后的字符串
                    String i_rdParams = AlipaySignature.CreateLinkString_new3(signDic_new, true, false, Encoding.UTF8);
                    // The key never goes into the dictionary; it is appended after the link
                    // string, as in "<link string>&key=K". Only this combined text is hashed.
                    String s_rdParams = i_rdParams.ToString() + "&key=" + secert;
                    GLog.WriteLog("调用的接口地址：" + url3);//退款地址
                    string mstr_unSigned1 = s_rdParams.ToString();
                    // The logged text replaces the secret with *** while keeping the rest of the
                    // signing input visible for comparison.
                    GLog.WriteLog("MD5待加签串：" + i_rdParams + "&key=***");
                    // The MD5 is computed over the UTF-8 bytes of the signing text and uppercased
                    // before it is stored as the sign field.
                    string mstr_signed1 = MD5Util.GetMD5(mstr_unSigned1.ToString(), "utf-8").ToUpper();
                    GLog.WriteLog("MD5加签串：" + mstr_signed1);
                    refundobj.sign = mstr_signed1;
                    // sign is added only after hashing, so it never becomes part of its own
                    // signing input.
                    signDic_new.Add("sign", refundobj.sign);
                    //发送请求
                    String requstStr = HttpClient.SerializeObject_new(refundobj);
                    GLog.WriteLog("退款请求报文：" + requstStr);
                    String responseStr = HttpClient.HttpReqJson(url3, requstStr, 20);
                    GLog.WriteLog("退款响应报文：" + responseStr);

                    // A null or empty reply ends the flow with code 2 and starts no query, even
                    // though the refund request has already been sent.
                    if (string.IsNullOrEmpty(responseStr))
                    {
                        callBackAction(2, "银行方返回信息为空，退款失败");
                        GLog.WriteLog("银行方返回信息为空，退款失败");
                        return;
                    }
                    // A missing "status" or "message" property makes the JObject indexer return
                    // null, and ToString then throws into the catch below.
                    JObject jsonstr = (JObject)JsonConvert.DeserializeObject(responseStr.ToString());
                    var status = jsonstr["status"].ToString();
                    var message = jsonstr["message"].ToString();
                    // The "state" test is a substring search of the raw reply text. A 101 that
                    // does contain it is not handled here; it falls through to the final else and
                    // also fails, with different text.
                    if (status == "101" && !responseStr.Contains("state"))
                    {
                        callBackAction(2, "退款失败！银行通信响应：" + status + "/" + message);
                        return;
                    }
                    else if (status == "100")
                    {

                        // With status 100 the order state picks the path: "5" or "6" starts
                        // polling, "0" succeeds at once, and anything else fails. A missing
                        // "state" throws into the catch.
                        var state = jsonstr["state"].ToString();
                        if (state == "5" || state == "6")
                        {
                            // i counts attempts, and the sleep is skipped on the first pass.
                            // Queries therefore start at about 0 s, 3 s, 6 s and so on, plus
                            // request time. There is no attempt limit.
                            long i = 0;
                            while (true)
                            {
                                //查询交易
                                {//等待3秒
                                    if (i != 0)
                                    {
                                        Thread.Sleep(3000);//3秒轮询一次
                                    }
                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                }
                                i++;
                                // A progress callback goes out on every round, before the query is
                                // sent.
                                callBackAction(0, "正在查询退款状态...");
                                queryRefund418 queryobj = new queryRefund418();
                                queryobj.account = account;//账户
                                // The query is keyed by the same FlowNo that was sent as
                                // lowRefundNo, which ties it to this refund.
                                queryobj.refundNo = input.FlowNo;//退款流水号

                                Dictionary<string, string> paramMapNew = new Dictionary<string, string>();
                                paramMapNew.Add("account", queryobj.account);
                                paramMapNew.Add("refundNo", queryobj.refundNo);
                                // The query is signed the same way as the refund:
                                // CreateLinkString_new3, then "&key=" plus the secret, then an
                                // uppercased MD5.
                                String mstr_unSigned = AlipaySignature.CreateLinkString_new3(paramMapNew, true, false, Encoding.UTF8);
                                //加签临时拼接密钥
                                String mstr_unSigned_new = mstr_unSigned.ToString() + "&key=" + secert;
                                GLog.WriteLog("调用的接口地址：" + url4);//退款查询地址
                                // The signing variables from the refund request are overwritten on
                                // each round; only the latest values are used.
                                mstr_unSigned1 = mstr_unSigned_new.ToString();
                                GLog.WriteLog("MD5待加签串：" + mstr_unSigned + "&key=***");
                                mstr_signed1 = MD5Util.GetMD5(mstr_unSigned1.ToString(), "utf-8").ToUpper();
                                GLog.WriteLog("MD5加签串：" + mstr_signed1);
                                queryobj.sign = mstr_signed1;
                                paramMapNew.Add("sign", queryobj.sign);
                                String requstStr1 = HttpClient.SerializeObject_new(queryobj);

                                GLog.WriteLog("查询请求报文：" + requstStr1);
                                String responseStr1 = HttpClient.HttpReqJson(url4, requstStr1, 20);
                                GLog.WriteLog("查询响应报文：" + responseStr1);

                                // An empty query reply stops polling with code 2. The refund may
                                // still have completed, so the message asks the operator to check.
                                if (string.IsNullOrEmpty(responseStr1))
                                {
                                    GLog.WriteLog("查询退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
                                    callBackAction(2, "查询退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
                                    return;
                                }
                                //反序列化
                                jsonstr = (JObject)JsonConvert.DeserializeObject(responseStr1.ToString());
                                status = jsonstr["status"].ToString();
                                message = jsonstr["message"].ToString();
                                // For status 100, refundState decides the outcome: "2" keeps
                                // polling, "0" succeeds, and any other value, including empty,
                                // fails. A missing "refundState" throws into the catch.
                                if (status == "100")
                                {
                                    state = jsonstr["state"].ToString(); //订单退款状态
                                    var refundResult = jsonstr["refundState"].ToString();//退款状态
                                    if (!string.IsNullOrEmpty(refundResult) && refundResult == "2")//退款中
                                    {
                                        callBackAction(0, "退款中...");
                                    }
                                    else if (refundResult == "0")
                                    {
                                        GLog.WriteLog("退款成功！");
                                        callBackAction(1, "退款成功！");
                                        return;
                                    }
                                    else
                                    {
                                        callBackAction(2, "查询退款失败！银行通信响应：" + status + "/" + message);
                                        return;
                                    }
                                }
                                else
                                {
                                    // A 101 is treated as still pending only when its message
                                    // contains this fixed phrase; every other non-100 status
                                    // fails.
                                    if (message.Contains("退款查询未返回") && status == "101")
                                    {
                                        callBackAction(0, "退款中...");
                                    }
                                    else
                                    {
                                        callBackAction(2, "查询退款失败！银行通信响应：" + status + "/" + message);
                                        return;
                                    }
                                }
                                // This check is reached only after a pending result, because every
                                // other branch has already returned. A cancel sends a progress
                                // notice and then code 2, without contacting the service. The flag
                                // is not reset here.
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "操作员取消了退款，请核实顾客是否退款成功！");
                                    GLog.WriteLog("操作员取消退款，请核实顾客是否退款成功！");
                                    callBackAction(2, "操作员取消了退款，请核实顾客是否退款成功！");
                                    return;
                                }
                            }
                        }
                        else if (state == "0")
                        {
                            GLog.WriteLog("退款成功！");
                            callBackAction(1, "退款成功！");
                            return;

                        }
                        else
                        {
                            // Status 100 with a state other than 0, 5 or 6 ends as a failure with
                            // the status code and message.
                            callBackAction(2, "退款失败！银行通信响应码：" + status + message);

                        }
                    }
                    else
                    {
                        // Reached for any status other than 100, including a 101 whose raw text
                        // contains "state".
                        callBackAction(2, "退款失败！银行通信响应码：" + status + message);
                    }
                }
                catch (Exception ex)
                {
                    // This catch handles errors from the ini reads, HTTP calls, JSON parsing or
                    // missing properties, and reports each one as code 2 with the exception
                    // message.
                    callBackAction(2, "退款失败！执行[TGrefund]时出错" + ex.Message);
                    GLog.WriteLog("执行[TGrefund]时出错" + ex.Message);
                }
            };
            // BeginInvoke runs the closure asynchronously, so callbacks arrive on that worker
            // thread rather than the caller's. The completion callback is empty, so callBackAction
            // is the only channel for results.
            action.BeginInvoke("", (iar) => { }, null);
        }
        #endregion

        #region 建行被扫碰一碰（原哈客）
        /// <summary>
        /// 被扫统一下单(回调)
        /// </summary>
        public static void PSBCHQ_Pay(BankParm input, Act callBackAction)
        {
            // As in TGRefund, the callback is checked before any work is queued; other input
            // problems surface inside the closure as code 2.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = str =>
            {
                try
                {
                    // This method and the two below read their settings from bankinfos412.ini in
                    // the startup folder, section "info", with "" for missing keys.
                    var url = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\bankinfos412.ini");
                    var merchant_num = BankIniFileHelper.GetLocalSysParam("info", "merchant_num", "", Application.StartupPath + "\\bankinfos412.ini");
                    var terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + "\\bankinfos412.ini");
                    var appid = BankIniFileHelper.GetLocalSysParam("info", "APPID", "", Application.StartupPath + "\\bankinfos412.ini");
                    var appkey = BankIniFileHelper.GetLocalSysParam("info", "APPKEY", "", Application.StartupPath + "\\bankinfos412.ini");
                    var memo = BankIniFileHelper.GetLocalSysParam("info", "mch_remarks", "", Application.StartupPath + "\\bankinfos412.ini");
                    var store_num = BankIniFileHelper.GetLocalSysParam("info", "store_num", "", Application.StartupPath + "\\bankinfos412.ini");
                    var staff_num = BankIniFileHelper.GetLocalSysParam("info", "staff_num", "", Application.StartupPath + "\\bankinfos412.ini");


                    // FlowNo becomes the merchant order number, and the query loop below looks the
                    // order up by it again. PayCode is sent as auth_code.
                    haikebarcode_info orderobj = new haikebarcode_info();
                    orderobj.appid = appid;
                    // The timestamp is taken once and used for both the object and the dictionary,
                    // so the signed and sent values match.
                    orderobj.timestamp = nxsUtils.UnixStamp();
                    orderobj.merchant_num = merchant_num;
                    orderobj.store_num = store_num;
                    orderobj.staff_num = staff_num;
                    orderobj.merchant_order_no = input.FlowNo;
                    orderobj.auth_code = input.PayCode;
                    // "F2" gives two decimals, so an amount of 8 is sent as "8.00".
                    orderobj.amount = input.Amount.ToString("F2");
                    // The optional fields are set only when configured non-empty, and the
                    // dictionary below adds them under the same conditions, so the signed fields
                    // follow the set ones.
                    if (!string.IsNullOrEmpty(memo))
                    {
                        orderobj.mch_remarks = memo;
                    }
                    if (!string.IsNullOrEmpty(terminal_id))
                    {
                        orderobj.terminal_id = terminal_id;
                    }
                    //必填参数添加到dic 选填参数有输入才添加
                    Dictionary<string, string> signDic_new = new Dictionary<string, string>();
                    signDic_new.Add("appid", orderobj.appid);
                    signDic_new.Add("timestamp", orderobj.timestamp.ToString());
                    signDic_new.Add("merchant_num", orderobj.merchant_num);
                    signDic_new.Add("store_num", orderobj.store_num);
                    signDic_new.Add("staff_num", orderobj.staff_num);
                    signDic_new.Add("merchant_order_no", orderobj.merchant_order_no);
                    signDic_new.Add("auth_code", orderobj.auth_code);
                    signDic_new.Add("amount", orderobj.amount);
                    if (!string.IsNullOrEmpty(memo))
                    {
                        signDic_new.Add("mch_remarks", orderobj.mch_remarks);
                    }
                    if (!string.IsNullOrEmpty(terminal_id))
                    {
                        signDic_new.Add("terminal_id", orderobj.terminal_id);
                    }

                    //生成组装排序后的字符串
                    String i_rdParams = AlipaySignature.CreateLinkString_new(signDic_new, true, false, Encoding.UTF8);
                    String s_rdParams = i_rdParams.ToString() + "&key=" + appkey;

                    // Endpoint paths are appended to the configured base; a base ending in '/'
                    // would produce a double slash.
                    var upStr = url + "/v2/pay/barcode";
                    GLog.WriteLog("调用的接口地址：" + upStr);
                    string mstr_unSigned1 = s_rdParams.ToString();
                    GLog.WriteLog("MD5加签串：" + i_rdParams + "&key=***");
                    string mstr_signed1 = MD5Util.GetMD5new(mstr_unSigned1.ToString());
                    orderobj.sign = mstr_signed1;
                    signDic_new.Add("sign", orderobj.sign);
                    //数据签名

                    var requstStr = HttpClient.SerializeObject_new(orderobj);
                    GLog.WriteLog("请求报文：" + requstStr);
                    // The reply goes straight to deserialization with no empty check. A failed
                    // parse or a missing data object throws into the catch.
                    var responseStr = HttpClient.HttpReqJson(upStr, requstStr, 20);
                    GLog.WriteLog("响应报文：" + responseStr);
                    haike_retinfo responseobj = HttpClient.DeserializeObject<haike_retinfo>(responseStr);
                    // "000000" is the only accepted service code. Then pay_status 0 starts
                    // polling, 1 succeeds, and any other value fails.
                    if (responseobj.code == "000000")
                    {
                        //判断是否付款成功
                        if (responseobj.data.pay_status == 0)
                        {
                            //查询交易
                            long i = 0;
                            // The loop ends only on a final pay_status, a non-"000000" code, an
                            // exception or the cancel flag. As in TGRefund, it sleeps three
                            // seconds before every round after the first.
                            while (true)
                            {
                                //查询交易
                                {//等待3秒
                                    if (i != 0)
                                    {
                                        Thread.Sleep(3000);//3秒轮询一次
                                    }
                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                }
                                i++;
                                callBackAction(0, "正在等待用户支付...");
                                // The query reuses the order type but sets only appid, a fresh
                                // timestamp, merchant_num and the same FlowNo as merchant order
                                // number.
                                haikebarcode_info orderobj_query = new haikebarcode_info();

                                orderobj_query.appid = appid;
                                orderobj_query.timestamp = nxsUtils.UnixStamp();
                                orderobj_query.merchant_num = merchant_num;
                                orderobj_query.merchant_order_no = input.FlowNo;

                                Dictionary<string, string> signDic_new_query = new Dictionary<string, string>();
                                signDic_new_query.Add("appid", orderobj_query.appid);
                                signDic_new_query.Add("timestamp", orderobj_query.timestamp.ToString());
                                signDic_new_query.Add("merchant_num", orderobj_query.merchant_num);
                                signDic_new_query.Add("merchant_order_no", orderobj_query.merchant_order_no);

                                //生成组装排序后的字符串
                                String i_rdParams_query = AlipaySignature.CreateLinkString_new(signDic_new_query, true, false, Encoding.UTF8);
                                String s_rdParams_query = i_rdParams_query.ToString() + "&key=" + appkey;
                                // The order query endpoint receives the same order number that the
                                // barcode request created.
                                var upStr_query = url + "/v2/order/query";
                                GLog.WriteLog("调用的接口地址：" + upStr_query);
                                string mstr_unSigned1_query = s_rdParams_query.ToString();
                                GLog.WriteLog("MD5加签串：" + i_rdParams_query + "&key=***");
                                string mstr_signed1_query = MD5Util.GetMD5new(mstr_unSigned1_query.ToString());

                                orderobj_query.sign = mstr_signed1_query;
                                signDic_new_query.Add("sign", orderobj_query.sign);
                                var requstStr_query = HttpClient.SerializeObject_new(orderobj_query);
                                GLog.WriteLog("查询请求报文：" + requstStr_query);
                                var responseStr_query = HttpClient.HttpReqJson(upStr_query, requstStr_query, 20);
                                GLog.WriteLog("查询响应报文：" + responseStr_query);
                                haike_retinfo responseobj_query = HttpClient.DeserializeObject<haike_retinfo>(responseStr_query);
                                // Inside the loop, pay_status 0 keeps waiting, 1 succeeds, and any
                                // other value fails with the status and decoded message.
                                if (responseobj_query.code == "000000")
                                {
                                    if(responseobj_query.data.pay_status==0)
                                    {
                                       
                                        callBackAction(0, "正在等待用户支付...");
                                       
                                    }
                                    else if (responseobj_query.data.pay_status ==1)
                                    {
                                        // On success the callback text is the order number
                                        // (FlowNo), not a message.
                                        callBackAction(
                                            1,
                                            input.FlowNo
                                        );
                                        return;
                                    }
                                    else
                                    {
                                        callBackAction(2, "支付失败！支付状态" + responseobj_query.data.pay_status.ToString() + HttpClient.Unicode2String(responseobj_query.message));

                                        return;
                                    }
                                }
                                else
                                {
                                    // A non-"000000" query code stops polling with code 2, the
                                    // code and the message passed through Unicode2String.
                                    callBackAction(2, "付款失败！通信响应码：" + responseobj_query.code + HttpClient.Unicode2String(responseobj_query.message));

                                    return;
                                }
                                // The cancel check is reached only while pay_status is still 0. It
                                // sends a notice and then code 2, and it does not contact the
                                // service.
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                    return;
                                }    
                                
                            }
                        }
                        else if (responseobj.data.pay_status == 1)
                        {
                            // The payment completed within the first request, so success is
                            // reported with FlowNo and no query is made.
                            callBackAction(
                                1,
                                input.FlowNo
                            );
                            return;
                        }
                        else
                        {
                            // A first reply whose pay_status is neither 0 nor 1 fails at once with
                            // the status and decoded message.
                            callBackAction(2, "支付失败！支付状态" + responseobj.data.pay_status.ToString() + HttpClient.Unicode2String(responseobj.message));

                            return;
                        }
                    }
                    else
                    {
                        // A non-"000000" code on the barcode request fails with no query.
                        callBackAction(2, "付款失败！通信响应码：" + responseobj.code + HttpClient.Unicode2String(responseobj.message));

                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Network, parsing and missing-data errors all end here as code 2 with the
                    // exception message.
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "付款失败！" + ex.Message);
                }
            };
            // The method returns as soon as the closure is queued; the payment outcome arrives
            // later through callBackAction.
            action.BeginInvoke("", (iar) => { }, null);
        }
        #endregion

        #region 建行扫码 （原哈客）
        /// <summary>
        /// 扫码确认
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static void PSBCHQ_QPay(BankParm input, Act callBackAction)
        {
            // The null-callback check runs synchronously, before anything is queued.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = str =>
            {
                try
                {
                    // The same bankinfos412.ini settings as the barcode payment are read, but only
                    // url, merchant_num, APPID and APPKEY enter the query.
                    var url = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\bankinfos412.ini");
                    var merchant_num = BankIniFileHelper.GetLocalSysParam("info", "merchant_num", "",Application.StartupPath + "\\bankinfos412.ini");
                    var terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + "\\bankinfos412.ini");
                    var appid = BankIniFileHelper.GetLocalSysParam("info", "APPID", "", Application.StartupPath + "\\bankinfos412.ini");
                    var appkey = BankIniFileHelper.GetLocalSysParam("info", "APPKEY", "", Application.StartupPath + "\\bankinfos412.ini");
                    var memo = BankIniFileHelper.GetLocalSysParam("info", "mch_remarks", "", Application.StartupPath + "\\bankinfos412.ini");
                    var store_num = BankIniFileHelper.GetLocalSysParam("info", "store_num", "", Application.StartupPath + "\\bankinfos412.ini");
                    var staff_num = BankIniFileHelper.GetLocalSysParam("info", "staff_num", "", Application.StartupPath + "\\bankinfos412.ini");

                    // No order is created here. Polling starts at once for an existing order, with
                    // no delay before the first query and three seconds between later ones.
                    long i = 0;
                    while (true)
                    {
                        //查询交易
                        {//等待3秒
                            if (i != 0)
                            {
                                Thread.Sleep(3000);//3秒轮询一次
                            }
                            GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                        }
                        i++;
                        callBackAction(0, "正在等待用户支付...");

                        haikebarcode_info orderobj_query = new haikebarcode_info();

                        orderobj_query.appid = appid;
                        orderobj_query.timestamp = nxsUtils.UnixStamp();
                        orderobj_query.merchant_num = merchant_num;
                        // Here Memo, not FlowNo, holds the merchant order number; both the query
                        // and the success callback use it.
                        orderobj_query.merchant_order_no = input.Memo;

                        Dictionary<string, string> signDic_new_query = new Dictionary<string, string>();
                        signDic_new_query.Add("appid", orderobj_query.appid);
                        signDic_new_query.Add("timestamp", orderobj_query.timestamp.ToString());
                        signDic_new_query.Add("merchant_num", orderobj_query.merchant_num);
                        signDic_new_query.Add("merchant_order_no", orderobj_query.merchant_order_no);

                        //生成组装排序后的字符串
                        String i_rdParams_query = AlipaySignature.CreateLinkString_new(signDic_new_query, true, false, Encoding.UTF8);
                        String s_rdParams_query = i_rdParams_query.ToString() + "&key=" + appkey;
                        var upStr_query = url + "/v2/order/query";
                        GLog.WriteLog("调用的接口地址：" + upStr_query);
                        string mstr_unSigned1_query = s_rdParams_query.ToString();
                        GLog.WriteLog("MD5加签串：" + i_rdParams_query + "&key=***");
                        // The signing text is built as in PSBCHQ_Pay's query, from the four fields
                        // plus "&key=" and APPKEY, hashed by GetMD5new.
                        string mstr_signed1_query = MD5Util.GetMD5new(mstr_unSigned1_query.ToString());

                        orderobj_query.sign = mstr_signed1_query;
                        signDic_new_query.Add("sign", orderobj_query.sign);
                        var requstStr_query = HttpClient.SerializeObject_new(orderobj_query);
                        GLog.WriteLog("查询请求报文：" + requstStr_query);
                        var responseStr_query = HttpClient.HttpReqJson(upStr_query, requstStr_query, 20);
                        GLog.WriteLog("查询响应报文：" + responseStr_query);
                        haike_retinfo responseobj_query = HttpClient.DeserializeObject<haike_retinfo>(responseStr_query);
                        // The same decision as the barcode query: code "000000" is required, and
                        // then pay_status 0 waits, 1 succeeds, and any other value fails.
                        if (responseobj_query.code == "000000")
                        {
                            if (responseobj_query.data.pay_status == 0)
                            {

                                callBackAction(0, "正在等待用户支付...");

                            }
                            else if (responseobj_query.data.pay_status == 1)
                            {
                                // Success returns the order number from Memo as the callback text.
                                callBackAction(
                                    1,
                                   input.Memo
                                );
                                return;
                            }
                            else
                            {
                                callBackAction(2, "支付失败！支付状态" + responseobj_query.data.pay_status.ToString() + HttpClient.Unicode2String(responseobj_query.message));

                                return;
                            }
                        }
                        else
                        {
                            // A non-"000000" code ends the wait with code 2 and the decoded
                            // message.
                            callBackAction(2, "付款失败！通信响应码：" + responseobj_query.code + HttpClient.Unicode2String(responseobj_query.message));

                            return;
                        }
                        // The cancel check is reached only after a pending status. It reports code
                        // 2 without telling the service.
                        if (Config.IsCancelPay)
                        {
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a null Memo or a reply without data, is reported
                    // here as code 2.
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "付款失败！" + ex.Message);
                }
            };
            // This closure is queued like the others; callbacks arrive on the worker thread.
            action.BeginInvoke("", (iar) => { }, null);
        }
        #endregion

        #region 建行退款 (原哈客)
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="input"></param> 
        /// <returns></returns>
        public static void PSBCHQ_Refund(BankParm input, Act callBackAction)
        {
            // The callback is checked synchronously; Memo problems surface later inside the
            // closure.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = str =>
            {
                try
                {
                    // The same bankinfos412.ini settings are read, but terminal_id and mch_remarks
                    // are not sent on a refund.
                    var url = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\bankinfos412.ini");
                    var merchant_num = BankIniFileHelper.GetLocalSysParam("info", "merchant_num", "", Application.StartupPath + "\\bankinfos412.ini");
                    var terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + "\\bankinfos412.ini");
                    var appid = BankIniFileHelper.GetLocalSysParam("info", "APPID", "", Application.StartupPath + "\\bankinfos412.ini");
                    var appkey = BankIniFileHelper.GetLocalSysParam("info", "APPKEY", "", Application.StartupPath + "\\bankinfos412.ini");
                    var memo = BankIniFileHelper.GetLocalSysParam("info", "mch_remarks", "", Application.StartupPath + "\\bankinfos412.ini");
                    var store_num = BankIniFileHelper.GetLocalSysParam("info", "store_num", "", Application.StartupPath + "\\bankinfos412.ini");
                    var staff_num = BankIniFileHelper.GetLocalSysParam("info", "staff_num", "", Application.StartupPath + "\\bankinfos412.ini");


                    // Only the second '/'-separated part of Memo is used. For example, "X/ORD9/Y"
                    // gives merchant order number ORD9. A Memo without '/' makes arr[1] throw, and
                    // the catch reports code 2 before any request.
                    string[] arr = input.Memo.Split(new char[] { '/' });

                    haikebarcode_info orderobj = new haikebarcode_info();

                    orderobj.appid = appid;
                    orderobj.timestamp = nxsUtils.UnixStamp();
                    orderobj.merchant_num =merchant_num;
                    orderobj.store_num = store_num;
                    orderobj.staff_num = staff_num;
                    // FlowNo is the refund number for this request and the only key of the refund
                    // query below.
                    orderobj.merchant_refund_no = input.FlowNo;
                    orderobj.merchant_order_no = arr[1];
                    // The amount is formatted with "F2" as in the payment, so 8 is sent as "8.00".
                    orderobj.amount = input.Amount.ToString("F2");


                    //必填参数添加到dic 选填参数有输入才添加
                    Dictionary<string, string> signDic_new = new Dictionary<string, string>();
                    signDic_new.Add("appid", orderobj.appid);
                    signDic_new.Add("timestamp", orderobj.timestamp.ToString());
                    signDic_new.Add("merchant_num", orderobj.merchant_num);
                    signDic_new.Add("store_num", orderobj.store_num);
                    signDic_new.Add("staff_num", orderobj.staff_num);
                    signDic_new.Add("merchant_refund_no", orderobj.merchant_refund_no);
                    signDic_new.Add("merchant_order_no", orderobj.merchant_order_no);
                    signDic_new.Add("amount", orderobj.amount);


                    //生成组装排序后的字符串
                    String i_rdParams = AlipaySignature.CreateLinkString_new(signDic_new, true, false, Encoding.UTF8);
                    String s_rdParams = i_rdParams.ToString() + "&key=" + appkey;

                    // The refund endpoint is appended to the same base url as the payment
                    // endpoints.
                    var upStr = url + "/v2/order/refund";
                    GLog.WriteLog("调用的接口地址：" + upStr);
                    string mstr_unSigned1 = s_rdParams.ToString();
                    GLog.WriteLog("MD5加签串：" + i_rdParams + "&key=***");
                    string mstr_signed1 = MD5Util.GetMD5new(mstr_unSigned1.ToString());
                    orderobj.sign = mstr_signed1;
                    signDic_new.Add("sign", orderobj.sign);
                    //数据签名

                    var requstStr = HttpClient.SerializeObject_new(orderobj);
                    GLog.WriteLog("退款请求报文：" + requstStr);
                    var responseStr = HttpClient.HttpReqJson(upStr, requstStr, 20);
                    GLog.WriteLog("退款响应报文：" + responseStr);

                    // As in the payment, there is no empty check, so parse or null-data errors go
                    // to the catch.
                    haike_retinfo responseobj = HttpClient.DeserializeObject<haike_retinfo>(responseStr);
                    // With code "000000", refund_status 0 starts polling, 1 succeeds, and any
                    // other value fails using data.fail_reason.
                    if (responseobj.code == "000000")
                    {
                        if (responseobj.data.refund_status == 0)
                        {
                            long i = 0;
                            // This loop ends only on a final refund status, a non-"000000" code,
                            // an exception or the cancel flag.
                            while (true)
                            {
                                //等待3秒
                                {
                                    if (i != 0)
                                    {
                                        Thread.Sleep(3000);//3秒轮询一次
                                    }
                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装退款查询接口数据");
                                }
                                i++;
                                // A progress notice goes out on every round before the refund
                                // query is sent.
                                callBackAction(0, "正在等待退款...");
                                haikebarcode_info orderobj_query = new haikebarcode_info();

                                orderobj_query.appid = appid;
                                orderobj_query.timestamp = nxsUtils.UnixStamp();
                                orderobj_query.merchant_num = merchant_num;
                                // The refund query carries only appid, a fresh timestamp,
                                // merchant_num and the refund number. It has no order number or
                                // amount.
                                orderobj_query.merchant_refund_no = input.FlowNo;

                                Dictionary<string, string> signDic_new_query = new Dictionary<string, string>();
                                signDic_new_query.Add("appid", orderobj_query.appid);
                                signDic_new_query.Add("timestamp", orderobj_query.timestamp.ToString());
                                signDic_new_query.Add("merchant_num", orderobj_query.merchant_num);
                                signDic_new_query.Add("merchant_refund_no", orderobj_query.merchant_refund_no);

                                //生成组装排序后的字符串
                                String i_rdParams_query = AlipaySignature.CreateLinkString_new(signDic_new_query, true, false, Encoding.UTF8);
                                String s_rdParams_query = i_rdParams_query.ToString() + "&key=" + appkey;
                                // The refundquery endpoint is polled with the same FlowNo the
                                // refund was sent under.
                                var upStr_query = url + "/v2/order/refundquery";
                                GLog.WriteLog("调用的接口地址：" + upStr_query);
                                string mstr_unSigned1_query = s_rdParams_query.ToString();
                                GLog.WriteLog("MD5加签串：" + i_rdParams_query + "&key=***");
                                string mstr_signed1_query = MD5Util.GetMD5new(mstr_unSigned1_query.ToString());

                                orderobj_query.sign = mstr_signed1_query;
                                signDic_new_query.Add("sign", orderobj_query.sign);
                                var requstStr_query = HttpClient.SerializeObject_new(orderobj_query);
                                GLog.WriteLog("查询请求报文：" + requstStr_query);
                                var responseStr_query = HttpClient.HttpReqJson(upStr_query, requstStr_query, 20);
                                GLog.WriteLog("查询响应报文：" + responseStr_query);
                                haike_retinfo responseobj_query = HttpClient.DeserializeObject<haike_retinfo>(responseStr_query);
                                // The query reply needs code "000000"; any other code ends polling
                                // with code 2.
                                if (responseobj_query.code == "000000")
                                {
                                    if (responseobj_query.data.refund_status == 0)
                                    {
                                       
                                        callBackAction(0, "正在等待退款...");
                                        // Unlike the other loops, the cancel check sits inside the
                                        // pending branch, right before continue. It sends code 2
                                        // without telling the service.
                                        if (Config.IsCancelPay)
                                        {
                                            callBackAction(0, "操作员取消了退款，请核实顾客是否退款成功！");
                                            GLog.WriteLog("操作员取消退款，请核实顾客是否退款成功！");
                                            callBackAction(2, "操作员取消了退款，请核实顾客是否退款成功！");
                                            return;
                                        }
                                        // continue returns to the top, where i is already
                                        // non-zero, so the next query waits three seconds.
                                        continue;

                                    }
                                    else if (responseobj_query.data.refund_status == 1)
                                    {
                                        // A refund_status of 1 is the only success, reported with
                                        // FlowNo as the text.
                                        callBackAction(
                                            1,
                                           input.FlowNo
                                        );
                                        return;
                                    }
                                    else
                                    {
                                        // A failed refund reports data.fail_reason rather than the
                                        // top-level message.
                                        callBackAction(2, "退款失败！退款状态" + responseobj_query.data.refund_status.ToString() + HttpClient.Unicode2String(responseobj_query.data.fail_reason));

                                        return;
                                    }
                                }
                                else
                                {
                                    callBackAction(2, "退款失败！通信响应码：" + responseobj_query.code + HttpClient.Unicode2String(responseobj_query.message));

                                    return;
                                }
                            }
                        }
                        else if (responseobj.data.refund_status == 1)
                        {
                            // The refund completed on the first request, so it succeeds without
                            // polling.
                            callBackAction(
                                1,
                                input.FlowNo
                            );
                            return;
                        }
                        else
                        {
                            // A first refund_status other than 0 or 1 fails at once with the
                            // decoded fail_reason.
                            callBackAction(2, "退款失败！退款状态" + responseobj.data.refund_status.ToString() + HttpClient.Unicode2String(responseobj.data.fail_reason));

                            return;
                        }
                    }
                    else
                    {
                        // A non-"000000" code on the refund request fails with code 2 and sends no
                        // query.
                        callBackAction(2, "付款失败！通信响应码：" + responseobj.code + HttpClient.Unicode2String(responseobj.message));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including the arr[1] index error from a Memo without '/', is
                    // reported here as code 2.
                    GLog.WriteLog("退款失败！" + ex.Message);
                    callBackAction(2, "退款失败！" + ex.Message);
                }
            };
            // The method returns immediately after queuing; the refund result arrives only through
            // callBackAction.
            action.BeginInvoke("", (iar) => { }, null);
        }
        #endregion
    }
}
