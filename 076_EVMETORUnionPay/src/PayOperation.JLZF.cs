/*
 * Sends refund, payment and payment-status requests to three payment gateways for the PayOperation
 * class. Each public method reads its gateway settings from an ini file in the application
 * start-up folder, checks the callback, and then runs its work in a delegate started with
 * BeginInvoke. The method therefore returns at once and reports only through callBackAction, on a
 * background thread: 0 for progress text, 1 for success with a result string, and 2 for failure.
 * Requests are built from BankParm fields, signed with a configured private key, serialized and
 * posted, and the replies are parsed for status codes. While a gateway reports a pending or
 * timed-out state, the code polls a query endpoint until it gets a final answer or the shared
 * Config.IsCancelPay flag is set.
 */
using System;
using BSPayClientSDK.Helper;
using FirstPayUtilCore;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PosSDK.RsaUtilDotNet;
using GalriNex.Bean;
using GalriNex.Bean.request;
using GalriNex.Bean.request.mic;
using GalriNex.Bean.response;
using GalriNex.Util;
using GalriNex.Util.Cunity.Common;
using EVMETOR.UnionPay.CCBPay;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.UnionPay.ICBCPay;
using BankUtil; 

namespace EVMETOR.UnionPay
{
  public partial class PayOperation
    {

      #region 乾元通 退款


      //退款
      public 

