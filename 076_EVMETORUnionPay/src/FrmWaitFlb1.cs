/*
 * Runs one barcode payment against an HTTP gateway configured in bankinfos.ini while showing a
 * wait dialog. On load the timer starts a seconds counter and a BackgroundWorker calls FlbPay,
 * which reads the INI, picks an endpoint from the first two characters of the scanned code, posts
 * a signed JSON envelope and verifies the signed reply. A pending reply hands over to InovkeQuery,
 * which polls the query endpoint every 2.5 seconds until it gets a final status or is cancelled.
 * Results reach the caller through trade_status, returnPayAmt and LabelReturnMsg, and through the
 * jg, orderno, type and returnmsg keys of the INI's info section, which both request methods clear
 * first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Security.Cryptography;
namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb1 : Form
    {
        /// <summary>
        /// Seconds elapsed, raised once per timer tick (the designer sets Interval to 1000) and
        /// shown in lblTick; it also decides when btnExit is enabled.
        /// </summary>
        private int countDown;
        /// <summary>
        /// Parsed in the constructor, sent as total_amount, copied to returnPayAmt on success, and
        /// it must be above zero for bwTrans_DoWork to start the payment.
        /// </summary>
        private decimal _payAmt;
        /// <summary>
        /// Scanned barcode: its first two characters choose the payment type in FlbPay, and it is
        /// sent as bar_code.
        /// </summary>
        private string _paycode;
        /// <summary>
        /// Written by btnExit_Click on the UI thread and read by InovkeQuery on the worker thread
        /// after each sleep; volatile makes the write visible to the other thread.
        /// </summary>
        private volatile bool cancelled;

        public decimal PayAmt
        {
            get { return _payAmt; }
            set { _payAmt = value; }
        }

        /// <summary>
        /// Stays null unless a reply reports status "02", when it becomes "success".
        /// </summary>
        public string trade_status { get; set; }

        /// <summary>
        /// Failure or cancellation text; most failure paths also copy it to returnmsg in the INI,
        /// but the configuration checks in FlbPay set only this property.
        /// </summary>
        public string LabelReturnMsg { get; set; }

        public int timeout { get; set; }

        /// <summary>
        /// Set from _payAmt on success, not from the amount fields of the reply.
        /// </summary>
        public decimal returnPayAmt { get; set; }
        
        private string ls_token;           //获取到的动态token

        private string ls_merchantCode; //商户号
        private string ls_terminalCode; //终端号
        /// <summary>
        /// Query round counter: it is logged before it is incremented, so the first query log line
        /// shows 1.
        /// </summary>
        public int kk = 1;

        public string ls_flag = "pay";
        public string ls_orderno = "";

        #region "读ini文件操作"

        /// 读取OUCH
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef,
                                            StringBuilder retVal, int intSize, string strfilePath);

        ///写INI  
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// A missing section or key yields the empty default; longer values are cut to fit the
        /// 2048-character buffer, and the returned length is not used.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(2048);
            int i = GetPrivateProfileString(Section, Key, "", temp, 2048, filepath);//返回取得字符串缓冲区的长度
            return temp.ToString();
        }

        /// <summary>
        /// Always writes to bankinfos.ini beside the executable, while IniReadValue takes its path
        /// as an argument; passing an empty Value keeps the key with an empty value.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
        }
        #endregion
        /// <summary>
        /// Base URL from PayUrl. FlbPay later appends the payment endpoint to this same field, so
        /// the value changes during a run.
        /// </summary>
        public string lspayurl = "";
        public string lscancelurl = "";
        public string lsrefundurl = "";
        /// <summary>
        /// Built from the base PayUrl before lspayurl gets its endpoint suffix.
        /// </summary>
        public string lsqueryurl = "";
        public string lsreverseurl = "";
        /// <summary>
        /// merchantCode from the INI: sent as merchant_no and used as the prefix of every request
        /// number.
        /// </summary>
        public string lssysid = "";
        /// <summary>
        /// publicKey from the INI, passed to md5withRsa.Verify for every reply.
        /// </summary>
        public string lskey = "";
        /// <summary>
        /// privateKey from the INI, passed to md5withRsa.Sign for every request; FlbPay does not
        /// check it for emptiness.
        /// </summary>
        public string lskey1 = "";
        public string ActiveterminalUrl = "";
        public string TokenaccessUrl = "";
        public string ls_flagnew = "0";

        /// <summary>
        /// 微众
        /// </summary>
        public class outputInfo
        {

            /// <summary>
            /// Here data is a nested object, unlike the datapayret classes, where data arrives as a
            /// JSON string.
            /// </summary>
            public payOutInfo data { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
        }

        public class payOutInfo
        {
            public string attach { get; set; } //附加信息

            public string device_info { get; set; } //终端设备号

            public string item_desc { get; set; } //商品描述

            public string item_detail { get; set; } //商品详情

            public string item_tag { get; set; } //订单优惠标记

            public string member_id { get; set; } //用户标识

            public string mer_trade_code { get; set; } //商户交易码

            public string merchant_id { get; set; } //商户号

            public string pay_time { get; set; } //支付时间

            public string payment_code { get; set; } //支付流水号

            public string rand_str { get; set; } //加密随机串

            public string sign { get; set; } //签名

            public string status { get; set; } //订单状态：1-成功 2-失败 3-用户支付中 4-转入退款

            public string status_desc { get; set; } //订单描述信息

            public int total_fee { get; set; } //订单总金额
        }

        /// <summary>
        /// 联动条码支付
        /// </summary>
        public class datapayinfo1
        {
            /// <summary>
            /// Shared by payment and query. The payment fills out_trade_no, bar_code, total_amount,
            /// trans_currency and subject. The query sets only out_trade_no, and Newtonsoft's
            /// default settings still serialize the other members as null or 0.
            /// </summary>
            public string out_trade_no { get; set; }
            public string bar_code { get; set; }
            public decimal total_amount { get; set; }
            public string trans_currency { get; set; }
            public string subject { get; set; }
            public int bill_timeout { get; set; }
        }

        /// <summary>
        /// 联动条码支付请求主体
        /// </summary>
        public class datapayinfo2
        {
            /// <summary>
            /// The envelope that gets posted. data holds the business JSON as a string, so it
            /// appears escaped inside the outer JSON, and sign covers data, merchant_no, request_no
            /// and request_time.
            /// </summary>
            public string merchant_no { get; set; }
            public string request_no { get; set; }
            public string request_time { get; set; }
            public string data { get; set; }
            public string sign { get; set; }
        }

        /// <summary>
        /// 联动条码支付返回主体
        /// </summary>
        public class datapayretinfowk
        {
            /// <summary>
            /// Reply envelope. data is again a JSON string that is deserialized a second time into
            /// datainfowk or datainfowx. respone_time must match the JSON name as spelled, because
            /// no attribute renames it.
            /// </summary>
            public string merchant_no { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
            public string respone_time { get; set; }
            public string data { get; set; }
            public string sign { get; set; }
        }

        /// <summary>
        /// 联动返回data支付宝
        /// </summary>
        public class datainfowk
        {
            /// <summary>
            /// FlbPay reads only status and trade_no: "02" is success, "03" is failure and any
            /// other value starts polling.
            /// </summary>
            public string status { get; set; }
            public string trade_no { get; set; }
            public string out_trade_no { get; set; }
            public string buyer_logon_id { get; set; }
            public decimal total_amount { get; set; }
            public decimal receipt_amount { get; set; }
            public decimal discounted_amount { get; set; }
            public decimal mdiscount_amount { get; set; }
            public string pay_time { get; set; }
            public string settle_date { get; set; }
        }

        /// <summary>
        /// 联动返回data微信
        /// </summary>
        public class datainfowx
        {
            /// <summary>
            /// Used for mcpay replies; FlbPay reads only status and trade_no, with the same "02"
            /// and "03" rules as datainfowk.
            /// </summary>
            public string status { get; set; }
            public string trade_no { get; set; }
            public string out_trade_no { get; set; }
            public string openid { get; set; }
            public decimal is_subscribe { get; set; }
            public decimal total_amount { get; set; }
            public decimal cash_fee { get; set; }
            public decimal settlement_total_fee { get; set; }
            public decimal coupon_fee { get; set; }
            public string pay_time { get; set; }
            public string settle_date { get; set; }
        }

        /// <summary>
        /// 联动条码查询返回主体
        /// </summary>
        public class datapayretinfoquery
        {
            /// <summary>
            /// Same layout as datapayretinfowk, used for query replies; its sign is checked over
            /// the same five fields.
            /// </summary>
            public string merchant_no { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
            public string respone_time { get; set; }
            public string data { get; set; }
            public string sign { get; set; }
        }

        /// <summary>
        /// 联动条码查询返回DATA
        /// </summary>
        public class datainfoquerydata
        {
            /// <summary>
            /// InovkeQuery reads status and trade_no: "02" is success, "01" is still pending and
            /// anything else is failure.
            /// </summary>
            public string status { get; set; }
            public string out_trade_no { get; set; }
            public string trade_no { get; set; }
            public decimal total_amount { get; set; }
            public decimal receipt_amount { get; set; }
            public string pay_time { get; set; }
            public string settle_date { get; set; }
        }


        /// <summary>
        /// payAmt is parsed with Convert.ToDecimal under the current culture, so a non-numeric
        /// string throws here, before the form can be shown.
        /// </summary>
        public FrmWaitFlb1(string paycode,string payAmt)
        {
            InitializeComponent();
            _payAmt = Convert.ToDecimal(payAmt);
            _paycode = paycode;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // A Windows Forms timer ticks on the UI thread, so the labels and button can be
            // updated directly.
            countDown++;
            DisplayLblMsg();
        }

        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();

            // With one tick per second, cancelling becomes possible on the 11th tick, about 11
            // seconds after load.
            if (countDown > 10)
            {
                btnExit.Enabled = true;
            }
        }
        /// <summary>
        /// 联动微信、支付宝交易查询
        /// </summary>
        /// <param name="aa">类型(wx or ali)</param>
        /// <param name="lstradeno">返回交易单号</param>
        public void InovkeQuery(string aa,string lstradeno)
        {
            // Clears the earlier result so a stale success can't be read after this round; every
            // recursive round clears the keys again.
            this.IniWriteValue("info", "jg", "");
            this.IniWriteValue("info", "orderno", "");
            this.IniWriteValue("info", "type", "");

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(lsqueryurl);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            // Builds a 14-digit local timestamp in yyyyMMddHHmmss order; each part is zero padded,
            // so month 3 becomes "03".
            string tt = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            tt = tt + (DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0'));

            var sb = new StringBuilder();
            var ShopOrderNoinfo = "";
            var msgid = new Random();
            // Appends random digits until five are present; Next(9) yields a digit from 0 to 8
            // each time.
            while (ShopOrderNoinfo.Length < 5)
                ShopOrderNoinfo += msgid.Next(9).ToString();
            // A fresh request number for this query round: with lssysid "123" it is 3 + 14 + 5 =
            // 22 characters. The payment's own number travels in data.
            var out_trade_no = lssysid + tt + ShopOrderNoinfo;

            //请求参数
            var datapayparainfo = new datapayinfo1();
            // Names the payment being queried; the remaining members serialize as null or 0.
            datapayparainfo.out_trade_no = lstradeno;


            var datapaypara = JsonConvert.SerializeObject(datapayparainfo);

            // Signing string with the keys in alphabetical order and raw values. The same four
            // values are copied into datapayinfo2 below, so sign describes exactly the fields that
            // are sent.
            sb.Append("data=").Append(datapaypara);
            sb.Append("&merchant_no=").Append(lssysid);
            sb.Append("&request_no=").Append(out_trade_no);
            sb.Append("&request_time=").Append(tt);
            //加入私钥、公钥非对称加密
            string keystr = lskey1;
            string mysign = "";
             mysign = md5withRsa.Sign(sb.ToString(), keystr);

            var datapayinfo2 = new datapayinfo2();
            datapayinfo2.merchant_no = lssysid;
            datapayinfo2.request_no = out_trade_no;
            datapayinfo2.request_time = tt;
            datapayinfo2.data = datapaypara;
            datapayinfo2.sign = mysign;

            var pay_param = JsonConvert.SerializeObject(datapayinfo2);

            var data = Encoding.UTF8.GetBytes(pay_param.ToString()); //联动新便携接口

            // kk is logged before the increment inside the using block.
            GLog.WriteLog("第" + kk + "查询发送:\r\n" + pay_param.ToString());
            // ContentLength is the UTF-8 byte count, which can exceed the character count when the
            // JSON holds non-ASCII text, and it must be set before GetRequestStream.
            httpWebRequest.ContentLength = data.Length;
            // This sits outside the try, so a connection failure propagates to the caller. When
            // FlbPay is the caller, its inner catch receives it.
            using (var strim = httpWebRequest.GetRequestStream())
            {
                kk++;
                strim.Write(data, 0, data.Length);

                strim.Close();
            }

            try
            {
                var rsp = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                System.IO.Stream tips = rsp.GetResponseStream();

                //解析返回码
                string result = "";
                using (var reader = new System.IO.StreamReader(tips, Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                    GLog.WriteLog("查询返回:" + result.ToString());
                }
                var Retinfo = JsonConvert.DeserializeObject<datapayretinfoquery>(result.ToString());


                // A reply that deserializes to null is reported as a query with no returned
                // information.
                if (Retinfo != null)
                {
                    if (Retinfo.code == "0000")
                    {
                        // Rebuilds the verification string from the reply fields in alphabetical
                        // key order, leaving out sign; any change to the order or separators makes
                        // valid replies fail to verify.
                        var info = new StringBuilder();
                        info.Append("code=").Append(Retinfo.code);
                        info.Append("&data=").Append(Retinfo.data);
                        info.Append("&merchant_no=").Append(Retinfo.merchant_no);
                        info.Append("&msg=").Append(Retinfo.msg);
                        info.Append("&respone_time=").Append(Retinfo.respone_time);

                        bool result1 = md5withRsa.Verify(info.ToString(), Retinfo.sign, lskey);
                        if (result1)
                        {
                            // data is parsed only after the signature check passes.
                            var Retdata = JsonConvert.DeserializeObject<datainfoquerydata>(Retinfo.data.ToString());
                            if (Retdata.status == "02")
                            {
                                // Success writes jg "00", the gateway's trade_no and the type
                                // passed in as aa, then closes; jg is the key a caller reads for
                                // success.
                                lblLoading.Text = "交易成功";
                                this.IniWriteValue("info", "jg", "00");
                                this.IniWriteValue("info", "orderno", Retdata.trade_no);
                                this.IniWriteValue("info", "type", aa);

                                returnPayAmt = _payAmt;
                                trade_status = "success";
                                timer1.Enabled = false;
                                this.Close();
                            }
                            else if (Retdata.status == "01")//如果是正在交易
                            {
                                // Waits 2.5 seconds and then recurses, so each pending round adds
                                // one stack frame and one log entry. Cancellation is checked only
                                // after the sleep, and returning here writes nothing, because
                                // btnExit_Click has already written returnmsg.
                                System.Threading.Thread.Sleep(2500);
                                if (cancelled)
                                {
                                    return;
                                }
                                lblLoading.Text = "交易查询中,请等待";
                                InovkeQuery(aa, lstradeno);
                            }
                            else //交易失败
                            {
                                // The failure text uses the envelope msg, not the data status.
                                LabelReturnMsg = "错误代码：" + Retinfo.msg;

                                this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                timer1.Enabled = false;
                                this.Close();
                            }
                        }
                        else
                        {
                            LabelReturnMsg = "错误代码：" + "返回数据验签失败.";
                            this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                            timer1.Enabled = false;
                            this.Close();
                        }

                    }
                    else
                    {                        
                        // A code other than "0000" puts both code and msg into the message, with
                        // no signature check.
                        LabelReturnMsg = "错误代码：" + Retinfo.code + Retinfo.msg;
                        this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                        timer1.Enabled = false;
                        this.Close();
                    }
                }
                else
                {
                    LabelReturnMsg = "错误代码：查询无返回信息!";
                    this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                    timer1.Enabled = false;
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                // Catches everything from GetResponse onward, including the WebException that
                // HttpWebRequest throws for HTTP error statuses and parse failures of the reply.
                LabelReturnMsg = "错误代码：" + ex.Message;
                this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                timer1.Enabled = false;
                this.Close();
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Stops the counter and disables the button so a second click can't run this again.
            timer1.Enabled = false;
            btnExit.Enabled = false;
            lblLoading.Text = "正在关闭交易，请稍等……";

            // A pending InovkeQuery loop stops after its current sleep; a request already in
            // flight is not aborted here.
            cancelled = true;
            LabelReturnMsg = "操作员手动取消了查询。";
            this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
            GLog.WriteLog("操作员手动取消了查询。");
            this.Close();
        }

        /// <summary>
        /// Starts the counter and the worker; DoWork runs on a thread-pool thread, so the network
        /// calls don't block the dialog's message loop.
        /// </summary>
        private void FrmWaitFlb_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            bwTrans.RunWorkerAsync();
        }

        /// <summary>
        /// 联动条码支付接口
        /// </summary>
        public void FlbPay()
        {
            // Clears the earlier result before any check, so every early exit below leaves jg
            // empty.
            this.IniWriteValue("info", "jg", "");
            this.IniWriteValue("info", "orderno", "");
            this.IniWriteValue("info", "type", "");
            string lstype = "";
            //讀取配置文件
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
            {
                lskey = IniReadValue("info", "publicKey", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lskey1 = IniReadValue("info", "privateKey", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lssysid = IniReadValue("info", "merchantCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lspayurl = IniReadValue("info", "PayUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                // Computed now, before the endpoint suffix is added further down. Paths are
                // appended directly with no slash inserted, so PayUrl needs a trailing separator.
                lsqueryurl = lspayurl + "v1/barcode/query";

                // The checks stop at the first missing value. Their messages go only to
                // LabelReturnMsg, not to returnmsg in the INI.
                if (string.IsNullOrEmpty(lssysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    this.Close();
                    return;
                }
                if (string.IsNullOrEmpty(lskey))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    this.Close();
                    return;
                }
                if (string.IsNullOrEmpty(lspayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    this.Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                this.Close();
                return;
            }
            // Prefix mapping: "10" to "15" become mcpay, "28" becomes alipay and "81" becomes
            // wkpay. Any other prefix is rejected before a request is built.
            if (_paycode.Substring(0, 2) == "10" || _paycode.Substring(0, 2) == "11" || _paycode.Substring(0, 2) == "12" || _paycode.Substring(0, 2) == "13" || _paycode.Substring(0, 2) == "14" || _paycode.Substring(0, 2) == "15")
            {
                lstype = "mcpay";
            }
            else if (_paycode.Substring(0, 2) == "28")
            {
                lstype = "alipay";
            }
            else if (_paycode.Substring(0, 2) == "81")
            {
                lstype = "wkpay";
            }
            else
            {
                LabelReturnMsg = "错误代码：" + "不支持的条码类型.";
                this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                timer1.Enabled = false;
                this.Close();
                return;
            }

            string tt = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
            tt = tt + (System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0'));

            //微众银行条码支付接口
            try
            {
                //请求类型
                if (lstype == "wkpay")
                {
                    // Appends the endpoint to the base URL; mcpay is sent to the wxpay path.
                    lspayurl = lspayurl + "v1/barcode/wkpay";
                }
                else if (lstype == "wxpay" || lstype == "mcpay")
                {
                    lspayurl = lspayurl + "v1/barcode/wxpay";
                }
                else if (lstype == "alipay")
                {
                    lspayurl = lspayurl + "v1/barcode/alipay";
                }

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(lspayurl);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                // Same 14-digit timestamp format as tt, read again from the clock; this is the
                // value that is signed and sent.
                string request_time = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                request_time = request_time + (System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0'));

                string ShopOrderNoinfo = "";
               
                Random msgid = new Random();
                while (ShopOrderNoinfo.Length < 5)
                    ShopOrderNoinfo += msgid.Next(9).ToString();
                // This payment's order number. A pending reply passes it to InovkeQuery, which
                // sends it back in the query's data.
                string out_trade_no = lssysid + request_time + ShopOrderNoinfo;


                //请求参数
                var datapayparainfo = new datapayinfo1();
                datapayparainfo.out_trade_no = out_trade_no;
                datapayparainfo.bar_code = _paycode;
                datapayparainfo.total_amount = _payAmt;
                datapayparainfo.trans_currency = "CNY";
                // subject is fixed text, and bill_timeout keeps its default of 0.
                datapayparainfo.subject = "示例商品汇总";


                var datapaypara = JsonConvert.SerializeObject(datapayparainfo);

                var sb = new StringBuilder();
                // Same alphabetical signing string as in InovkeQuery, built from the values placed
                // in datapayinfo2 below.
                sb.Append("data=").Append(datapaypara);
                sb.Append("&merchant_no=").Append(lssysid);
                sb.Append("&request_no=").Append(out_trade_no);
                sb.Append("&request_time=").Append(request_time);
                string keystr = lskey1;
                string mysign = "";
                mysign = md5withRsa.Sign(sb.ToString(), keystr);

                var datapayinfo2 = new datapayinfo2();
                datapayinfo2.merchant_no = lssysid;
                datapayinfo2.request_no = out_trade_no;
                datapayinfo2.request_time = request_time;
                datapayinfo2.data = datapaypara;
                datapayinfo2.sign = mysign;

                var pay_param = JsonConvert.SerializeObject(datapayinfo2);  
                var data = Encoding.UTF8.GetBytes(pay_param.ToString());//联动新便携接口

                GLog.WriteLog("交易请求:" + pay_param.ToString());
                httpWebRequest.ContentLength = data.Length;
                // The request stream is opened inside the outer try only, so connection failures
                // land in the outer catch.
                using (var strim = httpWebRequest.GetRequestStream())
                {
                    strim.Write(data, 0, data.Length);

                    strim.Close();
                }

                try
                {
                    var rsp = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                    System.IO.Stream tips = rsp.GetResponseStream();

                    //解析返回码
                    string result = "";
                    using (var reader = new System.IO.StreamReader(tips, Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                        GLog.WriteLog("交易返回:" + result.ToString());
                    }
                    var Retinfo = JsonConvert.DeserializeObject<datapayretinfowk>(result.ToString());

                    if (Retinfo != null)
                    {
                        // "0000" means the envelope was accepted; only then is the signature
                        // checked and data parsed.
                        if (Retinfo.code == "0000")
                        {
                            var info = new StringBuilder();
                            info.Append("code=").Append(Retinfo.code);
                            info.Append("&data=").Append(Retinfo.data);
                            info.Append("&merchant_no=").Append(Retinfo.merchant_no);
                            info.Append("&msg=").Append(Retinfo.msg);                          
                            info.Append("&respone_time=").Append(Retinfo.respone_time);

                            // The reply signature is checked with the publicKey value over code,
                            // data, merchant_no, msg and respone_time.
                            bool result1 = md5withRsa.Verify(info.ToString(), Retinfo.sign, lskey);
                            if (result1)
                            {
                                // wkpay and alipay share datainfowk, mcpay uses datainfowx, and
                                // both branches handle status the same way.
                                if (lstype == "wkpay" || lstype == "alipay")
                                {
                                    datainfowk Retdata = JsonConvert.DeserializeObject<datainfowk>(Retinfo.data.ToString());
                                    if (Retdata.status == "02")
                                    {
                                        lblLoading.Text = "交易成功";
                                        this.IniWriteValue("info", "jg", "00");
                                        this.IniWriteValue("info", "orderno", Retdata.trade_no);
                                        this.IniWriteValue("info", "type", lstype.ToString());

                                        returnPayAmt = _payAmt;
                                        trade_status = "success";
                                        timer1.Enabled = false;
                                        this.Close();
                                    }
                                    else if (Retdata.status == "03") //如果交易失败
                                    {
                                        LabelReturnMsg = "错误代码：" + Retinfo.msg;
                                      
                                        this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                        timer1.Enabled = false;
                                        this.Close();
                                    }
                                    else//如果是正在交易
                                    {
                                        lblLoading.Text = "交易查询中,请等待";
                                        // Polling runs on this same worker thread and closes the
                                        // form itself; FlbPay does nothing more once it returns.
                                        InovkeQuery(lstype, out_trade_no);
                                    }
                                }
                                else if (lstype == "mcpay")
                                {
                                    datainfowx Retdata = JsonConvert.DeserializeObject<datainfowx>(Retinfo.data.ToString());
                                    if (Retdata.status == "02")
                                    {
                                        lblLoading.Text = "交易成功";
                                        this.IniWriteValue("info", "jg", "00");
                                        this.IniWriteValue("info", "orderno", Retdata.trade_no);
                                        this.IniWriteValue("info", "type", lstype.ToString());

                                        returnPayAmt = _payAmt;
                                        trade_status = "success";
                                        timer1.Enabled = false;
                                        this.Close();
                                    }
                                    else if (Retdata.status == "03") //如果交易失败
                                    {
                                        LabelReturnMsg = "错误代码：" + Retinfo.msg;
                                       
                                        this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                        timer1.Enabled = false;
                                        this.Close();
                                    }
                                    else//如果是正在交易
                                    {
                                        lblLoading.Text = "交易查询中,请等待";
                                        InovkeQuery(lstype, out_trade_no);
                                    }
                                }
                            }
                            else
                            {
                                LabelReturnMsg = "错误代码：" + "返回数据验签失败.";
                              
                                this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                timer1.Enabled = false;
                                this.Close();
                            }
                        }
                        else
                        {                         
                            // Unlike the query path, this message shows only msg, without the
                            // code.
                            LabelReturnMsg = "错误代码：" + Retinfo.msg;                           
                            this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                            timer1.Enabled = false;
                            this.Close();
                        }
                    }
                    else
                    {
                        LabelReturnMsg = "错误代码：" + "无返回信息!";
                       
                        this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                        timer1.Enabled = false;
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    // This inner catch also receives exceptions that InovkeQuery throws before its
                    // own try, such as a failed request stream during polling.
                    LabelReturnMsg = "错误代码：" + ex.Message;
                  
                    this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                    timer1.Enabled = false;
                    this.Close();
                    return;
                }
            }
            catch (Exception ex1)
            {
                // Covers failures before the response stage: URL creation, serialization, signing
                // and opening the request stream.
                LabelReturnMsg = "错误代码：" + ex1.Message;
              
                this.IniWriteValue("info", "returnmsg", LabelReturnMsg);
                timer1.Enabled = false;
                this.Close();
            }
        }



        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            // For a zero or negative amount nothing is sent; the dialog stays open with the
            // counter running until the operator cancels.
            if (_payAmt > 0)
            {
                FlbPay();
            }
            
        }
        #region "签名相关"
        /// <summary>
        /// Matches the RemoteCertificateValidationCallback signature and accepts a certificate only
        /// when SslPolicyErrors is None.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender,
                                                     System.Security.Cryptography.X509Certificates.X509Certificate cert,
                                                     System.Security.Cryptography.X509Certificates.X509Chain chain,
                                                     System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the SHA-1 of the UTF-8 bytes as 40 uppercase hex characters.
        /// </summary>
        public static string Sha1(string str)
        {
            //建立SHA1对象
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(str);
            byte[] hashBytes = System.Security.Cryptography.SHA1.Create().ComputeHash(buffer);
            StringBuilder enText = new StringBuilder();
            foreach (var iByte in hashBytes)
            {
                enText.Append(iByte.ToString("X2"));
            }
            return enText.ToString();
        }

        /// <summary>
        /// 获取大写的MD5签名结果
        /// </summary>
        public static string MD5(string encryptString)
        {
            // BitConverter gives pairs like "AB-CD", so removing the dashes leaves 32 uppercase
            // hex characters.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(encryptString);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5data = md5.ComputeHash(buffer);
            string result = BitConverter.ToString(md5data).Replace("-", "");

            return result;
        }

        /// <summary>
        /// 获取小写32位md5签名结果
        /// </summary>
        public static string MD5new(string encryptString)
        {
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(encryptString);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5data = md5.ComputeHash(buffer);
            StringBuilder returndata = new StringBuilder();

            // "x2" already produces lowercase, so the result is 32 lowercase hex characters.
            for (int i = 0; i < md5data.Length; i++)
                returndata.Append(md5data[i].ToString("x2").ToLower());

            return returndata.ToString();
        }

        /// <summary>
        /// 获取小写sha256签名结果
        /// </summary>
        public static string SHA256(string str)
        {
            // Hashes the UTF-8 bytes; removing the dashes and lowering the case gives 64 lowercase
            // hex characters.
            byte[] SHA256Data = System.Text.Encoding.UTF8.GetBytes(str);
            SHA256Managed Sha256 = new SHA256Managed();
            byte[] Result = Sha256.ComputeHash(SHA256Data);
            return BitConverter.ToString(Result).Replace("-", "").ToLower();    //返回长度为64字串
        }

        //采用hmacSHA256加密
        private static string HmacSHA256(string message, string secret)
        {
            // A null secret becomes an empty key. The 32-byte HMAC digest is returned as Base64,
            // which is 44 characters.
            secret = secret ?? "";
            var encoding = new System.Text.UTF8Encoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            using (var hmacsha256 = new HMACSHA256(keyByte))
            {
                byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                return Convert.ToBase64String(hashmessage);
            }
        }
        #endregion
    }
}
