/*
 * Sends barcode payments, order-status queries and refunds to a remote payment gateway, each
 * running as a background delegate invocation that reports progress through the Act callback. The
 * first group reads bankinfos422.ini, signs a dictionary of fields with a private key through
 * Sign, writes the fields as a GBK XML document, URL-encodes it into a form field named req, and
 * parses the GBK-decoded reply into a Hashtable. fuiouPay polls the query endpoint when its first
 * reply carries a pending code. On certain exceptions it hands over to fuiouquery, which polls by
 * the order number stored in input.Memo. fuiouRefund takes the original order details from
 * input.Memo and makes one signed request, while fuiouPay_new reads bankinfos341.ini and sends
 * JSON signed with an uppercase MD5 over pipe-joined fields. Every polling loop stops early when
 * Config.IsCancelPay is set.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Threading;

using BankUtil;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.UnionPay.fuiou;

using System.Security.Cryptography;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 富有接口
        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="input">支付信息</param>
        /// <param name="callBackAction">支付回调
        /// 参数1：0等待，1成功，2失败
        /// 参数2：成功时为交易单号，其他为提示消息
        /// </param>
        public static void fuiouPay(string payCode, BankParm input, Act callBackAction)
        {
            // The null check runs on the caller's thread before any background work starts, so a
            // missing callback surfaces to the caller as an exception instead of being lost on a
            // worker thread.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The whole operation runs through Action.BeginInvoke, so the method returns at once
            // and every callback, as well as every Thread.Sleep pause, happens on a thread-pool
            // thread; UI code receiving the callbacks has to marshal back to its own thread.
            new Action<string>
            (
                (str) =>
                {
                    // Any exception thrown inside, whether from the HTTP calls, from parsing, or
                    // from ToString on a key missing in the reply, ends in the catch block below,
                    // which chooses between falling back to a query and reporting failure.
                    try
                    {
                        // The ini file is located next to the executable and all settings are read
                        // on every call, before any network activity.
                        string iniFile = Application.StartupPath + "\\bankinfos422.ini";
                        //获取接口地址
                        string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", iniFile);
                        // queryurl is only needed if the first pay reply carries one of the
                        // pending result codes and the polling loop below starts.
                        string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", iniFile);
                        string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", iniFile);

                        //获取签名公私钥
                        string publicKey = BankIniFileHelper.GetLocalSysParam("info", "publicKey", "", iniFile);
                        // privateKey is passed to Sign.sign both for the pay request and for every
                        // poll request built later in this method.
                        string privateKey = BankIniFileHelper.GetLocalSysParam("info", "privateKey", "", iniFile);

                        //机构ID
                        string ins_cd = BankIniFileHelper.GetLocalSysParam("info", "ins_cd", "", iniFile);
                        //商户ID
                        string mchnt_cd = BankIniFileHelper.GetLocalSysParam("info", "mchnt_cd", "", iniFile);
                        //终端号
                        string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", iniFile);
                        //商户终端IP
                        string term_ip = BankIniFileHelper.GetLocalSysParam("info", "term_ip", "", iniFile);
                        //商品描述
                        string goods_des = BankIniFileHelper.GetLocalSysParam("info", "goods_des", "", iniFile);
                        //微信公众账号或者小程序等的appid
                        string reserved_sub_appid = BankIniFileHelper.GetLocalSysParam("info", "reserved_sub_appid", "", iniFile);
                        //门店报备site_id
                        string location = BankIniFileHelper.GetLocalSysParam("reserved_terminal_info", "location", "", iniFile);

                        // order_type is derived from the scanned code itself through
                        // Util.confirmPayType, so the mapping below decides which order type the
                        // gateway is told to charge.
                        string payType = Util.confirmPayType(input.PayCode);
                        string order_type = "";
                        if (payType == "支付宝")
                            order_type = "ALIPAY";
                        else if (payType == "微信")
                            order_type = "WECHAT";
                        else if (payType == "银联码")
                            order_type = "UNIONPAY";
                        else
                        {
                            // An unrecognized code type is reported as failure (2), and the return
                            // leaves the whole lambda, so no request is ever sent for it.
                            callBackAction(2, "只支持微信支付宝银联二维码！");
                            return;
                        }
                        // Fields are collected in insertion order, and that same order becomes the
                        // order of child elements in the XML built below.
                        Dictionary<string, string> para = new Dictionary<string, string>();
                        para.Add("version", "1");
                        para.Add("ins_cd", ins_cd);
                        para.Add("mchnt_cd", mchnt_cd);
                        para.Add("term_id", term_id);
                        // A fresh GUID in "N" format (32 hex digits, no hyphens) gives each
                        // request its own random_str.
                        para.Add("random_str", Guid.NewGuid().ToString("N"));
                        // sign starts as an empty placeholder so the dictionary already holds the
                        // full field set when it is passed to Sign.paraFilter; the real signature
                        // replaces it once computed.
                        para.Add("sign", "");
                        para.Add("order_type", order_type);
                        para.Add("goods_des", goods_des);
                        para.Add("goods_detail", "");
                        para.Add("addn_inf", "");
                        // input.FlowNo is the merchant order number; the same value is used for
                        // every later poll and is what the success callback returns.
                        para.Add("mchnt_order_no", input.FlowNo);
                        para.Add("curr_type", "");
                        // Amounts go out as an integer string in the smallest currency unit: an
                        // Amount of 12.34 becomes 1234 and 0.5 becomes 50; a value too large for
                        // Int32 makes Convert.ToInt32 throw OverflowException, which lands in the
                        // catch block.
                        para.Add("order_amt", Convert.ToInt32(input.Amount * 100).ToString());
                        para.Add("term_ip", term_ip);
                        // The start time is local clock time formatted as 14 digits, year down to
                        // seconds.
                        para.Add("txn_begin_ts", DateTime.Now.ToString("yyyyMMddHHmmss"));
                        para.Add("goods_tag", "");
                        // The scanned customer code is used twice, as auth_code here and, through
                        // Util.confirmPayType, to choose order_type.
                        para.Add("auth_code", input.PayCode);
                        para.Add("sence", "1");
                        para.Add("reserved_sub_appid", reserved_sub_appid);
                        para.Add("reserved_limit_pay", "");
                        // reserved_terminal_info is sent only when the ini has a location in the
                        // reserved_terminal_info section; it then goes out as a serialized string
                        // holding one location entry, placed as text inside its XML element.
                        Dictionary<string, string> reserved_terminal_info = new Dictionary<string, string>();
                        if (!string.IsNullOrEmpty(location))
                        {
                            reserved_terminal_info.Add("location", location);
                            para.Add("reserved_terminal_info", HttpClient.SerializeObject(reserved_terminal_info));
                        }
                        // The signature is produced in three steps: the dictionary goes through
                        // Sign.paraFilter, the result is joined by Sign.createLinkstring, and that
                        // string is signed with privateKey.
                        Dictionary<string, string> sPara = Sign.paraFilter(para);
                        string prestr = Sign.createLinkstring(sPara);  //把数组所有元素，按照“&“连接字符转换成字符串
                        string sign = Sign.sign(prestr, privateKey);
                        // Remove followed by Add replaces the empty placeholder; calling Add alone
                        // would throw because the key already exists.
                        para.Remove("sign");
                        para.Add("sign", sign);
                        //构造XML
                        XmlDocument xmlReqDoc = new XmlDocument();
                        // The root element is named xml and each field becomes a direct child
                        // whose text is its value; XmlElement.InnerText escapes characters such as
                        // < and &, so values cannot break the document structure.
                        XmlElement xmlReqRoot = xmlReqDoc.CreateElement("xml");
                        xmlReqDoc.AppendChild(xmlReqRoot);
                        foreach (KeyValuePair<string, string> item in para)
                        {
                            XmlElement xmlReqItem = xmlReqDoc.CreateElement(item.Key);
                            xmlReqItem.InnerText = item.Value;
                            xmlReqRoot.AppendChild(xmlReqItem);
                        }
                        // OuterXml has no declaration of its own, so a GBK declaration is
                        // prepended as text; the declaration only labels the document, and the
                        // actual GBK byte conversion happens in the UrlEncode call below.
                        string xmlPay = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + xmlReqDoc.OuterXml;
                        GLog.WriteLog("调用的接口地址：" + payurl);
                        GLog.WriteLog("支付传入参数：" + xmlPay.ToString());
                        // The XML is percent-encoded from GBK bytes and sent as the single form
                        // field req; the reply is decoded with the same encoding, so both
                        // directions have to agree on GBK.
                        xmlPay = HttpClient.UrlEncode(xmlPay, Encoding.GetEncoding("GBK"));
                        Dictionary<string, string> reqParam = new Dictionary<string, string>();
                        reqParam.Add("req", xmlPay);
                        // Whatever exception postwithmap throws reaches the catch block, where its
                        // message decides whether the payment state is queried afterwards.
                        string result_str = HttpClient.postwithmap(payurl, reqParam);
                        result_str = HttpUtility.UrlDecode(result_str.ToString(), Encoding.GetEncoding("GBK"));
                        GLog.WriteLog("支付传出参数" + result_str);
                        //解析返回参数生成对象
                        ClientResponseHandler rd = new ClientResponseHandler();
                        // The decoded reply is loaded into ClientResponseHandler and read back as
                        // a Hashtable; a key absent from the reply makes the indexer return null,
                        // and the ToString calls below then throw NullReferenceException.
                        rd.setContent(result_str);
                        Hashtable ht = rd.getAllParameters();
                        // 000000 on the pay call counts as immediate success, and the order number
                        // is returned without any query.
                        if (ht["result_code"].ToString() == "000000")
                        {
                            callBackAction(1, input.FlowNo);
                            return;
                        }
                        else if (ht["result_code"].ToString() == "030010" || ht["result_code"].ToString() == "010002" || ht["result_code"].ToString() == "9999" || ht["result_code"].ToString() == "010001" || ht["result_code"].ToString() == "2001" || ht["result_code"].ToString() == "2002")
                        {
                            // These six result codes on the first reply are treated as an
                            // undecided outcome, so the method polls the query endpoint with the
                            // same order number until the gateway reports a final state.
                            long cnt = 0;
                            Hashtable htQuery;
                            // The loop has no attempt limit; it ends only on a SUCCESS or other
                            // final trans_stat, a result_code other than 000000 or 9999, operator
                            // cancellation, or an exception.
                            while (true)
                            {
                                //看看是否需要撤销
                                if (Config.IsCancelPay)
                                {
                                    // Config.IsCancelPay is shared state set outside this method
                                    // and checked once per poll; on cancellation the callback
                                    // first gets a waiting message and then a failure with the
                                    // same text, so a listener that only reacts to code 2 still
                                    // learns of the cancellation.
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                    return;
                                }

                                // The first poll runs immediately and later polls wait 3000 ms
                                // first, so by the time cnt reaches 3 the loop has made three
                                // queries and slept twice.
                                if (cnt != 0)
                                {
                                    Thread.Sleep(3000);
                                }
                                // cnt + 1 is logged before the increment, so the first poll is
                                // logged as attempt 1.
                                GLog.WriteLog("需要进行第" + (cnt + 1).ToString() + "次轮询，开始组装查询接口数据");
                                cnt++;
                                //组装查询数据
                                Dictionary<string, string> paraquery = new Dictionary<string, string>();
                                paraquery.Add("version", "1");
                                paraquery.Add("ins_cd", ins_cd);
                                paraquery.Add("mchnt_cd", mchnt_cd);
                                paraquery.Add("term_id", term_id);
                                // Each poll builds a fresh dictionary with a new random_str and a
                                // new signature; only order_type and mchnt_order_no tie it to the
                                // original payment.
                                paraquery.Add("random_str", Guid.NewGuid().ToString("N"));
                                paraquery.Add("sign", "");
                                paraquery.Add("order_type", order_type);
                                paraquery.Add("mchnt_order_no", input.FlowNo);
                                Dictionary<string, string> sParaquery = Sign.paraFilter(paraquery);
                                string prestrquery = Sign.createLinkstring(sParaquery);  //把数组所有元素，按照“&“连接字符转换成字符串
                                string signquery = Sign.sign(prestrquery, privateKey);
                                paraquery.Remove("sign");
                                paraquery.Add("sign", signquery);
                                //构造XML
                                XmlDocument xmlquery = new XmlDocument();
                                XmlElement xmlrootquery = xmlquery.CreateElement("xml");
                                xmlquery.AppendChild(xmlrootquery);
                                foreach (KeyValuePair<string, string> item in paraquery)
                                {
                                    XmlElement xmlitemquery = xmlquery.CreateElement(item.Key);
                                    xmlitemquery.InnerText = item.Value;
                                    xmlrootquery.AppendChild(xmlitemquery);
                                }
                                string xmlQuery = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + xmlquery.OuterXml;
                                GLog.WriteLog("调用的接口地址：" + queryurl);
                                GLog.WriteLog("查询传入参数：" + xmlQuery.ToString());
                                xmlQuery = HttpClient.UrlEncode(xmlQuery, Encoding.GetEncoding("GBK"));
                                Dictionary<string, string> reqParamQuery = new Dictionary<string, string>();
                                reqParamQuery.Add("req", xmlQuery);
                                string result_strQuery = HttpClient.postwithmap(queryurl, reqParamQuery);
                                result_strQuery = HttpUtility.UrlDecode(result_strQuery.ToString(), Encoding.GetEncoding("GBK"));
                                GLog.WriteLog("查询传出参数" + result_strQuery);
                                //解析返回参数生成对象
                                ClientResponseHandler rdQuery = new ClientResponseHandler();
                                rdQuery.setContent(result_strQuery);
                                htQuery = rdQuery.getAllParameters();
                                // result_code 000000 from the query only means the query itself
                                // succeeded; the payment state is read from trans_stat.
                                if (htQuery["result_code"].ToString() == "000000")
                                {
                                    // On SUCCESS the original FlowNo is returned as the trade
                                    // number, the same value a direct success would have returned.
                                    if (htQuery["trans_stat"].ToString() == "SUCCESS")
                                    {
                                        callBackAction(1, input.FlowNo);
                                        return;
                                    }
                                    else if (htQuery["trans_stat"].ToString() == "USERPAYING")
                                    {
                                        // USERPAYING keeps polling and sends a waiting callback on
                                        // each round, so listeners get one code 0 roughly every
                                        // three seconds while the customer confirms.
                                        callBackAction(0, "正在等待用户支付...");
                                        continue;
                                    }
                                    else
                                    {
                                        // Any trans_stat other than SUCCESS and USERPAYING is
                                        // final and ends in failure with the reply's result_msg.
                                        callBackAction(2, htQuery["result_msg"].ToString());
                                        return;
                                    }
                                }
                                else if (htQuery["result_code"].ToString() == "9999")
                                {
                                    // 9999 from the query is treated like a pending state, so
                                    // polling continues.
                                    callBackAction(0, "正在等待用户支付...");
                                    continue;
                                }
                                else
                                {
                                    // Any other result code leaves the loop, and the failure
                                    // callback after it uses that reply's result_msg; htQuery is
                                    // always assigned by then because the loop body sets it before
                                    // it can break.
                                    break;
                                }
                            }
                            callBackAction(2, htQuery["result_msg"].ToString());
                        }
                        else
                        {
                            // Result codes outside both the success code and the pending list fail
                            // at once with the gateway's message.
                            callBackAction(2, ht["result_msg"].ToString());
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        GLog.WriteLog("付款失败！" + ex.Message);
                        // Exceptions whose message matches HttpClient.ContainsSpecMsg are not
                        // reported as failure; instead the order's state is looked up through
                        // fuiouquery.
                        if (HttpClient.ContainsSpecMsg(ex.Message))
                        {
                            GLog.WriteLog("执行[FrmWaitFlb422.Pay]时出错!" + ex.Message + "转入异常查询！");
                            // fuiouquery reads the order number from input.Memo, so Memo is
                            // overwritten with FlowNo before the handover; this changes the
                            // BankParm object the caller passed in.
                            input.Memo = input.FlowNo;
                            // The 2000 ms pause runs on this worker thread; fuiouquery then starts
                            // its own background invocation and this one finishes.
                            Thread.Sleep(2000);
                            fuiouquery(input, callBackAction);
                        }
                        else
                        {
                            // All other exceptions, including parse errors and a missing
                            // result_code, end with failure code 2 and the exception text.
                            callBackAction(2, "付款失败！" + ex.Message);
                            GLog.WriteLog("执行[FrmWaitFlb422.Pay]时出错" + ex.Message);
                        }
                    }
                }
            ).BeginInvoke("", null, null);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="input">查询信息</param>
        /// <param name="callBackAction">支付回调
        /// 参数1：0等待，1成功，2失败
        /// 参数2：成功时为交易单号，其他为提示消息
        /// </param>
        public static void fuiouquery(BankParm input, Act callBackAction)
        {
            // As in the pay method, the callback check is synchronous while the polling itself
            // runs on a thread-pool thread through BeginInvoke.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>
            (
                (str) =>
                {
                    try
                    {
                        // The same bankinfos422.ini as fuiouPay is read, so queries carry the
                        // merchant, terminal and key that were used for the payment.
                        string iniFile = Application.StartupPath + "\\bankinfos422.ini";
                        //获取接口地址
                        string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", iniFile);
                        string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", iniFile);
                        string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", iniFile);

                        //获取签名公私钥
                        string publicKey = BankIniFileHelper.GetLocalSysParam("info", "publicKey", "", iniFile);
                        string privateKey = BankIniFileHelper.GetLocalSysParam("info", "privateKey", "", iniFile);

                        //机构ID
                        string ins_cd = BankIniFileHelper.GetLocalSysParam("info", "ins_cd", "", iniFile);
                        //商户ID
                        string mchnt_cd = BankIniFileHelper.GetLocalSysParam("info", "mchnt_cd", "", iniFile);
                        //终端号
                        string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", iniFile);
                        //商户终端IP
                        string term_ip = BankIniFileHelper.GetLocalSysParam("info", "term_ip", "", iniFile);
                        //商品描述
                        string goods_des = BankIniFileHelper.GetLocalSysParam("info", "goods_des", "", iniFile);
                        //微信公众账号或者小程序等的appid
                        string reserved_sub_appid = BankIniFileHelper.GetLocalSysParam("info", "reserved_sub_appid", "", iniFile);

                        // order_type is still derived from input.PayCode, so the caller has to
                        // leave PayCode set to the scanned code even though the order itself is
                        // identified by Memo.
                        string payType = Util.confirmPayType(input.PayCode);
                        string order_type = "";
                        if (payType == "支付宝")
                            order_type = "ALIPAY";
                        else if (payType == "微信")
                            order_type = "WECHAT";
                        else if (payType == "银联码")
                            order_type = "UNIONPAY";
                        else
                        {
                            callBackAction(2, "只支持微信支付宝银联二维码！");
                            return;
                        }
                        // Polling follows the same scheme as in fuiouPay: an immediate first
                        // query, 3000 ms between later ones, no attempt limit, and exit on a final
                        // status, another result code, cancellation or an exception.
                        long cnt = 0;
                        Hashtable htQuery;
                        while (true)
                        {
                            //看看是否需要撤销
                            if (Config.IsCancelPay)
                            {
                                callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");
                                callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                return;
                            }

                            if (cnt != 0)
                            {
                                Thread.Sleep(3000);
                            }
                            // The log text marks these rounds as exception-path polls, so they can
                            // be told apart from the polls logged by fuiouPay.
                            GLog.WriteLog("需要进行第" + (cnt + 1).ToString() + "次异常轮询，开始组装查询接口数据");
                            cnt++;
                            //组装查询数据
                            Dictionary<string, string> paraquery = new Dictionary<string, string>();
                            paraquery.Add("version", "1");
                            paraquery.Add("ins_cd", ins_cd);
                            paraquery.Add("mchnt_cd", mchnt_cd);
                            paraquery.Add("term_id", term_id);
                            paraquery.Add("random_str", Guid.NewGuid().ToString("N"));
                            paraquery.Add("sign", "");
                            paraquery.Add("order_type", order_type);
                            // The order number comes from input.Memo, which fuiouPay sets to
                            // FlowNo before calling; any other caller has to fill Memo the same
                            // way.
                            paraquery.Add("mchnt_order_no", input.Memo);
                            Dictionary<string, string> sParaquery = Sign.paraFilter(paraquery);
                            string prestrquery = Sign.createLinkstring(sParaquery);  //把数组所有元素，按照“&“连接字符转换成字符串
                            string signquery = Sign.sign(prestrquery, privateKey);
                            paraquery.Remove("sign");
                            paraquery.Add("sign", signquery);
                            //构造XML
                            XmlDocument xmlquery = new XmlDocument();
                            XmlElement xmlrootquery = xmlquery.CreateElement("xml");
                            xmlquery.AppendChild(xmlrootquery);
                            foreach (KeyValuePair<string, string> item in paraquery)
                            {
                                XmlElement xmlitemquery = xmlquery.CreateElement(item.Key);
                                xmlitemquery.InnerText = item.Value;
                                xmlrootquery.AppendChild(xmlitemquery);
                            }
                            string xmlQuery = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + xmlquery.OuterXml;
                            GLog.WriteLog("调用的接口地址：" + queryurl);
                            GLog.WriteLog("查询传入参数：" + xmlQuery.ToString());
                            xmlQuery = HttpClient.UrlEncode(xmlQuery, Encoding.GetEncoding("GBK"));
                            Dictionary<string, string> reqParamQuery = new Dictionary<string, string>();
                            reqParamQuery.Add("req", xmlQuery);
                            string result_strQuery = HttpClient.postwithmap(queryurl, reqParamQuery);
                            result_strQuery = HttpUtility.UrlDecode(result_strQuery.ToString(), Encoding.GetEncoding("GBK"));
                            GLog.WriteLog("查询传出参数" + result_strQuery);
                            //解析返回参数生成对象
                            ClientResponseHandler rdQuery = new ClientResponseHandler();
                            rdQuery.setContent(result_strQuery);
                            htQuery = rdQuery.getAllParameters();
                            if (htQuery["result_code"].ToString() == "000000")
                            {
                                if (htQuery["trans_stat"].ToString() == "SUCCESS")
                                {
                                    // Success reports Memo as the trade number, which equals the
                                    // original FlowNo when the call came from fuiouPay's fallback.
                                    callBackAction(1, input.Memo);
                                    return;
                                }
                                else if (htQuery["trans_stat"].ToString() == "USERPAYING")
                                {
                                    callBackAction(0, "正在等待用户支付...");
                                    continue;
                                }
                                else
                                {
                                    callBackAction(2, htQuery["result_msg"].ToString());
                                    return;
                                }
                            }
                            else if (htQuery["result_code"].ToString() == "9999")
                            {
                                callBackAction(0, "正在等待用户支付...");
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Only the break for an unexpected result_code reaches this line, and it
                        // reports that reply's message.
                        callBackAction(2, htQuery["result_msg"].ToString());
                    }
                    catch (Exception ex)
                    {
                        GLog.WriteLog("付款失败！" + ex.Message);
                        // A matching exception restarts this same query after 2000 ms as a new
                        // background invocation; each restart begins counting again at attempt 1
                        // and still checks Config.IsCancelPay.
                        if (HttpClient.ContainsSpecMsg(ex.Message))
                        {
                            GLog.WriteLog("执行[FrmWaitFlb422.queryPay]时出错!" + ex.Message + "转入异常查询！");
                            Thread.Sleep(2000);
                            fuiouquery(input, callBackAction);
                        }
                        else
                        {
                            callBackAction(2, "付款失败！" + ex.Message);
                            GLog.WriteLog("执行[FrmWaitFlb422.queryPay]时出错" + ex.Message);
                        }
                    }
                }
            ).BeginInvoke("", null, null);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="input">退款信息</param>
        /// <param name="callBackAction">退款回调
        /// 参数1：0等待，1成功，2失败
        /// 参数2：成功时为退款单号，其他为提示消息
        /// </param>
        public static void fuiouRefund(BankParm input, Act callBackAction)
        {
            // Refunds use the same callback codes; the null check happens before the background
            // work starts.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>
            (
                (str) =>
                {
                    try
                    {
                        string iniFile = Application.StartupPath + "\\bankinfos422.ini";
                        //获取接口地址
                        string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", iniFile);
                        string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", iniFile);
                        string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", iniFile);

                        //获取签名公私钥
                        string publicKey = BankIniFileHelper.GetLocalSysParam("info", "publicKey", "", iniFile);
                        string privateKey = BankIniFileHelper.GetLocalSysParam("info", "privateKey", "", iniFile);

                        //机构ID
                        string ins_cd = BankIniFileHelper.GetLocalSysParam("info", "ins_cd", "", iniFile);
                        //商户ID
                        string mchnt_cd = BankIniFileHelper.GetLocalSysParam("info", "mchnt_cd", "", iniFile);
                        //终端号
                        string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", iniFile);
                        //商户终端IP
                        string term_ip = BankIniFileHelper.GetLocalSysParam("info", "term_ip", "", iniFile);
                        //商品描述
                        string goods_des = BankIniFileHelper.GetLocalSysParam("info", "goods_des", "", iniFile);
                        //微信公众账号或者小程序等的appid
                        string reserved_sub_appid = BankIniFileHelper.GetLocalSysParam("info", "reserved_sub_appid", "", iniFile);

                        //原交易信息：支付方式/原订单号/原订单金额
                        string[] memo = input.Memo.Split(new char[] { '/' });
                        // Memo has to hold at least three slash-separated parts, and any extra
                        // parts are ignored; for example 微信/A001/1000 gives payType 微信,
                        // mchnt_order_no A001 and total_amt 1000.
                        string mchnt_order_no = string.Empty;
                        string payType = string.Empty;
                        string total_amt = string.Empty;
                        if (memo.Length >= 3)
                        {
                            payType = memo[0];
                            mchnt_order_no = memo[1];
                            // total_amt is sent exactly as written in Memo, while refund_amt is
                            // converted from input.Amount, so Memo has to carry the original
                            // amount already in the smallest unit.
                            total_amt = memo[2];
                        }
                        else
                        {
                            callBackAction(2, "退款信息有误！");
                            return;
                        }
                        // Here the payment type comes from the stored Memo text, not from
                        // Util.confirmPayType, so it has to match one of the three literal names
                        // compared below.
                        string order_type = "";
                        if (payType == "支付宝")
                            order_type = "ALIPAY";
                        else if (payType == "微信")
                            order_type = "WECHAT";
                        else if (payType == "银联码")
                            order_type = "UNIONPAY";
                        else
                        {
                            callBackAction(2, "只支持微信支付宝银联二维码！");
                            return;
                        }
                        // One waiting callback is sent before the single refund request; no
                        // polling follows, whatever the reply.
                        callBackAction(0, "正在进行退款操作...");
                        Dictionary<string, string> para = new Dictionary<string, string>();
                        para.Add("version", "1");
                        para.Add("ins_cd", ins_cd);
                        para.Add("mchnt_cd", mchnt_cd);
                        para.Add("term_id", term_id);
                        para.Add("random_str", Guid.NewGuid().ToString("N"));
                        para.Add("sign", "");
                        para.Add("order_type", order_type);
                        para.Add("mchnt_order_no", mchnt_order_no);
                        // input.FlowNo becomes the refund number and is what a success returns,
                        // while the original payment is referenced only through mchnt_order_no.
                        para.Add("refund_order_no", input.FlowNo);
                        para.Add("total_amt", total_amt);
                        // The refund amount is converted like the pay amount: an Amount of 5
                        // becomes 500.
                        para.Add("refund_amt", Convert.ToInt32(input.Amount * 100).ToString());
                        // operator_id is taken from input.OperID and is included in the signed
                        // field set.
                        para.Add("operator_id", input.OperID);
                        Dictionary<string, string> sPara = Sign.paraFilter(para);
                        string prestr = Sign.createLinkstring(sPara);  //把数组所有元素，按照“&“连接字符转换成字符串
                        string sign = Sign.sign(prestr, privateKey);
                        para.Remove("sign");
                        para.Add("sign", sign);
                        //构造XML
                        XmlDocument xmlReqDoc = new XmlDocument();
                        XmlElement xmlReqRoot = xmlReqDoc.CreateElement("xml");
                        xmlReqDoc.AppendChild(xmlReqRoot);
                        foreach (KeyValuePair<string, string> item in para)
                        {
                            XmlElement xmlReqItem = xmlReqDoc.CreateElement(item.Key);
                            xmlReqItem.InnerText = item.Value;
                            xmlReqRoot.AppendChild(xmlReqItem);
                        }
                        string xmlRefund = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + xmlReqDoc.OuterXml;
                        GLog.WriteLog("调用的接口地址：" + Refundurl);
                        GLog.WriteLog("退款传入参数：" + xmlRefund.ToString());
                        xmlRefund = HttpClient.UrlEncode(xmlRefund, Encoding.GetEncoding("GBK"));
                        Dictionary<string, string> reqParam = new Dictionary<string, string>();
                        reqParam.Add("req", xmlRefund);
                        // The refund uses the same XML-in-req form encoding as the pay request,
                        // sent to Refundurl.
                        string result_str = HttpClient.postwithmap(Refundurl, reqParam);
                        result_str = HttpUtility.UrlDecode(result_str.ToString(), Encoding.GetEncoding("GBK"));
                        GLog.WriteLog("退款传出参数" + result_str);
                        //解析返回参数生成对象
                        ClientResponseHandler rd = new ClientResponseHandler();
                        rd.setContent(result_str);
                        Hashtable ht = rd.getAllParameters();
                        // Only 000000 counts as success; every other code is reported as failure
                        // with the reply's result_msg.
                        if (ht["result_code"].ToString() == "000000")
                        {
                            callBackAction(1, input.FlowNo);
                            return;
                        }
                        callBackAction(2, ht["result_msg"].ToString());
                    }
                    catch (Exception ex)
                    {
                        // Refund exceptions never switch to a query; every error ends as a failure
                        // carrying the exception message.
                        GLog.WriteLog("退款失败！" + ex.Message);
                        callBackAction(2, "退款失败！" + ex.Message);
                    }
                }
            ).BeginInvoke("", null, null);
        }

        #endregion


        #region 富有接口341
        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="input">支付信息</param>
        /// <param name="callBackAction">支付回调
        /// 参数1：0等待，1成功，2失败
        /// 参数2：成功时为交易单号，其他为提示消息
        /// </param>
        public static void fuiouPay_new(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>
            (
                (str) =>
                {
                    try
                    {
                        // bankinfos341.ini is a separate configuration; this path signs with the
                        // shared mchnt_key through MD5 instead of a key pair and sends no ins_cd.
                        string iniFile = Application.StartupPath + "\\bankinfos341.ini";
                        //获取接口地址
                        string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", iniFile);
                        string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", iniFile);
                        string Refundurl = BankIniFileHelper.GetLocalSysParam("info", "Refundurl", "", iniFile);
                        //签名秘钥
                        string mchnt_key = BankIniFileHelper.GetLocalSysParam("info", "mchnt_key", "", iniFile);

                        //商户ID
                        string mchnt_cd = BankIniFileHelper.GetLocalSysParam("info", "mchnt_cd", "", iniFile);
                        //终端号
                        string term_id = BankIniFileHelper.GetLocalSysParam("info", "term_id", "", iniFile);
                        //商户终端IP
                        string term_ip = BankIniFileHelper.GetLocalSysParam("info", "term_ip", "", iniFile);
                        //商品描述
                        string goods_des = BankIniFileHelper.GetLocalSysParam("info", "goods_des", "", iniFile);
                        //小版本号
                        string firstno = BankIniFileHelper.GetLocalSysParam("info", "firstno", "", iniFile);

                        string payType = Util.confirmPayType(input.PayCode);
                        string order_type = "";
                        if (payType == "支付宝")
                            order_type = "ALIPAY";
                        else if (payType == "微信")
                            order_type = "WECHAT";
                        else if (payType == "银联码")
                            order_type = "UNIONPAY";
                        else
                        {
                            callBackAction(2, "只支持微信支付宝银联二维码！");
                            return;
                        }



                        Dictionary<string, string> para = new Dictionary<string, string>();
                        // date and randstr are kept in locals because each value has to appear
                        // both as a request field and inside the signed string; generating either
                        // one twice would make the signature disagree with the fields.
                        string date = DateTime.Now.ToString("yyyyMMddHHmmss");
                        string randstr = Guid.NewGuid().ToString("N");

                        // The version is "1.0" here, and the same literal is repeated inside
                        // waitmd5, so any change has to be made in both places.
                        para.Add("version", "1.0");
                        para.Add("mchnt_cd", mchnt_cd);
                        para.Add("term_id", term_id);
                        para.Add("random_str", randstr);
                        para.Add("order_type", order_type);
                        para.Add("mchnt_order_no", input.FlowNo);
                        para.Add("order_amt", Convert.ToInt32(input.Amount * 100).ToString());
                        para.Add("goods_des", goods_des);
                        para.Add("term_ip", term_ip);
                        para.Add("txn_begin_ts", date);
                        para.Add("auth_code", input.PayCode);


                        // The signed text joins the values with | in a fixed order that differs
                        // from the dictionary order and ends with mchnt_key; for example an Amount
                        // of 1.00 puts 100 in the third position.
                        string waitmd5 = mchnt_cd + "|" + order_type + "|" + Convert.ToInt32(input.Amount * 100).ToString() + "|" + input.FlowNo + "|" + date + "|" + goods_des + "|" + term_id + "|" + term_ip + "|" + input.PayCode + "|" + randstr + "|" + "1.0" + "|" + mchnt_key;

                        // The MD5 is taken over the UTF-8 form of the string and uppercased, and
                        // sign is added last so it is never part of its own input.
                        string md5 = SwiftPass.MD5Util.GetMD5(waitmd5, "utf-8").ToUpper();


                        para.Add("sign", md5);

                        // The fields are serialized to JSON and posted with HttpReqJsontls12,
                        // passing 20 as its last argument.
                        string jsonPara = HttpClient.SerializeObject(para);
                        GLog.WriteLog("调用的接口地址：" + payurl);
                        GLog.WriteLog("支付传入参数" + jsonPara);
                        string res = HttpClient.HttpReqJsontls12(payurl, jsonPara, 20);
                        // The JSON reply is URL-decoded with GBK before parsing;
                        // HttpUtility.UrlDecode also turns any literal + in the reply into a
                        // space.
                        res = HttpUtility.UrlDecode(res.ToString(), Encoding.GetEncoding("GBK"));
                        GLog.WriteLog("支付传出参数" + res);
                        //解析返回参数生成对象
                        Return341PayInfo resultMdoel = HttpClient.DeserializeObject<Return341PayInfo>(res);
                        if (resultMdoel.result_code == "000000")
                        {
                            callBackAction(1, input.FlowNo);
                            return;
                        }
                        else if (resultMdoel.result_code == "030010" || resultMdoel.result_code == "010002" || resultMdoel.result_code == "9999" || resultMdoel.result_code == "010001" || resultMdoel.result_code == "2001" || resultMdoel.result_code == "2002")
                        {
                            // The same six pending codes as in the XML path start polling here.
                            long cnt = 0;
                            Return341PayInfo func;
                            while (true)
                            {
                                //看看是否需要撤销
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                    return;
                                }

                                if (cnt != 0)
                                {
                                    Thread.Sleep(3000);
                                }
                                GLog.WriteLog("需要进行第" + (cnt + 1).ToString() + "次轮询，开始组装查询接口数据");
                                cnt++;
                                //组装查询数据
                                Dictionary<string, string> paraquery = new Dictionary<string, string>();
                                string randstr2 = Guid.NewGuid().ToString("N");
                                paraquery.Add("version", "1.0");
                                paraquery.Add("mchnt_cd", mchnt_cd);
                                paraquery.Add("term_id", term_id);
                                paraquery.Add("random_str", randstr2);
                                paraquery.Add("order_type", order_type);
                                paraquery.Add("mchnt_order_no", input.FlowNo);
                                // The query signature covers mchnt_cd, order_type, the order
                                // number, term_id, the new random string and the version, followed
                                // by the key; randstr2 is the same value sent as random_str.
                                string waitmd5query = mchnt_cd + "|" + order_type + "|" + input.FlowNo + "|" + term_id + "|" + randstr2 + "|" + "1.0" + "|" + mchnt_key;
                                string md5query = SwiftPass.MD5Util.GetMD5(waitmd5query, "utf-8").ToUpper();
                                paraquery.Add("sign", md5query);
                                string jsonParaquery = HttpClient.SerializeObject(paraquery);
                                GLog.WriteLog("调用的接口地址：" + queryurl);
                                GLog.WriteLog("查询传入参数：" + jsonParaquery.ToString());
                                string callback = HttpClient.HttpReqJsontls12(queryurl, jsonParaquery, 20);
                                callback = HttpUtility.UrlDecode(callback.ToString(), Encoding.GetEncoding("GBK"));
                                GLog.WriteLog("查询传出参数" + callback);
                                func = HttpClient.DeserializeObject<Return341PayInfo>(callback);

                                if (func.result_code == "000000")
                                {
                                    if (func.trans_stat == "SUCCESS")
                                    {
                                        callBackAction(1, input.FlowNo);
                                        return;
                                    }
                                    else if (func.trans_stat == "USERPAYING" || func.trans_stat == "NOTPAY")
                                    {
                                        // Unlike the XML path, NOTPAY is also treated as still
                                        // pending, so a payment not yet started keeps being
                                        // polled.
                                        callBackAction(0, "正在等待用户支付...");
                                        continue;
                                    }
                                    else
                                    {
                                        callBackAction(2, func.result_msg);
                                        return;
                                    }

                                }
                                else if (func.result_code == "9999")
                                {
                                    callBackAction(0, "正在等待用户支付...");
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // Only the break for an unexpected result_code reaches this line,
                            // reporting that reply's message.
                            callBackAction(2, func.result_msg);

                        }
                        else
                        {
                            callBackAction(2, resultMdoel.result_msg);
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        GLog.WriteLog("付款失败！" + ex.Message);
                        if (HttpClient.ContainsSpecMsg(ex.Message))
                        {
                            GLog.WriteLog("执行[FrmWaitFlb341.Pay]时出错!" + ex.Message + "转入异常查询！");
                            // As in fuiouPay, Memo is set to FlowNo before handing over, because
                            // fuiouquery_new receives the same BankParm object.
                            input.Memo = input.FlowNo;
                            Thread.Sleep(2000);
                            fuiouquery_new(input, callBackAction);
                        }
                        else
                        {
                            callBackAction(2, "付款失败！" + ex.Message);
                            GLog.WriteLog("执行[FrmWaitFlb341.Pay]时出错" + ex.Message);
                        }
                    }
                }
            ).BeginInvoke("", null, null);
        }

        #endregion
    }
}
