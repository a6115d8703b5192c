/*
 * Base class for serial-port scales. Open builds and opens a SerialPort in the protected _portCom
 * field, subclasses implement GetName and GetData on that port, and Close shuts the port and
 * disposes it. Open must succeed before GetData is called, because subclasses write to _portCom
 * directly. SetWeight returns true by default, and PS1X overrides it with its own tare call.
 */
using System;
using System.IO.Ports;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 电子秤基类
    /// </summary>
    public abstract class BalanceBase
    {
        /// <summary>
        /// 串口
        /// </summary>
        protected SerialPort _portCom;

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();

        /// <summary>
        /// 取数要求独立实现
        /// </summary>
        /// <param name="decValue"></param>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public abstract bool GetData(ref decimal decValue, ref string retmsg);

        /// <summary>
        /// 打开串口
        /// </summary>
        public virtual bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            // If a port is already open, it is closed and disposed first, so calling Open again
            // replaces it.
            if (_portCom != null && _portCom.IsOpen)
            {
                Close();
            }

            // Any other character, such as 'N', leaves Parity.None.
            Parity parity = Parity.None;
            switch (cParity)
            {
                case 'O':
                case 'o':
                    parity = Parity.Odd;
                    break;
                case 'E':
                case 'e':
                    parity = Parity.Even;
                    break;
                case 'M':
                case 'm':
                    parity = Parity.Mark;
                    break;
                case 'S':
                case 's':
                    parity = Parity.Space;
                    break;
            }

            // StopBits1 is cast straight to the StopBits enum: 1 gives One, 2 gives Two, 3 gives
            // OnePointFive and 0 gives None.
            _portCom = new SerialPort(printerPort, BaudRate, parity, ByteSize, (StopBits)StopBits1);
            // A read waits up to 5 seconds and a write up to 2 seconds before a TimeoutException.
            _portCom.ReadTimeout = 5000;
            _portCom.WriteTimeout = 2000;
            try
            {
                _portCom.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public virtual void Close()
        {
            // Any exception from closing or disposing is swallowed here.
            try
            {
                if (_portCom != null)
                {
                    if (_portCom.IsOpen)
                    {
                        _portCom.Close();
                    }
                    // The field keeps the disposed object; the next Open replaces it with a new
                    // SerialPort.
                    _portCom.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 置皮
        /// </summary>
        public virtual bool SetWeight()
        {
            return true;
        }
    }
}
