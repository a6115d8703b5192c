/*
 * Runs barcode payments, payment-status polling and refunds against a gateway reached over a raw
 * TCP socket. Each public method runs its work in a delegate started with BeginInvoke, so it
 * returns at once and reports through the Act callback from a worker thread. Each call reads
 * settings from an INI file and builds a dictionary of request fields. It signs them by
 * MD5-hashing the helper-built link string with the configured key appended, serialises the
 * dictionary to JSON and writes it to a fresh TcpClient. Replies are routed on their SUCCESS and
 * PAYRESULT codes, and polling loops re-query every three seconds until a final code arrives or
 * Config.IsCancelPay is set. HideSignKey keeps the key out of logged signing text.
 */
using COM.CCB.EnDecryptAlgorithm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Common;
using EVMETOR.ELSA;
using EVMETOR.UnionPay.SwiftPass;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        /// <summary>
        /// Starts a barcode payment for input.PayCode and, if the gateway answers "IN", keeps
        /// querying the same OUTORDERID until the payment settles. The callback gets 1 with
        /// "orderid/amountInCents" on success and 2 with a message on any failure or cancel; this
        /// method never invokes it with 0.
        /// </summary>
        public static void CCBPay_ydpos(BankParm input, Act callBackAction)
        {
            // Checked on the caller's thread so the caller gets the exception directly; once
            // inside the worker delegate, the callback is the only channel back to the caller.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // BeginInvoke queues this delegate on a worker thread with no completion callback or
            // state, so the method returns before any file or socket work happens and every result
            // arrives through callBackAction.
            new Action<string>(delegate (string str)
            {
                GLog.WriteLog_ydpos("交易开始");

                // The default settings file sits in the application base directory; it is replaced
                // by a per-store file only when MerchantNo carries the marker tested below.
                string fullpath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo423.ini";
                string merchantno = input.MerchantNo;
                GLog.WriteLog_ydpos("BankParm.MerchantNo ：" + merchantno);

                // A marked merchant number selects a per-store file: "MobileShopZB#0012" splits on
                // '#' into ["MobileShopZB", "0012"], giving bankinfo423_0012.ini. "MobileShopZB#"
                // yields an empty second part and fails with code 2 before any settings are read.
                if (merchantno.Contains("MobileShopZB#"))
                {
                    string[] lstmerchantno = input.MerchantNo.Split('#');

                    if (!string.IsNullOrEmpty(lstmerchantno[1]) && lstmerchantno[1] != "")
                    {
                        GLog.WriteLog_ydpos("BankParm.MerchantNo 传门店编号：" + lstmerchantno[1]);
                    }
                    else
                    {
                        callBackAction.Invoke(2, "付款失败，BankParm.MerchantNo门店编号为空，请联系星食客移动POS研发");
                        GLog.WriteLog_ydpos("付款失败，BankParm.MerchantNo门店编号为空，请联系星食客移动POS研发");
                        return;
                    }

                    fullpath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo423_" + lstmerchantno[1] + ".ini";
                }

                GLog.WriteLog_ydpos("配置文件：" + fullpath);

                // Everything from here on, including socket I/O and JSON parsing, is covered by
                // the outer catch, which reports any unexpected exception as failure code 2.
                try
                {
                    // All six keys come from the [info] section with an empty default, so a
                    // missing key arrives as an empty string and is rejected by the checks that
                    // follow, in this order.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "URL", "", fullpath);
                    string port = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", fullpath);
                    string mchtid = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", fullpath);
                    string posid = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", fullpath);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", fullpath);
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", fullpath);

                    // Each check reports only the first missing setting and stops; the file path
                    // is appended so the operator can tell which per-store file to fix.
                    string addr = url;
                    if (string.IsNullOrEmpty(addr))
                    {
                        callBackAction.Invoke(2, "付款失败，URL地址为空，请检查配置文件" + fullpath);
                        GLog.WriteLog_ydpos("付款失败，URL地址为空，请检查配置文件" + fullpath);
                        return;
                    }
                    if (string.IsNullOrEmpty(port))
                    {
                        callBackAction.Invoke(2, "付款失败，端口PORT为空，请检查配置文件" + fullpath);
                        GLog.WriteLog_ydpos("付款失败，端口PORT为空，请检查配置文件" + fullpath);
                        return;
                    }

                    if (string.IsNullOrEmpty(mchtid))
                    {
                        callBackAction.Invoke(2, "付款失败，商户代码MCHTID为空，请检查配置文件" + fullpath);
                        GLog.WriteLog_ydpos("付款失败，商户代码MCHTID为空，请检查配置文件" + fullpath);
                        return;
                    }

                    if (string.IsNullOrEmpty(posid))
                    {
                        callBackAction.Invoke(2, "付款失败，柜台代码POSID为空，请检查配置文件" + fullpath);
                        GLog.WriteLog_ydpos("付款失败，柜台代码POSID为空，请检查配置文件" + fullpath);
                        return;
                    }

                    if (string.IsNullOrEmpty(branchid))
                    {
                        callBackAction.Invoke(2, "付款失败，分行代码BRANCHID为空，请检查配置文件" + fullpath);
                        GLog.WriteLog_ydpos("付款失败，分行代码BRANCHID为空，请检查配置文件" + fullpath);
                        return;
                    }

                    if (string.IsNullOrEmpty(key))
                    {
                        callBackAction.Invoke(2, "付款失败，签名Key为空，请检查配置文件" + fullpath);
                        GLog.WriteLog_ydpos("付款失败，签名Key为空，请检查配置文件" + fullpath);
                        return;
                    }

                    // NTIME uses the local clock in yyyyMMddHHmmss form, fourteen digits; it is
                    // recomputed for every query so each signed request carries its own time.
                    string nTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // A non-numeric PORT throws FormatException here, which the outer catch turns
                    // into a failure callback.
                    int port_int = Convert.ToInt32(port);

                    //组装条码支付接口数据
                    Dictionary<string, string> strList = new Dictionary<string, string>();
                    strList.Add("MCHTID", mchtid);
                    strList.Add("POSID", posid);
                    strList.Add("BRANCHID", branchid);
                    // AUTH_CODE carries the customer's barcode from input.PayCode, and OUTORDERID
                    // is input.FlowNo, the same id the follow-up status queries send.
                    strList.Add("AUTH_CODE", input.PayCode);
                    strList.Add("OUTORDERID", input.FlowNo);
                    // The amount is sent in cents: Convert.ToInt32 rounds Amount*100 to the
                    // nearest integer, so 12.34 becomes "1234". The success message recomputes the
                    // same expression, so both figures agree.
                    strList.Add("AMOUNT", Convert.ToInt32(input.Amount * 100).ToString());
                    strList.Add("FUNCODE", "SST003");
                    strList.Add("NTIME", nTime);

                    // Every request in this file calls the helper with the same arguments, so
                    // payment, query and refund signatures are built the same way.
                    string signStr = AlipaySignature.CreateLinkString_new4(strList, true, false, Encoding.UTF8);
                    // "&" plus the key goes only into the text that is hashed, not into the
                    // dictionary, so the key is never part of the JSON body.
                    signStr += "&" + key;
                    GLog.WriteLog_ydpos("接口地址：" + addr);
                    GLog.WriteLog_ydpos("端口：" + port);
                    string requestStr = signStr.ToString();
                    // The signing text contains the key, so it is logged only after HideSignKey
                    // masks it.
                    GLog.WriteLog("MD5加签串：" + HideSignKey(requestStr, key));

                    string sign = MD5Util.GetMD5(requestStr.ToString(), "utf-8").ToLower(); ;
                    // SIGN is added after hashing, so it is not part of its own input; it is the
                    // only field the gateway receives that was not signed.
                    strList.Add("SIGN", sign);
                    //发送请求json
                    string contentStr = HttpClient.SerializeObject_new(strList);

                    #region 1、发送条码支付流水
                    string returnStr = string.Empty;

                    // One TcpClient per request: each connection carries exactly one request and
                    // one reply and is closed on both the normal path and the exception path.
                    TcpClient sender = new TcpClient();
                    try
                    {
                        // Connect throws on name-resolution or connection failure, and the inner
                        // catch reports that with the raw exception message.
                        sender.Connect(url, port_int);

                        if (!sender.Connected)
                        {
                            GLog.WriteLog_ydpos("建立Socket通信失败！");
                            callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
                            return;
                        }

                        // Both variables hold the stream of the same connection; one is used for
                        // the write and the other for the read.
                        NetworkStream networkStream = sender.GetStream();
                        NetworkStream stream = sender.GetStream();

                        // Send the data through the socket.

                        byte[] keyBytes = Encoding.GetEncoding("UTF-8").GetBytes(contentStr.ToString());
                        // SendTimeout and ReadTimeout are both 30 000 ms, bounding each blocking
                        // write and read on this connection.
                        sender.SendTimeout = 30000;
                        networkStream.Write(keyBytes, 0, keyBytes.Length);
                        GLog.WriteLog_ydpos("向服务发送消息：" + contentStr.ToString());

                        //响应数据
                        stream.ReadTimeout = 30000;
                        // ReadJsonReply turns the bytes on the stream into the reply text; an
                        // empty result is treated further down as a failed payment.
                        returnStr = ReadJsonReply(stream);

                        sender.Close();
                        GLog.WriteLog_ydpos("服务响应数据：" + returnStr);

                    }
                    catch (Exception ex)
                    {
                        // Closing here as well releases the socket when Connect, Write or the read
                        // throws; the callback then gets code 2 with the raw exception message.
                        sender.Close();

                        GLog.WriteLog_ydpos("支付异常！" + ex.Message);
                        callBackAction.Invoke(2, ex.Message);
                        return;
                    }

                    //解析报文
                    string res = returnStr;
                    if (string.IsNullOrEmpty(res))
                    {
                        callBackAction.Invoke(2, "支付接口返回信息为空，付款失败");
                        GLog.WriteLog_ydpos("支付接口返回信息为空，付款失败");
                        return;
                    }
                    // The reply must parse as a JSON object; anything else throws here and ends in
                    // the outer catch as a failure.
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(res.ToString());
                    // A reply without SUCCESS makes the indexer return null and ToString throw,
                    // which also lands in the outer catch.
                    string success = jobj["SUCCESS"].ToString();
                    // On the first reply "00" is immediate success and "IN" starts polling. "A0"
                    // is reported as a signature failure, while "EE" and every other code report
                    // the gateway's ADDI text.
                    if (success == "00")
                    {
                        string oid = jobj["ORDERID"].ToString();
                        // The success result is "ORDERID/cents", for example "123456/1234"; the
                        // refund method reads the same two values from the second and third
                        // '/'-separated parts of its Memo.
                        callBackAction.Invoke(1, oid + "/" + Convert.ToInt32(input.Amount * 100).ToString());

                        return;
                    }
                    else if (success == "IN")
                    {
                        // num counts query rounds and is used only for the log text and to skip
                        // the sleep before the first query.
                        long num = 0;
                        do
                        {
                            // The first query goes out right after the "IN" reply; every later one
                            // waits 3000 ms, so queries are three seconds plus one round trip
                            // apart.
                            if (num != 0)
                            {
                                Thread.Sleep(3000);
                            }
                            GLog.WriteLog_ydpos("需要进行第" + (num + 1).ToString() + "次轮询，开始组装查询接口数据");
                            num += 1;

                            // A fresh timestamp and a freshly built dictionary each round give
                            // every query its own NTIME and a matching SIGN.
                            nTime = DateTime.Now.ToString("yyyyMMddHHmmss");

                            //组装条码支付查询参数
                            strList = new Dictionary<string, string>();
                            strList.Add("MCHTID", mchtid);
                            strList.Add("POSID", posid);
                            strList.Add("BRANCHID", branchid);
                            // The query sends input.FlowNo as OUTORDERID, the same id as the
                            // payment request, with FUNCODE SST002 and no AUTH_CODE.
                            strList.Add("OUTORDERID", input.FlowNo);
                            strList.Add("AMOUNT", Convert.ToInt32(input.Amount * 100).ToString());
                            strList.Add("FUNCODE", "SST002");
                            strList.Add("NTIME", nTime);

                            signStr = AlipaySignature.CreateLinkString_new4(strList, true, false, Encoding.UTF8);

                            signStr += "&" + key;

                            GLog.WriteLog_ydpos("接口地址：" + addr);
                            GLog.WriteLog_ydpos("端口：" + port);

                            requestStr = signStr.ToString();
                            GLog.WriteLog_ydpos("MD5加签串：" + HideSignKey(requestStr, key));

                            sign = MD5Util.GetMD5(requestStr.ToString(), "utf-8").ToLower(); ;
                            strList.Add("SIGN", sign);

                            contentStr = HttpClient.SerializeObject_new(strList);

                            #region 2、查询条码支付流水
                            returnStr = string.Empty;

                            // Each poll opens and closes its own connection, exactly as the
                            // payment request did.
                            sender = new TcpClient();
                            try
                            {
                                sender.Connect(url, port_int);
                                if (!sender.Connected)
                                {
                                    GLog.WriteLog_ydpos("建立Socket通信失败！");
                                    callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
                                    return;
                                }

                                NetworkStream networkStream = sender.GetStream();
                                NetworkStream stream = sender.GetStream();

                                // Send the data through the socket.

                                byte[] keyBytes = Encoding.GetEncoding("UTF-8").GetBytes(contentStr.ToString());
                                sender.SendTimeout = 30000;
                                networkStream.Write(keyBytes, 0, keyBytes.Length);
                                GLog.WriteLog_ydpos("向服务发送消息：" + contentStr.ToString());

                                //响应数据
                                stream.ReadTimeout = 30000;
                                returnStr = ReadJsonReply(stream);

                                sender.Close();
                                GLog.WriteLog_ydpos("服务响应数据：" + returnStr);

                            }
                            catch (Exception ex)
                            {
                                sender.Close();

                                GLog.WriteLog_ydpos("支付查询异常！" + ex.Message);
                                // A connection or read failure during polling ends the whole
                                // payment as failed; the round is not retried.
                                callBackAction.Invoke(2, ex.Message);
                                return;
                            }

                            //解析报文
                            res = returnStr;
                            if (string.IsNullOrEmpty(res))
                            {
                                callBackAction.Invoke(2, "支付查询接口返回信息为空，付款失败");
                                GLog.WriteLog_ydpos("支付查询接口返回信息为空，付款失败");
                                return;
                            }
                            jobj = (JObject)JsonConvert.DeserializeObject(res.ToString());
                            success = jobj["SUCCESS"].ToString();
                            // Query replies are judged on two fields: SUCCESS must be "00" before
                            // PAYRESULT is read, and the payment succeeds only when both are "00";
                            // "IN" in either field keeps polling.
                            if (success == "00")
                            {
                                // A missing PAYRESULT throws here and is reported by the outer
                                // catch as failure code 2.
                                string payres = jobj["PAYRESULT"].ToString();
                                if (payres == "00")
                                {
                                    string oid = jobj["ORDERID"].ToString();
                                    callBackAction.Invoke(1, oid + "/" + Convert.ToInt32(input.Amount * 100).ToString());

                                    return;
                                }
                                else if (payres == "IN")
                                {
                                    GLog.WriteLog_ydpos("正在等待用户支付....");
                                    // continue in a do-while jumps to the loop condition, so a
                                    // cancel set in the meantime ends the loop before the next
                                    // sleep.
                                    continue;
                                }
                                else if (payres == "A0")
                                {
                                    // "A0" in PAYRESULT is reported as a signature failure without
                                    // reading ADDI.
                                    callBackAction.Invoke(2, "付款失败！通信响应码：" + payres + "签名失败");
                                    return;
                                }
                                else
                                {
                                    string addi = jobj["ADDI"].ToString();
                                    callBackAction.Invoke(2, "付款失败！通信响应码：" + payres + "/" + addi);
                                    return;
                                }
                            }
                            else if (success == "IN")
                            {
                                GLog.WriteLog_ydpos("正在等待用户支付....");
                                continue;
                            }
                            else
                            {
                                // Any other SUCCESS code ends polling with the gateway's ADDI text
                                // appended after the code.
                                string addi = jobj["ADDI"].ToString();
                                callBackAction.Invoke(2, "付款失败！通信响应码：" + success + "/" + addi);
                                return;
                            }

                            #endregion 2、查询条码支付流水

                        } while (!Config.IsCancelPay);

                        // Reached only after a pending reply, when Config.IsCancelPay is true at
                        // the end of a round; the payment is then reported as failed with code 2.
                        GLog.WriteLog_ydpos("操作员取消交易.");
                        callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                        return;
                    }
                    else if (success == "A0")
                    {
                        callBackAction.Invoke(2, "付款失败！银行通信响应：" + success + "/签名失败");
                        return;
                    }
                    else if (success == "EE")
                    {
                        // "EE" and the final else are handled identically; both read ADDI, and if
                        // it is missing ToString throws into the outer catch.
                        string addi = jobj["ADDI"].ToString();
                        callBackAction.Invoke(2, "付款失败！银行通信响应：" + success + "/" + addi);
                        return;
                    }
                    else
                    {
                        string addi = jobj["ADDI"].ToString();
                        callBackAction.Invoke(2, "付款失败！银行通信响应：" + success + "/" + addi);
                        return;
                    }
                    #endregion 1、发送条码支付流水
                }
                catch (Exception ex)
                {
                    // Catches settings, parsing and missing-field errors raised anywhere in the
                    // try; a '/' is appended after the exception message.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message + '/');
                    GLog.WriteLog_ydpos("执行[CCBPay_ydpos]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls the status of an earlier payment whose OUTORDERID is passed in input.Memo, using
        /// the single default INI file under Application.StartupPath. Unlike the ydpos variants, it
        /// sends progress to the callback with code 0 at the start of each round and on every "IN"
        /// PAYRESULT. It ends with 1 or 2.
        /// </summary>
        public static void CCBQPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    // URL falls back to a built-in default when absent, and the other keys default
                    // to empty and are not checked. An empty PORT therefore fails in
                    // Convert.ToInt32, while any other missing value is sent as an empty field.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "URL", "http://203.0.113.10", Application.StartupPath + "\\bankinfo423.ini");
                    string port = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", Application.StartupPath + "\\bankinfo423.ini");
                    string mchtid = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", Application.StartupPath + "\\bankinfo423.ini");
                    string posid = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", Application.StartupPath + "\\bankinfo423.ini");
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", Application.StartupPath + "\\bankinfo423.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfo423.ini");

                    string addr = url;
                    #region 查询条码支付流水
                    GLog.WriteLog("查询开始");

                    string nTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int port_int = Convert.ToInt32(port);

                    Dictionary<string, string> strList;
                    string signStr;
                    string requestStr;
                    string sign;
                    string contentStr;
                    // lpc counts query rounds and drives only the log text and the skipped sleep
                    // before the first round.
                    long lpc = 0;

                    do
                    {
                        if (lpc != 0)
                        {
                            Thread.Sleep(3000);
                        }
                        GLog.WriteLog("需要进行第" + (lpc + 1).ToString() + "次轮询，开始组装查询接口数据");
                        lpc += 1;

                        // Code 0 is a progress notice sent once per round, so a listener sees one
                        // "waiting" message per cycle, plus another when PAYRESULT is "IN".
                        callBackAction.Invoke(0, "正在等待用户支付...");

                        nTime = DateTime.Now.ToString("yyyyMMddHHmmss");


                        //组装条码支付查询参数
                        strList = new Dictionary<string, string>();
                        strList.Add("MCHTID", mchtid);
                        strList.Add("POSID", posid);
                        strList.Add("BRANCHID", branchid);
                        // OUTORDERID comes from input.Memo here rather than input.FlowNo, so
                        // querying a payment means passing its flow number in Memo.
                        strList.Add("OUTORDERID", input.Memo);
                        strList.Add("AMOUNT", Convert.ToInt32(input.Amount * 100).ToString());
                        strList.Add("FUNCODE", "SST002");
                        strList.Add("NTIME", nTime);

                        signStr = AlipaySignature.CreateLinkString_new4(strList, true, false, Encoding.UTF8);

                        signStr += "&" + key;

                        GLog.WriteLog("接口地址：" + addr);
                        GLog.WriteLog("端口：" + port);

                        requestStr = signStr.ToString();
                        GLog.WriteLog("MD5加签串：" + HideSignKey(requestStr, key));

                        sign = MD5Util.GetMD5(requestStr.ToString(), "utf-8").ToLower(); ;
                        strList.Add("SIGN", sign);

                        contentStr = HttpClient.SerializeObject_new(strList);

                        #region 2、查询条码支付流水
                        string returnStr = string.Empty;

                        TcpClient sender = new TcpClient();
                        try
                        {
                            sender.Connect(url, port_int);
                            if (!sender.Connected)
                            {
                                GLog.WriteLog("建立Socket通信失败！");
                                callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
                                return;
                            }

                            NetworkStream networkStream = sender.GetStream();
                            NetworkStream stream = sender.GetStream();

                            // Send the data through the socket.

                            byte[] keyBytes = Encoding.GetEncoding("UTF-8").GetBytes(contentStr.ToString());
                            sender.SendTimeout = 30000;
                            networkStream.Write(keyBytes, 0, keyBytes.Length);
                            GLog.WriteLog("向服务发送消息：" + contentStr.ToString());

                            //响应数据
                            stream.ReadTimeout = 30000;
                            returnStr = ReadJsonReply(stream);

                            sender.Close();
                            GLog.WriteLog("服务响应数据：" + returnStr);

                        }
                        catch (Exception ex)
                        {
                            sender.Close();

                            GLog.WriteLog("支付查询异常！" + ex.Message);
                            callBackAction.Invoke(2, ex.Message);
                            return;
                        }

                        //解析报文
                        string res = returnStr;
                        if (string.IsNullOrEmpty(res))
                        {
                            callBackAction.Invoke(2, "支付查询接口返回信息为空，付款失败");
                            GLog.WriteLog("支付查询接口返回信息为空，付款失败");
                            return;
                        }
                        // Same parsing rules as the payment reply: a non-object reply or a missing
                        // SUCCESS throws into the outer catch.
                        JObject jobj = (JObject)JsonConvert.DeserializeObject(res.ToString());
                        string success = jobj["SUCCESS"].ToString();
                        if (success == "00")
                        {
                            string payres = jobj["PAYRESULT"].ToString();
                            if (payres == "00")
                            {
                                string oid = jobj["ORDERID"].ToString();
                                callBackAction.Invoke(1, oid + "/" + Convert.ToInt32(input.Amount * 100).ToString());

                                return;
                            }
                            else if (payres == "IN")
                            {
                                callBackAction.Invoke(0, "正在等待用户支付...");
                                continue;
                            }
                            else if (payres == "A0")
                            {
                                callBackAction.Invoke(2, "付款失败！通信响应码：" + payres + "签名失败");
                                return;
                            }
                            else
                            {
                                string addi = jobj["ADDI"].ToString();
                                callBackAction.Invoke(2, "付款失败！通信响应码：" + payres + "/" + addi);
                                return;
                            }
                        }
                        else if (success == "IN")
                        {
                            // With SUCCESS "IN" the body simply ends and the loop condition is
                            // checked, which has the same effect as continue.
                            callBackAction.Invoke(0, "正在等待用户支付...");
                        }
                        else
                        {
                            string addi = jobj["ADDI"].ToString();
                            callBackAction.Invoke(2, "付款失败！通信响应码：" + success + "/" + addi);
                            return;
                        }

                        #endregion 2、查询条码支付流水
                    } while (!Config.IsCancelPay);

                    // On cancel the callback gets code 0 and then code 2 with the same text, so a
                    // listener sees the notice before the final failure.
                    callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");

                    GLog.WriteLog("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");

                    #endregion 查询条码支付流水
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("执行[CCBQPay]时出错" + ex.Message);
                    // Any exception, including a bad PORT or a malformed reply, becomes code 2
                    // with a '/' after the message.
                    callBackAction.Invoke(2, "付款失败！" + ex.Message + '/');
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Runs the same polling as CCBQPay, but picks its settings file from MerchantNo as
        /// CCBPay_ydpos does. Progress goes only to the log, and the callback receives just the
        /// final 1 or 2.
        /// </summary>
        public static void CCBQPay_ydpos(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                GLog.WriteLog_ydpos("查询开始");
                string fullpath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo423.ini";
                string merchantno = input.MerchantNo;
                GLog.WriteLog_ydpos("BankParm.MerchantNo ：" + merchantno);

                // Same per-store selection as the payment method: the part after '#' names
                // bankinfo423_<part>.ini, and an empty part fails with code 2 before any query.
                if (merchantno.Contains("MobileShopZB#"))
                {
                    string[] lstmerchantno = input.MerchantNo.Split('#');

                    if (!string.IsNullOrEmpty(lstmerchantno[1]) && lstmerchantno[1] != "")
                    {
                        GLog.WriteLog_ydpos("BankParm.MerchantNo 传门店编号：" + lstmerchantno[1]);
                    }
                    else
                    {
                        callBackAction.Invoke(2, "查询失败，BankParm.MerchantNo门店编号为空，请联系星食客移动POS研发");
                        GLog.WriteLog_ydpos("查询失败，BankParm.MerchantNo门店编号为空，请联系星食客移动POS研发");
                        return;
                    }

                    fullpath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo423_" + lstmerchantno[1] + ".ini";
                }

                GLog.WriteLog_ydpos("配置文件：" + fullpath);
                try
                {
                    // Unlike CCBPay_ydpos, the settings are not checked for emptiness here; a
                    // missing PORT fails in Convert.ToInt32 and other gaps are sent as empty
                    // fields.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "URL", "", fullpath);
                    string port = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", fullpath);
                    string mchtid = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", fullpath);
                    string posid = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", fullpath);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", fullpath);
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", fullpath);

                    string addr = url;

                    #region 查询条码支付流水

                    string nTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int port_int = Convert.ToInt32(port);

                    Dictionary<string, string> strList;
                    string signStr;
                    string requestStr;
                    string sign;
                    string contentStr;
                    long lpc = 0;

                    do
                    {
                        if (lpc != 0)
                        {
                            Thread.Sleep(3000);
                        }
                        GLog.WriteLog_ydpos("需要进行第" + (lpc + 1).ToString() + "次轮询，开始组装查询接口数据");
                        lpc += 1;

                        nTime = DateTime.Now.ToString("yyyyMMddHHmmss");


                        //组装条码支付查询参数
                        strList = new Dictionary<string, string>();
                        strList.Add("MCHTID", mchtid);
                        strList.Add("POSID", posid);
                        strList.Add("BRANCHID", branchid);
                        // OUTORDERID is input.Memo, which must hold the flow number of the payment
                        // being checked.
                        strList.Add("OUTORDERID", input.Memo);
                        strList.Add("AMOUNT", Convert.ToInt32(input.Amount * 100).ToString());
                        strList.Add("FUNCODE", "SST002");
                        strList.Add("NTIME", nTime);

                        signStr = AlipaySignature.CreateLinkString_new4(strList, true, false, Encoding.UTF8);
                        signStr += "&" + key;

                        GLog.WriteLog_ydpos("接口地址：" + addr);
                        GLog.WriteLog_ydpos("端口：" + port);
                        requestStr = signStr.ToString();
                        GLog.WriteLog_ydpos("MD5加签串：" + HideSignKey(requestStr, key));

                        sign = MD5Util.GetMD5(requestStr.ToString(), "utf-8").ToLower(); ;
                        strList.Add("SIGN", sign);

                        contentStr = HttpClient.SerializeObject_new(strList);

                        #region 2、查询条码支付流水
                        string returnStr = string.Empty;

                        TcpClient sender = new TcpClient();
                        try
                        {
                            sender.Connect(url, port_int);
                            if (!sender.Connected)
                            {
                                GLog.WriteLog_ydpos("建立Socket通信失败！");
                                callBackAction.Invoke(2, "支付失败！建立Socket通信失败！");
                                return;
                            }

                            NetworkStream networkStream = sender.GetStream();
                            NetworkStream stream = sender.GetStream();

                            // Send the data through the socket.

                            byte[] keyBytes = Encoding.GetEncoding("UTF-8").GetBytes(contentStr.ToString());
                            sender.SendTimeout = 30000;
                            networkStream.Write(keyBytes, 0, keyBytes.Length);
                            GLog.WriteLog_ydpos("向服务发送消息：" + contentStr.ToString());

                            //响应数据
                            stream.ReadTimeout = 30000;
                            returnStr = ReadJsonReply(stream);

                            sender.Close();
                            GLog.WriteLog_ydpos("服务响应数据：" + returnStr);

                        }
                        catch (Exception ex)
                        {
                            sender.Close();

                            GLog.WriteLog_ydpos("支付查询异常！" + ex.Message);
                            callBackAction.Invoke(2, ex.Message);
                            return;
                        }

                        //解析报文
                        string res = returnStr;
                        if (string.IsNullOrEmpty(res))
                        {
                            callBackAction.Invoke(2, "支付查询接口返回信息为空，付款失败");
                            GLog.WriteLog_ydpos("支付查询接口返回信息为空，付款失败");
                            return;
                        }
                        JObject jobj = (JObject)JsonConvert.DeserializeObject(res.ToString());
                        string success = jobj["SUCCESS"].ToString();
                        if (success == "00")
                        {
                            string payres = jobj["PAYRESULT"].ToString();
                            if (payres == "00")
                            {
                                string oid = jobj["ORDERID"].ToString();
                                callBackAction.Invoke(1, oid + "/" + Convert.ToInt32(input.Amount * 100).ToString());

                                return;
                            }
                            else if (payres == "IN")
                            {
                                GLog.WriteLog_ydpos("正在等待用户支付....");
                                continue;
                            }
                            else if (payres == "A0")
                            {
                                callBackAction.Invoke(2, "付款失败！通信响应码：" + payres + "签名失败");
                                return;
                            }
                            else
                            {
                                string addi = jobj["ADDI"].ToString();
                                callBackAction.Invoke(2, "付款失败！通信响应码：" + payres + "/" + addi);
                                return;
                            }
                        }
                        else if (success == "IN")
                        {
                            // No continue is needed: this branch falls through to the loop
                            // condition.
                            GLog.WriteLog_ydpos("正在等待用户支付....");
                        }
                        else
                        {
                            string addi = jobj["ADDI"].ToString();
                            callBackAction.Invoke(2, "付款失败！通信响应码：" + success + "/" + addi);
                            return;

                        }

                        #endregion 2、查询条码支付流水
                    } while (!Config.IsCancelPay);

                    // Reached only when Config.IsCancelPay stops the loop; the query is reported
                    // as failure code 2.
                    GLog.WriteLog_ydpos("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");

                    #endregion 查询条码支付流水
                }
                catch (Exception ex)
                {
                    GLog.WriteLog_ydpos("执行[CCBQPay_ydpos]时出错" + ex.Message);
                    callBackAction.Invoke(2, "付款失败！" + ex.Message + '/');
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Sends a single refund request with no polling, using the default INI file. input.Amount
        /// is the amount to refund and input.Memo supplies the original order id and amount. The
        /// callback gets 1 when SUCCESS is "00" and 2 otherwise.
        /// </summary>
        public static void CCBRefund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                string nTime = "";
                try
                {
                    GLog.WriteLog("退款开始");
                    string url = BankIniFileHelper.GetLocalSysParam("info", "URL", "http://203.0.113.10", Application.StartupPath + "\\bankinfo423.ini");
                    string port = BankIniFileHelper.GetLocalSysParam("info", "PORT", "", Application.StartupPath + "\\bankinfo423.ini");
                    string mchtid = BankIniFileHelper.GetLocalSysParam("info", "MCHTID", "", Application.StartupPath + "\\bankinfo423.ini");
                    string posid = BankIniFileHelper.GetLocalSysParam("info", "POSID", "", Application.StartupPath + "\\bankinfo423.ini");
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "BRANCHID", "", Application.StartupPath + "\\bankinfo423.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "KEY", "", Application.StartupPath + "\\bankinfo423.ini");

                    string addr = url;
                    nTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    int port_int = Convert.ToInt32(port);

                    // Memo is split on '/' and needs at least three parts: "x/123456/1234" gives
                    // REFORDERID "123456" and AMOUNT "1234", and any further parts are ignored. A
                    // null Memo throws into the outer catch.
                    string[] orderinfo = input.Memo.Split('/');
                    if (orderinfo.Length < 3)
                    {
                        callBackAction.Invoke(2, "退款信息有误！");
                        return;
                    }
                    //组装条码支付退款接口数据
                    Dictionary<string, string> strList = new Dictionary<string, string>();
                    strList.Add("MCHTID", mchtid);
                    strList.Add("POSID", posid);
                    strList.Add("BRANCHID", branchid);
                    strList.Add("REFORDERID", orderinfo[1]);
                    // REFAMOUNT is the refund in cents, rounded as in the payment, while AMOUNT is
                    // copied unchanged from Memo. Refunding 5.00 of a 12.34 payment sends
                    // REFAMOUNT "500" and AMOUNT "1234".
                    strList.Add("REFAMOUNT", Convert.ToInt32(input.Amount * 100).ToString());
                    strList.Add("AMOUNT", orderinfo[2]);
                    // FUNCODE SST004 marks the refund call; signing and transport are the same as
                    // for payments.
                    strList.Add("FUNCODE", "SST004");
                    strList.Add("NTIME", nTime);

                    string signStr = AlipaySignature.CreateLinkString_new4(strList, true, false, Encoding.UTF8);

                    signStr += "&" + key;

                    GLog.WriteLog("接口地址：" + addr);
                    GLog.WriteLog("端口：" + port);

                    string requestStr = signStr.ToString();
                    GLog.WriteLog("MD5加签串：" + HideSignKey(requestStr, key));

                    string sign = MD5Util.GetMD5(requestStr.ToString(), "utf-8").ToLower(); ;
                    strList.Add("SIGN", sign);
                    //发送请求json
                    string contentStr = HttpClient.SerializeObject_new(strList);

                    #region 1、发送条码支付流水
                    string returnStr = string.Empty;

                    TcpClient sender = new TcpClient();
                    try
                    {
                        sender.Connect(url, port_int);

                        if (!sender.Connected)
                        {
                            GLog.WriteLog("建立Socket通信失败！");
                            callBackAction.Invoke(2, "退款失败！建立Socket通信失败！");
                            return;
                        }

                        NetworkStream networkStream = sender.GetStream();
                        NetworkStream stream = sender.GetStream();

                        // Send the data through the socket.

                        byte[] keyBytes = Encoding.GetEncoding("UTF-8").GetBytes(contentStr.ToString());
                        sender.SendTimeout = 30000;
                        networkStream.Write(keyBytes, 0, keyBytes.Length);
                        GLog.WriteLog("向服务发送消息：" + contentStr.ToString());

                        //响应数据
                        stream.ReadTimeout = 30000;
                        returnStr = ReadJsonReply(stream);

                        sender.Close();
                        GLog.WriteLog("服务响应数据：" + returnStr);

                    }
                    catch (Exception ex)
                    {
                        sender.Close();

                        GLog.WriteLog("退款异常！" + ex.Message);
                        callBackAction.Invoke(2, ex.Message);
                        return;
                    }

                    //解析报文
                    string res = returnStr;
                    if (string.IsNullOrEmpty(res))
                    {
                        callBackAction.Invoke(2, "退款接口返回信息为空，付款失败");
                        GLog.WriteLog("退款接口返回信息为空，付款失败");
                        return;
                    }
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(res.ToString());
                    string success = jobj["SUCCESS"].ToString();
                    // Only SUCCESS is read: no ORDERID or ADDI is used and no "IN" state is
                    // handled, so any code other than "00" and "A0" is a plain failure.
                    if (success == "00")
                    {
                        GLog.WriteLog("退款成功！");
                        callBackAction.Invoke(1, "退款成功！");

                        return;
                    }
                    else if (success == "A0")
                    {
                        GLog.WriteLog("退款失败！通信响应码：" + success + "签名失败");
                        callBackAction.Invoke(2, "退款失败！通信响应码：" + success + "签名失败");
                        return;
                    }
                    else
                    {
                        GLog.WriteLog("退款失败！通信响应码：" + success);
                        callBackAction.Invoke(2, "退款失败！通信响应码：" + success);
                        return;
                    }
                    #endregion 1、发送条码支付流水

                }
                catch (Exception ex)
                {
                    // Catches a bad PORT, a null Memo or a malformed reply alike, and each ends as
                    // code 2.
                    GLog.WriteLog("退款失败！执行[CCBRefund]时出错" + ex.Message);
                    callBackAction.Invoke(2, "退款失败！" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Masks the key in text that is about to be logged by replacing every occurrence with six
        /// asterisks; empty text or an empty key returns the text unchanged.
        /// </summary>
        private static string HideSignKey(string signText, string key)
        {
            // The guard is needed because string.Replace throws when the value to replace is
            // empty.
            if (string.IsNullOrEmpty(signText) || string.IsNullOrEmpty(key))
            {
                return signText;
            }
            // With key "abc", "A=1&B=2&abc" becomes "A=1&B=2&******"; if the key also appears
            // inside a field value, it is masked there too.
            return signText.Replace(key, "******");
        }
    }
}