          static void PFNOCARDPayrefund(BankParm input, Act callBackAction)
        {
            // The null check runs on the caller's thread before the worker starts, so a missing
            // callback throws to the caller instead of being lost in a background thread that has
            // nowhere to report.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The string parameter is never read. All inputs reach the worker through the captured
            // input and callBackAction, and the delegate runs on the thread pool once BeginInvoke
            // at the end of the method queues it.
            Action<string> action = delegate(string str)
            {
                try
                {
                    GLog.WriteLog("开始组装退款支付接口数据！");
                    // Every setting for this gateway comes from NOCARDPay.ini beside the
                    // executable. The code passes a default for each key: a fixed address for url
                    // and empty text for the others.
                    string mydir = Application.StartupPath + "\\NOCARDPay.ini";
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://203.0.113.10:40102/prodPmpNxy", mydir); //请求地址
                    // The same key location signs both the refund request and every status query
                    // below, so it must name the key the gateway verifies against.
                    string prakeyaddress = BankIniFileHelper.GetLocalSysParam("info", "prakeyaddress", "", mydir); //秘钥地址地址
                    string gpsaddress = BankIniFileHelper.GetLocalSysParam("info", "gpsaddress", "", mydir);
                    string mcht_cd = BankIniFileHelper.GetLocalSysParam("info", "mcht_cd", "", mydir);
                    string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", mydir);

                    // Fourteen-digit local time in the order year, month, day, hour, minute,
                    // second. It is taken once, so retries in the query loop do not refresh it.
                    string tran_dt_tm = DateTime.Now.ToString("yyyyMMddHHmmss");  //商户交易时间
                    string biz_cd = "0000025"; //业务类型码
                    string origsysorderid = "";
                    string origsysorderid_pay = "";
                    string origsysorderid_date = "";

                    // Memo must be slash-separated with at least four segments: segment 0 holds
                    // the original payment type and segment 3 the original trade id. For example,
                    // Memo "2601/a/b/X123" gives type "2601" and id "X123". With fewer than four
                    // segments this throws IndexOutOfRangeException, which the catch block reports
                    // as status 2.
                    origsysorderid = input.Memo.Split('/')[3];  //交易流水号
                    origsysorderid_pay = input.Memo.Split('/')[0];//支付方式
                    // The original trade date comes from input.OperDate, not from Memo, so
                    // OperDate has to be the date of the payment being refunded.
                    origsysorderid_date = input.OperDate.ToString("yyyyMMdd"); //交易日期
                    // Picks the business code from the first two characters of the payment type.
                    // Prefixes 25 to 30 select 0000008, prefixes 10 to 15 select 0000007, and
                    // anything else gets 0000021; for "2601" the prefix "26" selects 0000008. A
                    // type shorter than two characters makes Substring throw, which ends in the
                    // catch block. The status query below reuses the chosen code.
                    if (origsysorderid_pay.Substring(0, 2) == "25" || origsysorderid_pay.Substring(0, 2) == "26" || origsysorderid_pay.Substring(0, 2) == "27" || origsysorderid_pay.Substring(0, 2) == "28" || origsysorderid_pay.Substring(0, 2) == "29" || origsysorderid_pay.Substring(0, 2) == "30")
                    {
                        biz_cd = "0000008"; //扫码退款
                    }
                    else if (origsysorderid_pay.Substring(0, 2) == "10" || origsysorderid_pay.Substring(0, 2) == "11" || origsysorderid_pay.Substring(0, 2) == "12" || origsysorderid_pay.Substring(0, 2) == "13" || origsysorderid_pay.Substring(0, 2) == "14" || origsysorderid_pay.Substring(0, 2) == "15")
                    {
                        biz_cd = "0000007";//被扫码退款
                    }
                    else
                    {
                        biz_cd = "0000021"; //订单撤销
                    }

                    GLog.WriteLog("退款开始:");
                    //2.3 请求报文
                   
                    //构造报文结构
                    PFNOCARDPayPosData.mainrefundinfo reqm = new PFNOCARDPayPosData.mainrefundinfo();
                    // The terminal-info object is nested inside the request and carries only the
                    // GPS address read from the ini file.
                    PFNOCARDPayPosData.mainrefundinfo.payterm_inf reqm_payterm_inf = new PFNOCARDPayPosData.mainrefundinfo.payterm_inf();
                    //请求报文字段组装
                    reqm.tran_cd = "3131"; //交易码
                    reqm.ralvibex_mod = "01"; //接入设备方式
                    reqm.prod_cd = "1151"; //产品编码
                    reqm.biz_cd = biz_cd; //业务类型码
                    reqm.mcht_cd = mcht_cd; //商户号
                    reqm.term_id = term_id; //终端号
                    reqm.tran_dt_tm = tran_dt_tm; //商户交易时间
                    reqm.order_id = input.FlowNo; //外部跟踪或订单唯一识别号
                    reqm.orig_sys_order_id = origsysorderid; //原系统跟踪或订单唯一识别号
                    reqm.orig_tran_dt = origsysorderid_date;  //原交易系统日期
                    // The amount is sent in fen as text, for example 12.5 becomes "1250".
                    reqm.tran_amt = SISString.TryInt(input.Amount * 100).ToString(); //分

                    reqm_payterm_inf.gps_addr = gpsaddress;//位置信息
                    reqm.term_inf = reqm_payterm_inf;

                    // This one serialized string is both signed and placed in msg_body, so the
                    // signature covers exactly the text the gateway receives. Serializing reqm
                    // again after signing could produce different text and fail verification.
                    string msgbody = HttpClient.SerializeObject_check(reqm);
                    GLog.WriteLog("退款msg_body:" + msgbody);
                    // prakeyaddress is passed to RSASign as it stands.
                    string signature = RSAUtil.RSASign(msgbody, prakeyaddress);
                    GLog.WriteLog("退款signature:" + signature);
                    //2.4 组装支付请求信息
                    System.Collections.Generic.Dictionary<string, string> reqmainm = new System.Collections.Generic.Dictionary<string, string>();
                    // The outer envelope carries version, encoding, sign method and signature, and
                    // nests the inner body as a plain string field rather than a JSON object.
                    reqmainm["version"] = "1.0.0";
                    reqmainm["encoding"] = "UTF-8";
                    reqmainm["sign_method"] = "03"; //签名方法 03SHA256
                    reqmainm["signature"] = signature;
                    reqmainm["msg_body"] = msgbody;
                    string reqmainm_s = HttpClient.SerializeObject_check(reqmainm);
                    GLog.WriteLog("退款请求数据:" + reqmainm_s);
                    // The post is synchronous on this worker thread. A network error or a reply
                    // that cannot be parsed surfaces as an exception and ends in the catch block.
                    string strRse = HttpClient.Post(url, reqmainm_s.ToString());
                    GLog.WriteLog("退款返回数据:" + strRse);
                   
                    //2.5 解析银行返回参数
                    PFNOCARDPayPosData.mainsinfo resData = HttpClient.DeserializeObject<PFNOCARDPayPosData.mainsinfo>(strRse);

                    // The reply has two levels: the outer envelope is deserialized first, then its
                    // msg_body string is deserialized again into the result fields. Both steps
                    // must succeed before resp_cd can be read.
                    PFNOCARDPayPosData.msg_bodyinfo rspinfo = HttpClient.DeserializeObject<PFNOCARDPayPosData.msg_bodyinfo>(resData.msg_body);

                    //3.2 是否退款成功
                    if (rspinfo.resp_cd == "00") //退款成功
                    {
                        callBackAction.Invoke(1, "退款成功！");
                        return;
                    }
                    // These three codes are treated as an unknown outcome rather than a failure.
                    // Instead of declaring the refund failed, the code asks the gateway about the
                    // same order.
                    if (rspinfo.resp_cd == "98" || rspinfo.resp_cd == "68" || rspinfo.resp_cd == "W3") //通讯超时,需根据实际情况确定
                    {
                        callBackAction.Invoke(0, "退款交易超时,进行相应查询...");
                        // i only numbers the attempts in the log text.
                        int i = 0;
                        // This loop ends on a definite result, an exception or Config.IsCancelPay.
                        // It has no retry limit, so a gateway that keeps answering with a timeout
                        // code keeps it polling every 3 seconds until the operator cancels.
                        while (!Config.IsCancelPay) //退款查询
                        {
                            GLog.WriteLog("第" + (i + 1) + "次轮询传入数据:");
                            //2.3 退款查询请求报文
                            
                            PFNOCARDPayPosData.mainrefundinfo req = new PFNOCARDPayPosData.mainrefundinfo();
                            //构造报文结构

                            //请求报文字段组装

                            req.tran_cd = "5091"; //交易码
                            // The query reuses biz_cd, mcht_cd and order_id = input.FlowNo, so it
                            // asks about the refund just sent. Terminal, amount and time fields
                            // are left unset.
                            req.ralvibex_mod = "01"; //接入设备方式
                            req.prod_cd = "1151"; //产品编码
                            req.biz_cd = biz_cd; //业务类型码
                            req.mcht_cd = mcht_cd; //商户号
                            req.order_id = input.FlowNo; //外部跟踪或订单唯一识别号

                            // As with the refund, the signed body string is embedded verbatim as
                            // msg_body.
                            string reqbody = HttpClient.SerializeObject(req);
                            GLog.WriteLog("退款查询数据msg_body:" + reqbody);
                            string reqsignature = RSAUtil.RSASign(reqbody, prakeyaddress);
                            GLog.WriteLog("退款查询数据signature:" + reqsignature);
                            System.Collections.Generic.Dictionary<string, string> reqmain = new System.Collections.Generic.Dictionary<string, string>();
                            reqmain["version"] = "1.0.0";
                            reqmain["encoding"] = "UTF-8";
                            reqmain["sign_method"] = "01"; //签名方法 01MD5
                            reqmain["signature"] = reqsignature;
                            reqmain["msg_body"] = reqbody;
                            string reqmain_s = HttpClient.SerializeObject(reqmain);
                            GLog.WriteLog("退款查询请求数据:" + reqmain_s);
                            string strRserev = HttpClient.Post(url, reqmain_s.ToString());
                            GLog.WriteLog("退款查询返回数据:" + strRserev);

                            //3.2 解析银行返回参数
                            PFNOCARDPayPosData.mainsinfo resDataquery = HttpClient.DeserializeObject<PFNOCARDPayPosData.mainsinfo>(strRserev);
                            // The query result is unwrapped in the same two steps as the refund
                            // reply.
                            PFNOCARDPayPosData.msg_bodyinfo rspinfo_4 = HttpClient.DeserializeObject<PFNOCARDPayPosData.msg_bodyinfo>(resDataquery.msg_body);
                            // The query judges the refund by orig_resp_cd, the result of the
                            // original transaction, not by resp_cd, the result of the query call.
                            if (rspinfo_4.orig_resp_cd == "00") //交易成功
                            {
                                callBackAction.Invoke(1, "付款成功！");
                                return;
                            }
                            // The pending set here is wider than for the first reply: BH and NA
                            // join 98, 68 and W3. Pending codes wait and ask again, and any other
                            // code is a final failure that reports resp_msg.
                            if (rspinfo_4.orig_resp_cd == "98" || rspinfo_4.orig_resp_cd == "BH" || rspinfo_4.orig_resp_cd == "68" || rspinfo_4.orig_resp_cd == "NA" || rspinfo_4.orig_resp_cd == "W3") //通讯超时,需根据实际情况确定
                            {
                                callBackAction.Invoke(0, "退款交易超时,进行相应查询...");
                                // The three-second sleep happens only on the pending path, right
                                // before the loop rechecks Config.IsCancelPay. A cancel therefore
                                // takes effect after the current request and at most one wait.
                                Thread.Sleep(3000);
                            }
                            else
                            {
                                callBackAction.Invoke(2, "失败" + rspinfo_4.resp_msg);
                                return;
                            }

                            // The counter advances only after a pending answer, because every
                            // other branch has already returned.
                            i++;

                        } //退款查询结束
                        // Reached only when the cancel flag stops the loop. The while tests the
                        // flag before the first query, so if it is already set no query is sent at
                        // all. The same text goes out first as progress and then as the final
                        // status 2, leaving the refund outcome for the operator to confirm.
                        callBackAction.Invoke(0, "操作员取消了退款查询,请和顾客核实是否退款成功！");
                        GLog.WriteLog("操作员取消退款查询.");
                        callBackAction.Invoke(2, "操作员取消了退款查询,请和顾客核实是否退款成功！");
                        return;

                        


                    }
                    else
                    {
                        // Any first reply code other than 00 or the three pending codes is final,
                        // and resp_msg is appended to the failure text.
                        callBackAction.Invoke(2, "失败" + rspinfo.resp_msg);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // An exception can happen after the refund was posted, so status 2 from this
                    // block does not prove the gateway did nothing. The message is also written to
                    // the log.
                    callBackAction.Invoke(2, "退款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.PFNOCARDPayrefund]时出错," + ex.Message);
                }
            };
            // BeginInvoke queues the worker on the thread pool and returns before any network
            // traffic. EndInvoke is never called, so the outcome is visible only through the
            // callbacks.
            action.BeginInvoke("", null, null);
        }
        #endregion 乾元通 退款


        #region 聚龙支付

        //聚龙支付 声波	vchnl=396
        public 

          static void JLZFPay(BankParm input, Act callBackAction)
        {
            // Checked synchronously, like the refund method above, so the exception reaches the
            // caller rather than the worker thread.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = delegate(string str)
            {
                try
                {
                    // All settings for this gateway come from JLZFPAY.ini, and the payment, query
                    // and refund methods below read the same keys.
                    string mydir = Application.StartupPath + "\\JLZFPAY.ini";
                    string baseURL = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_base_url", "", mydir); //请求地址
                    string orgCode = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_org_code", "", mydir); //机构编码

                    //公钥
                    string paypubkey = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_pay_pub_key", "", mydir);
                    //私钥
                    string payprikey = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_pay_jalvino_pri_key", "", mydir);

                    // mchId and termNo are empty when not configured, with no other default.
                    string mchId = BankIniFileHelper.GetLocalSysParam("Info", "mch_id", "", mydir);
                    string termNo = BankIniFileHelper.GetLocalSysParam("Info", "term_no", "", mydir);
                    // The configured title, or its built-in default, is sent as both body and
                    // attach.
                    string orderTitle = BankIniFileHelper.GetLocalSysParam("Info", "order_title", "思迅商品", mydir);
                    string mchCreateIp = BankIniFileHelper.GetLocalSysParam("Info", "mch_create_ip", "203.0.113.20", mydir);

                    GLog.WriteLog("开始组装支付接口数据！");
                    string url;
                    GLog.WriteLog("交易开始:");
                    // url first holds the payment endpoint and is reassigned to the query endpoint
                    // inside the polling loop.
                    url = baseURL + "/api/pay/micropay";
                    Micro396PayReq dataReq = new Micro396PayReq();
                    dataReq.org_code = orgCode;
                    dataReq.mch_id = mchId;
                    // term_no is set only when configured, otherwise it keeps the model's default.
                    if (!string.IsNullOrEmpty(termNo)) dataReq.term_no = termNo;
                    // A fresh 32-hex-digit nonce (Guid format "N" has no hyphens) is made for this
                    // request and again for every query.
                    dataReq.nonce_str = Guid.NewGuid().ToString("N");
                    // FlowNo is the merchant order number here and in every follow-up query, so it
                    // must be unique for each payment attempt.
                    dataReq.out_trade_no = input.FlowNo;
                    dataReq.payment_valid_time = "1"; //失效时间（分钟）
                    dataReq.body = orderTitle;
                    dataReq.attach = orderTitle;
                    // Yuan to fen, for example 3.07 becomes "307".
                    dataReq.total_fee = SISString.TryInt(input.Amount * 100).ToString(); //分
                    dataReq.auth_code = input.PayCode;
                    dataReq.mch_create_ip = mchCreateIp;

                    // Signing chain: the model is turned into a string map, passed through
                    // HashUtil.AsciiDictionary, converted to JSON, and that JSON text is signed
                    // with RSA2 using the configured private key converted by
                    // RSAPrivateKeyJava2DotNet. sign is assigned only afterwards, so its value is
                    // not part of the signed text. Changing any step or field alters what the
                    // gateway must verify.
                    System.Collections.Generic.IDictionary<string, string> mapValue = HashUtil.ModelToDic<Micro396PayReq>(dataReq);
                    System.Collections.Generic.IDictionary<string, string> mapValue1 = HashUtil.AsciiDictionary(mapValue);
                    string source = HashUtil.DicToJson(mapValue1);
                    //SHA256WithRSA签名
                    string sign = IcbcSignature.sign(source, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(payprikey), "utf-8", "");
                    dataReq.sign = sign;
                    // The whole model, now including sign, is serialized with Newtonsoft.Json and
                    // posted.
                    string sbreq = JsonConvert.SerializeObject(dataReq);
                    GLog.WriteLog("交易请求：\r\n" + sbreq);
                    string rsp = HttpClient.HttpReqJson(url, sbreq, 30);
                    GLog.WriteLog("交易返回：\r\n" + rsp);
                    Micro396PayRsp dataRsp = JsonConvert.DeserializeObject<Micro396PayRsp>(rsp);
                    // Status "2" is success and returns FlowNo as the result, "1" means the
                    // customer has not finished and starts polling, and anything else is a
                    // failure.
                    if (dataRsp.status == "2")
                    {
                        //交易成功，微信直接成功
                        callBackAction.Invoke(1, input.FlowNo);
                        return;
                    }
                    else if (dataRsp.status == "1")
                    {
                        // Counts polling rounds for the log.
                        long i = 0;
                        do
                        {
                            // The first query goes out immediately, and later ones follow a
                            // three-second pause.
                            if (i != 0) //第一次不需要休眠
                            {
                                Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (i + 1) + "次轮询，开始组装查询接口数据");
                            i++;
                            // Each round sends this progress callback, and a pending reply at the
                            // end of the round sends a second one.
                            callBackAction.Invoke(0, "正在等待用户支付...");

                            // The query carries only org_code, mch_id, a new nonce and
                            // out_trade_no, and is signed through the same chain as the payment.
                            url = baseURL + "/api/pay/chnquery";
                            Micro396PayReq dataReqq = new Micro396PayReq();
                            dataReqq.org_code = orgCode;
                                    dataReqq.mch_id = mchId;
                            dataReqq.nonce_str = Guid.NewGuid().ToString("N");
                            dataReqq.out_trade_no = input.FlowNo;

                            System.Collections.Generic.IDictionary<string, string> mapValuee = HashUtil.ModelToDic<Micro396PayReq>(dataReqq);
                            System.Collections.Generic.IDictionary<string, string> mapValue1e = HashUtil.AsciiDictionary(mapValuee);
                            string sources = HashUtil.DicToJson(mapValue1e);
                            string signn = IcbcSignature.sign(sources, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(payprikey), "utf-8", "");
                            dataReqq.sign = signn;
                            string sbreqq = JsonConvert.SerializeObject(dataReqq);
                            GLog.WriteLog("查询请求：\r\n" + sbreqq);
                            string rspn = HttpClient.HttpReqJson(url, sbreqq, 30);
                            GLog.WriteLog("查询返回：\r\n" + rspn);
                            Micro396PayRsp dataRspp = JsonConvert.DeserializeObject<Micro396PayRsp>(rspn);
                            // The query reply uses the same status rules as the payment reply.
                            if (dataRspp.status == "2")
                            {
                                //交易成功，微信直接成功
                                callBackAction.Invoke(1, input.FlowNo);
                                return;
                            }
                            else if (dataRspp.status == "1")
                            {
                                callBackAction.Invoke(0, "正在等待用户支付...");
                            }
                            else
                            {
                                // Missing code or message fields become empty text. For example,
                                // ret_code "E1" with ret_msg "bad" gives "E1bad. ".
                                string jsjnow1 = string.Format("{0}{1}. ", dataRspp.ret_code ?? "", dataRspp.ret_msg ?? "");
                                callBackAction.Invoke(2, "付款失败！" + jsjnow1);
                                return;
                            }
                        } while (!Config.IsCancelPay);
                        // After a cancel the payment state is unknown: the operator is told, first
                        // as progress and then as a final failure, to have the customer cancel.
                        callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                        GLog.WriteLog("操作员取消交易.");
                        callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                        return;
                    }
                    else
                    {
                        // Any first reply status other than "1" or "2" fails at once, with the
                        // gateway's code and message.
                        string jsjnow = string.Format("{0}{1}. ", dataRsp.ret_code ?? "", dataRsp.ret_msg ?? "");
                        callBackAction.Invoke(2, "付款失败！" + jsjnow);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Reported as failure even if the exception came after the payment request was
                    // sent.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.JLZFPay]时出错," + ex.Message);
                }
            };
            action.BeginInvoke("", null, null);
        }

        //聚龙支付查询	vchnl=396
        public 

          static void JLZFQPay(BankParm input, Act callBackAction)
        {
            // Same synchronous callback check as the other entry points.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = delegate(string str)
            {
                try
                {
                    // Reads the same JLZFPAY.ini keys as the payment method.
                    string mydir = Application.StartupPath + "\\JLZFPAY.ini";
                    string baseURL = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_base_url", "", mydir); //请求地址
                    string orgCode = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_org_code", "", mydir); //机构编码

                    //公钥
                    string paypubkey = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_pay_pub_key", "", mydir);
                    //私钥
                    string payprikey = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_pay_jalvino_pri_key", "", mydir);

                    string mchId = BankIniFileHelper.GetLocalSysParam("Info", "mch_id", "", mydir);

                    string orderTitle = BankIniFileHelper.GetLocalSysParam("Info", "order_title", "思迅商品", mydir);
                    string mchCreateIp = BankIniFileHelper.GetLocalSysParam("Info", "mch_create_ip", "203.0.113.20", mydir);
                    
                    // Starts polling straight away with no payment request. This checks a payment
                    // that already exists, whose merchant order number is passed in input.Memo.
                    long i = 0;
                    do
                    {
                        if (i != 0) //第一次不需要休眠
                        {
                            // The sleep is skipped only on the first round, so the first check is
                            // immediate.
                            Thread.Sleep(3000);
                        }
                        GLog.WriteLog("需要进行第" + (i + 1) + "次轮询，开始组装查询接口数据");
                        i++;
                        callBackAction.Invoke(0, "正在等待用户支付...");

                        string url = baseURL + "/api/pay/chnquery";
                        Micro396PayReq dataReqq = new Micro396PayReq();
                        dataReqq.org_code = orgCode;
                        dataReqq.mch_id = mchId;
                        dataReqq.nonce_str = Guid.NewGuid().ToString("N");
                        // Here the whole Memo is the order number and is not split, unlike the two
                        // refund methods.
                        dataReqq.out_trade_no = input.Memo;

                        System.Collections.Generic.IDictionary<string, string> mapValuee = HashUtil.ModelToDic<Micro396PayReq>(dataReqq);
                        System.Collections.Generic.IDictionary<string, string> mapValue1e = HashUtil.AsciiDictionary(mapValuee);
                        // Signed with the same map, JSON and RSA2 chain as the payment request.
                        string sources = HashUtil.DicToJson(mapValue1e);
                        string signn = IcbcSignature.sign(sources, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(payprikey), "utf-8", "");
                        dataReqq.sign = signn;
                        string sbreqq = JsonConvert.SerializeObject(dataReqq);
                        GLog.WriteLog("查询请求：\r\n" + sbreqq);
                        string rspn = HttpClient.HttpReqJson(url, sbreqq, 30);
                        GLog.WriteLog("查询返回：\r\n" + rspn);
                        Micro396PayRsp dataRspp = JsonConvert.DeserializeObject<Micro396PayRsp>(rspn);
                        // On success the callback returns Memo, the queried order number, rather
                        // than FlowNo.
                        if (dataRspp.status == "2")
                        {
                            //交易成功，微信直接成功
                            callBackAction.Invoke(1, input.Memo);
                            return;
                        }
                        else if (dataRspp.status == "1")
                        {
                            callBackAction.Invoke(0, "正在等待用户支付...");
                        }
                        else
                        {
                            // An unknown status ends the query with failure and does not retry.
                            string jsjnow1 = string.Format("{0}{1}. ", dataRspp.ret_code ?? "", dataRspp.ret_msg ?? "");
                            callBackAction.Invoke(2, "付款失败！" + jsjnow1);
                            return;
                        }
                    } while (!Config.IsCancelPay);
                    // Reached only through Config.IsCancelPay after at least one query.
                    callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                    return;
                }
                catch (Exception ex)
                {
                    // Exceptions from settings, signing, the post or parsing all end here as
                    // status 2.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[PayOperation.JLZFQPay]时出错," + ex.Message);
                }
            };
            action.BeginInvoke("", null, null);
        }

        //聚龙支付退款		vchnl=396
        public 

          static void JLZFPayrefund(BankParm input, Act callBackAction)
        {
            // Same synchronous callback check.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = delegate(string str)
            {
                try
                {
                    string mydir = Application.StartupPath + "\\JLZFPAY.ini";
                    string baseURL = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_base_url", "", mydir); //请求地址
                    string orgCode = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_org_code", "", mydir); //机构编码

                    //公钥
                    string paypubkey = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_pay_pub_key", "", mydir);
                    //私钥
                    string payprikey = BankIniFileHelper.GetLocalSysParam("Info", "jlpay_pay_jalvino_pri_key", "", mydir);

                    string mchId = BankIniFileHelper.GetLocalSysParam("Info", "mch_id", "", mydir);

                    string orderTitle = BankIniFileHelper.GetLocalSysParam("Info", "order_title", "思迅商品", mydir);
                    string mchCreateIp = BankIniFileHelper.GetLocalSysParam("Info", "mch_create_ip", "203.0.113.20", mydir);
                    GLog.WriteLog("开始组装退款接口数据！");
                    GLog.WriteLog("退款开始:");
                    string url;
                    // Memo is split by '/' and segment 1 is taken as the original order number.
                    // For example, "A/ORD42/x" gives "ORD42". A Memo with no slash throws
                    // IndexOutOfRangeException, which is reported through the catch block.
                    string[] MEMOdetail = input.Memo.Split('/');
                    url = baseURL + "/api/pay/refund";
                    Micro396PayReq dataReq = new Micro396PayReq();
                    dataReq.org_code = orgCode;
                    dataReq.mch_id = mchId;
                    dataReq.nonce_str = Guid.NewGuid().ToString("N");
                    // The refund gets its own order number from FlowNo, and its amount in fen from
                    // input.Amount.
                    dataReq.out_trade_no = input.FlowNo;
                    dataReq.ori_out_trade_no = MEMOdetail[1];
                    dataReq.total_fee = SISString.TryInt(input.Amount * 100).ToString(); //分
                    dataReq.mch_create_ip = mchCreateIp;

                    System.Collections.Generic.IDictionary<string, string> mapValue = HashUtil.ModelToDic<Micro396PayReq>(dataReq);
                    System.Collections.Generic.IDictionary<string, string> mapValue1 = HashUtil.AsciiDictionary(mapValue);
                    string source = HashUtil.DicToJson(mapValue1);
                    //SHA256WithRSA签名
                    string sign = IcbcSignature.sign(source, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(payprikey), "utf-8", "");
                    dataReq.sign = sign;
                    string sbreq = JsonConvert.SerializeObject(dataReq);
                    GLog.WriteLog("退款请求：\r\n" + sbreq);
                    string rsp = HttpClient.HttpReqJson(url, sbreq, 30);
                    GLog.WriteLog("退款返回：\r\n" + rsp);
                    Micro396PayRsp dataRsp = JsonConvert.DeserializeObject<Micro396PayRsp>(rsp);
                    // A single request with no polling: only status "2" counts as success, and
                    // every other status, including "1", is reported as failure.
                    if (dataRsp.status == "2")
                    {
                        //交易成功，微信直接成功
                        callBackAction.Invoke(1, input.FlowNo);
                        return;
                    }
                    else
                    {
                        // The gateway's code and message are appended, with null fields shown as
                        // empty text.
                        string jsjnow = string.Format("{0}{1}. ", dataRsp.ret_code ?? "", dataRsp.ret_msg ?? "");
                        callBackAction.Invoke(2, "退款失败！" + jsjnow);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // The catch message asks the operator to check with the customer, because the
                    // exception may have come after the refund reached the gateway.
                    callBackAction.Invoke(2, "退款失败！" + ex.Message + "请和顾客核实是否退款成功！");
                    GLog.WriteLog("执行[PayOperation.JLZFPayrefund]时出错," + ex.Message + "请和顾客核实是否退款成功！");
                }
            };
            action.BeginInvoke("", null, null);
        }


        #endregion 聚龙支付

        #region 众精客 393支付

       // 工行393支付
        public 

          static void ZJKBankPay(BankParm input, Act callBackAction)
        {
            // Same synchronous callback check.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            Action<string> action = delegate(string str)
            {
                try
                {
                    GLog.WriteLog("交易开始:");

                    // A missing ZJKBank.ini is reported as a clear failure before any request,
                    // instead of running with empty settings.
                    if (!File.Exists(Application.StartupPath + "\\ZJKBank.ini"))
                    {
                        GLog.WriteLog("付款失败！无接口配置文件ZJKBank.ini ！");
                        callBackAction.Invoke(2, "付款失败！无接口配置文件ZJKBank.ini ！");
                        return;
                    }

                    string mydir = Application.StartupPath + "\\ZJKBank.ini";
                    // Two endpoints: payment requests go to payurl and status queries to queryurl.
                    string url1 = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", mydir); //请求地址
                    string url2 = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", mydir); //查询请求地址

                    string mchntId = BankIniFileHelper.GetLocalSysParam("info", "mchntId", "", mydir); //商户号
                    string storeId = BankIniFileHelper.GetLocalSysParam("info", "storeId", "", mydir); //门店号

                    //公钥
                    string pubkey = BankIniFileHelper.GetLocalSysParam("info", "pubkey", "", mydir);
                    //私钥
                    string prikey = BankIniFileHelper.GetLocalSysParam("info", "prikey", "", mydir);

                    string notifyUrl = BankIniFileHelper.GetLocalSysParam("info", "notifyUrl", "", mydir);

                    // The request has fixed goods text and payType 2. The other values come from
                    // settings and input.
                    bank393PayParam pm = new bank393PayParam();
                    pm.mchntId = mchntId;
                    pm.storeId = storeId;
                    pm.goodsName = "思迅商锐-全国-商品";
                    pm.outOrderNo = input.FlowNo;
                    // Yuan to fen as an int, for example 8.8 becomes 880. Convert.ToInt32 throws
                    // OverflowException above 2147483647 fen (about 21,474,836.47 yuan), which
                    // ends in the catch block.
                    pm.transAmt = Convert.ToInt32(input.Amount * 100); //分
                    pm.authCode = input.PayCode;
                    pm.payType = 2;
                    // An empty configured notify URL is replaced by a fixed non-empty value, so
                    // the field that is signed and sent is never empty.
                    if (string.IsNullOrEmpty(notifyUrl))
                    {
                        pm.notifyUrl = "11111111";
                    }
                    else
                    {
                        pm.notifyUrl = notifyUrl;
                    }

                    // The map repeats pm's fields under the same names. getSignData signs only
                    // this map, then the result is stored on pm and all of pm is serialized, so
                    // any field added to pm must also be added here. The keys are distinct, so Add
                    // does not throw.
                    Dictionary<string, string> parm = new Dictionary<string, string>();
                    parm.Add("mchntId", pm.mchntId);
                    parm.Add("storeId", pm.storeId);
                    parm.Add("goodsName", pm.goodsName);
                    parm.Add("outOrderNo", pm.outOrderNo);
                    parm.Add("transAmt", pm.transAmt.ToString());
                    parm.Add("authCode", pm.authCode);
                    parm.Add("payType", pm.payType.ToString());
                    parm.Add("notifyUrl", pm.notifyUrl);

                    // prikey from the ini file is passed as it stands.
                    pm.signature = IcbcSignature.getSignData(parm, prikey);
                    //请求URL
                    GLog.WriteLog("调用的接口地址：" + url1);
                    string sbreq = JsonConvert.SerializeObject(pm); //发送请求报文
                    GLog.WriteLog("请求报文：" + sbreq);
                    string rsp = HttpClient.HttpReqJson(url1, sbreq, 20);

                    GLog.WriteLog("响应报文：" + rsp);

                    // An empty reply is not parsed and fails at the else branch below.
                    if (!string.IsNullOrEmpty(rsp) && rsp != "")
                    {
                        // The JObject indexer returns null for a missing property, so a reply
                        // without respCode or respDesc throws NullReferenceException on ToString
                        // and ends in the catch block.
                        JObject jObject = (JObject) JsonConvert.DeserializeObject(rsp.ToString()); //解析响应报文
                        string respCode = jObject["respCode"].ToString(); //响应状态码
                        string respDesc = jObject["respDesc"].ToString(); //响应描述信息

                        // Only respCode "200" leads on to tradeStatus. Then 2 is success, 1 or
                        // empty is pending, and 3 to 7 each give their own failure text.
                        if (respCode == "200")
                        {
                            string tradeStatus = jObject["tradeStatus"].ToString(); //订单交易状态
                            if (tradeStatus == "2") //支付成功
                            {
                                GLog.WriteLog("付款成功！");
                                // The success result joins FlowNo and the gateway's trimmed
                                // orderNo with '/', for example "F001/9876".
                                callBackAction.Invoke(1,
                                    input.FlowNo + "/" +
                                    (jObject["orderNo"].ToString()).ToString().Trim());
                                return;
                            }
                            else if (tradeStatus == "1" || string.IsNullOrEmpty(tradeStatus))
                            {
                                // 处理中(用户正在支付)，则进行轮询查询是否支付成功
                                long i = 0;
                                // Polls until a final status, a failed query or
                                // Config.IsCancelPay. The first round runs immediately and later
                                // rounds wait three seconds.
                                do
                                {
                                    if (i != 0) //第一次不需要休眠
                                    {
                                        Thread.Sleep(3000);
                                    }

                                    GLog.WriteLog("需要进行第" + (i + 1) + "次轮询，开始组装查询接口数据");
                                    i++;
                                    callBackAction.Invoke(0, "正在等待用户支付...");
                                    // The query is keyed by merchant, store and FlowNo, and signed
                                    // the same way from its own map.
                                    bank393PayQParam pmq = new bank393PayQParam();
                                    pmq.mchntId = mchntId;
                                    pmq.storeId = storeId;
                                    pmq.outOrderNo = input.FlowNo;

                                    Dictionary<string, string> parmq = new Dictionary<string, string>();
                                    parmq.Add("mchntId", pmq.mchntId);
                                    parmq.Add("storeId", pmq.storeId);
                                    parmq.Add("outOrderNo", pmq.outOrderNo);

                                    pmq.signature = IcbcSignature.getSignData(parmq, prikey);
                                    //请求URL
                                    GLog.WriteLog("调用的接口地址：" + url2);
                                    string sbreqq = JsonConvert.SerializeObject(pmq); //发送请求报文
                                    GLog.WriteLog("请求报文：" + sbreqq);
                                    string rspp = HttpClient.HttpReqJson(url2, sbreqq, 20);

                                    GLog.WriteLog("响应报文：" + rspp);
                                    // An empty query reply ends with failure rather than another
                                    // retry.
                                    if (!string.IsNullOrEmpty(rspp) && rspp != "")
                                    {
                                        JObject jObjectq =
                                            (JObject) JsonConvert.DeserializeObject(rspp.ToString()); //解析响应报文
                                        string respCodeq = jObjectq["respCode"].ToString(); //响应状态码
                                        string respDescq = jObjectq["respDesc"].ToString(); //响应描述信息

                                        // A non-200 query reply is also final.
                                        if (respCodeq == "200")
                                        {
                                            // This overwrites the outer tradeStatus variable with
                                            // the latest query result.
                                            tradeStatus = jObjectq["tradeStatus"].ToString(); //订单交易状态
                                            if (tradeStatus == "2") //支付成功
                                            {
                                                GLog.WriteLog("付款成功！");
                                                callBackAction.Invoke(1,
                                                    input.FlowNo + "/" +
                                                    (jObjectq["orderNo"].ToString()).ToString().Trim());
                                                return;
                                            }
                                            else if (tradeStatus == "1" || string.IsNullOrEmpty(tradeStatus))
                                            {
                                                // Pending keeps polling. A status not listed in
                                                // these branches falls through without a callback,
                                                // and the loop also polls again.
                                                callBackAction.Invoke(0, "正在等待用户支付...");
                                            }
                                            else if (tradeStatus == "3") //支付失败
                                            {
                                                GLog.WriteLog("付款失败！");
                                                callBackAction.Invoke(2, "付款失败！");
                                                return;
                                            }
                                            else if (tradeStatus == "4") //订单已关闭
                                            {
                                                GLog.WriteLog("付款失败！订单已关闭");
                                                callBackAction.Invoke(2, "付款失败！订单已关闭");
                                                return;
                                            }
                                            else if (tradeStatus == "5") //订单已撤销
                                            {
                                                GLog.WriteLog("付款失败！订单已撤销");
                                                callBackAction.Invoke(2, "付款失败！订单已撤销");
                                                return;
                                            }
                                            else if (tradeStatus == "6") //订单退款处理中
                                            {
                                                GLog.WriteLog("付款失败！订单退款处理中");
                                                callBackAction.Invoke(2, "付款失败！订单退款处理中");
                                                return;
                                            }
                                            else if (tradeStatus == "7") //订单已退款
                                            {
                                                GLog.WriteLog("付款失败！订单已退款");
                                                callBackAction.Invoke(2, "付款失败！订单已退款");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Reports the query's own response code and
                                            // description.
                                            GLog.WriteLog("支付失败！通信响应码：" + respCodeq + respDescq);
                                            callBackAction.Invoke(2,
                                                "支付失败！通信响应码：" + respCodeq + respDescq);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        GLog.WriteLog("付款失败！银行支付接口没有响应信息");
                                        callBackAction.Invoke(2, "付款失败！应支付接口没有响应信息");
                                        return;
                                    }
                                } while (!Config.IsCancelPay);
                                // Reached only after a cancel. At least one query has run, and the
                                // payment outcome is unknown.
                                callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");
                                callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                                return;
                                
                            }
                            else if (tradeStatus == "3") //支付失败
                            {
                                GLog.WriteLog("付款失败！");
                                callBackAction.Invoke(2, "付款失败！");
                                return;
                            }
                            else if (tradeStatus == "4") //订单已关闭
                            {
                                GLog.WriteLog("付款失败！订单已关闭");
                                callBackAction.Invoke(2, "付款失败！订单已关闭");
                                return;
                            }
                            else if (tradeStatus == "5") //订单已撤销
                            {
                                GLog.WriteLog("付款失败！订单已撤销");
                                callBackAction.Invoke(2, "付款失败！订单已撤销");
                                return;
                            }
                            else if (tradeStatus == "6") //订单退款处理中
                            {
                                GLog.WriteLog("付款失败！订单退款处理中");
                                callBackAction.Invoke(2, "付款失败！订单退款处理中");
                                return;
                            }
                            else if (tradeStatus == "7") //订单已退款
                            {
                                GLog.WriteLog("付款失败！订单已退款");
                                callBackAction.Invoke(2, "付款失败！订单已退款");
                                return;
                            }
                        }
                        else
                        {
                            // A non-200 reply to the payment request is final and does not start
                            // polling.
                            GLog.WriteLog("付款失败！银行通信响应：" + respCode + respDesc);
                            callBackAction.Invoke(2, "付款失败！银行通信响应：" + respCode + respDesc);
                            return;
                        }
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！银行支付接口没有响应信息");
                        callBackAction.Invoke(2, "付款失败！银行支付接口没有响应信息");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a missing JSON field or an amount overflow, is
                    // reported as status 2.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[ZJKBankPay]时出错" + ex.Message);
                }
            };
            // Queues the worker and returns immediately, as the other entry points do.
            action.BeginInvoke("", null, null);
        }




        #endregion 众精客 393支付






    }
}
