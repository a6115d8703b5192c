/*
 * Runs one scan-code payment against a bank gateway over HTTP and reports the outcome through a
 * callback. XZRCBankPay reads gateway and merchant settings from XZRCBank.ini and picks one of
 * three request shapes from the result of Util.confirmPayType. It builds a Service XML envelope,
 * encodes it into a query string and sends it with HttpClient.SendData_Ex2. The JSON reply carries
 * either an error flag or the reply XML, whose status codes lead to success, failure, or a loop
 * that re-queries the order until a final status arrives or Config.IsCancelPay becomes true. All
 * of this runs on a background delegate, and the caller learns results only through
 * callBackAction.
 */
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.ICBCPay;
using EVMETOR.UnionPay.Pay_CCB;
using System;
using System.Text;
using System.Xml;
using EVMETOR.UnionPay.VSPOS;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.UnionPay.Pay_CIB;
using EVMETOR.UnionPay.Pay_XZRCBank;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region  XZRCBank
        /// <summary>
        /// Starts the payment and returns at once; the result arrives later through callBackAction.
        /// The callback takes a PayPageResult and a message. It can fire several times: one or more
        /// Waiting updates, then one Success or Failed. On operator cancel it fires Waiting and
        /// then Failed. From input the method reads only FlowNo (the order number), PayCode (the
        /// scanned code, also used to choose the payment type) and Amount. The callbacks run on the
        /// background thread, not on the caller's thread, so UI code has to marshal them itself.
        /// </summary>
        public static void XZRCBankPay(BankParm input, Act callBackAction)
        {
            // This check runs before the background work starts, so a missing callback throws
            // straight to the caller. Otherwise the failure would happen on a pool thread where
            // nothing could report it.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // BeginInvoke on this delegate runs the body asynchronously on a thread-pool thread.
            // The body never reads the string argument passed to it.
            new Action<string>(state =>
            {
                // Every step below, including file reads, the HTTP call, JSON and XML parsing and
                // node lookups, sits inside this try. Any exception, such as a missing JSON key or
                // XML element that makes an indexer or SelectSingleNode chain dereference null,
                // ends as a single Failed callback.
                try
                {
                    GLog.WriteLog("交易开始:");
                    // The settings file must sit next to the executable. Application.StartupPath
                    // is the folder of the running program, not the current working directory.
                    string strPath = Application.StartupPath + "\\XZRCBank.ini";
                    // Without the file the method fails at once, before building any request or
                    // touching the network.
                    if (!File.Exists(Application.StartupPath + "\\XZRCBank.ini"))
                    {
                        GLog.WriteLog("付款失败！无接口配置文件XZRCBank.ini ！");
                        callBackAction.Invoke(PayPageResult.Failed, "付款失败！无接口配置文件XZRCBank.ini ！");
                        return;
                    }

                    // Each setting comes from the "info" section of XZRCBank.ini, with an empty
                    // string passed as the fallback. The code checks no value after reading it.
                    // url, host and port shape the request URL. zoneno, brno, tellerno,
                    // terminalno, areacode, itemno and channelcode go into every envelope's
                    // ext_attributes. The _wx values feed the "微信" requests, the _zfb values the
                    // "支付宝" requests and the _yl values the third kind. channel_mchild appears
                    // only in the "微信" and "支付宝" status queries.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "", strPath);
                    string host = BankIniFileHelper.GetLocalSysParam("info", "host", "", strPath);
                    string port = BankIniFileHelper.GetLocalSysParam("info", "port", "", strPath);
                    string privateKey = BankIniFileHelper.GetLocalSysParam("info", "privateKey", "", strPath);
                    string publicKey = BankIniFileHelper.GetLocalSysParam("info", "publicKey", "", strPath);
                    string zoneno = BankIniFileHelper.GetLocalSysParam("info", "zoneno", "", strPath);
                    string brno = BankIniFileHelper.GetLocalSysParam("info", "brno", "", strPath);
                    string tellerno = BankIniFileHelper.GetLocalSysParam("info", "tellerno", "", strPath);
                    string terminalno = BankIniFileHelper.GetLocalSysParam("info", "terminalno", "", strPath);
                    string itemno = BankIniFileHelper.GetLocalSysParam("info", "itemno", "", strPath);
                    string appid_wx = BankIniFileHelper.GetLocalSysParam("info", "appid_wx", "", strPath);
                    string chanmchid_wx = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_wx", "", strPath);
                    string sub_mch_id_wx = BankIniFileHelper.GetLocalSysParam("info", "sub_mch_id_wx", "", strPath);
                    string appchannel_id_wx = BankIniFileHelper.GetLocalSysParam("info", "appchannel_id_wx", "", strPath);
                    string appid_zfb = BankIniFileHelper.GetLocalSysParam("info", "appid_zfb", "", strPath);
                    string chanmchid_zfb = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_zfb", "", strPath);
                    string sub_mch_id_zfb = BankIniFileHelper.GetLocalSysParam("info", "sub_mch_id_zfb", "", strPath);
                    string appchannel_id_zfb = BankIniFileHelper.GetLocalSysParam("info", "appchannel_id_zfb", "", strPath);
                    string chanmchid_yl = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_yl", "", strPath);
                    string transtype_yl = BankIniFileHelper.GetLocalSysParam("info", "transtype_yl", "", strPath);
                    string channelcode_yl = BankIniFileHelper.GetLocalSysParam("info", "channelcode_yl", "", strPath);
                    string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", strPath);
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", strPath);
                    string shopseq = BankIniFileHelper.GetLocalSysParam("info", "shopseq", "", strPath);
                    string tellerid = BankIniFileHelper.GetLocalSysParam("info", "tellerid", "", strPath);
                    string shopname = BankIniFileHelper.GetLocalSysParam("info", "shopname", "", strPath);
                    string channel_mchild = BankIniFileHelper.GetLocalSysParam("info", "channel_mchild", "", strPath);
                    string channelcode = BankIniFileHelper.GetLocalSysParam("info", "channelcode", "", strPath);
                    string areacode = BankIniFileHelper.GetLocalSysParam("info", "areacode", "", strPath);
                    


                    // These two values are captured once and never refreshed. They become
                    // channeldate and channeltime of the payment request. Every later query sends
                    // strdate as channeldate and chkdate, and sends strTime and strdate back as
                    // oldmerchantdatetime and oldmerchantorigdate. This lets the gateway find the
                    // original payment. They also appear in the success payloads.
                    string strdate = DateTime.Now.ToString("yyyyMMdd");
                    string strTime = DateTime.Now.ToString("HHmmss");
                    // The payment request uses the merchant order number as its channel sequence.
                    // Queries send str_channelseq back as oldmerchantorigseqno, so it must keep
                    // this value for the whole method.
                    string str_channelseq = input.FlowNo;
                    // str_tradeno selects the payment request shape and the reply parsing.
                    // str_chtradenoLL is the tradeno sent with every status query for the same
                    // payment type.
                    string str_tradeno = string.Empty;
                    string str_chtradenoLL = string.Empty;
                    // Only an exact match of "支付宝" or "微信" selects those branches. Any other
                    // result, including an unrecognised code, falls into the third branch.
                    string str_orderType = Util.confirmPayType(input.PayCode);
                    if (str_orderType == "支付宝")
                    {
                        // Every later branch compares str_tradeno against these literals. Changing
                        // a code here means changing each of those comparisons as well, or the
                        // request and reply would take the third-branch path.
                        str_tradeno = "000439";
                        str_chtradenoLL = "000432";
                        GLog.WriteLog("支付宝付款订单");
                    }
                    else if (str_orderType == "微信")
                    {
                        // This pair drives the "微信" request body, the "微信" reply parsing and its
                        // query loop.
                        str_tradeno = "000438";
                        str_chtradenoLL = "000430";
                        GLog.WriteLog("微信付款订单");
                    }
                    else
                    {
                        // This pair is the fallback for every other payment type. It also triggers
                        // the channelcode override further down.
                        str_tradeno = "000456";
                        str_chtradenoLL = "000455";
                        GLog.WriteLog("银联付款订单");
                    }
                    string str_suiji = string.Empty;
                    Random ro = new Random();
                    // This builds four digits, each 0 to 9, e.g.
                    // "2017". Appended to the 14-digit timestamp below, it gives an 18-character
                    // value, used as nonce_str and goods_id in the "微信" request.
                    while (str_suiji.Length < 4)
                    {
                        str_suiji = str_suiji + ro.Next(10).ToString();
                    }
                    // The 14-digit stamp has several uses. It starts the "微信" nonce, becomes
                    // channelTime in the payment URL, and is the orderTime of the third request
                    // kind. In that third branch it is never reassigned, so the query loop and the
                    // success payload repeat the same order time.
                    string str_time_day = DateTime.Now.ToString("yyyyMMddHHmmss");//组装时间
                    string str_channelseq5 = str_time_day + str_suiji;
                    // This replaces channelcode for the third branch only. The variable itself is
                    // overwritten, so every status query in that branch also sends channelcode_yl.
                    if (str_tradeno == "000456") {
                        channelcode = channelcode_yl;
                    }
                        string strCont = string.Empty;
                    // The envelope is built by plain concatenation and each value is inserted as
                    // it stands. The Service_Header stays empty, and ext_attributes has the same
                    // layout in payment and query requests; only channeltime, channelseq and
                    // tradeno change between them.
                    strCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                    strCont += "<Service>";
                    strCont += "<Service_Header>";
                    strCont += "</Service_Header>";
                    strCont += "<Service_Body>";
                    strCont += "<ext_attributes>";
                    // templatecode, transcode and subitemno are fixed literals, repeated unchanged
                    // in every query envelope below.
                    strCont += "<templatecode>000129</templatecode>";
                    strCont += "<transcode>PUBINC</transcode>";
                    strCont += "<channelcode>" + channelcode + "</channelcode>";
                    strCont += "<channeldate>" + strdate + "</channeldate>";
                    strCont += "<channeltime>" + strTime + "</channeltime>";
                    // For the payment request the sequence number is the order number. The URL's
                    // channelSeq repeats it, and each query later replaces both with a fresh value
                    // of its own.
                    strCont += "<channelseq>" + input.FlowNo + "</channelseq>";
                    strCont += "<zoneno>" + zoneno + "</zoneno>";
                    strCont += "<brno>" + brno + "</brno>";
                    strCont += "<tellerno>" + tellerno + "</tellerno>";
                    strCont += "<terminalno>" + terminalno + "</terminalno>";
                    strCont += "<areacode>" + areacode + "</areacode>";
                    strCont += "<itemno>" + itemno + "</itemno>";
                    strCont += "<subitemno>00</subitemno>";
                    // tradeno appears both here and as a URL parameter. The two must agree, which
                    // is why the query envelopes switch both to str_chtradenoLL together.
                    strCont += "<tradeno>" + str_tradeno + "</tradeno>";
                    strCont += "<chkdate>" + strdate + "</chkdate>";
                    strCont += "</ext_attributes>";

                    // The "微信" body carries the scanned code as auth_code and sells a single item
                    // whose price equals the total. The same 18-character str_channelseq5 serves
                    // as both nonce_str and goods_id.
                    if (str_tradeno == "000438")
                    { strCont += "<request>";
                        strCont += "<appid>" + appid_wx + "</appid>";
                        strCont += "<chanmchid>" + chanmchid_wx + "</chanmchid>";
                        strCont += "<sub_mch_id>" + sub_mch_id_wx + "</sub_mch_id>";
                        strCont += "<appchannel_id>" + appchannel_id_wx + "</appchannel_id>";
                        strCont += "<device_info>" + device_info + "</device_info>";
                        strCont += "<nonce_str>" + str_channelseq5 + "</nonce_str>";
                        strCont += "<describe>门店商品</describe>";
                         // Amount is sent in hundredths, rounded to a whole number by
                         // Convert.ToInt32. For example, an Amount of 12.34 gives 1234. The same
                         // figure is repeated as price, with quantity fixed at 1.
                         strCont += "<total_fee>" + Convert.ToInt32(input.Amount * 100) + "</total_fee>";
                        strCont += "<spbill_create_ip>" + spbill_create_ip + "</spbill_create_ip>";
                        strCont += "<auth_code>" + input.PayCode + "</auth_code>";
                        strCont += "<goods_id>" + str_channelseq5 + "</goods_id>";
                        strCont += "<wxpay_goods_id></wxpay_goods_id>";
                        strCont += "<quantity>1</quantity>";
                        strCont += "<price>" + Convert.ToInt32(input.Amount * 100) + "</price>";
                        // shopseq, tellerid and shopname come straight from the ini file and
                        // appear only in this "微信" payment body.
                        strCont += "<shopseq>" + shopseq + "</shopseq>";
                        strCont += "<tellerid>" + tellerid + "</tellerid>";
                        strCont += "<shopname>" + shopname + "</shopname>";
                        strCont += "<mac>0</mac>";
                        strCont += "</request>";
                    }
                    else if (str_tradeno == "000439")
                    {  strCont += "<request>";
                        strCont += "<appid>" + appid_zfb + "</appid>";
                        strCont += "<chanmchid>" + chanmchid_zfb + "</chanmchid>";
                        strCont += "<sub_mch_id>" + sub_mch_id_zfb + "</sub_mch_id>";
                        strCont += "<appchannel_id>" + appchannel_id_zfb + "</appchannel_id>";
                        strCont += "<device_info>" + device_info + "</device_info>";
                        strCont += "<auth_code>" + input.PayCode + "</auth_code>";
                        strCont += "<subject>" + input.FlowNo + "</subject>";
                        strCont += "<total_amount>" + Convert.ToInt32(input.Amount * 100) + "</total_amount>";
                        strCont += "<discountable_amount>0</discountable_amount>";
                        strCont += "<undiscountable_amount>" + Convert.ToInt32(input.Amount * 100) + "</undiscountable_amount>";
                        strCont += "<bodydesc>门店商品</bodydesc>";
                        strCont += "<goods_id>1001</goods_id>";
                        strCont += "<goods_name>门店商品</goods_name>";
                        strCont += "<quantity>1</quantity>";
                        strCont += "<price>" + Convert.ToInt32(input.Amount * 100) + "</price>";
                        strCont += "</request>";
                    }
                    else
                    { strCont += "<request>";
                        strCont += "<transtype>" + transtype_yl + "</transtype>";
                        // In this shape the scanned code goes in qrNO, while its query sends the
                        // same code as qr_code.
                        strCont += "<qrNO>" + input.PayCode + "</qrNO>";
                        strCont += "<shopno>" + chanmchid_yl + "</shopno>";
                        strCont += "<terminal>" + terminalno + "</terminal>";
                        strCont += "<amount>" + Convert.ToInt32(input.Amount * 100) + "</amount>";
                        strCont += "<orderNo>" + input.FlowNo + "</orderNo>";
                        strCont += "<orderTime>" + str_time_day + "</orderTime>";
                        strCont += "</request>";
                    }
                    strCont += "</Service_Body>";
                    strCont += "</Service>";
                    GLog.WriteLog("xml加密前字符串：" + strCont.ToString());

                    // The XML is handed to IcbcSignature.EncodeBase64 as UTF-8 and the result to
                    // IcbcSignature.UrlEncode, and it travels as the xml query parameter. Standard
                    // Base64 text can contain '+', '/' and '=', which carry meaning in a query
                    // string, so the URL encoding step keeps the value intact.
                    string key = IcbcSignature.EncodeBase64(Encoding.UTF8, strCont.ToString());
                    string test1 = IcbcSignature.UrlEncode(key, Encoding.GetEncoding("utf-8"));
                    GLog.WriteLog("xml加密后字符串：" + test1.ToString());
                    GLog.WriteLog("host加签前字符串：" + host.ToString());
                    // host and port do not address this request. They are passed as query
                    // parameters to the configured url, and the service at that url receives them
                    // as data.
                    string sourceString1 = host;
                    GLog.WriteLog("port加签前字符串：" + port.ToString());
                    string sourceString2 = port;

                    GLog.WriteLog("url：" + url.ToString());
                    string str_url = url;
                    // The query string always holds, in order, host, port, the fixed channelCode
                    // PTCS, xml, channelSeq, tradeno and channelTime. channelTime is the 14-digit
                    // stamp, while the XML's channeltime is the six-digit strTime.
                    str_url = str_url + "?host=" + sourceString1;
                    str_url = str_url + "&port=" + sourceString2;
                    str_url = str_url + "&channelCode=PTCS";
                    str_url = str_url + "&xml=" + test1;
                    str_url = str_url + "&channelSeq=" + input.FlowNo;
                    str_url = str_url + "&tradeno=" + str_tradeno;
                    str_url = str_url + "&channelTime=" + str_time_day;
                    GLog.WriteLog("请求url：" + str_url.ToString());


                    // The call blocks this background thread until the reply text comes back. An
                    // empty reply is handled by the final else of this method.
                    string msg = HttpClient.SendData_Ex2(str_url, null, null, "application/json", "application/json",false, 30000, 60000);

                    GLog.WriteLog("响应报文：" + msg);
                    // A null or empty reply skips all parsing and fails with a trace. The trace
                    // uses the third-branch layout (FlowNo/tradeno/date/PayCode/order time),
                    // whatever the payment type.
                    if (!string.IsNullOrEmpty(msg)&&msg!="")
                    {
                        // The reply is a JSON object with a "flag" field. A flag of "1" means the
                        // call was rejected and errMsg explains why. Any other flag value carries
                        // on to read the "xml" field. A reply that is not a JSON object makes the
                        // cast or parse throw, and the catch reports it.
                        JObject jobj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(msg.ToString());
                        string Gateway_Response = jobj["flag"].ToString();
                        string log = "";
                        if (Gateway_Response == "1")
                        {
                            log = jobj["errMsg"].ToString();
                            GLog.WriteLog("付款失败！");
                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + log);
                            return;
                        }
                        // msg is reused to hold the inner reply XML, which replaces the outer JSON
                        // text.
                        msg = jobj["xml"].ToString();

                        XmlDocument xmlDoc = new XmlDocument();//实例化一个xml类
                        // Malformed reply XML makes LoadXml throw, which becomes a Failed callback
                        // through the catch.
                        xmlDoc.LoadXml(msg);
                        // The reply is parsed with the same three-way split used for the request,
                        // because each payment type returns its status under different element
                        // names.
                        if (str_tradeno == "000438")
                        {
                            // A missing Service element throws here. A missing Service_Body gives
                            // a null node instead. Then errorcode stays empty, fails the "000000"
                            // test and produces a Failed callback with an empty bank message.
                            XmlNode node = xmlDoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//寻找对应节点
                            string Gateway_Response1 = "";
                            string Gateway_Response_Message = "";
                            if (node != null)
                            {
                                Gateway_Response1 = node.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                Gateway_Response_Message = node.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                            }
                            // errorcode is a gateway-level result and must be exactly "000000"
                            // before the business return_code is even read.
                            if (Gateway_Response1 != "000000")
                            {
                                GLog.WriteLog("付款失败！");
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + Gateway_Response_Message);
                                return;
                            }
                            string Gateway_Response2 = "";
                            string Gateway_Response3 = "";
                            if (node != null)
                            {
                                // return_code decides the next step, and return_msg is only echoed
                                // in failure messages. A reply without a response element throws
                                // here.
                                Gateway_Response2 = node.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                Gateway_Response3 = node.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();

                            }
                            string out_trade_no = "";
                            if (node != null)
                            {
                                // out_trade_no from the first reply goes into the success payload
                                // and failure traces. The query loop overwrites it with each
                                // reply's value.
                                out_trade_no = node.SelectSingleNode("response").SelectSingleNode("out_trade_no").InnerText.ToString();
                            }
                            // "00" means the payment finished at once, and "07" starts polling.
                            // "01" fails with only the code and message, and any other code fails
                            // with a trace appended after "|".
                            if (Gateway_Response2 == "00")
                            {
                                GLog.WriteLog("付款成功！");
                                // The success payload has six '/'-separated fields: FlowNo,
                                // tradeno, date, time, the original sequence and out_trade_no.
                                // str_channelseq equals FlowNo, so the order number fills both the
                                // first and fifth fields. No code runs after this call, so the
                                // background work simply ends.
                                callBackAction.Invoke(PayPageResult.Success, input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                            }
                            else if (Gateway_Response2 == "07")
                            {
                                // i counts the queries sent. It controls the delay and the first
                                // Waiting update, and appears in the log.
                                long i = 0;
                                do
                                {
                                    // The first query goes out as soon as the payment reply
                                    // arrives, and each later one waits three seconds. With
                                    // replies taking about one second, the queries go out at
                                    // roughly 0, 4 and 8 seconds.
                                    if (i != 0)
                                    {
                                        Thread.Sleep(3000);
                                    }

                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                    i++;
                                    // This initial Waiting fires once. Later Waiting updates come
                                    // only from still-pending statuses, so the caller can see many
                                    // Waiting callbacks before the final one.
                                    if (i == 1)
                                    {
                                        callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                    }
                                    // str_time_day is refreshed so that each query's URL carries
                                    // its own channelTime.
                                    str_time_day = DateTime.Now.ToString("yyyyMMddHHmmss");//组装时间
                                    Random ran2 = new Random();
                                    // Each query gets a new sequence made of minutes, seconds and
                                    // milliseconds plus a number from 1000 to 9998 (Next excludes
                                    // 9999). For example, 05:12.345 with 4821 gives the
                                    // 11-character "05123454821". The query's channelseq is
                                    // therefore never FlowNo, which is reserved for the payment.
                                    str_channelseq5 = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), ran2.Next(1000, 9999));//组装流水号
                                    // channeltime reflects when this query is sent, while
                                    // channeldate and chkdate keep the payment's strdate.
                                    string strQueryTime = DateTime.Now.ToString("HHmmss");
                                    strCont = string.Empty;
                                    strCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                                    strCont += "<Service>";
                                    strCont += "<Service_Header>";
                                    strCont += "</Service_Header>";
                                    strCont += "<Service_Body>";
                                    strCont += "<ext_attributes>";
                                    strCont += "<templatecode>000129</templatecode>";
                                    strCont += "<transcode>PUBINC</transcode>";
                                    strCont += "<channelcode>" + channelcode + "</channelcode>";
                                    strCont += "<channeldate>" + strdate + "</channeldate>";
                                    strCont += "<channeltime>" + strQueryTime + "</channeltime>";
                                    strCont += "<channelseq>" + str_channelseq5 + "</channelseq>";
                                    strCont += "<zoneno>" + zoneno + "</zoneno>";
                                    strCont += "<brno>" + brno + "</brno>";
                                    strCont += "<tellerno>" + tellerno + "</tellerno>";
                                    strCont += "<terminalno>" + terminalno + "</terminalno>";
                                    strCont += "<areacode>" + areacode + "</areacode>";
                                    strCont += "<itemno>" + itemno + "</itemno>";
                                    strCont += "<subitemno>00</subitemno>";
                                    // Queries use the second code of the pair, so the gateway
                                    // treats this envelope as a status lookup rather than a new
                                    // payment.
                                    strCont += "<tradeno>" + str_chtradenoLL + "</tradeno>";
                                    strCont += "<chkdate>" + strdate + "</chkdate>";
                                    strCont += "</ext_attributes>";
                                    strCont += "<request>";
                                    strCont += "<device_info>" + device_info+ "</device_info>";
                                    strCont += "<chanmchid>" +chanmchid_wx + "</chanmchid>";
                                    strCont += "<sub_mch_id>" +sub_mch_id_wx + "</sub_mch_id>";
                                    // These three fields repeat the channeltime, channelseq and
                                    // channeldate that the payment request carried. That is how
                                    // the query names the payment it asks about. The "微信" query
                                    // sends no out_trade_no.
                                    strCont += "<oldmerchantdatetime>" + strTime + "</oldmerchantdatetime>";
                                    strCont += "<oldmerchantorigseqno>" + str_channelseq + "</oldmerchantorigseqno>";
                                    strCont += "<oldmerchantorigdate>" + strdate + "</oldmerchantorigdate>";
                                    strCont += "<channel_mchild>" + channel_mchild + "</channel_mchild>";
                                    strCont += "</request>";
                                    strCont += "</Service_Body>";
                                    strCont += "</Service>";
                                    GLog.WriteLog("xml加密前字符串：" + strCont.ToString());

                                    // The query XML goes through the same Base64-then-URL encoding
                                    // as the payment request.
                                    string key1 = IcbcSignature.EncodeBase64(Encoding.UTF8, strCont.ToString());
                                    string test2 = IcbcSignature.UrlEncode(key1, Encoding.GetEncoding("utf-8"));
                                    GLog.WriteLog("xml加密后字符串：" + test2.ToString());
                                    string dsi_url = url;
                                    dsi_url = dsi_url + "?host=" + sourceString1;
                                    dsi_url = dsi_url + "&port=" + sourceString2;
                                    dsi_url = dsi_url + "&channelCode=PTCS";
                                    dsi_url = dsi_url + "&xml=" + test2;
                                    // channelSeq and tradeno in the URL switch to the query's
                                    // values, matching its XML envelope.
                                    dsi_url = dsi_url + "&channelSeq=" + str_channelseq5;
                                    dsi_url = dsi_url + "&tradeno=" + str_chtradenoLL;
                                    dsi_url = dsi_url + "&channelTime=" + str_time_day;
                                    GLog.WriteLog("请求url：" + dsi_url.ToString());

                                    // A slow reply delays the next query. The sleep is added on
                                    // top of the time each call takes.
                                    string msg1 = HttpClient.SendData_Ex2(dsi_url, null, null, "application/json", "application/json", false, 30000, 60000);
                                    GLog.WriteLog("响应报文：" + msg1);
                                    // Each poll reply is unpacked the same way as the first one:
                                    // the JSON flag, then the inner XML, then errorcode.
                                    if (!string.IsNullOrEmpty(msg1) && msg1 != "")
                                    {
                                        // The outer jobj, Gateway_Response and log variables are
                                        // reused, so after a poll they hold the latest reply.
                                        jobj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(msg1.ToString());
                                        Gateway_Response = jobj["flag"].ToString();
                                        log = "";
                                        if (Gateway_Response == "1")
                                        {
                                            log = jobj["errMsg"].ToString();
                                            GLog.WriteLog("付款失败！");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + log);
                                            return;
                                        }
                                        msg1 = jobj["xml"].ToString();

                                        xmlDoc = new XmlDocument();//实例化一个xml类
                                        xmlDoc.LoadXml(msg1);
                                        node = xmlDoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//寻找对应节点
                                        Gateway_Response1 = "";
                                        Gateway_Response_Message = "";
                                        if (node != null)
                                        {
                                            Gateway_Response1 = node.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                            Gateway_Response_Message = node.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                        }
                                        // A gateway error during polling fails with the bank
                                        // message plus a six-field trace. The trace's out_trade_no
                                        // still holds the value from the previous reply, because
                                        // this reply's value has not been read yet.
                                        if (Gateway_Response1 != "000000")
                                        {
                                            GLog.WriteLog("付款失败！");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + Gateway_Response_Message + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                                            return;
                                        }
                                        string Gateway_Response5 = "";
                                        string Gateway_Response4 = "";
                                        if (node != null)
                                        {
                                            // In query replies the order state is in transstatus
                                            // rather than return_code. out_trade_no is refreshed
                                            // for the success payload.
                                            Gateway_Response5 = node.SelectSingleNode("response").SelectSingleNode("transstatus").InnerText.ToString();
                                            Gateway_Response4 = node.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                            out_trade_no = node.SelectSingleNode("response").SelectSingleNode("out_trade_no").InnerText.ToString();
                                        }
                                        // transstatus decides the loop. "00" ends with success,
                                        // "16" and a "07" marked as paying keep polling, and every
                                        // other value ends with a failure.
                                        if (Gateway_Response5 == "00")
                                        {
                                            GLog.WriteLog("付款成功！");
                                            callBackAction.Invoke(PayPageResult.Success, input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                                            return;
                                        }
                                        else if (Gateway_Response5 == "16")
                                        {
                                            callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                            // In a do-while loop, continue jumps to the loop
                                            // condition, so Config.IsCancelPay is checked before
                                            // the next sleep and query. A cancel request therefore
                                            // takes effect only after the current query returns.
                                            continue;

                                        }
                                        else if (Gateway_Response5 == "07")
                                        {
                                            // A "07" status keeps polling only when return_msg
                                            // contains "支付中". Any other message under "07" is
                                            // final, and the bank's own text is shown to the
                                            // operator.
                                            if (Gateway_Response4.Contains("支付中"))
                                            {
                                                callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                                continue;

                                            }
                                            else
                                            {
                                                GLog.WriteLog("付款失败！订单状态：" + Gateway_Response4);
                                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：" + Gateway_Response4);
                                                return;
                                            }

                                        }
                                        else if (Gateway_Response5 == "08")
                                        {
                                            GLog.WriteLog("付款失败！订单状态：已关闭");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：已关闭");
                                            return;
                                        }
                                        else if (Gateway_Response5 == "09")
                                        {
                                            GLog.WriteLog("付款失败！订单状态：已撤销");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：订单已撤销");
                                            return;
                                        }
                                        else if (Gateway_Response5 == "10")
                                        {
                                            GLog.WriteLog("付款失败！订单状态：已退款");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：已退款");
                                            return;
                                        }
                                        else if (Gateway_Response5 == "15")
                                        {
                                            GLog.WriteLog("付款失败！订单状态：未支付");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：未支付");
                                            return;
                                        }
                                        else
                                        {
                                            // Any transstatus not listed above, including an empty
                                            // one, ends in a generic failure.
                                            GLog.WriteLog("付款失败！");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！");
                                            return;
                                        }


                                    }
                                    else {

                                        // An empty reply during polling fails. The message appends
                                        // the first reply's return_code and return_msg and the
                                        // six-field trace.
                                        GLog.WriteLog("付款失败！银行接口没有响应信息" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                                        callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行接口没有响应信息" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                                        return;
                                    }

                                } while (Config.IsCancelPay == false);
                                // The loop ends here only when Config.IsCancelPay turns true,
                                // checked after each poll. The caller then gets a Waiting update
                                // and a Failed result with the same text. The method sends the
                                // bank nothing further about the order.
                                callBackAction.Invoke(PayPageResult.Waiting, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");

                                callBackAction.Invoke(PayPageResult.Failed, "操作员取消了付款,请让顾客取消付款！");

                            }
                            else if (Gateway_Response2 == "01")
                            {
                                // "01" fails without the '|' trace that the other branch appends.
                                GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);

                                return;
                            }
                            else
                            {
                                GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + str_channelseq + "/" + out_trade_no);
                                return;
                            }
                        }
                        else if (str_tradeno == "000439")
                        {
                            XmlNode node = xmlDoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//寻找对应节点
                            string Gateway_Response1 = "";
                            string Gateway_Response_Message = "";
                            if (node != null)
                            {
                                Gateway_Response1 = node.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                Gateway_Response_Message = node.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                            }
                            if (Gateway_Response1 != "000000")
                            {
                                GLog.WriteLog("付款失败！");
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + Gateway_Response_Message);
                                return;
                            }
                            string Gateway_Response2 = "";
                            string Gateway_Response3 = "";
                            if (node != null)
                            {
                                Gateway_Response2 = node.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                Gateway_Response3 = node.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();

                            }
                            string out_trade_no1 = "";
                            if (node != null)
                            {
                                out_trade_no1 = node.SelectSingleNode("response").SelectSingleNode("out_trade_no").InnerText.ToString();
                            }
                            // This uses the same return_code split as the "微信" branch: "00"
                            // succeeds, "07" polls, and "01" and other codes fail.
                            if (Gateway_Response2 == "00")
                            {
                                GLog.WriteLog("付款成功！");
                                // The "支付宝" success payload has five fields: FlowNo, tradeno,
                                // date, time and out_trade_no1. Unlike the "微信" payload, it does
                                // not repeat the order number.
                                callBackAction.Invoke(PayPageResult.Success, input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + out_trade_no1);
                            }
                            else if (Gateway_Response2 == "07")
                            {
                                // The cadence matches the "微信" loop: the first query goes out
                                // immediately, later ones wait three seconds, and a continue
                                // returns to the Config.IsCancelPay check.
                                long i = 0;
                                do
                                {
                                    if (i != 0)
                                    {
                                        Thread.Sleep(3000);
                                    }

                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                    i++;
                                    if (i == 1)
                                    {
                                        callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                    }
                                    str_time_day = DateTime.Now.ToString("yyyyMMddHHmmss");//组装时间
                                    Random ran2 = new Random();
                                    // This builds a fresh 11-character query sequence, the same
                                    // way as in the "微信" loop.
                                    str_channelseq5 = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), ran2.Next(1000, 9999));//组装流水号
                                    string strQueryTime = DateTime.Now.ToString("HHmmss");
                                    strCont = string.Empty;
                                    strCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                                    strCont += "<Service>";
                                    strCont += "<Service_Header>";
                                    strCont += "</Service_Header>";
                                    strCont += "<Service_Body>";
                                    strCont += "<ext_attributes>";
                                    strCont += "<templatecode>000129</templatecode>";
                                    strCont += "<transcode>PUBINC</transcode>";
                                    strCont += "<channelcode>" + channelcode + "</channelcode>";
                                    strCont += "<channeldate>" + strdate + "</channeldate>";
                                    strCont += "<channeltime>" + strQueryTime + "</channeltime>";
                                    strCont += "<channelseq>" + str_channelseq5 + "</channelseq>";
                                    strCont += "<zoneno>" + zoneno + "</zoneno>";
                                    strCont += "<brno>" + brno + "</brno>";
                                    strCont += "<tellerno>" + tellerno + "</tellerno>";
                                    strCont += "<terminalno>" + terminalno + "</terminalno>";
                                    strCont += "<areacode>" + areacode + "</areacode>";
                                    strCont += "<itemno>" + itemno + "</itemno>";
                                    strCont += "<subitemno>00</subitemno>";
                                    strCont += "<tradeno>" + str_chtradenoLL + "</tradeno>";
                                    strCont += "<chkdate>" + strdate + "</chkdate>";
                                    strCont += "</ext_attributes>";
                                    // Besides the original channeltime, channelseq and date, the
                                    // "支付宝" query carries the merchant identity and the
                                    // out_trade_no from the latest reply.
                                    strCont += "<request>";
                                    strCont += "<appid>" + appid_zfb + "</appid>";
                                    strCont += "<chanmchid>" + chanmchid_zfb + "</chanmchid>";
                                    strCont += "<sub_mch_id>" + sub_mch_id_zfb + "</sub_mch_id>";
                                    strCont += "<appchannel_id>" + appchannel_id_zfb + "</appchannel_id>";
                                    strCont += "<device_info>" + device_info + "</device_info>";
                                    strCont += "<out_trade_no>" + out_trade_no1 + "</out_trade_no>";
                                    strCont += "<oldmerchantdatetime>" + strTime + "</oldmerchantdatetime>";
                                    strCont += "<oldmerchantorigseqno>" + str_channelseq + "</oldmerchantorigseqno>";
                                    strCont += "<oldmerchantorigdate>" + strdate + "</oldmerchantorigdate>";
                                    strCont += "<channel_mchild>" + channel_mchild + "</channel_mchild>";
                                    strCont += "</request>";
                                    strCont += "</Service_Body>";
                                    strCont += "</Service>";
                                    GLog.WriteLog("xml加密前字符串：" + strCont.ToString());

                                    string key1 = IcbcSignature.EncodeBase64(Encoding.UTF8, strCont.ToString());
                                    string test2 = IcbcSignature.UrlEncode(key1, Encoding.GetEncoding("utf-8"));
                                    GLog.WriteLog("xml加密后字符串：" + test2.ToString());
                                    string dsi_url = url;
                                    dsi_url = dsi_url + "?host=" + sourceString1;
                                    dsi_url = dsi_url + "&port=" + sourceString2;
                                    dsi_url = dsi_url + "&channelCode=PTCS";
                                    dsi_url = dsi_url + "&xml=" + test2;
                                    dsi_url = dsi_url + "&channelSeq=" + str_channelseq5;
                                    dsi_url = dsi_url + "&tradeno=" + str_chtradenoLL;
                                    dsi_url = dsi_url + "&channelTime=" + str_time_day;
                                    GLog.WriteLog("请求url：" + dsi_url.ToString());

                                    // The reply goes through the same flag, xml and errorcode
                                    // checks before the order state is read.
                                    string msg1 = HttpClient.SendData_Ex2(dsi_url, null, null, "application/json", "application/json", false, 30000, 60000);
                                    GLog.WriteLog("响应报文：" + msg1);
                                    if (!string.IsNullOrEmpty(msg1) && msg1 != "")
                                    {
                                        jobj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(msg1.ToString());
                                        Gateway_Response = jobj["flag"].ToString();
                                        log = "";
                                        if (Gateway_Response == "1")
                                        {
                                            log = jobj["errMsg"].ToString();
                                            GLog.WriteLog("付款失败！");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + log);
                                            return;
                                        }
                                        msg1 = jobj["xml"].ToString();

                                        xmlDoc = new XmlDocument();//实例化一个xml类
                                        xmlDoc.LoadXml(msg1);
                                        node = xmlDoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//寻找对应节点
                                        Gateway_Response1 = "";
                                        Gateway_Response_Message = "";
                                        if (node != null)
                                        {
                                            Gateway_Response1 = node.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                            Gateway_Response_Message = node.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                        }
                                        if (Gateway_Response1 != "000000")
                                        {
                                            GLog.WriteLog("付款失败！");
                                            // A gateway error during polling fails with the bank
                                            // message and a five-field trace built from the
                                            // previous out_trade_no1.
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + Gateway_Response_Message + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + out_trade_no1);
                                            return;
                                        }
                                        Gateway_Response2 = "";
                                        Gateway_Response3 = "";
                                        string Gateway_Response4 = "";
                                        if (node != null)
                                        {
                                            // In this loop return_code reports whether the query
                                            // was answered. Only "00" or "07" lead on to reading
                                            // transstatus, and any other code ends the payment.
                                            Gateway_Response2 = node.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                            Gateway_Response3 = node.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                            // out_trade_no1 is refreshed on every reply, so the
                                            // next query and the success payload use the latest
                                            // value.
                                            out_trade_no1 = node.SelectSingleNode("response").SelectSingleNode("out_trade_no").InnerText.ToString();
                                        }
                                        if (Gateway_Response2 == "00" || Gateway_Response2 == "07")
                                        {

                                            // transstatus holds the order state and is read the
                                            // same way as in the "微信" loop. mess1 repeats
                                            // return_msg for the "07" check.
                                            Gateway_Response4 = node.SelectSingleNode("response").SelectSingleNode("transstatus").InnerText.ToString();
                                            string mess1 = node.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                            // The transstatus mapping matches the "微信" loop: "00"
                                            // succeeds, "16" and a "07" marked as paying keep
                                            // polling, and "08", "09", "10", "15" and any other
                                            // value fail.
                                            if (Gateway_Response4 == "00")
                                            {
                                                GLog.WriteLog("付款成功！");
                                                callBackAction.Invoke(PayPageResult.Success, input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + out_trade_no1);
                                                return;
                                            }
                                            else if (Gateway_Response4 == "16")
                                            {
                                                callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                                continue;

                                            }
                                            else if (Gateway_Response4 == "07")
                                            {
                                                // Only a return_msg containing "支付中" keeps polling.
                                                // Any other "07" text becomes the failure message.
                                                if (mess1.Contains("支付中"))
                                                {
                                                    callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                                    continue;

                                                }
                                                else
                                                {
                                                    GLog.WriteLog("付款失败！订单状态：" + mess1);
                                                    callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：" + mess1);
                                                    return;
                                                }

                                            }
                                            else if (Gateway_Response4 == "08")
                                            {
                                                GLog.WriteLog("付款失败！订单状态：已关闭");
                                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：已关闭");
                                                return;
                                            }
                                            else if (Gateway_Response4 == "09")
                                            {
                                                GLog.WriteLog("付款失败！订单状态：已撤销");
                                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：订单已撤销");
                                                return;
                                            }
                                            else if (Gateway_Response4 == "10")
                                            {
                                                GLog.WriteLog("付款失败！订单状态：已退款");
                                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：已退款");
                                                return;
                                            }
                                            else if (Gateway_Response4 == "15")
                                            {
                                                GLog.WriteLog("付款失败！订单状态：未支付");
                                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！订单状态：未支付");
                                                return;
                                            }
                                            else
                                            {
                                                GLog.WriteLog("付款失败！");
                                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！");
                                                return;
                                            }


                                        }
                                        else {
                                            // A return_code other than "00" or "07" fails with the
                                            // code and message, without the trace.
                                            GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                            return;

                                        }
                                    }
                                    else {

                                        // An empty reply during polling fails with the five-field
                                        // trace, including the latest out_trade_no1.
                                        GLog.WriteLog("付款失败！银行接口没有响应信息" + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + out_trade_no1);
                                        callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行接口没有响应信息" + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime +"/" + out_trade_no1);
                                        return;
                                    }



                                } while (Config.IsCancelPay == false);
                                // The operator cancel path matches the "微信" branch: a Waiting
                                // update, then Failed, with no request sent to the bank.
                                callBackAction.Invoke(PayPageResult.Waiting, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");

                                callBackAction.Invoke(PayPageResult.Failed, "操作员取消了付款,请让顾客取消付款！");

                            }
                            else if (Gateway_Response2 == "01")
                            {
                                GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                return;
                            }
                            else
                            {
                                GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + out_trade_no1);
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + strTime + "/" + out_trade_no1);
                                return;
                            }
                        }
                        else
                        {
                            // The third reply kind reports its state in payStatus and payDesc, not
                            // in return_code.
                            XmlNode node = xmlDoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//寻找对应节点
                            string Gateway_Response1 = "";
                            string Gateway_Response_Message = "";
                            if (node != null)
                            {
                                Gateway_Response1 = node.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                Gateway_Response_Message = node.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                            }
                            if (Gateway_Response1 != "000000")
                            {
                                GLog.WriteLog("付款失败！");
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + Gateway_Response_Message);
                                return;
                            }
                            string Gateway_Response2 = "";
                            string Gateway_Response3 = "";
                            if (node != null)
                            {
                                Gateway_Response2 = node.SelectSingleNode("response").SelectSingleNode("payStatus").InnerText.ToString();
                                Gateway_Response3 = node.SelectSingleNode("response").SelectSingleNode("payDesc").InnerText.ToString();

                            }
                           
                            // "00" succeeds at once, and "01" or "02" start polling. "03" fails
                            // with code and description only, and any other value fails with a
                            // trace.
                            if (Gateway_Response2 == "00")
                            {
                                GLog.WriteLog("付款成功！");
                                // This payload has five fields: FlowNo, tradeno, date, the scanned
                                // PayCode and the 14-digit order time. It holds no bank-side order
                                // number.
                                callBackAction.Invoke(PayPageResult.Success, input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                            }
                            else if (Gateway_Response2 == "02" || Gateway_Response2 == "01")
                            {
                                // The polling cadence matches the other loops, and a continue
                                // returns to the Config.IsCancelPay check.
                                long i = 0;
                                do
                                {
                                    if (i != 0)
                                    {
                                        Thread.Sleep(3000);
                                    }

                                    GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                                    i++;
                                    if (i == 1)
                                    {
                                        callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                    }
                             
                                    Random ran2 = new Random();
                                    // The query sequence is built the same way as in the other
                                    // loops. This envelope has no channeltime element.
                                    str_channelseq5 = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), ran2.Next(1000, 9999));//组装流水号
                                        strCont = string.Empty;
                                    strCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                                    strCont += "<Service>";
                                    strCont += "<Service_Header>";
                                    strCont += "</Service_Header>";
                                    strCont += "<Service_Body>";
                                    strCont += "<ext_attributes>";
                                    strCont += "<templatecode>000129</templatecode>";
                                    strCont += "<transcode>PUBINC</transcode>";
                                    strCont += "<channelcode>" + channelcode + "</channelcode>";
                                    strCont += "<channeldate>" + strdate + "</channeldate>";
                                    strCont += "<channelseq>" + str_channelseq5 + "</channelseq>";
                                    strCont += "<zoneno>" + zoneno + "</zoneno>";
                                    strCont += "<brno>" + brno + "</brno>";
                                    strCont += "<tellerno>" + tellerno + "</tellerno>";
                                    strCont += "<terminalno>" + terminalno + "</terminalno>";
                                    strCont += "<areacode>" + areacode + "</areacode>";
                                    strCont += "<itemno>" + itemno + "</itemno>";
                                    strCont += "<subitemno>00</subitemno>";
                                    strCont += "<tradeno>" + str_chtradenoLL + "</tradeno>";
                                    strCont += "<chkdate>" + strdate + "</chkdate>";
                                    strCont += "</ext_attributes>";
                                    strCont += "<request>";
                                    // The query names the order by the orderNo, orderTime and
                                    // scanned code sent in the payment. str_time_day has not
                                    // changed since then, so orderTime matches exactly.
                                    strCont += "<version_id>1.0</version_id>";
                                    strCont += "<shopno>" + chanmchid_yl + "</shopno>";
                                    strCont += "<terminal>" + terminalno + "</terminal>";
                                    strCont += "<orderNo>" + input.FlowNo + "</orderNo>";
                                    strCont += "<orderTime>" + str_time_day + "</orderTime>";
                                    strCont += "<qr_code>" + input.PayCode + "</qr_code>";
                                    strCont += "</request>";
                                    strCont += "</Service_Body>";
                                    strCont += "</Service>";
                                    GLog.WriteLog("xml加密前字符串：" + strCont.ToString());

                                    string key1 = IcbcSignature.EncodeBase64(Encoding.UTF8, strCont.ToString());
                                    string test2 = IcbcSignature.UrlEncode(key1, Encoding.GetEncoding("utf-8"));
                                    GLog.WriteLog("xml加密后字符串：" + test2.ToString());
                                    // A separate stamp feeds the URL's channelTime, so
                                    // str_time_day keeps the original order time for orderTime and
                                    // the payload.
                                    string str_query_time = DateTime.Now.ToString("yyyyMMddHHmmss");//组装时间
                                    string dsi_url = url;
                                    dsi_url = dsi_url + "?host=" + sourceString1;
                                    dsi_url = dsi_url + "&port=" + sourceString2;
                                    dsi_url = dsi_url + "&channelCode=PTCS";
                                    dsi_url = dsi_url + "&xml=" + test2;
                                    dsi_url = dsi_url + "&channelSeq=" + str_channelseq5;
                                    dsi_url = dsi_url + "&tradeno=" + str_chtradenoLL;
                                    dsi_url = dsi_url + "&channelTime=" + str_query_time;
                                    GLog.WriteLog("请求url：" + dsi_url.ToString());

                                    string msg1 = HttpClient.SendData_Ex2(dsi_url, null, null, "application/json", "application/json", false, 30000, 60000);
                                    GLog.WriteLog("响应报文：" + msg1);
                                    if (!string.IsNullOrEmpty(msg1) && msg1 != "")
                                    {
                                        jobj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(msg1.ToString());
                                        Gateway_Response = jobj["flag"].ToString();
                                        log = "";
                                        if (Gateway_Response == "1")
                                        {
                                            log = jobj["errMsg"].ToString();
                                            GLog.WriteLog("付款失败！");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + log);
                                            return;
                                        }
                                        msg1 = jobj["xml"].ToString();

                                        xmlDoc = new XmlDocument();//实例化一个xml类
                                        xmlDoc.LoadXml(msg1);
                                        node = xmlDoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//寻找对应节点
                                        Gateway_Response1 = "";
                                        Gateway_Response_Message = "";
                                        if (node != null)
                                        {
                                            Gateway_Response1 = node.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                            Gateway_Response_Message = node.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                        }
                                        if (Gateway_Response1 != "000000")
                                        {
                                            GLog.WriteLog("付款失败！");
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行响应：" + Gateway_Response_Message + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                            return;
                                        }
                                        // payStatus is read straight from the response element and
                                        // uses the same codes as the first reply.
                                        Gateway_Response2 = node.SelectSingleNode("response").SelectSingleNode("payStatus").InnerText.ToString();
                                        Gateway_Response3 = node.SelectSingleNode("response").SelectSingleNode("payDesc").InnerText.ToString();
                                        if (Gateway_Response2 == "00")
                                        {
                                            GLog.WriteLog("付款成功！");
                                            callBackAction.Invoke(PayPageResult.Success, input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                            return;
                                        }
                                        else if (Gateway_Response2 == "01" || Gateway_Response2 == "02")
                                        {
                                            // "01" and "02" keep polling, and the continue sends
                                            // control to the cancel check first.
                                            callBackAction.Invoke(PayPageResult.Waiting, "正在等待用户支付...");
                                            continue;

                                        }
                                        else if (Gateway_Response2 == "03")
                                        {
                                            GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                            return;
                                        }
                                        else
                                        {
                                            // Any other payStatus fails with the five-field trace
                                            // built from PayCode and the order time.
                                            GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                            callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                            return;
                                        }
                                    }
                                    else {
                                        // An empty poll reply fails and repeats the last payStatus
                                        // and payDesc received.
                                        GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                        callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                        return;
                                    }
                                  } while (Config.IsCancelPay == false);
                                // On operator cancel the caller gets a Waiting update followed by
                                // a Failed result with the same text.
                                callBackAction.Invoke(PayPageResult.Waiting, "操作员取消了付款,请让顾客取消付款！");
                                GLog.WriteLog("操作员取消交易.");

                                callBackAction.Invoke(PayPageResult.Failed, "操作员取消了付款,请让顾客取消付款！");

                            }
                            else if (Gateway_Response2 == "03")
                            {
                                // "03" in the first reply fails at once, without polling.
                                GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3);
                                return;
                            }
                            else
                            {
                                // Any unlisted payStatus in the first reply, including an empty
                                // one, fails with the trace.
                                GLog.WriteLog("付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行通信响应信息：" + Gateway_Response2 + Gateway_Response3 + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                                return;
                            }
                        }
                    }
                    else {
                        // This is reached only when the payment reply itself was null or empty.
                        // The message uses the third-branch trace whatever the payment type.
                        GLog.WriteLog("付款失败！银行接口没有响应信息" + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                        callBackAction.Invoke(PayPageResult.Failed, "付款失败！银行接口没有响应信息" + "|" + input.FlowNo + "/" + str_tradeno + "/" + strdate + "/" + input.PayCode + "/" + str_time_day);
                    }
                }
                catch (Exception ex)
                {
                    // The callback runs before the log write, so the caller hears about the
                    // failure even if logging then throws. Only ex.Message reaches the caller.
                    callBackAction.Invoke(PayPageResult.Failed, "付款失败！" + ex.Message);
                    GLog.WriteLog("执行[XZRCBankPay]时出错" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }
        #endregion

    }
}
