/*
 * Runs three bank operations for the payment class, each inside a delegate queued with
 * BeginInvoke, so the caller returns at once and learns the outcome only through callBackAction:
 * status 0 for progress, 1 for success and 2 for failure. HZBankRefund reads settings from
 * Upay409.ini and posts an MD5-signed form request to refund an order. When the bank answers that
 * the refund is still processing, it polls a query interface every three seconds. VFPay reads
 * pay411.ini and an RSA private key file, passes the key to setCustomPriKey3, sends a scanned-code
 * payment through qrScannedPay and polls qrScannedPayQuery while pay_status is 0. VFQPay runs the
 * same key setup and polling query on its own for an order number taken from Memo, and all three
 * loops stop early only through the shared static Config.IsCancelPay flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading;

using EVMETOR.UnionPay.ICBCPay;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Web;
using System.Security.Cryptography;
using EVMETOR.UnionPay.SwiftPass;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        /// <summary>
        ///  云商通-杭州银行 退款
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void HZBankRefund(BankParm input, Act callBackAction)
        {
            // The null check runs on the caller's thread before any work is queued, so a missing
            // callback reaches the caller as an exception instead of being swallowed by the catch
            // inside the delegate.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // The whole refund runs inside this delegate, and its string argument is ignored.
            // Every exit path below calls callBackAction with 1 or 2 before returning. Any
            // exception, including the null returned by a JSON indexer for a missing field, lands
            // in the catch at the end and is reported as a status 2 failure.
            Action<string> action = delegate(string str)
            {
                try
                {
                    #region 初始化固定参数
                    // Each setting is read from Upay409.ini beside the executable, in section
                    // info, with an empty string as the default. A missing file or key therefore
                    // gives empty values here rather than an error, and the problem only shows
                    // later as a failed or rejected request.
                    string apiaddress = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + @"\Upay409.ini");
                    string apimerchant_id = BankIniFileHelper.GetLocalSysParam("info", "merchant_id", "", Application.StartupPath + @"\Upay409.ini");
                    string apiterminal_id = BankIniFileHelper.GetLocalSysParam("info", "terminal_id", "", Application.StartupPath + @"\Upay409.ini");
                    string apiMD5key = BankIniFileHelper.GetLocalSysParam("info", "MD5key", "", Application.StartupPath + @"\Upay409.ini");
                    // One timestamp is taken for the refund request; each later query pass takes
                    // its own.
                    string apivalidateCode = DateTime.Now.ToString("yyyyMMddHHmmss");
                    #endregion
                    GLog.WriteLog("开始组装退款接口数据！");
                    #region 退款接口信息组装
                    // Memo must split on '/' into at least two parts. For example,
                    // "4200001/ORD123" gives wx_transaction_id "4200001" and out_trade_no
                    // "ORD123", and only the second goes into the request as ext_no. A Memo
                    // without '/' yields one part and fails with status 2, and a null Memo throws
                    // and is reported by the outer catch.
                    string[] memo = input.Memo.Split('/');//微信订单号+"/微信订单号+工行账户号
                    string wx_transaction_id = string.Empty;
                    string out_trade_no = string.Empty;
                    string refund_out_trade_no = string.Empty;
                    if (memo.Length >= 2)
                    {
                        wx_transaction_id = memo[0];
                        out_trade_no = memo[1];
                    }
                    else
                    {
                        callBackAction.Invoke(2, "退款信息有误！");
                        return;
                    }

                    #region biz_content;json格式参数，必填
                    bank409RefundParam param = new bank409RefundParam();
                    param.ext_no = out_trade_no;
                    // FlowNo is used both as the refund number here and as request_id below. The
                    // later status query looks the refund up by this same refund_trade_no.
                    param.refund_trade_no = input.FlowNo;
                    // The amount is parsed with TryDec and written with two decimals, so 5 becomes
                    // "5.00" and 0.5 becomes "0.50".
                    param.refund_amount = SISString.TryDec(input.Amount).ToString("#0.00");
                    param.currency = "CNY";
                    // biz_content is the JSON text of the parameter object and is signed as one
                    // string value alongside the other fields.
                    string biz_content = HttpClient.SerializeObject(param);
                    GLog.WriteLog("biz_content:" + biz_content);
                    #endregion

                    #region 退款接口携带参数
                    // 封装请求参数
                    Dictionary<string, string> reqData = new Dictionary<string, string>();
                    // merchant_id and terminal_id come from the ini file. request_id and
                    // term_request_id both take FlowNo, so calling again with the same FlowNo
                    // repeats the request number.
                    reqData["merchant_id"] = apimerchant_id;//n12	必填	商户编号	银行唯一确定商户的依据
                    reqData["terminal_id"] = apiterminal_id;//n8	必填	终端编号	银行唯一确定商户终端的依据
                    reqData["request_id"] = input.FlowNo;//an..32	必填	请求流水号	商户自定义，商户确保这个请求单号不存在重复
                    reqData["term_request_id"] = input.FlowNo;//an..32	必填	终端请求流水号	商户自定义，商户确保这个请求单号不存在重复
                    reqData["timestamp"] = apivalidateCode;//	n14	必填	时间戳yyyyMMddHHmmss	商户对外发出请求的时间
                    // The refund call uses the mixed channel and the refund biz_type. version is
                    // placed in the same dictionary that is handed to getSortData.
                    reqData["biz_channel"] = "umszj.channel.mix";//	an..16	必填	业务渠道标识	商户标识需要调用到的三方支付通道（目前umszj.channel.mix 无差别混合场景商户支持直接调用）
                    reqData["biz_type"] = "umszj.trade.refund";//	an..32	必填	业务类型	商户需要具体调用的接口名称（取值范围包括但不限于以下情况）
                    reqData["biz_content"] = biz_content;//	an..2048	根据业务产品类型选填	业务数据	此项参数为json格式，根据产品接入时要求和提供信息进行填写
                    reqData["version"] = "2.0.0";//	an..16	不参与签名	接口版本号

                    // The signature is built from the sorted form of reqData returned by
                    // getSortData, with "&key=" and the MD5 key appended, then hashed as UTF-8 and
                    // lowercased. sign and sign_type are added only after hashing, so they are not
                    // part of the signed text.
                    string strSortBeforeData = IcbcSignature.getSortData(reqData).ToString();
                    strSortBeforeData += "&key=" + apiMD5key;
                    // The key is masked in the log. The empty check is needed because
                    // string.Replace throws on an empty search string.
                    GLog.WriteLog("MD5签名前字符串：" + (string.IsNullOrEmpty(apiMD5key) ? strSortBeforeData : strSortBeforeData.Replace(apiMD5key, "***")));
                    string strMD5Sort = MD5Util.GetMD5(strSortBeforeData.ToString(), "utf-8").ToLower();
                    GLog.WriteLog("MD5签名后字符串：" + strMD5Sort);
                    reqData["sign"] = strMD5Sort;
                    reqData["sign_type"] = "md5";

                    // Builds the form body as key=value pairs joined by '&', in the order the
                    // dictionary enumerates, including sign and sign_type. The counter i only
                    // decides whether a separator goes first.
                    StringBuilder param2 = new StringBuilder();
                    int i = 0;
                    foreach (KeyValuePair<string, string> k in reqData)
                    {
                        if (i > 0)
                            param2.Append("&");
                        param2.AppendFormat("{0}={1}", k.Key, k.Value);
                        i++;
                    }
                    #endregion

                    #region 开始请求
                    GLog.WriteLog("调用的接口地址：" + apiaddress);
                    GLog.WriteLog("请求报文：" + param2.ToString());
                    // A null or empty reply counts as no response and fails with status 2 without
                    // any retry.
                    string strHtml = HttpClient.Post(apiaddress, param2.ToString());
                    GLog.WriteLog("响应报文：" + strHtml);
                    if (!string.IsNullOrEmpty(strHtml) && strHtml != "")
                    {
                        #region  业务处理响应码解析
                        // The reply is read in two layers. code must be "100" for the exchange
                        // itself, and then sub_code decides the refund: "100" means done, "200"
                        // means still processing, and anything else is failure. A missing field
                        // makes the indexer return null and ToString throw, which ends in the
                        // outer catch.
                        JObject result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strHtml.ToString());
                        string code = result["code"].ToString();
                        string message = result["message"].ToString();
                        if (code != "100")//失败
                        {
                            // A code other than "100" on the refund reply fails at once; polling
                            // only starts from a sub_code of "200".
                            GLog.WriteLog("退款失败！银行通信响应：" + code + message);
                            callBackAction.Invoke(2, "退款失败！银行通信响应：" + code + message);
                            return;
                        }
                        code = "";
                        message = "";
                        #endregion
                        #region  交易响应码解析
                        code = result["sub_code"].ToString();
                        message = result["sub_message"].ToString();
                        if (code == "100")//成功：业务处理成功
                        {
                            GLog.WriteLog("退款成功！");
                            callBackAction.Invoke(1, "退款成功！");
                            return;
                        }
                        else if (code == "200")//退款处理中
                        {
                            //开始轮询
                            long x = 0;
                            // Polls until a final status or cancellation. The first pass queries
                            // at once and later passes wait three seconds first, so the third
                            // query starts at least six seconds after the first. A continue jumps
                            // to the while condition, so Config.IsCancelPay is read only after a
                            // query has completed.
                            do
                            {
                                if (x != 0)
                                {
                                    Thread.Sleep(3000);
                                }
                                GLog.WriteLog("需要进行第" + (x + 1).ToString() + "次轮询，开始组装退款查询接口数据");
                                x++;
                                // A progress callback is sent at the start of every pass and again
                                // after each "200" reply, so a pass that stays pending gives two
                                // status 0 callbacks.
                                callBackAction.Invoke(0, "正在查询退款状态...");

                                #region 银行退款查询接口信息组装
                                string aa_validateCode = DateTime.Now.ToString("yyyyMMddHHmmss");

                                string randomCode = string.Empty;
                                // Each query gets a fresh request id made of a 14-digit timestamp
                                // plus 10 random digits. That is 24 characters in all, which fits
                                // the an..32 limit and keeps queries from reusing the refund's
                                // FlowNo.
                                var chars = new Random();

                                // 生成10位随机数
                                while (randomCode.Length < 10)
                                {
                                    randomCode += chars.Next(9);
                                }
                                string inTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                                string aa_requestid = inTime + randomCode;


                                #region biz_content;json格式参数，必填
                                bank409QRefundParam paramQ = new bank409QRefundParam();
                                // The query asks for the refund record by type refund and by the
                                // same refund_trade_no that the refund request sent.
                                paramQ.type = "refund";
                                paramQ.refund_trade_no = input.FlowNo;
                                biz_content = HttpClient.SerializeObject(paramQ);
                                GLog.WriteLog("biz_content:" + biz_content);
                                #endregion

                                #region 退款接口携带参数
                                // 封装请求参数
                                reqData = new Dictionary<string, string>();
                                reqData["merchant_id"] = apimerchant_id;//n12	必填	商户编号	银行唯一确定商户的依据
                                reqData["terminal_id"] = apiterminal_id;//n8	必填	终端编号	银行唯一确定商户终端的依据
                                reqData["request_id"] = aa_requestid;//an..32	必填	请求流水号	商户自定义，商户确保这个请求单号不存在重复
                                reqData["term_request_id"] = aa_requestid;//an..32	必填	终端请求流水号	商户自定义，商户确保这个请求单号不存在重复
                                reqData["timestamp"] = aa_validateCode;//	n14	必填	时间戳yyyyMMddHHmmss	商户对外发出请求的时间
                                reqData["biz_channel"] = "umszj.channel.common";//	an..16	必填	业务渠道标识	商户标识需要调用到的三方支付通道（目前umszj.channel.mix 无差别混合场景商户支持直接调用）
                                reqData["biz_type"] = "umszj.trade.query";//	an..32	必填	业务类型	商户需要具体调用的接口名称（取值范围包括但不限于以下情况）
                                reqData["biz_content"] = biz_content;//	an..2048	根据业务产品类型选填	业务数据	此项参数为json格式，根据产品接入时要求和提供信息进行填写
                                reqData["version"] = "2.0.0";//	an..16	不参与签名	接口版本号

                                // Signed and serialised exactly as the refund request was.
                                strSortBeforeData = IcbcSignature.getSortData(reqData).ToString();
                                strSortBeforeData += "&key=" + apiMD5key;
                                GLog.WriteLog("MD5签名前字符串：" + (string.IsNullOrEmpty(apiMD5key) ? strSortBeforeData : strSortBeforeData.Replace(apiMD5key, "***")));
                                strMD5Sort = MD5Util.GetMD5(strSortBeforeData.ToString(), "utf-8").ToLower();
                                GLog.WriteLog("MD5签名后字符串：" + strMD5Sort);
                                reqData["sign"] = strMD5Sort;
                                reqData["sign_type"] = "md5";

                                param2 = new StringBuilder();
                                i = 0;
                                foreach (KeyValuePair<string, string> k in reqData)
                                {
                                    if (i > 0)
                                        param2.Append("&");
                                    param2.AppendFormat("{0}={1}", k.Key, k.Value);
                                    i++;
                                }
                                #endregion

                                #region 开始请求
                                GLog.WriteLog("调用的接口地址：" + apiaddress);
                                GLog.WriteLog("请求报文：" + param2.ToString());
                                string strQHtml = HttpClient.Post(apiaddress, param2.ToString());
                                GLog.WriteLog("响应报文：" + strQHtml);
                                if (!string.IsNullOrEmpty(strQHtml) && strQHtml != "")
                                {
                                    #region  查询-业务处理响应码解析
                                    // The query reply gets the same two-layer check. On sub_code
                                    // "100", the trade_status inside its nested biz_content JSON
                                    // decides the result.
                                    result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strQHtml.ToString());
                                    code = result["code"].ToString();
                                    message = result["message"].ToString();
                                    if (code != "100")//失败
                                    {
                                        GLog.WriteLog("退款失败！银行通信响应：" + code + message);
                                        callBackAction.Invoke(2, "退款失败！银行通信响应：" + code + message);
                                        return;
                                    }
                                    code = "";
                                    message = "";
                                    #endregion
                                    #region  查询-交易响应码解析
                                    code = result["sub_code"].ToString();
                                    message = result["sub_message"].ToString();
                                    if (code == "100")//成功：交易处理成功
                                    {
                                        string outbiz_content = "";
                                        outbiz_content = result["biz_content"].ToString();
                                        GLog.WriteLog("业务数据：" + outbiz_content);
                                        // An empty nested biz_content is treated as not yet known,
                                        // and the loop moves on to the next pass.
                                        if (!string.IsNullOrEmpty(outbiz_content) && outbiz_content != "")
                                        {
                                            JObject resultQ = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(outbiz_content.ToString());
                                            // trade_status is read from the nested JSON; if the
                                            // field is missing, the call throws into the outer
                                            // catch.
                                            string trade_status = resultQ["trade_status"].ToString();//trade_status	an..64 	交易状态TRADE_FINISHED：交易完成（交易成功） TRADE_CANCELED：交易关闭（交易失败）TRADE_RETRY：订单重试WAIT_PAY：订单待支付
                                            // Only TRADE_FINISHED ends the poll
                                            // as reported success. Every other trade_status ends
                                            // it as failure without further queries.
                                            if (trade_status == "TRADE_FINISHED")
                                            {
                                                GLog.WriteLog("退款成功！");
                                                callBackAction.Invoke(1, "退款成功！");
                                                return;
                                            }
                                            else
                                            {
                                                GLog.WriteLog("退款失败！银行通信响应：" + code + message + " trade_status:" + trade_status);
                                                callBackAction.Invoke(2, "退款失败！银行通信响应：" + code + message + " trade_status:" + trade_status);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            callBackAction.Invoke(0, "正在查询退款订单状态...");
                                            continue;
                                        }
                                    }
                                    else if (code == "200")
                                    {
                                        // sub_code "200" on the query means the refund is still
                                        // processing, so the loop goes on.
                                        callBackAction.Invoke(0, "正在查询退款状态...");
                                        continue;
                                    }
                                    else
                                    {
                                        GLog.WriteLog("退款失败！银行通信响应：" + code + message);
                                        callBackAction.Invoke(2, "退款失败！银行通信响应：" + code + message);
                                        return;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // A blank query reply ends the refund as failed rather than
                                    // retrying.
                                    GLog.WriteLog("退款失败！退款查询接口没有响应信息");
                                    callBackAction.Invoke(2, "退款失败！退款查询接口没有响应信息");
                                    return;
                                }
                                #endregion
                                #endregion
                            }
                            while (Config.IsCancelPay == false);//用户取消
                            // Cancellation is reported twice, first as a status 0 message and then
                            // as status 2 with the same text. The caller therefore ends on a
                            // failure even though the bank may still complete the refund.
                            callBackAction.Invoke(0, "操作员取消了退款,请以实际到账为准！");
                            GLog.WriteLog("操作员取消退款.");
                            callBackAction.Invoke(2, "操作员取消了退款,请以实际到账为准！");
                            return;
                        }
                        else//其他失败
                        {
                            GLog.WriteLog("退款失败！银行通信响应：" + code + message);
                            callBackAction.Invoke(2, "退款失败！银行通信响应：" + code + message);
                            return;
                        }
                        #endregion
                    }
                    else
                    {
                        GLog.WriteLog("退款失败！退款接口没有响应信息");
                        callBackAction.Invoke(2, "退款失败！退款接口没有响应信息");
                        return;
                    }
                    #endregion
                    #endregion
                }
                catch (Exception ex)
                {
                    // The exception message is passed to the caller and the exception is not
                    // rethrown, since nothing waits on the background call.
                    callBackAction.Invoke(2, "退款失败！" + ex.Message);
                    GLog.WriteLog("执行[HZBankRefund]时出错" + ex.Message);
                }
            };
            // BeginInvoke queues the delegate on a thread-pool thread and returns without waiting.
            // Callbacks therefore run on that worker thread, and a Windows Forms caller must
            // marshal to its UI thread before touching controls.
            action.BeginInvoke("", null, null);
        }



        /// <summary>
        ///  VF支付
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void VFPay(BankParm input, Act callBackAction)
        {
            // As in the refund, the callback is checked on the caller's thread before the work is
            // queued.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // The payment runs inside this delegate. Every exit reports through callBackAction,
            // and success sends FlowNo as the message instead of text.
            Action<string> action = delegate(string str)
            {
                try
                {
                    GLog.WriteLog("开始组装支付接口数据！");

                    #region 获取银行参数
                    string apiver = string.Empty;
                    string appid = string.Empty;
                    string mid = string.Empty;
                    string eid = string.Empty;
                    string vf_PriviteKey = string.Empty;
                    // Unlike the refund settings, pay411.ini must exist. Its absence fails at once
                    // with status 2, before any key or network work.
                    if (!File.Exists(Application.StartupPath + @"\pay411.ini"))
                    {
                        GLog.WriteLog("付款失败！POS目录无接口配置文件pay411.ini ！");
                        callBackAction.Invoke(2, "付款失败！POS目录无接口配置文件pay411.ini ！");
                        return;
                    }
                    apiver = BankIniFileHelper.GetLocalSysParam("info", "apiversion", "", Application.StartupPath + @"\pay411.ini");
                    appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + @"\pay411.ini");
                    mid = BankIniFileHelper.GetLocalSysParam("info", "mid", "", Application.StartupPath + @"\pay411.ini");
                    eid = BankIniFileHelper.GetLocalSysParam("info", "eid", "", Application.StartupPath + @"\pay411.ini");

                    // The private key is read from rsa_private_key.pem beside the executable. If
                    // the file does not exist, the FileStream constructor throws and the outer
                    // catch reports it. A file that is empty or holds only whitespace fails at the
                    // check below.
                    vf_PriviteKey = Path.Combine(Application.StartupPath, "rsa_private_key.pem");
                    string key = "";
                    using (FileStream fs = new FileStream(vf_PriviteKey, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            key = sr.ReadToEnd().Trim();
                        }
                    }
                    if (string.IsNullOrEmpty(key))
                    {
                        callBackAction.Invoke(2, "付款失败！请先在prikey.ini配置文件配置商户私钥");
                        GLog.WriteLog("付款失败！请先在prikey.ini配置文件配置商户私钥");
                        return;
                    }
                    StringBuilder strKey = new StringBuilder();
                    strKey.Append(key); try
                    {
                        // setCustomPriKey3 receives the trimmed key before the order call. Its
                        // exceptions are caught here, so a bad key stops the payment before any
                        // request is sent.
                        setCustomPriKey3(key);
                    }
                    catch (Exception ex)
                    {
                        callBackAction.Invoke(2, "付款失败！执行[PayOperation.VFPay.setCustomPriKey]时出错," + ex.Message);
                        GLog.WriteLog("执行[PayOperation.VFPay.setCustomPriKey]时出错," + ex.Message);
                        return;

                    }
                    #endregion

                    #region VF支付接口信息组装
                    PayVFRequest payreqmsg = new PayVFRequest();
                    payreqmsg.apiversion = apiver;
                    payreqmsg.appid = appid;
                    payreqmsg.mid = mid;
                    payreqmsg.eid = eid;
                    // FlowNo serves as both msg_id and out_trade_no of the order, and the queries
                    // below find the order by this out_trade_no.
                    payreqmsg.msg_id = input.FlowNo; ;
                    payreqmsg.qrcode = input.PayCode;
                    // total_amt is sent in whole hundredths of the currency unit, so 12.34 becomes
                    // "1234". Convert.ToInt32 rounds to the nearest integer, so a value with more
                    // than two decimals is rounded rather than cut.
                    payreqmsg.total_amt = Convert.ToInt32(input.Amount * 100).ToString();
                    payreqmsg.out_trade_no = input.FlowNo;
                    string strpayreqmsg = HttpClient.SerializeObject_new(payreqmsg);
                    // qrScannedPay takes the request JSON from strIn and its reply is read back
                    // from strOut; both builders start with a capacity of 2048.
                    StringBuilder strIn = new StringBuilder(2048);
                    strIn.Append(strpayreqmsg);
                    string strOUT = string.Empty;
                    StringBuilder strOut = new StringBuilder(2048);
                    GLog.WriteLog("支付接口传入:" + strpayreqmsg);
                    #endregion

                    try
                    {
                        #region 发送下单接口  
                        qrScannedPay(strIn, strOut);
                        strOUT = strOut.ToString();
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        callBackAction.Invoke(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.VFPay.qrScannedPay]时出错," + ex.Message);
                        return;
                    }

                    GLog.WriteLog("支付接口返回:" + strOUT);
                    // A reply that is empty after trimming fails with status 2 before any parsing.
                    if (strOUT.Trim().Length < 1)
                    {
                        callBackAction.Invoke(2, "付款失败！银行支付接口返回的数据为空");
                        GLog.WriteLog("付款失败！银行支付接口返回的数据为空");
                        return;
                    }
                    //支付时返回的中文为Unicode格式，需要转换下;查账时返回的中文格式为中文
                    strOUT = HttpClient.Unicode2String(strOUT);
                    GLog.WriteLog("支付接口返回转换：" + strOUT);

                    #region 下单响应处理
                    // return_code must be "0" for the reply to count, and only then is pay_status
                    // read. A missing field throws and is reported by the outer catch.
                    JObject result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strOUT.ToString());
                    string return_code = result["return_code"].ToString();
                    string return_msg = result["return_msg"].ToString();
                    if (return_code != "0")//失败
                    {
                        callBackAction.Invoke(2, "付款失败！银行响应信息：" + return_code + return_msg);
                        GLog.WriteLog("付款失败！银行响应信息：" + return_code + return_msg);
                        return;
                    }
                    // pay_status decides the outcome. "1" is success and "2" is failure, "0"
                    // starts polling, and "3" to "7" or any other value end as failure, each with
                    // its own message.
                    string str_Payst = result["pay_status"].ToString();
                    if (str_Payst == "1")//成功
                    {
                        GLog.WriteLog("付款成功！");
                        callBackAction.Invoke(1, input.FlowNo);
                        return;
                    }
                    if (str_Payst == "2")//失败
                    {
                        callBackAction.Invoke(2, "银行响应：付款失败！");
                        GLog.WriteLog("银行响应：付款失败！");
                        return;
                    }
                    if (str_Payst == "0")//得到应答1,pay_status=0时需要查账直到结果为1或2时
                    {
                        // Polls while the payer has not finished: the first query runs at once and
                        // later ones after three-second waits. Only pay_status "0" keeps the loop
                        // going, because every other value returns from inside, so the while
                        // condition is reached only after a still-unpaid reply.
                        long i = 0;
                        do
                        {
                            if (i != 0)
                            {
                                Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                            i++;
                            #region 查账代码

                            // A progress message is sent at the start of every pass and again
                            // after each unpaid reply, so every pending pass yields two status 0
                            // callbacks.
                            callBackAction.Invoke(0, "正在等待用户支付...");


                            string inDate = DateTime.Now.ToString("yyyyMMdd");//年月日 2022-01-18 yyyyMMdd
                            string randomCode = string.Empty;
                            // Each query gets its own msg_id of 14 timestamp digits plus 10 random
                            // digits, while out_trade_no stays FlowNo so the same order is
                            // queried.
                            var chars = new Random();

                            // 生成10位随机数
                            while (randomCode.Length < 10)
                            {
                                randomCode += chars.Next(9);
                            }
                            string inTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                            string strmsg_id = inTime + randomCode;

                            try
                            {
                                #region   发送查询接口  
                                PayQVFRequest paymsguery = new PayQVFRequest();
                                paymsguery.apiversion = apiver;
                                paymsguery.mid = mid;
                                paymsguery.appid = appid;
                                paymsguery.eid = eid;
                                paymsguery.msg_id = strmsg_id;
                                paymsguery.out_trade_no = input.FlowNo;
                                string strpaymsguery = HttpClient.SerializeObject_new(paymsguery);
                                GLog.WriteLog("支付查询传入数据:" + strpaymsguery);

                                // New builders are made on each pass, so a reply from an earlier
                                // pass cannot carry into this one.
                                StringBuilder strQueryOut = new StringBuilder(2048);
                                StringBuilder strAccountQ = new StringBuilder(2048);
                                strAccountQ.Append(strpaymsguery);
                                qrScannedPayQuery(strAccountQ, strQueryOut);

                                strOUT = strQueryOut.ToString();
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // An exception from the query call ends the payment as failed
                                // rather than retrying.
                                callBackAction.Invoke(2, "付款失败！" + ex.Message);
                                GLog.WriteLog("执行[PayOperation.VFPay.qrScannedPayQuery]异常查询时出错," + ex.Message);
                                return;
                            }
                            GLog.WriteLog("支付查询返回数据:" + strOUT);
                            if (strOUT.Trim().Length < 1)
                            {
                                callBackAction.Invoke(2, "付款失败！银行支付查询接口返回的数据为空");
                                GLog.WriteLog("付款失败！银行支付查询接口返回的数据为空");
                                return;
                            }
                            //支付时返回的中文为Unicode格式，需要转换下;查账时返回的中文格式为中文
                            strOUT = HttpClient.Unicode2String(strOUT);
                            GLog.WriteLog("支付查询接口返回数据转换：" + strOUT);
                            // The query reply goes through the same blank check, Unicode
                            // conversion and return_code check as the order reply.
                            result = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strOUT.ToString());

                            return_code = result["return_code"].ToString();
                            return_msg = result["return_msg"].ToString();

                            if (return_code != "0")//失败
                            {
                                callBackAction.Invoke(2, "付款失败！银行响应信息：" + return_code + return_msg);
                                GLog.WriteLog("付款失败！银行响应信息：" + return_code + return_msg);
                                return;
                            }

                            // In the query reply, "-1" means the order itself failed. Unlike the
                            // first reply, statuses "3" to "7" are not named here and fall into
                            // the generic failure branch with the raw value.
                            str_Payst = result["pay_status"].ToString();
                            if (str_Payst == "1")//成功
                            {
                                GLog.WriteLog("付款成功！");
                                callBackAction.Invoke(1, input.FlowNo);
                                return;
                            }
                            else if (str_Payst == "0")//未支付，继续查账直到结果为1或2时
                            {
                                callBackAction.Invoke(0, "正在等待用户支付...");
                            }
                            else if (str_Payst == "2")//支付失败直接返回失败
                            {
                                callBackAction.Invoke(2, "银行响应：付款失败！" + return_msg);
                                GLog.WriteLog("银行响应：付款失败！" + return_msg);
                                return;
                            }
                            else if (str_Payst == "-1")//下单失败直接返回失败
                            {
                                callBackAction.Invoke(2, "付款失败！银行响应：下单失败！" + return_msg);
                                GLog.WriteLog("付款失败！银行响应：下单失败！" + return_msg);
                                return;
                            }
                            else
                            {
                                callBackAction.Invoke(2, "付款失败！银行响应pay_status码信息：" + str_Payst);
                                GLog.WriteLog("付款失败！银行响应pay_status码信息：" + str_Payst);
                                return;
                            }
                            #endregion
                        }
                        while (Config.IsCancelPay == false);//用户取消
                        // Cancellation sends status 0 and then status 2 with the same text.
                        // Because the flag is seen only between queries, a payment completed
                        // during the last query is not reported as success here.
                        callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                        GLog.WriteLog("操作员取消交易.");
                        callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                        return;
                    }
                    else if (str_Payst == "3")//失败直接返回
                    {
                        // Statuses "3" to "7" from the first reply each fail at once with a
                        // message naming the state; none of them leads to polling.
                        callBackAction.Invoke(2, "付款失败！银行响应：已撤销！");
                        GLog.WriteLog("付款失败！银行响应：已撤销！");
                        return;
                    }
                    else if (str_Payst == "4")//失败直接返回
                    {
                        callBackAction.Invoke(2, "付款失败！银行响应：撤销中请稍后查询！");
                        GLog.WriteLog("付款失败！银行响应：撤销中请稍后查询！");
                        return;
                    }
                    else if (str_Payst == "5")//失败直接返回
                    {
                        callBackAction.Invoke(2, "付款失败！银行响应：已全额退款！");
                        GLog.WriteLog("付款失败！银行响应：已全额退款！");
                        return;
                    }
                    else if (str_Payst == "6")//失败直接返回
                    {
                        callBackAction.Invoke(2, "付款失败！银行响应：已部分退款！");
                        GLog.WriteLog("付款失败！银行响应：已部分退款！");
                        return;
                    }
                    else if (str_Payst == "7")//失败直接返回
                    {
                        callBackAction.Invoke(2, "付款失败！银行响应：退款中请稍后查询！");
                        GLog.WriteLog("付款失败！银行响应：退款中请稍后查询！");
                        return;
                    }
                    else
                    {
                        // Any other pay_status from the first reply fails and echoes the raw
                        // value.
                        callBackAction.Invoke(2, "付款失败！银行响应pay_status码信息：" + str_Payst);
                        GLog.WriteLog("付款失败！银行响应pay_status码信息：" + str_Payst);
                        return;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Exceptions anywhere in the payment, such as a missing key file or a missing
                    // JSON field, end here as status 2.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.VFPay]时出错," + ex.Message);
                }
            };
            // Returns to the caller at once; the outcome arrives only through callbacks from the
            // worker thread.
            action.BeginInvoke("", null, null);
        }


        /// <summary>
        ///  VF支付查询
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        public static void VFQPay(BankParm input, Act callBackAction)
        {
            // Checked on the caller's thread before the query is queued.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // Looks up an existing order without placing one. The order number comes from Memo,
            // while a success callback returns FlowNo.
            Action<string> action = delegate(string str)
            {
                try
                {
                    #region 获取银行参数
                    string apiver = string.Empty;
                    string appid = string.Empty;
                    string mid = string.Empty;
                    string eid = string.Empty;
                    // pay411.ini must exist, as for the payment, and its settings are read the
                    // same way with empty defaults.
                    if (!File.Exists(Application.StartupPath + @"\pay411.ini"))
                    {
                        GLog.WriteLog("查询付款失败！POS目录无接口配置文件pay411.ini ！");
                        callBackAction.Invoke(2, "查询付款失败！POS目录无接口配置文件pay411.ini ！");
                        return;
                    }
                    apiver = BankIniFileHelper.GetLocalSysParam("info", "apiversion", "", Application.StartupPath + @"\pay411.ini");
                    appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + @"\pay411.ini");
                    mid = BankIniFileHelper.GetLocalSysParam("info", "mid", "", Application.StartupPath + @"\pay411.ini");
                    eid = BankIniFileHelper.GetLocalSysParam("info", "eid", "", Application.StartupPath + @"\pay411.ini");

                    string response = string.Empty;
                    // This builder is created once and handed to qrScannedPayQuery on every pass
                    // of the loop below.
                    StringBuilder repsonseBuilder = new StringBuilder(2048);
                    #endregion

                    #region VF支付查询接口信息组装
                    GLog.WriteLog("开始组装查询接口数据！");
                    // The same private key file and setCustomPriKey3 call as in VFPay are needed
                    // before the query is sent. A missing file throws into the outer catch.
                    string vf_PriviteKey = Path.Combine(Application.StartupPath, "rsa_private_key.pem");
                    string key = "";
                    using (FileStream fs = new FileStream(vf_PriviteKey, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            key = sr.ReadToEnd().Trim();
                        }
                    }
                    if (string.IsNullOrEmpty(key))
                    {
                        callBackAction.Invoke(2, "付款失败！请先在prikey.ini配置文件配置商户私钥");
                        GLog.WriteLog("付款失败！请先在prikey.ini配置文件配置商户私钥");
                        return;
                    }
                    StringBuilder strKey = new StringBuilder();
                    strKey.Append(key);

                    try
                    {
                        setCustomPriKey3(key);
                    }
                    catch (Exception ex)
                    {
                        callBackAction.Invoke(2, "付款失败！执行[PayOperation.VFPay.setCustomPriKey]时出错," + ex.Message);
                        GLog.WriteLog("执行[PayOperation.VFPay.setCustomPriKey]时出错," + ex.Message);
                        return;
                    }


                    // Polls with the same timing as VFPay, first at once and then every three
                    // seconds. It stops when pay_status is anything other than "0", or when
                    // Config.IsCancelPay is found set after a pass.
                    long i = 0;
                    do
                    {
                        if (i != 0)
                        {
                            Thread.Sleep(3000);
                        }
                        GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                        i++;

                        #region vf查询
                        // One progress callback comes at the start of each pass and another after
                        // each unpaid reply.
                        callBackAction.Invoke(0, "正在查询订单支付状态...");
                        string inDate = DateTime.Now.ToString("yyyyMMdd");//年月日 2022-01-18 yyyyMMdd
                        string randomCode = string.Empty;
                        var chars = new Random();

                        // 生成10位随机数
                        while (randomCode.Length < 10)
                        {
                            randomCode += chars.Next(9);
                        }
                        string inTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // A new msg_id is built for every query from a timestamp and random
                        // digits, 24 characters in all.
                        string strmsg_id = inTime + randomCode;
                        try
                        {
                            PayQVFRequest paymsguery = new PayQVFRequest();
                            paymsguery.apiversion = apiver;
                            paymsguery.appid = appid;
                            paymsguery.mid = mid;
                            paymsguery.eid = eid;
                            paymsguery.msg_id = strmsg_id;
                            // The order is looked up by Memo rather than FlowNo, so the caller
                            // must put the original order's out_trade_no there.
                            paymsguery.out_trade_no = input.Memo;
                            string strpaymsguery = HttpClient.SerializeObject_new(paymsguery);
                            GLog.WriteLog("支付查询传入数据:" + strpaymsguery);

                            StringBuilder strAccountQ = new StringBuilder(2048);
                            strAccountQ.Append(strpaymsguery);
                            qrScannedPayQuery(strAccountQ, repsonseBuilder);

                            response = repsonseBuilder.ToString();

                        }
                        catch (Exception ex)
                        {
                            callBackAction.Invoke(2, "查询付款失败！" + ex.Message);
                            GLog.WriteLog("执行[PayOperation.VFQPay.qrScannedPayQuery]异常查询时出错," + ex.Message);
                            return;
                        }
                        GLog.WriteLog("支付查询返回数据:" + response);
                        if (response.Trim().Length < 1)
                        {
                            callBackAction.Invoke(2, "查询付款失败！银行支付查询接口返回的数据为空");
                            GLog.WriteLog("查询付款失败！银行支付查询接口返回的数据为空");
                            return;
                        }
                        //支付时返回的中文为Unicode格式，需要转换下;查账时返回的中文格式为中文
                        response = HttpClient.Unicode2String(response);
                        GLog.WriteLog("支付查询接口返回数据转换：" + response);
                        // The parsed reply is checked as in VFPay: return_code must be "0", and
                        // then pay_status decides.
                        var request = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response.ToString());
                        var return_code = request["return_code"].ToString();
                        var return_msg = request["return_msg"].ToString();

                        if (return_code != "0")//失败
                        {
                            callBackAction.Invoke(2, "付款失败！银行响应信息：" + return_code + return_msg);
                            GLog.WriteLog("付款失败！银行响应信息：" + return_code + return_msg);
                            return;
                        }

                        var pay_status = request["pay_status"].ToString();
                        if (pay_status == "1")//成功
                        {
                            GLog.WriteLog("付款成功！");
                            // Success reports input.FlowNo, not the Memo that was queried.
                            callBackAction.Invoke(1, input.FlowNo);
                            return;
                        }
                        else if (pay_status == "0")//未支付，继续查账直到结果为1或2时
                        {
                            // pay_status "0" is the only value that keeps polling.
                            callBackAction.Invoke(0, "正在查询订单支付状态...");
                        }
                        else if (pay_status == "2")//支付失败直接返回失败
                        {
                            callBackAction.Invoke(2, "银行响应：付款失败！" + return_msg);
                            GLog.WriteLog("银行响应：付款失败！" + return_msg);
                            return;
                        }
                        else if (pay_status == "-1")//下单失败直接返回失败
                        {
                            callBackAction.Invoke(2, "付款失败！银行响应：下单失败！" + return_msg);
                            GLog.WriteLog("付款失败！银行响应：下单失败！" + return_msg);
                            return;
                        }
                        else
                        {
                            // Values other than "0", "1", "2" and "-1", including "3" to "7", end
                            // as failure showing the raw value.
                            callBackAction.Invoke(2, "付款失败！银行响应pay_status码信息：" + pay_status);
                            GLog.WriteLog("付款失败！银行响应pay_status码信息：" + pay_status);
                            return;
                        }


                        #endregion
                    } while (Config.IsCancelPay == false);//用户取消
                    // Cancellation reports status 0 and then status 2, so the caller always ends
                    // on failure when the operator stops the query.
                    callBackAction.Invoke(0, "操作员取消了查询！");
                    GLog.WriteLog("操作员取消了查询.");
                    callBackAction.Invoke(2, "操作员取消了查询！");
                    return;
                    #endregion

                }
                catch (Exception ex)
                {
                    // Any exception, such as a missing key file or a reply without return_code,
                    // ends as status 2.
                    callBackAction.Invoke(2, "支付订单查询失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.VFQPay]时出错" + ex.Message);
                }
            };
            // Queued on a thread-pool thread like the other two operations, so the method returns
            // before the first query is sent.
            action.BeginInvoke("", null, null);
        }

    }
}
