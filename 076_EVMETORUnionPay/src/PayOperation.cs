/*
 * Runs two operations against one payment gateway, a QR-code payment and a refund, each on a
 * background delegate that reports through the caller's Act callback with code 0 for progress, 1
 * for success and 2 for failure. Both read gateway settings and RSA keys from gznxqny.ini in the
 * application startup folder and build a parameter set. They encrypt that set's link string into a
 * token with the public key, sign the parameters plus the token with the private key, and send a
 * sorted copy through Submit.BuildRequest_new. Once the first request is accepted, each method
 * keeps sending a newly signed query for the same merchant order number, waiting two seconds
 * between queries. Polling ends when the decrypted trans_status settles the outcome or a query is
 * rejected. The two methods share no state, and each call builds its own dictionaries and
 * timestamps.
 */
using System;

using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.UnionPay.globalalipay;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region  黔农云支付SDK 二维码付款
        /// <summary>
        /// 黔农云支付 二维码付款
        /// </summary>
        /// <param name="auth_code">付款码</param>
        /// <param name="inputParam">支付参数</param>
        /// <param name="callBackAction">回调</param>
        public static void gznxqnyPay(string auth_code, BankParm inputParam, Act callBackAction)
        {
            // The null check runs on the caller's thread before any background work starts, so a
            // missing callback surfaces as an exception and not as a silent no-op.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The work is an Action<object> so it can be started with BeginInvoke and take the
            // callback as its single state argument; the callback is cast back to Act before use.
            Action<object> ptr = obj =>
            {
                var callback = (Act)obj;
                try
                {
                    // Progress messages use code 0 and may arrive many times; only code 1 or 2
                    // ends a call.
                    callback(0, "正在创建交易...");


                    //*****************************必备参数*****************************
                    #region 初始化
                    string payurl = BankIniFileHelper.GetLocalSysParam("Info", "payurl", "https://testapi.gznxqny.cn/gateway/qrcodePay", Application.StartupPath + "\\gznxqny.ini");
                    // Every setting is looked up in the Info section of the same ini file, with
                    // the third argument passed as the fallback value; the payment flow uses both
                    // payurl and payqueryurl.
                    string payqueryurl = BankIniFileHelper.GetLocalSysParam("Info", "payqueryurl", "https://testapi.gznxqny.cn/gateway/query", Application.StartupPath + "\\gznxqny.ini");

                    string app_no = BankIniFileHelper.GetLocalSysParam("Info", "app_no", "YOUR_APP_NO", Application.StartupPath + "\\gznxqny.ini");
                    string mer_no = BankIniFileHelper.GetLocalSysParam("Info", "mer_no", "YOUR_MER_NO", Application.StartupPath + "\\gznxqny.ini");
                    string sec_mer_no = BankIniFileHelper.GetLocalSysParam("Info", "sec_mer_no", "YOUR_SEC_MER_NO", Application.StartupPath + "\\gznxqny.ini");
                    string subject = BankIniFileHelper.GetLocalSysParam("Info", "subject", "商品", Application.StartupPath + "\\gznxqny.ini");
                    string term_id = BankIniFileHelper.GetLocalSysParam("Info", "term_id", "123456", Application.StartupPath + "\\gznxqny.ini");
                    // strPriKey is used for signing and for decrypting response tokens, and
                    // strPublicKey for encrypting outgoing tokens, so the two must belong to the
                    // matching key pairs agreed with the gateway.
                    string strPriKey = BankIniFileHelper.GetLocalSysParam("Info", "strPriKey", "YOUR_PRIVATE_KEY", Application.StartupPath + "\\gznxqny.ini");
                    string strPublicKey = BankIniFileHelper.GetLocalSysParam("Info", "strPublicKey", "YOUR_PUBLIC_KEY", Application.StartupPath + "\\gznxqny.ini");

                    // The timestamp is built as yyyy-MM-dd HH:mm:ss from local time, with each
                    // part padded to two digits; for example, 5 March 2024 at 9:07:03 becomes
                    // 2024-03-05 09:07:03. DateTime.Now is read once, so every part comes from
                    // the same moment.
                    DateTime now = DateTime.Now;
                    string timestamp = now.Year.ToString() + '-' + now.Month.ToString().PadLeft(2, '0') + '-' + now.Day.ToString().PadLeft(2, '0') + " " + now.Hour.ToString().PadLeft(2, '0') + ":" + now.Minute.ToString().PadLeft(2, '0') + ":" + now.Second.ToString().PadLeft(2, '0');
                    #endregion

                    // GLog receives the full link strings, tokens and signatures at each stage
                    // below, which is the main trace for diagnosing a rejected request.
                    GLog.WriteLog("交易开始:");
                    #region token处理
                    // sPara holds only the fields that feed the token and the signature; the
                    // sorted copy that is actually sent is built separately further down, so any
                    // field added here must also be added there.
                    Dictionary<string, string> sPara = new Dictionary<string, string>();

                    sPara["app_no"] = app_no;
                    sPara["mer_no"] = mer_no;
                    sPara["sec_mer_no"] = sec_mer_no;
                    // format and body are sent as empty strings but are still part of the
                    // parameter set that is encrypted and signed.
                    sPara["format"] = "";
                    sPara["charset"] = "utf-8";
                    sPara["sign_type"] = "RSA";
                    sPara["timestamp"] = timestamp;
                    sPara["version"] = "2.0";
                    sPara["subject"] = subject;
                    // FlowNo becomes the merchant order number, and the same value is what every
                    // later status query asks about.
                    sPara["mer_order_no"] = inputParam.FlowNo;
                    // The "0.00" format always gives two decimals, for example an Amount of 12.5
                    // is sent as "12.50".
                    sPara["total_amount"] = inputParam.Amount.ToString("0.00");
                    sPara["body"] = "";
                    sPara["qrcode"] = auth_code;
                    sPara["term_id"] = term_id;



                    // The first link string is built before token and sign exist, so the token
                    // covers only the business fields.
                    string createLinkString = AlipaySignature.CreateLinkString_new(sPara, true, false, System.Text.Encoding.UTF8);
                    GLog.WriteLog("加密串" + createLinkString);


                    // The token is written into sPara before the second link string is built,
                    // which makes the signature cover the token as well; swapping these steps
                    // would change what the gateway verifies.
                    sPara["token"] = AlipaySignature.RSAEncrypt_str(createLinkString, strPublicKey, "");

                    GLog.WriteLog("加密生成token" + sPara["token"]);

                    #endregion

                    #region sign处理

                    // The link string is rebuilt from sPara, which now also contains token, and
                    // this string is what gets signed.
                    createLinkString = AlipaySignature.CreateLinkString_new(sPara, true, false, System.Text.Encoding.UTF8);
                    GLog.WriteLog("加签串" + createLinkString);
                    // The private key is converted from its configured form by
                    // RSAPrivateKeyJava2DotNet on each use before signing, here and again for
                    // every query and decryption.
                    sPara["sign"] = AlipaySignature.Signaturersa(createLinkString, AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), "utf-8");
                    GLog.WriteLog("加签生成sign" + sPara["sign"]);

                    #endregion

                    // The SortedDictionary orders its keys with the default string comparer, so
                    // the request fields leave in key order regardless of the order of these Add
                    // calls.
                    SortedDictionary<string, string> TestSPara = new SortedDictionary<string, string>();

                    TestSPara.Add("app_no", app_no);
                    TestSPara.Add("mer_no", mer_no);
                    TestSPara.Add("sec_mer_no", sec_mer_no);
                    TestSPara.Add("format", "");
                    TestSPara.Add("charset", "utf-8");
                    TestSPara.Add("sign_type", "RSA");
                    TestSPara.Add("timestamp", timestamp);
                    TestSPara.Add("version", "2.0");
                    TestSPara.Add("subject", subject);
                    TestSPara.Add("mer_order_no", inputParam.FlowNo);
                    TestSPara.Add("total_amount", inputParam.Amount.ToString("0.00"));
                    TestSPara.Add("body", "");
                    TestSPara.Add("qrcode", auth_code);
                    TestSPara.Add("term_id", term_id);
                    // sign and token are copied from sPara and not recomputed, so the values sent
                    // are the ones produced above; Add would throw on a duplicate key, so each
                    // field appears once.
                    TestSPara.Add("sign", sPara["sign"]);
                    TestSPara.Add("token", sPara["token"]);

                    //请求参数一起组织到url里面，最后发送post过去
                    Dictionary<string, string> dics = new Dictionary<string, string>();
                    // The response comes back as a name/value dictionary; a missing retCode in it
                    // is treated below as an empty reply.
                    dics = globalalipay.Submit.BuildRequest_new(TestSPara, payurl);

                    // These locals receive TryGetValue output; retCode_1, token_1 and token_2 are
                    // reused on every polling round.
                    string retCode = "";
                    string token = "";
                    string retCode_1 = "";
                    string token_1 = "";
                    string token_2 = "";
                    // When the reply has no retCode at all, the flow skips to the empty-reply
                    // failure and sends no query.
                    if (dics.TryGetValue("retCode", out retCode))
                    {
                        // Only a retCode of "000000" lets the flow start polling; any other code
                        // fails at once.
                        if (retCode == "000000")
                        {
                            // The token in the first reply is decrypted only for the log; the
                            // payment outcome is taken from the queries, not from this reply.
                            if (dics.TryGetValue("token", out token))
                            {
                                GLog.WriteLog("交易返回:" + retCode + "token解析" + AlipaySignature.RSADecrypt_new(AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), token));
                            }

                            string timestamp_1 = "";
                            int count = 0;
                            // The loop has no counter limit; it leaves only through a return on
                            // success, failure or a rejected query, or through an exception caught
                            // below.
                            while (true)
                            {
                                #region 循环查询交易
                                //交易未结束，查询逻辑
                                count = count + 1;
                                // Each query gets a new timestamp in the same yyyy-MM-dd HH:mm:ss
                                // form, so every round signs different data even though the other
                                // fields repeat.
                                now = DateTime.Now;
                                timestamp_1 = now.Year.ToString() + '-' + now.Month.ToString().PadLeft(2, '0') + '-' + now.Day.ToString().PadLeft(2, '0') + " " + now.Hour.ToString().PadLeft(2, '0') + ":" + now.Minute.ToString().PadLeft(2, '0') + ":" + now.Second.ToString().PadLeft(2, '0');
                                // The query set has no subject, amount, body, qrcode or term_id;
                                // it identifies the payment only by mer_order_no plus the merchant
                                // fields.
                                Dictionary<string, string> sPara_1 = new Dictionary<string, string>();

                                sPara_1["app_no"] = app_no;
                                sPara_1["mer_no"] = mer_no;
                                sPara_1["sec_mer_no"] = sec_mer_no;
                                sPara_1["format"] = "";
                                sPara_1["charset"] = "utf-8";
                                sPara_1["sign_type"] = "RSA";
                                sPara_1["timestamp"] = timestamp_1;
                                sPara_1["version"] = "2.0";
                                sPara_1["mer_order_no"] = inputParam.FlowNo;

                                GLog.WriteLog("第" + count.ToString() + "次查询开始：");
                                // This progress message is sent on every round, before the query
                                // is built.
                                callback(0, "交易正在查询中...");
                                // The query goes through the same encrypt-then-sign sequence as
                                // the payment request: token from the plain fields, then sign over
                                // the fields plus token.
                                string createLinkString_1 = AlipaySignature.CreateLinkString_new(sPara_1, true, false, System.Text.Encoding.UTF8);
                                GLog.WriteLog("查询加密串" + createLinkString_1);
                                sPara_1["token"] = AlipaySignature.RSAEncrypt_str(createLinkString_1, strPublicKey, "");
                                GLog.WriteLog("查询加密生成token" + sPara_1["token"]);
                                createLinkString_1 = AlipaySignature.CreateLinkString_new(sPara_1, true, false, System.Text.Encoding.UTF8);
                                GLog.WriteLog("查询加签串" + createLinkString_1);
                                sPara_1["sign"] = AlipaySignature.Signaturersa(createLinkString_1, AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), "utf-8");
                                GLog.WriteLog("查询加签生成sign" + sPara_1["sign"]);

                                // As with the payment request, the sorted copy must list the same
                                // fields as sPara_1 plus sign and token.
                                SortedDictionary<string, string> TestSPara_1 = new SortedDictionary<string, string>();

                                TestSPara_1.Add("app_no", app_no);
                                TestSPara_1.Add("mer_no", mer_no);
                                TestSPara_1.Add("sec_mer_no", sec_mer_no);
                                TestSPara_1.Add("format", "");
                                TestSPara_1.Add("charset", "utf-8");
                                TestSPara_1.Add("sign_type", "RSA");
                                TestSPara_1.Add("timestamp", timestamp_1);
                                TestSPara_1.Add("version", "2.0");
                                TestSPara_1.Add("mer_order_no", inputParam.FlowNo);

                                TestSPara_1.Add("sign", sPara_1["sign"]);
                                TestSPara_1.Add("token", sPara_1["token"]);
                                Dictionary<string, string> dics_1 = new Dictionary<string, string>();
                                // Queries go to payqueryurl, which the config gives separately
                                // from the payment URL.
                                dics_1 = globalalipay.Submit.BuildRequest_new(TestSPara_1, payqueryurl);

                                // A reply without retCode is not treated as a failure here; the
                                // loop just sleeps and queries again.
                                if (dics_1.TryGetValue("retCode", out retCode_1))
                                {
                                    if (retCode_1 == "000000")
                                    {
                                        // If an accepted query has no token, or its decrypted data
                                        // lacks trans_status, the round ends without a decision
                                        // and polling continues.
                                        if (dics_1.TryGetValue("token", out token_1))
                                        {
                                            // The decrypted token is expected in form-data style,
                                            // which GetFormData turns into the key/value pairs
                                            // read next.
                                            token_1 = AlipaySignature.RSADecrypt_new(AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), token_1);
                                            GLog.WriteLog("查询返回:" + retCode_1 + "token解析:" + token_1);

                                            Dictionary<string, string> tokenDic = new Dictionary<string, string>();
                                            tokenDic = globalalipay.Submit.GetFormData(token_1);
                                            if (tokenDic.TryGetValue("trans_status", out token_2))
                                            {
                                                // "02" ends the call with code 1, "01" keeps
                                                // polling, and any other present status ends it with
                                                // code 2.
                                                if (token_2 == "02")
                                                {
                                                    callback(1, "付款成功！");
                                                    return;
                                                }
                                                else if (token_2 == "01")
                                                {
                                                    // Status "01" only reports progress and falls
                                                    // through to the two-second wait, so the loop keeps
                                                    // waiting while this status persists.
                                                    callback(0, "用户正在输入密码...");
                                                }
                                                else
                                                {
                                                    // Any status other than "02" or "01", including an
                                                    // empty one, is a final failure.
                                                    callback(2, "付款失败！");
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A query whose retCode is present but not "000000" stops
                                        // polling at once, and the code is passed to the callback
                                        // for the operator.
                                        GLog.WriteLog("查询返回:" + retCode_1);
                                        callback(2, "付款失败！查询返回:" + retCode_1);
                                        return;
                                    }
                                }
                                // The two-second pause follows every round that did not return, so
                                // each query's own request time adds to the interval.
                                Thread.Sleep(2000);
                                #endregion
                            }
                        }
                        else
                        {
                            // retMsg is optional; when it is absent, retmsg comes back from
                            // TryGetValue as null and the concatenation below simply adds nothing.
                            string retmsg = "";
                            dics.TryGetValue("retMsg", out retmsg);
                            GLog.WriteLog("交易返回:" + retCode);
                            callback(2, "付款失败！交易返回:" + retCode + retmsg);
                            return;
                        }
                    }
                    else
                    {
                        // Reached only when the first reply lacks retCode; after this the lambda
                        // ends with no further callback.
                        GLog.WriteLog("交易返回为空");
                        callback(2, "付款失败！交易返回为空");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from reading settings, building, encrypting, signing, sending
                    // or parsing ends the call with code 2 carrying the exception message.
                    callback(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.gznxqnyPay]时出错");
                }
            };
            // BeginInvoke starts the lambda asynchronously, so the method returns before any
            // network work; results reach the caller only through the callback, which runs on the
            // background thread.
            ptr.BeginInvoke(callBackAction, null, null);
        }

        #endregion


        #region  黔农云支付SDK 退款
        /// <summary>
        /// 黔农云支付 退款
        /// </summary>
        /// <param name="inputParam">支付参数</param>
        /// <param name="callBackAction">回调</param>
        public static void gznxqnyrefund(BankParm inputParam, Act callBackAction)
        {
            // As in the payment flow, the null check is the only validation done on the caller's
            // thread.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The refund mirrors the payment flow's async shape, with the callback passed as the
            // delegate's state object.
            Action<object> ptr = obj =>
            {
                var callback = (Act)obj;
                try
                {
                    //*****************************必备参数*****************************


                    //##原交易平台订单号只能为黔农云支付的原交易平台订单号

                    string[] arry01 = inputParam.Memo.Split('/');
                    string IN_UserID = String.Empty;//退款原交易平台订单号
                    string IN_PhysicalCardNo = String.Empty;//退款原交易支付平台订单号
                    string outtradeno = String.Empty;
                    string IN_LoginFlag = String.Empty;
                    // Memo must split on '/' into at least four segments. For "A/B/C/label", the
                    // second segment B becomes org_order_no, and the fourth must equal the channel
                    // label compared below. Segments beyond the fourth are ignored.
                    if (arry01.Length >= 4)
                    {
                        IN_UserID = arry01[0];//退款原交易平台订单号
                        IN_PhysicalCardNo = arry01[1];//退款原交易支付平台订单号
                        outtradeno = arry01[2];
                        IN_LoginFlag = arry01[3];
                        // A Memo from another channel is rejected before any settings are read or
                        // any request is sent.
                        if (IN_LoginFlag != "黔农云支付")
                        {
                            callback(2, "退款信息有误！");
                            return;
                        }
                    }
                    else
                    {
                        // With fewer than four segments the refund fails at once, and the progress
                        // message below is not sent.
                        callback(2, "退款信息有误！");
                        return;
                    }
                    // This first progress message is sent only after Memo has passed both checks.
                    callback(0, "正在创建交易...");


                    //*****************************必备参数*****************************
                    #region 初始化
                    string payurl = BankIniFileHelper.GetLocalSysParam("Info", "payurl", "https://testapi.gznxqny.cn/gateway/qrcodePay", Application.StartupPath + "\\gznxqny.ini");
                    string payqueryurl = BankIniFileHelper.GetLocalSysParam("Info", "payqueryurl", "https://testapi.gznxqny.cn/gateway/query", Application.StartupPath + "\\gznxqny.ini");
                    // refundurl is read only by this method; the refund is sent there, while its
                    // follow-up polling goes to the same payqueryurl as payments.
                    string refundurl = BankIniFileHelper.GetLocalSysParam("Info", "refundurl", "https://testapi.gznxqny.cn/gateway/refund", Application.StartupPath + "\\gznxqny.ini");
                    string app_no = BankIniFileHelper.GetLocalSysParam("Info", "app_no", "YOUR_APP_NO", Application.StartupPath + "\\gznxqny.ini");
                    string mer_no = BankIniFileHelper.GetLocalSysParam("Info", "mer_no", "YOUR_MER_NO", Application.StartupPath + "\\gznxqny.ini");
                    string sec_mer_no = BankIniFileHelper.GetLocalSysParam("Info", "sec_mer_no", "YOUR_SEC_MER_NO", Application.StartupPath + "\\gznxqny.ini");
                    string subject = BankIniFileHelper.GetLocalSysParam("Info", "subject", "商品", Application.StartupPath + "\\gznxqny.ini");
                    string term_id = BankIniFileHelper.GetLocalSysParam("Info", "term_id", "123456", Application.StartupPath + "\\gznxqny.ini");
                    string strPriKey = BankIniFileHelper.GetLocalSysParam("Info", "strPriKey", "YOUR_PRIVATE_KEY", Application.StartupPath + "\\gznxqny.ini");
                    string strPublicKey = BankIniFileHelper.GetLocalSysParam("Info", "strPublicKey", "YOUR_PUBLIC_KEY", Application.StartupPath + "\\gznxqny.ini");

                    DateTime now = DateTime.Now;
                    string timestamp = now.Year.ToString() + '-' + now.Month.ToString().PadLeft(2, '0') + '-' + now.Day.ToString().PadLeft(2, '0') + " " + now.Hour.ToString().PadLeft(2, '0') + ":" + now.Minute.ToString().PadLeft(2, '0') + ":" + now.Second.ToString().PadLeft(2, '0');
                    #endregion

                    GLog.WriteLog("退款交易开始:");
                    #region token处理
                    Dictionary<string, string> sPara = new Dictionary<string, string>();

                    sPara["app_no"] = app_no;
                    sPara["mer_no"] = mer_no;
                    sPara["sec_mer_no"] = sec_mer_no;
                    sPara["format"] = "";
                    sPara["charset"] = "utf-8";
                    sPara["sign_type"] = "RSA";
                    sPara["timestamp"] = timestamp;
                    sPara["version"] = "2.0";
                    // org_order_no takes the second Memo segment and identifies the original
                    // transaction being refunded.
                    sPara["org_order_no"] = IN_PhysicalCardNo;
                    // The refund's own mer_order_no is this call's FlowNo, and the polling below
                    // queries that number, not the original order.
                    sPara["mer_order_no"] = inputParam.FlowNo;
                    // The refund amount uses the same two-decimal format as the payment, for
                    // example 3 becomes "3.00".
                    sPara["refund_amount"] = inputParam.Amount.ToString("0.00");



                    // The token is built from the refund fields before token and sign are present,
                    // and the signature below then covers the token too, the same order as for
                    // payment.
                    string createLinkString = AlipaySignature.CreateLinkString_new(sPara, true, false, System.Text.Encoding.UTF8);
                    GLog.WriteLog("加密串" + createLinkString);


                    sPara["token"] = AlipaySignature.RSAEncrypt_str(createLinkString, strPublicKey, "");

                    GLog.WriteLog("加密生成token" + sPara["token"]);

                    #endregion

                    #region sign处理

                    createLinkString = AlipaySignature.CreateLinkString_new(sPara, true, false, System.Text.Encoding.UTF8);
                    GLog.WriteLog("加签串" + createLinkString);
                    // The signature uses the same converted private key as the payment flow.
                    sPara["sign"] = AlipaySignature.Signaturersa(createLinkString, AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), "utf-8");
                    GLog.WriteLog("加签生成sign" + sPara["sign"]);

                    #endregion

                    // The sent copy must match sPara field for field, here with org_order_no and
                    // refund_amount in place of the payment-only fields.
                    SortedDictionary<string, string> TestSPara = new SortedDictionary<string, string>();

                    TestSPara.Add("app_no", app_no);
                    TestSPara.Add("mer_no", mer_no);
                    TestSPara.Add("sec_mer_no", sec_mer_no);
                    TestSPara.Add("format", "");
                    TestSPara.Add("charset", "utf-8");
                    TestSPara.Add("sign_type", "RSA");
                    TestSPara.Add("timestamp", timestamp);
                    TestSPara.Add("version", "2.0");
                    // org_order_no is inserted from IN_PhysicalCardNo again, so it matches the
                    // value that was encrypted and signed.
                    TestSPara.Add("org_order_no", IN_PhysicalCardNo);
                    TestSPara.Add("mer_order_no", inputParam.FlowNo);
                    TestSPara.Add("refund_amount", inputParam.Amount.ToString("0.00"));
                    TestSPara.Add("sign", sPara["sign"]);
                    TestSPara.Add("token", sPara["token"]);

                    //请求参数一起组织到url里面，最后发送post过去
                    Dictionary<string, string> dics = new Dictionary<string, string>();
                    // The refund request goes to refundurl; its reply is read through the same
                    // retCode and token fields as a payment reply.
                    dics = globalalipay.Submit.BuildRequest_new(TestSPara, refundurl);

                    string retCode = "";
                    string token = "";
                    string retCode_1 = "";
                    string token_1 = "";
                    string token_2 = "";
                    // A reply without retCode leads to the empty-reply failure, with no polling.
                    if (dics.TryGetValue("retCode", out retCode))
                    {
                        if (retCode == "000000")
                        {
                            if (dics.TryGetValue("token", out token))
                            {
                                // As in the payment flow, the first reply's token is decrypted
                                // only for logging.
                                GLog.WriteLog("交易返回:" + retCode + "token解析" + AlipaySignature.RSADecrypt_new(AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), token));
                            }

                            string timestamp_1 = "";
                            int count = 0;
                            // Polling repeats until a final trans_status, a rejected query or an
                            // exception, with no limit on rounds.
                            while (true)
                            {
                                #region 循环查询交易
                                //交易未结束，查询逻辑
                                count = count + 1;
                                now = DateTime.Now;
                                timestamp_1 = now.Year.ToString() + '-' + now.Month.ToString().PadLeft(2, '0') + '-' + now.Day.ToString().PadLeft(2, '0') + " " + now.Hour.ToString().PadLeft(2, '0') + ":" + now.Minute.ToString().PadLeft(2, '0') + ":" + now.Second.ToString().PadLeft(2, '0');
                                Dictionary<string, string> sPara_1 = new Dictionary<string, string>();

                                sPara_1["app_no"] = app_no;
                                sPara_1["mer_no"] = mer_no;
                                sPara_1["sec_mer_no"] = sec_mer_no;
                                sPara_1["format"] = "";
                                sPara_1["charset"] = "utf-8";
                                sPara_1["sign_type"] = "RSA";
                                sPara_1["timestamp"] = timestamp_1;
                                sPara_1["version"] = "2.0";
                                // The query asks about the refund's mer_order_no, which is
                                // inputParam.FlowNo.
                                sPara_1["mer_order_no"] = inputParam.FlowNo;

                                GLog.WriteLog("第" + count.ToString() + "次查询开始：");
                                callback(0, "交易正在查询中...");
                                string createLinkString_1 = AlipaySignature.CreateLinkString_new(sPara_1, true, false, System.Text.Encoding.UTF8);
                                GLog.WriteLog("查询加密串" + createLinkString_1);
                                sPara_1["token"] = AlipaySignature.RSAEncrypt_str(createLinkString_1, strPublicKey, "");
                                GLog.WriteLog("查询加密生成token" + sPara_1["token"]);
                                createLinkString_1 = AlipaySignature.CreateLinkString_new(sPara_1, true, false, System.Text.Encoding.UTF8);
                                GLog.WriteLog("查询加签串" + createLinkString_1);
                                sPara_1["sign"] = AlipaySignature.Signaturersa(createLinkString_1, AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), "utf-8");
                                GLog.WriteLog("查询加签生成sign" + sPara_1["sign"]);

                                SortedDictionary<string, string> TestSPara_1 = new SortedDictionary<string, string>();

                                TestSPara_1.Add("app_no", app_no);
                                TestSPara_1.Add("mer_no", mer_no);
                                TestSPara_1.Add("sec_mer_no", sec_mer_no);
                                TestSPara_1.Add("format", "");
                                TestSPara_1.Add("charset", "utf-8");
                                TestSPara_1.Add("sign_type", "RSA");
                                TestSPara_1.Add("timestamp", timestamp_1);
                                TestSPara_1.Add("version", "2.0");
                                TestSPara_1.Add("mer_order_no", inputParam.FlowNo);

                                TestSPara_1.Add("sign", sPara_1["sign"]);
                                TestSPara_1.Add("token", sPara_1["token"]);
                                Dictionary<string, string> dics_1 = new Dictionary<string, string>();
                                // Each round re-encrypts and re-signs with the new timestamp
                                // before posting to payqueryurl.
                                dics_1 = globalalipay.Submit.BuildRequest_new(TestSPara_1, payqueryurl);

                                if (dics_1.TryGetValue("retCode", out retCode_1))
                                {
                                    if (retCode_1 == "000000")
                                    {
                                        if (dics_1.TryGetValue("token", out token_1))
                                        {
                                            token_1 = AlipaySignature.RSADecrypt_new(AlipaySignature.RSAPrivateKeyJava2DotNet(strPriKey), token_1);
                                            GLog.WriteLog("查询返回:" + retCode_1 + "token解析:" + token_1);

                                            Dictionary<string, string> tokenDic = new Dictionary<string, string>();
                                            tokenDic = globalalipay.Submit.GetFormData(token_1);
                                            // A missing trans_status, token or retCode leaves the
                                            // round undecided, and the loop waits and queries
                                            // again.
                                            if (tokenDic.TryGetValue("trans_status", out token_2))
                                            {
                                                // Status "02" is the only one that ends the refund
                                                // with code 1.
                                                if (token_2 == "02")
                                                {
                                                    callback(1, "付款成功！");
                                                    return;
                                                }
                                                else if (token_2 == "01")
                                                {
                                                    // Status "01" keeps polling with a progress message,
                                                    // the same as in the payment flow.
                                                    callback(0, "用户正在输入密码...");
                                                }
                                                else
                                                {
                                                    // Any other status ends the refund with code 2.
                                                    callback(2, "付款失败！");
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A rejected query stops polling and reports its retCode
                                        // with code 2.
                                        GLog.WriteLog("查询返回:" + retCode_1);
                                        callback(2, "付款失败！查询返回:" + retCode_1);
                                        return;
                                    }
                                }
                                // The same two-second wait as the payment flow separates refund
                                // status queries.
                                Thread.Sleep(2000);
                                #endregion
                            }
                        }
                        else
                        {
                            // Unlike the payment flow, this branch reports only retCode and does
                            // not read retMsg.
                            GLog.WriteLog("交易返回:" + retCode);
                            callback(2, "付款失败！交易返回:" + retCode);
                            return;
                        }
                    }
                    else
                    {
                        // A refund reply without retCode ends with code 2 and no polling.
                        GLog.WriteLog("交易返回为空");
                        callback(2, "付款失败！交易返回为空");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the refund reaches the caller as code 2 with its
                    // message, and that message is also written to the log.
                    callback(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.SwiftPassrefund]时出错," + ex.Message);
                }
            };
            // The refund runs asynchronously in the same way, so the caller sees progress and the
            // final result only through the callback.
            ptr.BeginInvoke(callBackAction, null, null);
        }
        #endregion
    }
}
