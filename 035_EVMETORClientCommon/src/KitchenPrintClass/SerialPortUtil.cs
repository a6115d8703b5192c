/*
 * Wraps System.IO.Ports.SerialPort for the printer: the constructor parses port settings from
 * strings into enums and configures a port with 5000 ms timeouts and RTS and DTR turned on.
 * OpenPort applies the stored settings again before opening a closed port. The WriteData overloads
 * send text or raw bytes. SendCommand clears pending input, writes a query and reads until the
 * caller's buffer is full or the time runs out, and ReceiveData does one read under a temporary
 * timeout. ReceiveEventFlag is set around each write and read, and the DataReceived handler checks
 * it.
 */
using EVMETOR.Middleware;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class SerialPortUtil : IDev
    {
        public event DataReceivedEventHandler DataReceived;
        /// <summary>
        /// Defaults are replaced by the constructor, which always sets every setting.
        /// </summary>
        private string _portName = "COM1";

        /// <summary>
        /// The setters only change fields; a new value reaches the port when OpenPort opens a
        /// closed port.
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }
        /// <summary>
        /// The enum's numeric value is passed to SerialPort as the baud rate.
        /// </summary>
        private SerialPortBaudRates _baudRate = SerialPortBaudRates.BaudRate_57600;

        public SerialPortBaudRates BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }
        private Parity _parity = Parity.None;

        public Parity Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }
        private StopBits _stopBits = StopBits.One;
        /// <summary>
        /// The enum's numeric value is passed to SerialPort as the data bit count.
        /// </summary>
        private SerialPortDatabits _dataBits = SerialPortDatabits.EightBits;

        public SerialPortDatabits DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        public StopBits StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        private Handshake _handshake = Handshake.None;

        public Handshake Handshakes
        {
            get { return _handshake; }
            set { _handshake = value; }
        }

        /// <summary>
        /// True while a write or a synchronous read is running; comPort_DataReceived returns at
        /// once while it is set.
        /// </summary>
        public bool ReceiveEventFlag = false;
        public byte EndByte = 0x23;
        /// <summary>
        /// Created in the constructor and kept for the object's lifetime; every method uses this
        /// one port.
        /// </summary>
        SerialPort comPort = null;

        /// <summary>
        /// 添加串口相应参数。
        /// </summary>
        /// <param name="name">串口名称。</param>
        /// <param name="baud">串口波特率。</param>
        /// <param name="par">串口校验位。</param>
        /// <param name="dBits">串口数据位。</param>
        /// <param name="sBits">串口停止位。</param>
        public SerialPortUtil(string name, string baud, string par, string dBits, string sBits, string sHandshake)
        {
            this._portName = name;
            // Enum.Parse throws on a null string or on a name that is not in the enum, so a bad
            // setting fails construction; numeric strings are also accepted.
            this._baudRate = (SerialPortBaudRates)Enum.Parse(typeof(SerialPortBaudRates), baud);
            this._parity = (Parity)Enum.Parse(typeof(Parity), par);
            this._dataBits = (SerialPortDatabits)Enum.Parse(typeof(SerialPortDatabits), dBits);
            this._stopBits = (StopBits)Enum.Parse(typeof(StopBits), sBits);
            this._handshake = (Handshake)Enum.Parse(typeof(Handshake), sHandshake);

            // Creating the SerialPort does not open it; OpenPort or the byte WriteData overload
            // does that.
            comPort = new SerialPort(_portName, (int)_baudRate, _parity, (int)_dataBits, _stopBits);
            comPort.Handshake = _handshake;
            comPort.WriteTimeout = 5000;
            comPort.ReadTimeout = 5000;
            comPort.RtsEnable = true;
            comPort.DtrEnable = true;
        }

        public bool IsOpen
        {
            get { return comPort.IsOpen; }
        }

        public void OpenPort()
        {
            // An open port keeps its current settings; they are not applied again.
            if (comPort.IsOpen)
            {
                return;
            }

            comPort.PortName = _portName;
            comPort.BaudRate = (int)_baudRate;
            comPort.Parity = _parity;
            comPort.DataBits = (int)_dataBits;
            comPort.StopBits = _stopBits;
            comPort.Handshake = _handshake;

            comPort.WriteTimeout = 5000;
            comPort.ReadTimeout = 5000;
            comPort.RtsEnable = true;
            comPort.DtrEnable = true;
            comPort.Open();
        }

        public void ClosePort()
        {
            try
            {
                // Close failures are logged and swallowed, so callers cannot tell whether the port
                // closed.
                if (comPort.IsOpen)
                {
                    comPort.Dispose();
                    comPort.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("串口关闭异常", ex, true);
            }
        }
        /// <summary>
        /// 丢弃序列端口的输入和输出缓冲区的数据。
        /// </summary>

        public void DiscardBuffer()
        {
            // Both buffers are cleared; SerialPort throws when the port is not open.
            comPort.DiscardInBuffer();
            comPort.DiscardOutBuffer();
        }

        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (ReceiveEventFlag) return;
                List<byte> Data = new List<byte>();
                bool Exit = false;
                while (comPort.IsOpen && comPort.BytesToRead > 0 && !Exit)
                {
                    byte[] buffer = new byte[comPort.ReadBufferSize + 1];
                    int count = comPort.Read(buffer, 0, comPort.ReadBufferSize);
                    for (int i = 0; i < count && count == 1; i++)
                    {
                        Data.Add(buffer[i]);
                        Exit = true;
                    }
                    MessageBox.Show(HexBytes.ByteToHex(buffer));
                }
                string HexString = Encoding.Default.GetString(Data.ToArray(), 0, Data.Count); ;
                if (DataReceived != null)
                {
                    DataReceived(new DataReceivedEventArgs(HexString));
                };
            }
            catch (Exception ex)
            {
                if (DataReceived != null)
                {
                    DataReceived(new DataReceivedEventArgs(ex.ToString() + "myerror"));
                };
            };
        }
        void comPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            if (DataReceived != null)
            {
                DataReceived(new DataReceivedEventArgs(e.ToString()));
            };
        }
        public void WriteData(string msg)
        {
            // Text goes out through the port's Encoding; a closed port throws.
            if (!comPort.IsOpen) throw new Exception("已断开");
            ReceiveEventFlag = true;
            comPort.Write(msg);
            ReceiveEventFlag = false;
        }
        public int WriteData(byte[] msg)
        {
            // Unlike the other write methods, this overload opens a closed port itself. It always
            // returns 1, whatever was written.
            if (!comPort.IsOpen) comPort.Open();
            ReceiveEventFlag = true;
            comPort.Write(msg, 0, msg.Length);
            ReceiveEventFlag = false;
            return 1;
        }
        public void WriteData(byte[] msg, int offset, int count)
        {
            // Writes count bytes starting at offset; a closed port throws.
            if (!comPort.IsOpen) throw new Exception("已断开");
            ReceiveEventFlag = true;
            comPort.Write(msg, offset, count);
            ReceiveEventFlag = false;
        }

        /// <summary>
        /// 发送指令并等待响应数据，返回相应字节数
        /// </summary>
        /// <param name="SendData">发送给串口打印机的数组</param>
        /// <param name="ReceiveData">串口打印机返回的数组</param>
        /// <param name="Overtime">超时时间</param>
        /// <returns>数组个数</returns>
        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            // The reply length is set by the caller's buffer. For a 4-byte buffer, reads of 1 and
            // then 3 bytes fill it and return 4. Fewer than 4 by the deadline returns the partial
            // count, and no reply returns 0.
            int AllReceiveCount = 0;
            int NeedReceiveCount = ReceiveData.Length;
            int CurrentReceiveCount = 0;
            byte[] Receive = new byte[1024];
            DateTime StartDateTime = DateTime.Now;

            if (!comPort.IsOpen) throw new Exception("已断开");
            ReceiveEventFlag = true;

            // Stale input is dropped so the reply is not mixed with earlier bytes.
            comPort.DiscardInBuffer();

            comPort.Write(SendData, 0, SendData.Length);

            ///循环判断是否已经完成指定指令的返回
            while (AllReceiveCount < NeedReceiveCount && StartDateTime.AddMilliseconds(Overtime) >= DateTime.Now)
            {
                CurrentReceiveCount = 0;
                try
                {
                    // Only the remaining count is requested, so the copy never runs past the end
                    // of ReceiveData.
                    CurrentReceiveCount = comPort.Read(Receive, 0, NeedReceiveCount - AllReceiveCount);
                }
                catch (TimeoutException)
                {

                }
                if (CurrentReceiveCount == 0)
                {
                }
                else
                {
                    Array.Copy(Receive, 0, ReceiveData, AllReceiveCount, CurrentReceiveCount);
                    AllReceiveCount += CurrentReceiveCount;
                    // After each piece of data there is a short pause before the next read, giving
                    // the printer time to send the rest.
                    System.Threading.Thread.Sleep(20);
                }
            }
            ReceiveEventFlag = false;
            return AllReceiveCount;
        }

        /// <summary>
        /// 读取打印机的发送的数据
        /// </summary>
        /// <param name="Overtime"></param>
        /// <returns></returns>
        public byte[] ReceiveData(int Overtime)
        {
            // Does one read of up to 1024 bytes; when no data arrives within Overtime, the
            // TimeoutException reaches the caller.
            byte[] Receive = new byte[1024];
            if (!comPort.IsOpen) throw new Exception("已断开");
            ReceiveEventFlag = true;

            comPort.ReadTimeout = Overtime;
            int CurrentReceiveCount;
            try
            {
                CurrentReceiveCount = comPort.Read(Receive, 0, Receive.Length);
            }
            finally
            {
                // The 5000 ms default is restored even when the read throws.
                comPort.ReadTimeout = 5000;
            }

            // The buffer is trimmed to the bytes actually read, so a 3-byte reply gives a
            // 3-element array.
            Array.Resize(ref Receive, CurrentReceiveCount);

            return Receive;
        }

        /// <summary>
        /// 判断当前串口是否存在
        /// </summary>
        /// <param name="port_name"></param>
        /// <returns></returns>
        public static bool Exists(string port_name)
        {
            // The names are compared exactly, so case must match what the system reports.
            foreach (string _port_name in SerialPort.GetPortNames())
                if (_port_name == port_name)
                    return true;
            return false;
        }

        public string DevName
        {
            // Same value as PortName.
            get { return _portName; }
        }


        public void PrinterData(List<Printer.PirntCommands> 打印指令)
        {
            throw new NotSupportedException();
        }
    }

    public class DataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Text handed to DataReceived subscribers: received data, an error description, or a
        /// serial error event converted to text.
        /// </summary>
        public string DataReceived;
        public DataReceivedEventArgs(string m_DataReceived)
        {
            DataReceived = m_DataReceived;
        }
    }
}
