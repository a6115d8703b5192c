/*
 * Runs a bank refund for a WeChat, Alipay or UnionPay payment on a background delegate and reports
 * progress and outcome only through the supplied callback, with 0 for progress, 1 for success and
 * 2 for failure. Settings come from the info section of XZRCBank.ini beside the executable. The
 * original payment's details come from slash-separated fields in input.Memo, and the third field
 * picks the branch. A refund XML message is assembled, encoded and sent as a query-string
 * parameter to the configured URL, and the reply is a JSON envelope whose "xml" member carries the
 * bank's XML answer. When that answer is not final, the method polls with a query message every
 * three seconds until it gets a final status or a failure, or the shared Config.IsCancelPay flag
 * stops it, and any exception ends as a failure callback.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Text;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;
using System.Threading;
using System.Xml;
using EVMETOR.Common;
using EVMETOR.UnionPay;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.UnionPay.ICBCPay;
using System.Net.Security;
using BankUtil.BankUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    /// <summary>本地开发App.XZRCBankRefund操作类库
    /// <para>本类库仅限于支持本地开发者开发C/S项目的银行退款功能,</para>
    /// <para>数据传递和授权关系均由本库统一进行操作,开发者只需获得退款的操作结果结即可</para>
    /// </summary>
    public partial class PayOperation
    {
        #region XZRC
        #region XZRCBankRefund
            /// <summary>
            /// The method returns at once; all the work happens in the delegate started by
            /// BeginInvoke at the end, so callBackAction runs on that worker thread and not on the
            /// caller's. A Windows Forms caller must marshal to its UI thread before touching
            /// controls. The caller must supply Memo, FlowNo and Amount in input, and PayCode is
            /// also sent in the UnionPay status query.
            /// </summary>
            public static void XZRCBankRefund(BankParm input, Act callBackAction)
            {
                // This is checked before the worker starts because every outcome, including
                // exceptions caught inside the worker, is reported only through this callback, so
                // without it the refund would run with no way to report a result.
                if (callBackAction == null)
                    throw new ArgumentNullException("callBackAction");
                // The body is wrapped in an Action<string> so that it can be started with
                // BeginInvoke, which on .NET Framework queues it to a thread-pool thread and
                // returns immediately. The string parameter plays no part in the flow.
                new Action<string>((str) =>
                {
                    // The try block covers the whole flow. A JSON parse error, a missing JSON
                    // member, a missing XML node, a bad array index or an amount conversion
                    // overflow therefore lands in the catch at the end and is reported with code
                    // 2, rather than being lost on the worker thread.
                    try
                    {
                        GLog.WriteLog("开始组装退款接口数据：");

                        // The INI file must exist in Application.StartupPath. Without it the
                        // refund fails at once with code 2 and no network call is made. Individual
                        // keys are not checked, so a missing key just yields the default that is
                        // passed to GetLocalSysParam.
                        if (!File.Exists(Application.StartupPath + "\\XZRCBank.ini"))
                        {
                            GLog.WriteLog("退款失败！无接口配置文件XZRCBank.ini ！");
                            callBackAction(2, "退款失败！无接口配置文件XZRCBank.ini ！");
                            return;
                        }

                        // Every key is read from the info section of the same file. url, host and
                        // port build the request address, and the other keys are copied into the
                        // XML fields of whichever branch uses them. The file is read again on
                        // every refund, so edits take effect on the next call without a restart.
                        string strUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strHost = BankIniFileHelper.GetLocalSysParam("info", "host", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strPort = BankIniFileHelper.GetLocalSysParam("info", "port", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strPrivateKey = BankIniFileHelper.GetLocalSysParam("info", "privateKey", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strPublicKey = BankIniFileHelper.GetLocalSysParam("info", "publicKey", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strZoneno = BankIniFileHelper.GetLocalSysParam("info", "zoneno", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strBrno = BankIniFileHelper.GetLocalSysParam("info", "brno", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strTellerno = BankIniFileHelper.GetLocalSysParam("info", "tellerno", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strTerminalno = BankIniFileHelper.GetLocalSysParam("info", "terminalno", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strItemno = BankIniFileHelper.GetLocalSysParam("info", "itemno", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strAppid_wx = BankIniFileHelper.GetLocalSysParam("info", "appid_wx", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strChanmchid_wx = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_wx", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strSub_mch_id_wx = BankIniFileHelper.GetLocalSysParam("info", "sub_mch_id_wx", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strAppchannel_id_wx = BankIniFileHelper.GetLocalSysParam("info", "appchannel_id_wx", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strAppid_zfb = BankIniFileHelper.GetLocalSysParam("info", "appid_zfb", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strChanmchid_zfb = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_zfb", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strSub_mch_id_zfb = BankIniFileHelper.GetLocalSysParam("info", "sub_mch_id_zfb", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strAppchannel_id_zfb = BankIniFileHelper.GetLocalSysParam("info", "appchannel_id_zfb", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strChanmchid_yl = BankIniFileHelper.GetLocalSysParam("info", "chanmchid_yl", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strTranstype_yl = BankIniFileHelper.GetLocalSysParam("info", "transtype_yl", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strChannelcode_yl = BankIniFileHelper.GetLocalSysParam("info", "channelcode_yl", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strDevice_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strSpbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strShopseq = BankIniFileHelper.GetLocalSysParam("info", "shopseq", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strTellerid = BankIniFileHelper.GetLocalSysParam("info", "tellerid", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strShopname = BankIniFileHelper.GetLocalSysParam("info", "shopname", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strChannel_mchild = BankIniFileHelper.GetLocalSysParam("info", "channel_mchild", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strChannelcode = BankIniFileHelper.GetLocalSysParam("info", "channelcode", "", Application.StartupPath + "\\XZRCBank.ini").ToString();
                        string strAreacode = BankIniFileHelper.GetLocalSysParam("info", "areacode", "", Application.StartupPath + "\\XZRCBank.ini").ToString();

                        // The date and time are captured once here and reused. yyyyMMdd becomes
                        // channeldate, chkdate and the date fields of every later query message,
                        // even if polling runs past midnight. HHmmss is the refund request's
                        // channeltime and also the WeChat query's oldmerchantdatetime, while the
                        // Alipay and UnionPay polling loops reassign it for their own query
                        // messages.
                        string yyyyMMdd = DateTime.Now.ToString("yyyyMMdd");
                        string HHmmss = DateTime.Now.ToString("HHmmss");

                        // tradeno selects the branch and is sent in the URL of the refund request.
                        // tradeno2 is the code used for every status query, in both its XML and
                        // its URL. tradeno3 is the code placed in the refund XML's ext_attributes.
                        string tradeno = string.Empty;
                        string tradeno2 = string.Empty;
                        string tradeno3 = string.Empty;
                        // Memo holds the original payment as '/'-separated fields, and field 2 is
                        // that payment's trade code, which chooses the branch. For example,
                        // "a/S1/000456/D1/x" splits into five fields and takes the UnionPay
                        // branch, with oldchannelseq "S1" and oldmerchantorigdate "D1".
                        string[] plod = input.Memo.Split('/');
                        // At least five fields are required before any field is indexed. A shorter
                        // Memo fails with code 2, the full Memo is written to the log, and no
                        // request is sent.
                        if (plod.Length < 5)
                        {
                            GLog.WriteLog("原支付订单信息有误！" + input.Memo);
                            callBackAction(2, "原支付订单信息有误！");
                            return;
                        }
                        string oldchannelseq = string.Empty;
                        string oldmerchantdatetime = string.Empty;
                        string oldmerchantorigdate = string.Empty;
                        string oldmerchantorigseqno = string.Empty;
                        string oldmerchantorigseqno2 = string.Empty;
                        // Field 1 becomes the original channel sequence, field 3 the original
                        // date, fields 4 and 5 the two original sequence numbers and field 6 the
                        // original datetime. The WeChat refund XML below writes only fields 3, 4
                        // and 5.
                        if (plod[2] == "000438")//微信退款
                        {
                            tradeno = "000438";
                            tradeno2 = "000433";
                            tradeno3 = "000442";
                            oldchannelseq = plod[1];
                            oldmerchantorigdate = plod[3];
                            oldmerchantorigseqno = plod[4];
                            oldmerchantorigseqno2 = plod[5];
                            oldmerchantdatetime = plod[6];
                            GLog.WriteLog("微信付款订单退款");
                        }
                        else if (plod[2] == "000439")//支付宝退款
                        {
                            // In the Alipay mapping, field 1 serves as both the original channel
                            // sequence and the original sequence number, field 3 is the original
                            // date, and field 5 is the original datetime. The Alipay messages draw
                            // on fields 1, 3 and 5.
                            tradeno = "000439";
                            tradeno2 = "000434";
                            tradeno3 = "000443";
                            oldchannelseq = plod[1];
                            oldmerchantorigdate = plod[3];
                            oldmerchantorigseqno = plod[4];
                            oldmerchantorigseqno2 = plod[1];
                            oldmerchantdatetime = plod[5];
                            GLog.WriteLog("支付宝付款订单退款");
                        }
                        else if (plod[2] == "000456")//银联退款
                        {
                            // UnionPay takes only field 1, the original order number, and field 3,
                            // the original order date, so a five-field Memo is enough for this
                            // branch. The two sequence variables keep their initial values here.
                            tradeno = "000456";
                            tradeno2 = "000455";
                            tradeno3 = "000457";
                            oldchannelseq = plod[1];
                            oldmerchantorigdate = plod[3];
                            GLog.WriteLog("银联付款订单退款");
                        }
                        else
                        {
                            // Any other trade code fails in the same way as a short Memo, before
                            // any message is built or sent.
                            GLog.WriteLog("原支付订单信息有误！" + input.Memo);
                            callBackAction(2, "原支付订单信息有误！");
                            return;
                        }

                        // UnionPay messages carry their own channel code from channelcode_yl. This
                        // overwrite happens once, before any message is built, so the refund
                        // request and every later query in that branch use it. The WeChat and
                        // Alipay branches keep channelcode.
                        if (tradeno=="000456")
                        {
                            strChannelcode = strChannelcode_yl;
                        }

                        // These locals are shared working state for the refund request and every
                        // query. xml, Base64Xml and url are rebuilt from scratch for each message.
                        // resultxml first holds the JSON reply and is then overwritten with the
                        // inner XML taken from it.
                        string xml = string.Empty;//加密前报文
                        string Base64Xml = string.Empty;//Base64加密后报文
                        string url = string.Empty;

                        string resultxml = string.Empty;
                        string bankflag = string.Empty;
                        string errorCode = string.Empty;
                        string errorDescription = string.Empty;

                        string resp_code = string.Empty;
                        string resp_msg = string.Empty;

                        string query_code = string.Empty;
                        string query_msg = string.Empty;
                        string merchantdatetime = string.Empty;


                        // Builds a four-character suffix from random digits. rand.Next(3) returns
                        // 0, 1 or 2, and each pass appends one digit, so the loop always runs
                        // exactly four times and yields something like "2011". Appended to the
                        // 14-digit channelTime, it gives an 18-character channelSeq, and each
                        // polling pass reassigns channelSeq in its own format.
                        Random rand = new Random();
                        while (merchantdatetime.Length < 4)
                        {
                            merchantdatetime = merchantdatetime + rand.Next(3);
                        }

                        // channelTime is the refund request's timestamp. It is sent as the URL's
                        // channelTime and as the UnionPay orderTime. The WeChat and Alipay loops
                        // refresh it for their query URLs, but the UnionPay loop does not, so the
                        // UnionPay query keeps sending this same orderTime.
                        string channelTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                        string channelSeq = channelTime + merchantdatetime;

                        // Every message shares one envelope: Service, an empty Service_Header, and
                        // a Service_Body holding ext_attributes followed by a request element
                        // whose children differ per branch. ext_attributes carries fixed
                        // templatecode, transcode and subitemno plus the branch and terminal
                        // settings. Values are concatenated without XML escaping, so settings and
                        // input fields must not contain characters such as '<' or '&'.
                        xml = "";
                        xml = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
                        xml += @"<Service>";
                        xml += @"<Service_Header>";
                        xml += @"</Service_Header>";
                        xml += @"<Service_Body>";
                        xml += @"<ext_attributes>";
                        xml += @"<templatecode>000129</templatecode>";
                        xml += @"<transcode>PUBINC</transcode>";
                        xml += @"<channelcode>" + strChannelcode + "</channelcode>";
                        xml += @"<channeldate>" + yyyyMMdd + "</channeldate>";
                        xml += @"<channeltime>" + HHmmss + "</channeltime>";
                        // The refund's channel sequence is the caller's FlowNo. The same value
                        // becomes out_trade_no, trade_no or orderNo in the request part and is
                        // sent again in the status queries, so FlowNo identifies this refund
                        // throughout the exchange.
                        xml += @"<channelseq>" + input.FlowNo + "</channelseq>";
                        xml += @"<zoneno>" + strZoneno + "</zoneno>";
                        xml += @"<brno>" + strBrno + "</brno>";
                        xml += @"<tellerno>" + strTellerno + "</tellerno>";
                        xml += @"<terminalno>" + strTerminalno + "</terminalno>";
                        xml += @"<areacode>" + strAreacode + "</areacode>";
                        xml += @"<itemno>" + strItemno + "</itemno>";
                        xml += @"<subitemno>00</subitemno>";
                        // ext_attributes carries tradeno3, while the URL built below carries
                        // tradeno. The query messages use tradeno2 in both places.
                        xml += @"<tradeno>" + tradeno3 + "</tradeno>";
                        xml += @"<chkdate>" + yyyyMMdd + "</chkdate>";
                        xml += @"</ext_attributes>";

                        // In the WeChat refund request, the element oldmerchantdatetime receives
                        // Memo field 4 and oldmerchantorigseqno receives Memo field 5. The field
                        // order in Memo therefore decides exactly what the bank sees in these
                        // elements.
                        if (tradeno == "000438")
                        {
                            xml += @"<request>";
                            xml += @"<chanmchid>" + strChanmchid_wx + "</chanmchid>";
                            xml += @"<sub_mch_id>" + strSub_mch_id_wx + "</sub_mch_id>";
                            xml += @"<terminalId>" + strTerminalno + "</terminalId>";
                            xml += @"<oldmerchantdatetime>" + oldmerchantorigseqno + "</oldmerchantdatetime>";
                            xml += @"<oldmerchantorigseqno>" + oldmerchantorigseqno2 + "</oldmerchantorigseqno>";
                            xml += @"<oldmerchantorigdate>" + oldmerchantorigdate + "</oldmerchantorigdate>";
                            xml += @"<out_trade_date>" + yyyyMMdd + "</out_trade_date>";
                            // The amount is multiplied by 100 and rounded to an integer by
                            // Convert.ToInt32, so 12.34 becomes 1234. Convert.ToInt32 rounds a
                            // half to the even neighbour and throws OverflowException outside the
                            // Int32 range, which the catch block reports as a failure. The same
                            // conversion appears in every request that carries an amount.
                            xml += @"<transamount>" + Convert.ToInt32(input.Amount * 100) + "</transamount>";
                            xml += @"<out_trade_no>" + input.FlowNo + "</out_trade_no>";
                            xml += @"<shopseq>" + strShopseq + "</shopseq>";
                            xml += @"<tellerid>" + strTellerid + "</tellerid>";
                            xml += @"<shopname>" + strShopname + "</shopname>";
                            xml += @"<channel_mchild>" + strChannel_mchild + "</channel_mchild>";
                            xml += @"</request>";
                        }
                        else if (tradeno == "000439")
                        {
                            // In the Alipay refund, the original datetime from Memo field 5 is
                            // sent as both out_trade_no and out_request_no, and trade_no is this
                            // refund's FlowNo. The goods fields are fixed literals, with the
                            // refund amount repeated as price and quantity fixed at 1.
                            xml += @"<request>";
                            xml += @"<appid>" + strAppid_zfb + "</appid>";
                            xml += @"<chanmchid>" + strChanmchid_zfb + "</chanmchid>";
                            xml += @"<sub_mch_id>" + strSub_mch_id_zfb + "</sub_mch_id>";
                            xml += @"<appchannel_id>" + strAppchannel_id_zfb + "</appchannel_id>";
                            xml += @"<device_info>" + strDevice_info + "</device_info>";
                            xml += @"<trade_no>" + input.FlowNo + "</trade_no>";
                            xml += @"<out_trade_no>" + oldmerchantdatetime + "</out_trade_no>";
                            xml += @"<oldmerchantorigseqno>" + oldmerchantorigseqno2 + "</oldmerchantorigseqno>";
                            xml += @"<oldmerchantorigdate>" + oldmerchantorigdate + "</oldmerchantorigdate>";
                            xml += @"<refund_currency></refund_currency>";
                            xml += @"<refund_amount>" + Convert.ToInt32(input.Amount * 100) + "</refund_amount>";
                            xml += @"<refund_reason></refund_reason>";
                            xml += @"<out_request_no>" + oldmerchantdatetime + "</out_request_no>";
                            xml += @"<operator_id></operator_id>";
                            xml += @"<store_id>" + strShopseq + "</store_id>";
                            xml += @"<terminal_id>" + strTerminalno + "</terminal_id>";
                            xml += @"<goods_id>1001</goods_id>";
                            xml += @"<alipay_goods_id>20010001</alipay_goods_id>";
                            xml += @"<goods_name>示例商品</goods_name>";
                            xml += @"<quantity>1</quantity>";
                            xml += @"<price>" + Convert.ToInt32(input.Amount * 100) + "</price>";
                            xml += @"<goods_category></goods_category>";
                            xml += @"<goods_describe>示例商品</goods_describe>";
                            xml += @"<show_url></show_url>";
                            xml += @"<shopseq>" + strShopseq + "</shopseq>";
                            xml += @"<tellerid>" + strTellerid + "</tellerid>";
                            xml += @"<shopname>" + strShopname + "</shopname>";
                            xml += @"<channel_mchild>" + strChannel_mchild + "</channel_mchild>";
                            xml += @"</request>";
                        }
                        else
                        {
                            // The UnionPay refund is reached for any tradeno other than the two
                            // above, and after the earlier checks that can only be the UnionPay
                            // code. It identifies the original order by origOrderNo (Memo field 1)
                            // and origOrderDate (Memo field 3), and names this refund with orderNo
                            // set to FlowNo and orderTime set to channelTime.
                            xml += @"<request>";
                            xml += @"<version_id>1.0</version_id>";
                            xml += @"<transtype>" + strTranstype_yl + "</transtype>";
                            xml += @"<origOrderNo>" + oldchannelseq + "</origOrderNo>";
                            xml += @"<origOrderDate>" + oldmerchantorigdate + "</origOrderDate>";
                            xml += @"<shopno>" + strChanmchid_yl + "</shopno>";
                            xml += @"<terminal>" + strTerminalno + "</terminal>";
                            xml += @"<amount>" + Convert.ToInt32(input.Amount * 100) + "</amount>";
                            xml += @"<orderNo>" + input.FlowNo + "</orderNo>";
                            xml += @"<orderTime>" + channelTime + "</orderTime>";
                            xml += @"</request>";
                        }

                        xml += @"</Service_Body>";
                        xml += @"</Service>";

                        // The plain message is logged before encoding, so the log holds every
                        // field of the request, including merchant and terminal identifiers. The
                        // encoded form and the full URL are logged as well.
                        GLog.WriteLog("xml加密前字符串：" + xml.ToString());
                        // The finished XML goes through EncodeBase64 with UTF-8 and then through
                        // UrlEncode. The second step matters because the result travels as the xml
                        // query parameter, where the Base64 characters '+', '/' and '=' would
                        // otherwise be misread by the receiving side.
                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, xml.ToString());

                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.UrlEncode(Base64Xml, Encoding.GetEncoding("utf-8"));

                        GLog.WriteLog("xml加密后字符串：" + Base64Xml.ToString());

                        GLog.WriteLog("host加签前字符串：" + strHost.ToString());

                        GLog.WriteLog("port加签前字符串：" + strPort.ToString());


                        GLog.WriteLog("url：" + strUrl.ToString());
                        // All parameters ride in the query string: host and port from the INI
                        // file, a fixed channelCode, the encoded message, the sequence, the trade
                        // code and the timestamp. The same layout is rebuilt for each query, with
                        // the query's sequence and tradeno2 in place of FlowNo and tradeno.
                        url = strUrl;
                        url = url + "?host=" + strHost;
                        url = url + "&port=" + strPort;
                        url = url + "&channelCode=PTCS";
                        url = url + "&xml=" + Base64Xml;
                        url = url + "&channelSeq=" + input.FlowNo;
                        url = url + "&tradeno=" + tradeno;
                        url = url + "&channelTime=" + channelTime;

                        GLog.WriteLog("请求url："+url.ToString());

                        // The URL is passed to SendData_Ex2 with no body, and the returned string
                        // is treated as JSON text. A null or empty return is handled by the else
                        // at the end of this method, which fails with a no-response message and
                        // attempts no status query.
                        resultxml = HttpClient.SendData_Ex2(url, null, null, "application/json", "application/json", false, 30000, 60000);

                        GLog.WriteLog("响应报文：" + resultxml);

                        // IsNullOrEmpty already covers the empty string. Everything inside assumes
                        // the reply is a JSON object with a "flag" member; a non-object reply
                        // fails the JObject cast and a missing member fails on ToString, and both
                        // end in the catch block.
                        if (!string.IsNullOrEmpty(resultxml) && resultxml != "")
                        {
                            JObject resJson = (JObject)JsonConvert.DeserializeObject(resultxml.ToString());
                            bankflag = resJson["flag"].ToString();

                            errorDescription = "";
                            // A flag of "1" is the envelope-level failure, with the reason taken
                            // from errMsg. Any other flag value goes on to read the "xml" member.
                            if (bankflag == "1")
                            {
                                errorDescription = resJson["errMsg"].ToString();
                                GLog.WriteLog("退款失败！");
                                callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                return;
                            }

                            // The bank's reply is XML text inside the JSON member "xml". It
                            // replaces resultxml and is parsed by XmlDocument.LoadXml, which
                            // throws into the catch block if the text is malformed.
                            resultxml = resJson["xml"].ToString();

                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(resultxml);

                            XmlNode Service_Body;

                            // For the WeChat reply, ext_attributes/errorcode must first equal
                            // "000000". After that, response/return_code decides the outcome: "00"
                            // is success, "07" starts polling, and any other value fails with the
                            // code and return_msg.
                            if (tradeno == "000438")
                            {
                                // If the root is not named Service, SelectSingleNode returns null
                                // and the chained call throws into the catch block. If
                                // Service_Body is missing, errorCode stays empty and fails the
                                // "000000" test below, so the reply is reported as a bank failure
                                // with an empty description.
                                Service_Body = doc.SelectSingleNode("Service").SelectSingleNode("Service_Body");

                                errorCode = "";
                                errorDescription = "";

                                if (Service_Body != null)
                                {
                                    errorCode = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                    errorDescription = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                }

                                // Only the exact string "000000" passes this gate. Any other code,
                                // an empty one included, reports errormsg with code 2, and the
                                // response element is never read.
                                if (errorCode != "000000")
                                {
                                    GLog.WriteLog("退款失败！");
                                    callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                    return;
                                }

                                resp_code = "";
                                resp_msg = "";

                                if (Service_Body != null)
                                {
                                    resp_code = Service_Body.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                    resp_msg = Service_Body.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                }

                                if (resp_code == "00")//调用下单接口成功
                                {
                                    GLog.WriteLog("退款成功！");
                                    callBackAction(1, "退款成功！");
                                    return;
                                }
                                else if (resp_code == "07")//调用下单接口未知结果码
                                {
                                    // T counts polling passes. It controls the log text, the
                                    // three-second sleep before every pass after the first, and
                                    // the single progress callback on the first pass. A continue
                                    // inside a do-while jumps to the while test, so each pending
                                    // status checks Config.IsCancelPay before the next pass. There
                                    // is no pass limit, so the loop ends only on a final status,
                                    // an error or cancellation, and because it is a do-while the
                                    // first query is sent even if the flag is already set.
                                    Int64 T = 0;
                                    do
                                    {
                                        if (T != 0)
                                        {
                                            Thread.Sleep(3000); //3秒轮询一次
                                        }
                                        GLog.WriteLog("需要进行第" + (T + 1).ToString() + "次轮询，开始组装查询接口数据");
                                        T++;
                                        if (T == 1)
                                        {
                                            callBackAction(0, "正在查询退款状态...");
                                        }

                                        // Each query gets a fresh sequence made of minutes,
                                        // seconds and milliseconds (mmssfff, seven digits)
                                        // followed by a random number from 1000 to 9998, because
                                        // the upper bound of Next is exclusive. For example, 15
                                        // min, 30 s, 123 ms and 4321 give "15301234321".
                                        // channelTime is refreshed for the URL, and queryTime is
                                        // this message's HHmmss.
                                        channelTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                                        Random rand2 = new Random();
                                        string merchantseqno = rand2.Next(1000, 9999).ToString();
                                        channelSeq = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), merchantseqno);
                                        string queryTime = DateTime.Now.ToString("HHmmss");

                                        xml = string.Empty;
                                        xml = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
                                        xml += @"<Service>";
                                        xml += @"<Service_Header>";
                                        xml += @"</Service_Header>";
                                        xml += @"<Service_Body>";
                                        xml += @"<ext_attributes>";
                                        xml += @"<templatecode>000129</templatecode>";
                                        xml += @"<transcode>PUBINC</transcode>";
                                        xml += @"<channelcode>" + strChannelcode + "</channelcode>";
                                        xml += @"<channeldate>" + yyyyMMdd + "</channeldate>";
                                        xml += @"<channeltime>" + queryTime + "</channeltime>";
                                        xml += @"<channelseq>" + channelSeq + "</channelseq>";
                                        xml += @"<zoneno>" + strZoneno + "</zoneno>";
                                        xml += @"<brno>" + strBrno + "</brno>";
                                        xml += @"<tellerno>" + strTellerno + "</tellerno>";
                                        xml += @"<terminalno>" + strTerminalno + "</terminalno>";
                                        xml += @"<areacode>" + strAreacode + "</areacode>";
                                        xml += @"<itemno>" + strItemno + "</itemno>";
                                        xml += @"<subitemno>00</subitemno>";
                                        xml += @"<tradeno>" + tradeno2 + "</tradeno>";
                                        xml += @"<chkdate>" + yyyyMMdd + "</chkdate>";
                                        xml += @"</ext_attributes>";
                                        // The WeChat query identifies the refund just sent, not
                                        // the original payment: oldmerchantorigseqno is FlowNo,
                                        // oldmerchantdatetime is the refund's HHmmss, and
                                        // oldmerchantorigdate is the refund's date. merchantdate,
                                        // merchantdatetime and merchantseqno describe the query
                                        // itself.
                                        xml += @"<request>";
                                        xml += @"<sub_mch_id>" + strSub_mch_id_wx + "</sub_mch_id>";
                                        xml += @"<terminalId>" + strTerminalno + "</terminalId>";
                                        xml += @"<merchantdate>" + yyyyMMdd + "</merchantdate>";
                                        xml += @"<merchantdatetime>" + queryTime + "</merchantdatetime>";
                                        xml += @"<merchantseqno>" + channelSeq + "</merchantseqno>";
                                        xml += @"<oldmerchantdatetime>" + HHmmss + "</oldmerchantdatetime>";
                                        xml += @"<oldmerchantorigseqno>" + input.FlowNo + "</oldmerchantorigseqno>";
                                        xml += @"<oldmerchantorigdate>" + yyyyMMdd + "</oldmerchantorigdate>";
                                        xml += @"<out_trade_date>" + yyyyMMdd + "</out_trade_date>";
                                        xml += @"<transamount>" + Convert.ToInt32(input.Amount * 100) + "</transamount>";
                                        xml += @"<channel_mchild>" + strChannel_mchild + "</channel_mchild>";
                                        xml += @"</request>";
                                        xml += @"</Service_Body>";
                                        xml += @"</Service>";

                                        GLog.WriteLog("xml加密前字符串：" + xml.ToString());
                                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, xml.ToString());

                                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.UrlEncode(Base64Xml, Encoding.GetEncoding("utf-8"));

                                        GLog.WriteLog("xml加密后字符串：" + Base64Xml.ToString());

                                        url = strUrl;
                                        url = url + "?host=" + strHost;
                                        url = url + "&port=" + strPort;
                                        url = url + "&channelCode=PTCS";
                                        url = url + "&xml=" + Base64Xml;
                                        url = url + "&channelSeq=" + channelSeq;
                                        url = url + "&tradeno=" + tradeno2;
                                        url = url + "&channelTime=" + channelTime;

                                        GLog.WriteLog("请求url：" + url.ToString());
                                        // The reply is handled like the refund reply, except that
                                        // a flag of "1" is reported as a failed query, and an
                                        // empty reply ends polling instead of being retried.
                                        resultxml = HttpClient.SendData_Ex2(url, null, null, "application/json", "application/json", false, 30000, 60000);

                                        GLog.WriteLog("响应报文：" + resultxml);
                                        if (!string.IsNullOrEmpty(resultxml) && resultxml != "")
                                        {
                                            resJson = (JObject)JsonConvert.DeserializeObject(resultxml.ToString());
                                            bankflag = resJson["flag"].ToString();

                                            errorDescription = "";
                                            if (bankflag == "1")
                                            {
                                                errorDescription = resJson["errMsg"].ToString();
                                                GLog.WriteLog("查询退款失败！");
                                                callBackAction(2, "查询退款失败！银行响应：" + errorDescription);
                                                return;
                                            }

                                            resultxml = resJson["xml"].ToString();

                                            doc = new XmlDocument();
                                            doc.LoadXml(resultxml);

                                            Service_Body = doc.SelectSingleNode("Service").SelectSingleNode("Service_Body");

                                            errorCode = "";
                                            errorDescription = "";

                                            if (Service_Body != null)
                                            {
                                                errorCode = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                                errorDescription = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                            }

                                            if (errorCode != "000000")
                                            {
                                                GLog.WriteLog("退款失败！");
                                                callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                                return;
                                            }

                                            resp_code = "";
                                            resp_msg = "";

                                            if (Service_Body != null)
                                            {
                                                // The WeChat query reports response/transstatus.
                                                // "00" is success, "16" and "07" keep polling, "08",
                                                // "09", "10" and "15" fail with the specific
                                                // messages below, and any other value fails with a
                                                // generic message. If transstatus is missing, the
                                                // chained call throws into the catch block.
                                                resp_code = Service_Body.SelectSingleNode("response").SelectSingleNode("transstatus").InnerText.ToString();
                                            }

                                            if (resp_code == "00")
                                            {
                                                GLog.WriteLog("退款成功！");
                                                callBackAction(1, "退款成功！");
                                                return;
                                            }
                                            else if (resp_code == "16")
                                            {
                                                // The progress code 0 is sent again on every pending
                                                // pass, so the UI receives a repeated querying
                                                // message roughly every three seconds while the
                                                // status stays pending.
                                                callBackAction(0, "正在查询退款状态...");
                                                continue;
                                            }
                                            else if (resp_code == "07")
                                            {
                                                callBackAction(0, "正在查询退款状态...");
                                                continue;
                                            }
                                            else if (resp_code == "08")
                                            {
                                                GLog.WriteLog("退款失败！订单状态：已关闭");
                                                callBackAction(2, "退款失败！订单状态：已关闭");
                                                return;
                                            }
                                            else if (resp_code == "09")
                                            {
                                                GLog.WriteLog("退款失败！订单状态：已撤销");
                                                callBackAction(2, "退款失败！订单状态：订单已撤销");
                                                return;
                                            }
                                            else if (resp_code == "10")
                                            {
                                                GLog.WriteLog("退款失败！订单状态：已退款");
                                                callBackAction(2, "退款失败！订单状态：已退款");
                                                return;
                                            }
                                            else if (resp_code == "15")
                                            {
                                                GLog.WriteLog("退款失败！订单状态：未支付");
                                                callBackAction(2, "退款失败！订单状态：未支付");
                                                return;
                                            }
                                            else
                                            {
                                                GLog.WriteLog("退款失败！");
                                                callBackAction(2, "退款失败！");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // An empty reply to a query ends polling as a failure
                                            // rather than waiting for the next pass.
                                            GLog.WriteLog("退款失败！");
                                            callBackAction(2, "退款失败！");
                                            return;
                                        }

                                    } while (!Config.IsCancelPay); //轮询循环结束

                                    // This is reached only when Config.IsCancelPay is true at the
                                    // while test after a pending status. The callback first gets
                                    // code 0 with the cancel text and then code 2, so the last
                                    // state reported is failure. This method only reads the flag
                                    // and never clears it.
                                    callBackAction(0, "操作员取消了退款！");
                                    GLog.WriteLog("操作员取消了退款.");
                                    callBackAction(2, "操作员取消了退款！");
                                    return;

                                }
                                else if (resp_code == "01")
                                {
                                    // A return_code of "01" and any other unrecognised value end
                                    // the same way, with the code and return_msg concatenated into
                                    // the callback text.
                                    GLog.WriteLog("退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    callBackAction(2, "退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    return;
                                }
                                else
                                {
                                    GLog.WriteLog("退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    callBackAction(2, "退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    return;
                                }
                            }
                            else if (tradeno == "000439")
                            {
                                // The Alipay reply is checked in the same way as the WeChat one:
                                // errorcode must be "000000", then return_code "00" is success,
                                // "07" starts polling, and anything else fails.
                                Service_Body = doc.SelectSingleNode("Service").SelectSingleNode("Service_Body");

                                errorCode = "";
                                errorDescription = "";

                                if (Service_Body != null)
                                {
                                    errorCode = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                    errorDescription = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                }

                                if (errorCode != "000000")
                                {
                                    GLog.WriteLog("退款失败！");
                                    callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                    return;
                                }

                                resp_code = "";
                                resp_msg = "";

                                if (Service_Body != null)
                                {
                                    resp_code = Service_Body.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                    resp_msg = Service_Body.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                }

                                if (resp_code == "00")//调用下单接口成功
                                {
                                    GLog.WriteLog("退款成功！");
                                    callBackAction(1, "退款成功！");
                                    return;
                                }
                                else if (resp_code == "07")//调用下单接口未知结果码
                                {
                                    Int64 T = 0;
                                    do
                                    {
                                        if (T != 0)
                                        {
                                            Thread.Sleep(3000); //3秒轮询一次
                                        }
                                        GLog.WriteLog("需要进行第" + (T + 1).ToString() + "次轮询，开始组装查询接口数据");
                                        T++;
                                        if (T == 1)
                                        {
                                            callBackAction(0, "正在查询退款状态...");
                                        }

                                        // Each Alipay pass refreshes channelTime and the shared
                                        // HHmmss, so the query's channeltime and URL timestamp are
                                        // the current time. The sequence format matches the WeChat
                                        // query.
                                        channelTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                                        Random rand2 = new Random();
                                        string merchantseqno = rand2.Next(1000, 9999).ToString();
                                        channelSeq = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), merchantseqno);

                                        HHmmss = DateTime.Now.ToString("HHmmss");

                                        xml = string.Empty;
                                        xml = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
                                        xml += @"<Service>";
                                        xml += @"<Service_Header>";
                                        xml += @"</Service_Header>";
                                        xml += @"<Service_Body>";
                                        xml += @"<ext_attributes>";
                                        xml += @"<templatecode>000129</templatecode>";
                                        xml += @"<transcode>PUBINC</transcode>";
                                        xml += @"<channelcode>" + strChannelcode + "</channelcode>";
                                        xml += @"<channeldate>" + yyyyMMdd + "</channeldate>";
                                        xml += @"<channeltime>" + HHmmss + "</channeltime>";
                                        xml += @"<channelseq>" + channelSeq + "</channelseq>";
                                        xml += @"<zoneno>" + strZoneno + "</zoneno>";
                                        xml += @"<brno>" + strBrno + "</brno>";
                                        xml += @"<tellerno>" + strTellerno + "</tellerno>";
                                        xml += @"<terminalno>" + strTerminalno + "</terminalno>";
                                        xml += @"<areacode>" + strAreacode + "</areacode>";
                                        xml += @"<itemno>" + strItemno + "</itemno>";
                                        xml += @"<subitemno>00</subitemno>";
                                        xml += @"<tradeno>" + tradeno2 + "</tradeno>";
                                        xml += @"<chkdate>" + yyyyMMdd + "</chkdate>";
                                        xml += @"</ext_attributes>";
                                        // In the Alipay query, out_request_no is the new per-query
                                        // sequence, while trade_no and oldmerchantorigseqno carry
                                        // FlowNo and out_trade_no carries Memo field 5.
                                        // oldmerchantorigdate is the refund's date rather than the
                                        // original payment's.
                                        xml += @"<request>";
                                        xml += @"<appid>" + strAppid_zfb + "</appid>";
                                        xml += @"<chanmchid>" + strChanmchid_zfb + "</chanmchid>";
                                        xml += @"<sub_mch_id>" + strSub_mch_id_zfb + "</sub_mch_id>";
                                        xml += @"<appchannel_id>" + strAppchannel_id_zfb + "</appchannel_id>";
                                        xml += @"<device_info>" + strDevice_info + "</device_info>";
                                        xml += @"<trade_no>" + input.FlowNo + "</trade_no>";
                                        xml += @"<out_trade_no>" + oldmerchantdatetime + "</out_trade_no>";
                                        xml += @"<oldmerchantorigseqno>" + input.FlowNo + "</oldmerchantorigseqno>";
                                        xml += @"<oldmerchantorigdate>" + yyyyMMdd + "</oldmerchantorigdate>";
                                        xml += @"<out_request_no>" + channelSeq + "</out_request_no>";
                                        xml += @"<channel_mchild>" + strChannel_mchild + "</channel_mchild>";
                                        xml += @"</request>";
                                        xml += @"</Service_Body>";
                                        xml += @"</Service>";

                                        GLog.WriteLog("xml加密前字符串：" + xml.ToString());
                                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, xml.ToString());

                                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.UrlEncode(Base64Xml, Encoding.GetEncoding("utf-8"));

                                        GLog.WriteLog("xml加密后字符串：" + Base64Xml.ToString());

                                        url = strUrl;
                                        url = url + "?host=" + strHost;
                                        url = url + "&port=" + strPort;
                                        url = url + "&channelCode=PTCS";
                                        url = url + "&xml=" + Base64Xml;
                                        url = url + "&channelSeq=" + channelSeq;
                                        url = url + "&tradeno=" + tradeno2;
                                        url = url + "&channelTime=" + channelTime;

                                        GLog.WriteLog("请求url：" + url.ToString());
                                        resultxml = HttpClient.SendData_Ex2(url, null, null, "application/json", "application/json", false, 30000, 60000);

                                        GLog.WriteLog("响应报文：" + resultxml);

                                        if (!string.IsNullOrEmpty(resultxml) && resultxml != "")
                                        {
                                            resJson = (JObject)JsonConvert.DeserializeObject(resultxml.ToString());
                                            bankflag = resJson["flag"].ToString();

                                            errorDescription = "";
                                            if (bankflag == "1")
                                            {
                                                errorDescription = resJson["errMsg"].ToString();
                                                GLog.WriteLog("查询退款失败！");
                                                callBackAction(2, "查询退款失败！银行响应：" + errorDescription);
                                                return;
                                            }

                                            resultxml = resJson["xml"].ToString();

                                            doc = new XmlDocument();
                                            doc.LoadXml(resultxml);

                                            Service_Body = doc.SelectSingleNode("Service").SelectSingleNode("Service_Body");

                                            errorCode = "";
                                            errorDescription = "";

                                            if (Service_Body != null)
                                            {
                                                errorCode = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                                errorDescription = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                            }

                                            if (errorCode != "000000")
                                            {
                                                GLog.WriteLog("退款失败！");
                                                callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                                return;
                                            }

                                            resp_code = "";
                                            resp_msg = "";

                                            if (Service_Body != null)
                                            {
                                                // The Alipay query reply has two levels. return_code
                                                // must be "00" before transstatus is read, and
                                                // transstatus values are then handled as in the
                                                // WeChat query. Any other return_code fails with the
                                                // code and message.
                                                resp_code = Service_Body.SelectSingleNode("response").SelectSingleNode("return_code").InnerText.ToString();
                                                resp_msg = Service_Body.SelectSingleNode("response").SelectSingleNode("return_msg").InnerText.ToString();
                                            }

                                            if (resp_code == "00")//调用下单接口成功
                                            {
                                                // Service_Body cannot be null at this point, because
                                                // a null body leaves errorCode empty and the method
                                                // has already returned above.
                                                string transstatus = Service_Body.SelectSingleNode("response").SelectSingleNode("transstatus").InnerText.ToString();
                                                if (transstatus == "00")
                                                {
                                                    GLog.WriteLog("退款成功！");
                                                    callBackAction(1, "退款成功！");
                                                    return;
                                                }
                                                else if (transstatus == "16")
                                                {
                                                    callBackAction(0, "正在查询退款状态...");
                                                    continue;
                                                }
                                                else if (transstatus == "07")
                                                {
                                                    callBackAction(0, "正在查询退款状态...");
                                                    continue;
                                                }
                                                else if (transstatus == "08")
                                                {
                                                    GLog.WriteLog("退款失败！订单状态：已关闭");
                                                    callBackAction(2, "退款失败！订单状态：已关闭");
                                                    return;
                                                }
                                                else if (transstatus == "09")
                                                {
                                                    GLog.WriteLog("退款失败！订单状态：已撤销");
                                                    callBackAction(2, "退款失败！订单状态：订单已撤销");
                                                    return;
                                                }
                                                else if (transstatus == "10")
                                                {
                                                    GLog.WriteLog("退款失败！订单状态：已退款");
                                                    callBackAction(2, "退款失败！订单状态：已退款");
                                                    return;
                                                }
                                                else if (transstatus == "15")
                                                {
                                                    GLog.WriteLog("退款失败！订单状态：未支付");
                                                    callBackAction(2, "退款失败！订单状态：未支付");
                                                    return;
                                                }
                                                else
                                                {
                                                    GLog.WriteLog("退款失败！");
                                                    callBackAction(2, "退款失败！");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                GLog.WriteLog("退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                                callBackAction(2, "退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // An empty reply to an Alipay query fails at once,
                                            // with no retry on the next pass.
                                            GLog.WriteLog("退款失败！银行接口没有响应信息");
                                            callBackAction(2, "退款失败！银行接口没有响应信息");
                                            return;
                                        }

                                    } while (!Config.IsCancelPay); //轮询循环结束

                                    // Cancellation ends the Alipay loop in the same way: a code 0
                                    // message followed by code 2, so the final reported state is
                                    // failure.
                                    callBackAction(0, "操作员取消了退款！");
                                    GLog.WriteLog("操作员取消了退款");
                                    callBackAction(2, "操作员取消了退款！");
                                    return;

                                }
                                else if (resp_code == "01")
                                {
                                    GLog.WriteLog("退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    callBackAction(2, "退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    return;
                                }
                                else
                                {
                                    GLog.WriteLog("退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    callBackAction(2, "退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    return;
                                }
                            }
                            else
                            {
                                // For the UnionPay reply, after errorcode "000000" the fields
                                // response/payStatus and payDesc decide the outcome. "00" is
                                // success, "01" or "02" start polling, and any other status fails.
                                Service_Body = doc.SelectSingleNode("Service").SelectSingleNode("Service_Body");

                                errorCode = "";
                                errorDescription = "";

                                if (Service_Body != null)
                                {
                                    errorCode = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                    errorDescription = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                }

                                if (errorCode != "000000")
                                {
                                    GLog.WriteLog("退款失败！");
                                    callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                    return;
                                }

                                resp_code = "";
                                resp_msg = "";

                                if (Service_Body != null)
                                {
                                    resp_code = Service_Body.SelectSingleNode("response").SelectSingleNode("payStatus").InnerText.ToString();
                                    resp_msg = Service_Body.SelectSingleNode("response").SelectSingleNode("payDesc").InnerText.ToString();
                                }

                                if (resp_code == "00")
                                {
                                    GLog.WriteLog("退款成功！");
                                    callBackAction(1, "退款成功！");
                                    return;
                                }
                                else if (resp_code == "02"|| resp_code == "01")
                                {
                                    Int64 T = 0;
                                    do
                                    {
                                        if (T != 0)
                                        {
                                            Thread.Sleep(3000); //3秒轮询一次
                                        }
                                        GLog.WriteLog("需要进行第" + (T + 1).ToString() + "次轮询，开始组装查询接口数据");
                                        T++;
                                        if (T == 1)
                                        {
                                            callBackAction(0, "正在查询退款状态...");
                                        }

                                        // Each UnionPay pass builds a new sequence in the same
                                        // format as the other loops. It does not refresh
                                        // channelTime, so orderTime in every query is the refund's
                                        // own timestamp, while the URL's channelTime uses
                                        // queryTime taken just before sending.
                                        Random rand2 = new Random();
                                        string merchantseqno = rand2.Next(1000, 9999).ToString();
                                        channelSeq = string.Format("{0}{1}", DateTime.Now.ToString("mmssfff"), merchantseqno);

                                        HHmmss = DateTime.Now.ToString("HHmmss");

                                        // The UnionPay query's ext_attributes have no channeltime
                                        // element. The request identifies the refund by orderNo
                                        // (FlowNo) and orderTime, and adds qr_code from
                                        // input.PayCode.
                                        xml = string.Empty;
                                        xml = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
                                        xml += @"<Service>";
                                        xml += @"<Service_Header>";
                                        xml += @"</Service_Header>";
                                        xml += @"<Service_Body>";
                                        xml += @"<ext_attributes>";
                                        xml += @"<templatecode>000129</templatecode>";
                                        xml += @"<transcode>PUBINC</transcode>";
                                        xml += @"<channelcode>" + strChannelcode + "</channelcode>";
                                        xml += @"<channeldate>" + yyyyMMdd + "</channeldate>";
                                        xml += @"<channelseq>" + channelSeq + "</channelseq>";
                                        xml += @"<zoneno>" + strZoneno + "</zoneno>";
                                        xml += @"<brno>" + strBrno + "</brno>";
                                        xml += @"<tellerno>" + strTellerno + "</tellerno>";
                                        xml += @"<terminalno>" + strTerminalno + "</terminalno>";
                                        xml += @"<areacode>" + strAreacode + "</areacode>";
                                        xml += @"<itemno>" + strItemno + "</itemno>";
                                        xml += @"<subitemno>00</subitemno>";
                                        xml += @"<tradeno>" + tradeno2 + "</tradeno>";
                                        xml += @"<chkdate>" + yyyyMMdd + "</chkdate>";
                                        xml += @"</ext_attributes>";
                                        xml += @"<request>";
                                        xml += @"<version_id>1.0</version_id>";
                                        xml += @"<shopno>" + strChanmchid_yl + "</shopno>";
                                        xml += @"<terminal>" + strTerminalno + "</terminal>";
                                        xml += @"<orderNo>" + input.FlowNo + "</orderNo>";
                                        xml += @"<orderTime>" + channelTime + "</orderTime>";
                                        xml += @"<qr_code>" + input.PayCode + "</qr_code>";
                                        xml += @"</request>";
                                        xml += @"</Service_Body>";
                                        xml += @"</Service>";

                                        GLog.WriteLog("xml加密前字符串：" + xml.ToString());
                                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.EncodeBase64(Encoding.UTF8, xml.ToString());

                                        Base64Xml = EVMETOR.UnionPay.ICBCPay.IcbcSignature.UrlEncode(Base64Xml, Encoding.GetEncoding("utf-8"));

                                        GLog.WriteLog("xml加密后字符串：" + Base64Xml.ToString());

                                        // queryTime is read after encoding and feeds only the
                                        // URL's channelTime parameter, so it can be a moment later
                                        // than the time inside the sequence.
                                        string queryTime = DateTime.Now.ToString("yyyyMMddHHmmss");

                                        url = strUrl;
                                        url = url + "?host=" + strHost;
                                        url = url + "&port=" + strPort;
                                        url = url + "&channelCode=PTCS";
                                        url = url + "&xml=" + Base64Xml;
                                        url = url + "&channelSeq=" + channelSeq;
                                        url = url + "&tradeno=" + tradeno2;
                                        url = url + "&channelTime=" + queryTime;

                                        GLog.WriteLog("请求url：" + url.ToString());

                                        resultxml = HttpClient.SendData_Ex2(url, null, null, "application/json", "application/json", false, 30000, 60000);

                                        GLog.WriteLog("响应报文：" + resultxml);

                                        if (!string.IsNullOrEmpty(resultxml) && resultxml != "")
                                        {
                                            resJson = (JObject)JsonConvert.DeserializeObject(resultxml.ToString());
                                            bankflag = resJson["flag"].ToString();

                                            errorDescription = "";
                                            if (bankflag == "1")
                                            {
                                                errorDescription = resJson["errMsg"].ToString();
                                                GLog.WriteLog("查询退款失败！");
                                                callBackAction(2, "查询退款失败！银行响应：" + errorDescription);
                                                return;
                                            }

                                            resultxml = resJson["xml"].ToString();

                                            doc = new XmlDocument();
                                            doc.LoadXml(resultxml);

                                            Service_Body = doc.SelectSingleNode("Service").SelectSingleNode("Service_Body");

                                            errorCode = "";
                                            errorDescription = "";

                                            if (Service_Body != null)
                                            {
                                                errorCode = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errorcode").InnerText.ToString();
                                                errorDescription = Service_Body.SelectSingleNode("ext_attributes").SelectSingleNode("errormsg").InnerText.ToString();
                                            }

                                            if (errorCode != "000000")
                                            {
                                                GLog.WriteLog("退款失败！");
                                                callBackAction(2, "退款失败！银行响应：" + errorDescription);
                                                return;
                                            }

                                            // payStatus and payDesc are read without a null check
                                            // on Service_Body; a null body has already failed the
                                            // errorcode test. A missing payStatus or payDesc node
                                            // throws into the catch block.
                                            query_code = Service_Body.SelectSingleNode("response").SelectSingleNode("payStatus").InnerText.ToString();
                                            query_msg = Service_Body.SelectSingleNode("response").SelectSingleNode("payDesc").InnerText.ToString();

                                            if (query_code == "00")//调用下单接口成功
                                            {
                                                GLog.WriteLog("退款成功！");
                                                callBackAction(1, "退款成功！");
                                                return;
                                            }
                                            else if (query_code == "01" || query_code == "02")
                                            {
                                                // For "01" and "02", the decision rests on the
                                                // payDesc text. Only a description containing 退款中
                                                // keeps polling, and any other description ends as a
                                                // failure that shows it. Because this is a substring
                                                // test, a change in the bank's wording changes the
                                                // outcome.
                                                if (query_msg.Contains("退款中"))
                                                {
                                                    callBackAction(0, "正在查询退款状态...");
                                                    continue;
                                                }
                                                else
                                                {
                                                    GLog.WriteLog("退款失败！订单状态：" + query_msg);
                                                    callBackAction(2, "退款失败！订单状态：" + query_msg);
                                                    return;                                                    
                                                }

                                                
                                            }
                                            else
                                            {
                                                GLog.WriteLog("退款失败！银行通信响应信息：" + query_code + query_msg);
                                                callBackAction(2, "退款失败！银行通信响应信息：" + query_code + query_msg);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // An empty reply to a UnionPay query fails. The
                                            // message shows query_code and query_msg, which are
                                            // still empty on the first pass or hold the previous
                                            // pass's values on later passes.
                                            GLog.WriteLog("退款失败！银行通信响应信息：" + query_code + query_msg);
                                            callBackAction(2, "退款失败！银行通信响应信息：" + query_code + query_msg);
                                            return;
                                        }

                                    } while (!Config.IsCancelPay); //轮询循环结束

                                    // UnionPay cancellation follows the same sequence: a code 0
                                    // message, a log line, then code 2.
                                    callBackAction(0, "操作员取消了退款！");
                                    GLog.WriteLog("操作员取消了退款.");
                                    callBackAction(2, "操作员取消了退款！");
                                    return;

                                }
                                else
                                {
                                    // A payStatus other than "00", "01" or "02" in the refund
                                    // reply fails at once, with payStatus and payDesc in the
                                    // message.
                                    GLog.WriteLog("退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    callBackAction(2, "退款失败！银行通信响应信息：" + resp_code + resp_msg);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // An empty reply to the refund request fails without any status query,
                            // so a refund whose reply was lost is reported as failed even if the
                            // bank processed it.
                            GLog.WriteLog("退款失败！银行接口没有响应信息");
                            callBackAction(2, "退款失败！银行接口没有响应信息");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every exception reaches the caller as code 2 with the exception message,
                        // and the failure callback is called before the log write. No status query
                        // is made in this case, so the bank-side result of a refund already sent
                        // is not checked.
                        callBackAction(2, "退款失败！" + ex.Message);
                        GLog.WriteLog("执行[XZRCBankRefund]时出错" + ex.Message);
                    }

                }).BeginInvoke("", null, null);
            }
            #endregion
        #endregion
    }
}
