/*
 * Runs three asynchronous bank operations. The first is a refund that sends either a signed refund
 * or a same-day revoke request, depending on how old the original sale is. The second is a
 * scan-code payment that keeps a locally cached session key current before sending an encrypted,
 * signed request. The third is a query that polls an earlier payment until it settles. Each public
 * method checks its callback, then starts a delegate with BeginInvoke, so it returns at once and
 * reports only through the callback: 0 with progress text, 1 with a result string on success, 2
 * with a failure message. Settings and keys come from INI files beside the executable, and the
 * polling loops read the shared Config.IsCancelPay flag between requests.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using COM.CCB.CCBJavaSDK;
using Newtonsoft.Json;
using COM.CCB.CCBJavaSDK.Client;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.Pkcs;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.UnionPay.ICBCPay;
using EVMETOR.UnionPay.SwiftPass;
using DotNetFly.Kernel.Utility;
using System.Security.Cryptography.Xml;



namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        
        #region n农行425B

        /// <summary>
        /// 425退款
        /// </summary>
        public static void Refund_425(BankParm input, Act callBackAction)
        {
            // The callback is checked on the caller's thread before any work is queued, because
            // every outcome, including exceptions on the worker, is reported only through it; a
            // null callback throws here instead of being discovered later on the background
            // thread.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // All refund work runs inside this delegate so the caller is not blocked by the
            // network calls and by up to eleven three-second status polls; the catch at the end
            // turns any exception into a failure callback.
            Action<string> action = delegate (string str)
            {
                try
                {
                    GLog.WriteLog("退款开始");
                    //*******ini配置*********
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl"
                        , "https://csmbk.jnbank.cn:8110/PayWeb/pay/unified/unifiedMicrosPay.do"
                        , Application.StartupPath + "\\bankinfos425.ini");
                    // Each setting is read from bankinfos425.ini in the application folder,
                    // section info, falling back to the shown value when the key is absent;
                    // channel, merchant id and both keys fall back to empty strings.
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl"
                       , "https://csmbk.jnbank.cn:8110/PayWeb/query/queryOrder.do"
                       , Application.StartupPath + "\\bankinfos425.ini");
                    // refundurl is used for the signed refund of sales from earlier days and
                    // revokeurl for the same-day request; their fallback values are the same
                    // address, so only the INI file can make them differ.
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl"
                       , "https://csmbk.jnbank.cn:8110/PayWeb/refund/refundBack.do"
                       , Application.StartupPath + "\\bankinfos425.ini");
                    string revokeurl = BankIniFileHelper.GetLocalSysParam("info", "revokeurl"
                       , "https://csmbk.jnbank.cn:8110/PayWeb/refund/refundBack.do"
                       , Application.StartupPath + "\\bankinfos425.ini");
                    string channel = BankIniFileHelper.GetLocalSysParam("info", "channel"
                       , ""
                       , Application.StartupPath + "\\bankinfos425.ini");
                    string merid = BankIniFileHelper.GetLocalSysParam("info", "merId"
                       , ""
                       , Application.StartupPath + "\\bankinfos425.ini");
                    // KEY is appended to the MD5 sign string of the same-day request and of the
                    // status query, while REFKEY is converted by RSAPrivateKeyJava2DotNet and used
                    // as the private key for the RSA2 refund signature.
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY"
                      , ""
                      , Application.StartupPath + "\\bankinfos425.ini");
                    string refkey = BankIniFileHelper.GetLocalSysParam("info", "REFKEY"
                      , ""
                      , Application.StartupPath + "\\bankinfos425.ini");

                    // The outer transaction number is the current time as fourteen digits followed
                    // by ten random digits, giving a 24-character id; it names this refund in the
                    // request, in the later status query and in the success callback.
                    string outerNumber = string.Empty;
                    Random errorRand = new Random();
                    // Each Next call yields a single digit, so every pass adds exactly one
                    // character and the loop stops at ten.
                    while (outerNumber.Length < 10)
                    {
                        outerNumber += errorRand.Next(9);
                    }
                    string outerDtTm = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string outerTxnSeqId = outerDtTm + outerNumber;
                    // Memo must hold at least three slash-separated parts: payment type, original
                    // order time and original transaction sequence id. With fewer parts the
                    // indexing throws IndexOutOfRangeException, which the catch reports as a
                    // failed refund.
                    string[] args = input.Memo.Split('/');
                    string dt = args[1];
                    string txnSeqId = args[2];
                    string ptype = args[0];


                    // Both values are cut to midnight, so the difference below counts calendar
                    // days rather than elapsed hours.
                    DateTime Day1 = DateTime.Now.Date;
                    DateTime Day2 = input.OperDate.Date;


                    string OperDate = Day2.Year.ToString() + Day2.Month.ToString().PadLeft(2, '0') + Day2.Day.ToString().PadLeft(2, '0');
                    OperDate = OperDate + Day2.Hour.ToString().PadLeft(2, '0') + Day2.Minute.ToString().PadLeft(2, '0') + Day2.Second.ToString().PadLeft(2, '0');

                    // intCount picks the route. A sale from any earlier day gives a positive count
                    // and takes the refund path; the same day gives 0, and a future date a
                    // negative value, and both take the revoke path. For example, a sale made late
                    // yesterday and refunded early today yields 1.
                    int intCount = ((TimeSpan)(Day1 - Day2)).Days;


                    string paraMing;

                    // pa418 is serialized whole as the request, while para holds only the fields
                    // covered by the signature; a field set on pa418 but not added to para is sent
                    // without being signed.
                    para418 pa418 = new para418();
                    Dictionary<string, string> para = new Dictionary<string, string>();
                    string singvalue = string.Empty;
                    string Signvalue;
                    if (intCount > 0)
                    //不是当天
                    {
                        // Earlier-day sale: a refund request naming the original order number and
                        // date, signed with RSA2 over the link string built from para.
                        paraMing = refundurl;

                        pa418.channel = channel;
                        pa418.outerNumber = outerTxnSeqId;
                        pa418.outerDtTm = outerDtTm;
                        pa418.merId = merid;
                        // The amount is sent in cents, zero-padded to twelve digits; for example
                        // 12.34 becomes 1234 and then 000000001234.
                        int intFlbAmount = Convert.ToInt32(input.Amount * 100);
                        string fApprovalAmount = intFlbAmount.ToString().PadLeft(12, '0');
                        pa418.orderAmount = fApprovalAmount;
                        pa418.initOrderNumber = txnSeqId;
                        pa418.currencyCode = "156";

                        // Only the first eight characters of the order time from Memo are sent, so
                        // that part must be at least eight characters long or Substring throws.
                        pa418.initOrderTime = dt.Substring(0, 8);


                        para.Add("channel", pa418.channel);
                        para.Add("outerNumber", pa418.outerNumber);
                        para.Add("outerDtTm", pa418.outerDtTm);
                        para.Add("merId", pa418.merId);
                        para.Add("orderAmount", pa418.orderAmount);
                        para.Add("initOrderNumber", pa418.initOrderNumber);
                        para.Add("currencyCode", pa418.currencyCode);
                        para.Add("initOrderTime", pa418.initOrderTime);
                        // CreateLinkString_new turns para into the string to sign; the same call
                        // with the same flags builds all three signed strings in this method, so
                        // changing its arguments changes every signature.
                        singvalue = AlipaySignature.CreateLinkString_new(para, true, false, Encoding.UTF8);
                        Signvalue = UnionPay.ICBCPay.IcbcSignature.sign(singvalue, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(refkey), "utf-8", "");
                    }
                    else
                    //当天
                    {
                        // Same-day sale: a revoke request naming the original txnSeqId. It is
                        // signed by appending &key= and the KEY value to the link string, then
                        // taking the MD5 hex in upper case.
                        paraMing = revokeurl;
                        pa418.channel = channel;
                        pa418.outerNumber = outerTxnSeqId;
                        pa418.txnSeqId = txnSeqId; //16 位日期加 12 位流水 (流水号格式为: 年月日时分秒+挡板-通道-小票号
                                                   //+收银员-0-成功笔数-失败笔数-自增流水)
                        pa418.merId = merid;
                        para.Add("channel", pa418.channel);
                        para.Add("outerNumber", pa418.outerNumber);
                        para.Add("txnSeqId", pa418.txnSeqId);
                        para.Add("merId", pa418.merId);
                        singvalue = AlipaySignature.CreateLinkString_new(para, true, false, Encoding.UTF8);
                        singvalue = singvalue + "&key=" + key;
                        Signvalue = SwiftPass.MD5Util.GetMD5new(singvalue.ToString());
                        Signvalue = Signvalue.ToUpper();
                    }
                    // The signature is assigned after all signed fields are set and travels inside
                    // the serialized object.
                    pa418.sign = Signvalue;


                    // The signed object is serialized to JSON, Base64-encoded from UTF-8 and
                    // posted as a single form field named params.
                    string jsonstr = HttpClient.SerializeObject_check(pa418);
                    GLog.WriteLog("425交易加签串：" + jsonstr.ToString());

                    string entryptstr = IcbcSignature.EncodeBase64(Encoding.UTF8, jsonstr);
                    GLog.WriteLog("425请求串：" + entryptstr.ToString());

                    StringBuilder sb = new StringBuilder();
                    sb.Append("params=").Append(entryptstr);

                    GLog.WriteLog("接口地址：" + paraMing);
                    GLog.WriteLog("请求报文：" + sb.ToString());
                    // The same Post helper and form shape are used for the refund or revoke
                    // request and for every status poll.
                    string resbody = HttpClient.Post(paraMing, sb.ToString());
                    GLog.WriteLog("响应报文：" + resbody);

                    // Both routes parse the reply into the same ref418 shape; what counts as
                    // success differs between them below.
                    ref418 refund418 = HttpClient.DeserializeObject<ref418>(resbody);

                    // The route is tested again because the two routes accept different replies:
                    // an accepted refund may still be pending, while a revoke must already report
                    // txnSta 02 in this first reply.
                    if (intCount > 0)
                    {
                        // respCode 0000 only means the refund request was accepted. For payments
                        // whose type is 微信 the final status is then polled; any other type is
                        // reported as success at once with the outer transaction number.
                        if (refund418.respCode == "0000")
                        {
                            if (ptype == "微信")
                            {
                                bool bQueryopenId = true;


                                // A progress callback tells the operator that status polling has
                                // started.
                                callBackAction(0, "退款查询中");

                                //微信访问查询
                                if (bQueryopenId)
                                {
                                    // The query names this refund by its outer transaction number
                                    // as orderNumber and is signed with the MD5 scheme. It is
                                    // built once here and posted unchanged on every poll.
                                    para = new Dictionary<string, string>();

                                    pa418 = new para418();
                                    pa418.channel = channel;
                                    pa418.orderNumber = outerTxnSeqId;
                                    pa418.currencyType = "156";
                                    pa418.merId = merid;

                                    para.Add("channel", pa418.channel);
                                    para.Add("orderNumber", pa418.orderNumber);
                                    para.Add("currencyType", pa418.currencyType);
                                    para.Add("merId", pa418.merId);
                                    singvalue = AlipaySignature.CreateLinkString_new(para, true, false, Encoding.UTF8);
                                    singvalue = singvalue + "&key=" + key;
                                    Signvalue = SwiftPass.MD5Util.GetMD5new(singvalue.ToString());
                                    Signvalue = Signvalue.ToUpper();
                                    pa418.sign = Signvalue;

                                    jsonstr = HttpClient.SerializeObject_check(pa418);
                                    GLog.WriteLog("425交易查询串：" + jsonstr.ToString());
                                    entryptstr = IcbcSignature.EncodeBase64(Encoding.UTF8, jsonstr);
                                    sb = new StringBuilder();
                                    sb.Append("params=").Append(entryptstr);
                                    //微信轮训查询成功
                                    long num = 0;
                                    // Each pass waits three seconds, then queries. A non-0000
                                    // reply, or any txnSta other than 01 or 02, ends with failure;
                                    // 02 ends with success; 01 keeps polling. On the pass where
                                    // num reaches 11, a still-pending refund is reported as
                                    // success, so there are at most eleven queries after about 33
                                    // seconds of waiting.
                                    while (num <= 10)
                                    {
                                        Thread.Sleep(3000);
                                        GLog.WriteLog("需要进行第" + (num + 1).ToString() + "次轮询，开始组装查询接口数据");
                                        num++;

                                        callBackAction(0, "退款查询中...");
                                        GLog.WriteLog("接口地址：" + queryurl);
                                        GLog.WriteLog("请求报文：" + sb.ToString());
                                        string strresult = HttpClient.Post(queryurl, sb.ToString());
                                        GLog.WriteLog("响应报文：" + strresult);
                                        refund418 = HttpClient.DeserializeObject<ref418>(strresult);

                                        // A failed query is reported as a refund error even though
                                        // the refund request itself was already accepted.
                                        if (refund418.respCode != "0000")
                                        {
                                            callBackAction(2, "退款异常：" + refund418.respMsg);
                                            return;
                                        }
                                        else
                                        {
                                            // 02 is taken as refunded and 01 as still processing;
                                            // every other state fails, carrying errCode and
                                            // errCodeDesc.
                                            if (refund418.txnSta == "02")
                                            {
                                                // Success returns this refund's outer transaction
                                                // number, not the original sale's sequence id.
                                                callBackAction(1, outerTxnSeqId);
                                                return;
                                            }
                                            else if (refund418.txnSta == "01")
                                            {

                                            }
                                            else
                                            {
                                                callBackAction(2, "退款失败,错误码：[" + refund418.errCode + "]" + refund418.errCodeDesc);
                                                return;
                                            }
                                        }
                                        // num was incremented before this test, so it becomes true
                                        // on the eleventh pass. The result is status 1, but it
                                        // carries a message string instead of the transaction
                                        // number that the other successes return.
                                        if (num > 10)
                                        {
                                            callBackAction(1, "退款已成功发起，预计24小时内到账！");
                                            return;
                                        }
                                        callBackAction(0, "退款查询中...");
                                        // The cancel flag is read only between polls, so a cancel
                                        // takes effect after the current request; it only stops
                                        // the waiting, and no request withdrawing the refund is
                                        // sent.
                                        if (Config.IsCancelPay)
                                        {
                                            callBackAction(0, "操作员取消了退款,请让顾客取消退款！");
                                            GLog.WriteLog("操作员取消交易.");
                                            callBackAction(2, "操作员取消了退款,请让顾客取消退款！");
                                            return;
                                        }
                                    }
                                    GLog.WriteLog("查询超时");
                                    callBackAction(2, "查询超时");

                                }
                            }
                            else
                            {
                                //其他方式，直接成功
                                callBackAction(1, outerTxnSeqId);
                            }

                        }
                        else
                        {
                            // A rejected refund request reports the bank's respMsg as the reason.
                            callBackAction(2, "退货请求异常:" + refund418.respMsg);
                        }
                    }
                    else
                    {
                        //当天
                        if (refund418.respCode == "0000" && refund418.txnSta == "02")
                        {
                            //退款成功
                            callBackAction(1, outerTxnSeqId);
                        }
                        else
                        {
                            // The same-day route accepts only respCode 0000 together with txnSta
                            // 02 in the first reply and never polls, so a revoke still in progress
                            // is reported as a failure.
                            callBackAction(2, "退货请求异常:" + refund418.respMsg);
                        }
                    }
                }
                catch (Exception ex)
                {

                    // Any exception becomes a failure callback, whether from missing Memo parts,
                    // configuration, the network or parsing.
                    callBackAction(2, "退款退款失败！" + ex.Message + '/');
                    GLog.WriteLog("执行[FrmWaitFlb425.Refund]时出错" + ex.Message);
                }
            };
            // BeginInvoke runs the delegate on a thread-pool thread and returns at once; the
            // IAsyncResult is not kept, so callers learn the outcome only from the callback.
            action.BeginInvoke("", null, null);
        }





        /// <summary>
        /// 河南建行MIS支付
        /// </summary>
        public static void HNCCBPay(BankParm input, Act callBackAction)
        {
            // As in the refund, the callback is required before anything is queued, since the
            // worker reports every outcome through it.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The payment runs on a worker thread in four steps: read the settings, make sure a
            // current session key exists, send the encrypted PY001 payment, and, if the bank
            // answers 02, keep polling with QR001 until a final status or an operator cancel.
            Action<string> action = delegate (string str)
            {
                try
                {
                    //*******获取环境ini文件配置信息****
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("Info", "mchtNo"
                        , "", Application.StartupPath + "\\bankinfos427.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("Info", "termNo"
                      , "", Application.StartupPath + "\\bankinfos427.ini");
                    string authCode = BankIniFileHelper.GetLocalSysParam("Info", "authCode"
                     , "", Application.StartupPath + "\\bankinfos427.ini");
                    // sKey and sdate hold the cached session key and the day it was stored. The
                    // download and renewal steps below write them back to bankinfos427.ini, so
                    // later payments and the query method reuse them.
                    string sKey = BankIniFileHelper.GetLocalSysParam("Info", "sKey"
                   , "", Application.StartupPath + "\\bankinfos427.ini");
                    // The fallback sdate lies far in the past, so a file without a date makes the
                    // key-age check below trigger a renewal.
                    string sdate = BankIniFileHelper.GetLocalSysParam("Info", "sdate"
                    , "20010101", Application.StartupPath + "\\bankinfos427.ini");
                    string url = BankIniFileHelper.GetLocalSysParam("Info", "url"
                    , "https://smartpos.ccb.com/mis/misapi", Application.StartupPath + "\\bankinfos427.ini");
                    // The gps value is copied into every plaintext payload; a built-in coordinate
                    // pair is used when the key is absent.
                    string gpsinfo = BankIniFileHelper.GetLocalSysParam("Info", "gps"
                    , "22.534530,114.029940", Application.StartupPath + "\\bankinfos427.ini");
                    GLog.WriteLog("交易开始");
                    // These checks stop the payment before any key traffic when url, merchant
                    // number, terminal number or gps is empty. authCode is not checked here; an
                    // empty sKey triggers the download below instead of failing.
                    if (string.IsNullOrEmpty(url))
                    {
                        callBackAction(2, "付款失败，支付接口URL地址为空，请检查配置文件bankinfos427.ini");
                        GLog.WriteLog("付款失败，支付接口URL地址为空，请检查配置文件bankinfos427.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(mchtNo))
                    {
                        callBackAction(2, "付款失败，商户号为空，请检查配置文件bankinfos427.ini");
                        GLog.WriteLog("付款失败，商户号为空URL地址为空，请检查配置文件bankinfos427.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(termNo))
                    {
                        callBackAction(2, "付款失败，终端号为空，请检查配置文件bankinfos427.ini");
                        GLog.WriteLog("付款失败，终端号为空，请检查配置文件bankinfos427.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(gpsinfo))
                    {
                        callBackAction(2, "付款失败，gps为空，请检查配置文件bankinfos427.ini");
                        GLog.WriteLog("付款失败，gps为空，请检查配置文件bankinfos427.ini");
                        return;
                    }
                    string authno = string.Empty;
                    Random errorRand = new Random();
                    while (authno.Length < 6)
                    {
                        authno += errorRand.Next(5);
                    }

                    // With no cached key, AU011 obtains one using authCode. On success the key and
                    // today's date are stored, so the age check below sees a fresh key and does
                    // not renew it straight away.
                    if (sKey == "")
                    {
                        string newKey = "";
                        string reqDate1 = DateTime.Now.ToString("yyyyMMdd");
                        // A null or blank result is treated as a failed download and aborts the
                        // payment before any payment request is sent.
                        newKey = AU011(url, mchtNo, termNo, authCode);
                        if (!string.IsNullOrWhiteSpace(newKey))
                        {
                            //写入INI
                            BankIniFileHelper.SetLocalSysParam("info", "sKey", newKey, Application.StartupPath + "\\bankinfos427.ini");
                            BankIniFileHelper.SetLocalSysParam("info", "sdate", reqDate1, Application.StartupPath + "\\bankinfos427.ini");

                            sKey = newKey;
                            sdate = reqDate1;
                            GLog.WriteLog("首次下载密钥成功");
                        }
                        else
                        {
                            GLog.WriteLog("银联接口427首次下载密钥失败");
                            callBackAction(2, "付款失败，银联接口427首次下载密钥失败");
                            return;
                        }
                       

                    }
                    // An empty stored date is replaced by the fallback so that ParseExact has
                    // input; a stored date that does not match yyyyMMdd throws and is reported
                    // through the catch block.
                    if (sdate.Length == 0)
                    {
                        sdate = "20010101";
                    }
                    DateTime SDay1 = DateTime.ParseExact(sdate, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                    DateTime SDay2 = DateTime.Now.Date;



                    // Key age in whole days. More than 6 means the key was stored at least seven
                    // days ago; for example, a key stored on a Monday is renewed from the
                    // following Monday on.
                    int intnum1 = ((TimeSpan)(SDay2 - SDay1)).Days;
                    if (sdate == "" || intnum1 > 6)
                    {
                        //更新密钥
                        string renewKey = "";
                      string  reqDate = DateTime.Now.Date.ToString("yyyyMMdd");
                        // Renewal asks AU012 for a new key, authenticated by the current one, and
                        // then confirms it with AU013. The new key and today's date are saved only
                        // after a confirmation succeeds, so an unconfirmed key never replaces the
                        // cached one.
                        renewKey = AU012(url, mchtNo, termNo, sKey);
                        if (!string.IsNullOrWhiteSpace(renewKey))
                        {
                            
                            bool flag = false;
                            
                            
                            
                            // Confirmation is tried up to three times and stops at the first
                            // success; three failures abort the payment and leave the old key in
                            // the file.
                            for (int i = 3; i > 0; i--)
                            {
                               flag = AU013(url, mchtNo, termNo, renewKey);
                                if (flag)
                                {
                                    break;
                                }
                            }
                            if (flag == true)
                            {
                                //写入INI
                                BankIniFileHelper.SetLocalSysParam("info", "sKey", renewKey, Application.StartupPath + "\\bankinfos427.ini");
                                BankIniFileHelper.SetLocalSysParam("info", "sdate", reqDate, Application.StartupPath + "\\bankinfos427.ini");
                                sKey = renewKey;
                                GLog.WriteLog("密钥更新成功！后台密钥已更新");
                            }
                            else
                            {
                                GLog.WriteLog("密钥更新确认失败");
                                callBackAction(2, "付款失败，密钥更新确认失败");
                                return;
                            }
                        }

                        else
                        {
                            GLog.WriteLog("密钥获取失败");
                            callBackAction(2, "付款失败，密钥获取失败");
                            return;
                        }
                    }
                    // Last guard against a blank key. For example, an INI value of only spaces is
                    // not equal to the empty string that triggers the download, and it reaches
                    // this point when no renewal replaced it.
                    if (string.IsNullOrWhiteSpace(sKey))
                    {
                        GLog.WriteLog("密钥缺失");
                        callBackAction(2, "付款失败，密钥缺失");
                        return;
                    }
                    //获取当前TimeStamp
                    long timeStamp = GetTimeStamp427();

                    

                    //交易数据明文
                    Data427 data = new Data427();
                    // The plaintext carries the gps value and the order: FlowNo as order number,
                    // Amount in its default string form rather than in cents as in the refund, and
                    // the scanned PayCode.
                    data.gps = gpsinfo;
                    data.transData = new TransData427();
                    data.transData.orderNo = input.FlowNo;
                    data.transData.amt = input.Amount.ToString();
                    data.transData.qrCode = input.PayCode;

                    //交易数据明文序列化
                    string dataPlain = HttpClient.SerializeObject(data);
                    GLog.WriteLog("数据明文：" + dataPlain.ToString());
                    //密钥加密交易数据
                    IntPtr strData = Marshal.AllocHGlobal(2048);
                    // The native DataEncrypt writes the ciphertext into a 2048-byte unmanaged
                    // buffer and returns 0 on success. The buffer is freed on the error path and,
                    // after being read as a null-terminated ANSI string, on the success path too.
                    int iRet = PayOperation.CCBMisSdk_DataEncrypt(dataPlain, sKey, strData, 2048);
                    if (iRet != 0)
                    {
                        GLog.WriteLog("支付加密失败");
                        Marshal.FreeHGlobal(strData);
                        callBackAction(2, "付款失败，支付加密失败");
                        return;
                    }
                    //密文数据
                    string dataEncryptd = Marshal.PtrToStringAnsi(strData);
                    Marshal.FreeHGlobal(strData);

                    //密钥对原始报文签名
                    IntPtr strSign = Marshal.AllocHGlobal(128);
                    // The signature covers the timestamp digits followed by the ciphertext, and
                    // the body carries the same timestamp value, so the request sends exactly what
                    // was signed.
                    string charToBeSigned = timeStamp + dataEncryptd;
                    // Signing uses its own 128-byte buffer and the same session key, with the same
                    // rule as encryption: a non-zero return fails the payment.
                    iRet = PayOperation.CCBMisSdk_DataSign(charToBeSigned, sKey, strSign, 128);
                    if (iRet != 0)
                    {
                        GLog.WriteLog("支付签名失败");
                        Marshal.FreeHGlobal(strSign);
                        callBackAction(2, "付款失败，支付签名失败");
                        return;
                    }

                    //签名值
                    string sign = Marshal.PtrToStringAnsi(strSign);
                    Marshal.FreeHGlobal(strSign);

                    //在此基础上按需再拼合其他特殊字段，都拼完毕后转成Json字符串并将其作为报文体发给后台
                    JSONBody427 body = new JSONBody427();
                    // PY001 marks the payment request. The merchant, terminal, timestamp and
                    // signature travel as plain JSON fields beside the encrypted data.
                    body.txnCode = "PY001";
                    body.apiVer = "1.2.0";
                    body.mchtNo = mchtNo;
                    body.termNo = termNo;
                    body.timeStamp = timeStamp;
                    body.data = dataEncryptd;
                    body.sign = sign;

                    string reqBody = HttpClient.SerializeObject(body);
                    GLog.WriteLog("请求接口地址：" + url);
                    GLog.WriteLog("请求报文：" + reqBody.ToString());
                    // HttpReqJson posts the JSON body; 60 is passed as its last argument here and
                    // on every poll.
                    string respJsonStr = HttpClient.HttpReqJson(url, reqBody, 60);
                    GLog.WriteLog("响应报文：" + respJsonStr);

                    // An empty or null response is reported as no response before any
                    // deserialization is attempted.
                    if (string.IsNullOrEmpty(respJsonStr))
                    {
                        GLog.WriteLog("付款失败！银行接口没有响应信息");
                        callBackAction(2, "付款失败！银行接口没有响应信息");
                        return;
                    }

                    // A reply that does not turn into a JSONBody427 is reported as a parse
                    // failure.
                    JSONBody427 res = HttpClient.DeserializeObject<JSONBody427>(respJsonStr);
                    if (res == null)
                    {
                        GLog.WriteLog("应答报文解析失败");
                        callBackAction(2, "付款失败！应答报文解析失败");
                        return;
                    }
                    //判断数据包里是否有错误信息
                    if (!string.IsNullOrEmpty(respJsonStr) && respJsonStr != "")
                    {
                        // retCode 00 is final success, 02 means the payment is still pending and
                        // switches to polling, and any other code fails with the code and the
                        // bank's message.
                        string respCode = res.retCode.ToString();
                        string retErrMsg = res.retErrMsg.ToString();
                        if (respCode == "00")
                        {
                            string traceNo = res.traceNo == null ? "" : res.traceNo.ToString();
                            GLog.WriteLog("付款成功！");

                            // Success returns FlowNo and the bank's traceNo joined by a slash,
                            // with an empty traceNo when the reply has none; the query method
                            // returns the same shape.
                            callBackAction(1, input.FlowNo + "/" + traceNo);
                            return;
                        }
                        else if (respCode == "02")
                        {
                            // The pending branch builds a QR001 query that names only the order
                            // number, with a new timestamp, and encrypts and signs it exactly like
                            // the payment.
                            timeStamp = GetTimeStamp427();
                            //交易数据明文
                            Data427 QR001 = new Data427();
                            QR001.gps = gpsinfo;
                            QR001.transData = new TransData427();
                            QR001.transData.orderNo = input.FlowNo;

                            //交易数据明文序列化
                            dataPlain = HttpClient.SerializeObject(QR001);

                            //密钥加密交易数据
                            strData = Marshal.AllocHGlobal(2048);
                            iRet = PayOperation.CCBMisSdk_DataEncrypt(dataPlain, sKey, strData, 2048);
                            if (iRet != 0)
                            {
                                GLog.WriteLog("查询加密失败");
                                Marshal.FreeHGlobal(strData);
                                callBackAction(2, "付款失败，查询加密失败");
                                return;
                            }
                            //密文数据
                            dataEncryptd = Marshal.PtrToStringAnsi(strData);
                            Marshal.FreeHGlobal(strData);

                            //密钥对原始报文签名
                            strSign = Marshal.AllocHGlobal(128);
                            charToBeSigned = timeStamp + dataEncryptd;
                            iRet = PayOperation.CCBMisSdk_DataSign(charToBeSigned, sKey, strSign, 128);
                            if (iRet != 0)
                            {
                                GLog.WriteLog("签名失败");
                                Marshal.FreeHGlobal(strSign);
                                callBackAction(2, "付款失败，查询签名失败");
                                return;
                            }

                            //签名值
                            sign = Marshal.PtrToStringAnsi(strSign);
                            Marshal.FreeHGlobal(strSign);

                            // The query body is serialized once into dataPlain and re-sent
                            // unchanged on every poll, so all polls carry the same timestamp and
                            // signature.
                            dataPlain = HttpClient.SerializeObject(new JSONBody427
                            {
                                txnCode = "QR001",
                                apiVer = "1.2.0",
                                mchtNo = mchtNo,
                                termNo = termNo,
                                timeStamp = timeStamp,
                                data = dataEncryptd,
                                sign = sign,
                            });

                            // i counts polls; the first query goes out at once and each later one
                            // waits three seconds.
                            long i = 0;
                            do
                            {
                                if (i != 0)
                                {
                                    Thread.Sleep(3 * 1000);
                                }
                                GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始查询");
                                i++;
                                callBackAction(0, "正在等待用户支付...");
                                GLog.WriteLog("请求接口地址：" + url);
                                GLog.WriteLog("请求报文：" + dataPlain.ToString());
                                respJsonStr = HttpClient.HttpReqJson(url, dataPlain, 60);

                                GLog.WriteLog("响应报文：" + respJsonStr);
                                if ((!string.IsNullOrEmpty(respJsonStr)) && respJsonStr != "")
                                {
                                    JSONBody427 resQR001 = HttpClient.DeserializeObject<JSONBody427>(respJsonStr);

                                    if (resQR001 == null)
                                    {
                                        GLog.WriteLog("应答报文解析失败");
                                        callBackAction(2, "付款失败！应答报文解析失败");
                                        return;
                                    }
                                    respCode = resQR001.retCode.ToString();
                                    retErrMsg = resQR001.retErrMsg.ToString();
                                    if (respCode == "00")
                                    {
                                        GLog.WriteLog("QR001查询成功，开始解包获取原支付交易状态");

                                        //密钥解密交易数据
                                        IntPtr strDatas = Marshal.AllocHGlobal(2048);
                                        // A successful QR001 reply carries its own encrypted data.
                                        // It is decrypted with the same session key into a
                                        // 2048-byte buffer to read the original payment's
                                        // statusCode.
                                        int iRets = PayOperation.CCBMisSdk_DataDecrypt(resQR001.data, sKey, strDatas, 2048);
                                        if (iRets != 0)
                                        {
                                            GLog.WriteLog("解包获取原支付交易状态失败");
                                            Marshal.FreeHGlobal(strDatas);
                                            callBackAction(2, "付款失败！银行接口响应：" + respCode + retErrMsg);
                                            return;
                                        }
                                        //解密数据
                                        string dataDecrypted = Marshal.PtrToStringAnsi(strDatas);
                                        Marshal.FreeHGlobal(strDatas);

                                        GLog.WriteLog("解包数据：" + dataDecrypted);

                                        Data427 resDatas = HttpClient.DeserializeObject<Data427>(dataDecrypted);
                                        if (resDatas == null)
                                        {
                                            // continue inside a do-while jumps to the loop
                                            // condition, so after an undecodable payload or a
                                            // pending status an operator cancel can still stop the
                                            // loop before the next wait.
                                            continue;
                                        }

                                        // statusCode 00 means paid, 02 means still paying and
                                        // keeps polling, and anything else ends the payment as
                                        // failed with that code.
                                        if (resDatas.transData.statusCode.Equals("00"))
                                        {
                                            string traceNo = resQR001.traceNo == null ? "" : resQR001.traceNo.ToString();
                                            GLog.WriteLog("付款成功！");
                                            callBackAction(1, input.FlowNo + "/" + traceNo);

                                            return;
                                        }
                                        else if (resDatas.transData.statusCode.Equals("02"))
                                        {
                                            GLog.WriteLog("QR001结果查询成功，原支付交易支付中，【继续轮询】");

                                            continue;
                                        }
                                        else
                                        {
                                            GLog.WriteLog("付款失败！银行接口响应原支付交易状态：" + resDatas.transData.statusCode.ToString());
                                            callBackAction(2, "付款失败！银行接口响应原支付交易状态：" + resDatas.transData.statusCode.ToString());
                                            return;
                                        }
                                    }
                                    else if (respCode == "02")
                                    {
                                        // A retCode of 02 on the query itself is also treated as
                                        // still waiting for the customer.
                                        callBackAction(0, "正在等待用户支付...");
                                        continue;
                                    }
                                    else
                                    {
                                        GLog.WriteLog("付款失败！银行接口响应：" + respCode + retErrMsg);
                                        callBackAction(2, "付款失败！银行接口响应：" + respCode + retErrMsg);
                                        return;
                                    }
                                }
                                else
                                {
                                    // An empty reply during polling ends the payment at once
                                    // instead of retrying.
                                    GLog.WriteLog("付款失败！银行接口没有响应信息");
                                    callBackAction(2, "付款失败！银行接口没有响应信息");
                                    return;
                                }
                            } while (!Config.IsCancelPay);
                            // Reached only when Config.IsCancelPay stops the loop. The operator
                            // first sees a progress message and then the failure result; no
                            // request is sent to the bank for the pending order.
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;

                        }
                        else
                        {
                            GLog.WriteLog("付款失败！银行接口响应：" + respCode + retErrMsg);
                            callBackAction(2, "付款失败！银行接口响应：" + respCode + retErrMsg);
                            return;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions from parsing the key date, the native calls, HTTP or JSON end
                    // here as a failure callback.
                    callBackAction(2, "付款失败！" + "执行[HNCCBPay]时出错" + ex.Message);
                    GLog.WriteLog("执行[HNCCBPay]时出错" + ex.Message);
                }
            };
            // As with the refund, the work is started asynchronously and the method returns before
            // any result is known.
            action.BeginInvoke("", null, null);
        }




        /// <summary>
        /// 河南建行MIS查询订单
        /// </summary>
        public static void HNCCBQPay(BankParm input, Act callBackAction)
        {
            // The same callback requirement as in the other two methods.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The query polls QR001 for an order and uses the cached sKey exactly as stored.
            // Unlike the payment, it neither downloads nor renews the key, and it does not check
            // the url or the merchant and terminal numbers first.
            Action<string> action = delegate (string str)
            {
                try
                {
                    GLog.WriteLog("开始组装查询接口数据！");
                    //*******获取环境ini文件配置信息****
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("Info", "mchtNo"
                        , "", Application.StartupPath + "\\bankinfos427.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("Info", "termNo"
                      , "", Application.StartupPath + "\\bankinfos427.ini");
                    string authCode = BankIniFileHelper.GetLocalSysParam("Info", "authCode"
                     , "", Application.StartupPath + "\\bankinfos427.ini");
                    string sKey = BankIniFileHelper.GetLocalSysParam("Info", "sKey"
                   , "", Application.StartupPath + "\\bankinfos427.ini");
                    string sdate = BankIniFileHelper.GetLocalSysParam("Info", "sdate"
                    , "20010101", Application.StartupPath + "\\bankinfos427.ini");
                    string url = BankIniFileHelper.GetLocalSysParam("Info", "url"
                    , "https://smartpos.ccb.com/mis/misapi", Application.StartupPath + "\\bankinfos427.ini");
                    string gpsinfo = BankIniFileHelper.GetLocalSysParam("Info", "gps"
                    , "22.534530,114.029940", Application.StartupPath + "\\bankinfos427.ini");


                    //获取当前TimeStamp
                    long timeStamp = GetTimeStamp427();


                    //交易数据明文
                    Data427 data = new Data427();
                    data.gps = gpsinfo;
                    data.transData = new TransData427();
                    //input.Memo里保存流水号

                    data.transData.orderNo = input.Memo;

                    //交易数据明文序列化
                    string dataPlain = HttpClient.SerializeObject(data);
                    GLog.WriteLog("数据明文：" + dataPlain.ToString());
                    //密钥加密交易数据
                    IntPtr strData = Marshal.AllocHGlobal(2048);
                    // Encryption and signing follow the payment method exactly: a 2048-byte
                    // ciphertext buffer and a 128-byte signature buffer, each freed on every path.
                    int iRet = PayOperation.CCBMisSdk_DataEncrypt(dataPlain, sKey, strData, 2048);
                    if (iRet != 0)
                    {
                        GLog.WriteLog("查询加密失败");
                        Marshal.FreeHGlobal(strData);
                        callBackAction(2, "付款失败，查询加密失败");
                        return;
                    }
                    //密文数据
                    string dataEncryptd = Marshal.PtrToStringAnsi(strData);
                    Marshal.FreeHGlobal(strData);

                    //密钥对原始报文签名
                    IntPtr strSign = Marshal.AllocHGlobal(128);
                    string charToBeSigned = timeStamp + dataEncryptd;
                    iRet = PayOperation.CCBMisSdk_DataSign(charToBeSigned, sKey, strSign, 128);
                    if (iRet != 0)
                    {
                        GLog.WriteLog("查询签名失败");
                        Marshal.FreeHGlobal(strSign);
                        callBackAction(2, "付款失败，查询签名失败");
                        return;
                    }

                    //签名值
                    string sign = Marshal.PtrToStringAnsi(strSign);
                    Marshal.FreeHGlobal(strSign);
                    //在此基础上按需再拼合其他特殊字段，都拼完毕后转成Json字符串并将其作为报文体发给后台
                    JSONBody427 body = new JSONBody427();
                    body.txnCode = "QR001";
                    body.apiVer = "1.2.0";
                    body.mchtNo = mchtNo;
                    body.termNo = termNo;
                    body.timeStamp = timeStamp;
                    body.data = dataEncryptd;
                    body.sign = sign;


                    // The body is serialized once before the loop, so each poll re-sends the same
                    // timestamp and signature.
                    string reqBody = HttpClient.SerializeObject(body);
                    //查询结果
                    long i = 0;
                    // Each pass waits three seconds, except the first, posts the query, then
                    // either ends on a final answer or continues to the cancel check. retCode 02,
                    // retCode 00 with a decrypted statusCode of 02, and a decrypted payload that
                    // does not parse all count as pending.
                    do
                    {
                        if (i != 0)
                        {
                            Thread.Sleep(3 * 1000);
                        }

                        GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始查询");
                        i++;

                        callBackAction(0, "正在等待用户支付...");
                        GLog.WriteLog("请求接口地址：" + url);
                        GLog.WriteLog("请求报文：" + reqBody.ToString());
                        string respJsonStr = HttpClient.HttpReqJson(url, reqBody, 60);
                        GLog.WriteLog("响应报文：" + respJsonStr);
                        if ((!string.IsNullOrEmpty(respJsonStr)) && respJsonStr != "")
                        {
                            JSONBody427 resQR001 = HttpClient.DeserializeObject<JSONBody427>(respJsonStr);

                            if (resQR001 == null)
                            {
                                GLog.WriteLog("应答报文解析失败");
                                callBackAction(2, "付款失败！应答报文解析失败");
                                return;
                            }
                            string respCode = resQR001.retCode.ToString();
                            string retErrMsg = resQR001.retErrMsg.ToString();
                            if (respCode == "00")
                            {

                                GLog.WriteLog("QR001查询成功，开始解包获取原支付交易状态");

                                //密钥解密交易数据
                                IntPtr strDatas = Marshal.AllocHGlobal(2048);
                                // Decryption reuses iRet; a non-zero result fails the query with
                                // the reply's retCode and message.
                                iRet = PayOperation.CCBMisSdk_DataDecrypt(resQR001.data, sKey, strDatas, 2048);
                                if (iRet != 0)
                                {
                                    GLog.WriteLog("解包获取原支付交易状态失败");
                                    Marshal.FreeHGlobal(strDatas);
                                    callBackAction(2, "付款失败！银行接口响应：" + respCode + retErrMsg);
                                    return;
                                }
                                //解密数据
                                string dataDecrypted = Marshal.PtrToStringAnsi(strDatas);
                                Marshal.FreeHGlobal(strDatas);

                                GLog.WriteLog("解包数据：" + dataDecrypted);

                                Data427 resDatas = HttpClient.DeserializeObject<Data427>(dataDecrypted);
                                if (resDatas == null)
                                {
                                    continue;
                                }

                                if (resDatas.transData.statusCode.Equals("00"))
                                {
                                    string traceNo = resQR001.traceNo == null ? "" : resQR001.traceNo.ToString();
                                    GLog.WriteLog("付款成功！");
                                    // The result pairs this call's FlowNo, not the Memo order
                                    // number, with the bank's traceNo, or an empty string when
                                    // traceNo is missing.
                                    callBackAction(1, input.FlowNo + "/" + traceNo);
                                    return;

                                }
                                else if (resDatas.transData.statusCode.Equals("02"))
                                {
                                    GLog.WriteLog("QR001结果查询成功，原支付交易支付中，【继续轮询】");

                                    continue;
                                }
                                else
                                {
                                    GLog.WriteLog("付款失败！银行接口响应原支付交易状态：" + resDatas.transData.statusCode.ToString());
                                    callBackAction(2, "付款失败！银行接口响应原支付交易状态：" + resDatas.transData.statusCode.ToString());
                                    return;
                                }
                            }
                            else if (respCode == "02")
                            {
                                callBackAction(0, "正在等待用户支付...");
                                continue;
                            }
                            else
                            {
                                GLog.WriteLog("付款失败！银行接口响应：" + respCode + retErrMsg);
                                callBackAction(2, "付款失败！银行接口响应：" + respCode + retErrMsg);
                                return;
                            }
                        }
                        else
                        {
                            // An empty reply ends the query at once instead of retrying.
                            GLog.WriteLog("付款失败！银行接口没有响应信息");
                            callBackAction(2, "付款失败！银行接口没有响应信息");
                            return;
                        }
                    } while (!Config.IsCancelPay);
                    // Reached only when the cancel flag stops the loop. No return follows because
                    // the delegate ends here anyway.
                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                    GLog.WriteLog("操作员取消交易.");
                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");


                }
                catch (Exception ex)
                {
                    // Any exception becomes a failure callback naming HNCCBQPay, and the same text
                    // is logged.
                    callBackAction(2, "支付订单查询失败！" + "执行[HNCCBQPay]时出错" + ex.Message);
                    GLog.WriteLog("执行[HNCCBQPay]时出错" + ex.Message);
                }
            };
            // The query runs asynchronously like the other operations; its result arrives only
            // through the callback.
            action.BeginInvoke("", null, null);
        }



        #endregion


    }
}
