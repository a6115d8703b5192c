/*
 * Drives a card payment terminal over a serial port. Connection and Pay each build a frame of
 * ASCII digits between STX and ETX, add an XOR check byte, send it, and then poll for the reply
 * that DataReceived collects in the background. After each serial event, DataReceived waits, reads
 * every byte present, raises Received and replaces eventData. Pay appends these bursts, while
 * Connection copies only the latest one. A background timer thread ends each wait by setting a
 * stop flag after 60 s for Pay or 2 s for Connection. SendCommand is a separate synchronous path
 * that sets ReceiveEventFlag so the event handler leaves its reply alone.
 */
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Pay.AliPay.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Pos.API
{
   /// <summary>
   /// Carries the bytes of one read burst to Received subscribers; DataReceived creates one for
   /// each burst it reads.
   /// </summary>
   public  class PortDataReciveEventArgs : EventArgs
    {
        private byte[] data;

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public PortDataReciveEventArgs()
        {
            data = null;
        }
        /// <summary>
        /// 有参构造函数
        /// </summary>
        /// <param name="data">数据</param>
        public PortDataReciveEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    /// <summary>
    /// The wait flags and buffers are instance fields shared by the calling thread, the
    /// DataReceived handler and the timer thread, so overlapping Pay or Connection calls on one
    /// instance would share them.
    /// </summary>
    public class BF_S90
    {
        private string _protName;
        private int _BaudRate;
        private Parity _Parity;
        private int _DataBits;
        private StopBits _StopBits;
        private int _ReadTimeout;
        public event PortDataReceivedEventHandle Received;
        /// <summary>
        /// Each setting property reads from the SerialPort and writes both to the port and to a
        /// private mirror field; SerialPort itself rejects a PortName change while the port is
        /// open.
        /// </summary>
        public string PortName
        {
            get { return this.serialPort.PortName; }
            set { this.serialPort.PortName = value; _protName = value; }
        }
        public int BaudRate
        {
            get { return this.serialPort.BaudRate; }
            set { this.serialPort.BaudRate = value; _BaudRate = value; }
        }

        public Parity Parity
        {
            get { return this.serialPort.Parity; }
            set { this.serialPort.Parity = value; _Parity = value; }
        }

        public int DataBits
        {
            get { return this.serialPort.DataBits; }
            set { this.serialPort.DataBits = value; _DataBits = value; }
        }
        public StopBits StopBits
        {
            get { return this.serialPort.StopBits; }
            set { this.serialPort.StopBits = value; _StopBits = value; }
        }

        public int ReadTimeout
        {
            get { return serialPort.ReadTimeout; }
            set { this.serialPort.ReadTimeout = value; _ReadTimeout = value; }
        }
        private static readonly BF_S90 instance = new BF_S90();

        public System.IO.Ports.SerialPort serialPort;
        /// <summary>
        /// 接受数据缓存
        /// </summary>
        private byte[] ReceiveData = new byte[] { };
        /// <summary>
        /// 接受事件数据缓存
        /// </summary>
        public byte[] eventData = new byte[] { };

        /// <summary>
        /// 读取监听
        /// </summary>
        public bool ReceiveEventFlag;

        public BF_S90()
        {
            LoadSerialPort();
        }
        /// <summary>
        /// The finalizer closes the port if it is still open.
        /// </summary>
        ~BF_S90()
        {
            Close();
        }
        /// <summary>
        /// 初始化端口
        /// </summary>
        private void LoadSerialPort()
        {
            // Sets no flow control and raises RTS; the DataReceived hookup is what feeds eventData
            // for Pay and Connection.
            serialPort = new System.IO.Ports.SerialPort();
            serialPort.Handshake = Handshake.None;
            serialPort.RtsEnable = true; ;
            serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
        }
        /// <summary>
        /// Unlike the other overloads, this one ignores ReceiveEventFlag and IsOpen, so a write on
        /// a closed port throws from SerialPort and the exception reaches the caller.
        /// </summary>
        public void SendData(byte[] data)
        {
            try
            {

                // Drops unread bytes so that leftovers from an earlier exchange are not taken as
                // part of the reply.
                serialPort.DiscardInBuffer();


                serialPort.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns -1 when the port is closed, otherwise the number of bytes read into ReceiveData.
        /// Overtime counts 50 ms polls, and the counter i is shared by both waits: Overtime 20
        /// allows about 1 s of polling after the first 50 ms sleep.
        /// </summary>
        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            if (!this.serialPort.IsOpen) return -1;
            int i = 0, count = 0, Length = 0;
            try
            {
                // Set before the write so that DataReceived cannot consume the reply that is read
                // below.
                ReceiveEventFlag = true;
                serialPort.DiscardInBuffer();
                serialPort.Write(SendData, 0, SendData.Length);
                Thread.Sleep(50);
                i = 0;
                count = 0;
                Length = 0;
                Length = serialPort.BytesToRead;
                // The first wait lasts until any byte arrives or the poll budget runs out; Length
                // stays 0 if nothing came.
                while (Length == 0 && i++ < Overtime)
                {
                    Thread.Sleep(50);
                    Length = serialPort.BytesToRead;
                }
                // The reply buffer is sized from the bytes present once the reply has started,
                // waiting up to Overtime polls for it to start.
                ReceiveData = new byte[Length];


                while (i++ < Overtime)
                {
                    if (serialPort.BytesToRead >= ReceiveData.Length)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
                // Reads at most the number of bytes counted when the buffer was sized; bytes that
                // arrive later stay in the port.
                if (serialPort.BytesToRead >= ReceiveData.Length)
                    count = serialPort.Read(ReceiveData, 0, ReceiveData.Length);
                else
                    count = serialPort.Read(ReceiveData, 0, serialPort.BytesToRead);
                ReceiveEventFlag = false;
                return count;
            }

            catch (Exception ex)
            {
                ReceiveEventFlag = false;
                throw ex;
            }
        }
        /// <summary>
        /// 字符串发送
        /// </summary>
        /// <param name="data"></param>
        public void SendData(string data)
        {
            if (ReceiveEventFlag) return;
            if (serialPort.IsOpen) serialPort.Write(data);
        }
        /// <summary>
        ///  数组部分发送
        /// </summary>
        /// <param name="data">要发送的数组</param>
        /// <param name="offset">起始偏移量</param>
        /// <param name="count">发送长度</param>
        public void SendData(byte[] data, int offset, int count)
        {
            if (ReceiveEventFlag) return;
            if (serialPort.IsOpen) serialPort.Write(data, offset, count);
        }
        /// <summary>
        /// Runs on the SerialPort event thread, not on the thread that called Pay or Connection.
        /// </summary>
        public void DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            if (ReceiveEventFlag) return;
            try
            {
                // The 500 ms pause lets more of a reply arrive so that one burst tends to hold it,
                // but each event still yields a separate burst.
                Thread.Sleep(500);
                byte[] bytes = new byte[serialPort.BytesToRead];
                serialPort.Read(bytes, 0, bytes.Length);

                // Subscribers see the burst before eventData is replaced; any exception from the
                // read or from a subscriber is swallowed by the empty catch.
                if (this.Received != null)
                {
                    this.Received(sender, new PortDataReciveEventArgs(bytes));
                }
                // Replaces rather than appends: if a second burst lands before Pay or Connection
                // takes the first, the first one is overwritten.
                eventData = bytes;
                return;
            }
            catch (Exception ex)
            { }
            finally
            { }
        }
        /// <summary>
        /// Stop flag for the wait in Connection, set by ComputeOutTime.
        /// </summary>
        bool isStopReceive = false;
        /// <summary>
        /// The timer thread that is currently registered; PayOutTime compares it with itself so
        /// that a stale timer does not stop a later wait.
        /// </summary>
        Thread computeTime = null;
        /// <summary>
        /// Spins on the wall clock for the given number of seconds without sleeping, then in
        /// finally sets isStopReceive and aborts its own thread through computeTime.
        /// </summary>
        private void ComputeOutTime(object time)
        {
            int ctime = Convert.ToInt32(time);
            try
            {
                DateTime st = DateTime.Now;
                double jg = 0;
                while (jg < (double)ctime)
                {
                    jg = (DateTime.Now - st).TotalSeconds;
                }
                return;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                isStopReceive = true;
                computeTime.Abort();
                computeTime = null;
            }
        }

        bool isStopPayReceive = false;
        /// <summary>
        /// Uses the same busy wait as ComputeOutTime. It raises isStopPayReceive and clears
        /// computeTime only when it is still the registered timer, so a timer left over from an
        /// earlier Pay does not cut short a later one.
        /// </summary>
        private void PayOutTime(object time)
        {
            int ctime = Convert.ToInt32(time);
            try
            {
                DateTime st = DateTime.Now;
                double jg = 0;
                while (jg < (double)ctime)
                {
                    jg = (DateTime.Now - st).TotalSeconds;
                }
                return;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (computeTime == Thread.CurrentThread)
                {
                    isStopPayReceive = true;
                    computeTime.Abort();
                    computeTime = null;
                }
            }
        }

        /// <summary>
        /// Byte count of the reply gathered so far in Pay; the read loop stops on its value.
        /// </summary>
        private int Payresult = 0;
        /// <summary>
        /// Returns filled BF_S90Data only when the return code is "00"; otherwise it returns null
        /// with MsgStr set. The port must already be open, as Connection leaves it, because
        /// SendData(byte[]) writes without checking.
        /// </summary>
        public LocalMode.DllAPI.BF_S90Data Pay(decimal Amount, out string MsgStr)
        {
            LocalMode.DllAPI.BF_S90Data returnData = new LocalMode.DllAPI.BF_S90Data();

            ReceiveData = new byte[] { };
            Payresult = 0;
            isStopReceive = false;
            eventData = new byte[] { };
            isStopPayReceive = false;
            computeTime = null;
            ReadTimeout = 60 * 1000;
            List<byte> hzlist = new List<byte>();
            // Frame layout: STX, six fixed ASCII digits, twelve ASCII amount digits, ETX, then the
            // XOR of everything before it.
            hzlist.Add(2);
            hzlist.Add(0x30);
            hzlist.Add(0x31);
            hzlist.Add(0x30);
            hzlist.Add(0x30);
            hzlist.Add(0x31);
            hzlist.Add(0x32);
            // The amount is sent in cents, zero-padded to 12 digits, and Convert.ToInt64 rounds
            // fractional cents to the nearest value with ties to even. Example: 12.34 becomes
            // 1234, so eight 0x30 bytes go first, then 0x31 0x32 0x33 0x34.
            int amontint = Convert.ToInt64(Amount * 100).ToString().Length;
            int count = 12 - amontint;
            for (int i = 0; i < count; i++)
            {
                hzlist.Add(0x30);
            }
            long mount = Convert.ToInt64(Amount * 100);
            byte[] amont = NByteToString(mount.ToString());

            hzlist.AddRange(amont);
            hzlist.Add(3);
            // The check byte covers STX and ETX as well as the digits between them.
            hzlist.Add(findLost(hzlist.ToArray()));

            // The hex text round trip gives back the same bytes.
            string bstr = ByteToString(hzlist.ToArray());
            hzlist.Clear();
            hzlist.AddRange(StringToByte(bstr));
            List<byte> outlist = new List<byte>();

            SendData(hzlist.ToArray());

            // Payresult was reset to 0 above, so the 60 s timer is always started here.
            if (Payresult != 0)
            {
                isStopPayReceive = true;
            }
            else
            {
                computeTime = new Thread(() => PayOutTime(60));
                computeTime.IsBackground = true;
                computeTime.Start();
            }
            #region 读取回掉数据
            // Busy-polls without sleeping. The loop ends when the timer fires, when 92 or more
            // bytes are held, or when exactly 19 bytes are held.
            while (!isStopPayReceive)
            {
                if (!(Payresult < 92 && Payresult != 19))
                {
                    break;
                }
                // Interlocked.Exchange takes the burst and empties eventData in one step, so a
                // burst that DataReceived stores after this read is kept for the next pass.
                byte[] burst = Interlocked.Exchange(ref eventData, new byte[] { });
                int curcount = burst == null ? 0 : burst.Length;

                // Each burst is taken once and appended to what was held before it.
                if (curcount > 0)
                {
                    outlist = new List<byte>();
                    outlist.AddRange(ReceiveData);
                    outlist.AddRange(burst);
                    ReceiveData = outlist.ToArray();
                    Payresult = ReceiveData.Length;
                }
                if (Payresult >= 92)
                {
                    break;
                }
                else
                {
                    continue;
                }
            }
            #endregion
            // Drops any burst that arrived after the loop ended so that it is not left behind.
            eventData = new byte[] { };

            // Any received bytes count, even a partial reply; fields past the end come back from
            // GetValue as empty strings.
            if (Payresult > 0)
            {
                List<byte> outList = new List<byte>();
                // Prepends STX when the first burst did not start with it, so the offsets below
                // hold either way.
                if (ReceiveData[0] != 2) { outList.Add(2); outList.AddRange(ReceiveData); }
                else outList.AddRange(ReceiveData);
                // Header layout: command code at 1–2, data length at 3–6, return code at 7–8. A
                // length that cannot be parsed leaves outdatalen at 0.
                string commandCode = GetValue(outList, 1, 2);
                int outdatalen;
                int.TryParse(GetValue(outList, 3, 4), out outdatalen);
                string retn = GetValue(outList, 7, 2);
                if (retn == "00")
                {
                    // Field offsets here index outList, which always starts with STX. Merchant is
                    // 9+15, terminal 24+8, reference 32+12, card 44+20, amount 64+12 in cents, and
                    // time 76+14 as yyyyMMddHHmmss.
                    List<byte> rescuslist = new List<byte>(outList);
                    string merchnum = GetValue(rescuslist, 9, 15);
                    string termnum = GetValue(rescuslist, 24, 8);
                    string referenceNum = GetValue(rescuslist, 32, 12);
                    string cardNum = GetValue(rescuslist, 44, 20);
                    string money = GetValue(rescuslist, 64, 12);
                    decimal paymoney = 0;
                    // An empty amount field leaves the amount at 0.
                    if (!string.IsNullOrEmpty(money))
                        paymoney = Convert.ToDecimal(money) / 100;
                    string tdate = GetValue(rescuslist, 76, 14);
                    DateTime tradingDate = new DateTime();
                    // An empty time field leaves the default DateTime; a non-empty but malformed
                    // one makes ParseExact throw out of Pay.
                    if (!string.IsNullOrEmpty(tdate))
                        tradingDate = DateTime.ParseExact(tdate, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);//发生时间DateTime类型,
                    returnData.ReferenceNum = referenceNum;
                    returnData.CardNum = cardNum;
                    returnData.PayMoney = paymoney;
                    returnData.TradingDate = tradingDate;
                    returnData.MerchantNum = merchnum;
                    returnData.TerminalNum = termnum;
                    // A reply shorter than 92 bytes with return code "00" still counts as success,
                    // only with a different message.
                    if (rescuslist.Count < 92)
                    {
                        MsgStr = "付款成功，但数据接收缺失，不影响收银";
                    }
                    else
                    {
                        MsgStr = "付款成功";
                    }
                    Payresult = 0;
                    return returnData;
                }
                else
                {
                    // The error text starts at 9 and spans the data length minus 2. Example: with
                    // outdatalen 0 the count is -2, CopyTo throws inside GetValue, and MsgStr
                    // becomes an empty string.
                    MsgStr = GetValue(outList, 9, outdatalen - 2);
                    Payresult = 0;
                    return null;
                }
            }
            else
            {
                // Reached only when no byte arrived. ReceiveData is then empty, so MsgStr always
                // ends as the timeout message.
                byte[] temp1 = new byte[40];
                List<byte> tempList = new List<byte>();
                tempList.AddRange(ReceiveData);
                // At most 40 bytes are copied from the list.
                tempList.CopyTo(0, temp1, 0, Math.Min(tempList.Count, temp1.Length));
                MsgStr = GetValue(tempList, 0, tempList.Count);
                if (string.IsNullOrEmpty(MsgStr)) MsgStr = "等待POS机返回超时，请重试";
            }

            return null;
        }

        /// <summary>
        /// Reopens the port and sends the fixed check frame; returns true only when a reply with
        /// return code "00" arrives before the 2 s timer fires.
        /// </summary>
        public bool Connection(ref string MsgStr)
        {
            // Closing first lets property values set since the last open, such as PortName, take
            // effect when the port reopens.
            Close();
            ReceiveData = new byte[] { };
            isStopReceive = false;
            eventData = new byte[] { };
            isStopReceive = false;
            ReadTimeout = 2000;
            List<byte> hzlist = new List<byte>();
            // Frame: STX, 0x39 0x39 0x30 0x30 0x30 0x30, ETX and the check byte. The XOR works out
            // as 02^39=3B, ^39=02, ^30=32, ^30=02, ^30=32, ^30=02, ^03=01, giving 0x01.
            hzlist.Add(2);
            hzlist.Add(0x39);
            hzlist.Add(0x39);
            hzlist.Add(0x30);
            hzlist.Add(0x30);
            hzlist.Add(0x30);
            hzlist.Add(0x30);
            hzlist.Add(3);
            hzlist.Add(findLost(hzlist.ToArray()));

            string bstr = ByteToString(hzlist.ToArray());
            hzlist.Clear();
            hzlist.AddRange(StringToByte(bstr));

            Open();
            int revcount = 0;
            SendData(hzlist.ToArray());
             // Payresult is not reset here. If an earlier Pay left it nonzero, no timer starts,
             // the loop is skipped and the failure message is returned.
             if (Payresult != 0)
            {
                isStopReceive = true;
            }
             else
             {
                 computeTime = new Thread(() => ComputeOutTime(2));
                 computeTime.IsBackground = true;
                 computeTime.Start();

             }
             #region 判断返回
             // Keeps copying the latest burst until one of 23 or more bytes is seen, then idles.
             // The loop exits only when the timer sets isStopReceive, so on this path the call
             // waits the full 2 s.
             while ( !isStopReceive)
             {
                 if (revcount >= 23)
                 {
                     continue;
                 }
                 else
                 {
                     revcount = eventData == null ? 0 : eventData.Length;
                     ReceiveData = eventData;
                     if (isStopReceive)
                     {
                         break;
                     }
                     continue;
                 }
             }
             #endregion

             eventData = new byte[] { };

             // Uses the same header offsets as Pay, but no STX is prepended here, so the offsets
             // assume the burst began with STX.
             if (revcount > 0)
            {
                List<byte> outList = new List<byte>(ReceiveData);
                string commandCode = GetValue(outList, 1, 2);
                int outdatalen;
                int.TryParse(GetValue(outList, 3, 4), out outdatalen);
                string retn = GetValue(outList, 7, 2);
                if (retn == "00")
                {                    
                    return true;
                }
                else
                {
                    // Same error text rule as in Pay; if the range passes the end of the list,
                    // MsgStr becomes an empty string.
                    MsgStr = GetValue(outList, 9, outdatalen - 2);
                    return false;
                }
            }
            else
            {
                MsgStr = "连接POS机失败，请检查参数设置或者线路并重试";
                return false;
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        public void Open()
        {
            try
            {

                if (!this.serialPort.IsOpen)
                {
                    serialPort.Open();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            if (this.serialPort.IsOpen)
                this.serialPort.Close();

        }
        public bool IsOpen()
        {
            return this.serialPort.IsOpen;
        }
        /// <summary>
        /// Copies count bytes from index and decodes them as trimmed text. Any failure, such as a
        /// range past the end or a negative count, yields an empty string. Example: bytes 0x30 0x30
        /// at index 7 give "00".
        /// </summary>
        private string GetValue(List<byte> outList, int index, int count)
        {
            string result = "";
            try
            {
                byte[] temp1 = new byte[count];
                outList.CopyTo(index, temp1, 0, count);
                result = (Byte_To_Str(temp1)).Trim();
            }
            catch
            {
            }
            return result;
        }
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
        /// <summary>
        /// 字节序列转字符串
        /// </summary>
        /// <param name="InBytes">要转换的字节序列</param>
        /// <returns>返回字符串</returns>
        private string Byte_To_Str(byte[] InBytes)
        {
            string StringOut = ByteToString(InBytes);
            byte[] outBytes = StringToByte(StringOut);
            return Encoding.Default.GetString(outBytes);
        }
        /// <summary>
        /// 字节序列转字符串
        /// </summary>
        /// <param name="InBytes">要转换的字节序列</param>
        /// <returns>返回字符串</returns>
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
        /// 字符串转字节序列
        /// </summary>
        /// <param name="InString">要转换的字符串</param>
        /// <returns>返回字节序列</returns>
        private byte[] StringToByte(string InString)
        {
            string[] ByteStrings;//串转字符串
            ByteStrings = InString.Split(" ".ToCharArray());
            byte[] ByteOut = new byte[ByteStrings.Length];//字节数组,大小是字符数组的长度
            for (int i = 0; i <= ByteStrings.Length - 1; i++)
            {
                //转换
                ByteOut[i] = Byte.Parse(ByteStrings[i], System.Globalization.NumberStyles.HexNumber);
            }
            return ByteOut;
        }
        /// <summary>
        /// Returns the ASCII bytes of the string after the hex round trip. For the digit strings
        /// Pay passes in, "1234" becomes 0x31 0x32 0x33 0x34.
        /// </summary>
        private byte[] NByteToString(string InString)
        {
            byte[] byteOut = Encoding.ASCII.GetBytes(InString);
            byte[] ByteOut = new byte[byteOut.Length];
            string StringOut = ByteToString(byteOut);
            return StringToByte(StringOut);
        }
        /// <summary>
        /// 异或值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private byte findLost(byte[] list)
        {
            byte result = 0;
            for (int i = 0; i < list.Length; i++)
            {
                result ^= list[i];
            }
            return result;
        }
    }
}
