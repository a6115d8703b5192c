/*
 * Drives a card payment terminal over a serial port. Connection closes and reopens the port and
 * sends a fixed handshake frame; Pay sends a payment frame that carries the amount. Both then poll
 * shared fields that the DataReceived handler fills from the port. Each outgoing frame is STX,
 * then ASCII digit bytes, then ETX, then an XOR check byte from findLost. A background thread
 * running ComputeOutTime or PayOutTime sets a stop flag after 2 or 60 seconds to end the polling
 * loop. Replies are read at fixed byte offsets through GetValue, and the two-character code at
 * offset 7 is "00" on success. SendCommand gives a synchronous write-then-read path. While it runs
 * it raises ReceiveEventFlag, so the event handler and two of the send overloads do nothing.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using Evmetor.Client.WinApps.POS.Common;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Pos.API
{
    /// <summary>
    /// 巴富特 S90 pos
    /// </summary>
    public class BF_S90
    {

        #region 公共静态属性
        /// <summary>
        /// Built once when the type is initialized. The constructor is public, so callers can still
        /// create more instances, each with its own SerialPort.
        /// </summary>
        private static readonly BF_S90 instance = new BF_S90();

        #endregion

        #region 保存串口配置信息
        private string _protName;
        private int _BaudRate;
        private Parity _Parity;
        private int _DataBits;
        private StopBits _StopBits;
        private int _ReadTimeout;
        #endregion
        /// <summary>
        /// Timer thread shared by Connection and Pay. PayOutTime acts only while it is still the
        /// thread stored here.
        /// </summary>
        Thread computeTime;
        /// <summary>
        /// Stop flags that the polling loops in Connection and Pay wait on; the timer threads set
        /// them.
        /// </summary>
        private bool isStopReceive;
        private bool isStopPayReceive;
        /// <summary>
        /// Number of reply bytes Pay has gathered so far, kept equal to ReceiveData.Length; 0 means
        /// nothing has arrived yet.
        /// </summary>
        private int Payresult;


        #region 公共类型属性

        /// <summary>
        /// 获取或设置串口号
        /// </summary>
        public string PortName
        {
            // Each getter reads the live SerialPort value. Each setter writes to the port and also
            // keeps a copy in the matching underscore field.
            get { return serialPort.PortName; }
            set
            {
                serialPort.PortName = value;
                _protName = value;
            }
        }

        /// <summary>
        /// 获取或设置串口号波特率
        /// </summary>
        public int BaudRate
        {
            get { return serialPort.BaudRate; }
            set
            {
                serialPort.BaudRate = value;
                _BaudRate = value;
            }
        }

        /// <summary>
        /// 获取或设置串口奇偶校验检查协议
        /// </summary>
        public Parity Parity
        {
            get { return serialPort.Parity; }
            set
            {
                serialPort.Parity = value;
                this._Parity = value;
            }
        }

        /// <summary>
        /// 获取或设置串口的数据位
        /// </summary>
        public int DataBits
        {
            get { return serialPort.DataBits; }
            set
            {
                serialPort.DataBits = value;
                _DataBits = value;
            }
        }

        /// <summary>
        /// 获取或设置串口的停止位
        /// </summary>
        public StopBits StopBits
        {
            get { return serialPort.StopBits; }
            set
            {
                serialPort.StopBits = value;
                this._StopBits = value;
            }
        }

        /// <summary>
        /// 获取或设置读取的超时时间
        /// </summary>
        public int ReadTimeout
        {
            get { return serialPort.ReadTimeout; }
            set
            {
                serialPort.ReadTimeout = value;
                _ReadTimeout = value;
            }
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 获取串行端口
        /// </summary>
        public SerialPort serialPort;
        #endregion


        #region 构造函数
        /// <summary>
        /// The SerialPort exists from construction on, so the property setters can be called before
        /// Open.
        /// </summary>
        public BF_S90()
        {
            LoadSerialPort();
        }
        #endregion

        #region 析构函数
        /// <summary>
        /// Closes the port if it is still open when the object is collected.
        /// </summary>
        ~BF_S90()
        {
            Close();
        }
        #endregion
       
       

        #region 加载配置信息到串行端口
        private void LoadSerialPort()
        {

            serialPort = new System.IO.Ports.SerialPort();
            serialPort.Handshake = System.IO.Ports.Handshake.None;
            // Raises RTS with handshaking off. Port name, baud rate and framing are set later
            // through the properties.
            serialPort.RtsEnable = true;
            // Replies reach Pay and Connection only through this handler, which SerialPort raises
            // on a secondary thread.
            serialPort.DataReceived
                += new System.IO.Ports.SerialDataReceivedEventHandler(DataReceived);
            
           
        }
        #endregion

        #region 发送数据
        /// <summary>
        /// Unlike the other two overloads, this one ignores ReceiveEventFlag and does not check
        /// IsOpen, so on a closed port Write throws to the caller.
        /// </summary>
        public void SendData(byte[] data)
        {

            try
            {
                //清空缓存数据
                serialPort.DiscardInBuffer();
                serialPort.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Writes a command and sizes the reply buffer from BytesToRead once the reply has started,
        /// waiting up to Overtime 50 ms polls for it to start.
        /// </summary>
        public int SendCommand(byte[] SendData,ref byte[] ReceiveData, int Overtime)
        {
            // Both wait loops share TimeCount, so Overtime limits their combined number of 50 ms
            // polls. For example, Overtime 20 allows about one second after the first 50 ms pause.
            int TimeCount=0, ReadOutCount=0;
            int maxsize= 0;
            if (serialPort.IsOpen)
            {
                try
                {
                    // Stays raised for the whole exchange so that DataReceived returns at once and
                    // leaves the reply in the buffer for this method. It is cleared on both the
                    // normal path and the exception path.
                    this.ReceiveEventFlag = true;
                    //清空缓存数据
                    serialPort.DiscardInBuffer();
                    serialPort.Write(SendData, 0, SendData.Length);
                    System.Threading.Thread.Sleep(50);
                    TimeCount = 0;

                    ReadOutCount = 0;
                    maxsize = 0;
                    maxsize = serialPort.BytesToRead;
                    while (maxsize == 0 && TimeCount++ < Overtime)
                    {
                        System.Threading.Thread.Sleep(50);
                        maxsize = serialPort.BytesToRead;
                    }
                    // The buffer takes the byte count seen at the first non-empty poll, or zero if
                    // nothing arrived. That many bytes are already waiting, so the next loop
                    // usually exits on its first check, and bytes that arrive later stay in the
                    // port buffer.
                    ReceiveData = new byte[maxsize];
                    while (TimeCount++ < Overtime)
                    {
                        
                        if (serialPort.BytesToRead >= ReceiveData.Length)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(50);
                    }
                    // Reads up to the buffer length. The return value is the number of bytes
                    // actually read.
                    if (serialPort.BytesToRead >= ReceiveData.Length)
                    {
                        ReadOutCount = serialPort.Read(ReceiveData, 0, ReceiveData.Length);
                    }
                    else
                    {
                        ReadOutCount = serialPort.Read(ReceiveData, 0, serialPort.BytesToRead);
                    }
                    this.ReceiveEventFlag = false;
                    return ReadOutCount;
                }
                catch (Exception ex)
                {
                    this.ReceiveEventFlag = false;
                    throw ex;
                }
            }
            else
            {
                // -1 separates a closed port from a reply of zero bytes.
                return -1;
            }
        }
        #endregion

        #region 发送
        /// <summary>
        /// Does nothing while SendCommand is waiting for a reply or when the port is closed.
        /// </summary>
        public void SendData(string data)
        {
            if (ReceiveEventFlag)
            { return; }
            if (serialPort.IsOpen)
            {
                serialPort.Write(data);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Same two guards as the string overload.
        /// </summary>
        public void SendData(byte[] data, int offset, int count)
        {
            if (ReceiveEventFlag)
            { return; }
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, offset, count);
            }
        }
        #endregion



        #region 串口数据事件


        public event PortDataReceivedEventHandle Received;

        /// <summary>
        /// True while SendCommand owns the port. DataReceived and the two guarded SendData
        /// overloads check it.
        /// </summary>
        public bool ReceiveEventFlag = false;
        /// <summary>
        /// 数据接收先存储到这里，发送数据时候临时存储到ReceiveData
        /// </summary>
        public byte[] eventData = new byte[0];

        /// <summary>
        /// 数据接收事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (ReceiveEventFlag)
            { return; }

            // Read errors are swallowed, so a failed read just leaves the waiting loop with no new
            // data.
            try
            {
                // The 500 ms pause lets more of the reply reach the buffer, so one event tends to
                // pick up more of the frame.
                System.Threading.Thread.Sleep(500);
                byte[] dataReceives = new byte[0];
                dataReceives = new byte[this.serialPort.BytesToRead];
                this.serialPort.Read(dataReceives, 0, dataReceives.Length);
                if (this.Received != null)
                {
                    this.Received(sender, new PortDataReciveEventArgs(dataReceives));
                }
                // eventData holds only the latest chunk. Pay appends each chunk into ReceiveData,
                // while Connection copies only the latest one.
                eventData = dataReceives;
            }
            catch (Exception)
            {
            }
        }
       

        
        /// <summary>
        /// Reply bytes gathered by Pay or copied by Connection, then read at fixed offsets.
        /// </summary>
        private byte[] ReceiveData = new byte[0];
        /// <summary>
        /// Spins, comparing DateTime.Now with the start time, until `time` seconds have passed. It
        /// then sets isStopReceive, which ends the loop in Connection; Connection passes 2.
        /// </summary>
        private void ComputeOutTime(object time)
        {
            int outtime = Convert.ToInt32(time);
            try
            {
                DateTime begin = DateTime.Now;
                double TotalSeconds = 0;
                while (TotalSeconds < outtime)
                {
                    TotalSeconds = (DateTime.Now - begin).TotalSeconds;
                }
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                this.isStopReceive = true;
                computeTime.Abort();
                computeTime = null;
            }


        }

        /// <summary>
        /// Same timing loop as ComputeOutTime, but it stops Pay's wait instead of Connection's.
        /// </summary>
        private void PayOutTime(object time)
        {
            int outtime = Convert.ToInt32(time);
            try
            {
                DateTime begin = DateTime.Now;
                double TotalSeconds = 0;
                while (TotalSeconds < outtime)
                {
                    TotalSeconds = (DateTime.Now - begin).TotalSeconds;
                }
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                // Setting isStopPayReceive ends the wait loop in Pay after `time` seconds, here
                // 60; a timer left over from an earlier Pay does nothing.
                if (computeTime == Thread.CurrentThread)
                {
                    this.isStopPayReceive = true;
                    computeTime.Abort();
                    computeTime = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="Amount">付款金额</param>
        /// <param name="MsgStr">返回信息</param>
        /// <returns></returns>
        public BF_S90Data Pay(decimal Amount, out string MsgStr)
        {
            BF_S90Data BF_90 = new BF_S90Data();
            // All receive state is reset before sending, so bytes from an earlier exchange are not
            // counted toward this reply.
            ReceiveData = new byte[0];
            Payresult = 0;
            isStopReceive = false;
            this.eventData = new byte[0];
            this.isStopPayReceive = false;
            computeTime = null;
            // Sets the port read timeout to 60 s. The reply itself is collected through events and
            // the loop below.
            this.ReadTimeout = 60000;
            List<byte> cmd = new List<byte>();
            cmd.Add(0x02);           //STX
            cmd.Add(0x30);           //30
            cmd.Add(0x31);           //31
            cmd.Add(0x30);           //30
            cmd.Add(0x30);           //30
            cmd.Add(0x31);           //31
            cmd.Add(0x32);           //32
            // The amount is sent in cents as a 12-digit ASCII field padded with zeros. For 12.34,
            // money is 1234 (four digits), so eight 0x30 bytes come before the bytes of "1234".
            // Convert.ToInt64 rounds fractional cents to the nearest integer, with ties going to
            // even. A value longer than 12 digits gets no padding and makes the field longer.
            long money = Convert.ToInt64(Amount * 100);
            int moneyCount = money.ToString().Length;  //支付金额,12个字段不够的补零
            int fillCount = 12 - moneyCount;
            for (int i = 0; i < fillCount; i++)
            {
                cmd.Add(0x30);

            }
            money = Convert.ToInt64(Amount * 100);
            byte[] paymoney = NByteToString(money.ToString());
            cmd.AddRange(paymoney);
            cmd.Add(0x03);  //传送控制性码;ETX
            // The check byte is the XOR of every byte from STX through ETX.
            byte findlos = findLost(cmd.ToArray());
            cmd.Add(findlos);//查错检查码

            // The hex-string round trip gives back the same bytes the list held.
            string sendTStr = ByteToString(cmd.ToArray());
            cmd.Clear();
            cmd.AddRange(StringToByte(sendTStr));
            List<byte> outputlist = new List<byte>();
            // Pay does not open the port itself, so Connection or Open must have run first or
            // Write throws.
            SendData(cmd.ToArray());
            if(this.Payresult == 0)
            {
                // Starts the 60-second timer. When it fires, the loop below exits even if no full
                // reply has come.
                computeTime = new Thread(() => PayOutTime(60));
                computeTime.IsBackground = true;
                computeTime.Start();
            }
            else
            {
                this.isStopPayReceive = true;
            }

            /////////////延迟60秒 等待刷卡结果
            while (!isStopPayReceive)
            {
                // The loop also ends once 92 bytes, or exactly 19 bytes, have been gathered.
                if (Payresult >= 92||Payresult== 19)
                { break; }
                // Exchange swaps in an empty array atomically, so a chunk that DataReceived writes
                // between the read and the reset is not lost.
                byte[] chunk = Interlocked.Exchange(ref this.eventData, new byte[0]);
                int len = chunk == null ? 0 : chunk.Length;
                // Each chunk is taken once and appended to what was received before it.
                if (len > 0)
                {
                    outputlist = new List<byte>();
                    outputlist.AddRange(this.ReceiveData);
                    outputlist.AddRange(chunk);
                    this.ReceiveData = outputlist.ToArray();
                    Payresult = this.ReceiveData.Length;
                }
                // The loop polls without sleeping until data arrives, the byte limit is reached or
                // the timer stops it.
                if (Payresult == 0)
                { continue; }
                if (Payresult >= 92) { break; }


            }
            // Drops any chunk that arrived after the loop ended, so the next exchange starts
            // empty.
            this.eventData = new byte[0];

            if (Payresult > 0)
            {
                #region 刷卡状态返回消息
                outputlist = new List<byte>();
                // A reply that arrives without its leading STX gets one added, so the offsets
                // below line up in both cases.
                if (ReceiveData[0] != 0x02)//STX
                {
                    outputlist.Add(0x02);
                    outputlist.AddRange(ReceiveData);
                }
                else
                {
                    outputlist.AddRange(ReceiveData);//输出长度
                }

                ////////////
                GetValue(outputlist, 1, 2);

                int answer_msg_length;
                // Four length digits start at offset 3. If they do not parse, the length is 0.
                int.TryParse(GetValue(outputlist, 3, 4), out answer_msg_length);//长度
                ////////////
                string answer_cmd = GetValue(outputlist, 7, 2);
                //刷卡应答成功 00
                if (answer_cmd == "00")
                {
                    // The fields are read from outputlist, which always starts with STX.
                    List<byte> list = new List<byte>(outputlist);

                    //POSID
                    string MerchantNum = GetValue(list, 9, 15);

                    //SN
                    string TerminalNum = GetValue(list, 24, 8);

                    //参考号
                    string ReferenceNum = GetValue(list, 32, 12);

                    //卡号
                    string Userid = GetValue(list, 44, 20);

                    //金额
                    string paymoneystr = GetValue(list, 64, 12);
                    // The amount field is in cents, so "000000001234" becomes 12.34. An empty
                    // field, as in a reply too short to hold it, leaves 0.
                    decimal paymoneyValue = 0M;
                    if (!string.IsNullOrEmpty(paymoneystr))
                    {
                        paymoneyValue = Convert.ToDecimal(paymoneystr) / 100;
                    }

                    //日期
                    string TradingDatestr = GetValue(list, 76, 14);
                    DateTime TradingDate = new DateTime();
                    if (!string.IsNullOrEmpty(TradingDatestr))
                    {
                        // A date field that is present but does not match yyyyMMddHHmmss makes
                        // ParseExact throw out of Pay. An empty field leaves DateTime's default
                        // value.
                        TradingDate = DateTime.ParseExact(TradingDatestr, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);
                    }

                    BF_90.ReferenceNum = ReferenceNum;
                    BF_90.CardNum = Userid;
                    BF_90.PayMoney = paymoneyValue;
                    BF_90.TradingDate = TradingDate;
                    BF_90.MerchantNum = MerchantNum;
                    BF_90.TerminalNum = TerminalNum;
                    // The last field ends before index 90. A reply under 92 bytes is still
                    // reported as paid, with a note that part of the data was not received.
                    if (list.Count < 92)
                    {
                        MsgStr = "付款成功，但数据接收缺失，不影响收银";
                    }
                    else
                    {
                        MsgStr = "付款成功";
                    }
                    // Resetting Payresult matters because Connection starts its timer only when it
                    // is 0.
                    Payresult = 0;
                    return BF_90;
                }
                else
                {
                    // A length field of "0010" gives 8 bytes of message text here. An unparsed
                    // length gives a negative count, and GetValue then returns an empty string.
                    MsgStr = GetValue(outputlist, 9, answer_msg_length - 2);
                    Payresult = 0;
                    return null;
                }
                #endregion
            }
            else
            {
                List<byte> list = new List<byte>();
                list.AddRange(ReceiveData);
                // Nothing was received on this path, so GetValue on the empty list returns an
                // empty string and the timeout message is used.
                MsgStr = GetValue(list, 0, list.Count);
                if (string.IsNullOrEmpty(MsgStr)) MsgStr = "等待POS机返回超时，请重试";
                return null;
            }
        }

        #region 连接POS机
        /// <summary>
        /// Returns true only when the handshake reply code is "00". Otherwise MsgStr gets the
        /// device's message or a failure text.
        /// </summary>
        public bool Connection(ref string MsgStr)
        {
            //重新连接时初始化
            Close();
            ReceiveData = new byte[0];
            isStopReceive = false;
            this.eventData = new byte[0];
            isStopReceive = false;

            // Sets the port read timeout to 2 s. The reply still arrives through DataReceived.
            this.ReadTimeout = 2000;
            List<byte> cmd = new List<byte>();
            cmd.Add(0x02);           //STX
            cmd.Add(0x39);  //99
            cmd.Add(0x39);
            cmd.Add(0x30);
            cmd.Add(0x30);
            cmd.Add(0x30);
            cmd.Add(0x30);
            cmd.Add(0x03);  //传送控制性码;ETX
            byte findlos = findLost(cmd.ToArray());
            cmd.Add(findlos);//查错检查码

            string sendTStr = ByteToString(cmd.ToArray());
            cmd.Clear();
            cmd.AddRange(StringToByte(sendTStr));
            Open();
            int valuecount = 0;
            SendData(cmd.ToArray());
            if(Payresult== 0)
            {
                computeTime = new Thread(() => ComputeOutTime(2));
                computeTime.IsBackground = true;
                computeTime.Start();

            }
            else
            {
                this.isStopReceive = true;
            }

            // Each pass copies the latest chunk from eventData. Once 23 or more bytes are seen it
            // stops copying but keeps spinning until isStopReceive is set, so when the timer runs
            // Connection waits the full 2 seconds.
            while (!isStopReceive)
            {
                if (valuecount >= 23 )
                { continue; }
                valuecount = this.eventData == null ? 0:this.eventData.Length;
                // Only the most recent chunk is kept here, whereas Pay appends chunks.
                this.ReceiveData = this.eventData;
                if (isStopReceive)
                { break; }
            }
            this.eventData = new byte[0];

            // valuecount is the length of the last chunk copied; zero means no reply came within
            // the wait.
            if (valuecount > 0)
            {
                List<byte> outList = new List<byte>(ReceiveData);
                //STX
                GetValue(outList, 1, 2);
                int answer_msg_length;
                int.TryParse(GetValue(outList, 3, 4), out answer_msg_length);//长度
                string msgResult = GetValue(outList, 7, 2);

                if (msgResult == "00")
                {
                    return true;
                }
                else
                {
                    // On an error code, the message text is answer_msg_length - 2 bytes from
                    // offset 9.
                    MsgStr = GetValue(outList, 9, answer_msg_length - 2);
                    return false;
                }
            }
            else
            {
                MsgStr = "连接POS机失败，请检查参数设置或者线路并重试";
                return false;
            }
        }
        #endregion

        #region 打开串口
        /// <summary>
        /// Does nothing when the port is already open. Exceptions from SerialPort.Open reach the
        /// caller.
        /// </summary>
        public void Open()
        {
            try
            {
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 关闭串口
        public void Close()
        {
            if (serialPort.IsOpen)
                serialPort.Close();
        }
        #endregion

        #region 串口是否打开
        public bool IsOpen()
        {
            return serialPort.IsOpen;
        }
        #endregion

        /// <summary>
        /// Copies count bytes starting at index, decodes them with the default encoding and trims
        /// the result. A range past the end, or a zero or negative count, gives an empty string
        /// because the exception is swallowed. That is how missing fields in a short reply become
        /// empty.
        /// </summary>
        private string GetValue(List<byte> outList, int index, int count)
        {
            string value = "";
            try
            {
                byte[] bytes = new byte[count];
                outList.CopyTo(index, bytes, 0, count);
                value = Byte_To_Str(bytes).Trim();
            }
            catch { }
            return value;
        }

        #region 查看校验字符串

        /// <summary>
        /// Maps the five label strings to Parity values. Any other value, null included, gives
        /// Parity.None.
        /// </summary>
        private Parity GetParity(string parity)
        {
            switch (parity)
            {
                case "无":
                    return Parity.None;
                case "偶":
                    return Parity.Even;
                case "标志":
                    return Parity.Mark;
                case "奇":
                    return Parity.Odd;
                case "空":
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }
        #endregion

        #region 字节与字符串互相转换
        /// <summary>
        /// The hex round trip leaves the bytes unchanged. The text is decoded with
        /// Encoding.Default, the machine's default code page.
        /// </summary>
        private string Byte_To_Str(byte[] InBytes)
        {
            string StringOut = ByteToString(InBytes);
            byte[] ByteValue = StringToByte(StringOut);
            return System.Text.Encoding.Default.GetString(ByteValue);
        }
        /// <summary>
        /// Formats the bytes as space-separated two-digit uppercase hex, so {0x02, 0x30} gives "02
        /// 30" and an empty array gives "".
        /// </summary>
        private string ByteToString(byte[] InBytes)
        {
            string StringOut = "";
            foreach (byte InByte in InBytes)
            {
                StringOut = StringOut + String.Format("{0:X2}", InByte) + " ";
            }
            return StringOut.Trim();
        }
        /// <summary>
        /// Parses space-separated hex pairs back into bytes. An empty string splits into one empty
        /// entry, which byte.Parse rejects with FormatException.
        /// </summary>
        private byte[] StringToByte(string InString)
        {
            string[] ByteStrings;
            ByteStrings = InString.Split(" ".ToCharArray());
            byte[] ByteOut = new byte[ByteStrings.Length];
            for (int i = 0; i <= ByteStrings.Length - 1; i++)
            {
                ByteOut[i] = byte.Parse(ByteStrings[i], System.Globalization.NumberStyles.HexNumber);
            }
            return ByteOut;
        }

        /// <summary>
        /// Returns the ASCII bytes of the string, so "1234" gives 0x31 0x32 0x33 0x34.
        /// </summary>
        private byte[] NByteToString(string InString)
        {
            byte[] ByteOut = System.Text.Encoding.ASCII.GetBytes(InString);
            string StringOut = ByteToString(ByteOut);

            return StringToByte(StringOut);
        }
        /// <summary>
        /// 计算找错码，找出每个Byte[]集合的异或值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private byte findLost(byte[] list)
        {
            // XOR of all the bytes: order does not matter, and an empty array gives 0x00. For
            // example, 0x02 and 0x03 together give 0x01.
            byte temp = 0x00;
            for (int i = 0; i < list.Length; i++)
            {
                temp ^= list[i];
            }
            return temp;
        }

        #endregion

    }



}
