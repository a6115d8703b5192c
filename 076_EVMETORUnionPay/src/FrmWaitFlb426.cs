/*
 * Runs a payment wait dialog that talks to a payment terminal over a serial port configured from
 * bank426.ini in the application folder. Loading the form reads the port, baud rate, timeout and a
 * frame serial number from that file and opens the port. For a pay transaction it then starts Pay,
 * which sends the request frame on a pool thread and runs receivedata on its own thread to collect
 * and check the reply. The outcome travels through shared static Config flags: receivedata sets
 * PayStatu, the cancel button sets CancelPay, and the one-second timer sets PaypostStatu once the
 * timeout is reached. Pay then calls PayCallBack, which closes the port, moves to the UI thread,
 * fills Ret and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class FrmWaitFlb426 : Form
    {
        /// <summary>
        /// Seconds elapsed since the timer started, advanced by timer1_Tick and shown in lblTick.
        /// </summary>
        private int countDown;
        /// <summary>
        /// Result handed back to the caller. It starts with status "03" and becomes "0" on a reply
        /// or "1" on cancel or timeout, so "03" remains when the form closes before Pay reports.
        /// </summary>
        private EVMETOR.UnionPay.XinHeMis.RetParam ret;
        private long received_count;
        private long send_count;
        private bool Listening;
        /// <summary>
        /// Set whenever the port is closed here; receivedata returns at once if it is already set
        /// when it starts.
        /// </summary>
        private bool Closing;
        /// <summary>
        /// Set by receivedata when a reply with a status other than 06 arrives; it ends both the
        /// receive loop and Pay's one-second wait loop.
        /// </summary>
        private bool data_1_catched;
        /// <summary>
        /// Set by sendcheck, true only after the terminal answered the check frame with status 99.
        /// </summary>
        private bool datacheck;
        /// <summary>
        /// Frame serial number read from SERIALNUMBER in bank426.ini. senddata puts it into every
        /// frame as two big-endian bytes, and sendcheck raises it by one per check attempt.
        /// </summary>
        private long k;
        private string _payinfo;
        private IContainer components;
        private Panel pnlMain;
        private Button btnExit;
        private Label lblCloseWhenPay;
        private Label lblMsg;
        private Label lblLoading;
        private Label lblTick;
        private Label label1;
        private System.Windows.Forms.Timer timer1;

        [DllImport("kernel32", EntryPoint="GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        [DllImport("kernel32", EntryPoint="WritePrivateProfileString")]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filename);

        public XinHeMis.RetParam Ret
        {
            get
            {
                return this.ret;
            }
            set
            {
                this.ret = value;
            }
        }

        public string Payinfo
        {
            get
            {
                return this._payinfo;
            }
            set
            {
                this._payinfo = value;
            }
        }

        public decimal returnPayAmt { get; set; }

        public string trade_status { get; set; }

        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // Reads at most 255 characters; a missing key or file yields the empty default.
            StringBuilder retVal = new StringBuilder(0xff);
            GetPrivateProfileString(Section, Key, "", retVal, 0xff, filepath);
            return retVal.ToString();
        }

        public BankParm input = default(BankParm);
        private SerialPort comm = new SerialPort();
        private StringBuilder builder = new StringBuilder();
        private StringBuilder builder1 = new StringBuilder();
        private StringBuilder builder2 = new StringBuilder();
        /// <summary>
        /// Bytes read from the port that receivedata has not yet consumed as a complete frame.
        /// </summary>
        private List<byte> buffer = new List<byte>(0x1000);
        private byte[] binary_data_1 = new byte[0x1000];
        /// <summary>
        /// Receives a copy of the last frame that passed its checksum, up to 4096 bytes.
        /// </summary>
        private byte[] binary_data_temp = new byte[0x1000];
        /// <summary>
        /// Uppercase hex of the accepted reply frame, passed back in Ret.Msg on success.
        /// </summary>
        public string results = "";
        /// <summary>
        /// Seconds to wait for a reply, and also the tick count at which the timer flags a timeout;
        /// TIMEOUT1 in the ini overrides it.
        /// </summary>
        private int timeout1 = 60;
        /// <summary>
        /// Last frame written by senddata, resent unchanged by senddatastatu.
        /// </summary>
        private List<byte> lastsend = new List<byte>();

        public FrmWaitFlb426(BankParm bankParm, string payinfo)
        {
            this.InitializeComponent();
            this.input = bankParm;
            this._payinfo = payinfo;
            this.ret = new XinHeMis.RetParam();
            this.ret.status = "03";
        }

        /// <summary>
        /// Only raises the shared cancel flags; Pay sees CancelPay, sends the 01 A4 cancel frame
        /// and reports result 1, which closes the form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.lblMsg.Text = "正在尝试取消交易，请稍等...";
            Config.IsCancelPay = true;
            Config.CancelPay = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 fires every 1000 ms, so countDown counts whole seconds.
            this.countDown++;
            this.DisplayLblMsg();
        }

        private void DisplayLblMsg()
        {
            this.lblTick.Text = this.countDown.ToString();
            // The cancel button stays disabled for the first five ticks and is enabled on the
            // sixth.
            if (this.countDown > 5)
            {
                this.btnExit.Enabled = true;
            }
            // The test is equality, so PaypostStatu is raised on the single tick where the count
            // equals timeout1; with the default 60 that is after about a minute.
            if (this.countDown == this.timeout1)
            {
                Config.PaypostStatu = true;
            }
        }

        private void FrmWaitFlb426_Load(object sender, EventArgs e)
        {
            // Clears flags left from an earlier transaction, because Pay's result loop acts on
            // whichever of them is true.
            Config.CancelPay = false;
            Config.PayStatu = false;
            Config.PaypostStatu = false;
            this.Closing = false;
            if (this.comm.IsOpen)
            {
                this.Closing = true;
                this.comm.Close();
            }
            string portName = "COM1";
            string baudRate = "9600";
            // Without bank426.ini the form shows a message and closes before touching the port.
            if (File.Exists(Application.StartupPath + @"\bank426.ini"))
            {
                portName = IniReadValue("COM", "COMPORT", Application.StartupPath + @"\bank426.ini");
                baudRate = IniReadValue("COM", "BAUDRATE", Application.StartupPath + @"\bank426.ini");
                // A missing key gives an empty string from IniReadValue, and then the current
                // value is kept.
                int parsedTimeout;
                if (int.TryParse(IniReadValue("COM", "TIMEOUT1", Application.StartupPath + @"\bank426.ini"), out parsedTimeout))
                {
                    this.timeout1 = parsedTimeout;
                }
                long parsedSerial;
                if (long.TryParse(IniReadValue("COM", "SERIALNUMBER", Application.StartupPath + @"\bank426.ini"), out parsedSerial))
                {
                    this.k = parsedSerial;
                }
                // Stores the next serial number for the following transaction, wrapping to 0 once
                // the stored value reaches 0xffff so it fits the two serial bytes. This instance
                // keeps using the value it read: reading 18 writes 19 and sends 18.
                if (this.k < 0xffffL)
                {
                    WritePrivateProfileString("COM", "SERIALNUMBER", (this.k + 1L).ToString(), Application.StartupPath + @"\bank426.ini");
                }
                else
                {
                    WritePrivateProfileString("COM", "SERIALNUMBER", "0", Application.StartupPath + @"\bank426.ini");
                }
            }
            else
            {
                MessageBox.Show("无本地银联接口配置端口文件bank426.ini.");
                if (this.comm.IsOpen)
                {
                    this.Closing = true;
                    this.comm.Close();
                }
                // Close does not return from this method, so it returns here before the port
                // setup and the payment request below.
                base.Close();
                return;
            }
            this.comm.PortName = portName;
            this.comm.BaudRate = int.Parse(baudRate);
            this.comm.NewLine = "\r\n";
            this.comm.RtsEnable = true;
            // Any open port was closed above, so at this point the else branch runs; either way an
            // open failure shows the message and closes the form.
            if (this.comm.IsOpen)
            {
                try
                {
                    this.comm.Close();
                    this.comm.Open();
                }
                catch (Exception exception)
                {
                    if (this.comm.IsOpen)
                    {
                        this.Closing = true;
                        this.comm.Close();
                    }
                    MessageBox.Show(exception.Message);
                    base.Close();
                    return;
                }
            }
            else
            {
                try
                {
                    this.comm.Open();
                }
                catch (Exception openException)
                {
                    if (this.comm.IsOpen)
                    {
                        this.Closing = true;
                        this.comm.Close();
                    }
                    MessageBox.Show(openException.Message);
                    base.Close();
                    return;
                }
            }
            // The timer starts only once the port is open, so countDown and the timeout are
            // measured from here.
            this.timer1.Enabled = true;
            // Only pay transactions send anything; for other types the form just waits with the
            // timer running.
            if (this.input.TransType == TransType.Pay)
            {
                this.Pay(this._payinfo, this.input, new Act(this.PayCallBack));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException when callBackAction is null. Otherwise it returns at once
        /// while a pool thread sends the request built from _payinfo, waits for a reply and then
        /// reports one outcome through callBackAction.
        /// </summary>
        public void Pay(string payinfo, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str) {
                this.comm.DiscardOutBuffer();
                this.comm.DiscardInBuffer();
                // senddata prefixes 5A and the serial number and appends the checksum.
                this.senddata(this._payinfo, 9);
                int waited = 0;
                // receivedata sets data_1_catched and Config.PayStatu when a valid reply arrives.
                Thread thread = new Thread(new ThreadStart(this.receivedata));
                if (thread != null)
                {
                    thread.Start();
                }
                // Polls once per second and stops on a reply, after timeout1 seconds, or on
                // cancel.
                while (!this.data_1_catched && ((waited != this.timeout1) && !Config.CancelPay))
                {
                    Thread.Sleep(0x3e8);
                    waited++;
                }
                // Stops the receiver whichever way the wait ended.
                thread.Abort();
                this.comm.DiscardOutBuffer();
                this.comm.DiscardInBuffer();
                int cancelSent = 0;
                // Spins until one flag decides the outcome: cancel is checked before success, and
                // the timer's PaypostStatu comes last. When the wait above ended by timeout, this
                // loop keeps spinning until the timer tick sets PaypostStatu.
                while (true)
                {
                    if (Config.CancelPay)
                    {
                        this.senddata("01 A4 ", 3);
                        callBackAction(1, "取消交易！");
                        break;
                    }
                    if (Config.PayStatu)
                    {
                        callBackAction(0, "成功返回信息！");
                        break;
                    }
                    // cancelSent keeps the timeout branch from sending the cancel frame twice.
                    if (!Config.PaypostStatu || (cancelSent != 0))
                    {
                        continue;
                    }
                    cancelSent = 1;
                    this.senddata("01 A4 ", 3);
                    callBackAction(1, "取消交易！");
                    break;
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// The first call comes from Pay's pool thread. It closes the port there, then re-enters
        /// itself on the UI thread through Invoke, where the port is already closed and the Ret
        /// fields are set. Nothing happens once the form is gone.
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            if (base.Created && !base.IsDisposed)
            {
                if (this.comm.IsOpen)
                {
                    this.Closing = true;
                    this.comm.Close();
                }
                if (base.InvokeRequired)
                {
                    base.Invoke(new Act(this.PayCallBack), new object[] { result, msg });
                }
                else
                {
                    // On success Ret.Msg gets the hex of the reply frame; on failure it gets the
                    // message text.
                    if (result == 0)
                    {
                        this.lblMsg.Text = msg;
                        this.ret.status = "0";
                        this.ret.Msg = this.results;
                        this.timer1.Enabled = false;
                        base.Close();
                    }
                    else if (result == 1)
                    {
                        this.ret.status = "1";
                        this.ret.Msg = msg;
                        this.timer1.Enabled = false;
                        base.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds and writes one terminal frame: 0x5A, the serial number k as two bytes, the hex
        /// bytes in ls_strin, then an XOR checksum over every byte after 0x5A. For example, with k
        /// = 0x0012 and "01 A4 " the bytes are 5A 00 12 01 A4 and the checksum is 00^12^01^A4 = B7.
        /// Errors are logged, not thrown.
        /// </summary>
        protected void senddata(string ls_strin, int lenth)
        {
            try
            {
                this.comm.DiscardInBuffer();
                this.comm.DiscardOutBuffer();
                List<byte> list = new List<byte>();
                // k becomes a four-digit hex string split into spaced pairs, so 18 gives "00 12 ".
                string serialHex = strConvert(Convert.ToInt64(this.k).ToString("x").PadLeft(4, '0').ToUpper());
                ls_strin = "5A " + serialHex + ls_strin;
                GLog.WriteLog("银联接口发送：" + ls_strin);
                // Takes every two-hex-digit group, ignoring case; spaces only separate the groups.
                MatchCollection matchs = Regex.Matches(ls_strin, "(?i)[\\da-f]{2}");
                foreach (Match match in matchs)
                {
                    list.Add(byte.Parse(match.Value, NumberStyles.HexNumber));
                }
                // Starts at index 1 so the 0x5A header is left out of the checksum, matching how
                // receivedata checks replies.
                byte checksum = list[1];
                for (int i = 2; i < list.Count; i++)
                {
                    checksum = (byte)(checksum ^ list[i]);
                }
                GLog.WriteLog("校验码:" + checksum.ToString("X2"));
                list.Add(checksum);
                // Kept so senddatastatu can repeat this exact frame when the terminal needs it
                // again.
                this.lastsend = list;
                this.comm.Write(list.ToArray(), 0, list.Count);
            }
            catch (Exception exception)
            {
                GLog.WriteLog("异常1:" + exception.Message);
            }
        }

        /// <summary>
        /// Repeats the last frame byte for byte, including its serial number and checksum; used
        /// when a reply fails its checksum or carries status 06.
        /// </summary>
        protected void senddatastatu(bool data_1_catched)
        {
            try
            {
                this.comm.DiscardInBuffer();
                this.comm.DiscardOutBuffer();
                this.comm.Write(this.lastsend.ToArray(), 0, this.lastsend.Count);
            }
            catch (Exception exception)
            {
                GLog.WriteLog("异常2:" + exception.Message);
            }
        }

        /// <summary>
        /// Checks the line with a separate frame format: 0x02, two serial bytes, two length bytes
        /// and 88 03, with an XOR checksum over all bytes including the header. It waits 400 ms,
        /// parses whatever has arrived and treats a reply whose status byte is 99 as success.
        /// Otherwise it asks the user whether to retry, and each try uses a new serial number.
        /// </summary>
        protected void sendcheck()
        {
            try
            {
                this.comm.DiscardInBuffer();
                this.comm.DiscardOutBuffer();
                long i = 0L;
                this.builder1 = new StringBuilder();
                // i reaches 1 on success or when the user declines to retry; a closed port also
                // ends the loop.
                while (i != 1L)
                {
                    this.k += 1L;
                    try
                    {
                        if (!this.comm.IsOpen)
                        {
                            break;
                        }
                        List<byte> list = new List<byte>();
                        string serialHex = strConvert(Convert.ToInt64(this.k).ToString("x").PadLeft(4, '0'));
                        // 3 matches the bytes after the length field: 88, 03 and the checksum.
                        string lengthHex = strConvert(Convert.ToInt64(3).ToString("x").PadLeft(4, '0'));
                        string ls_strin = "02 " + serialHex + lengthHex + "88 03";
                        GLog.WriteLog("银联接口串口检查：" + ls_strin);
                        MatchCollection matchs = Regex.Matches(ls_strin, "(?i)[\\da-f]{2}");
                        foreach (Match match in matchs)
                        {
                            list.Add(byte.Parse(match.Value, NumberStyles.HexNumber));
                        }
                        byte checksum = 0;
                        for (int j = 0; j < list.Count; j++)
                        {
                            checksum = (byte)(checksum ^ list[j]);
                        }
                        list.Add(checksum);
                        this.comm.Write(list.ToArray(), 0, list.Count);
                        // Only what arrived within 400 ms is read, so a slower reply counts as a
                        // failed check.
                        Thread.Sleep(400);
                        int bytesToRead = this.comm.BytesToRead;
                        byte[] data = new byte[bytesToRead];
                        this.received_count += bytesToRead;
                        this.comm.Read(data, 0, bytesToRead);
                        List<byte> received = new List<byte>(0x1000);
                        received.AddRange(data);
                        GLog.WriteLog("检查串口返回：" + ToHexString(data));
                        string str = "";
                        while (received.Count >= 8)
                        {
                            // Replies start with 0x02; the length is little-endian at indexes 3
                            // and 4 and counts the bytes after it, checksum included, so a frame
                            // is length+5 bytes. For [3]=03, [4]=00 the length is 3 and the 8-byte
                            // frame has its checksum at index 7.
                            if (received[0] == 2)
                            {
                                int highByte = received[4];
                                int lowByte = received[3];
                                int length = (highByte * 0x100) + lowByte;
                                if (received.Count < (length + 5))
                                {
                                    break;
                                }
                                byte frameChecksum = 0;
                                for (int n = 0; n < (length + 4); n++)
                                {
                                    frameChecksum = (byte)(frameChecksum ^ received[n]);
                                }
                                // A frame with a bad checksum is dropped whole and scanning goes
                                // on.
                                if (frameChecksum != received[length + 4])
                                {
                                    received.RemoveRange(0, length + 5);
                                    continue;
                                }
                                byte[] dst = new byte[0x1000];
                                received.CopyTo(0, dst, 0, length + 5);
                                // The byte after the length field is the status; clearing the list
                                // ends the parse loop.
                                str = dst[5].ToString("X2");
                                received.Clear();
                                this.comm.DiscardOutBuffer();
                                this.comm.DiscardInBuffer();
                                continue;
                            }
                            received.RemoveAt(0);
                        }
                        // Any status but 99, including no reply at all, counts as a failed check.
                        if (str != "99")
                        {
                            this.datacheck = false;
                            if (MessageBox.Show("连线出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                i = 0L;
                            }
                            else
                            {
                                i = 1L;
                            }
                        }
                        else
                        {
                            i++;
                            this.datacheck = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        this.datacheck = false;
                        if (MessageBox.Show(exception.Message + "连线出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            i = 1L;
                        }
                        else
                        {
                            i = 0L;
                        }
                    }
                }
            }
            catch (Exception outerException)
            {
                this.datacheck = false;
                GLog.WriteLog(outerException.Message);
            }
        }

        /// <summary>
        /// Loops until a reply is accepted, cancel is raised or the port closes, appending read
        /// bytes to buffer and cutting frames out of it. A frame starts with 0x5A, has a big-endian
        /// length at indexes 5 and 6, spans length+8 bytes and ends with an XOR checksum over
        /// indexes 1 to length+6.
        /// </summary>
        protected void receivedata()
        {
            if (this.Closing)
            {
                return;
            }
            while (!this.data_1_catched && !Config.CancelPay)
            {
                try
                {
                    if (!this.comm.IsOpen)
                    {
                        break;
                    }
                    this.binary_data_1 = new byte[0x1000];
                    this.Listening = true;
                    int count = this.comm.BytesToRead;
                    byte[] data = new byte[count];
                    this.received_count += count;
                    this.comm.Read(data, 0, count);
                    this.buffer.AddRange(data);
                    if (count > 0)
                    {
                        GLog.WriteLog("检查串口返回：" + ToHexString(data));
                    }
                    // Nine bytes is the least that can hold a frame with length 1.
                    while ((this.buffer.Count >= 9) && this.comm.IsOpen)
                    {
                        if (this.buffer[0] == 90)
                        {
                            int highByte = this.buffer[5];
                            int lowByte = this.buffer[6];
                            int length = (highByte * 0x100) + lowByte;
                            // A zero length drops one byte and leaves the inner loop to read more
                            // data.
                            if (length == 0)
                            {
                                this.buffer.RemoveAt(0);
                                break;
                            }
                            // For [5]=00, [6]=0A the length is 10, so the frame needs 18 bytes and
                            // its checksum sits at index 17.
                            if (this.buffer.Count < (length + 8))
                            {
                                break;
                            }
                            byte checksum = 0;
                            for (int i = 1; i < (length + 7); i++)
                            {
                                checksum = (byte)(checksum ^ this.buffer[i]);
                            }
                            // On a bad checksum the first length+7 bytes are removed and the last
                            // frame is sent again to prompt a fresh reply.
                            if (checksum != this.buffer[length + 7])
                            {
                                this.buffer.RemoveRange(0, length + 7);
                                this.senddatastatu(this.data_1_catched);
                                continue;
                            }
                            this.buffer.CopyTo(0, this.binary_data_temp, 0, length + 8);
                            string str = "";
                            for (int j = 0; j < (length + 8); j++)
                            {
                                str = str + this.binary_data_temp[j].ToString("X2");
                            }
                            GLog.WriteLog("银联接口返回：" + str);
                            this.buffer.Clear();
                            this.comm.DiscardOutBuffer();
                            this.comm.DiscardInBuffer();
                            string tran_status = "";
                            // Index 7 is the reply status. 06 makes this resend the last frame and
                            // keep waiting; any other status is taken as the final answer.
                            tran_status = this.binary_data_temp[7].ToString("X2");
                            GLog.WriteLog("银联接口返回码：" + tran_status);
                            if (tran_status != "06")
                            {
                                this.results = str;
                                this.data_1_catched = true;
                                Config.PayStatu = true;
                            }
                            else
                            {
                                this.senddatastatu(this.data_1_catched);
                            }
                            continue;
                        }
                        this.buffer.RemoveAt(0);
                    }
                }
                catch (Exception exception)
                {
                    // A read or parse error is logged and the loop tries again while the port
                    // stays open.
                    this.data_1_catched = false;
                    GLog.WriteLog(exception.Message);
                }
                finally
                {
                    this.Listening = false;
                }
            }
            this.Listening = false;
        }

        /// <summary>
        /// Uppercase hex with no separators; null gives an empty string.
        /// </summary>
        public static string ToHexString(byte[] bytes)
        {
            string str = string.Empty;
            if (bytes != null)
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("X2"));
                }
                str = builder.ToString();
            }
            return str;
        }

        /// <summary>
        /// Splits a hex string into two-character groups, each followed by a space, so "0012"
        /// becomes "00 12 "; an odd last character is dropped.
        /// </summary>
        private static string strConvert(string strValue)
        {
            int num = strValue.Length;
            string str = string.Empty;
            for (int i = 0; i < (num / 2); i++)
            {
                str = str + strValue.Substring(2 * i, 2) + " ";
            }
            return str;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a borderless, top-most, centred dialog with a disabled cancel button, an
        /// elapsed-seconds label and a 1000 ms timer, and wires the Load, Click and Tick handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlMain = new Panel();
            this.btnExit = new Button();
            this.lblCloseWhenPay = new Label();
            this.lblMsg = new Label();
            this.lblLoading = new Label();
            this.lblTick = new Label();
            this.label1 = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            base.SuspendLayout();
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new Point(1, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(0x203, 0x157);
            this.pnlMain.TabIndex = 15;
            this.btnExit.BackColor = SystemColors.Control;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = Color.Black;
            this.btnExit.Location = new Point(0x19b, 0x127);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(90, 0x23);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = Color.Transparent;
            this.lblCloseWhenPay.Font = new Font("宋体", 12f);
            this.lblCloseWhenPay.ForeColor = Color.Black;
            this.lblCloseWhenPay.Location = new Point(0x27, 0xe5);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new Size(360, 0x10);
            this.lblCloseWhenPay.TabIndex = 14;
            this.lblCloseWhenPay.Text = "(若顾客在机器上完成付款，本窗口会自动关闭！)\r\n";
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = Color.Transparent;
            this.lblMsg.Font = new Font("宋体", 12f, FontStyle.Bold);
            this.lblMsg.Location = new Point(0x27, 0xca);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(0x100, 0x10);
            this.lblMsg.TabIndex = 0x11;
            this.lblMsg.Text = "交易正在进行中，请耐心等待...";
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = Color.Transparent;
            this.lblLoading.Font = new Font("宋体", 12f);
            this.lblLoading.Location = new Point(0x27, 0x4f);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(0xa8, 0x10);
            this.lblLoading.TabIndex = 15;
            this.lblLoading.Text = "正在创建交易，请稍等";
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = Color.Transparent;
            this.lblTick.Font = new Font("宋体", 12f);
            this.lblTick.Location = new Point(0x9a, 0x20);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new Size(0x10, 0x10);
            this.lblTick.TabIndex = 0x12;
            this.lblTick.Text = "0";
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("宋体", 12f);
            this.label1.Location = new Point(0x27, 0x20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x70, 0x10);
            this.label1.TabIndex = 0x13;
            this.label1.Text = "交易所用时间:";
            this.timer1.Interval = 0x3e8;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            base.ClientSize = new Size(0x205, 0x159);
            base.Controls.Add(this.pnlMain);
            base.FormBorderStyle = FormBorderStyle.None;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmWaitFlb426";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "交易等待";
            base.TopMost = true;
            base.Load += new EventHandler(this.FrmWaitFlb426_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
