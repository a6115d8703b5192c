/*
 * Runs one cashier transaction (a barcode payment, a cancellation or a refund) against HTTP
 * endpoints named in bankinfos.ini, while a borderless, topmost waiting window counts elapsed
 * seconds. Load starts a one-second timer and a background worker. The worker calls FlbPay for a
 * positive amount; otherwise the INI key refundtype chooses Flbcancel or Flbretrun. Each request
 * reads sysid, key and a URL from the [info] section, signs with MD5new, posts a form-encoded body
 * and reads the JSON reply with Newtonsoft.Json. A pending payment is polled every three seconds
 * until timer1.Enabled turns false, which btnExit and most finishing branches set. Outcomes go to
 * the INI keys jg, orderno, type and returnmsg and to the public properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Each instance carries one transaction. The constructor fixes the scanned code and the
    /// amount, Load starts the timer and the worker, and the request methods end the exchange by
    /// calling Close. The nested classes after the request methods are the JSON reply shapes those
    /// methods deserialize.
    /// </summary>
    public class FrmWaitFlb125 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblCloseWhenPay;
        private System.Windows.Forms.Label lblMsg;
        /// <summary>
        /// Status line for the user. The worker thread rewrites it during payment and polling. That
        /// works because the constructor turns off the cross-thread control check.
        /// </summary>
        private System.Windows.Forms.Label lblLoading;
        /// <summary>
        /// Shows countDown, which is elapsed whole seconds since Load because timer1 ticks every
        /// 1000 ms.
        /// </summary>
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The designer creates this button disabled. DisplayLblMsg enables it only after more than
        /// ten ticks, so the operator cannot cancel during the first seconds of a request.
        /// </summary>
        private System.Windows.Forms.Button btnExit;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Counts up, one per timer tick, starting at 0 when the form is created.
        /// </summary>
        private int countDown;

        private int countDown1;
        /// <summary>
        /// Number of query replies read so far by InovkeQuery and InovkeQuery1 together. It is
        /// incremented just before each reply body is read and is never reset on this instance, so
        /// the log shows a running attempt count.
        /// </summary>
        public int kk = 0;

        /// <summary>
        /// Its sign picks the work in bwTrans_DoWork. Greater than zero means pay; zero or negative
        /// means cancel or refund.
        /// </summary>
        private decimal _payAmt;
        /// <summary>
        /// Scanned payment code. FlbPay uses its first two characters to pick the wallet type and
        /// sends the whole value as barCode.
        /// </summary>
        private string _paycode ;

        /// <summary>
        /// Path of the INI file used by IniWriteValue. The constructor sets it, and every request
        /// method rebuilds it the same way before writing.
        /// </summary>
        private string inifilepath ;
        
        public decimal PayAmt
        {
            get { return _payAmt; }
            set { _payAmt = value; }
        }

        //返回交易结果
        public string trade_status { get; set; }
        /// <summary>
        /// Holds the last configuration error, server error, exception message or cancel notice.
        /// Most of these are also written to the INI key returnmsg.
        /// </summary>
        public string LabelReturnMsg { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// Copy of _payAmt made on success. For cancels and refunds it keeps the negative sign,
        /// even though the refund request sends the absolute value.
        /// </summary>
        public decimal returnPayAmt { get; set; }

       



        /// <summary>
        /// Besides driving the seconds display, its Enabled flag serves as the stop signal. The
        /// polling loops close the form as soon as they find it false.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Runs the chosen request method off the UI thread, so the blocking HTTP calls and the
        /// three-second sleeps do not freeze the timer or the cancel button.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwTrans;

        /// <summary>
        /// Win32 INI reader. It copies the value, or the default when the key or file is missing,
        /// into the caller's buffer, up to intSize characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Win32 INI writer. It creates the section and key if they are absent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads one key from the given file. The default is empty, so a missing key comes back as
        /// "". Any "oper\" segment is removed from the path first, so a start folder of C:\app\oper
        /// reads C:\app\bankinfos.ini.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // A 255-character buffer, so longer INI values come back cut to fit it.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath.Replace("oper\\", ""));
            return temp.ToString();
        }
        /// <summary>
        /// Writes to the inifilepath field rather than to a parameter, so that field must already
        /// hold the path. The constructor sets it before any write can happen.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, inifilepath);
        }



        /// <summary>
        /// "pay" by default. bwTrans_DoWork switches it to "refund" before the cancel and refund
        /// paths. The query methods act on a reply only while it is "pay".
        /// </summary>
        string ls_flag ="pay";
        /// <summary>
        /// Order number generated by FlbPay. While it is non-empty, the cancel button sends a
        /// close-order request for it before the form closes.
        /// </summary>
        string lsclosetradeno = "";       

        /// <summary>
        /// The amount arrives as text and is parsed with Convert.ToDecimal, which uses the current
        /// culture. Non-numeric text throws FormatException here, before the form exists.
        /// </summary>
        public FrmWaitFlb125(string paycode, string payAmt)
        {
            InitializeComponent();
            // This is a static switch for the whole process. It lets the worker thread set label
            // text and call Close on this form without the cross-thread InvalidOperationException.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            // The startup folder minus any "oper\" segment, matching the path IniReadValue uses.
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            _payAmt = Convert.ToDecimal(payAmt);
            _paycode = paycode;
        }

        /// <summary>
        /// Runs on the UI thread once per second while timer1 is enabled. It keeps running while
        /// the worker sleeps or waits on the network.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            countDown++;
            DisplayLblMsg();
        }


        //提示用户交易所需返回时间
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            // Strictly greater than 10: on the tenth tick the button is still disabled, and on the
            // eleventh it becomes clickable.
            if (countDown > 10)
            {
                btnExit.Enabled = true;
            }
        }

        /// <summary>
        /// Polls the query endpoint for order lstradeno until the reply settles it, the timer is
        /// switched off, or the form is closed. aa is the wallet type chosen by FlbPay. It is
        /// written to the INI key type on success and allows further polling for "yypay". Each pass
        /// rereads the configuration, sends one signed request and then succeeds, fails or sleeps
        /// three seconds and jumps back to retryQuery.
        /// </summary>
        public void InovkeQuery(string aa,string lstradeno)
        {
        // Loop target for every retry. Each pass starts from the top, so the result keys are
        // cleared again and the configuration is reread.
        retryQuery:
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            // Blanks the result keys, so the INI holds no success marker while the outcome is
            // unknown. Only the success branch writes them back.
            IniWriteValue("info", "jg", ""); 
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", ""); 
            // Stop check: btnExit_Click, or any branch that disabled the timer, ends the loop here
            // on the next pass.
            if (!timer1.Enabled)
            {
                this.Close();
                return;
            }
            string json = "";
            string sysid = "";
            string key = "";
            string queryurl = "";
            HttpWebResponse realResult = null;
            System.GC.Collect();
            // The three configuration checks run in order, and the first missing value ends the
            // method. Each failure records a message, stops the timer, logs and closes the form,
            // without touching the INI result keys.
            if (File.Exists(inifilepath))
            {
                sysid = IniReadValue("info", "sysid", inifilepath);
                key = IniReadValue("info", "key", inifilepath);
                queryurl = IniReadValue("info", "queryurl", inifilepath);

                if (string.IsNullOrEmpty(sysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(key))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(queryurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付查询网络地址queryurl!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                GLog.WriteLog(LabelReturnMsg);
                Close();
                return;
            }



            try
            {
                // Timeout limits getting the request stream and the response to 30 s.
                // ReadWriteTimeout limits stream reads and writes to 60 s. Either one raises an
                // exception that the catch below turns into a retry.
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(queryurl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 60000;

                // ServerCertificateValidationCallback is a static, process-wide delegate. Removing
                // the handler before adding it keeps a single subscription, however many requests
                // this and the other methods send.
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                // A 12-character timestamp: the last two digits of the year, then month, day,
                // hour, minute and second, each padded to two digits.
                string orderno = System.DateTime.Now.Year.ToString().Substring(2,2) + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                orderno = orderno + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                // The signed text is "merno=<sysid>&orderno=<order>" with the key appended
                // directly, with no separator. It is hashed into 32 lowercase hex characters. The
                // signed text spells the field "orderno", while the posted body uses "orderNo".
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("merno=").Append(sysid);
                strBuilder.Append("&orderno=").Append(lstradeno);
                strBuilder.Append(key);
                String mac = MD5new(strBuilder.ToString());


                StringBuilder strBuilder1 = new StringBuilder();
                int iParac1 = 0;
                // The body carries three fields: merno, orderNo and sign. The key itself is never
                // sent.
                Dictionary<string, string> dd1 = new Dictionary<string, string>();
                dd1.Add("merno", sysid);
                dd1.Add("orderNo", lstradeno);
                dd1.Add("sign", mac);

                // Joins the fields as name=value pairs with "&" before every pair but the first.
                // Values are appended as they are, so the body holds exactly the strings that were
                // signed.
                foreach (KeyValuePair<string, string> ss in dd1)
                {
                    if (iParac1 > 0)
                    {
                        strBuilder1.Append("&");
                    }
                    strBuilder1.AppendFormat("{0}={1}", ss.Key, ss.Value);
                    iParac1++;
                }


                // ContentLength must be the UTF-8 byte count, not the character count, or the
                // server would read a cut or padded body.
                byte[] Data1 = System.Text.Encoding.UTF8.GetBytes(strBuilder1.ToString());

                GLog.WriteLog("查询请求:" + strBuilder1.ToString());
                req.ContentLength = Data1.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(Data1, 0, Data1.Length);
                    stream.Close();
                }

                // GetResponse throws WebException for timeouts, connection failures and
                // non-success HTTP statuses. All of these land in the catch and retry.
                realResult = (HttpWebResponse)req.GetResponse();

                using (Stream result = realResult.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(result, Encoding.UTF8);
                    // Counted before the body is read, so even a reply that later fails to parse
                    // adds to the attempt count.
                    kk++;
                    json = sr.ReadToEnd();
                    GLog.WriteLog("查询返回:" + json.ToString());

                }

                // Newtonsoft matches JSON names to these properties without regard to case. Fields
                // the class lacks are ignored.
                queryPayInfo recPayInfo = JsonConvert.DeserializeObject<queryPayInfo>(json.ToString());
                // A reply with no code, or a null result, matches no branch. The method then
                // returns without closing the form or stopping the timer.
                if (recPayInfo != null && recPayInfo.code != null)
                {
                    if (ls_flag=="pay")
                    {
                        // A code of "200" with any status other than "01". Statuses "02" and "04"
                        // end the payment as failed. Every other status keeps polling. If data is
                        // missing, reading status throws, and the catch retries after three
                        // seconds.
                        if (recPayInfo.code == "200" && recPayInfo.data.status != "01")
                        {
                            if (recPayInfo.data.status == "02" || recPayInfo.data.status == "04")
                            {
                                // The whole raw JSON reply becomes the stored message, so the
                                // operator and the log see the server's own fields.
                                LabelReturnMsg = "错误代码：" + json;
                                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                GLog.WriteLog(LabelReturnMsg);
                                timer1.Enabled = false;
                                Close();
                                return;
                            }
                            else
                            {
                                lblLoading.Text = "交易查询中,请等待";
                                // kk was incremented when this reply was read, so it is at least 1
                                // here. The label and the log show the running count; the third
                                // reply read shows 3.
                                if (kk >= 1)
                                {
                                    GLog.WriteLog("查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询)!");
                                    lblLoading.Text = "查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询))!";

                                    // Sleeps the worker thread only. The UI keeps ticking, and the
                                    // cancel button can still switch the timer off before the next
                                    // pass.
                                    System.Threading.Thread.Sleep(3000);
                                    goto retryQuery;


                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(3000);
                                    goto retryQuery;
                                }
                            }

                        }
                        else if (recPayInfo.code == "200" && recPayInfo.data.status == "01")
                        {
                            lblLoading.Text = "交易成功";
                            IniWriteValue("info", "jg", "00");
                            // Stored as "<server order>/<local order>". For example, prdOrdNo P1
                            // and order M1 give "P1/M1".
                            IniWriteValue("info", "orderno", recPayInfo.data.prdOrdNo + "/" + lstradeno);
                            IniWriteValue("info", "type", aa);
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            timer1.Enabled = false;
                            Close();
                            return;
                        }
                        else
                        {
                            // Codes other than "200" keep polling only for yypay. All other wallet
                            // types fail at once, with the raw reply stored as returnmsg.
                            if (aa == "yypay")
                            {
                                lblLoading.Text = "交易查询中,请等待";
                                if (kk >= 1)
                                {
                                    GLog.WriteLog("查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询)!");
                                    lblLoading.Text = "查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询))!";

                                    System.Threading.Thread.Sleep(3000);
                                    goto retryQuery;


                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(3000);
                                    goto retryQuery;
                                }
                            }
                            else
                            {
                                LabelReturnMsg = "错误代码：" + json;
                                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                GLog.WriteLog(LabelReturnMsg);
                                timer1.Enabled = false;
                                Close();
                                return;
                            }
                        }
                    }
                  
                }
            }
            catch (Exception ex)
            {
                LabelReturnMsg = "错误代码：" + ex.Message;
                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                GLog.WriteLog(LabelReturnMsg);

                System.Threading.Thread.Sleep(3000);
                goto retryQuery;
                timer1.Enabled = false;
                Close();
                return;
            }
            finally
            {
                if (realResult != null)
                {
                    try
                    {
                        realResult.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same request, configuration checks and reply handling as InovkeQuery, with two
        /// differences. A pending reply hands off to InovkeQuery instead of looping here. An
        /// exception shows its message on the status label and jumps back to retryQuery1. FlbPay
        /// calls it when its own payment request throws, to learn whether the payment went through.
        /// </summary>
        public void InovkeQuery1(string aa, string lstradeno)
        {
        // Loop target used only by the catch below; pending replies leave through InovkeQuery
        // instead.
        retryQuery1:
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");
            // The stop check runs before any request, so a cancel pressed while FlbPay was waiting
            // closes the form here.
            if (!timer1.Enabled)
            {
                this.Close();
                return;
            }
            string json = "";
            string sysid = "";
            string key = "";
            string queryurl = "";
            HttpWebResponse realResult = null;
            System.GC.Collect();
            if (File.Exists(inifilepath))
            {
                sysid = IniReadValue("info", "sysid", inifilepath);
                key = IniReadValue("info", "key", inifilepath);
                queryurl = IniReadValue("info", "queryurl", inifilepath);

                if (string.IsNullOrEmpty(sysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(key))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(queryurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付查询网络地址queryurl!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                GLog.WriteLog(LabelReturnMsg);
                Close();
                return;
            }



            try
            {
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(queryurl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 60000;

                System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                string orderno = System.DateTime.Now.Year.ToString().Substring(2,2) + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                orderno = orderno + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                // Signed text identical to InovkeQuery's: merno and orderno followed directly by
                // the key.
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("merno=").Append(sysid);
                strBuilder.Append("&orderno=").Append(lstradeno);
                strBuilder.Append(key);
                String mac = MD5new(strBuilder.ToString());


                StringBuilder strBuilder1 = new StringBuilder();
                int iParac1 = 0;
                Dictionary<string, string> dd1 = new Dictionary<string, string>();
                dd1.Add("merno", sysid);
                dd1.Add("orderNo", lstradeno);
                dd1.Add("sign", mac);

                foreach (KeyValuePair<string, string> ss in dd1)
                {
                    if (iParac1 > 0)
                    {
                        strBuilder1.Append("&");
                    }
                    strBuilder1.AppendFormat("{0}={1}", ss.Key, ss.Value);
                    iParac1++;
                }


                byte[] Data1 = System.Text.Encoding.UTF8.GetBytes(strBuilder1.ToString());

                GLog.WriteLog("查询请求:" + strBuilder1.ToString());
                req.ContentLength = Data1.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(Data1, 0, Data1.Length);
                    stream.Close();
                }

                realResult = (HttpWebResponse)req.GetResponse();

                using (Stream result = realResult.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(result, Encoding.UTF8);
                    kk++;
                    json = sr.ReadToEnd();
                    GLog.WriteLog("查询返回:" + json.ToString());

                }

                queryPayInfo recPayInfo = JsonConvert.DeserializeObject<queryPayInfo>(json.ToString());
                if (recPayInfo != null && recPayInfo.code != null)
                {
                    if (ls_flag == "pay")
                    {
                        // Same status rules as InovkeQuery. "02" or "04" fails, "01" succeeds, and
                        // anything else sleeps three seconds before handing off.
                        if (recPayInfo.code == "200" && recPayInfo.data.status != "01")
                        {
                            if (recPayInfo.data.status == "02" || recPayInfo.data.status == "04")
                            {
                                LabelReturnMsg = "错误代码：" + json;
                                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                GLog.WriteLog(LabelReturnMsg);
                                timer1.Enabled = false;
                                Close();
                                return;
                            }
                            else
                            {
                                lblLoading.Text = "交易查询中,请等待";
                                if (kk >= 1)
                                {
                                    GLog.WriteLog("查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询)!");
                                    lblLoading.Text = "查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询))!";

                                    // From here InovkeQuery keeps polling until it finishes.
                                    // Control then comes back here, finally closes this response,
                                    // and the method returns without a second request.
                                    System.Threading.Thread.Sleep(3000);
                                    InovkeQuery(aa, lstradeno);


                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(3000);
                                    InovkeQuery(aa, lstradeno);
                                }
                            }

                        }
                        else if (recPayInfo.code == "200" && recPayInfo.data.status == "01")
                        {
                            lblLoading.Text = "交易成功";
                            IniWriteValue("info", "jg", "00");
                            IniWriteValue("info", "orderno", recPayInfo.data.prdOrdNo + "/" + lstradeno);
                            IniWriteValue("info", "type", aa);
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            timer1.Enabled = false;
                            Close();
                            return;
                        }
                        else
                        {
                            // As in InovkeQuery, only yypay keeps polling when the code is not
                            // "200". Here that polling continues through InovkeQuery.
                            if (aa == "yypay")
                            {
                                lblLoading.Text = "交易查询中,请等待";
                                if (kk >= 1)
                                {
                                    GLog.WriteLog("查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询)!");
                                    lblLoading.Text = "查询第" + Convert.ToString(kk) + "次未查明结果,(等待支付后自动查询))!";

                                    System.Threading.Thread.Sleep(3000);
                                    InovkeQuery(aa, lstradeno);


                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(3000);
                                    InovkeQuery(aa, lstradeno);
                                }
                            }
                            else
                            {
                                LabelReturnMsg = "错误代码：" + json;
                                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                                GLog.WriteLog(LabelReturnMsg);
                                timer1.Enabled = false;
                                Close();
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LabelReturnMsg = ex.Message;
                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                GLog.WriteLog(LabelReturnMsg);
                lblLoading.Text = LabelReturnMsg + "交易异常,转入查询!";


                // Blocks the worker for three seconds before the retry, so a loop of failures
                // sends about one request every three seconds plus the request time.
                System.Threading.Thread.Sleep(3000);
                goto retryQuery1;
                timer1.Enabled = false;
                Close();
                return;
            }
            finally
            {
                if (realResult != null)
                {
                    try
                    {
                        realResult.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Disabling the timer first makes the worker's next poll close the
        /// form. If FlbPay has produced an order number, a close-order request is sent for it
        /// synchronously, so the window waits up to the request timeouts before closing.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            btnExit.Enabled = false;
            lblLoading.Text = "正在关闭交易，请稍等……";
            LabelReturnMsg = "操作员手动取消了查询。";
            // returnmsg is written before Flbclose, and Flbclose's catch may replace it with its
            // own error text.
            IniWriteValue("info", "returnmsg", LabelReturnMsg);
            GLog.WriteLog( "操作员手动取消了查询。");

            if (!string.IsNullOrEmpty(lsclosetradeno))
            {
                Flbclose(lsclosetradeno);
            }

            Close();
        }

        /// <summary>
        /// The timer is enabled before the worker starts, so the polling's first timer1.Enabled
        /// check sees true. Starting the worker first would let a fast query close the form at
        /// once.
        /// </summary>
        private void FrmWaitFlb_Load(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
            bwTrans.RunWorkerAsync();
        }


        /// <summary>
        /// Builds an order number, signs and posts the payment, then branches on the reply code.
        /// "200" succeeds, "500" fails, "201" polls through InovkeQuery, and any exception polls
        /// through InovkeQuery1 with the same order number. The result keys are cleared first and
        /// written only on success.
        /// </summary>
        public void FlbPay()
        {
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", ""); 
            string json = "";
            string sysid = "";
            string key = "";
            string payurl = "";
            string type = "";
            string orderno = "";
            
            System.GC.Collect();
            // Same configuration checks as the query methods, with payurl as the endpoint key.
            if (File.Exists(inifilepath))
            {
                sysid = IniReadValue("info", "sysid", inifilepath);
                key = IniReadValue("info", "key", inifilepath);
                payurl = IniReadValue("info", "payurl", inifilepath);

                if (string.IsNullOrEmpty(sysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(key))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(payurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址payurl!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                GLog.WriteLog(LabelReturnMsg);
                Close();
                return;
            }

            // The first two characters of the scanned code pick the type; for example, a code
            // starting with 28 gives alipay. A code shorter than two characters makes Substring
            // throw ArgumentOutOfRangeException. That happens outside the try, so the exception
            // leaves FlbPay.
            if (_paycode.Substring(0, 2) == "10" || _paycode.Substring(0, 2) == "11" || _paycode.Substring(0, 2) == "12" || _paycode.Substring(0, 2) == "13"
                || _paycode.Substring(0, 2) == "14" || _paycode.Substring(0, 2) == "15" )//微信支付
            {
                type = "mcpay";
            }
            else if (_paycode.Substring(0, 2) == "28" )//支付宝支付
            {
                type = "alipay";
            }
            else if (_paycode.Substring(0, 2) == "91")//QQ钱包支付
            {
                type = "qqpay";
            }
            else if (_paycode.Substring(0, 2) == "62")
            {
                type = "ylpay";
            }
            else if (_paycode.Substring(0, 2) == "20") //优友宝
            {
                type = "yypay";
            }
            else
            {
                LabelReturnMsg = "只支持微信|支付宝|QQ钱包|优友宝 交易!";
                GLog.WriteLog(LabelReturnMsg);
                Close();
                return;
            }

            HttpWebResponse realResult = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(payurl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 60000;

                System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                // A 12-character timestamp: the last two digits of the year, then month, day,
                // hour, minute and second, each padded to two digits.
                string orderno1 = System.DateTime.Now.Year.ToString().Substring(2,2) + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                orderno1 = orderno1 + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                StringBuilder strBuilder = new StringBuilder();
                string s = "";
                // Appends single digits until there are five. Next(9) returns 0 through 8, so
                // every digit lies in that range.
                System.Random r = new Random();
                while (s.Length < 5)
                {
                    s += r.Next(9).ToString();
                }
                // Order number = sysid + 12-character timestamp + 5 digits. For example, sysid
                // M100 gives a 21-character number starting with M100.
                orderno = sysid + orderno1 + s;
                // Saved so the cancel button can close this order even while polling is under way.
                lsclosetradeno = orderno;

                // Signed text: amt, barcode, merno, orderno and remark in that order, with the key
                // appended directly. The amount comes from the same ToString call as the body, so
                // the two agree. Decimal keeps its scale: 12.50 becomes "12.50".
                strBuilder.Append("amt=").Append(_payAmt.ToString());
                strBuilder.Append("&barcode=").Append(_paycode);
                strBuilder.Append("&merno=").Append(sysid);
                strBuilder.Append("&orderno=").Append(orderno);
                strBuilder.Append("&remark=").Append("示例收银");
                strBuilder.Append(key);
                String mac = MD5new(strBuilder.ToString());


                StringBuilder strBuilder1= new StringBuilder();
                int iParac1 = 0;
                Dictionary<string, string> dd1 = new Dictionary<string, string>();
                // The posted fields start with sign and use camel-case names (orderNo, barCode),
                // unlike the lower-case signed text.
                dd1.Add("sign", mac);
                dd1.Add("merno", sysid);
                dd1.Add("orderNo", orderno);
                dd1.Add("amt", _payAmt.ToString());
                dd1.Add("barCode", _paycode);
                dd1.Add("remark", "示例收银");

                foreach (KeyValuePair<string, string> ss in dd1)
                {
                    if (iParac1 > 0)
                    {
                        strBuilder1.Append("&");
                    }
                    strBuilder1.AppendFormat("{0}={1}", ss.Key, ss.Value);
                    iParac1++;
                }
                

                // Encoded as UTF-8, so the non-ASCII remark adds more bytes than characters.
                // ContentLength below is set from the byte count.
                byte[] Data = Encoding.UTF8.GetBytes(strBuilder1.ToString());

                GLog.WriteLog("交易请求:" + strBuilder1.ToString());
                req.ContentLength = Data.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(Data, 0, Data.Length);
                    stream.Close();
                }

                realResult = (HttpWebResponse)req.GetResponse();

                using (Stream result = realResult.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(result, Encoding.UTF8);

                    json = sr.ReadToEnd();
                    GLog.WriteLog("交易返回:" + json.ToString());

                }

                ReturnPayInfo recPayInfo = JsonConvert.DeserializeObject<ReturnPayInfo>(json.ToString());
                if (recPayInfo != null && recPayInfo.code != null)
                {
                    // Codes other than "200": "500" ends as failed with the server's msg, and
                    // "201" starts polling. Any other code matches no branch, so the method
                    // returns without closing the form.
                    if (recPayInfo.code != "200")
                    {
                        if (recPayInfo.code == "500")
                        {
                            LabelReturnMsg = "错误代码：交易失败" + recPayInfo.msg;
                            IniWriteValue("info", "returnmsg", LabelReturnMsg);
                            GLog.WriteLog(LabelReturnMsg);
                            timer1.Enabled = false;
                            Close();
                            return;
                        }
                        else if (recPayInfo.code == "201")
                        {
                            lblLoading.Text = "交易查询中,请等待";

                            // Polls until InovkeQuery settles the order or the timer stops. The
                            // order number passed is the one just signed and sent.
                            InovkeQuery(type, orderno);
                        }
                    }
                    else
                    {
                        if (recPayInfo.code == "200")
                        {
                            // A direct success stores the reply's tradeNo as the first part of
                            // orderno, where the query path stores prdOrdNo.
                            lblLoading.Text = "交易成功";
                            IniWriteValue("info", "jg", "00");
                            IniWriteValue("info", "orderno", recPayInfo.data.tradeNo + "/" + orderno);
                            IniWriteValue("info", "type", type);
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            timer1.Enabled = false;
                            Close();
                            return;
                        }
                    }


                }
                else
                {
                    LabelReturnMsg = "错误代码：无返回信息!";
                    IniWriteValue("info", "returnmsg", LabelReturnMsg);
                    GLog.WriteLog(LabelReturnMsg);
                    timer1.Enabled = false;
                    Close();
                    return;
                }


            }
            catch (Exception ex)
            {
                LabelReturnMsg =  ex.Message ;
                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                GLog.WriteLog(LabelReturnMsg);
                lblLoading.Text = LabelReturnMsg + "交易异常,转入查询!";         

                // Returns only after the query loop has finished. The lines after it then stop the
                // timer and close the form again.
                InovkeQuery1(type, orderno);
                timer1.Enabled = false;
                Close() ;
                return;
            }
            finally
            {
                if (realResult != null)
                {
                    try
                    {
                        realResult.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Sends a cancellation for the order number stored under the INI key refundno. It makes
        /// one attempt, with no polling. Code "200" records success with jg and orderno. Any other
        /// code, and any exception, records the failure and closes.
        /// </summary>
        public void Flbcancel()
        {
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", ""); 
            string json = "";
            string sysid = "";
            string key = "";
            string cancelurl = "";
            string refundno = "";

            HttpWebResponse realResult = null;
            System.GC.Collect();

            if (File.Exists(inifilepath))
            {
                sysid = IniReadValue("info", "sysid", inifilepath);
                key = IniReadValue("info", "key", inifilepath);
                cancelurl = IniReadValue("info", "cancelurl", inifilepath);
                // refundno is not among the checked values, so an empty key goes out as an empty
                // order number.
                refundno = IniReadValue("info", "refundno", inifilepath);

                if (string.IsNullOrEmpty(sysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(key))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(cancelurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址cancelurl!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                GLog.WriteLog(LabelReturnMsg);
                Close();
                return;
            }

            try
            {
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(cancelurl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 60000;

                System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                string orderno = System.DateTime.Now.Year.ToString().Substring(2,2) + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                orderno = orderno + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("merno=").Append(sysid);
                // Signed text "merno=<sysid>&orderno=<refundno>" with the key appended directly,
                // the same form the query uses.
                strBuilder.Append("&orderno=").Append(refundno);
                strBuilder.Append(key);
                String mac = MD5new(strBuilder.ToString());


                StringBuilder strBuilder1 = new StringBuilder();
                int iParac1 = 0;
                Dictionary<string, string> dd1 = new Dictionary<string, string>();
                dd1.Add("merno", sysid);
                dd1.Add("orderNo", refundno);
                dd1.Add("sign", mac);

                foreach (KeyValuePair<string, string> ss in dd1)
                {
                    if (iParac1 > 0)
                    {
                        strBuilder1.Append("&");
                    }
                    strBuilder1.AppendFormat("{0}={1}", ss.Key, ss.Value);
                    iParac1++;
                }


                byte[] Data1 = System.Text.Encoding.UTF8.GetBytes(strBuilder1.ToString());

                GLog.WriteLog("撤销请求:" + strBuilder1.ToString());
                req.ContentLength = Data1.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(Data1, 0, Data1.Length);
                    stream.Close();
                }

                realResult = (HttpWebResponse)req.GetResponse();

                using (Stream result = realResult.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(result, Encoding.UTF8);

                    json = sr.ReadToEnd();
                    GLog.WriteLog("撤销返回:" + json.ToString());

                }

                cancelPayInfo recPayInfo = JsonConvert.DeserializeObject<cancelPayInfo>(json.ToString());
                // A null reply matches no branch, so the method returns without closing the form
                // or stopping the timer.
                if (recPayInfo != null)
                {
                    if (recPayInfo.code != "200")
                    {
                        LabelReturnMsg = "错误代码：" + recPayInfo.msg;
                        IniWriteValue("info", "returnmsg", LabelReturnMsg);
                        GLog.WriteLog(LabelReturnMsg);
                        timer1.Enabled = false;
                        Close();
                        return;
                    }
                    else
                    {
                        // Success writes jg and orderno but not type, so type stays blank from the
                        // clearing at the top.
                        lblLoading.Text = "交易成功";
                        IniWriteValue("info", "jg", "00");
                        IniWriteValue("info", "orderno", recPayInfo.data.prdOrdNo  + "/" + refundno );
                        returnPayAmt = _payAmt;
                        trade_status = "success";
                        timer1.Enabled = false;
                        Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LabelReturnMsg = "错误代码：" + ex.Message;
                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                GLog.WriteLog(LabelReturnMsg);             
                timer1.Enabled = false;
                Close();
                return;
            }
            finally
            {
                if (realResult != null)
                {
                    try
                    {
                        realResult.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Sends a refund for the INI order refundno, for the absolute value of the amount. It
        /// makes one attempt. Code "200" records success. Any other code, and any exception, stores
        /// the message and closes.
        /// </summary>
        public void Flbretrun()
        {
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", ""); 
            string json = "";
            string sysid = "";
            string key = "";
            string refundurl = "";
            string refundno = "";

            HttpWebResponse realResult = null;
            
            System.GC.Collect();

            if (File.Exists(inifilepath))
            {
                sysid = IniReadValue("info", "sysid", inifilepath);
                key = IniReadValue("info", "key", inifilepath);
                refundurl = IniReadValue("info", "refundurl", inifilepath);
                refundno = IniReadValue("info", "refundno", inifilepath);

                if (string.IsNullOrEmpty(sysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(key))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
                else if (string.IsNullOrEmpty(refundurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置退货网络地址refundurl!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                GLog.WriteLog(LabelReturnMsg);
                Close();
                return;
            }

            try
            {
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(refundurl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 60000;

                System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                string orderno = System.DateTime.Now.Year.ToString().Substring(2,2) + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                orderno = orderno + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                StringBuilder strBuilder = new StringBuilder();
                // Refunds arrive with a non-positive amount, so the absolute value is signed and
                // sent: -12.50 becomes "12.50". Both the signed text and the body use the same
                // expression, so they agree.
                strBuilder.Append("amt=").Append(Math.Abs(_payAmt).ToString());
                strBuilder.Append("&merno=").Append(sysid);
                // Signed text order: amt, merno, orderno, then the key with no separator.
                strBuilder.Append("&orderno=").Append(refundno);
                strBuilder.Append(key);
                String mac = MD5new(strBuilder.ToString());


                StringBuilder strBuilder1 = new StringBuilder();
                int iParac1 = 0;
                Dictionary<string, string> dd1 = new Dictionary<string, string>();
                dd1.Add("merno", sysid);
                dd1.Add("orderNo", refundno);
                dd1.Add("amt", Math.Abs(_payAmt).ToString());
                dd1.Add("sign", mac);

                foreach (KeyValuePair<string, string> ss in dd1)
                {
                    if (iParac1 > 0)
                    {
                        strBuilder1.Append("&");
                    }
                    strBuilder1.AppendFormat("{0}={1}", ss.Key, ss.Value);
                    iParac1++;
                }


                byte[] Data1 = System.Text.Encoding.UTF8.GetBytes(strBuilder1.ToString());

                GLog.WriteLog("退货请求:" + strBuilder1.ToString());
                req.ContentLength = Data1.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(Data1, 0, Data1.Length);
                    stream.Close();
                }

                realResult = (HttpWebResponse)req.GetResponse();

                using (Stream result = realResult.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(result, Encoding.UTF8);

                    json = sr.ReadToEnd();
                    GLog.WriteLog("退货返回:" + json.ToString());

                }

                // A null reply matches no branch and the method returns with the form open.
                refPayInfo recPayInfo = JsonConvert.DeserializeObject<refPayInfo>(json.ToString());
                if (recPayInfo != null)
                {
                    if (recPayInfo.code != "200")
                    {
                        LabelReturnMsg = "错误代码：" + recPayInfo.msg;
                        IniWriteValue("info", "returnmsg", LabelReturnMsg);
                        GLog.WriteLog(LabelReturnMsg);
                        timer1.Enabled = false;
                        Close();
                        return;
                    }
                    else
                    {
                        lblLoading.Text = "交易成功";
                        IniWriteValue("info", "jg", "00");
                        // The refund reply's prdOrdNo comes first, then the local refundno, for
                        // example "R9/M1".
                        IniWriteValue("info", "orderno", recPayInfo.data.prdOrdNo + "/" + refundno);
                        returnPayAmt = _payAmt;
                        trade_status = "success";
                        timer1.Enabled = false;
                        Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LabelReturnMsg = "错误代码：" + ex.Message;
                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                GLog.WriteLog(LabelReturnMsg);

                timer1.Enabled = false;
                Close();
                return;
            }
            finally
            {
                if (realResult != null)
                {
                    try
                    {
                        realResult.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Asks the close endpoint to close order lscloseno. It is called from btnExit_Click on the
        /// UI thread. A configuration failure returns without closing the form, because the caller
        /// closes it afterwards. Any parsed reply closes the form whatever its code; only
        /// exceptions are recorded in returnmsg.
        /// </summary>
        public void Flbclose(string lscloseno)
        {
            inifilepath = Application.StartupPath + "\\bankinfos.ini";
            inifilepath = inifilepath.Replace("oper\\", "");
            // Clears the result keys again, so a cancelled transaction leaves jg, orderno and type
            // blank.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", ""); 
            string json = "";
            string sysid = "";
            string key = "";
            string closeurl = "";

            HttpWebResponse realResult = null;

            if (File.Exists(inifilepath))
            {
                sysid = IniReadValue("info", "sysid", inifilepath);
                key = IniReadValue("info", "key", inifilepath);
                closeurl = IniReadValue("info", "closeurl", inifilepath);

                if (string.IsNullOrEmpty(sysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户编号sysid!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    return;
                }
                else if (string.IsNullOrEmpty(key))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置商户密钥key!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    return;
                }
                else if (string.IsNullOrEmpty(closeurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置关闭订单网络地址closeurl!";
                    timer1.Enabled = false;
                    GLog.WriteLog(LabelReturnMsg);
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                GLog.WriteLog(LabelReturnMsg);
                return;
            }

            try
            {
                HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(closeurl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 60000;

                System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                string orderno = System.DateTime.Now.Year.ToString().Substring(2,2) + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                orderno = orderno + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("merno=").Append(sysid);
                // Signed text "merno=<sysid>&orderno=<lscloseno>" with the key appended, the same
                // as the query and cancel requests.
                strBuilder.Append("&orderno=").Append(lscloseno);
                strBuilder.Append(key);
                String mac = MD5new(strBuilder.ToString());


                StringBuilder strBuilder1 = new StringBuilder();
                int iParac1 = 0;
                Dictionary<string, string> dd1 = new Dictionary<string, string>();
                dd1.Add("merno", sysid);
                dd1.Add("orderNo", lscloseno);
                dd1.Add("sign", mac);

                foreach (KeyValuePair<string, string> ss in dd1)
                {
                    if (iParac1 > 0)
                    {
                        strBuilder1.Append("&");
                    }
                    strBuilder1.AppendFormat("{0}={1}", ss.Key, ss.Value);
                    iParac1++;
                }


                byte[] Data1 = System.Text.Encoding.UTF8.GetBytes(strBuilder1.ToString());

                GLog.WriteLog("关闭订单请求:" + strBuilder1.ToString());
                req.ContentLength = Data1.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(Data1, 0, Data1.Length);
                    stream.Close();
                }

                realResult = (HttpWebResponse)req.GetResponse();

                using (Stream result = realResult.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(result, Encoding.UTF8);

                    json = sr.ReadToEnd();
                    GLog.WriteLog("关闭订单返回:" + json.ToString());

                }

                // The reply is parsed into the refund shape, and its code is not examined.
                refPayInfo recPayInfo = JsonConvert.DeserializeObject<refPayInfo>(json.ToString());
                if (recPayInfo != null)
                {
                    timer1.Enabled = false;
                    Close();
                    return;  
                }
            }
            catch (Exception ex)
            {
                LabelReturnMsg = "错误代码：" + ex.Message;
                IniWriteValue("info", "returnmsg", LabelReturnMsg);
                GLog.WriteLog(LabelReturnMsg);

                timer1.Enabled = false;
                Close();
                return;
            }
            finally
            {
                if (realResult != null)
                {
                    try
                    {
                        realResult.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reply shape with a nested payOutInfo. Like the other reply classes, its property names
        /// are matched to JSON keys by Newtonsoft without regard to case.
        /// </summary>
        public class outputInfo
        {
            public payOutInfo data { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
        }
        /// <summary>
        /// total_fee is an int, so a JSON value that cannot convert to an integer makes
        /// deserialization throw.
        /// </summary>
        public class payOutInfo
        {
            public string attach { get; set; }
            public string device_info { get; set; }
            public string item_desc { get; set; }
            public string item_detail { get; set; }
            public string item_tag { get; set; }
            public string member_id { get; set; }
            public string mer_trade_code { get; set; }
            public string merchant_id { get; set; }
            public string pay_time { get; set; }
            public string payment_code { get; set; }
            public string rand_str { get; set; }
            public string sign { get; set; }
            public string status { get; set; }
            public string status_desc { get; set; }
            public int total_fee { get; set; }
        }
        /// <summary>
        /// Shape of the payment reply read by FlbPay. code drives the branch, msg feeds the failure
        /// text, and data.tradeNo is stored on success.
        /// </summary>
        public class ReturnPayInfo
        {
            public string sign { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
            public data1 data { get; set; }

            public class data1
            {
                public string tradeNo { get; set; }
                public string payTime { get; set; }
            }
        }
        /// <summary>
        /// Shape of the query reply. data.status decides between success, failure and more polling,
        /// and data.prdOrdNo is stored on success.
        /// </summary>
        public class queryPayInfo
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string subCode { get; set; }
            public string sign { get; set; }

            public data2 data { get; set; }

            public class data2
            {
                public string status { get; set; }
                public string msg { get; set; }
                public string ordAmt { get; set; }
                public string prdOrdNo { get; set; }
                public string payTime { get; set; }
            }
        }

        /// <summary>
        /// Shape of the cancellation reply read by Flbcancel. data.prdOrdNo is stored on success.
        /// </summary>
        public class cancelPayInfo
        {   
            public string code { get; set; }
            public string msg { get; set; }
            public string subCode { get; set; }
            public string sign { get; set; }
            public data3 data { get; set; }

            public class data3
            {
                public string reverseTime { get; set; }
                public string prdOrdNo { get; set; }
                public string revNo { get; set; }                
            }
        }

        /// <summary>
        /// Shape of the refund reply. Flbclose parses into it too, although it only checks that
        /// parsing produced an object.
        /// </summary>
        public class refPayInfo
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string subCode { get; set; }
            public string sign { get; set; }
            public data4 data { get; set; }

            public class data4
            { 
                public string refTime { get; set; }               
                public string amt { get; set; }
                public string prdOrdNo { get; set; }
                public string refNo { get; set; }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when Load starts the worker. It picks exactly one request
        /// method; polling and closing happen inside that method.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            #region

            // Strictly greater than zero, so a zero amount takes the refund path.
            if (_payAmt > 0)
            {
                FlbPay();
            }
            else
            {
                // Must be set before the refund methods run. It keeps any query logic from acting
                // on the pay branches during a refund.
                ls_flag = "refund";
                // "1" sends a cancellation and "2" a refund. Any other value sends nothing, and
                // the form stays open with the timer running until the cancel button is pressed.
                string iplb = IniReadValue("info", "refundtype", inifilepath);
                if (iplb == "1")
                {
                    Flbcancel();
                }
                else if (iplb == "2")
                {
                    Flbretrun();
                }
                   

            }

            #endregion
        }

        /// <summary>
        /// Uppercase hex of the MD5 digest with the hyphens removed; bytes 0A and 1B give "0A1B".
        /// The requests here sign with MD5new, not this method.
        /// </summary>
        public static string MD5(string encryptString)
        {
            byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(encryptString);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytHash = md5.ComputeHash(bytValue);
            string sTemp = BitConverter.ToString(bytHash);
            sTemp = sTemp.Replace("-", "");
            return sTemp;
        }

        /// <summary>
        /// Lowercase hex of the UTF-8 MD5 digest, two characters per byte, 32 in total. Byte 0xAB
        /// gives "ab" and 0x05 gives "05". Every signature in this form comes from here.
        /// </summary>
        public static string MD5new(string encryptString)
        {
            byte[] bytValue, bytHash;
            bytValue = System.Text.Encoding.UTF8.GetBytes(encryptString);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            bytHash = md5.ComputeHash(bytValue);
            StringBuilder builder = new StringBuilder();
            foreach (byte num in bytHash)
            {
                builder.Append(num.ToString("X2").ToLower());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reports no SSL policy errors. It is
        /// registered on the static ServicePointManager, so it governs every HTTPS request in the
        /// process.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }


        /// <summary>
        /// Disposes the designer container, which owns timer1 because the timer was created with
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup: six controls on one panel, a 1000 ms timer, the cancel button disabled
        /// at start, and a borderless, topmost, centered window. It also wires the Tick, DoWork,
        /// Click and Load handlers that drive the transaction flow.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblLoading = new System.Windows.Forms.Label();
            this.lblTick = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new System.Drawing.Point(0, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(515, 343);
            this.pnlMain.TabIndex = 14;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(411, 295);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 35);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(39, 229);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(360, 16);
            this.lblCloseWhenPay.TabIndex = 14;
            this.lblCloseWhenPay.Text = "(若顾客在手机上完成付款，本窗口会自动关闭！)\r\n";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(39, 202);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(256, 16);
            this.lblMsg.TabIndex = 17;
            this.lblMsg.Text = "交易正在进行中，请耐心等待...";
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F);
            this.lblLoading.Location = new System.Drawing.Point(39, 79);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(168, 16);
            this.lblLoading.TabIndex = 15;
            this.lblLoading.Text = "正在创建交易，请稍等";
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F);
            this.lblTick.Location = new System.Drawing.Point(154, 32);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(16, 16);
            this.lblTick.TabIndex = 18;
            this.lblTick.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(39, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "交易所用时间:";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            // 
            // FrmWaitFlb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(517, 345);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitFlb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易等待";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmWaitFlb_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

       
    }

   
   


}
