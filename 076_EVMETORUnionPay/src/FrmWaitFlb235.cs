/*
 * Runs a borderless, topmost wait dialog that drives a payment terminal over a serial port set up
 * from bank235.ini. Loading the form reads the port settings, opens the port and runs a blocking
 * link check that must get a reply of type 0x99. Only after that does the one-second timer start
 * and, for a pay transaction, a thread-pool worker send the payment frame and poll for the reply.
 * Every outgoing frame is 02, a two-byte low-first sequence number, a two-byte low-first length,
 * the payload, 03 and an XOR checksum. The worker and the UI share state through the static Config
 * flags: the cancel button sets CancelPay, the timer sets PaypostStatu and a received reply sets
 * PayStatu. The worker ends in PayCallBack, which closes the port, moves to the UI thread, records
 * status "0" or "1" in Ret and closes the form.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;


namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb235 : Form
    {
        /// <summary>
        /// Single port used for the link check, the payment request and the reply; opened in the
        /// Load handler and closed by PayCallBack or on any setup failure.
        /// </summary>
        private System.IO.Ports.SerialPort comm = new System.IO.Ports.SerialPort();
        private StringBuilder builder = new StringBuilder(); //避免在事件处理方法中反复的创建，定义到外面。
        private StringBuilder builder1 = new StringBuilder();
        private StringBuilder builder2 = new StringBuilder();
        /// <summary>
        /// Receive buffer kept across polls in receivedata, so a frame split over several reads is
        /// joined before parsing; it is cleared once a valid reply is taken.
        /// </summary>
        private  List<byte> buffer = new List<byte>(4096); //默认分配4096字节的内存空间
        byte[] binary_data_1 = new byte[4096];
        /// <summary>
        /// Holds the last valid reply frame copied out of buffer; the payload is read from index 5
        /// onward.
        /// </summary>
        byte[] binary_data_temp = new byte[4096];
        /// <summary>
        /// Hex text of the reply payload, without the trailing 03 and checksum; PayCallBack copies
        /// it into Ret.Msg on success.
        /// </summary>
        public string results = "";

        /// <summary>
        /// Seconds after which the timer sets Config.PaypostStatu; 60 unless bank235.ini gives a
        /// numeric TIMEOUT1.
        /// </summary>
        private int timeout1 = 60;
        private int timeout2 = 30;
        /// <summary>
        /// Whole seconds counted by the timer since the link check passed, shown in lblTick.
        /// </summary>
        private int countDown;
        public BankParm input = default(BankParm);
        /// <summary>
        /// Result handed back to the caller. Its status is "03" from the constructor until
        /// PayCallBack sets "0" or "1", so any early close leaves "03".
        /// </summary>
        private SelreNorMis.RetParam ret;
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);
        public SelreNorMis.RetParam Ret
        {
            get { return ret; }
            set { ret = value; }
        }
        long received_count = 0;//累计接收字节数
        long send_count = 0; //累计发送字节数
        bool Listening = false;//是否没有执行完invoke相关操作
        bool Closing = false;//是否正在关闭串口，执行Application.DoEvents，并阻止再次invoke
        /// <summary>
        /// Set by receivedata once a valid reply is parsed, which ends its loop; only that loop's
        /// catch block sets it back to false.
        /// </summary>
        bool data_1_catched = false;//缓存记录数据是否捕获到
        /// <summary>
        /// Outcome of sendcheck; the Load handler goes on to the payment only when it is true.
        /// </summary>
        bool datacheck = false;
        /// <summary>
        /// Frame sequence number written into every frame header. Only sendcheck increments it,
        /// once per check attempt, so later frames reuse the last check's value.
        /// </summary>
        long k = 0;

        private string _payinfo;
        public string Payinfo
        {
            get { return _payinfo; }
            set { _payinfo = value; }
        }

        public decimal returnPayAmt { get; set; }
        public string trade_status { get; set; }

        /// <summary>
        /// Reads one key through the Win32 profile API into a 255-character buffer; a missing key
        /// or file yields an empty string, because that is the default passed.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// Stores the parameters and the payment payload; nothing is sent until the Load handler
        /// runs.
        /// </summary>
        public FrmWaitFlb235(BankParm bankParm, string payinfo)
        {
            InitializeComponent();
            this.input = bankParm;
            _payinfo = payinfo;

            ret = new SelreNorMis.RetParam();
            ret.status = "03";
        }

        /// <summary>
        /// Only raises the shared cancel flags. The receive loop then stops, and the worker in Pay
        /// sends the 55 frame and reports Cancel, which closes the form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "正在尝试取消交易，请稍等...";
            Config.IsCancelPay = true;


            Config.CancelPay = true;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread once per 1000 ms interval, so countDown counts whole seconds.
            countDown++;
            DisplayLblMsg();
        }

        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            // The cancel button starts disabled, so it becomes usable from the sixth tick, about
            // six seconds in.
            if (countDown > 5)
            {
                btnExit.Enabled = true;
            }

            // The equality test means this fires on one tick only, tick timeout1 (60 by default);
            // receivedata then sends a single status frame carrying the current PayStatu.
            if (countDown == timeout1)
            {
                Config.PaypostStatu = true;
            }

        }


        private void FrmWaitFlb235_Load(object sender, EventArgs e)
        { // 初始化SerialPort对象
            // Shared flags are reset first, so a previous transaction's cancel or reply does not
            // end this one at once.
            Config.CancelPay = false;
            Config.PayStatu = false;
            Config.PaypostStatu = false;
            Closing = false;

            if (comm.IsOpen)
            {
                Closing = true;
                comm.Close();
            }

            // Defaults are overwritten by the ini values whenever the file exists, so a missing
            // COMPORT or BAUDRATE key gives an empty string rather than these defaults.
            string COMPORT = "COM1";
            string BAUDRATE = "9600";
            if (System.IO.File.Exists(Application.StartupPath + "\\bank235.ini"))
            {
                COMPORT = IniReadValue("COM", "COMPORT", Application.StartupPath + "\\bank235.ini");
                BAUDRATE = IniReadValue("COM", "BAUDRATE", Application.StartupPath + "\\bank235.ini");
                // A missing key gives an empty string from IniReadValue, and then the current
                // value is kept.
                int parsedTimeout;
                if (int.TryParse(IniReadValue("COM", "TIMEOUT1", Application.StartupPath + "\\bank235.ini"), out parsedTimeout))
                {
                    timeout1 = parsedTimeout;
                }
            }
            else
            {
                // Without the file the form closes before the port is opened, leaving Ret.status
                // at "03".
                MessageBox.Show("无本地银联接口配置端口文件bank235.ini.");
                if (comm.IsOpen)
                {
                    Closing = true;
                    comm.Close();
                }
                this.Close();
                return;
            }

            // RtsEnable raises the RTS line once the port is open; NewLine affects only
            // SerialPort's line-based methods, while frames here are written as raw bytes.
            comm.PortName = COMPORT;
            comm.BaudRate = Int32.Parse(BAUDRATE);
            comm.NewLine = "\r\n";
            comm.RtsEnable = true;

            //打开串口
            if (comm.IsOpen)
            {
                // An already open port is closed and reopened so that it uses the new name and
                // baud rate; any failure shows the exception text and closes the form.
                try
                {
                    comm.Close();
                    comm.Open();
 
                }
                catch (Exception ex)
                {
                    if (comm.IsOpen)
                    {
                        Closing = true;
                        comm.Close();
                    }
                    MessageBox.Show(ex.Message);
                    this.Close();
                    return;
                }
            }
            else
            {
                try
                {
                    comm.Open();
                }
                catch (Exception ex)
                {
                    if (comm.IsOpen)
                    {
                        Closing = true;
                        comm.Close();
                    }
                    MessageBox.Show(ex.Message);
                    this.Close();
                    return;
                }
            }

            GLog.WriteLog("连线检查");
            // Blocks the UI thread until the link check passes or the user declines to retry; only
            // a passed check lets the payment start.
            sendcheck();    //连接上之后检查连线是否正常
            if (datacheck)
            {
                GLog.WriteLog("连线检查成功");
                

            }
            else
            {
                if (comm.IsOpen)
                {
                    Closing = true;
                    comm.Close();
                }
                GLog.WriteLog("连线检查失败");
                this.Close();
                return;
            }

            // The timer starts only after a passed link check, so the elapsed time and the timeout
            // count from here.
            timer1.Enabled = true;

            // Only TransType.Pay starts a transaction; any other type leaves the form open with
            // the timer running and nothing sent.
            switch (input.TransType)
            {
                case TransType.Pay:

                    Pay(_payinfo, input, new Act(this.PayCallBack));

                    break;

                default:
                    break;
            }
        }

        public void Pay(string payinfo, BankParm input, Act callBackAction)
        {
            // A null callback is rejected before the worker starts, since the worker can report
            // its result only through it.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            Action<string> asyncAction = str =>
            {
                // Sends the payment frame built from the _payinfo field with a length field of 9.
                // It then blocks in receivedata until a reply arrives, CancelPay is set or the
                // port closes.
                senddata(_payinfo, 9);
                receivedata();

                // Spins until a flag changes. A caught reply has already set PayStatu, so this
                // normally passes once; if receivedata left because the port closed, it keeps
                // polling the shared flags.
                do
                {
                    if (Config.CancelPay)
                    {
                        // Cancel frame: payload 55 with length 3, covering 55, the closing 03 and
                        // the checksum after the header.
                        senddata("55 ",3);

                        callBackAction.Invoke((int)PayResult.Cancel, "取消交易！");
                        return;
                    }
                }
                while (!Config.PayStatu);
                // PayStatu is true here, so this answers the terminal with the status frame
                // carrying payload 03 30 30 before Success is reported.
                senddatastatu(Config.PayStatu);//如果没有取消交易，则回复正常返回即回复成功
                callBackAction.Invoke((int)PayResult.Success, "成功返回信息！");

            };

            // BeginInvoke queues the lambda on the thread pool and returns at once, so the Load
            // handler finishes and the form shows while the exchange runs.
            asyncAction.BeginInvoke("", null, null);
        }

        /// <summary>
        /// 支付回调函数
        /// </summary>
        /// <param name="result"></param>
        /// <param name="msg"></param>
        private void PayCallBack(int result, string msg)
        {
            // Guards against a callback after the form was closed or disposed.
            if (this.Created && !this.IsDisposed)
            {
                // Closing the port first, still on the worker thread, stops further serial access
                // before the UI work; on the marshalled second pass the port is already closed.
                if (comm.IsOpen)
                {
                    Closing = true;
                    comm.Close();
                }
                // Invoke reruns this method on the UI thread with the same arguments and waits for
                // it, since the labels, the timer and Close must be used on that thread.
                if (InvokeRequired)
                {
                    this.Invoke(new Act(this.PayCallBack), result, msg);
                    return;
                }

                // Success records status "0" and the reply payload hex; Cancel records "1" and the
                // message; any other result leaves Ret unchanged and the form open.
                if (result == (int)PayResult.Success)
                {
                    lblMsg.Text = msg;
                    ret.status = "0";
                    ret.Msg = results;
                    timer1.Enabled = false;
                    Close();
                }
                else if (result == (int)PayResult.Cancel)
                {
                    ret.status = "1";
                    ret.Msg = msg;
                    timer1.Enabled = false;
                    Close();
                 
                }
            }
        }


        /// <summary>
        /// Builds and writes one frame from a hex payload, putting lenth into the length field as
        /// given. Example with k = 1, payload "55 " and lenth 3: bytes 02 01 00 03 00 55 03, and
        /// the XOR checksum 0x56 is appended.
        /// </summary>
        protected void senddata(string ls_strin, int lenth)
        {
            try
            {
                // Drops any unread input and unsent output before the new frame, so earlier bytes
                // are not parsed as its reply.
                comm.DiscardInBuffer();
                comm.DiscardOutBuffer();
               
                 string  headstr;//帧头域
                 string  lenthstr;//帧长度域
                 List<byte> bytes = new List<byte>();//创建一个集合（列表）

                //将递增的4自 k换为高低位对消息发送序号重新进行赋值
                headstr = strConvert( Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));
                lenthstr = strConvert(Convert.ToInt64(lenth).ToString("x").PadLeft(4, '0'));

                ls_strin = "02 "  + headstr+ lenthstr + ls_strin + "03";

       
                 GLog.WriteLog("银联接口发送：" + ls_strin);


                // Each run of two hex digits, in either case, becomes one byte; characters that
                // are not hex digits are skipped.
                MatchCollection matches = Regex.Matches(ls_strin, @"(?i)[\da-f]{2}");

                foreach (Match match in matches)
                {//将匹配的十六进制，转化为十进制存储在lists集合中
                    bytes.Add(byte.Parse(match.Value, System.Globalization.NumberStyles.HexNumber));
                }
                {
                    //CRC校验
                    byte CRC = bytes[0];
                    // The checksum is the XOR of every byte from 02 through the closing 03 and is
                    // appended as the final byte.
                    for (int i = 1; i < bytes.Count; i++)
                    {
                        CRC ^= bytes[i];
                    }
                    bytes.Add(CRC);
                    comm.Write(bytes.ToArray(), 0, bytes.Count);
                }
 
            }

        catch (Exception ex)
            {




                // Any failure, including a closed port, is only logged; the caller gets no signal
                // and carries on to receivedata.
                GLog.WriteLog("异常1:"+ex.Message);


            }
        }


        /// <summary>
        /// Sends the length-5 status frame: payload 03 30 30 when the flag is true and 03 30 31
        /// when false. The parameter hides the data_1_catched field, so the caller's value picks
        /// the payload.
        /// </summary>
        protected void senddatastatu(bool data_1_catched)
        {
            try
            {
                comm.DiscardInBuffer();
                comm.DiscardOutBuffer();
                
                string headstr;//帧头域
                string lenthstr;//帧长度域
                List<byte> bytes = new List<byte>();//创建一个集合（列表）

                //将递增的4自 k换为高低位对消息发送序号重新进行赋值
                headstr = strConvert(Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));
                lenthstr = strConvert(Convert.ToInt64(5).ToString("x").PadLeft(4, '0'));
                string ls_strin;
                //传入的状态参数，如果为真则进行相应的回应
                if (data_1_catched == true)
                {
                     ls_strin = "02 " + headstr + lenthstr + "03 30 30 03";
                }
                else
                {
                     ls_strin = "02 " + headstr + lenthstr + "03 30 31 03";
 
                }

     

                MatchCollection matches = Regex.Matches(ls_strin, @"(?i)[\da-f]{2}");

                foreach (Match match in matches)
                {//将匹配的十六进制，转化为十进制存储在bytes集合中
                    bytes.Add(byte.Parse(match.Value, System.Globalization.NumberStyles.HexNumber));
                }
                {
                    //CRC校验
                    byte CRC = bytes[0];
                    for (int i = 1; i < bytes.Count; i++)
                    {
                        CRC ^= bytes[i];
                    }
                    bytes.Add(CRC);
                    comm.Write(bytes.ToArray(), 0, bytes.Count);
                }


            }

            catch (Exception ex)
            {




                GLog.WriteLog("异常2:" + ex.Message);


            }
        }


        /// <summary>
        /// Sends link-check frames (payload 88, length 3) and expects a reply whose first payload
        /// byte is 0x99, looping while the user chooses to retry. Each attempt increments k,
        /// writes, waits 400 ms and parses only what has arrived by then, so a slower reply counts
        /// as a failure. The result is left in datacheck; a closed port ends the loop without
        /// changing it.
        /// </summary>
        protected void sendcheck()
        {
            try
            {
                comm.DiscardInBuffer();
                comm.DiscardOutBuffer();

                long x = 0;//循环变量
                builder1 = new StringBuilder();



                // x = 0 means try again and x = 1 means stop; both a pass and a declined retry set
                // it to 1.
                while (x != 1)
                {
                    k = k + 1;//事件流水号进行自加1
                    try
                    {
                        if (comm.IsOpen == false)
                        {
                            break;
                        }
                       
                        string headstr;//帧头域
                        string lenthstr;//帧长度域

                        List<byte> bytes = new List<byte>();//创建一个集合（列表）
                        //将递增的4自 k换为高低位对消息发送序号重新进行赋值
                        headstr = strConvert(Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));

                        lenthstr = strConvert(Convert.ToInt64(0x03).ToString("x").PadLeft(4, '0'));
                        // With k = 1 this gives bytes 02 01 00 03 00 88 03, and the checksum
                        // appended below is 0x8B.
                        string strin = "02 " + headstr + lenthstr + "88" + " 03";

                        

                        

                        GLog.WriteLog("银联接口串口检查："+strin);

                     

                        MatchCollection matches = Regex.Matches(strin, @"(?i)[\da-f]{2}");

                        foreach (Match match in matches)
                        {//将匹配的十六进制，转化为十进制存储在lists集合中
                            bytes.Add(byte.Parse(match.Value, System.Globalization.NumberStyles.HexNumber));
                        }
                        {
                            //CRC校验
                            byte CRC = bytes[0];
                            for (int i = 1; i < bytes.Count; i++)
                            {
                                CRC ^= bytes[i];
                            }

                            bytes.Add(CRC);
                            comm.Write(bytes.ToArray(), 0, bytes.Count);
                            // Only bytes already buffered after this pause are read; nothing waits
                            // for more.
                            Thread.Sleep(400);//连线检查快些出结果
                            int n = comm.BytesToRead; //获得串口接收数
                            byte[] buf = new byte[n];  //声明一个缓冲区,用来存放串口接收数据
                            received_count += n;    //累计接收字节数
                            comm.Read(buf, 0, n);   //串口读取接收数据

                            List<byte> binaryData1;
                            binaryData1 = new List<byte>(4096); //默认分配4096字节的内存空间

                            binaryData1.AddRange(buf); //先把新数据添加进来


                            GLog.WriteLog("检查串口返回：" + ToHexString(buf));

                            string types = "";

                            // Frames are parsed from the start. Bytes 3 and 4 hold the length, low
                            // byte first, and a frame spans len + 5 bytes, the last being the XOR
                            // of all before it. For example, 02 01 00 03 00 99 03 CRC has len 3
                            // and a total of 8 bytes.
                            while (binaryData1.Count >= 8)
                            {
                                if (binaryData1[0] == 0x02)
                                {



                                    int z2 = binaryData1[4];
                                    int z3 = binaryData1[3];
                                    int len = z2 * 256 + z3;  //帧长度的计算
                                    if (binaryData1.Count < len + 5)
                                        break; //内容不足,需继续接收

                                    //检验CRC
                                    byte frameCRC = 0;
                                    for (int n2 = 0; n2 < len + 4; n2++)
                                    {
                                        frameCRC ^= binaryData1[n2];
                                    }
                                    // A bad checksum drops the whole claimed frame, and parsing
                                    // continues with whatever follows.
                                    if (frameCRC != binaryData1[len + 4])  // 非法的数据包
                                    {
                                        binaryData1.RemoveRange(0, len + 5); //丢弃错包
                                    }
                                    else
                                    {
                                        byte[] checkData = new byte[4096];
                                        binaryData1.CopyTo(0, checkData, 0, len + 5); //从缓存中拷贝一条完整数据包到 接收容器
                                        // Only the first payload byte, at index 5, is kept as the
                                        // reply type. Clearing the copy then ends the loop, so any
                                        // later frame in the same read is ignored.
                                        types = checkData[5].ToString("X2");
                                        binaryData1.Clear(); //删除缓存数据
                                        comm.DiscardOutBuffer();//丢弃来自串口的数据。
                                        comm.DiscardInBuffer();//丢弃来自串口的数据。
                                    }
                                }
                                else
                                    binaryData1.RemoveAt(0); //丢弃错包

                            }

                            // No frame, a bad frame or a type other than 99 all count as a failed
                            // check, and the user chooses between another attempt and giving up.
                            if (types != "99")
                            {
                                datacheck = false;
                                DialogResult k1 = MessageBox.Show("连线出现异常，请确认是否重试？", "提示"
                                                           , MessageBoxButtons.YesNo
                                                           , MessageBoxIcon.Question);
                                if (k1 == DialogResult.Yes)
                                {
                                    //重发连线检查
                                    x = 0;

                                }
                                else
                                {
                                    x = 1;
                                }
                                // continue re-tests x, so Yes sends a fresh frame with the next
                                // sequence number.
                                continue;

                            }


                            x = x + 1;
                            datacheck = true;
                            continue;


                        }
                    }

                    catch (Exception ex)
                    {
                        // Exceptions inside an attempt get the same retry prompt, with the
                        // exception text put in front.
                        datacheck = false;
                      
                        DialogResult k2 = MessageBox.Show(ex.Message + "连线出现异常，请确认是否重试？", "提示"
                                                        , MessageBoxButtons.YesNo
                                                        , MessageBoxIcon.Question);

                        if (k2 == DialogResult.Yes)
                        {
                            //重发连线检查
                            x = 0;

                        }
                        else
                        {
                            x = 1;
                        }
                        continue;

                    }
                }

            }

            catch (Exception ex)
            {
                // Reached only for failures outside the attempt loop, such as when discarding the
                // port buffers throws; these are logged without a prompt.
                datacheck = false;
                GLog.WriteLog(ex.Message);
            }
        }


        /// <summary>
        /// Polls the port in a tight loop on the worker thread until a valid reply is parsed,
        /// CancelPay is set or the port closes. Each pass reads whatever bytes are waiting, even
        /// none, adds them to buffer and parses frames as sendcheck does. A valid non-ACK frame
        /// stores its payload hex in results and sets data_1_catched and Config.PayStatu, which
        /// lets the worker in Pay finish.
        /// </summary>
        protected void receivedata()
        {

            if (Closing) return;//如果正在关闭，忽略操作，直接返回，尽快的完成串口监听线程的一次循环
            int stepstatus = 0;//交易结果只回应一次
            while ((data_1_catched == false) && (Config.CancelPay == false)) //数据未收到跳过，收到则跳出收数据
            {
                try
                {   //处理数据接收显示
              
                    if (comm.IsOpen == false)
                    {
                        break;
                    }

                    // Once the timer reaches timeout1, a status frame carrying the current
                    // PayStatu, which is false unless a reply was caught, is sent one time.
                    if (Config.PaypostStatu == true ) 
                    {
                        if (stepstatus == 0)
                        {
                            stepstatus = 1;
                            senddatastatu(Config.PayStatu);
                        }
                    }

                    binary_data_1 = new byte[4096];//直接将数组清空重新分配


                    Listening = true;//设置标记，说明我已经开始处理数据，一会儿要使用系统UI的。

                    // BytesToRead may be 0, in which case an empty read is made and the loop goes
                    // straight round again.
                    int n = comm.BytesToRead; //获得串口接收数
                    byte[] buf = new byte[n];  //声明一个缓冲区,用来存放串口接收数据
                    received_count += n;    //累计接收字节数
                    comm.Read(buf, 0, n);   //串口读取接收数据
                    buffer.AddRange(buf); //先把新数据添加进来

                    GLog.WriteLog("检查串口返回：" + ToHexString(buf));
                     



                    while (buffer.Count >=8)
                    {
                        if (comm.IsOpen == false)
                        {
                            break;
                        }

                        if (buffer[0] == 0x02)
                        {
                            int z2 = buffer[4];
                            int z3 = buffer[3];
                            int len = z2 * 256 + z3;  //帧长度的计算
                            // A length of 3 marks an ACK. The whole eight-byte ACK frame is
                            // removed here, and any following frame is handled on a later pass.
                            if (len == 3)//ACK帧数据处理
                            {
                                buffer.RemoveRange(0, len + 5);//去掉整个ACK帧
                                break;
                            }
                            if (buffer.Count < len + 5)
                                break; //内容不足,需继续接收

                            //检验CRC
                            byte CRC = 0;
                            for (int n2 = 0; n2 < len + 4; n2++)
                            {
                                CRC ^= buffer[n2];
                            }
                            if (CRC != buffer[len + 4])  // 非法的数据包
                            {
                                buffer.RemoveRange(0, len + 5); //丢弃错包
                            }
                            else
                            {
                                buffer.CopyTo(0, binary_data_temp, 0, len + 5); //从缓存中拷贝一条完整数据包到 接收容器
                                string types = "";
                                // This k is a local that hides the sequence-number field; it
                                // covers indices 5 to len + 2, the payload without the closing 03
                                // and the checksum. With len 5 and bytes 03 30 30 03 CRC after the
                                // header, types becomes "033030".
                                for (int k = 5; k < len + 3; k++)
                                {
                                    types += binary_data_temp[k].ToString("X2");
                                }

                                GLog.WriteLog("银联接口返回：" + types);


                                // Clearing the buffer and both port buffers drops anything after
                                // this frame, so only the first valid reply counts.
                                buffer.Clear(); //删除缓存数据
                                comm.DiscardOutBuffer();//丢弃来自串口的数据。
                                comm.DiscardInBuffer();//丢弃来自串口的数据。
                                //触发条件标志变量
                                results = types;
                                data_1_catched = true;
                                Config.PayStatu = true;
                            }
                        }
                        else
                            buffer.RemoveAt(0); //丢弃错包






                    }



                    if (data_1_catched == true)
                    {
                        break;
                    }

                }
                catch (Exception ex)
                {
                    // An exception, for example from a port closed by PayCallBack, is logged and
                    // the loop goes round again while its conditions hold; the comm.IsOpen test at
                    // the top then ends it.
                    data_1_catched = false;
                    GLog.WriteLog(ex.Message);
                }
                finally
                {
                    Listening = false;//我用完了，ui可以关闭串口了。
                }
            }
            Listening = false;//我用完了，ui可以关闭串口了。
        }
        /// <summary>
        /// 字节数组转16进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] bytes) // 0xae00cf => "AE00CF"
        {
            // A null array gives an empty string; each byte becomes two upper-case hex digits.
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));

                }
                hexString = strB.ToString();
            }
            return hexString;


        }

        //把字符串高低位转换(通讯用高八位在前，低八位在后)
        private static string strConvert(string strValue)
        {
            // Reverses the order of two-character pairs and adds a space after each, turning
            // big-endian hex text into the low-byte-first form sent on the wire. Example: "0009"
            // gives "09 00 ".
            int a = strValue.Length;
            string strReturn = string.Empty;
            for (int i = 0; i < a / 2; i++)
            {
                strReturn += strValue.Substring(a - 2 * (i + 1), 2) + " ";
            }

            return strReturn;
        }

    }


}
