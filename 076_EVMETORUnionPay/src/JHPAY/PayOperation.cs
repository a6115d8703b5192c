/*
 * Runs a single QR-code payment against a remote payment gateway and reports the outcome through
 * keys written back into bankinfos.ini, since MISPOSPAY returns nothing. MISPOSPAY reads the
 * merchant settings from that file, builds a PAY100 parameter string, encrypts it with the
 * configured key and posts it as form data. It parses the JSON reply into ReturnPayInfo. While the
 * reply's RESULT is Q, it keeps posting PAY101 queries parsed into queryPayInfo. Every exit path
 * writes either returnmsg or the success keys jg, orderno and type. cancelPayInfo and refPayInfo
 * describe other reply shapes for JSON deserialization.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.IO;
using Newtonsoft.Json;
using EVMETOR.UnionPay.JHPAY;
using COM.CCB.EnDecryptAlgorithm;
using System.Threading;

namespace EVMETOR.UnionPay.JHPAY
{
    /// <summary>
    /// 业务逻辑操作
    /// </summary>
    public class PayOperation
    {
        #region 交易应答实体类
        /// <summary>
        /// 交易返回JSON
        /// </summary>
        public class ReturnPayInfo
        {
            /// <summary>
            /// 交易结果
            /// </summary>
            public string RESULT { get; set; }
            /// <summary>
            /// 订单号
            /// </summary>
            public string ORDERID { get; set; }
            /// <summary>
            /// 二维码类型
            /// </summary>
            public string QRCODETYPE { get; set; }
            /// <summary>
            /// 交易金额/元
            /// </summary>
            public string AMOUNT { get; set; }
            /// <summary>
            /// 交易轮询时间/秒
            /// </summary>
            public string WAITTIME { get; set; }
            /// <summary>
            /// 平台交易流水
            /// </summary>
            public string TRACEID { get; set; }
            /// <summary>
            /// 错误码
            /// </summary>
            public string ERRCODE { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ERRMSG { get; set; }
            /// <summary>
            /// 返回数据签名
            /// </summary>
            public string SIGN { get; set; }
        }

        /// <summary>
        /// 交易查询返回JSON
        /// </summary>
        public class queryPayInfo
        {
            /// <summary>
            /// 交易结果
            /// </summary>
            public string RESULT { get; set; }
            /// <summary>
            /// 订单号
            /// </summary>
            public string ORDERID { get; set; }
            /// <summary>
            /// 交易金额/元
            /// </summary>
            public string AMOUNT { get; set; }
            /// <summary>
            /// 交易轮询时间/秒
            /// </summary>
            public string WAITTIME { get; set; }
            /// <summary>
            /// 错误码
            /// </summary>
            public string ERRCODE { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ERRMSG { get; set; }
            /// <summary>
            /// 返回数据签名
            /// </summary>
            public string SIGN { get; set; }
        }

        /// <summary>
        /// 交易取消返回JSON
        /// </summary>
        public class cancelPayInfo
        {
            /// <summary>
            /// 交易结果
            /// </summary>
            public string RESULT { get; set; }
            /// <summary>
            /// 订单号
            /// </summary>
            public string ORDERID { get; set; }
            /// <summary>
            /// 撤销交易结果
            /// </summary>
            public string RECALL { get; set; }
            /// <summary>
            /// 错误码
            /// </summary>
            public string ERRCODE { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ERRMSG { get; set; }
            /// <summary>
            /// 返回数据签名
            /// </summary>
            public string SIGN { get; set; }
        }

        /// <summary>
        /// 退款返回JSON
        /// </summary>
        public class refPayInfo
        {
            /// <summary>
            /// 00为成功，其他失败
            /// </summary>
            public string code { get; set; }
            /// <summary>
            /// 01成功， 02处理中 03失败
            /// </summary>
            public string msg { get; set; }
            /// <summary>
            /// 错误码
            /// </summary>
            public string subCode { get; set; }
            /// <summary>
            /// 返回数据签名
            /// </summary>
            public string sign { get; set; }
            /// <summary>
            /// 扩展数据
            /// </summary>
            public data4 data { get; set; }
            /// <summary>
            /// Nested payload of the refund reply. Newtonsoft fills it from the JSON object under
            /// the data property, and any field missing from that object stays null.
            /// </summary>
            public class data4
            {
                /// <summary>
                /// 退款时间
                /// </summary>
                public string refTime { get; set; }
                /// <summary>
                /// 退款金额
                /// </summary>
                public string amt { get; set; }
                /// <summary>
                /// 原订单号
                /// </summary>
                public string prdOrdNo { get; set; }
                /// <summary>
                /// 退款订单号
                /// </summary>
                public string refNo { get; set; }
            }
        }
        #endregion

        /// <summary>
        /// payCode is the scanned code and input_amt the amount sent as AMOUNT. Callers learn the
        /// result only by reading bankinfos.ini afterwards. On success jg is "00" and orderno and
        /// type are set. On every failure returnmsg holds the reason. The method blocks the calling
        /// thread for the whole exchange, including every polling sleep.
        /// </summary>
        public static void MISPOSPAY(string payCode, decimal input_amt)
        {
            try
            {
                GLog.WriteLog("开始组装支付接口数据！");
                string payurl = "";
                string p1_MerId = "";
                string key = "";
                string returnmsg = "";
                string p2_Order = "";
                string bankID = "";
                string posID = "";
                string type = "";
                // All five settings must be present before any network call is made. Each check
                // writes its own message to returnmsg and returns, so only the first missing
                // setting in this order is reported.
                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini") == true)
                {
                    p1_MerId = BankIniFileHelper.GetLocalSysParam("info", "sysid", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    key = BankIniFileHelper.GetLocalSysParam("info", "key", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    bankID = BankIniFileHelper.GetLocalSysParam("info", "bankcode", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    posID = BankIniFileHelper.GetLocalSysParam("info", "posid", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    if (string.IsNullOrEmpty(p1_MerId))
                    {
                        returnmsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(key))
                    {
                        returnmsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(payurl))
                    {
                        returnmsg = "接口配置文件bankinfos.ini未配置支付网络地址payurl!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(posID))
                    {
                        returnmsg = "接口配置文件bankinfos.ini未配置支付柜台代码posid!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(bankID))
                    {
                        returnmsg = "接口配置文件bankinfos.ini未配置支付分行代码bankcode!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }
                }
                else
                {
                    returnmsg = "无接口配置文件bankinfos.ini!";
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    return;
                }
                // The first two digits of payCode pick the type code sent in polling queries. For
                // example, "134..." gives "2", "28..." gives "3" and "62..." gives "4". Any other
                // prefix leaves type empty. A null or one-character payCode makes Substring throw
                // here, outside the inner try, so the outermost catch handles it.
                if (payCode.Substring(0, 2) == "10" || payCode.Substring(0, 2) == "11" || payCode.Substring(0, 2) == "12" || payCode.Substring(0, 2) == "13" || payCode.Substring(0, 2) == "14" || payCode.Substring(0, 2) == "15")
                {
                    type = "2";//微信
                }
                else if (payCode.Substring(0, 2) == "25" || payCode.Substring(0, 2) == "26" || payCode.Substring(0, 2) == "27" || payCode.Substring(0, 2) == "28" || payCode.Substring(0, 2) == "29" || payCode.Substring(0, 2) == "30")
                {
                    type = "3";//支付宝
                }
                else if (payCode.Substring(0, 2) == "62")
                {
                    type = "4";//云闪付
                }

                // Any exception from building, encrypting, sending or parsing the request ends up
                // in the catch below. There it becomes returnmsg with the failure prefix followed
                // by the exception message.
                try
                {
                    HttpWebRequest Req = (HttpWebRequest)WebRequest.Create(payurl);
                    Req.Method = "POST";
                    Req.ContentType = "application/x-www-form-urlencoded";
                    // Timeout bounds the wait for the request stream and the response at 15 s.
                    // ReadWriteTimeout bounds each stream read or write at 30 s.
                    Req.Timeout = 15000;
                    Req.ReadWriteTimeout = 30000;
                    // The callback is registered on the process-wide ServicePointManager. Removing
                    // it before adding it keeps a single copy attached however many times payments
                    // run.
                    ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                    ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                    string Instr = "";
                    // Builds a 12-digit timestamp in the form yyMMddHHmmss from the local clock,
                    // using two-digit year, month, day, hour, minute and second.
                    string timeStr = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                    timeStr += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                    StringBuilder sXml = new StringBuilder();
                    string dsffff = "";
                    Random ff = new Random();
                    // Each Next(9) call returns one digit from 0 to 8. The loop therefore appends
                    // exactly six single digits.
                    while (dsffff.Length < 6)
                    {
                        dsffff += ff.Next(9);
                    }
                    // The order ID is "9999", then the first six characters of the merchant ID,
                    // then the 12-digit timestamp, then six random digits, for 28 characters in
                    // all. With merchant ID "123456789" it starts "9999123456". A merchant ID
                    // shorter than six characters makes Substring throw into the inner catch. The
                    // same ID is reused by every polling query.
                    p2_Order = "9999" + p1_MerId.Substring(0, 6) + timeStr + dsffff;

                    // This plaintext string carries the transaction fields, including the QR code
                    // and amount. Only its encrypted form travels in the request body. AMOUNT
                    // keeps the decimal's own scale, so 12.50m is sent as "12.50".
                    sXml.Append("MERFLAG=").Append("1");
                    sXml.Append("&MERCHANTID=").Append(p1_MerId);
                    sXml.Append("&POSID=").Append(posID);
                    sXml.Append("&BRANCHID=").Append(bankID);
                    sXml.Append("&ORDERID=").Append(p2_Order);
                    sXml.Append("&QRCODE=").Append(payCode);
                    sXml.Append("&AMOUNT=").Append(input_amt.ToString());
                    sXml.Append("&TXCODE=").Append("PAY100");



                    //建行加密
                    MCipherEncryptor scyjm = new MCipherEncryptor(key);
                    // A new encryptor is built from the configured key for each request. The
                    // resulting ciphertext is sent as ccbParam. The plaintext is written to the
                    // log before sending.
                    string miwen = scyjm.doEncrypt(sXml.ToString());
                    GLog.WriteLog("交易请求内容:" + sXml.ToString());
                    StringBuilder sbHtml = new StringBuilder();
                    // The counter puts "&" between pairs but not before the first one. MERCHANTID,
                    // POSID and BRANCHID go in the clear next to the encrypted ccbParam.
                    int j = 0;
                    Dictionary<string, string> sArray = new Dictionary<string, string>();
                    sArray.Add("MERCHANTID", p1_MerId);
                    sArray.Add("POSID", posID);
                    sArray.Add("BRANCHID", bankID);
                    sArray.Add("ccbParam", miwen);
                    foreach (KeyValuePair<string, string> temp in sArray)
                    {
                        if (j > 0)
                        {
                            sbHtml.Append("&");
                        }
                        sbHtml.AppendFormat("{0}={1}", temp.Key, temp.Value);
                        j++;
                    }

                    //发送POST数据 
                    byte[] bs = Encoding.UTF8.GetBytes(sbHtml.ToString());
                    GLog.WriteLog("交易请求:" + sbHtml.ToString());
                    // ContentLength is the UTF-8 byte count of the body. It must be set before
                    // GetRequestStream and must equal the number of bytes written.
                    Req.ContentLength = bs.Length;
                    using (Stream reqStream = Req.GetRequestStream())
                    {
                        //讲公共参数的键值对对象 转成一个二进制流的对象
                        reqStream.Write(bs, 0, bs.Length);
                        reqStream.Close();
                        // The response is requested only after the body has been written and the
                        // stream closed. A non-success HTTP status makes GetResponse throw a
                        // WebException, which lands in the inner catch.
                        HttpWebResponse respon = (HttpWebResponse)Req.GetResponse();
                        using (Stream resStream = respon.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(resStream, Encoding.UTF8))
                            {
                                Instr = reader.ReadToEnd();
                                GLog.WriteLog("交易返回:" + Instr.ToString());
                            }
                            // A reply that begins with an HTML doctype instead of JSON is reported
                            // as a signature check failure, and the method stops without parsing.
                            if (Instr.TrimStart().StartsWith("<!DOCTYPE"))
                            {
                                returnmsg = "交易失败：验签失败,请联系星河研发!";
                                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                return;
                            }
                            // A null object or a null RESULT falls through to the
                            // no-return-information failure further down.
                            ReturnPayInfo appinfo = JsonConvert.DeserializeObject<ReturnPayInfo>(Instr.ToString());
                            if (appinfo != null && appinfo.RESULT != null)
                            {
                                //交易返回值
                                if (!String.IsNullOrEmpty(appinfo.QRCODETYPE))
                                {
                                    // A QR type returned by the gateway replaces the
                                    // prefix-derived type. It is then sent in every polling query
                                    // and stored in the success keys.
                                    type = appinfo.QRCODETYPE;
                                }

                                // Only Y, Q and other values are told apart here. Q starts
                                // polling, and any other non-Y value writes ERRCODE and ERRMSG.
                                // Because every path inside this block returns, RESULT is always Y
                                // when the success block below is reached.
                                if (appinfo.RESULT != "Y")
                                {
                                    if (appinfo.RESULT == "Q")
                                    {
                                        // queryTime starts at 1 and is sent as QRYTIME. It
                                        // increases once for each query whose request stream was
                                        // opened, so the second query sends 2.
                                        int queryTime = 1;
                                        // The loop only leaves by returning. It repeats only when
                                        // a query answers Q, so there is no fixed limit on the
                                        // number of queries.
                                        while (true)
                                        {
                                            string result = "";
                                            //下单轮询结果
                                            try
                                            {
                                                // A new HttpWebRequest is built for each query
                                                // because one request object can only be sent once.
                                                // The query reuses the same URL, timeouts and
                                                // certificate callback as the payment request.
                                                HttpWebRequest query = (HttpWebRequest)WebRequest.Create(payurl);
                                                query.Method = "POST";
                                                query.ContentType = "application/x-www-form-urlencoded";
                                                query.Timeout = 15000;
                                                query.ReadWriteTimeout = 30000;
                                                ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                                                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);

                                                StringBuilder sXml1 = new StringBuilder();

                                                sXml1.Append("MERFLAG=").Append("1");
                                                sXml1.Append("&MERCHANTID=").Append(p1_MerId);
                                                sXml1.Append("&POSID=").Append(posID);
                                                sXml1.Append("&BRANCHID=").Append(bankID);
                                                sXml1.Append("&ORDERID=").Append(p2_Order);
                                                sXml1.Append("&QRYTIME=").Append(queryTime);
                                                // If neither the prefix mapping nor the payment
                                                // reply supplied a type, QRCODETYPE goes out as an
                                                // empty value.
                                                sXml1.Append("&QRCODETYPE=").Append(type);
                                                sXml1.Append("&TXCODE=").Append("PAY101");

                                                //建行加密
                                                MCipherEncryptor scyjm1 = new MCipherEncryptor(key);
                                                string miwen1 = scyjm1.doEncrypt(sXml1.ToString());
                                                GLog.WriteLog("查询请求内容:" + sXml1.ToString());
                                                StringBuilder sbHtml1 = new StringBuilder();
                                                int j1 = 0;
                                                Dictionary<string, string> sArray1 = new Dictionary<string, string>();
                                                sArray1.Add("MERCHANTID", p1_MerId);
                                                sArray1.Add("POSID", posID);
                                                sArray1.Add("BRANCHID", bankID);
                                                sArray1.Add("ccbParam", miwen1);
                                                foreach (KeyValuePair<string, string> temp in sArray1)
                                                {
                                                    if (j1 > 0)
                                                    {
                                                        sbHtml1.Append("&");
                                                    }
                                                    sbHtml1.AppendFormat("{0}={1}", temp.Key, temp.Value);
                                                    j1++;
                                                }

                                                //发送POST数据 
                                                byte[] bs1 = Encoding.UTF8.GetBytes(sbHtml1.ToString());
                                                query.ContentLength = bs1.Length;
                                                // The log line records the attempt number before
                                                // queryTime is increased inside the stream block.
                                                GLog.WriteLog("第" + queryTime + "查询发送:\r\n" + sbHtml1.ToString());
                                                using (Stream queryReqStream = query.GetRequestStream())
                                                {
                                                    //讲公共参数的键值对对象 转成一个二进制流的对象
                                                    queryTime++;
                                                    queryReqStream.Write(bs1, 0, bs1.Length);
                                                    queryReqStream.Close();
                                                    HttpWebResponse queryRespon = (HttpWebResponse)query.GetResponse();
                                                    Stream queryResStream = queryRespon.GetResponseStream();
                                                    using (StreamReader reader = new StreamReader(queryResStream, Encoding.UTF8))
                                                    {
                                                        result = reader.ReadToEnd();
                                                        GLog.WriteLog("交易返回:" + result.ToString());
                                                    }

                                                    // An HTML reply to a query is handled the same way
                                                    // as one to the payment request: it counts as a
                                                    // signature failure and ends polling.
                                                    if (result.TrimStart().StartsWith("<!DOCTYPE"))
                                                    {
                                                        returnmsg = "交易失败：验签失败,请联系星河研发!";
                                                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                        return;
                                                    }

                                                    // The query reply is parsed into queryPayInfo. A
                                                    // null object or null RESULT skips every branch and
                                                    // reaches the no-return-information failure after
                                                    // the stream block.
                                                    queryPayInfo appinfoo = JsonConvert.DeserializeObject<queryPayInfo>(result.ToString());
                                                    if (appinfoo != null && appinfoo.RESULT != null)
                                                    {
                                                        // 交易查询返回
                                                        if (appinfoo.RESULT == "Q")
                                                        {
                                                            //等待支付
                                                            if (!string.IsNullOrEmpty(appinfoo.WAITTIME))
                                                            {
                                                                // WAITTIME is in seconds, so "5" sleeps 5000 ms. A
                                                                // non-numeric value makes int.Parse throw, which the
                                                                // poll catch turns into a failure.
                                                                Thread.Sleep(int.Parse(appinfoo.WAITTIME) * 1000);
                                                            }
                                                            else
                                                            {
                                                                // With no WAITTIME, the loop waits a fixed 3 seconds
                                                                // before the next query.
                                                                Thread.Sleep(3 * 1000);
                                                            }
                                                            // Continue jumps to the next query. It skips the
                                                            // failure write that follows the stream block, which
                                                            // only runs for replies that matched no branch.
                                                            continue;
                                                        }
                                                        else if (appinfoo.RESULT == "Y")
                                                        {
                                                            //付款成功
                                                            BankIniFileHelper.SetLocalSysParam("info", "jg", "00", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                            // orderno joins the gateway's order ID and the type
                                                            // with a slash. For example, ORDERID "A1" with type
                                                            // "3" gives "A1/3". type is also stored on its own.
                                                            BankIniFileHelper.SetLocalSysParam("info", "orderno", appinfoo.ORDERID + "/" + type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                            BankIniFileHelper.SetLocalSysParam("info", "type", type.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                            return;
                                                        }
                                                        else if (appinfoo.RESULT == "N" || appinfoo.RESULT == "U")
                                                        {
                                                            // Both N and U are treated as final failures. The
                                                            // gateway's error code and message are appended
                                                            // directly after the failure prefix.
                                                            returnmsg = "交易失败" + appinfoo.ERRCODE + appinfoo.ERRMSG;
                                                            BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                            return;
                                                        }
                                                    }
                                                }
                                                // Reached when a query reply is null, lacks RESULT,
                                                // or carries a code other than Q, Y, N or U. Polling
                                                // stops with a generic failure.
                                                returnmsg = "交易失败：无返回信息!";
                                                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                return;
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any exception during a query, including timeouts
                                                // and a bad WAITTIME, ends polling for good. There
                                                // is no retry.
                                                returnmsg = "交易失败：" + ex.Message;
                                                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                return;
                                            }
                                        }
                                    }

                                    // Reached for a first reply whose RESULT is neither Y nor Q.
                                    // The error code and message are written without a separator.
                                    returnmsg = "交易失败" + appinfo.ERRCODE + appinfo.ERRMSG;
                                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                    return;
                                }

                                //付款成功
                                if (appinfo.RESULT == "Y")
                                {
                                    // Immediate success on the payment request writes the same
                                    // three keys as a successful query. The order ID comes from
                                    // the payment reply.
                                    BankIniFileHelper.SetLocalSysParam("info", "jg", "00", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                    BankIniFileHelper.SetLocalSysParam("info", "orderno", appinfo.ORDERID + "/" + type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                    BankIniFileHelper.SetLocalSysParam("info", "type", type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                    return;
                                }
                            }
                            else
                            {
                                // A payment reply that is JSON but parses to null or lacks RESULT
                                // is reported as having no return information.
                                returnmsg = "交易失败：无返回信息!";
                                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures from request creation through parsing of the payment reply.
                    // Exceptions thrown inside the polling loop are handled by the poll catch
                    // instead.
                    returnmsg = "交易失败：" + ex.Message;
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", returnmsg.ToString(), System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Catches what the inner handlers do not cover, such as a payCode too short for
                // the prefix check or errors while reading the ini file. It stores the bare
                // exception message, without the failure prefix, and logs the method name.
                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", ex.Message, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                GLog.WriteLog("执行[PayOperation.MISPOSPAY]时出错.");
            }
        }

        /// <summary>
        /// Accepts the server certificate only when .NET reports no SSL policy errors. It therefore
        /// accepts exactly the certificates that default validation would.
        /// </summary>
        private static bool RemoteCertificateValidate(
        object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is no longer than num.
        /// For example, "ABCDEFG" with 3 gives bg 4 and returns "EFG". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int bg = 0;
            if (str.Length > num)
            {
                bg = str.Length - num;
                str = str.Substring(bg, num);
            }
            return str;
        }
    }
}
