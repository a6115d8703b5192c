/*
 * A borderless wait dialog that runs one barcode payment through a bank host and reports the
 * outcome through public properties. On Load it starts a one-second timer that counts elapsed
 * seconds, and a BackgroundWorker that calls FlbPay. FlbPay reads sign-in data and a trace counter
 * from bankinfos.ini next to the executable. It builds an ISO 8583 0200 message with a
 * 3DES-chained MAC, prefixes a header and posts it over HTTPS. An unclear answer or a timeout
 * passes to InovkeQuery, which sends query messages and calls itself until the result is known or
 * an operator decides. The outcome ends up in the INI file, in trade_status/returnPayAmt or
 * LabelReturnMsg, and the form then closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb225 : Form
    {        
        /// <summary>
        /// 支付金额
        /// </summary>
        private decimal _payAmt;

        /// <summary>
        /// Win32 INI reader used by IniReadValue; it fills the StringBuilder with the value, or
        /// with the default when the key is absent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Win32 INI writer used by IniWriteValue, which always targets bankinfos.ini in the
        /// startup folder.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Wraps _payAmt, which the constructor parses and which FlbPay and InovkeQuery both send
        /// in field 4 and fold into the MAC.
        /// </summary>
        public decimal PayAmt
        {
            get { return _payAmt; }
            set { _payAmt = value; }
        }

        /// <summary>
        /// Set to "success" only when a payment or a query confirms the trade; on every failure
        /// path it is left untouched.
        /// </summary>
        public string trade_status { get; set; }

        /// <summary>
        /// Carries the error text read by the caller after the form closes. InovkeQuery also
        /// compares it with the exact cancel text set by btnExit_Click so that it stops querying.
        /// </summary>
        public string LabelReturnMsg { get; set; }

        /// <summary>
        /// 返回超时参数
        /// </summary>
        public int timeout { get; set; }

        public string tcphost { get; set; }//26.5

        public int tcpport { get; set; }//26.5

        /// <summary>
        /// Copied from _payAmt only on confirmed success, so on failure it keeps whatever value it
        /// had before.
        /// </summary>
        public decimal returnPayAmt { get; set; }

        /// <summary>
        /// Reads into a 255-character buffer with an empty default, so a missing key or file yields
        /// "" and longer values come back truncated.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {            
            StringBuilder temp = new System.Text.StringBuilder(255);

            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);

            return temp.ToString();
        }

        /// <summary> 
        /// 写ini 
        /// </summary> 
        /// <param name="Section"></param> 
        /// <param name="Key"></param> 
        /// <param name="Value"></param> 
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Same file that the read calls build from Application.StartupPath, so written values
            // such as the trace number "no" are seen by the next transaction.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + @"\bankinfos.ini");
        }

        /// <summary>
        /// Counts query sends. It starts at 1 and is incremented once the request stream opens, so
        /// the kk &gt;= 11 checks first trigger after the tenth query has been sent.
        /// </summary>
        public int kk = 1;
        public int kkk = 1;
        /// <summary>
        /// Holds the last field 39 response code from InovkeQuery; the cancel and operator-failure
        /// paths return it as is.
        /// </summary>
        public string result = "false";

        /// <summary>
        /// Convert.ToDecimal uses the current culture and throws on text that is not a number. The
        /// barcode is kept for FlbPay, which derives the payment type from it.
        /// </summary>
        public FrmWaitFlb225(string paycode, string payAmt)
        {
            InitializeComponent();
            _payAmt = Convert.ToDecimal(payAmt);
            _paycode = paycode;
        }

        /// <summary>
        /// Seconds elapsed since Load, incremented once per timer tick.
        /// </summary>
        private int countDown;

        private string _paycode;

        /// <summary>
        /// Fires every 1000 ms (the Interval in InitializeComponent) while timer1 is enabled.
        /// Disabling timer1 therefore also freezes this counter.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown++;
            DisplayLblMsg();
        }

        private void DisplayLblMsg()
        {                      
            // The Cancel button stays disabled until the 11th tick, because the test is strictly
            // greater than 10.
            lblTick.Text = countDown.ToString();
            //到10秒钟，就可以关闭窗口了。
            if (countDown > 10)
            {
                btnExit.Enabled = true;
            }
        }

        /// <summary>
        /// 查询交易结果，结果未明时重复查询
        /// </summary>
        /// <param name="yw">支付类型</param>
        /// <param name="var">原交易流水号</param>
        /// <returns></returns>
        private string InovkeQuery(string yw,string var)
        {
            string mac;//签到得到的MAC数据
            string date = "";//签到日期
            string traceNo = "";//新流水号
            string respInfo = "";//返回信息
            string sysTrace;//系统跟踪号
            string terminalNo = "";//终端号

            // Checked on every entry, including each recursive retry. Once Cancel has been
            // pressed, or any path has disabled the timer, the next attempt returns the current
            // result without sending.
            if (LabelReturnMsg == "用户手动取消了付款。" || timer1.Enabled == false)
            {
                timer1.Enabled = false;
                return result;
            }

            try
            {
                byte[] buf = new byte[4096];

                DateTime now = DateTime.Now;

                // Four-digit year followed by zero-padded month and day, eight characters in
                // total; it is sent in field 57 of the query.
                string strBillDate = now.Year.ToString() + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0');

                if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                {
                    mac = IniReadValue("info", "mac", Application.StartupPath + "\\bankinfos.ini");
                    date = IniReadValue("info", "date", Application.StartupPath + "\\bankinfos.ini");
                    if (string.IsNullOrEmpty(mac))
                    {
                        LabelReturnMsg = "请先签到!";
                        timer1.Enabled = false;
                        return "请先签到!";
                    }
                    // The stored mac string must hold at least 86 characters. Its eight characters
                    // at offset 78 must equal the stored date value, otherwise sign-in is
                    // required. A shorter string makes Substring throw, which ends in the outer
                    // catch.
                    if (mac.Substring(78, 8) != date)
                    {
                        LabelReturnMsg = "请先签到!";
                        timer1.Enabled = false;
                        return "请先签到!";
                    }

                    // int.Parse throws on a missing or empty "no" key, which ends in the outer
                    // catch. The counter is padded to six digits, so 42 becomes "000042".
                    int no = int.Parse(IniReadValue("info", "no", Application.StartupPath + "\\bankinfos.ini"));
                    no++;
                    if (no == 1000000)
                    {
                        LabelReturnMsg = "一天只支持9999笔交易!";
                        timer1.Enabled = false;
                        return "一天只支持9999笔交易!";
                    }
                    traceNo = no.ToString().PadLeft(6, '0');

                    terminalNo = IniReadValue("info", "TerminalNo", Application.StartupPath + "\\bankinfos.ini");
                    sysTrace = traceNo;
                }
                else
                {
                    timer1.Enabled = false;
                    return "无接口配置文件!";
                }

                // Written back before anything is sent, so this trace number is consumed even if
                // the request later fails.
                IniWriteValue("info", "no", traceNo);

                // Query message: processing code 500503 (FlbPay uses 500500). Field 48 carries the
                // trace of the payment being checked, field 57 the bill date and field 59 the
                // payment type.
                BankUtil.Iso8583Package package = new BankUtil.Iso8583Package("fullSchema.xml");
                package.SmartBitmap = true;
                package.MessageType = "0200";
                package.SetString(3, "500503");
                package.SetMoney(4, _payAmt);
                package.SetString(11, sysTrace);
                package.SetDateTime(12, DateTime.Now);
                package.SetDateTime(13, DateTime.Now);
                package.SetNumber(22, 72);
                package.SetString(41, terminalNo);
                package.SetString(48, var);
                package.SetString(53, "0000000000000000");
                package.SetString(57, strBillDate);
                package.SetString(59, yw);

                //计算MAC
                string macKey = Encrypt3Des.EncryptStringMoreThan16(mac.Substring(40, 32), IniReadValue("info", "mainmac", Application.StartupPath + "\\bankinfos.ini"));
                // The MAC key comes from 3DES-encrypting mac characters 40–71 with the "mainmac"
                // value. The MAC input is the hex of the ASCII text "0200 " + amount in cents
                // padded to 12 digits + trace + terminal; for example, 12.34 gives "000000001234".
                string macResult = "";
                string macData = BitConverter.ToString(Encoding.UTF8.GetBytes("0200 " + Convert.ToInt32(_payAmt * 100).ToString().PadLeft(12, '0') + " " + sysTrace + " " + terminalNo)).Replace("-", "");
                // Fourteen hex zeros are appended before chaining into 16-hex-character (8-byte)
                // blocks.
                macData += "00000000000000";
                string block = macData.Substring(0, 16);
                // Chained encryption: each block is 3DES-encrypted, and the result is XORed with
                // the next block to form the following input. The break leaves once the current
                // block ends exactly at the end of macData, so the last encryption is the MAC. Its
                // first 8 hex characters, upper-cased, go into field 128.
                for (int j = 0; j < macData.Length / 8; j++)
                {
                    macResult = Encrypt3Des.EncryptString(block, macKey);
                    if (macData.Length == j * 16 + 16)
                    {
                        break;
                    }
                    block = HexStrXor(macResult, macData.Substring(j * 16 + 16, 16));
                }
                package.SetString(128, macResult.Substring(0, 8).Replace("a", "A").Replace("b", "B").Replace("c", "C").Replace("d", "D").Replace("e", "E").Replace("f", "F"));

                // Serializes the package per fullSchema.xml; the header built below is placed in
                // front of these bytes.
                buf = package.GetSendBuffer();

                // The INI file is checked again here; an empty bankarea stops the query before
                // anything is sent.
                string bankArea = "";
                if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                {
                    bankArea = IniReadValue("info", "bankarea", Application.StartupPath + "\\bankinfos.ini");
                    if (string.IsNullOrEmpty(bankArea))
                    {
                        timer1.Enabled = false;
                        return "接口文件未配置bankarea编号!";
                    }
                }
                else
                {
                    timer1.Enabled = false;
                    return "无接口配置文件!";
                }

                //报文头
                string head = "00" + (buf.Length + 13).ToString("X2") + BitConverter.ToString(Encoding.UTF8.GetBytes(bankArea + "0000" + yw + "06")).Replace("-", "");
                // The header is "00", then buf.Length + 13 as hex, then the ASCII hex of bankArea
                // + "0000" + type + "06". A 100-byte body gives "71". The body is then appended
                // after the header bytes.
                byte[] sendData = strToToHexByte(head);
                Array.Resize<byte>(ref sendData, sendData.Length + buf.Length);
                buf.CopyTo(sendData, sendData.Length - buf.Length);

                // Removing the handler before adding it keeps repeated calls from stacking
                // duplicate certificate callbacks on the process-wide ServicePointManager.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://203.0.113.10:30102");
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.ContentLength = sendData.Length;
                request.KeepAlive = false;
                // Both waits are 5000 ms. A timeout surfaces as a WebException with Timeout
                // status, which the inner catch turns into another query.
                request.Timeout = 5000;
                request.ReadWriteTimeout = 5000;

                GLog.WriteLog("第" + kk + "查询发送:\r\n" + GetHexOutput(sendData));
                lblLoading.Text = "第" + kk + "查询发送，请稍等……";

                using (Stream reqStream = request.GetRequestStream())
                {
                    // Counted only once the request stream has opened; a connection failure before
                    // this point throws without advancing kk.
                    kk++;
                    reqStream.Write(sendData, 0, sendData.Length);
                    reqStream.Close();
                }

                try
                {
                    // The raw body is read through BaseStream in 512-byte chunks, so StreamReader
                    // never decodes it and the bytes reach the parser unchanged.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream respStream = response.GetResponseStream();
                    byte[] recvData = null;
                    using (StreamReader reader = new StreamReader(respStream, Encoding.UTF8))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] readBuf = new byte[512];
                            int count = 0;
                            while ((count = reader.BaseStream.Read(readBuf, 0, readBuf.Length)) > 0)
                            {
                                ms.Write(readBuf, 0, count);
                            }
                            recvData = ms.ToArray();
                        }
                    }

                    BankUtil.Iso8583Package recvPackage = new BankUtil.Iso8583Package("fullSchema.xml");
                    recvPackage.SmartBitmap = true;
                    GLog.WriteLog("查询接收:\r\n" + GetHexOutput(recvData));

                    // The first 15 bytes are treated as the response header. A response shorter
                    // than that gives a negative length, and the resulting exception ends in the
                    // outer catch.
                    int bodyLength = recvData.Length - 15;
                    byte[] body = new byte[bodyLength];
                    Array.Copy(recvData, 15, body, 0, bodyLength);
                    recvPackage.ParseBuffer(body, true);

                    // Field 39 is the response code and field 48 the detailed status; the decision
                    // below uses both.
                    result = recvPackage.GetString(39);
                    respInfo = recvPackage.GetString(48);

                    // With 39 = 00 and 48 = 00 the trade is confirmed. With 39 = 00 and 48 in
                    // 68/NA/BH it is still unclear. Any other 48 is a final error. Any 39 other
                    // than 00 retries after 3 s with no kk limit.
                    if (result == "00")
                    {
                        if (respInfo == "00")
                        {
                            timer1.Enabled = false;
                            // Order number (field 57 here), code, trace and type are saved for the
                            // caller; the outcome is also set on the form properties before
                            // closing.
                            IniWriteValue("info", "orderno", recvPackage.GetString(57));
                            IniWriteValue("info", "jg", result);
                            IniWriteValue("info", "jyno", sysTrace);
                            IniWriteValue("info", "type", yw);

                            result = "success";
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            Close();
                            return result;
                        }

                        if (respInfo == "68" || respInfo == "NA" || respInfo == "BH")
                        {
                            if (kk >= 11)
                            {
                                // Modal choice after ten unclear queries. bankNo "是" means keep
                                // waiting: sleep 3 s and query again. Because kk stays at 11 or
                                // more, the dialog returns after every later unclear answer.
                                dotNetPOS.FrmBankSelectquery098 frmSelect = new dotNetPOS.FrmBankSelectquery098();
                                frmSelect.ShowDialog();
                                string choice = frmSelect.bankNo;
                                GLog.WriteLog("查询10次未查明结果,进入人工判断(等待支付后查询)!");
                                lblLoading.Text = "查询10次未查明结果,进入人工判断(等待支付后查询))!";
                                if (choice == "是")
                                {
                                    GLog.WriteLog("人工判断为(等待支付后查询)!");
                                    System.Threading.Thread.Sleep(3000);
                                    return InovkeQuery(yw, var);
                                }
                                else
                                {
                                    GLog.WriteLog("人工判断为失败!");
                                    timer1.Enabled = false;
                                    LabelReturnMsg = "错误代码：操作员取消交易!";
                                    Close();
                                    return result;
                                }
                            }
                            else
                            {
                                // Fewer than ten sends so far: wait 3 s on the worker thread, then
                                // query again recursively.
                                System.Threading.Thread.Sleep(3000);
                                return InovkeQuery(yw, var);
                            }
                        }
                        else
                        {
                            // A field 48 code outside the retry set ends the query; the code
                            // itself is returned and shown.
                            timer1.Enabled = false;
                            LabelReturnMsg = "错误代码：" + respInfo;
                            Close();
                            return respInfo;
                        }
                    }
                    else
                    {
                        // A field 39 other than 00 is retried after 3 s regardless of how many
                        // queries were already sent.
                        System.Threading.Thread.Sleep(3000);
                        return InovkeQuery(yw, var);
                    }
                }
                catch (WebException wex)
                {
                    // Only timeouts lead to another query. Other WebExceptions return their
                    // message.
                    if (wex.Status == WebExceptionStatus.Timeout)
                    {
                        // Timed-out queries use the same ten-send threshold. Unlike unclear
                        // answers, they retry immediately without sleeping.
                        if (kk >= 11)
                        {
                            dotNetPOS.FrmBankSelectquery098 frmSelect = new dotNetPOS.FrmBankSelectquery098();
                            frmSelect.ShowDialog();
                            string choice = frmSelect.bankNo;
                            GLog.WriteLog("查询10次未查明结果,进入人工判断!");
                            if (choice == "是")
                            {
                                GLog.WriteLog("人工判断为(等待支付后查询)!");
                                return InovkeQuery(yw, var);
                            }
                            else
                            {
                                GLog.WriteLog("人工判断为失败!");
                                timer1.Enabled = false;
                                LabelReturnMsg = "错误代码：操作员取消交易!";
                                Close();
                                return result;
                            }
                        }
                        else
                        {
                            return InovkeQuery(yw, var);
                        }
                    }
                    else
                    {
                        // Non-timeout network errors return their message. FlbPay then shows it
                        // prefixed with "错误代码：".
                        return wex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as INI parse errors, short mac strings, MAC or parse
                // exceptions, stops the timer and closes the form with the message.
                LabelReturnMsg = "错误代码：" + ex.Message;
                timer1.Enabled = false;
                Close();
                return LabelReturnMsg;
            }

            return "false";

        }
        
        /// <summary>
        /// Stops the timer and sets the exact cancel text that InovkeQuery checks. A request
        /// already in flight is not aborted; only the next query attempt is skipped.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            btnExit.Enabled = false;
            lblLoading.Text = "正在关闭交易，请稍等……";
            LabelReturnMsg = "用户手动取消了付款。";//20171016切换通道加这句话防止取消后又超时成功了
            GLog.WriteLog(LabelReturnMsg);
            Close();
        }

        /// <summary>
        /// Runs FlbPay on a worker thread, so the form stays responsive and the timer keeps
        /// counting while the network calls block.
        /// </summary>
        private void FrmWaitFlb_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            bwTrans.RunWorkerAsync();
        }

        public void FlbPay()
        {
            // Clears the previous outcome first, so a caller reading jg/orderno after a failure
            // does not see the last transaction's values.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");

            string payType = "";//支付类型
            string mac;//签到得到的MAC数据
            string date = "";//签到日期
            string traceNo = "";//新流水号
            string retcode = "";//返回码
            string retmsg = "";//返回信息
            string sysTrace = "";//系统跟踪号
            string terminalNo = "";//终端号
            string payResult = "";//交易结果

            try
            {
                byte[] buf = new byte[4096];

                if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                {                   
                    mac = IniReadValue("info", "mac", Application.StartupPath + "\\bankinfos.ini");
                    date = IniReadValue("info", "date", Application.StartupPath + "\\bankinfos.ini");
                    if (string.IsNullOrEmpty(mac))
                    {
                        timer1.Enabled = false;
                        LabelReturnMsg = "请先签到!";
                        return;
                    }
                    if (mac.Substring(78, 8) != date)
                    {
                        timer1.Enabled = false;
                        LabelReturnMsg = "请先签到!";
                        return;
                    }

                    // Same counter logic as InovkeQuery: missing "no" throws into the outer catch,
                    // and 999999 is the last usable trace.
                    int no = int.Parse(IniReadValue("info", "no", Application.StartupPath + "\\bankinfos.ini"));
                    no++;
                    if (no == 1000000)
                    {
                        timer1.Enabled = false;
                        LabelReturnMsg = "一天只支持999999笔交易!";
                        return;
                    }
                    traceNo = no.ToString().PadLeft(6, '0');

                    terminalNo = IniReadValue("info", "TerminalNo", Application.StartupPath + "\\bankinfos.ini");
                    sysTrace = traceNo;
                }
                else
                {
                    timer1.Enabled = false;
                    LabelReturnMsg = "无接口配置文件!";
                    return;
                }

                // The trace is stored before the barcode is validated, so even a rejected barcode
                // consumes a number.
                IniWriteValue("info", "no", traceNo);

                // Payment message with processing code 500500; field 48 will carry the scanned
                // barcode.
                BankUtil.Iso8583Package package = new BankUtil.Iso8583Package("fullSchema.xml");
                package.SmartBitmap = true;
                package.MessageType = "0200";
                package.SetString(3, "500500");
                package.SetMoney(4, _payAmt);
                package.SetString(11, sysTrace);
                package.SetDateTime(12, DateTime.Now);
                package.SetDateTime(13, DateTime.Now);
                package.SetNumber(22, 72);
                package.SetString(41, terminalNo);

                // The empty-barcode check comes after the trace is consumed; a one-character
                // barcode passes here but throws at Substring below.
                if (string.IsNullOrEmpty(_paycode))
                {
                    timer1.Enabled = false;
                    LabelReturnMsg = "未输入条码!";
                    return;
                }

                //按条码前缀判断支付类型
                string prefix = _paycode.Substring(0, 2);
                // Two-digit prefix to type: 10–15 gives "003", 28 gives "002", 62 gives "004";
                // anything else is refused with a message. The type is sent in field 59, in the
                // header, and passed to InovkeQuery.
                if (prefix == "10" || prefix == "11" || prefix == "12" || prefix == "13" || prefix == "14" || prefix == "15")
                {
                    payType = "003";
                }
                else if (prefix == "28")
                {
                    payType = "002";
                }
                else if (prefix == "62")
                {
                    payType = "004";
                }
                else
                {
                    timer1.Enabled = false;
                    LabelReturnMsg = "只支持微信和支付宝及云闪付交易!";
                    return;
                }

                package.SetString(48, _paycode);
                package.SetString(53, "0000000000000000");
                package.SetString(59, payType);

                //计算MAC
                string macKey = Encrypt3Des.EncryptStringMoreThan16(mac.Substring(40, 32), IniReadValue("info", "mainmac", Application.StartupPath + "\\bankinfos.ini"));
                // Same MAC procedure as InovkeQuery, over this payment's amount, trace and
                // terminal number.
                string macResult = "";
                string macData = BitConverter.ToString(Encoding.UTF8.GetBytes("0200 " + Convert.ToInt32(_payAmt * 100).ToString().PadLeft(12, '0') + " " + sysTrace + " " + terminalNo)).Replace("-", "");
                macData += "00000000000000";
                string block = macData.Substring(0, 16);
                for (int j = 0; j < macData.Length / 8; j++)
                {
                    macResult = Encrypt3Des.EncryptString(block, macKey);
                    if (macData.Length == j * 16 + 16)
                    {
                        break;
                    }
                    block = HexStrXor(macResult, macData.Substring(j * 16 + 16, 16));
                }
                package.SetString(128, macResult.Substring(0, 8).Replace("a", "A").Replace("b", "B").Replace("c", "C").Replace("d", "D").Replace("e", "E").Replace("f", "F"));

                buf = package.GetSendBuffer();

                string bankArea = "";
                if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                {
                    bankArea = IniReadValue("info", "bankarea", Application.StartupPath + "\\bankinfos.ini");
                    if (string.IsNullOrEmpty(bankArea))
                    {
                        timer1.Enabled = false;
                        LabelReturnMsg = "接口文件未配置bankarea编号!";
                        return;
                    }
                }
                else
                {
                    timer1.Enabled = false;
                    LabelReturnMsg = "无接口配置文件!";
                    return;
                }

                //报文头
                string head = "00" + (buf.Length + 13).ToString("X2") + BitConverter.ToString(Encoding.UTF8.GetBytes(bankArea + "0000" + payType + "06")).Replace("-", "");
                // Header layout matches InovkeQuery, with payType in place of the query's type
                // argument.
                byte[] sendData = strToToHexByte(head);
                Array.Resize<byte>(ref sendData, sendData.Length + buf.Length);
                buf.CopyTo(sendData, sendData.Length - buf.Length);

                // Same endpoint, certificate callback and 5-second limits as the query path.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://203.0.113.10:30102");
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.ContentLength = sendData.Length;
                request.KeepAlive = false;
                request.Timeout = 5000;
                request.ReadWriteTimeout = 5000;

                GLog.WriteLog("交易发送:\r\n" + GetHexOutput(sendData));
                lblLoading.Text = "交易发送中,请稍等……";

                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(sendData, 0, sendData.Length);
                    reqStream.Close();
                }

                try
                {
                    // The response is read and stripped of its 15-byte header exactly as in
                    // InovkeQuery.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream respStream = response.GetResponseStream();
                    byte[] recvData = null;
                    using (StreamReader reader = new StreamReader(respStream, Encoding.UTF8))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] readBuf = new byte[512];
                            int count = 0;
                            while ((count = reader.BaseStream.Read(readBuf, 0, readBuf.Length)) > 0)
                            {
                                ms.Write(readBuf, 0, count);
                            }
                            recvData = ms.ToArray();
                        }
                    }

                    BankUtil.Iso8583Package recvPackage = new BankUtil.Iso8583Package("fullSchema.xml");
                    recvPackage.SmartBitmap = true;
                    GLog.WriteLog("交易接收:\r\n" + GetHexOutput(recvData));

                    int bodyLength = recvData.Length - 15;
                    byte[] body = new byte[bodyLength];
                    Array.Copy(recvData, 15, body, 0, bodyLength);
                    recvPackage.ParseBuffer(body, true);

                    retcode = recvPackage.GetString(39);
                    retmsg = recvPackage.GetString(48);

                    // Code 00 is immediate success, and here the order number comes from field 48.
                    // 68/NA/BH hand over to InovkeQuery with this trace as the original. Any other
                    // code closes with that code.
                    if (retcode == "00")
                    {
                        timer1.Enabled = false;
                        IniWriteValue("info", "orderno", retmsg);
                        IniWriteValue("info", "jg", retcode);
                        IniWriteValue("info", "jyno", sysTrace);
                        IniWriteValue("info", "type", payType);
                        payResult = "success";
                    }
                    else if (retcode == "68" || retcode == "NA" || retcode == "BH")
                    {
                        //结果未明，发起查询
                        payResult = InovkeQuery(payType, sysTrace);
                    }
                    else
                    {
                        timer1.Enabled = false;
                        LabelReturnMsg = "错误代码：" + retcode;
                        Close();
                        return;
                    }
                }
                catch (WebException wex)
                {
                    // Only a timeout starts querying. Any other WebException ends as an error
                    // carrying its message.
                    if (wex.Status == WebExceptionStatus.Timeout)
                    {
                        // A payment timeout does not mean failure: the trade is queried by its
                        // trace, because it may have gone through.
                        payResult = InovkeQuery(payType, sysTrace);
                    }
                    else
                    {
                        // Any other network error becomes payResult, so the final step below shows
                        // it as an error code.
                        payResult = wex.Message;
                    }
                }
            }
            catch (Exception ex)
            {                
                timer1.Enabled = false;
                LabelReturnMsg = "错误代码：" + ex.Message;
                Close();
                return;
            }

            // InovkeQuery may already have closed the form and set trade_status; this step sets
            // the same outcome again, then closes.
            if (payResult == "success")
            {
                timer1.Enabled = false;
                returnPayAmt = _payAmt;
                trade_status = "success";
                Close();
            }
            else
            {
                timer1.Enabled = false;
                LabelReturnMsg = "错误代码：" + payResult;
                Close();
            }
        }

        /// <summary>
        /// Worker entry point started from Load; FlbPay handles all its outcomes itself and reports
        /// nothing back through DoWorkEventArgs.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            FlbPay();  
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Turns a hex string into bytes two characters at a time after removing spaces; "0071"
        /// gives {0x00, 0x71}.
        /// </summary>
        private static byte[] strToToHexByte(string hexString)
        {            
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
            {
                hexString += " ";
            }

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return returnBytes;
        }

        /// <summary>
        /// Hex dump for the log: 16 bytes per line, a dash between the 8th and 9th bytes, then two
        /// spaces and a character column where control bytes print as '.'. Null input gives "".
        /// </summary>
        public  static string GetHexOutput(byte[] data)
        {
            if (data == null)
            {
                return "";
            }

            string result = "";
            int index = 0;
            while (index < data.Length)
            {
                if (!result.Equals(""))
                    result += "\r\n";


                int nbytes = data.Length - index;
                if (nbytes > 16)
                {
                    nbytes = 16;
                }  

                string tmp = BitConverter.ToString(data, index, nbytes);
                tmp = tmp.Replace('-', ' ');
                if (nbytes > 8)
                {
                    // Eight "XX " groups take 24 characters, so index 23 is the space between the
                    // 8th and 9th bytes, which becomes the dash.
                    tmp = tmp.Substring(0, 23) + '-' + tmp.Substring(24);
                }
                if (nbytes < 16)
                {
                    // A short last line is padded by three spaces per missing byte, so the
                    // character column stays aligned; 4 bytes get 36 spaces.
                    tmp += new string(' ', (16 - nbytes) * 3);
                }     

                //添加可打印的字符
                tmp += "  "; //分隔空格                

                for (int i = 0; i < nbytes; i++)
                {
                    char ch = Convert.ToChar(data[index + i]);
                    if (char.IsControl(ch)) //不可打印
                    {
                        ch = '.';
                    }
                    tmp += ch;
                }

                result += tmp;
                index += nbytes;
            }

            return result;
        }


        /// <summary>
        /// 16进制字符串异或运算
        /// </summary>
        /// <param name="HexStr1"></param>
        /// <param name="HexStr2"></param>
        /// <returns></returns>
        public static string HexStrXor(string HexStr1, string HexStr2)
        {
            //十六进制 异或
            int HexStrLength1 = HexStr1.Length;
            // XORs the two strings one hex digit at a time over the shorter length and writes each
            // result as an upper-case digit, then appends the longer string's remaining tail
            // unchanged. "1F" with "A" gives "B" then "F", so "BF".
            int HexStrLength2 = HexStr2.Length;
            int HexStrLengthLine;//两个字符串的长度差
            int ShortLength;//较短字符串的长度
            string ResultHexStr = string.Empty;

            HexStrLengthLine = HexStrLength1 - HexStrLength2;
            ShortLength = HexStrLength1 < HexStrLength2 ? HexStrLength1 : HexStrLength2;
            for (int i = 0; i < ShortLength; i++)
            {
                //异或运算按位16进制表示
                try
                {
                    ResultHexStr += (Convert.ToInt32(HexStr1.Substring(i, 1), 16) ^ Convert.ToInt32(HexStr2.Substring(i, 1), 16)).ToString("X");
                }
                catch (Exception es)
                {
                    throw new Exception(es.Message);
                }

            }
            ResultHexStr += HexStrLengthLine >= 0 ? HexStr1.Substring(ShortLength, HexStrLengthLine) : HexStr2.Substring(ShortLength, -HexStrLengthLine);
            return ResultHexStr;
        }

        /// <summary>
        /// Property bag of merchant id, random string, signature, trade code, fee, description, IP
        /// and pay code.
        /// </summary>
        public class InputInfo
        {
            public string merchant_id { get; set; }

            public string rand_str { get; set; }

            public string sign { get; set; }

            public string mer_trade_code { get; set; }

            public int total_fee { get; set; }

            public string item_desc { get; set; }

            public string ip { get; set; }

            public string pay_code { get; set; }
        }

        /// <summary>
        /// Envelope holding a code, a msg and a payOutInfo payload.
        /// </summary>
        public class outputInfo
        {
            public payOutInfo data { get; set; }

            public string code { get; set; }

            public string msg { get; set; }
        }

        /// <summary>
        /// Payment detail fields, including trade code, status, status description, pay time and
        /// fee.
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer controls; the code above rewrites lblLoading and lblTick at run time and
        /// enables btnExit after ten seconds.
        /// </summary>
        private System.Windows.Forms.Panel pnlMain;
        private Label lblCloseWhenPay;
        private Label lblMsg;
        private Label lblLoading;
        private Label lblTick;
        private Label label1;
        private Button btnExit;
        /// <summary>
        /// One-second ticker. Its Enabled flag also acts as the stop signal that InovkeQuery reads
        /// before each query.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Runs FlbPay off the UI thread when Load calls RunWorkerAsync.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwTrans;



        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components such as timer1 only on explicit disposal, then defers
            // to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.Load += new System.EventHandler(this.FrmWaitFlb_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
