/*
 * Runs payment-query, refund and pay requests against two bank gateway variants. Each public
 * method starts its work on a worker thread through delegate BeginInvoke, returns at once, and
 * reports only through the Act callback: code 0 for progress text, 1 for success and 2 for
 * failure. The first variant reads bankinfo424.ini and signs a parameter dictionary with an MD5
 * hash or an RSA signature over a link string ending in "&key=". It then posts the result as JSON.
 * The second variant reads bankinfos425.ini, signs with an uppercase MD5 and posts the Base64 of
 * the serialized request as a "params=" form field. Pending states are polled every three seconds
 * until a final state, an error, a round limit in the second variant, or the shared
 * Config.IsCancelPay flag ends the loop.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.CommonUtils;
using EVMETOR.UnionPay.ICBCPay;
using EVMETOR.UnionPay.SwiftPass;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region PAY文通支付

        /// <summary>
        /// 文通支付查询接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void WLKV2QPay(BankParm input, Act callBackAction) {
            // The null check runs on the caller's thread before the work is queued, so it is the
            // only failure thrown to the caller; everything after it reaches the caller only
            // through callBackAction.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // The lambda ignores its string argument; BeginInvoke runs it on a thread-pool thread,
            // so callBackAction is invoked from that worker thread and not from the thread that
            // called WLKV2QPay.
            new Action<string>(str => {
                try
                {
                    // Every setting comes from the [info] section of bankinfo424.ini beside the
                    // executable with an empty default, so a missing key yields an empty value
                    // that is sent as is; this method reads only the query URL, the four merchant
                    // fields and md5key.
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string Queryrurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string Refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string isv_no = BankIniFileHelper.GetLocalSysParam("info", "isv_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_code = BankIniFileHelper.GetLocalSysParam("info", "bank_code", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_mer_no = BankIniFileHelper.GetLocalSysParam("info", "bank_mer_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_shop_no = BankIniFileHelper.GetLocalSysParam("info", "bank_shop_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_org_no = BankIniFileHelper.GetLocalSysParam("info", "bank_org_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string device_no = BankIniFileHelper.GetLocalSysParam("info", "device_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + "\\bankinfo424.ini");
                    string terminal_ip = BankIniFileHelper.GetLocalSysParam("info", "terminal_ip", "", Application.StartupPath + "\\bankinfo424.ini");
                    string md5key = BankIniFileHelper.GetLocalSysParam("info", "md5key", "", Application.StartupPath + "\\bankinfo424.ini");
                    string PriKey = BankIniFileHelper.GetLocalSysParam("info", "rsaprikey", "", Application.StartupPath + "\\bankinfo424.ini");

                    GLog.WriteLog("交易查询开始");

                    // i counts polling rounds and drives only the pause before each later round
                    // and the round number in the log; this loop has no upper limit, so it ends
                    // only on a final state, an error, an exception or cancellation.
                    long i = 0;
                    do {
                        if (i != 0)
                        {
                            // The three-second pause spaces out queries; because cancellation is
                            // tested at the bottom of the loop, an operator cancel takes effect
                            // only after the current round's request has finished.
                            System.Threading.Thread.Sleep(3 * 1000);
                        }
                        GLog.WriteLog("需要进行第" + (i + 1) + "次轮询，开始组装查询接口数据");
                        i++;
                        // Progress code 0 is sent at the start of every round, before the request,
                        // so the caller sees activity even in a round whose reply is empty.
                        callBackAction.Invoke(0, "正在等待用户支付...");
                        // The dictionary is rebuilt each round because each round needs a fresh
                        // nonce_str and therefore a fresh sign, and because sign is added to it
                        // after signing.
                        Dictionary<string, string> _param = new Dictionary<string, string>();

                        _param.Add("isv_no", isv_no);
                        _param.Add("bank_code", bank_code);
                        _param.Add("bank_mer_no", bank_mer_no);
                        _param.Add("bank_shop_no", bank_shop_no);
                        // The whole Memo string is used as the merchant order number here; it is
                        // not split.
                        _param.Add("mer_order_no", input.Memo);
                        _param.Add("nonce_str", System.Guid.NewGuid().ToString("N"));
                        _param.Add("sign_type", "MD5");
                        // The link string is built from the parameters before sign exists, then
                        // "&key=" plus md5key is appended; the digest of that text is the sign,
                        // and the key itself is not placed in the request body.
                        string strTemp = AlipaySignature.CreateLinkString_new2(_param, true, false, Encoding.UTF8);
                        strTemp = strTemp + "&key=" + md5key;
                        GLog.WriteLog("接口地址：" + Queryrurl);
                        string Md5Str = strTemp.ToString();
                        // The log drops the last md5key.Length characters and writes "***" in
                        // their place: for "a=1&key=abc" it logs "a=1&key=***". A null key appends
                        // only "&key=" and trims nothing.
                        GLog.WriteLog("MD5加签串：" + Md5Str.Substring(0, Md5Str.Length - (md5key ?? "").Length) + "***");
                        // The MD5 digest is lowercased, then added as sign last, so sign is not
                        // part of the text it covers.
                        string sign2 = MD5Util.GetMD5(Md5Str.ToString(), "utf-8").ToLower();
                        _param.Add("sign", sign2);

                        string reqjson = HttpClient.SerializeObject_new(_param);
                        GLog.WriteLog("请求报文：" + reqjson);
                        // The body is the JSON of the dictionary including sign; 20 is the timeout
                        // argument passed to HttpReqJson.
                        string stResult = HttpClient.HttpReqJson(Queryrurl, reqjson, 20);
                        GLog.WriteLog("响应报文：" + stResult);
                        // An empty response is retried in the next round.
                        if (string.IsNullOrEmpty(stResult))
                        {
                            GLog.WriteLog("支付查询接口返回信息为空，继续查询");
                            // continue in a do-while jumps to the cancellation test, so a cancel
                            // can still end the loop after an empty reply, before the next pause.
                            continue;
                        }
                        // A reply that is not a JSON object makes the parse or cast throw, and a
                        // missing return_code, return_msg, data or order_state makes the indexer
                        // return null so ToString throws; both end in the catch as code 2.
                        JObject jsonresult = (JObject)JsonConvert.DeserializeObject(stResult.ToString());
                        string resultcode = jsonresult["return_code"].ToString();
                        // Any return_code other than "00000" is final for this query: the worker
                        // returns instead of polling again.
                        if (string.IsNullOrEmpty(resultcode) || resultcode != "00000")
                        {
                            string msg = jsonresult["return_msg"].ToString();
                            callBackAction.Invoke(2, "付款查询失败,银行接口返回：" + resultcode + msg);
                            GLog.WriteLog("付款查询失败,银行接口返回：" + resultcode + msg);
                            return;
                        }
                        else
                        {
                            // data is read as text and parsed again as its own JSON object; its
                            // order_state decides the outcome of the round.
                            string data = jsonresult["data"].ToString();
                            JObject json = (JObject)JsonConvert.DeserializeObject(data.ToString());
                            string order_state = json["order_state"].ToString();
                            // USERPAYING is the only state that keeps polling; it falls through to
                            // the loop test.
                            if (order_state == "USERPAYING")
                            {
                                callBackAction.Invoke(0, "正在等待用户支付...");
                            }
                            else if (order_state == "SUCCESS")
                            {
                                // On success the callback text is the original Memo rather than a
                                // message.
                                callBackAction.Invoke(1, input.Memo);
                                GLog.WriteLog("付款成功");
                                return;
                            }
                            else if (order_state == "FAILD")
                            {
                                // FAILD, REFUNDED, REFUNDING, PORTIONREFUNDED and any unknown
                                // state all end alike, with code 2 and the state in the text;
                                // these branches differ only in the value they match.
                                callBackAction.Invoke(2, "付款失败,银行接口返回：" + order_state);
                                GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                                return;
                            }
                            else if (order_state == "REFUNDED")
                            {
                                callBackAction.Invoke(2, "付款失败,银行接口返回：" + order_state);
                                GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                                return;
                            }
                            else if (order_state == "REFUNDING")
                            {
                                callBackAction.Invoke(2, "付款失败,银行接口返回：" + order_state);
                                GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                                return;
                            }
                            else if (order_state == "PORTIONREFUNDED")
                            {
                                callBackAction.Invoke(2, "付款失败,银行接口返回：" + order_state);
                                GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                                return;
                            }
                            else
                            {
                                callBackAction.Invoke(2, "付款失败,银行接口返回：" + order_state);
                                GLog.WriteLog("付款失败,银行接口返回：" + order_state);
                                return;
                            }

                        }
                    } while (!Config.IsCancelPay);
                    // Reached only when the loop test sees Config.IsCancelPay set, since every
                    // other exit returns; the message goes out first as progress and then as final
                    // code 2. If the flag is already set on entry, the do-while still runs one
                    // round.
                    callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                }
                catch (Exception ex)
                {
                    // Any exception, including network, parse and missing-field errors, ends the
                    // worker with code 2 and the exception message.
                    GLog.WriteLog("执行[WLKV2.QPay]时出错" + ex.Message);
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }


        /// <summary>
        /// 文通退款流程
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void WLKV2refund(BankParm input, Act callBackAction) {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            new Action<string>(str => {
                // out_request_no holds the merchant refund number; it is sent with the refund and
                // then reused as the key of every refund-status query.
                string out_request_no = "";

                string date = "";
                try
                {
                    // Of these settings only the refund and refund-query URLs, the four merchant
                    // fields, md5key and rsaprikey are used in this method.
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string Queryrurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string Refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", Application.StartupPath + "\\bankinfo424.ini");
                    string isv_no = BankIniFileHelper.GetLocalSysParam("info", "isv_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_code = BankIniFileHelper.GetLocalSysParam("info", "bank_code", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_mer_no = BankIniFileHelper.GetLocalSysParam("info", "bank_mer_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_shop_no = BankIniFileHelper.GetLocalSysParam("info", "bank_shop_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string bank_org_no = BankIniFileHelper.GetLocalSysParam("info", "bank_org_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string device_no = BankIniFileHelper.GetLocalSysParam("info", "device_no", "", Application.StartupPath + "\\bankinfo424.ini");
                    string terminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + "\\bankinfo424.ini");
                    string terminal_ip = BankIniFileHelper.GetLocalSysParam("info", "terminal_ip", "", Application.StartupPath + "\\bankinfo424.ini");
                    string md5key = BankIniFileHelper.GetLocalSysParam("info", "md5key", "", Application.StartupPath + "\\bankinfo424.ini");
                    string PriKey = BankIniFileHelper.GetLocalSysParam("info", "rsaprikey", "", Application.StartupPath + "\\bankinfo424.ini");

                    GLog.WriteLog("退款开始");
                    // date is a 14-digit local timestamp in yyyyMMddHHmmss form and forms the
                    // start of the refund number.
                    date = DateTime.Now.ToString("yyyyMMddHHmmss");

                    //随机数
                    string suiji = string.Empty;
                    // Each pass appends one Random.Next(9) result, a single digit from 0 to 8,
                    // until ten characters exist; with the 14-digit timestamp this gives a
                    // 24-character refund number.
                    Random ran = new Random();
                    while (suiji.Length < 10)
                    {
                        suiji += ran.Next(9);
                    }
                    out_request_no = date + suiji;

                    // Memo must contain a '/', because memolist[1], the part after the first
                    // slash, is taken as the merchant order number; a Memo without one throws
                    // IndexOutOfRangeException, which the catch reports as code 2.
                    string[] memolist = input.Memo.Split('/');
                    Dictionary<string, string> _param = new Dictionary<string, string>();
                    _param.Add("isv_no", isv_no);
                    _param.Add("bank_code", bank_code);
                    _param.Add("bank_mer_no", bank_mer_no);
                    _param.Add("bank_shop_no", bank_shop_no);
                    _param.Add("mer_order_no", memolist[1]);
                    _param.Add("mer_refund_no", out_request_no);
                    // The amount is sent as an integer count of hundredths: an Amount of 12.34
                    // becomes "1234".
                    _param.Add("amount", (Convert.ToInt32(input.Amount * 100)).ToString());
                    _param.Add("refund_code", "1");
                    _param.Add("nonce_str", System.Guid.NewGuid().ToString("N"));
                    // sign_type is "RSA" for the refund request, and its sign below is an RSA
                    // signature instead of a plain digest.
                    _param.Add("sign_type", "RSA");
                    string strTemp = AlipaySignature.CreateLinkString_new2(_param, true, false, Encoding.UTF8);
                    // The signed text still ends with "&key=" plus md5key, the same form as the
                    // MD5 requests, and the log masks the key the same way.
                    strTemp = strTemp + "&key=" + md5key;
                    GLog.WriteLog("接口地址：" + Refundurl);
                    string Md5Str = strTemp.ToString();
                    GLog.WriteLog("RSASignMD5加签串：" + Md5Str.Substring(0, Md5Str.Length - (md5key ?? "").Length) + "***");
                    byte[] signData;
                    // The private key from rsaprikey is loaded through RsaUtil with the "PKCS1"
                    // and "RSA" arguments; the using block disposes the provider once the
                    // signature bytes are taken.
                    using (RSACryptoServiceProvider PrivateKey = RsaUtil.LoadPrivateKey(PriKey, "PKCS1", "RSA"))
                    {
                        byte[] dataByte = Encoding.UTF8.GetBytes(strTemp);
                        // SignData with the hash name "MD5" hashes the UTF-8 bytes of the text and
                        // signs that digest with the private key; the Base64 form of the result
                        // becomes sign.
                        signData = PrivateKey.SignData(dataByte, "MD5");
                    }
                    string sign1 = Convert.ToBase64String(signData);

                    _param.Add("sign", sign1);
                    string reqjson = HttpClient.SerializeObject_new(_param);
                    GLog.WriteLog("请求报文：" + reqjson);
                    string stResult = HttpClient.HttpReqJson(Refundurl, reqjson, 20);
                    GLog.WriteLog("响应报文：" + stResult);
                    // Unlike the payment query, an empty refund reply is a final failure, since
                    // the refund request is sent once and never repeated.
                    if (string.IsNullOrEmpty(stResult))
                    {
                        callBackAction.Invoke(2, "退款接口返回信息为空，退款失败");
                        GLog.WriteLog("退款接口返回信息为空，退款失败");
                        return;
                    }
                    JObject jsonresult = (JObject)JsonConvert.DeserializeObject(stResult.ToString());
                    string resultcode = jsonresult["return_code"].ToString();
                    // A return_code other than "00000" ends the refund as failed, with the
                    // gateway's code and message in the text.
                    if (string.IsNullOrEmpty(resultcode) || resultcode != "00000")
                    {
                        string msg = jsonresult["return_msg"].ToString();
                        callBackAction.Invoke(2, "退款失败,银行接口返回：" + resultcode + msg);
                        GLog.WriteLog("退款失败,银行接口返回：" + resultcode + msg);
                        return;
                    }
                    else
                    {
                        string data = jsonresult["data"].ToString();
                        JObject json = (JObject)JsonConvert.DeserializeObject(data.ToString());
                        string refund_state = json["refund_state"].ToString();
                        // REFUNDING starts polling the refund-query URL; REFUNDED succeeds at
                        // once; any other state fails without polling.
                        if (refund_state == "REFUNDING")
                        {
                            long i = 0;
                            do {
                                if (i != 0)
                                {
                                    System.Threading.Thread.Sleep(3 * 1000);
                                }
                                GLog.WriteLog("需要进行第" + (i + 1) + "次轮询，开始组装查询接口数据");
                                i++;
                                callBackAction.Invoke(0, "正在查询退款状态...");
                                // Each round rebuilds and re-signs the request with a new
                                // nonce_str; the query is signed with a lowercase MD5 digest and
                                // sign_type "MD5", not with RSA.
                                _param = new Dictionary<string, string>();
                                _param.Add("isv_no", isv_no);
                                _param.Add("bank_code", bank_code);
                                _param.Add("bank_mer_no", bank_mer_no);
                                _param.Add("bank_shop_no", bank_shop_no);
                                // The status query is keyed by the refund number generated above,
                                // not by the order number.
                                _param.Add("mer_refund_no", out_request_no);
                                _param.Add("nonce_str", System.Guid.NewGuid().ToString("N"));
                                _param.Add("sign_type", "MD5");
                                strTemp = AlipaySignature.CreateLinkString_new2(_param, true, false, Encoding.UTF8);
                                strTemp = strTemp + "&key=" + md5key;
                                GLog.WriteLog("接口地址：" + Refundqueryurl);
                                Md5Str = strTemp.ToString();
                                GLog.WriteLog("MD5加签串：" + Md5Str.Substring(0, Md5Str.Length - (md5key ?? "").Length) + "***");
                                sign1 = MD5Util.GetMD5(Md5Str.ToString(), "utf-8").ToLower();
                                _param.Add("sign", sign1);

                                reqjson = HttpClient.SerializeObject_new(_param);
                                GLog.WriteLog("请求报文：" + reqjson);
                                stResult = HttpClient.HttpReqJson(Refundqueryurl, reqjson, 20);
                                GLog.WriteLog("响应报文：" + stResult);
                                // Inside the polling loop an empty reply also ends the refund as
                                // failed instead of being retried.
                                if (string.IsNullOrEmpty(stResult))
                                {
                                    callBackAction.Invoke(2, "退款查询接口返回信息为空，退款失败");
                                    GLog.WriteLog("退款查询接口返回信息为空，退款失败");
                                    return;
                                }
                                jsonresult = (JObject)JsonConvert.DeserializeObject(stResult.ToString());
                                resultcode = jsonresult["return_code"].ToString();
                                if (string.IsNullOrEmpty(resultcode) || resultcode != "00000")
                                {
                                    string msg = jsonresult["return_msg"].ToString();
                                    callBackAction.Invoke(2, "退款失败,银行查询接口返回：" + resultcode + msg);
                                    GLog.WriteLog("退款失败,银行查询接口返回：" + resultcode + msg);
                                    return;
                                }
                                data = jsonresult["data"].ToString();
                                json = (JObject)JsonConvert.DeserializeObject(data.ToString());
                                refund_state = json["refund_state"].ToString();
                                // Only REFUNDING keeps polling; the loop has no round limit, so
                                // apart from a final state or error it stops only on cancellation.
                                if (refund_state == "REFUNDING")
                                {
                                    callBackAction.Invoke(0, "正在查询退款状态...");
                                }
                                else if (refund_state == "REFUNDED")
                                {
                                    // The success text is a fixed message; the refund number is
                                    // not passed back to the caller.
                                    callBackAction.Invoke(1, "退款成功");
                                    GLog.WriteLog("退款成功");
                                    return;
                                }
                                else
                                {
                                    callBackAction.Invoke(2, "退款失败,银行接口返回：" + refund_state);
                                    GLog.WriteLog("退款失败,银行接口返回：" + refund_state);
                                    return;
                                }

                            } while (!Config.IsCancelPay);
                            // Reached only after Config.IsCancelPay stops the loop; the status
                            // goes out as progress, then as failure code 2, and return ends the
                            // worker.
                            callBackAction.Invoke(0, "操作员取消了退款,请让顾客取消退款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了退款,请让顾客取消退款！");
                            return;
                        }
                        else if (refund_state == "REFUNDED")
                        {
                            callBackAction.Invoke(1, "退款成功");
                            GLog.WriteLog("退款成功");
                            return;
                        }
                        else
                        {
                            callBackAction.Invoke(2, "退款失败,银行接口返回：" + refund_state);
                            GLog.WriteLog("退款失败,银行接口返回：" + refund_state);
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from reading settings, loading the key, signing, sending or
                    // parsing all end here with code 2 and the exception message.
                    GLog.WriteLog("执行[WLKV2.refund]时出错" + ex.Message);
                    callBackAction.Invoke(2, "退款失败！" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }
        #endregion

        #region 425文通支付


        /// <summary>
        /// 文通支付流程(425版本)
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void Pay_425(BankParm input, Act callBackAction) {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            new Action<string>(str => {
                try
                {
                    GLog.WriteLog("交易开始");

                    // Settings come from bankinfos425.ini; the three URLs have built-in defaults,
                    // while channel, merId and KEY default to empty. Only payurl, queryurl,
                    // channel, merId and KEY are used below.
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "https://csmbk.jnbank.cn:8110/PayWeb/pay/unified/unifiedMicrosPay.do", Application.StartupPath + "\\bankinfos425.ini");//线上环境的测试域名
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "https://csmbk.jnbank.cn:8110/PayWeb/query/queryOrder.do", Application.StartupPath + "\\bankinfos425.ini");
                    string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "https://csmbk.jnbank.cn:8110/PayWeb/refund/refundBack.do", Application.StartupPath + "\\bankinfos425.ini");
                    string channel = BankIniFileHelper.GetLocalSysParam("info", "channel", "", Application.StartupPath + "\\bankinfos425.ini");
                    string merId = BankIniFileHelper.GetLocalSysParam("info", "merId", "", Application.StartupPath + "\\bankinfos425.ini");
                    string KEY = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfos425.ini");

                    Random r = new Random();
                    // date is the order time sent as outerDtTm, in yyyyMMddHHmmss form.
                    string date = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string out_trade_noinput = input.Memo;
                    string[] memolist = input.Memo.Split('/');
                    // The full Memo, unsplit, is the outer order number sent to the gateway and
                    // returned in the success text.
                    string out_trade_no = out_trade_noinput;
                    // paytype is chosen by the first two characters of PayCode: prefixes 25 to 30
                    // give "20", 62 gives "28", and 10 to 15 or any other prefix keep "15". A
                    // PayCode starting "28" therefore sends "20". A PayCode shorter than two
                    // characters makes Substring throw, reported as code 2.
                    string paytype = "15";
                    if (input.PayCode.Substring(0, 2) == "25" || input.PayCode.Substring(0, 2) == "26" || input.PayCode.Substring(0, 2) == "27" || input.PayCode.Substring(0, 2) == "28" || input.PayCode.Substring(0, 2) == "29" || input.PayCode.Substring(0, 2) == "30")
                    {
                        paytype = "20";
                    }
                    else if (input.PayCode.Substring(0, 2) == "10" || input.PayCode.Substring(0, 2) == "11" || input.PayCode.Substring(0, 2) == "12" || input.PayCode.Substring(0, 2) == "13" || input.PayCode.Substring(0, 2) == "14" || input.PayCode.Substring(0, 2) == "15")
                    {
                        paytype = "15";
                    }
                    else if (input.PayCode.Substring(0, 2) == "62")
                    {
                        paytype = "28";
                    }

                    // The order request carries transType "01" and the amount in hundredths,
                    // left-padded to twelve digits: 12.34 becomes "000000001234".
                    para418 m418 = new para418
                    {
                        channel = channel,
                        outerNumber = out_trade_no,
                        outerDtTm = date,
                        merId = merId,
                        transType = "01",
                        orderAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'),
                        authCode = input.PayCode,
                        payType = paytype,
                        currencyCode = "156",

                    };
                    // The signed text is built from these nine fields only, before sign is set;
                    // "&key=" plus KEY is appended and the GetMD5new digest is uppercased, unlike
                    // the lowercase sign of the other gateway.
                    string strTemp = AlipaySignature.CreateLinkString_new(new Dictionary<string, string>() { { "channel", m418.channel }, { "outerNumber", m418.outerNumber }, { "outerDtTm", m418.outerDtTm }, { "merId", m418.merId }, { "transType", m418.transType }, { "orderAmount", m418.orderAmount }, { "authCode", m418.authCode }, { "payType", m418.payType }, { "currencyCode", m418.currencyCode } }, true, false, Encoding.UTF8);

                    strTemp = strTemp + "&key=" + KEY;
                    string sign = MD5Util.GetMD5new(strTemp.ToString());
                    sign = sign.ToUpper();
                    m418.sign = sign;
                    // The request object, now holding sign, is serialized by
                    // SerializeObject_check, Base64-encoded from UTF-8 and sent as the single form
                    // field "params=".
                    string strTemp2 = HttpClient.SerializeObject_check(m418);
                    GLog.WriteLog("425交易加签串：" + strTemp2);
                    string bizMsg = IcbcSignature.EncodeBase64(Encoding.UTF8, strTemp2);
                    StringBuilder sb = new StringBuilder();
                    sb.Append("params=").Append(bizMsg);

                    GLog.WriteLog("接口地址：" + payurl);
                    GLog.WriteLog("425交易请求报文：" + sb.ToString());
                    string strresult = HttpClient.Post(payurl, sb.ToString());
                    GLog.WriteLog("425交易响应报文：" + strresult);
                    // respCode "0000" means the gateway accepted the request; txnSta then decides
                    // the outcome: "02" is treated as paid, "01" as still paying, and anything
                    // else as failed.
                    ref418 result = HttpClient.DeserializeObject<ref418>(strresult);
                    if (result.respCode == "0000")  //第一次下单接口访问成功
                    {
                        if (result.txnSta == "02")  //第一次下单成功
                        {
                            // The success text joins the order number and the gateway's txnSeqId
                            // with '/', for example "A1/S9" for order "A1" and sequence "S9".
                            callBackAction.Invoke(1, out_trade_no + "/" + result.txnSeqId);
                        }
                        else if (result.txnSta == "01")  //第一次下单不是成功是正在支付
                        {
                            // bQuery is set true just before its test, so the polling block always
                            // runs when the first order reply is pending.
                            bool bQuery = true;
                            callBackAction.Invoke(0, "等待用户付款");
                            #region 查询大循环
                            if (bQuery)
                            {
                                // The query uses only channel, orderNumber, currencyType and
                                // merId; with no nonce or timestamp among them, the body and its
                                // sign are the same every round, so the body is built once here
                                // and reused in the loop.
                                Dictionary<string, string> _param = new Dictionary<string, string>();
                                m418 = new para418
                                {
                                    channel = channel,
                                    orderNumber = out_trade_no,
                                    currencyType = "156",
                                    merId = merId,
                                };
                                _param.Add("channel", m418.channel);
                                _param.Add("orderNumber", m418.orderNumber);
                                _param.Add("currencyType", m418.currencyType);
                                _param.Add("merId", m418.merId);

                                strTemp = AlipaySignature.CreateLinkString_new(_param, true, false, Encoding.UTF8);

                                strTemp = strTemp + "&key=" + KEY;
                                sign = MD5Util.GetMD5new(strTemp.ToString());
                                sign = sign.ToUpper();
                                m418.sign = sign;
                                string strTemp9 = HttpClient.SerializeObject_check(m418);
                                GLog.WriteLog("425交易查询串：" + strTemp9);
                                bizMsg = IcbcSignature.EncodeBase64(Encoding.UTF8, strTemp9);

                                sb = new StringBuilder();

                                sb.Append("params=").Append(bizMsg);
                                //轮询查询

                                // 轮询大循环
                                long ic = 0;
                                do
                                {
                                    if (ic != 0)
                                    {
                                        System.Threading.Thread.Sleep(3 * 1000);
                                    }
                                    // The counter caps polling at ten queries. The first runs at
                                    // once and each later one after a three-second pause; on the
                                    // eleventh pass the code pauses once more and then reports a
                                    // timeout as code 2, about thirty seconds of pauses in all.
                                    if (ic >= 10)
                                    {
                                        GLog.WriteLog("查询超时");
                                        callBackAction.Invoke(2, "查询超时");
                                        return;
                                    }
                                    GLog.WriteLog("需要进行第" + (ic + 1) + "次轮询，开始组装查询接口数据");
                                    ic++;
                                    callBackAction.Invoke(0, "支付查询中...");


                                    GLog.WriteLog("接口地址：" + queryurl);
                                    GLog.WriteLog("查询请求报文：" + sb.ToString());
                                    string strresult2 = HttpClient.Post(queryurl, sb.ToString());
                                    GLog.WriteLog("查询响应报文：" + strresult2);

                                    // Each round's reply replaces result; a respCode other than
                                    // "0000" ends the payment with the gateway's respMsg instead
                                    // of retrying.
                                    result = HttpClient.DeserializeObject<ref418>(strresult2);
                                    if (result.respCode == "0000") //查询报文发送成功
                                    {
                                        if (result.txnSta == "02") //支付查询交易成功
                                        {
                                            //查询交易支付成功
                                            callBackAction.Invoke(1, out_trade_no + "/" + result.txnSeqId);
                                            return;
                                        }
                                        else if (result.txnSta == "01")
                                        {
                                            // txnSta "01" is the only state that continues the
                                            // loop to the cancellation test.
                                            callBackAction.Invoke(0, "等待用户付款"); // 交易正在处理中，后续继续查
                                        }
                                        else //查询交易支付失败
                                        {
                                            //查询交易失败
                                            callBackAction.Invoke(2, "支付失败,错误码：[" + result.errCode + "]" + result.errCodeDesc);
                                            return;
                                        }

                                    }
                                    else //查询报文发送失败
                                    {
                                        callBackAction.Invoke(2, "支付异常：" + result.respMsg);
                                        return;
                                    }
                                } while (!Config.IsCancelPay); //直至查询修改成功或失败不再需要轮询为止
                            }
                            // Reached only when Config.IsCancelPay ends the polling loop, because
                            // every other path inside it returns; the message goes out as progress
                            // and then as code 2.
                            callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                            #endregion
                        }
                        else //第一次下单失败
                        {
                            // A first-order state other than "02" or "01" fails at once with the
                            // gateway's errCode and errCodeDesc, and no polling runs.
                            callBackAction.Invoke(2, "支付失败,错误码：[" + result.errCode + "]" + result.errCodeDesc);
                        }
                    }
                    else
                    {
                        callBackAction.Invoke(2, "支付请求异常:" + result.respMsg);
                    }
                }
                catch (Exception ex)
                {
                    // The exception text ends with "/", unlike the exception messages of the first
                    // gateway's methods.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message + "/");
                    GLog.WriteLog("执行[FrmWaitFlb425.Pay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }


        /// <summary>
        /// 文通支付查询流程(425版本)
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void QPay_425(BankParm input, Act callBackAction) {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            new Action<string>(str => {
                try
                {
                    GLog.WriteLog("查询开始");

                    // Uses the same bankinfos425.ini settings as Pay_425; only queryurl, channel,
                    // merId and KEY are used here.
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "https://csmbk.jnbank.cn:8110/PayWeb/pay/unified/unifiedMicrosPay.do", Application.StartupPath + "\\bankinfos425.ini");//线上环境的测试域名
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "https://csmbk.jnbank.cn:8110/PayWeb/query/queryOrder.do", Application.StartupPath + "\\bankinfos425.ini");
                    string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "https://csmbk.jnbank.cn:8110/PayWeb/refund/refundBack.do", Application.StartupPath + "\\bankinfos425.ini");
                    string channel = BankIniFileHelper.GetLocalSysParam("info", "channel", "", Application.StartupPath + "\\bankinfos425.ini");
                    string merId = BankIniFileHelper.GetLocalSysParam("info", "merId", "", Application.StartupPath + "\\bankinfos425.ini");
                    string KEY = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfos425.ini");
                    Random r = new Random();
                    string date = System.DateTime.Now.ToString("yyyymmddHHmmss");
                    // The order number is the text before the first '^' in Memo, or the whole Memo
                    // when it has no '^'.
                    string[] memolist = input.Memo.Split('^');
                    string out_trade_no = memolist[0];

                    para418 m418 = new para418
                    {
                        channel = channel,
                        orderNumber = out_trade_no,
                        merId = merId,
                        currencyType = "156",
                    };
                    // The first query is signed from the same four fields as Pay_425's polling
                    // query, with "&key=" plus KEY and an uppercase digest, so its body matches
                    // the one the loop below sends.
                    string strTemp = AlipaySignature.CreateLinkString_new(new Dictionary<string, string>() { { "channel", m418.channel }, { "orderNumber", m418.orderNumber }, { "merId", m418.merId }, { "currencyType", m418.currencyType } }, true, false, Encoding.UTF8);

                    strTemp = strTemp + "&key=" + KEY;
                    string sign = MD5Util.GetMD5new(strTemp.ToString());
                    sign = sign.ToUpper();
                    m418.sign = sign;

                    string strTemp2 = HttpClient.SerializeObject_check(m418);
                    GLog.WriteLog("425交易加签串：" + strTemp2);
                    string bizMsg = IcbcSignature.EncodeBase64(Encoding.UTF8, strTemp2);
                    StringBuilder sb = new StringBuilder();
                    sb.Append("params=").Append(bizMsg);

                    GLog.WriteLog("接口地址：" + queryurl);
                    GLog.WriteLog("查询请求报文：" + sb.ToString());
                    string strresult = HttpClient.Post(queryurl, sb.ToString());
                    GLog.WriteLog("查询响应报文：" + strresult);
                    // The first reply is handled like Pay_425's order reply: respCode "0000"
                    // accepts it, and then txnSta "02" succeeds, "01" starts polling and other
                    // states fail.
                    ref418 result = HttpClient.DeserializeObject<ref418>(strresult);
                    if (result.respCode == "0000")
                    {
                        if (result.txnSta == "02")
                        {
                            // A paid state on the first query reports success at once, with the
                            // order number and txnSeqId joined by '/', the same form Pay_425
                            // returns.
                            callBackAction.Invoke(1, out_trade_no + "/" + result.txnSeqId);
                        }
                        else if (result.txnSta == "01")
                        {
                            bool bQuery = true;
                            callBackAction.Invoke(0, "等待用户付款");
                            #region 查询大循环
                            if (bQuery)
                            {
                                // The request rebuilt here is identical to the first query; the
                                // loop then behaves exactly as Pay_425's polling. It sends up to
                                // ten queries three seconds apart and ends on "02", on a failed
                                // state, on a respCode error, on the timeout or on cancellation.
                                Dictionary<string, string> _param = new Dictionary<string, string>();
                                m418 = new para418
                                {
                                    channel = channel,
                                    orderNumber = out_trade_no,
                                    currencyType = "156",
                                    merId = merId,
                                };
                                _param.Add("channel", m418.channel);
                                _param.Add("orderNumber", m418.orderNumber);
                                _param.Add("currencyType", m418.currencyType);
                                _param.Add("merId", m418.merId);

                                strTemp = AlipaySignature.CreateLinkString_new(_param, true, false, Encoding.UTF8);

                                strTemp = strTemp + "&key=" + KEY;
                                sign = MD5Util.GetMD5new(strTemp.ToString());
                                sign = sign.ToUpper();
                                m418.sign = sign;
                                string strTemp9 = HttpClient.SerializeObject_check(m418);
                                GLog.WriteLog("425交易查询串：" + strTemp9);
                                bizMsg = IcbcSignature.EncodeBase64(Encoding.UTF8, strTemp9);

                                sb = new StringBuilder();

                                sb.Append("params=").Append(bizMsg);
                                //轮询查询

                                // 轮询大循环
                                long ic = 0;
                                do
                                {
                                    if (ic != 0)
                                    {
                                        System.Threading.Thread.Sleep(3 * 1000);
                                    }
                                    if (ic >= 10)
                                    {
                                        GLog.WriteLog("查询超时");
                                        callBackAction.Invoke(2, "查询超时");
                                        return;
                                    }
                                    GLog.WriteLog("需要进行第" + (ic + 1) + "次轮询，开始组装查询接口数据");
                                    ic++;
                                    callBackAction.Invoke(0, "支付查询中...");


                                    GLog.WriteLog("接口地址：" + queryurl);
                                    GLog.WriteLog("查询请求报文：" + sb.ToString());
                                    string strresult2 = HttpClient.Post(queryurl, sb.ToString());
                                    GLog.WriteLog("查询响应报文：" + strresult2);

                                    result = HttpClient.DeserializeObject<ref418>(strresult2);
                                    if (result.respCode == "0000") //查询报文发送成功
                                    {
                                        if (result.txnSta == "02") //支付查询交易成功
                                        {
                                            //查询交易支付成功
                                            callBackAction.Invoke(1, out_trade_no + "/" + result.txnSeqId);
                                            return;
                                        }
                                        else if (result.txnSta == "01")
                                        {
                                            callBackAction.Invoke(0, "等待用户付款"); // 交易正在处理中，后续继续查
                                        }
                                        else //查询交易支付失败
                                        {
                                            //查询交易失败
                                            callBackAction.Invoke(2, "支付失败,错误码：[" + result.errCode + "]" + result.errCodeDesc);
                                            return;
                                        }

                                    }
                                    else //查询报文发送失败
                                    {
                                        callBackAction.Invoke(2, "支付异常：" + result.respMsg);
                                        return;
                                    }
                                } while (!Config.IsCancelPay); //直至查询修改成功或失败不再需要轮询为止
                            }
                            // Reached only after Config.IsCancelPay stops the loop; as in Pay_425,
                            // the cancel message is sent as progress and then as failure code 2.
                            callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                            #endregion
                        }
                        else
                        {
                            // A first-query state other than "02" or "01" fails with errCode and
                            // errCodeDesc, and no polling runs.
                            callBackAction.Invoke(2, "查询失败,错误码：[" + result.errCode + "]" + result.errCodeDesc);
                        }
                    }
                    else
                    {
                        // A respCode other than "0000" on the first query fails with respMsg and
                        // starts no polling.
                        callBackAction.Invoke(2, "交易请求异常:" + result.respMsg);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a failed post or a reply that cannot be read, ends
                    // the query with code 2 and a text ending in "/".
                    callBackAction.Invoke(2, "付款失败！" + ex.Message + "/");
                    GLog.WriteLog("执行[FrmWaitFlb425.QPay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        #endregion
    }
}
