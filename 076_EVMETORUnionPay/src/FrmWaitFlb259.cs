/*
 * Runs one QR-code payment behind a small borderless, top-most wait dialog and reports the outcome
 * through bankinfos.ini and public properties. On load, a one-second timer starts counting shown
 * seconds and a BackgroundWorker runs FlbPay, which reads and checks merchant settings from the
 * ini file, sends an encrypted PAY100 request and, while the answer is "Q", keeps sending PAY101
 * queries until a final answer, error or cancel. The cancel button only becomes usable after ten
 * seconds; it stops the timer and sets LabelReturnMsg, and the polling loop checks both before
 * each query. Success sets trade_status and returnPayAmt and writes keys jg, orderno and type;
 * failures write key returnmsg, and every outcome closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using GalriNex;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb259 : Form
    {
        /// <summary>
        /// Seconds since the dialog loaded, raised by timer1_Tick and shown in lblTick; it controls
        /// when the cancel button is enabled.
        /// </summary>
        private int countDown;
        private decimal _payAmt;//交易金额
        private string payCode;//支付码
        public decimal PayAmt
        {
            get { return _payAmt; }
            set { _payAmt = value; }
        }
        public string trade_status { get; set; }//支付结果
        /// <summary>
        /// Holds the last failure or cancel text; most failure paths prefix it with "错误代码：" before
        /// saving it to returnmsg, and the polling loop compares it with the cancel text to stop.
        /// </summary>
        public string LabelReturnMsg { get; set; }
        /// <summary>
        /// Set equal to the requested amount only when the bank reports success ("Y"); otherwise it
        /// keeps its default of zero.
        /// </summary>
        public decimal returnPayAmt { get; set; }

        /// <summary>
        /// Win32 INI reader: copies the value of Key under Section into retVal, or strDef when the
        /// key is absent, truncated to intSize characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]   //声明API函数
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads one key from the given INI file through a 255-character buffer with an empty
        /// default, so a missing key or file comes back as "" and longer values are cut short.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Writes one key into bankinfos.ini in the application start-up folder, the same file
        /// FlbPay reads its settings from.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }
        /// <summary>
        /// Takes the scanned payment code and the amount as text; Convert.ToDecimal throws
        /// FormatException for non-numeric text before the form is shown, and a null amount becomes
        /// 0.
        /// </summary>
        public FrmWaitFlb259(string paycode, string payAmt)
        {
            InitializeComponent();
            this._payAmt = Convert.ToDecimal(payAmt);
            payCode = paycode;
        }

        /// <summary>
        /// Fires every 1000 ms while timer1 is enabled, so countDown counts whole seconds of
        /// waiting.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown++;
            DisplayLblMsg();
        }
        /// <summary>
        /// Shows the elapsed seconds and unlocks cancel once more than ten have passed, e.g. at
        /// countDown 11 the button becomes enabled; it stays enabled afterwards because nothing
        /// here disables it again.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            if (countDown > 10)
            {
                btnExit.Enabled = true;
            }
        }
        /// <summary>
        /// Cancels from the user's side: disabling the timer and setting the cancel text are the
        /// two signals the polling loop in FlbPay checks, so both must stay in place for the loop
        /// to stop on its next pass.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            btnExit.Enabled = false;
            lblLoading.Text = "正在关闭交易，请稍等……";

            LabelReturnMsg = "用户手动取消了付款。";
            GLog.WriteLog(LabelReturnMsg);
            Close();
        }

        #region
        public int kk = 1;

        public int kkk = 1;
        public string result = "false";
        #endregion

        /// <summary>
        /// Shape of the JSON answer to the PAY100 pay request; Newtonsoft maps keys to these
        /// properties by name, and every field is kept as a string.
        /// </summary>
        public class ReturnPayInfo
        {

            /// <summary>
            /// 结果
            /// </summary>
            public string RESULT { get; set; }
            /// <summary>
            /// 下单商户订单号
            /// </summary>
            public string ORDERID { get; set; }

            /// <summary>
            /// 二维码底层类型
            /// </summary>
            public string QRCODETYPE { get; set; }
            /// <summary>
            /// 交易金额
            /// </summary>
            public string AMOUNT { get; set; }
            /// <summary>
            /// 建议客户端下一次查询间隔
            /// </summary>
            public string WAITTIME { get; set; }
            /// <summary>
            /// 追踪号
            /// </summary>
            public string TRACEID { get; set; }
            /// <summary>
            /// 错误代码
            /// </summary>
            public string ERRCODE { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ERRMSG { get; set; }
            /// <summary>
            /// 签名
            /// </summary>
            public string SIGN { get; set; }


        }

        /// <summary>
        /// Shape of the JSON answer to each PAY101 query; WAITTIME is parsed as whole seconds to
        /// wait before the next query.
        /// </summary>
        public class queryPayInfo
        {

            /// <summary>
            /// 结果
            /// </summary>
            public string RESULT { get; set; }
            /// <summary>
            /// 下单商户流水号
            /// </summary>
            public string ORDERID { get; set; }

            /// <summary>
            /// 交易金额
            /// </summary>
            public string AMOUNT { get; set; }
            /// <summary>
            /// 建议客户端下一次查询间隔
            /// </summary>
            public string WAITTIME { get; set; }
            /// <summary>
            /// 错误代码
            /// </summary>
            public string ERRCODE { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ERRMSG { get; set; }
            /// <summary>
            /// 签名
            /// </summary>
            public string SIGN { get; set; }


        }

        /// <summary>
        /// Shape of a cancel answer, with RECALL for the cancelled QR-code type; FlbPay itself does
        /// not deserialize into it.
        /// </summary>
        public class cancelPayInfo
        {
            /// <summary>
            /// 结果
            /// </summary>
            public string RESULT { get; set; }
            /// <summary>
            /// 下单商户流水号
            /// </summary>
            public string ORDERID { get; set; }

            /// <summary>
            /// 撤销二维码类型
            /// </summary>
            public string RECALL { get; set; }
            /// <summary>
            /// 错误代码
            /// </summary>
            public string ERRCODE { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ERRMSG { get; set; }
            /// <summary>
            /// 签名
            /// </summary>
            public string SIGN { get; set; }


        }

        /// <summary>
        /// Shape of a refund answer using lower-case keys, with the refund details nested under
        /// data; FlbPay itself does not deserialize into it.
        /// </summary>
        public class refPayInfo
        {
            /// <summary>
            /// 应答码
            /// </summary>
            public string code { get; set; }
            /// <summary>
            /// 应答信息
            /// </summary>
            public string msg { get; set; }
            /// <summary>
            /// 更细致的错误代码信息
            /// </summary>
            public string subCode { get; set; }
            /// <summary>
            /// 签名数值
            /// </summary>
            public string sign { get; set; }
            /// <summary>
            /// Nested refund details: time, amount, platform order number and refund serial number.
            /// </summary>
            public data4 data { get; set; }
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
                /// 平台交易订单号
                /// </summary>
                public string prdOrdNo { get; set; }
                /// <summary>
                /// 退款流水号
                /// </summary>
                public string refNo { get; set; }
            }
        }

        /// <summary>
        /// Raises the dialog above other windows, starts the seconds counter and starts the payment
        /// on the worker thread, so the UI stays responsive while FlbPay blocks on HTTP calls and
        /// sleeps.
        /// </summary>
        private void FrmWaitFlb_Load(object sender, EventArgs e)
        {
            TopMost = true;
            timer1.Enabled = true;
            bwTrans.RunWorkerAsync();
        }
        /// <summary>
        /// Runs the whole payment synchronously on the worker thread and ends by closing the form
        /// on every path. Results leave only as side effects: ini keys returnmsg, jg, orderno and
        /// type, plus LabelReturnMsg, trade_status and returnPayAmt. Settings must exist before any
        /// network call; the pay request must be answered before any query; queries repeat only
        /// while the bank answers "Q" or "N" with code 9002.
        /// </summary>
        public void FlbPay()
        {
            try
            {
                GLog.WriteLog("开始组装支付接口数据！");

                // Receives the raw text of the pay response; the query loop keeps its own text in
                // logintext1.
                string logintext = "";
                string sysid = "";
                string key = "";
                string payurl = "";
                string type = "";
                string bankcode = "";
                string posid = "";
                string orderno = "";
                // All five settings come from section [info] of bankinfos.ini beside the
                // executable; they are checked in the order sysid, key, payurl, posid, bankcode
                // and the first empty one ends the payment with its own message in returnmsg.
                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
                {

                    sysid = BankIniFileHelper.GetLocalSysParam("info", "sysid", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    key = BankIniFileHelper.GetLocalSysParam("info", "key", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    bankcode = BankIniFileHelper.GetLocalSysParam("info", "bankcode", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    posid = BankIniFileHelper.GetLocalSysParam("info", "posid", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");


                    if (string.IsNullOrEmpty(sysid))
                    {
                        LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(key))
                    {
                        LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }

                    if (string.IsNullOrEmpty(payurl))
                    {
                        LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址payurl!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }



                    if (string.IsNullOrEmpty(posid))
                    {
                        LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付柜台代码posid!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }


                    if (string.IsNullOrEmpty(bankcode))
                    {
                        LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付分行代码bankcode!";
                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        return;
                    }


                }
                else
                {
                    // Without the ini file nothing is sent; only returnmsg is written and the
                    // method returns, leaving trade_status unset.
                    LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    return;
                }


                // Derives the QR-code type from the first two digits of the payment code: 10 to 15
                // give "2", 25 to 30 give "3", 62 gives "4", anything else "1". For example
                // "134..." gives "2" and "62..." gives "4". A code shorter than two characters
                // throws here and ends in the outer catch.
                if (payCode.Substring(0, 2) == "10" || payCode.Substring(0, 2) == "11" || payCode.Substring(0, 2) == "12" || payCode.Substring(0, 2) == "13" || payCode.Substring(0, 2) == "14" || payCode.Substring(0, 2) == "15")
                {
                    type = "2";

                }
                else if (payCode.Substring(0, 2) == "25" || payCode.Substring(0, 2) == "26" || payCode.Substring(0, 2) == "27" || payCode.Substring(0, 2) == "28" || payCode.Substring(0, 2) == "29" || payCode.Substring(0, 2) == "30")
                {
                    type = "3";
                }
                else if (payCode.Substring(0, 2) == "62")
                {
                    type = "4";
                }
                else
                {
                    type = "1";
                }
                // Every failure from building, sending or parsing the pay request lands in the
                // catch at the end of this block, which records the exception text and closes the
                // form.
                try
                {
                    // A fresh POST with 60-second connect and read timeouts; a bank that does not
                    // answer in time raises a WebException that the surrounding catch turns into a
                    // failure message.
                    HttpWebRequest p_Request = (HttpWebRequest)WebRequest.Create(payurl);
                    p_Request.Method = "POST";
                    p_Request.ContentType = "application/x-www-form-urlencoded";
                    p_Request.Timeout = 60000;
                    p_Request.ReadWriteTimeout = 60000;
                    // The callback is process-wide; removing it before adding keeps exactly one
                    // subscription however many times a payment runs, and it accepts a server
                    // certificate only when there are no SSL policy errors.
                    ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                    ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);

                    DateTime d = DateTime.Now;
                    // Builds a 12-digit local timestamp as two-digit year, month, day, hour,
                    // minute and second, each zero-padded; a month of 3 becomes "03".
                    String current_date = d.Year.ToString().Substring(2, 2) + d.Month.ToString().PadLeft(2, '0') + d.Day.ToString().PadLeft(2, '0');
                    current_date += d.Hour.ToString().PadLeft(2, '0') + d.Minute.ToString().PadLeft(2, '0') + d.Second.ToString().PadLeft(2, '0');
                    var builder = new StringBuilder();//创建请求数据
                    String serialno = "";
                    Random ran = new Random();
                    // Appends one Random.Next(9) result, a digit from 0 to 8, until six characters
                    // exist.
                    while (serialno.Length < 6)
                        serialno += ran.Next(9);
                    // Order id is "9999", the first six characters of sysid, the 12-digit
                    // timestamp and six random digits, 28 characters in all; a sysid shorter than
                    // six characters throws here.
                    orderno = "9999" + sysid.Substring(0, 6) + current_date + serialno;
                    // Plaintext parameters of the pay request; they are never sent as-is but only
                    // inside the encrypted ccbParam value built below.
                    builder.Append("MERFLAG=").Append("1");
                    builder.Append("&MERCHANTID=").Append(sysid);
                    builder.Append("&POSID=").Append(posid);
                    builder.Append("&BRANCHID=").Append(bankcode);
                    builder.Append("&ORDERID=").Append(orderno);
                    builder.Append("&QRCODE=").Append(payCode);
                    builder.Append("&AMOUNT=").Append(_payAmt.ToString());
                    builder.Append("&TXCODE=").Append("PAY100");//交易代码

                    {
                        // Encrypts the whole plaintext parameter string with KB_CCB_DES using the
                        // first eight characters of the merchant key; a key shorter than eight
                        // characters throws and fails the payment.
                        string ccbparam = KB_CCB_DES.EncryptString(builder.ToString(), key.Substring(0, 8));
                        GLog.WriteLog("交易请求内容:" + builder.ToString());
                        var postBuilder = new StringBuilder();//正式参数拼装
                        int bFirst = 0;
                        // The posted form carries the merchant, counter and branch ids in clear
                        // next to the encrypted ccbParam; bFirst stops a leading "&" so the body
                        // reads MERCHANTID=...&POSID=...&BRANCHID=...&ccbParam=....
                        Dictionary<string, string> requestData = new Dictionary<string, string>();
                        requestData.Add("MERCHANTID", sysid);
                        requestData.Add("POSID", posid);
                        requestData.Add("BRANCHID", bankcode);
                        requestData.Add("ccbParam", ccbparam);
                        foreach (var n in requestData)
                        {
                            if (bFirst > 0)
                            {
                                postBuilder.Append("&");
                            }
                            postBuilder.AppendFormat("{0}={1}", n.Key, n.Value);
                            bFirst++;
                        }
                        // ContentLength must equal the UTF-8 byte count, not the character count,
                        // or the request body is cut short or rejected.
                        byte[] data = Encoding.UTF8.GetBytes(postBuilder.ToString());
                        GLog.WriteLog("交易请求:" + postBuilder.ToString());

                        p_Request.ContentLength = data.Length;
                        using (Stream p_Stream = p_Request.GetRequestStream())
                        {

                            p_Stream.Write(data, 0, data.Length);
                            p_Stream.Close();
                        }
                        // The whole response is read as UTF-8 text before any check, and the text
                        // is logged first, so a failed parse still leaves the raw answer in the
                        // log.
                        using (HttpWebResponse response = (HttpWebResponse)p_Request.GetResponse())
                        {
                            using (Stream outstream = response.GetResponseStream())
                            {

                                using (StreamReader myStreamReader = new StreamReader(outstream, Encoding.UTF8))
                                {
                                    logintext = myStreamReader.ReadToEnd();
                                    GLog.WriteLog("交易返回:" + logintext.ToString());

                                }
                                // An HTML page instead of JSON is treated as a failed signature
                                // check; TrimStart with an empty array trims leading whitespace,
                                // so a page starting with blank lines is caught too.
                                if (logintext.TrimStart(new char[] { }).StartsWith("<!DOCTYPE"))
                                {
                                    LabelReturnMsg = "交易失败：验签失败,请联系思迅研发!";
                                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                    Close();
                                    return;
                                }
                                // An empty or "null" body gives a null object and a body without
                                // RESULT gives a null RESULT; both fall to the "no return
                                // information" branch further down.
                                ReturnPayInfo rpinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<ReturnPayInfo>(logintext.ToString());  //转换为对象实例模型
                                if (rpinfo != null && rpinfo.RESULT != null)
                                {
                                    // A QR-code type returned by the bank overrides the one
                                    // guessed from the payment code, and it is the value sent in
                                    // queries and saved on success.
                                    if (!string.IsNullOrEmpty(rpinfo.QRCODETYPE))
                                    {
                                        type = rpinfo.QRCODETYPE;
                                    }


                                    if (rpinfo.RESULT != "Y")
                                    {
                                        // "Q" means the result is still unknown, so the method
                                        // keeps querying until the bank answers "Y", a final "N",
                                        // something else, an exception, or the user cancels.
                                        if (rpinfo.RESULT == "Q")//未知 需要一直查询
                                        {
                                            // Query counter sent as QRYTIME; it starts at 1 and
                                            // grows by one per query sent.
                                            int fd = 1;
                                            while (true)
                                            {
                                                string logintext1 = "";
                                                // Checked once per pass, before each query; a cancel
                                                // arriving during a sleep takes effect only after
                                                // that sleep ends.
                                                if (LabelReturnMsg == "用户手动取消了付款。" || this.timer1.Enabled == false)
                                                {
                                                    this.timer1.Enabled = false;
                                                    this.Close();
                                                    return;
                                                }
                                                try
                                                {
                                                    // HttpWebRequest objects are single-use, so each
                                                    // query builds and configures a new one.
                                                    HttpWebRequest p_Request1 = (HttpWebRequest)WebRequest.Create(payurl);
                                                    p_Request1.Method = "POST";
                                                    p_Request1.ContentType = "application/x-www-form-urlencoded";
                                                    p_Request1.Timeout = 60000;
                                                    p_Request1.ReadWriteTimeout = 60000;
                                                    ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                                                    ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);

                                                    DateTime d1 = DateTime.Now;
                                                    String current_date1 = d1.Year.ToString().Substring(2, 2) + d1.Month.ToString().PadLeft(2, '0') + d1.Day.ToString().PadLeft(2, '0');
                                                    current_date1 += d1.Hour.ToString().PadLeft(2, '0') + d1.Minute.ToString().PadLeft(2, '0') + d1.Second.ToString().PadLeft(2, '0');
                                                    var builder1 = new StringBuilder();//创建请求数据
                                                    String serialno1 = "";
                                                    Random ran1 = new Random();
                                                    while (serialno1.Length < 6)
                                                        serialno1 += ran1.Next(9);
                                                    String orderno1 = "9999" + sysid.Substring(0, 6) + current_date1 + serialno1;

                                                    builder1.Append("MERFLAG=").Append("1");
                                                    builder1.Append("&MERCHANTID=").Append(sysid);
                                                    builder1.Append("&POSID=").Append(posid);
                                                    builder1.Append("&BRANCHID=").Append(bankcode);
                                                    // The query names the order by orderno, the id sent
                                                    // in the pay request, together with the counter and
                                                    // the QR-code type.
                                                    builder1.Append("&ORDERID=").Append(orderno);
                                                    builder1.Append("&QRYTIME=").Append(fd);
                                                    builder1.Append("&QRCODETYPE=").Append(type);
                                                    builder1.Append("&TXCODE=").Append("PAY101");//交易代码
                                                    // Same encryption and form layout as the pay
                                                    // request, with TXCODE PAY101 inside the encrypted
                                                    // text.
                                                    string ccbparam1 = KB_CCB_DES.EncryptString(builder1.ToString(), key.Substring(0, 8));
                                                    GLog.WriteLog("查询请求内容:" + builder1.ToString());

                                                    var postBuilder1 = new StringBuilder();//正式参数拼装
                                                    int bFirst1 = 0;
                                                    Dictionary<string, string> requestData1 = new Dictionary<string, string>();
                                                    requestData1.Add("MERCHANTID", sysid);
                                                    requestData1.Add("POSID", posid);
                                                    requestData1.Add("BRANCHID", bankcode);
                                                    requestData1.Add("ccbParam", ccbparam1);
                                                    foreach (var n in requestData1)
                                                    {
                                                        if (bFirst1 > 0)
                                                        {
                                                            postBuilder1.Append("&");
                                                        }
                                                        postBuilder1.AppendFormat("{0}={1}", n.Key, n.Value);
                                                        bFirst1++;
                                                    }
                                                    byte[] data1 = Encoding.UTF8.GetBytes(postBuilder1.ToString());

                                                    p_Request1.ContentLength = data1.Length;
                                                    GLog.WriteLog("第" + fd + "查询发送:\r\n" + postBuilder1.ToString());
                                                    using (Stream p_Stream1 = p_Request1.GetRequestStream())
                                                    {
                                                        // Counted once the request stream opens, so the
                                                        // first query carries QRYTIME=1 and the next one 2
                                                        // even if the response then fails.
                                                        fd++;
                                                        p_Stream1.Write(data1, 0, data1.Length);
                                                        p_Stream1.Close();
                                                    }

                                                    using (HttpWebResponse response1 = (HttpWebResponse)p_Request1.GetResponse())
                                                    {
                                                        using (Stream outstream1 = response1.GetResponseStream())
                                                        {

                                                            using (StreamReader myStreamReader1 = new StreamReader(outstream1, Encoding.UTF8))
                                                            {
                                                                logintext1 = myStreamReader1.ReadToEnd();
                                                                GLog.WriteLog("交易返回:" + logintext1.ToString());
                                                            }
                                                            // Same HTML-page check as for the pay response, here
                                                            // ending the loop with a prefixed failure message.
                                                            if (logintext1.TrimStart(new char[] { }).StartsWith("<!DOCTYPE"))
                                                            {
                                                                LabelReturnMsg = "交易失败：验签失败,请联系思迅研发!";
                                                                this.timer1.Enabled = false;
                                                                LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                                                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                                Close();
                                                                return;
                                                            }
                                                            queryPayInfo qrinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<queryPayInfo>(logintext1.ToString());  //转换为对象实例模型
                                                            if (qrinfo != null && qrinfo.RESULT != null)
                                                            {
                                                                // Still pending: waits WAITTIME seconds when the
                                                                // bank gives one, e.g. "5" sleeps 5000 ms, else
                                                                // three seconds; a non-numeric WAITTIME makes
                                                                // int.Parse throw and ends in the catch below.
                                                                if (qrinfo.RESULT == "Q")
                                                                {
                                                                    if (!string.IsNullOrEmpty(qrinfo.WAITTIME))
                                                                    {
                                                                        System.Threading.Thread.Sleep(int.Parse(qrinfo.WAITTIME) * 1000);
                                                                    }
                                                                    else
                                                                    {
                                                                        System.Threading.Thread.Sleep(3000);
                                                                    }
                                                                    continue;
                                                                }
                                                                else if (qrinfo.RESULT == "Y")
                                                                {
                                                                    // Final success: timer stops, the full requested
                                                                    // amount is reported as paid, and ini key orderno
                                                                    // gets ORDERID and type joined by "/", e.g. ORDERID
                                                                    // "A1" with type "4" becomes "A1/4".
                                                                    this.timer1.Enabled = false;
                                                                    returnPayAmt = _payAmt;
                                                                    trade_status = "success";

                                                                    BankIniFileHelper.SetLocalSysParam("info", "jg", "00", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                                    BankIniFileHelper.SetLocalSysParam("info", "orderno", qrinfo.ORDERID + "/" + type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                                    BankIniFileHelper.SetLocalSysParam("info", "type", type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                                    Close();
                                                                    return;
                                                                }
                                                                else if (qrinfo.RESULT == "N")
                                                                {
                                                                    // An "N" with error code 9002 is not final and waits
                                                                    // and retries exactly like "Q"; any other code ends
                                                                    // the payment with the code and message in
                                                                    // returnmsg.
                                                                    if (qrinfo.ERRCODE != "9002")
                                                                    {
                                                                        LabelReturnMsg = "交易失败" + qrinfo.ERRCODE + qrinfo.ERRMSG;
                                                                        GLog.WriteLog(LabelReturnMsg);
                                                                        this.timer1.Enabled = false;
                                                                        LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                                                        BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                                        Close();
                                                                        return;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (!string.IsNullOrEmpty(qrinfo.WAITTIME))
                                                                        {
                                                                            System.Threading.Thread.Sleep(int.Parse(qrinfo.WAITTIME) * 1000);
                                                                        }
                                                                        else
                                                                        {
                                                                            System.Threading.Thread.Sleep(3000);
                                                                        }
                                                                        continue;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Any RESULT other than Q, Y or N is treated as a
                                                                    // final failure.
                                                                    LabelReturnMsg = "交易失败" + qrinfo.ERRCODE + qrinfo.ERRMSG;
                                                                    this.timer1.Enabled = false;
                                                                    LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                                                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                                    Close();
                                                                    return;
                                                                }
                                                            }
                                                            // Reached only when the query answer is empty or has
                                                            // no RESULT, since every parsed RESULT above returns
                                                            // or continues.
                                                            LabelReturnMsg = "交易失败：无返回信息!";
                                                            this.timer1.Enabled = false;
                                                            LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                                            BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                            Close();
                                                            return;
                                                        }
                                                    }
                                                }
                                                catch (Exception ee)
                                                {
                                                    // Any network, timeout, parse or encryption error
                                                    // during a query stops polling for good; it is not
                                                    // retried.
                                                    LabelReturnMsg = "交易失败：" + ee.Message;
                                                    this.timer1.Enabled = false;
                                                    LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                                    Close();
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Any first answer other than "Y" or "Q" is a final
                                            // failure and no query is made.
                                            LabelReturnMsg = "交易失败" + rpinfo.ERRCODE + rpinfo.ERRMSG;
                                            this.timer1.Enabled = false;
                                            LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                            BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                            Close();
                                            return;
                                        }
                                    }

                                    // Immediate success on the pay request: saves the same keys as
                                    // a successful query, taking ORDERID from the pay answer.
                                    if (rpinfo.RESULT == "Y")
                                    {
                                        this.timer1.Enabled = false;
                                        returnPayAmt = _payAmt;
                                        trade_status = "success";

                                        // 将交易信息保存至bankinfos文件中...
                                        BankIniFileHelper.SetLocalSysParam("info", "jg", "00", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                        BankIniFileHelper.SetLocalSysParam("info", "orderno", rpinfo.ORDERID + "/" + type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                        BankIniFileHelper.SetLocalSysParam("info", "type", type, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                        Close();
                                        return;
                                    }
                                }
                                else
                                {
                                    // The pay answer was empty or lacked RESULT, so the payment
                                    // ends without querying.
                                    LabelReturnMsg = "交易失败：无返回信息!";
                                    this.timer1.Enabled = false;
                                    LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                                    Close();
                                    return;
                                }
                            }
                        }
                    }


                }
                catch (Exception ee)
                {
                    // Catches failures of the pay request and of the code above the query loop.
                    LabelReturnMsg = "交易失败：" + ee.Message;
                    this.timer1.Enabled = false;
                    LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", LabelReturnMsg, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                    Close();
                    return;
                }


            }
            catch (Exception pe)
            {
                // Catches errors outside the network block, such as a payment code shorter than
                // two characters or a failing ini read; here the ini gets the bare exception text
                // while LabelReturnMsg gets the prefixed one.
                LabelReturnMsg = "交易失败：" + pe.Message;
                this.timer1.Enabled = false;
                LabelReturnMsg = "错误代码：" + LabelReturnMsg;
                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", pe.Message, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                GLog.WriteLog("执行[PayOperation.259]时出错.");
                Close();
            }
            // Every return inside the try leaves before this point, so these lines run only after
            // the outer catch.
            Close();
            this.timer1.Enabled = false;

        }
        /// <summary>
        /// Worker thread entry; all payment work, including its sleeps and blocking HTTP calls,
        /// runs here instead of on the UI thread.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            FlbPay();
        }
        /// <summary>
        /// Accepts the server certificate only when validation found no SSL policy errors; any name
        /// mismatch, chain error or missing certificate makes the HTTPS call fail.
        /// </summary>
        private static bool RemoteCertificateValidate(
    object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the last num characters when the string is longer, else the string unchanged;
        /// "123456" with 4 gives start 2 and "3456", while "12" with 4 stays "12". A null string
        /// throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int length = 0;
            if (str.Length > num)
            {
                length = str.Length - num;
                str = str.Substring(length, num);
            }
            return str;
        }
    }
}
