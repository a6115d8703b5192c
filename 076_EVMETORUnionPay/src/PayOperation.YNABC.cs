/*
 * Runs barcode payment, status polling and refund against one JSON gateway configured by
 * YNABC.ini, and barcode payment with status polling against a second gateway configured by
 * bankinfos.ini. Each public method checks its callback, then runs its work through a delegate's
 * BeginInvoke. It reports through callBackAction with 0 for progress, 1 for success and 2 for
 * failure. Every YNABC request is signed the same way: fields are concatenated in a fixed order,
 * the encryptstr setting is appended, and the MD5 of that string goes into sign, with
 * CreateNonceDigits supplying the random part of each nonce. The polling loops wait three seconds
 * between queries and stop on a final answer or once Config.IsCancelPay is true.
 */
using COM.CCB.EnDecryptAlgorithm;
using EMP.BLL;
using EMP.DAL;
using EMP.MD5;
using EMP.Model;
using EMP.SqlServerDAL;
using EMP.StringTreatment;
using iPOS.TransBase;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.HENANSCANPAY;
using EVMETOR.UnionPay.SwiftPass;
using GalriNex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 银农支付

            /// <summary>
            /// Sends a payment for the scanned code in input.PayCode. If the gateway answers with a
            /// pending code, it polls the status endpoint with the same OrderNo until success,
            /// failure or operator cancel. The null check runs on the caller's thread and throws
            /// there. Everything after it runs asynchronously, so this method returns at once, and
            /// callBackAction is called from a worker thread, possibly many times for one payment.
            /// </summary>
            public static void YNABCPay(BankParm input, Act callBackAction)
           {
                 if (callBackAction == null)
                 {
                     throw new ArgumentNullException("callBackAction");
                 }
                 new Action<string>(delegate (string str)
                 {
                     try
                     {
                         // All settings come from the [info] section of YNABC.ini in the
                         // application folder, with an empty string passed as each key's default
                         // argument.
                         string payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\YNABC.ini");
                         string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\YNABC.ini");
                         string mchId = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + "\\YNABC.ini");
                         string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + "\\YNABC.ini");

                         // encryptstr is only appended to the end of each signature input and is
                         // never assigned to a request field, so it takes part in the MD5 but is
                         // not sent.
                         string encryptstr = BankIniFileHelper.GetLocalSysParam("info", "encryptstr", "", Application.StartupPath + "\\YNABC.ini");

                        // The nonce is the 14-digit local timestamp followed by 0x12, that is 18,
                        // random decimal digits, giving 32 characters in all.
                        string randomPart = CreateNonceDigits(0x12);

                        string timePart = DateTime.Now.ToString("yyyyMMddHHmmss");
                         string nonce_str = timePart + randomPart;

                         GLog.WriteLog("交易开始:");
                        // Only the fields set below belong to this payment request and its
                        // signature.
                        bank376PayParam param = new bank376PayParam();
                         param.Func = "ABCPay";
                         param.mch_id = mchId;
                         param.device_info = device_info;
                         param.mch_emp_id = input.OperID;
                         param.OrderNo = input.FlowNo;

                         // The amount is sent in the smallest currency unit, so 12.34 becomes
                         // 1234. Convert.ToInt32 rounds to the nearest integer, with exact halves
                         // going to the even value. It throws OverflowException beyond the Int32
                         // range, which the catch reports as a failure.
                         param.BillAmt = Convert.ToInt32(input.Amount * 100).ToString();
                         param.auth_code = input.PayCode;

                         param.nonce_str = nonce_str;

                         /* 1、加签名 */

                         string signStr = param.Func + param.mch_id + param.device_info + param.mch_emp_id + param.OrderNo + param.BillAmt + param.auth_code + param.nonce_str+ encryptstr;

                         // The signature input is the field values joined with no separators in
                         // exactly this order, followed by encryptstr, so changing the order or
                         // the set of fields changes the MD5. The log line cuts off the encryptstr
                         // suffix by its length. The ?? "" matches how string concatenation treats
                         // a null setting as empty.
                         GLog.WriteLog("加签串：" + signStr.Substring(0, signStr.Length - (encryptstr ?? "").Length));

                         // The UTF-8 MD5 result is lowercased before it is stored in sign.
                         string strMD5 = MD5Util.GetMD5(signStr.ToString(), "utf-8").ToLower();

                         GLog.WriteLog("MD5加签：" + strMD5);


                         param.sign = strMD5;
                         GLog.WriteLog("调用的接口地址：" + payUrl);
                         // sign is set before serialization, so it travels in the JSON body
                         // without being part of its own input.
                         string httpsend = JsonConvert.SerializeObject(param);

                         GLog.WriteLog("请求报文：" + httpsend);

                         /* 3、发送请求 */
                         string httpread = HttpClient.HttpReqJson(payUrl, httpsend, 20);
                         GLog.WriteLog("响应报文：" + httpread);

                        // An empty or null reply to the payment ends the transaction as failed,
                        // and no polling is attempted.
                        if ((String.IsNullOrEmpty(httpread)) || (httpread == ""))
                        {

                            GLog.WriteLog("付款失败！支付接口没有响应信息");
                            callBackAction.Invoke(2, "付款失败！支付接口没有响应信息");
                            return;

                        }
                        ////解析返回的数据格式1
                        JObject jsonvar = (JObject)JsonConvert.DeserializeObject(httpread.ToString());
                        // If Code or Msg is missing, the JObject indexer returns null and ToString
                        // throws. A reply that is not a JSON object fails the JObject cast. Both
                        // cases end in the catch and are reported with code 2.
                        string RETURN_CODE = ((JToken)jsonvar["Code"]).ToString();
                        string RETURN_MSG = ((JToken)jsonvar["Msg"]).ToString();

                        // Only an exact 00 is final success. The callback text is FlowNo and the
                        // gateway's OrderNo joined by a slash: FlowNo A1 and OrderNo 99 give
                        // A1/99.
                        if (RETURN_CODE == "00")//直接成功
                        {
                            GLog.WriteLog("付款成功！");

                            callBackAction.Invoke(1, input.FlowNo + "/" + ((JValue)jsonvar["OrderNo"]).ToString().Trim());

                            return;
                        }
                        else if (RETURN_CODE.Contains("01"))
                        {
                            #region 轮询
                            // Any Code containing 01, such as 01 or 101, counts as pending. On the
                            // first pass the query runs at once, and every later pass sleeps three
                            // seconds first. The loop has no attempt limit: it leaves only by
                            // return or when Config.IsCancelPay is found true after a pass.
                            long num = 0;
                            do
                            {
                                if (num != 0)
                                {
                                    Thread.Sleep(3000);
                                }
                                // num only counts passes for the log text.
                                GLog.WriteLog("需要进行第" + (num + 1) + "次轮询，开始组装查询接口数据");
                                num++;

                                // A progress callback is sent at the start of every pass, before
                                // the query is built.
                                callBackAction.Invoke(0, "正在等待用户支付...");

                                #region 查询订单
                                //组装查询支付数据
                                randomPart = CreateNonceDigits(0x12);
                                // Each status query gets a fresh timestamp and fresh random digits
                                // instead of reusing the payment nonce.
                                timePart = DateTime.Now.ToString("yyyyMMddHHmmss");
                                nonce_str = timePart + randomPart;

                                bank376PayParam param_find = new bank376PayParam();
                                param_find.Func = "GetStatus";
                                param_find.mch_id = mchId;
                                // The order is identified by the local FlowNo, the same value sent
                                // as OrderNo in the payment request.
                                param_find.OrderNo = input.FlowNo;

                                param_find.nonce_str = nonce_str;

                                /* 1、加签名 */
                                string str_find = param_find.Func + param_find.mch_id + param_find.OrderNo + param_find.nonce_str + encryptstr;

                                // The status signature covers Func, mch_id, OrderNo and nonce_str,
                                // then encryptstr. device_info and the amount are neither sent nor
                                // signed in a query.
                                GLog.WriteLog("加签串：" + str_find.Substring(0, str_find.Length - (encryptstr ?? "").Length));

                                string strMD5_find = MD5Util.GetMD5(str_find.ToString(), "utf-8").ToLower();

                                GLog.WriteLog("MD5加签：" + strMD5_find);


                                param_find.sign = strMD5_find;
                                GLog.WriteLog("调用的接口地址：" + queryUrl);
                                string httpsend_find = JsonConvert.SerializeObject(param_find);

                                GLog.WriteLog("请求报文：" + httpsend_find);

                                //发起支付查询
                                string httpread_find = HttpClient.HttpReqJson(queryUrl, httpsend_find, 20);
                                GLog.WriteLog("响应报文：" + httpread_find);


                                // An empty status reply aborts the whole payment as failed rather
                                // than trying the query again.
                                if ((String.IsNullOrEmpty(httpread_find)) || (httpread_find == ""))
                                {

                                    GLog.WriteLog("付款失败！支付接口没有响应信息");
                                    callBackAction.Invoke(2, "付款失败！支付接口没有响应信息");
                                    return;

                                }
                                ////解析返回的数据格式1
                                jsonvar = (JObject)JsonConvert.DeserializeObject(httpread_find.ToString());
                                RETURN_CODE = ((JToken)jsonvar["Code"]).ToString();
                                RETURN_MSG = ((JToken)jsonvar["Msg"]).ToString();

                                // Success while polling gives the same FlowNo/OrderNo text as
                                // immediate success.
                                if (RETURN_CODE == "00")//直接成功
                                {
                                    GLog.WriteLog("付款成功！");

                                    callBackAction.Invoke(1, input.FlowNo + "/" + ((JValue)jsonvar["OrderNo"]).ToString().Trim());
                                    return;
                                }
                                else if (RETURN_CODE.Contains("01"))
                                {
                                    // continue inside a do-while jumps to the IsCancelPay test, so
                                    // a pending answer either starts another pass or leaves the
                                    // loop on cancel. The user therefore gets this progress
                                    // message as well as the one at the top of the next pass.
                                    callBackAction.Invoke(0, "正在等待用户支付...");
                                    continue;
                                }
                                else
                                {
                                    // Any code that is neither 00 nor contains 01 is final, and
                                    // the failure text carries both the code and Msg.
                                    GLog.WriteLog("支付失败！通信响应码：" + RETURN_CODE + RETURN_MSG);
                                    callBackAction.Invoke(2, "支付失败！通信响应码：" + RETURN_CODE + RETURN_MSG);
                                    return;
                                }

                                #endregion
                            }
                            while (!iPOS.TransBase.Config.IsCancelPay);
                            #endregion

                            // This point is reached only after a cancel. The same text is sent
                            // first as progress and then as the final failure, so the caller sees
                            // it both as a status and as the result.
                            callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        else
                        {
                            GLog.WriteLog("付款失败！通信响应码：" + RETURN_CODE + RETURN_MSG);


                            callBackAction.Invoke(2, "付款失败！通信响应码：" + RETURN_CODE + RETURN_MSG);
                            return;
                        }
                     }
                     catch (Exception ue)
                     {
                         // Any exception in the worker, such as a JSON, missing-key, cast or
                         // overflow error, becomes a failure callback carrying its message. It is
                         // not rethrown, so nothing escapes the asynchronous call.
                         callBackAction.Invoke(2, "付款失败！" + ue.Message);
                         GLog.WriteLog("执行[YNABCPay]时出错" + ue.Message);
                     }
                 }).BeginInvoke("", null, null);
           }

           /// <summary>
           /// Polls the status endpoint for an order that already exists, without sending any
           /// payment request. It reports with the same 0, 1 and 2 callback codes and the same
           /// pending and cancel rules as the polling in YNABCPay.
           /// </summary>
           public static void YNABCQPay(BankParm input, Act callBackAction)
           {
               if (callBackAction == null)
               {
                   throw new ArgumentNullException("callBackAction");
               }
               new Action<string>(delegate (string str)
               {
                   try
                   {
                       // These are the same YNABC.ini settings used by the payment method, read
                       // again on every call.
                       string queryUrl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\YNABC.ini");
                       string mchId = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + "\\YNABC.ini");
                       string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + "\\YNABC.ini");

                       string encryptstr = BankIniFileHelper.GetLocalSysParam("info", "encryptstr", "", Application.StartupPath + "\\YNABC.ini");

                    GLog.WriteLog("开始组装查询接口数据！");


                    #region 轮询
                    // The first query runs at once, and each later one waits three seconds. The
                    // loop has no attempt limit and stops on 00, a non-pending code, an empty
                    // reply, an exception or a cancel.
                    long num = 0;
                    do
                    {
                        if (num != 0)
                        {
                            Thread.Sleep(3000);
                        }

                        GLog.WriteLog("需要进行第" + (num + 1) + "次轮询，开始组装查询接口数据");
                           num++;
                        //组装查询支付数据
                        string randomPart = CreateNonceDigits(0x12);
                        string timePart = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The 14-digit timestamp plus 18 random digits gives the same 32-character
                        // nonce layout as the payment request.
                        string nonce_str = timePart + randomPart;

                        bank376PayParam param_find = new bank376PayParam();
                        param_find.Func = "GetStatus";
                        param_find.mch_id = mchId;
                        // The order being queried is taken from input.Memo, not FlowNo, so the
                        // caller has to put the gateway-side order number there.
                        param_find.OrderNo = input.Memo;

                        param_find.nonce_str = nonce_str;

                        /* 1、加签名 */
                        string str_find = param_find.Func + param_find.mch_id + param_find.OrderNo + param_find.nonce_str + encryptstr;

                        // This uses the same signature layout as the status query inside YNABCPay:
                        // Func, mch_id, OrderNo, nonce_str, encryptstr.
                        GLog.WriteLog("加签串：" + str_find.Substring(0, str_find.Length - (encryptstr ?? "").Length));

                        string strMD5_find = MD5Util.GetMD5(str_find.ToString(), "utf-8").ToLower();

                        GLog.WriteLog("MD5加签：" + strMD5_find);


                        param_find.sign = strMD5_find;
                        GLog.WriteLog("调用的接口地址：" + queryUrl);
                        string httpsend_find = JsonConvert.SerializeObject(param_find);

                        GLog.WriteLog("请求报文：" + httpsend_find);

                        //发起支付查询
                        string httpread_find = HttpClient.HttpReqJson(queryUrl, httpsend_find, 20);
                        GLog.WriteLog("响应报文：" + httpread_find);
                        // An empty reply ends the query as failed, without another pass.
                        if ((String.IsNullOrEmpty(httpread_find)) || (httpread_find == ""))
                        {
                            GLog.WriteLog("支付失败！支付接口没有响应信息");
                            callBackAction.Invoke(2, "付款失败！支付接口没有响应信息");
                            return;
                        }
                        ////解析返回的数据格式1
                        JObject jsonvar_find = (JObject)JsonConvert.DeserializeObject(httpread_find.ToString());
                        string RETURN_CODE = ((JToken)jsonvar_find["Code"]).ToString();
                        string RETURN_MSG = ((JToken)jsonvar_find["Msg"]).ToString();

                        if (RETURN_CODE == "00")
                        {
                            GLog.WriteLog("付款成功！");

                            // The success text joins this call's FlowNo with the OrderNo echoed by
                            // the gateway.
                            callBackAction.Invoke(1, input.FlowNo + "/" + ((JValue)jsonvar_find["OrderNo"]).ToString().Trim());//如果成功直接返回

                            return;
                        }
                        else if (RETURN_CODE.Contains("01"))
                        {
                            callBackAction.Invoke(0, "正在等待用户支付...");
                            // continue jumps straight to the IsCancelPay test at the bottom of the
                            // do-while.
                            continue;
                        }
                        else
                        {
                            GLog.WriteLog("支付失败！通信响应码：" + RETURN_CODE + RETURN_MSG);
                            callBackAction.Invoke(2, "支付失败！通信响应码：" + RETURN_CODE + RETURN_MSG);
                            return;
                        }

                    }
                    while (!iPOS.TransBase.Config.IsCancelPay);

                    // This point is reached only on cancel, and the message is reported as
                    // progress and then as failure.
                    callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                    return;
                    #endregion
                }
                   catch (Exception ue)
                   {
                       // Exceptions are reported as a failed query and not rethrown.
                       callBackAction.Invoke(2, "支付订单查询失败！" + ue.Message);
                       GLog.WriteLog("执行[YNABCQPay]时出错" + ue.Message);
                   }
               }).BeginInvoke("", null, null);
           }
        #endregion

           #region 银农支付 退款
        /// <summary>
        /// Sends a single refund request with no polling. Code 00 means refunded and any other code
        /// means failed. The original order comes from input.Memo, the new refund number from
        /// FlowNo, and the refunded amount from Amount.
        /// </summary>
        public static void YNABCRefund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    string mchId = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + "\\YNABC.ini");

                    string encryptstr = BankIniFileHelper.GetLocalSysParam("info", "encryptstr", "", Application.StartupPath + "\\YNABC.ini");
                    // refundurl is the only endpoint this method uses. The payurl and queryurl
                    // settings are not read here.
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\YNABC.ini");

                    string randomPart = CreateNonceDigits(0x12);

                    string timePart = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string nonce_str = timePart + randomPart;

                    GLog.WriteLog("开始组装退款接口数据！");
                    // Memo must have at least three slash-separated parts, and the third is used
                    // as the original order number. A/B/C/D gives orderNo C, while A/B stops with
                    // a failure before any request is sent. A null Memo throws in Split and is
                    // reported by the catch.
                    string[] arrMemo = input.Memo.Split('/');
                    string orderNo = string.Empty;

                    if (arrMemo.Length >= 3)
                    {
                        orderNo = arrMemo[2];
                    }
                    else
                    {
                        callBackAction.Invoke(2, "退款信息有误！");
                        return;

                    }


                   

                    // bank376PayParam is filled here with the refund fields RefundNo and
                    // Refund_fee instead of the payment fields.
                    bank376PayParam param = new bank376PayParam();
                    param.Func = "Refund";
                    param.mch_id = mchId;
                    param.RefundNo = input.FlowNo;
                    param.OrderNo = orderNo;

                    // This is the same yuan-to-smallest-unit conversion as the payment, so 5.5
                    // becomes 550, with the same rounding and overflow behaviour.
                    param.Refund_fee = Convert.ToInt32(input.Amount * 100).ToString();

                    param.nonce_str = nonce_str;


                    /* 1、加签名 */

                    string signStr = param.Func + param.mch_id + param.RefundNo + param.OrderNo + param.Refund_fee + param.nonce_str + encryptstr;

                    // The refund signature order is Func, mch_id, RefundNo, OrderNo, Refund_fee,
                    // nonce_str, then encryptstr, and the log again omits the encryptstr suffix.
                    GLog.WriteLog("加签串：" + signStr.Substring(0, signStr.Length - (encryptstr ?? "").Length));

                    string strMD5 = MD5Util.GetMD5(signStr.ToString(), "utf-8").ToLower();

                    GLog.WriteLog("MD5加签：" + strMD5);


                    param.sign = strMD5;
                    GLog.WriteLog("调用的接口地址：" + refundurl);
                    string httpsend = JsonConvert.SerializeObject(param);

                    GLog.WriteLog("请求报文：" + httpsend);

                    /* 3、发送请求 */
                    string httpread = HttpClient.HttpReqJson(refundurl, httpsend, 20);
                    GLog.WriteLog("响应报文：" + httpread);

                    // An empty reply is reported as a failed refund.
                    if ((String.IsNullOrEmpty(httpread)) || (httpread == ""))
                    {

                        GLog.WriteLog("退款失败！退款接口没有响应信息");
                        callBackAction.Invoke(2, "退款失败！退款接口没有响应信息");
                        return;

                    }
                    ////解析返回的数据格式1
                    JObject jsonvar = (JObject)JsonConvert.DeserializeObject(httpread.ToString());
                    string RETURN_CODE = ((JToken)jsonvar["Code"]).ToString();
                    string RETURN_MSG= ((JToken)jsonvar["Msg"]).ToString();

                    // Only an exact 00 counts as success. There is no pending branch, so a code
                    // containing 01 is reported as a failure here.
                    if (RETURN_CODE == "00")//直接成功
                    {
                        GLog.WriteLog("退款成功！");

                        callBackAction.Invoke(1, "退款成功！");
                    }
                    else
                    {
                        GLog.WriteLog("退款失败！接口相应信息：" + RETURN_CODE + RETURN_MSG);

                        callBackAction.Invoke(2, "退款失败！接口相应信息：" + RETURN_CODE + RETURN_MSG);
                    }




                }
                catch (Exception ue)
                {
                    // Exceptions become a failure callback and are not rethrown.
                    callBackAction.Invoke(2, "退款失败！" + ue.Message);
                    GLog.WriteLog("执行[YNABCRefund]时出错" + ue.Message);
                }
            }).BeginInvoke("", null, null);
        }
        #endregion

        #region 河南农信银行 
        /// <summary>
        /// 河南农信银行付款
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
           public static void HNRCUPay(BankParm input, Act callBackAction)
            {
                // Charges input.PayCode through the gateway set in bankinfos.ini. If the charge is
                // accepted but not yet complete, it polls order status until TransStatus is 0 or
                // the operator cancels. The null check runs synchronously, and the rest runs on a
                // worker thread.
                if (callBackAction == null)
                {
                    throw new ArgumentNullException("callBackAction");
                }
                new Action<string>(delegate (string str)
                {
                    try
                    {

                    GLog.WriteLog("交易开始:");


                    // parps collects the header fields and later the business fields too, and it
                    // is the dictionary given to AcpService.Sign. params2 holds the business
                    // fields that become the JSON payload. params1 carries only signature and
                    // payload and is passed to Post alongside parps.
                    Dictionary<String, String> parps = new Dictionary<string, string>();//hearder

                    Dictionary<String, String> params1 = new Dictionary<string, string>();//body
                    Dictionary<String, String> params2 = new Dictionary<string, string>();//body

                    string appCodeN = "";          //渠道编号，由中心方分配
                    string SDKServerUrl = "";      //接口url地址，对应于SDKConfig.cs

                    string AreaInfoN = "";             // 地区代码  
                    string branchIdN = "";             // 分行代码，由银行分发     
                    string deviceIdN = "";             // 设备号，由银行分发  
                    string OrderTitleN = "";           // 产品名称  

                    string MerNbr = "";      //商户号  
                    string SubMerchantIdN = "";        // 二级商户号   

                    // The file must exist or the payment fails at once. The third argument of each
                    // read is given as that key's default.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        SDKServerUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "http://203.0.113.3:8030/SericeCenter", Application.StartupPath + "\\bankinfos.ini");
                        appCodeN = BankIniFileHelper.GetLocalSysParam("info", "appCode", "APP_CODE", Application.StartupPath + "\\bankinfos.ini");
                        MerNbr = BankIniFileHelper.GetLocalSysParam("info", "MerNbr", "MER_NBR", Application.StartupPath + "\\bankinfos.ini");
                        SubMerchantIdN = BankIniFileHelper.GetLocalSysParam("info", "SubMerchantId", "SUB_MERCHANT_ID", Application.StartupPath + "\\bankinfos.ini");
                        AreaInfoN = BankIniFileHelper.GetLocalSysParam("info", "AreaInfo", "1564900", Application.StartupPath + "\\bankinfos.ini");
                        branchIdN = BankIniFileHelper.GetLocalSysParam("info", "branchId", "BRANCH_ID", Application.StartupPath + "\\bankinfos.ini");
                        deviceIdN = BankIniFileHelper.GetLocalSysParam("info", "deviceId", "DEVICE_ID", Application.StartupPath + "\\bankinfos.ini");
                        OrderTitleN = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "sale", Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！无接口配置文件bankinfos.ini ！");
                        callBackAction.Invoke(2, "付款失败！无接口配置文件bankinfos.ini ！");
                        return;
                    }


                    // 根据时间生成流水
                    string timeday = System.DateTime.Now.ToString("yyMMdd");
                    string timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");  //必要  4.1  当前报文发起时间，采用格式：年[4]月[2]日[2]时[2]分[2]秒[2]毫秒[3]，总长度17位。例如：20201225091232968  
                    // HHmmssfff gives nine digits: 09:12:32.968 becomes 091232968.
                    string timestampmonth = System.DateTime.Now.ToString("HHmmssfff");
                    string timedateTimemonth = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                    string sequenceId =  "45" + timeday + appCodeN + timestampmonth; //45+日期+机构号+时分秒毫秒
                    
                    // time is the yyyyMMdd date taken at the start, and it becomes the third part
                    // of the success text.
                    String time = System.DateTime.Now.ToString("yyyyMMdd");    //设备的扫码时间  

                    // From here on, sequenceId is the caller's FlowNo. It fills the header
                    // sequenceId, MerSeqNbr and both halves of the success text, and the
                    // time-based value above goes no further.
                    sequenceId = input.FlowNo;

                    parps["appCode"] = appCodeN; // 必要  4.1  由中心方分配的渠道编号  
                    parps["version"] = "1.0";   // 必要  4.1  接口版本
                    parps["sequenceId"] = sequenceId; // 必要  4.1  渠道产生的业务流水号  
                    parps["timestamp"] = timestamp; // 	必要  4.1  当前报文发起时间，采用格式：年[4]月[2]日[2]时[2]分[2]秒[2]毫秒[3]，总长度17位。例如：20201225091232968  
                    parps["charset"] = "UTF-8"; // 必要 4.1  字符编码
                    parps["algorithm"] = "SHA256withRSA"; // 必要  4.1  渠道方使用的签名算法，目前支持：SHA256withRSA  
                    parps["deviceId"] = deviceIdN; // 必要  4.1  渠道产生的业务设备号  
                    parps["channelId"] = "45";  // 必要  4.1  渠道号，由中心方分配  
                    parps["branchId"] = branchIdN; // 必要  4.1  接入网点，此字段可设为渠道编号  

                    // The header is logged before the business fields are added, so this log line
                    // shows only the nine header entries set above.
                    GLog.WriteLog("head：" + SDKUtil.CreateLinkString(parps, true, true, System.Text.Encoding.UTF8));

                    // The business fields are added to parps as well, so Sign sees the header and
                    // business fields together.
                    parps["AreaInfo"] = AreaInfoN; // 必要  4.2.2  地区代码  
                    parps["CurrencyCd"] = "CNY"  ; // 必要  4.2.2 交易币种 目前仅支持 CNY  
                    parps["MerSeqNbr"] = sequenceId; // 必要  4.2.2 商户订单号  
                    parps["MerTransDateTime"] = timedateTimemonth; //必要  4.2.2	商户交易日期时间  
                    parps["MerUrl"] = "http"; //  可选  4.2.2  测试已验证目前无需上送，生产环境如不能上送，将通过线下方式登记。 商户交易的页面通知 URL。这里仅包含域名部分，例如 “http://www.yeepay.com”，具体由各商户自行定义路径。 转发方将参照此 URL 将支付结果返回到商 户。 当本字段传送空值，表示不存在返回结果通知的 URL。  
                    parps["OrderTitle"] = OrderTitleN; // 必要  4.2.2	交易商品名称  
                    parps["QrCodeInfo"] = input.PayCode;  // 必要  4.2.2	付款二维码信息  
                    parps["SubMerchantId"] = SubMerchantIdN; // 可选 4.2.2	二级商户号 受理机构给二级商户分配的唯一标识。  
                    // The amount is sent in yuan with two decimals, not in whole smallest units as
                    // in the YNABC flows: 12.5 becomes 12.50. The format uses the current
                    // culture's decimal separator.
                    parps["TransAmt"] = input.Amount.ToString("0.00");     // 必要  4.2.2	交易金额 交易金额单位为【元】包含小数点，比如 12.50 为 12 元 5 角  
                    parps["MerNbr"] = MerNbr;  // 必要  4.2.2	商户号  
                    parps["ChannelNbr"] = "03"; // 必要  4.2.2	渠道号 标识交易是在微信“03”、支付宝“01”、或云闪付“02”碰f  

                    // params2 repeats the business fields, added in alphabetical key order, and
                    // the payload string is built by enumerating it.
                    params2["AreaInfo"] = AreaInfoN;
                    params2["ChannelNbr"] = "03";
                    params2["CurrencyCd"] = "CNY";
                    params2["MerNbr"] = MerNbr;
                    params2["MerSeqNbr"] = sequenceId;
                    params2["MerTransDateTime"] = timedateTimemonth;
                    params2["MerUrl"] = "http";
                    params2["OrderTitle"] = OrderTitleN;
                    params2["QrCodeInfo"] = input.PayCode;
                    params2["SubMerchantId"] = SubMerchantIdN;
                    params2["TransAmt"] = input.Amount.ToString("0.00");


                    //拼接排序后的明文字符串  
                    StringBuilder Strs = new StringBuilder();
                        foreach (var key in params2)
                        {
                            // Each pair is written verbatim as "key":"value", followed by a comma.
                            // params2 always has entries here, so the Remove below always has a
                            // trailing comma to drop. For example, AreaInfo 1564900 becomes
                            // "AreaInfo":"1564900".
                            Strs.AppendFormat("\"{0}\":\"{1}\",", key.Key, key.Value);
                        }
                    string Strff = "{" + Strs.Remove(Strs.Length - 1, 1).ToString() + "}";


            GLog.WriteLog("payload：" + Strff);

             //加签
             AcpService.Sign(parps, System.Text.Encoding.UTF8);


                    // Sign has already run before transCode and payload are added, so those two
                    // entries are not in what it signed. The signature it left in parps is copied
                    // into params1 below.
                    parps["transCode"] = "hnnx.trade.sandbox.upp.coretoall";//付款码支付  


                    parps["payload"] = Strff; // 必要  4.1  具体交易数据内容 JSON 本身结构为键值对，KEY 为节点名称，对应“3.2”中字段名称；VALUE 为对应节点值。

                params1["signature"] = parps["signature"];//使用加签后的值  
                params1["payload"] = parps["payload"];

                    // BackTransUrl is assigned through the SDKConfig type on every call, just
                    // before Post reads it.
                    SDKConfig.BackTransUrl = SDKServerUrl;
                    GLog.WriteLog("接口地址：" + SDKServerUrl);
                    string respString = AcpService.Post(parps, params1, SDKConfig.BackTransUrl, System.Text.Encoding.UTF8);


                    // A reply containing this marker is treated as a transport failure, and its
                    // text is passed on as the failure message. A null reply would throw on
                    // Contains and reach the catch.
                    if (respString.Contains("post交易失败，异常"))
                    {
                        callBackAction.Invoke(2, respString);
                        return;
                    }

                    // Code 000000 only means the gateway accepted the request. The charge itself
                    // has succeeded only when the nested payload's TransStatus is 0. The success
                    // text is FlowNo/FlowNo/date: FlowNo A1 gives A1/A1/ followed by the yyyyMMdd
                    // start date.
                    RETResult transr = JsonConvert.DeserializeObject<RETResult>(respString.ToString());
                    if (transr.code == "000000")
                    {
                        payloadinfo payload = JsonConvert.DeserializeObject<payloadinfo>(transr.payload.ToString());
                        if (payload.TransStatus == "0")
                        {
                            GLog.WriteLog("付款成功！");
                            callBackAction.Invoke(1, sequenceId + "/" + sequenceId + "/" + time);
                            return;
                        }
                        

                            #region 轮询
                            // Any TransStatus other than 0 with code 000000 leads here. num starts
                            // at 1, so the num != 0 test is always true and the three-second sleep
                            // also comes before the first query.
                            int num = 1;
                        do
                        {
                            if (num != 0)
                            {
                                Thread.Sleep(3000);
                            }

                            callBackAction.Invoke(0, "发起交易状态查询");

                            GLog.WriteLog("第" + num + "次轮询请求数据：\r\n");

                            //查询订单的请求数据列表
                            Dictionary<String, String> parps1 = new Dictionary<string, string>();//hearder

                            Dictionary<String, String> params3 = new Dictionary<string, string>();//body
                            Dictionary<String, String> params4 = new Dictionary<string, string>();//body


                            // 根据时间生成流水
                            timeday = System.DateTime.Now.ToString("yyMMdd");
                            timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");  //必要  4.1  当前报文发起时间，采用格式：年[4]月[2]日[2]时[2]分[2]秒[2]毫秒[3]，总长度17位。例如：20201225091232968  
                            timestampmonth = System.DateTime.Now.ToString("HHmmssfff");
                            timedateTimemonth = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                            // Each query gets its own header sequenceId, built from 45, yyMMdd,
                            // appCode and HHmmssfff. MerSeqNbr stays FlowNo so that it names the
                            // order being queried.
                            string querySequenceId = "45" + timeday + appCodeN + timestampmonth; //45+日期+机构号+时分秒毫秒

                            parps1["appCode"] = appCodeN; // 必要  4.1  由中心方分配的渠道编号  
                            parps1["version"] = "1.0";   // 必要  4.1  接口版本
                            parps1["sequenceId"] = querySequenceId; // 必要  4.1  渠道产生的业务流水号  
                            parps1["timestamp"] = timestamp; // 	必要  4.1  当前报文发起时间，采用格式：年[4]月[2]日[2]时[2]分[2]秒[2]毫秒[3]，总长度17位。例如：20201225091232968  
                            parps1["charset"] = "UTF-8"; // 必要 4.1  字符编码
                            parps1["algorithm"] = "SHA256withRSA"; // 必要  4.1  渠道方使用的签名算法，目前支持：SHA256withRSA  
                            parps1["deviceId"] = deviceIdN; // 必要  4.1  渠道产生的业务设备号  
                            parps1["channelId"] = "45";  // 必要  4.1  渠道号，由中心方分配  
                            parps1["branchId"] = branchIdN; // 必要  4.1  接入网点，此字段可设为渠道编号  

                            // Only the header entries are logged, before MerSeqNbr and MerNbr are
                            // added to parps1.
                            GLog.WriteLog("head：" + SDKUtil.CreateLinkString(parps1, true, true, System.Text.Encoding.UTF8));


                            parps1["MerSeqNbr"] = input.FlowNo; // 必要  4.2.2 商户订单号
                            parps1["MerNbr"] = MerNbr;  // 必要  4.2.2	商户号  


                            // params3 holds only MerNbr and MerSeqNbr, so the query payload has
                            // the form {"MerNbr":"…","MerSeqNbr":"…"}.
                            params3["MerNbr"] = MerNbr; //Y商户号  
                            params3["MerSeqNbr"] = input.FlowNo; // 必要  4.2.2 商户订单号



                            //拼接排序后的明文字符串  
                            StringBuilder Strs1 = new StringBuilder();
                            foreach (var key in params3)
                            {
                                Strs1.AppendFormat("\"{0}\":\"{1}\",", key.Key, key.Value);
                            }
                            string Strff1 = "{" + Strs1.Remove(Strs1.Length - 1, 1).ToString() + "}";


                            GLog.WriteLog("payload：" + Strff1);

                            //加签
                            AcpService.Sign(parps1, System.Text.Encoding.UTF8);

                        // As in the payment, transCode and payload are added after Sign has run.
                        // transCode here selects the status query instead of the charge.
                        parps1["transCode"] = "hnnx.trade.sandbox.upp.qryQrOrderStatus";//这里取值为“hnnx.trade.sandbox.upp.qryQrOrderStatus”时为交易查询接口  

                        parps1["payload"] = Strff1; // 必要  4.1  具体交易数据内容 JSON 本身结构为键值对，KEY 为节点名称，对应“3.2”中字段名称；VALUE 为对应节点值。

                        params4["signature"] = parps1["signature"];//使用加签后的值  
                        params4["payload"] = parps1["payload"];

                        // The query goes to the same configured URL as the charge.
                        SDKConfig.BackTransUrl = SDKServerUrl;
                        GLog.WriteLog("接口地址：" + SDKServerUrl);
                        string respString1 = AcpService.Post(parps1, params4, SDKConfig.BackTransUrl, System.Text.Encoding.UTF8);


                        GLog.WriteLog("接口响应：" + respString1);


                        // A transport failure during polling ends the payment as failed instead of
                        // retrying.
                        if (respString1.Contains("post交易失败，异常"))
                        {
                            callBackAction.Invoke(2, respString1);
                            return;
                        }

                        RETResult transr1 = JsonConvert.DeserializeObject<RETResult>(respString1.ToString());
                        // A query whose code is not 000000 produces no callback, and the loop
                        // simply runs again. Only TransStatus 0 ends it with success.
                        if (transr1.code == "000000")
                        {
                            payloadinfo payload1 = JsonConvert.DeserializeObject<payloadinfo>(transr1.payload.ToString());
                            if (payload1.TransStatus == "0")
                            {
                                GLog.WriteLog("付款成功！");
                                callBackAction.Invoke(1, sequenceId + "/" + sequenceId + "/" + time);
                                return;
                            }
                            else
                            {
                                // Any other status is treated as still waiting, and the loop
                                // continues unless IsCancelPay is now true.
                                callBackAction.Invoke(0, "正在等待用户输入密码...");
                            }
                        }
                            num++;
                        }
                        while (!iPOS.TransBase.Config.IsCancelPay);
                        #endregion

                        // This point is reached only on cancel. The text is sent as progress and
                        // then as the final failure.
                        callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                        GLog.WriteLog("操作员取消交易.");
                        callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                        return;
                    }

                    // This point is reached only when the first reply's code is not 000000, and
                    // the gateway's message becomes the failure text.
                    callBackAction.Invoke(2, transr.message);
                }
                catch (Exception ue)
                {
                    // Any exception, including a missing signature entry or a JSON error, is
                    // reported as a failure and not rethrown.
                    callBackAction.Invoke(2, "付款失败！" + ue.Message);
                    GLog.WriteLog("执行[PayOperation.HNRCUPay]时出错," + ue.Message);
                }
            }).BeginInvoke("", null, null);
            }
        #endregion

        /// <summary>
        /// Returns length random decimal digits, drawing one byte at a time from a cryptographic
        /// generator. Bytes 250 to 255 are discarded, so each digit comes from exactly 25 byte
        /// values and all ten are equally likely; keeping those bytes would favour 0 to 5. A length
        /// of 0 returns an empty string, and a negative length makes the StringBuilder constructor
        /// throw.
        /// </summary>
        private static string CreateNonceDigits(int length)
        {
            StringBuilder sb = new StringBuilder(length);
            byte[] buffer = new byte[1];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                while (sb.Length < length)
                {
                    rng.GetBytes(buffer);
                    if (buffer[0] < 250)
                    {
                        // Adding the byte modulo 10 to '0' gives a character from '0' to '9', so
                        // byte 137 gives '7'.
                        sb.Append((char)('0' + buffer[0] % 10));
                    }
                }
            }
            return sb.ToString();
        }

    }
}
