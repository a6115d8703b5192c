/*
 * Polls a bank query service on a background thread until an earlier QR-code payment reaches a
 * final state. Progress and outcome reach the caller only through the supplied callback.
 * XZRCBankQPay reads its endpoint and merchant settings from XZRCBank.ini in the application
 * folder, splits the slash-separated input.Memo of the earlier payment, and picks one of three
 * polling branches by the code in the Memo's second field: 000438, 000439 or 000456. Each pass
 * builds an XML query, Base64- and URL-encodes it into the request URL, sends it with
 * HttpClient.SendData_Ex2, and unwraps a JSON envelope whose xml field holds the bank's XML reply.
 * The callback receives 0 with progress text, 1 with a slash-joined record of the payment on
 * success, and 2 with a message on failure, cancellation or exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EVMETOR.UnionPay;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行支付操作类
    /// </summary>
    public partial class PayOperation
    {
        /// <summary>
        /// 查询交易
        /// </summary>
        public static void XZRCBankQPay(BankParm input, Act callBackAction)
        {
            // This check runs on the caller's thread, so it is the only failure raised as an
            // exception; everything after it is reported through callBackAction from the worker
            // thread.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // The whole query runs inside this lambda, started with BeginInvoke at the end.
            // XZRCBankQPay therefore returns before any request is sent, and the string argument
            // passed in is not read.
            System.Action<string> myAction = (string str) =>
            {
                // Any exception inside is turned into a single code-2 callback by the catch block
                // at the end. This covers a missing node in the bank XML, a missing JSON field and
                // a short Memo.
                try
                {
                    GLog.WriteLog("开始组装查询接口数据:");

                    //首先判断配置文件是否存在
                    if (!File.Exists(Application.StartupPath + "\\XZRCBank.ini"))
                    {
                        // Without the ini file there are no endpoint or merchant settings, so the
                        // query stops with code 2 before the Memo is read or the network is
                        // touched.
                        GLog.WriteLog("查询失败！无接口配置文件XZRCBank.ini ！");
                        callBackAction(2, "查询失败！无接口配置文件XZRCBank.ini ！");
                        return;
                    }

                    //银行特殊参数
                    string URL = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\XZRCBank.ini"); //请求地址
                    // Every setting comes from the info section of the same ini file and is read
                    // once per call, before polling starts. Edits to the file during a running
                    // poll therefore have no effect until the next query.
                    string host = BankIniFileHelper.GetLocalSysParam("info", "host", "", Application.StartupPath + "\\XZRCBank.ini"); //请求主机
                    string port = BankIniFileHelper.GetLocalSysParam("info", "port", "", Application.StartupPath + "\\XZRCBank.ini"); //请求端口
                    string privateKey = BankIniFileHelper.GetLocalSysParam("info", "privateKey", "", Application.StartupPath + "\\XZRCBank.ini");//渠道私钥
                    string publicKey = BankIniFileHelper.GetLocalSysParam("info", "publicKey", "", Application.StartupPath + "\\XZRCBank.ini");//银行公钥

                    // zoneno, brno, tellerno, terminalno, itemno and areacode go into the
                    // ext_attributes block of every request, whatever the channel. terminalno is
                    // also sent as the terminal element of the 000456 request.
                    string zoneno = BankIniFileHelper.GetLocalSysParam("info", "zoneno", "", Application.StartupPath + "\\XZRCBank.ini");//地区号
                    string brno = BankIniFileHelper.GetLocalSysParam("info", "brno", "", Application.StartupPath + "\\XZRCBank.ini");//银行机构号
                    string tellerno = BankIniFileHelper.GetLocalSysParam("info", "tellerno", "", Application.StartupPath + "\\XZRCBank.ini");//柜员号
                    string terminalno = BankIniFileHelper.GetLocalSysParam("info", "terminalno", "", Application.StartupPath + "\\XZRCBank.ini");//终端号
                    string itemno = BankIniFileHelper.GetLocalSysParam("info", "itemno", "", Application.StartupPath + "\\XZRCBank.ini");//接入项目代码

                    // The _wx settings feed the 000438 request and the _zfb settings feed the
                    // 000439 request built further down.
                    string appid_wx = BankIniFileHelper.GetLocalSysParam("info", "appid_wx", "", Application.StartupPath + "\\XZRCBank.ini");
                    string chanmchid_wx = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_wx", "", Application.StartupPath + "\\XZRCBank.ini");//微信渠道商户号
                    string sub_mch_id_wx = BankIniFileHelper.GetLocalSysParam("info", "sub_mch_id_wx", "", Application.StartupPath + "\\XZRCBank.ini");//微信合作伙伴商户号
                    string appchannel_id_wx = BankIniFileHelper.GetLocalSysParam("info", "appchannel_id_wx", "", Application.StartupPath + "\\XZRCBank.ini");//微信支付渠道身份ID

                    string appid_zfb = BankIniFileHelper.GetLocalSysParam("info", "appid_zfb", "", Application.StartupPath + "\\XZRCBank.ini");
                    string chanmchid_zfb = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_zfb", "", Application.StartupPath + "\\XZRCBank.ini");//支付宝渠道商户号
                    string sub_mch_id_zfb = BankIniFileHelper.GetLocalSysParam("info", "sub_mch_id_zfb", "", Application.StartupPath + "\\XZRCBank.ini");//支付宝合作伙伴商户号
                    string appchannel_id_zfb = BankIniFileHelper.GetLocalSysParam("info", "appchannel_id_zfb", "", Application.StartupPath + "\\XZRCBank.ini");//支付宝支付渠道身份ID

                    // chanmchid_yl becomes the shopno of the 000456 request, and channelcode_yl
                    // replaces channelcode for that branch once the Memo has been parsed.
                    string chanmchid_yl = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_yl", "", Application.StartupPath + "\\XZRCBank.ini");//银联商户代码
                    string channelcode_yl = BankIniFileHelper.GetLocalSysParam("info", "channelcode_yl", "", Application.StartupPath + "\\XZRCBank.ini"); 
                    // device_info and channel_mchild are sent in both the 000438 and the 000439
                    // requests, but not in the 000456 request.
                    string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + "\\XZRCBank.ini");//终端设备号(商户号)
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", Application.StartupPath + "\\XZRCBank.ini");//终端发起交易IP
                    string shopseq = BankIniFileHelper.GetLocalSysParam("info", "shopseq", "", Application.StartupPath + "\\XZRCBank.ini");//商户流水号
                    string tellerid = BankIniFileHelper.GetLocalSysParam("info", "tellerid", "", Application.StartupPath + "\\XZRCBank.ini");//柜员号
                    string shopname = BankIniFileHelper.GetLocalSysParam("info", "shopname", "", Application.StartupPath + "\\XZRCBank.ini");//商户名称
                    string channel_mchild = BankIniFileHelper.GetLocalSysParam("info", "channel_mchild", "", Application.StartupPath + "\\XZRCBank.ini");//终端设备类型
                    // This is the default channel code written into ext_attributes. It is
                    // overwritten only when the Memo selects 000456.
                    string channelcode = BankIniFileHelper.GetLocalSysParam("info", "channelcode", "", Application.StartupPath + "\\XZRCBank.ini");
                    string areacode = BankIniFileHelper.GetLocalSysParam("info", "areacode", "", Application.StartupPath + "\\XZRCBank.ini"); //地区码


                    // Taken once when the query starts and reused as channeldate and chkdate in
                    // every poll. The time fields, by contrast, are refreshed on each pass.
                    string channel_date = DateTime.Now.ToString("yyyyMMdd");//渠道日期
                    // These hold the pieces of the earlier payment taken from the Memo. Each case
                    // of the switch fills only the ones its request needs and leaves the rest
                    // empty.
                    string strChannelTime = string.Empty;//渠道时间
                    string template_code = string.Empty;
                    string transdate = string.Empty;
                    string in_transdate = string.Empty;
                    string oldseq = string.Empty;
                    string qrcode = string.Empty;
                    string tradeNo = string.Empty;

                    //******从原支付订单中获取原交易流水号**********//
                    string[] sResponseData = input.Memo.Split('/');
                    // Memo is the slash-separated record of the original payment. With fewer than
                    // five fields it cannot name a channel and its identifiers, so the query ends
                    // with code 2. A null Memo makes Split throw, and the catch reports that
                    // instead.
                    if (sResponseData.Length < 5)
                    {
                        // The whole Memo is written to the log so the malformed record can be
                        // inspected, while the callback text omits it.
                        GLog.WriteLog("原支付订单信息有误！" + input.Memo);
                        callBackAction(2, "原支付订单信息有误！");
                        return;
                    }
                    // channeltraceid is always Memo field 0, in every branch, and it is echoed
                    // back as the first field of every success payload.
                    string channeltraceid = string.Empty;//渠道流水号
                    string payStatus = string.Empty;
                    string orderTime = string.Empty;

                    // Field 1 selects the channel and must equal one of the three codes. For
                    // example, the Memo "A/000439/B/C/D" selects the 000439 branch with trace id
                    // A, original date B, original date-time C and QR data D. Any other value ends
                    // with code 2.
                    switch (sResponseData[1])
                    {
                        //微信
                        case "000438":
                            // template_code selects the polling branch below. tradeNo is the
                            // separate transaction code sent as tradeno, both inside the XML and
                            // in the URL.
                            template_code = "000438";
                            tradeNo = "000430";
                            // The 000438 Memo layout is trace id, code, original date, original
                            // date-time, original sequence, QR data. All six are returned
                            // unchanged in the success payload.
                            channeltraceid = sResponseData[0];//渠道流水号
                            in_transdate = sResponseData[2];
                            transdate = sResponseData[3];
                            oldseq = sResponseData[4];
                            qrcode = sResponseData[5];//二维码信息
                            GLog.WriteLog("微信付款订单查询");
                            break;
                        //支付宝
                        case "000439":
                            template_code = "000439";
                            tradeNo = "000432";
                            channeltraceid = sResponseData[0];//渠道流水号
                            in_transdate = sResponseData[2];
                            transdate = sResponseData[3];
                            // For 000439 the original sequence is the trace id itself, so field 0
                            // is reused. Memo field 4 is taken as the QR data, which this request
                            // sends as out_trade_no.
                            oldseq = sResponseData[0];
                            qrcode = sResponseData[4];//二维码信息
                            GLog.WriteLog("支付宝付款订单查询");
                            break;
                        //银联云闪付
                        case "000456":
                            template_code = "000456";
                            tradeNo = "000455";
                            channeltraceid = sResponseData[0];//渠道流水号
                            // The 000456 layout differs: field 3 is the QR data, field 4 is the
                            // order time, and field 2 is not read.
                            orderTime = sResponseData[4];
                            qrcode = sResponseData[3];//二维码信息
                            GLog.WriteLog("银联付款订单查询");
                            break;
                        // Unknown codes are rejected here, so the branch selection below only ever
                        // sees one of the three codes.
                        default:
                            GLog.WriteLog("原支付订单信息有误！" + input.Memo);
                            callBackAction(2, "原支付订单信息有误！");
                            return;
                    }

                    // Only the 000456 channel uses its own channel code. The 000438 and 000439
                    // requests keep the general channelcode setting.
                    if (template_code == "000456")
                    {
                        channelcode = channelcode_yl;
                    }
                    
                    string reqUrl = string.Empty;
                    string txnData_XML = string.Empty;
                    string txnData_enc = string.Empty;
                    // merchantDateTime is reassigned at the start of each poll and sent as
                    // channelTime in the URL, not inside the XML.
                    string merchantDateTime = string.Empty;//商户交易=交易日期(YYYYMMDD)+交易时间(hhmmss)

                    // Each reply is parsed into a freshly created XmlDocument, so no nodes carry
                    // over between polls.
                    XmlDocument resdoc = new XmlDocument();
                    string channelseq = String.Empty;
                    Random Rannum = new Random();

                    // Appends random digits, each 0, 1 or 2, until there are four, then prefixes
                    // the 14-digit timestamp, giving an 18-character value. Each polling loop
                    // below assigns its own channelseq before building a request.
                    while (channelseq.Length < 4)
                    {
                        channelseq += Rannum.Next(3).ToString();
                    }

                    merchantDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    channelseq = merchantDateTime + channelseq;

                    // Only host and port are logged here; both appear again in the full request
                    // URL logged on every pass.
                    GLog.WriteLog("host:" + host.ToString());
                    GLog.WriteLog("port:" + port.ToString());

                    //循环查询
                    #region 微信付款
                    if (template_code == "000438")
                    {
                        // n counts attempts. The sleep is skipped on the first pass, so the first
                        // query goes out at once, and every later pass waits three seconds before
                        // sending.
                        long n = 0;
                        // The do-while tests Config.IsCancelPay only after a pass, so at least one
                        // query is sent even if cancellation was already requested. Polling has no
                        // attempt limit: it stops only on a final status, an error, an exception
                        // or that flag.
                        do
                        {
                            if (n != 0)
                            {
                                System.Threading.Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (n + 1).ToString() + "次轮询，开始组装查询接口数据");
                            n++;
                            // The opening progress message is sent once. Later passes report
                            // progress only from the pending-status branches.
                            if (n == 1)
                            {
                                callBackAction(0, "正在查询订单支付状态...");
                            }
                            merchantDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                            // channelseq is rebuilt on each poll from minutes, seconds and
                            // milliseconds plus a random number from 1000 to 9998. For example,
                            // 05:07.123 with 4821 gives "0507123" + "4821" = "05071234821", eleven
                            // digits.
                            Random ran = new Random();
                            channelseq = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), ran.Next(1000, 9999));//渠道流水号=分秒+3位毫秒+4位随机数 
                            // channeltime carries only HHmmss, while channelTime in the URL
                            // carries the full yyyyMMddHHmmss stamp from merchantDateTime.
                            strChannelTime = DateTime.Now.ToString("HHmmss");

                            #region XML报文组装
                            // The envelope is common to all three channels: an empty
                            // Service_Header, then ext_attributes, then a channel-specific request
                            // block, all joined by plain string concatenation.
                            txnData_XML = string.Empty;
                            txnData_XML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                            txnData_XML = txnData_XML + "<Service>";
                            txnData_XML = txnData_XML + "<Service_Header>";
                            txnData_XML = txnData_XML + "</Service_Header>";
                            txnData_XML = txnData_XML + "<Service_Body>";

                            txnData_XML = txnData_XML + "<ext_attributes>";
                            // The XML always names the query template 000129 with transcode
                            // PUBINC. The original payment's channel is carried only through
                            // tradeno.
                            txnData_XML = txnData_XML + "<templatecode>000129</templatecode>";//查询统一模板
                            txnData_XML = txnData_XML + "<transcode>PUBINC</transcode>";
                            txnData_XML = txnData_XML + "<channelcode>" + channelcode + "</channelcode>";//8位渠道代码

                            txnData_XML = txnData_XML + "<channeldate>" + channel_date + "</channeldate>";//渠道日期
                            txnData_XML = txnData_XML + "<channeltime>" + strChannelTime + "</channeltime>";
                            txnData_XML = txnData_XML + "<channelseq>" + channelseq + "</channelseq>";

                            txnData_XML = txnData_XML + "<zoneno>" + zoneno + "</zoneno>";//地区商户号
                            txnData_XML = txnData_XML + "<brno>" + brno + "</brno>";//银行机构号
                            txnData_XML = txnData_XML + "<tellerno>" + tellerno + "</tellerno>";//柜员号
                            txnData_XML = txnData_XML + "<terminalno>" + terminalno + "</terminalno>";//终端号

                            txnData_XML = txnData_XML + "<areacode>" + areacode + "</areacode>";

                            txnData_XML = txnData_XML + "<itemno>" + itemno + "</itemno>";//接入项目代码
                            txnData_XML = txnData_XML + "<subitemno>00</subitemno>";//子项目代码
                            // tradeNo is 000430 here, mapped from the Memo code 000438 in the
                            // switch.
                            txnData_XML = txnData_XML + "<tradeno>" + tradeNo + "</tradeno>";//交易码
                            txnData_XML = txnData_XML + "<chkdate>" + channel_date + "</chkdate>";
                            txnData_XML = txnData_XML + "</ext_attributes>";

                            txnData_XML = txnData_XML + "<request>";
                            txnData_XML = txnData_XML + "<device_info>" + device_info + "</device_info>";
                            txnData_XML = txnData_XML + "<chanmchid>" + chanmchid_wx + "</chanmchid>";//微信渠道商户号
                            txnData_XML = txnData_XML + "<sub_mch_id>" + sub_mch_id_wx + "</sub_mch_id>";//微信合作伙伴商户号
                            // The three old* elements identify the payment being queried, filled
                            // from Memo field 3, Memo field 4 and Memo field 2 in that order.
                            txnData_XML = txnData_XML + "<oldmerchantdatetime>" + transdate + "</oldmerchantdatetime>";//原商户交易日期时间										
                            txnData_XML = txnData_XML + "<oldmerchantorigseqno>" + oldseq + "</oldmerchantorigseqno>";//原商户交易流水
                            txnData_XML = txnData_XML + "<oldmerchantorigdate>" + in_transdate + "</oldmerchantorigdate>";//原商户交易日期										
                            txnData_XML = txnData_XML + "<channel_mchild>" + channel_mchild + "</channel_mchild>";
                            txnData_XML = txnData_XML + "</request>";

                            txnData_XML = txnData_XML + "</Service_Body>";
                            txnData_XML = txnData_XML + "</Service>";
                            #endregion

                            GLog.WriteLog("xml加密前字符串：" + txnData_XML.ToString());
                            //Base64编码
                            txnData_enc = ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, txnData_XML.ToString());
                            // Base64 output can contain +, / and =, which carry meaning in a query
                            // string, so it is URL-encoded before being appended as the xml
                            // parameter.
                            txnData_enc = ICBCPay.IcbcSignature.UrlEncode(txnData_enc, Encoding.GetEncoding("utf-8"));
                            GLog.WriteLog("xml加密后字符串：" + txnData_enc.ToString());
                            //url前拼接 参数 
                            reqUrl = URL;
                            // channelSeq and tradeno repeat the XML values of the same poll.
                            // channelCode is the fixed PTCS, independent of the channelcode
                            // setting used inside the XML.
                            reqUrl = reqUrl + "?host=" + host;
                            reqUrl = reqUrl + "&port=" + port;
                            reqUrl = reqUrl + "&channelCode=PTCS";
                            reqUrl = reqUrl + "&xml=" + txnData_enc;//请求报文
                            reqUrl = reqUrl + "&channelSeq=" + channelseq;
                            reqUrl = reqUrl + "&tradeno=" + tradeNo;
                            reqUrl = reqUrl + "&channelTime=" + merchantDateTime;
                            GLog.WriteLog("请求url：" + reqUrl.ToString());
                            // The call blocks this worker thread until SendData_Ex2 returns. The
                            // reply is then handled as a JSON object with flag, errMsg and xml
                            // fields.
                            string resString = HttpClient.SendData_Ex2(reqUrl, null, null, "application/json", "application/json", false, 30000, 60000);
                            GLog.WriteLog("响应报文：" + resString);

                            // A null or empty reply ends polling with code 2; it is not retried.
                            if (!string.IsNullOrEmpty(resString) && resString != "")
                            {

                                //获取平台请求状态
                                JObject jobj_json = (JObject)JsonConvert.DeserializeObject(resString.ToString());
                                // A flag of "1" means the call was rejected, and errMsg carries
                                // the reason. Any other flag value leads to reading the bank XML
                                // from the xml field. A missing flag or xml field yields null, and
                                // calling ToString on it throws, which the catch reports.
                                string flag = jobj_json["flag"].ToString();
                                string errMsg = "";
                                if (flag == "1")
                                {
                                    errMsg = jobj_json["errMsg"].ToString();
                                    GLog.WriteLog("查询付款失败！");
                                    callBackAction(2, "查询付款失败！银行响应：" + errMsg);
                                    return;
                                }
                                else
                                {
                                    resString = jobj_json["xml"].ToString();
                                }

                                // If Service is absent, SelectSingleNode returns null and the
                                // chained call throws. If Service_Body is absent, resRoot is null,
                                // errorcode stays empty, and the reply counts as a failure below.
                                resdoc = new XmlDocument();
                                resdoc.LoadXml(resString);
                                XmlNode resRoot = resdoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//根节点
                                //交易错误代码 000000成功
                                string errorcode = "";
                                string errormsg = "";
                                if (resRoot != null)
                                {
                                    errorcode = resRoot.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                    errormsg = resRoot.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                }
                                // errorcode 000000 only means the query itself was accepted. The
                                // payment state is read separately from response/transstatus.
                                if (errorcode != "000000")
                                {
                                    GLog.WriteLog("查询付款失败！");
                                    callBackAction(2, "查询付款失败！银行响应：" + errormsg);
                                    return;
                                }
                                else
                                {
                                    //商户交易结果   00 支付成功  16被扫支付中
                                    string transstatus = "";
                                    string return_msg = "";
                                    if (resRoot != null)
                                    {
                                        // Both transstatus and return_msg must exist under
                                        // response; otherwise the chained InnerText access throws
                                        // and the catch reports code 2.
                                        transstatus = resRoot.SelectSingleNode("response").SelectSingleNode("transstatus").InnerText.ToString();
                                        return_msg = resRoot.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                    }
                                    // Going by the log texts, 00 means paid, 16 still paying, 07
                                    // paying only when return_msg contains 支付中, 08 closed, 09
                                    // revoked, 10 refunded and 15 unpaid. Every other code ends
                                    // with code 2.
                                    if (transstatus == "00")
                                    {
                                        GLog.WriteLog("查询付款成功！");
                                        // The success payload rebuilds this channel's Memo layout,
                                        // trace id/000438/date/date-time/sequence/QR data, so it
                                        // has the same shape as the record passed in.
                                        callBackAction(1, channeltraceid + "/" + template_code + "/" + in_transdate + "/" + transdate + "/" + oldseq + "/" + qrcode);
                                        return;
                                    }
                                    else if (transstatus == "16")
                                    {
                                        callBackAction(0, "正在查询订单支付状态...");
                                        // continue inside a do-while jumps to the loop condition,
                                        // so a pending result still checks Config.IsCancelPay
                                        // before the next three-second wait.
                                        continue;
                                    }
                                    else if (transstatus == "07")
                                    {
                                        // Status 07 alone does not settle the outcome. The text of
                                        // return_msg decides between polling again and a final
                                        // failure.
                                        if (return_msg.Contains("支付中"))
                                        {
                                            callBackAction(0, "正在查询订单支付状态...");
                                            continue;
                                        }
                                        else
                                        {
                                            GLog.WriteLog("查询付款失败！订单状态：" + return_msg);
                                            callBackAction(2, "查询付款失败！订单状态：" + return_msg);
                                            return;
                                        }
                                    }
                                    else if (transstatus == "08")
                                    {
                                        // Closed, revoked, refunded and unpaid are all final: each
                                        // logs its state and returns code 2 without another poll.
                                        GLog.WriteLog("查询付款失败！订单状态：已关闭");
                                        callBackAction(2, "查询付款失败！订单状态：已关闭");
                                        return;
                                    }
                                    else if (transstatus == "09")
                                    {
                                        GLog.WriteLog("查询付款失败！订单状态：已撤销");
                                        callBackAction(2, "查询付款失败！订单状态：订单已撤销");
                                        return;
                                    }
                                    else if (transstatus == "10")
                                    {
                                        GLog.WriteLog("查询付款失败！订单状态：已退款");
                                        callBackAction(2, "查询付款失败！订单状态：已退款");
                                        return;
                                    }
                                    else if (transstatus == "15")
                                    {
                                        GLog.WriteLog("查询付款失败！订单状态：未支付");
                                        callBackAction(2, "查询付款失败！订单状态：未支付");
                                        return;
                                    }
                                    else
                                    {
                                        // Any unlisted status, including an empty one, ends the
                                        // query with a generic code-2 message.
                                        GLog.WriteLog("查询付款失败！");
                                        callBackAction(2, "查询付款失败！");
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // A missing reply is final here as well; no retry is attempted.
                                GLog.WriteLog("查询失败！银行接口没有响应信息");
                                callBackAction(2, "查询失败！银行接口没有响应信息");
                                return;
                            }
                        } while (!Config.IsCancelPay);//当要求取消轮询时  强制退出循环

                        // Reached only when the flag ends the loop. A code-0 message precedes the
                        // code-2 result with the same text, so the last callback of a cancelled
                        // query is code 2.
                        callBackAction(0, "操作员取消了查询！");
                        GLog.WriteLog("操作员取消了查询.");
                        callBackAction(2, "操作员取消了查询！");
                    }
                    #endregion
                    #region 支付宝付款
                    else if (template_code == "000439")
                    {
                        // Same timing as the 000438 loop: an immediate first attempt, a
                        // three-second pause before each retry, and the cancellation check after
                        // each pass.
                        long n = 0;
                        do
                        {
                            if (n != 0)
                            {
                                System.Threading.Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (n + 1).ToString() + "次轮询，开始组装查询接口数据");
                            n++;
                            if (n == 1)
                            {
                                callBackAction(0, "正在查询订单支付状态...");
                            }
                            merchantDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                            Random ran = new Random();
                            // Same channelseq rule as in the other loops: mmssfff followed by a
                            // random number from 1000 to 9998.
                            channelseq = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), ran.Next(1000, 9999));//渠道流水号=分秒+3位毫秒+4位随机数 
                            strChannelTime = DateTime.Now.ToString("HHmmss");

                            #region XML报文组装
                            txnData_XML = string.Empty;
                            txnData_XML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                            txnData_XML = txnData_XML + "<Service>";
                            txnData_XML = txnData_XML + "<Service_Header>";
                            txnData_XML = txnData_XML + "</Service_Header>";
                            txnData_XML = txnData_XML + "<Service_Body>";

                            txnData_XML = txnData_XML + "<ext_attributes>";
                            txnData_XML = txnData_XML + "<templatecode>000129</templatecode>";//查询统一模板
                            txnData_XML = txnData_XML + "<transcode>PUBINC</transcode>";
                            txnData_XML = txnData_XML + "<channelcode>" + channelcode + "</channelcode>";//8位渠道代码

                            txnData_XML = txnData_XML + "<channeldate>" + channel_date + "</channeldate>";//渠道日期
                            txnData_XML = txnData_XML + "<channeltime>" + strChannelTime + "</channeltime>";
                            txnData_XML = txnData_XML + "<channelseq>" + channelseq + "</channelseq>";

                            txnData_XML = txnData_XML + "<zoneno>" + zoneno + "</zoneno>";//地区商户号
                            txnData_XML = txnData_XML + "<brno>" + brno + "</brno>";//银行机构号
                            txnData_XML = txnData_XML + "<tellerno>" + tellerno + "</tellerno>";//柜员号
                            txnData_XML = txnData_XML + "<terminalno>" + terminalno + "</terminalno>";//终端号

                            txnData_XML = txnData_XML + "<areacode>" + areacode + "</areacode>";

                            txnData_XML = txnData_XML + "<itemno>" + itemno + "</itemno>";//接入项目代码
                            txnData_XML = txnData_XML + "<subitemno>00</subitemno>";//子项目代码
                            txnData_XML = txnData_XML + "<tradeno>" + tradeNo + "</tradeno>";//交易码
                            txnData_XML = txnData_XML + "<chkdate>" + channel_date + "</chkdate>";
                            txnData_XML = txnData_XML + "</ext_attributes>";

                            txnData_XML = txnData_XML + "<request>";
                            // Unlike the 000438 request, this one carries appid and appchannel_id
                            // and identifies the order by out_trade_no, filled from the Memo QR
                            // field.
                            txnData_XML = txnData_XML + "<appid>" + appid_zfb + "</appid>";
                            txnData_XML = txnData_XML + "<chanmchid>" + chanmchid_zfb + "</chanmchid>";//支付宝渠道商户号
                            txnData_XML = txnData_XML + "<sub_mch_id>" + sub_mch_id_zfb + "</sub_mch_id>";//支付宝合作伙伴商户号
                            txnData_XML = txnData_XML + "<appchannel_id>" + appchannel_id_zfb + "</appchannel_id>";

                            txnData_XML = txnData_XML + "<device_info>" + device_info + "</device_info>";
                            txnData_XML = txnData_XML + "<out_trade_no>" + qrcode + "</out_trade_no>";

                            txnData_XML = txnData_XML + "<oldmerchantdatetime>" + transdate + "</oldmerchantdatetime>";//原商户交易日期时间										
                            // Here oldmerchantorigseqno takes channeltraceid, which equals oldseq
                            // for this branch because both came from Memo field 0.
                            txnData_XML = txnData_XML + "<oldmerchantorigseqno>" + channeltraceid + "</oldmerchantorigseqno>";//原商户交易流水
                            txnData_XML = txnData_XML + "<oldmerchantorigdate>" + in_transdate + "</oldmerchantorigdate>";//原商户交易日期										
                            txnData_XML = txnData_XML + "<channel_mchild>" + channel_mchild + "</channel_mchild>";
                            txnData_XML = txnData_XML + "</request>";

                            txnData_XML = txnData_XML + "</Service_Body>";
                            txnData_XML = txnData_XML + "</Service>";
                            #endregion

                            GLog.WriteLog("xml加密前字符串：" + txnData_XML.ToString());
                            //Base64编码
                            txnData_enc = ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, txnData_XML.ToString());
                            txnData_enc = ICBCPay.IcbcSignature.UrlEncode(txnData_enc, Encoding.GetEncoding("utf-8"));
                            GLog.WriteLog("xml加密后字符串：" + txnData_enc.ToString());
                            //url前拼接 参数 
                            reqUrl = URL;
                            reqUrl = reqUrl + "?host=" + host;
                            reqUrl = reqUrl + "&port=" + port;
                            reqUrl = reqUrl + "&channelCode=PTCS";
                            reqUrl = reqUrl + "&xml=" + txnData_enc;//请求报文
                            reqUrl = reqUrl + "&channelSeq=" + channelseq;
                            reqUrl = reqUrl + "&tradeno=" + tradeNo;
                            reqUrl = reqUrl + "&channelTime=" + merchantDateTime;
                            GLog.WriteLog("请求url：" + reqUrl.ToString());
                            // The reply is handled through the same JSON envelope and errorcode
                            // check as in the 000438 branch.
                            string resString = HttpClient.SendData_Ex2(reqUrl, null, null, "application/json", "application/json", false, 30000, 60000);
                            GLog.WriteLog("响应报文：" + resString);

                            if (!string.IsNullOrEmpty(resString) && resString != "")
                            {
                                //获取平台请求状态
                                JObject jobj_json = (JObject)JsonConvert.DeserializeObject(resString.ToString());
                                string flag = jobj_json["flag"].ToString();
                                string errMsg = "";
                                if (flag == "1")
                                {
                                    errMsg = jobj_json["errMsg"].ToString();
                                    GLog.WriteLog("查询付款失败！");
                                    callBackAction(2, "查询付款失败！银行响应：" + errMsg);
                                    return;
                                }
                                else
                                {
                                    resString = jobj_json["xml"].ToString();
                                }

                                resdoc = new XmlDocument();
                                resdoc.LoadXml(resString);
                                XmlNode resRoot = resdoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//根节点
                                //交易错误代码 000000成功
                                string errorcode = "";
                                string errormsg = "";
                                if (resRoot != null)
                                {
                                    errorcode = resRoot.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                    errormsg = resRoot.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                }
                                if (errorcode != "000000")
                                {
                                    GLog.WriteLog("查询付款失败！");
                                    callBackAction(2, "查询付款失败！银行响应：" + errormsg);
                                    return;
                                }
                                else
                                {
                                    //商户交易结果   00 支付成功  16被扫支付中
                                    string return_code = "";
                                    string return_msg = "";
                                    string transstatus = "";
                                    if (resRoot != null)
                                    {
                                        // This channel adds a second gate: return_code must be 00
                                        // or 07 before transstatus is read. Any other return_code
                                        // ends the query with code 2.
                                        return_code = resRoot.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                        return_msg = resRoot.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                    }
                                    if (return_code == "00" || return_code == "07")
                                    {
                                        // This lookup sits outside the null check on resRoot, but
                                        // resRoot cannot be null here, because a null resRoot
                                        // leaves errorcode empty and fails earlier.
                                        transstatus = resRoot.SelectSingleNode("response").SelectSingleNode("transstatus").InnerText.ToString();
                                        // result_msg reads the same return_msg node again. It
                                        // decides the 07 case exactly as return_msg does in the
                                        // 000438 branch.
                                        string result_msg = resRoot.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();

                                        if (transstatus == "00")
                                        {
                                            GLog.WriteLog("查询付款成功！");
                                            // The 000439 success payload has five fields, matching
                                            // its Memo layout: trace id/000439/date/date-time/QR
                                            // data, with no separate sequence.
                                            callBackAction(1, channeltraceid + "/" + template_code + "/" + in_transdate + "/" + transdate + "/" + qrcode);
                                            return;
                                        }
                                        else if (transstatus == "16")
                                        {
                                            callBackAction(0, "正在查询订单支付状态...");
                                            continue;
                                        }
                                        else if (transstatus == "07")
                                        {
                                            if (result_msg.Contains("支付中"))
                                            {
                                                callBackAction(0, "正在查询订单支付状态...");
                                                continue;
                                            }
                                            else
                                            {
                                                GLog.WriteLog("查询付款失败！订单状态：" + result_msg);
                                                callBackAction(2, "查询付款失败！订单状态：" + result_msg);
                                                return;
                                            }
                                        }
                                        else if (transstatus == "08")
                                        {
                                            GLog.WriteLog("查询付款失败！订单状态：已关闭");
                                            callBackAction(2, "查询付款失败！订单状态：已关闭");
                                            return;
                                        }
                                        else if (transstatus == "09")
                                        {
                                            GLog.WriteLog("查询付款失败！订单状态：已撤销");
                                            callBackAction(2, "查询付款失败！订单状态：订单已撤销");
                                            return;
                                        }
                                        else if (transstatus == "10")
                                        {
                                            GLog.WriteLog("查询付款失败！订单状态：已退款");
                                            callBackAction(2, "查询付款失败！订单状态：已退款");
                                            return;
                                        }
                                        else if (transstatus == "15")
                                        {
                                            GLog.WriteLog("查询付款失败！订单状态：未支付");
                                            callBackAction(2, "查询付款失败！订单状态：未支付");
                                            return;
                                        }
                                        else
                                        {
                                            GLog.WriteLog("查询付款失败！");
                                            callBackAction(2, "查询付款失败！");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The code and message are joined with no separator; for
                                        // example, return_code 99 with message X appears as "99X".
                                        GLog.WriteLog("查询失败！银行通信响应信息："
                                                    + return_code + return_msg);
                                        callBackAction(2, "查询失败！银行通信响应信息："
                                                    + return_code + return_msg);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                GLog.WriteLog("查询失败！银行接口没有响应信息");
                                callBackAction(2, "查询失败！银行接口没有响应信息");
                                return;
                            }
                        } while (!Config.IsCancelPay);//当要求取消轮询时  强制退出循环

                        // Cancellation ends this channel the same way: a code-0 message followed
                        // by code 2.
                        callBackAction(0, "操作员取消了查询！");
                        GLog.WriteLog("操作员取消查询.");
                        callBackAction(2, "操作员取消了查询！");

                    }
                    #endregion
                    #region 银联付款
                    else
                    {
                        // Same timing as the other channels. The request body follows a different
                        // layout, and the reply reports its state in payStatus and payDesc rather
                        // than transstatus.
                        long n = 0;
                        do
                        {
                            if (n != 0)
                            {
                                System.Threading.Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (n + 1).ToString() + "次轮询，开始组装查询接口数据");
                            n++;
                            // This progress message is sent on every pass, so each pending reply
                            // leads to two code-0 messages: one from the 01/02 branch and one at
                            // the start of the next pass.
                            callBackAction(0, "正在查询订单支付状态...");

                            merchantDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                            Random ran = new Random();
                            channelseq = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), ran.Next(1000, 9999));//渠道流水号=分秒+3位毫秒+4位随机数 
                            strChannelTime = DateTime.Now.ToString("HHmmss");

                            #region XML报文组装
                            txnData_XML = string.Empty;
                            txnData_XML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                            txnData_XML = txnData_XML + "<Service>";
                            txnData_XML = txnData_XML + "<Service_Header>";
                            txnData_XML = txnData_XML + "</Service_Header>";
                            txnData_XML = txnData_XML + "<Service_Body>";

                            txnData_XML = txnData_XML + "<ext_attributes>";
                            txnData_XML = txnData_XML + "<templatecode>000129</templatecode>";//查询统一模板
                            txnData_XML = txnData_XML + "<transcode>PUBINC</transcode>";
                            // For this branch, channelcode already holds channelcode_yl, swapped
                            // in after the switch.
                            txnData_XML = txnData_XML + "<channelcode>" + channelcode + "</channelcode>";//8位渠道代码

                            txnData_XML = txnData_XML + "<channeldate>" + channel_date + "</channeldate>";//渠道日期
                            // This envelope has no channeltime element. The poll's timing is
                            // carried by channeldate and channelseq here and by channelTime in the
                            // URL.
                            txnData_XML = txnData_XML + "<channelseq>" + channelseq + "</channelseq>";
                            txnData_XML = txnData_XML + "<zoneno>" + zoneno + "</zoneno>";//地区商户号
                            txnData_XML = txnData_XML + "<brno>" + brno + "</brno>";//银行机构号
                            txnData_XML = txnData_XML + "<tellerno>" + tellerno + "</tellerno>";//柜员号
                            txnData_XML = txnData_XML + "<terminalno>" + terminalno + "</terminalno>";//终端号

                            txnData_XML = txnData_XML + "<areacode>" + areacode + "</areacode>";

                            txnData_XML = txnData_XML + "<itemno>" + itemno + "</itemno>";//接入项目代码
                            txnData_XML = txnData_XML + "<subitemno>00</subitemno>"; ;//子项目代码
                            txnData_XML = txnData_XML + "<tradeno>" + tradeNo + "</tradeno>";//交易码
                            txnData_XML = txnData_XML + "<chkdate>" + channel_date + "</chkdate>";
                            txnData_XML = txnData_XML + "</ext_attributes>";

                            txnData_XML = txnData_XML + "<request>"; ;
                            // version_id is sent empty. shopno and terminal come from the ini
                            // file, and orderNo, orderTime and qr_code come from Memo fields 0, 4
                            // and 3.
                            txnData_XML = txnData_XML + "<version_id></version_id>";
                            txnData_XML = txnData_XML + "<shopno>" + chanmchid_yl + "</shopno>";//商户号
                            txnData_XML = txnData_XML + "<terminal>" + terminalno + "</terminal>";
                            txnData_XML = txnData_XML + "<orderNo>" + channeltraceid + "</orderNo>";//订单号
                            txnData_XML = txnData_XML + "<orderTime>" + orderTime + "</orderTime>";//原商户交易日期时间										
                            txnData_XML = txnData_XML + "<qr_code>" + qrcode + "</qr_code>";//支付二维码
                            txnData_XML = txnData_XML + "</request>";

                            txnData_XML = txnData_XML + "</Service_Body>";
                            txnData_XML = txnData_XML + "</Service>";
                            #endregion

                            GLog.WriteLog("xml加密前字符串：" + txnData_XML.ToString());
                            //Base64编码
                            txnData_enc = ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, txnData_XML.ToString());
                            txnData_enc = ICBCPay.IcbcSignature.UrlEncode(txnData_enc, Encoding.GetEncoding("utf-8"));
                            GLog.WriteLog("xml加密后字符串：" + txnData_enc.ToString());
                            //url前拼接 参数 
                            reqUrl = URL;
                            reqUrl = reqUrl + "?host=" + host;
                            reqUrl = reqUrl + "&port=" + port;
                            reqUrl = reqUrl + "&channelCode=PTCS";
                            reqUrl = reqUrl + "&xml=" + txnData_enc;//请求报文
                            reqUrl = reqUrl + "&channelSeq=" + channelseq;
                            reqUrl = reqUrl + "&tradeno=" + tradeNo;
                            reqUrl = reqUrl + "&channelTime=" + merchantDateTime;
                            GLog.WriteLog("请求url：" + reqUrl.ToString());
                            // The same gateway call and JSON envelope handling as the other two
                            // channels follows.
                            string resString = HttpClient.SendData_Ex2(reqUrl, null, null, "application/json", "application/json", false, 30000, 60000);
                            GLog.WriteLog("响应报文：" + resString);

                            if (!string.IsNullOrEmpty(resString) && resString != "")
                            {
                                //获取平台请求状态
                                JObject jobj_json = (JObject)JsonConvert.DeserializeObject(resString.ToString());
                                string flag = jobj_json["flag"].ToString();
                                string errMsg = "";
                                if (flag == "1")
                                {
                                    errMsg = jobj_json["errMsg"].ToString();
                                    GLog.WriteLog("查询付款失败！");
                                    callBackAction(2, "查询付款失败！银行响应：" + errMsg);
                                    return;
                                }
                                else
                                {
                                    resString = jobj_json["xml"].ToString();
                                }

                                resdoc = new XmlDocument();
                                resdoc.LoadXml(resString);
                                XmlNode resRoot = resdoc.SelectSingleNode("Service").SelectSingleNode("Service_Body");//根节点
                                //交易错误代码 000000成功
                                string errorcode = "";
                                string errormsg = "";
                                if (resRoot != null)
                                {
                                    errorcode = resRoot.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                    errormsg = resRoot.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                }
                                if (errorcode != "000000")
                                {
                                    GLog.WriteLog("查询付款失败！");
                                    callBackAction(2, "查询付款失败！银行响应：" + errormsg);
                                    return;
                                }
                                else
                                {
                                    // payStatus is declared outside the loop and cleared at the
                                    // start of this step. It is then read from response/payStatus,
                                    // and payDesc supplies the message text.
                                    payStatus = "";
                                    string return_msg = "";
                                    if (resRoot != null)
                                    {
                                        payStatus = resRoot.SelectSingleNode("response").SelectSingleNode("payStatus").InnerText.ToString();
                                        return_msg = resRoot.SelectSingleNode("response").SelectSingleNode("payDesc").InnerText.ToString();
                                    }
                                    // 00 means paid. 01 and 02 keep polling. 03 and every other
                                    // value end with code 2, with the status code placed directly
                                    // before payDesc in the message.
                                    if (payStatus == "00")
                                    {
                                        GLog.WriteLog("查询付款成功！");
                                        // The success payload here has only three fields: trace
                                        // id/000456/order time.
                                        callBackAction(1, channeltraceid + "/" + template_code + "/" + orderTime);
                                        return;
                                    }
                                    else if (payStatus == "01" || payStatus == "02")
                                    {
                                        callBackAction(0, "正在查询订单支付状态...");
                                        continue;
                                    }
                                    else if (payStatus == "03")
                                    {
                                        GLog.WriteLog("查询付款失败！银行通信响应信息："+ payStatus + return_msg);
                                        callBackAction(2, "查询付款失败！银行通信响应信息：" + payStatus + return_msg);
                                        return;
                                    }
                                    else
                                    {
                                        GLog.WriteLog("查询付款失败！银行通信响应信息："+ payStatus + return_msg);
                                        callBackAction(2, "查询付款失败！银行通信响应信息：" + payStatus + return_msg);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // An empty reply ends this channel's polling with code 2, without
                                // a retry.
                                GLog.WriteLog("查询失败！银行没有返回通信响应信息");
                                callBackAction(2, "查询失败！银行没有返回通信响应信息");
                                return;
                            }
                        } while (!Config.IsCancelPay);//当要求取消轮询时  强制退出循环

                        // Cancellation is reported as a code-0 message followed by code 2, as in
                        // the other channels.
                        callBackAction(0, "操作员取消了查询！");
                        GLog.WriteLog("操作员取消查询");
                        callBackAction(2, "操作员取消了查询！");
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // An exception ends the query with one code-2 callback carrying the exception
                    // message; there is no retry after an exception.
                    callBackAction(2, "支付订单查询失败！" + ex.Message);
                    GLog.WriteLog("执行[XZRCBankQPay]时出错" + ex.Message);
                }
            };
            // BeginInvoke runs the lambda on a thread-pool thread, so XZRCBankQPay returns at
            // once. callBackAction is invoked on that worker thread, so UI code it reaches runs
            // off the UI thread.
            myAction.BeginInvoke("", null, null);
        }
    }
}
