/*
 * Defines the common base for serial-port scale drivers. Open builds and opens a SerialPort stored
 * in the shared _portCom field, and Close releases it. Subclasses implement GetName and GetData to
 * query their device over that port. Open must be called before GetData or any override that uses
 * _portCom. The other virtual operations do nothing by default and report success (true or 0)
 * unless a driver overrides them.
 */
using System;
using System.IO.Ports;

namespace EVMETOR.FOOD.Device.Balance
{
    public abstract class BalanceBase
    {
        /// <summary>
        /// Derived drivers read and write this field directly. It is null until Open runs, and
        /// Close disposes the port but does not set the field back to null.
        /// </summary>
        public SerialPort _portCom;
        public bool Isps1xdCom;
        public bool Isps1xdTest;
        #region 获取电子秤名称
        /// <summary>
        /// 获取电子秤名称
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();
        #endregion

        /// <summary>
        /// Implementations put the weight in decValue and return true. On failure they return
        /// false, and some put a reason in retmsg.
        /// </summary>
        public abstract bool GetData(ref decimal decValue, ref string retmsg);

        #region 连接串口
        /// <summary>
        /// 连接串口
        /// </summary>
        /// <param name="printerPort">串口指；COM2</param>
        /// <param name="BaudRate">速率</param>
        /// <param name="cParity">偶校验位</param>
        /// <param name="ByteSize">数据位</param>
        /// <param name="StopBits1">停止位</param>
        /// <returns>true/false</returns>
        public virtual bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            // Releases any port that is already open before _portCom is replaced, so reopening
            // does not leave the old port holding the COM name.
            if (_portCom != null && _portCom.IsOpen)
            {
                Close();
            }

            Parity parity = new Parity();
            // The letter is not case-sensitive, so 'e' and 'E' both give Even. Any other
            // character, including 'n', falls back to None.
            switch (cParity)
            {
                case 'o':
                case 'O':
                    parity = Parity.Odd;
                    break;
                case 'e':
                case 'E':
                    parity = Parity.Even;
                    break;
                case 'm':
                case 'M':
                    parity = Parity.Mark;
                    break;
                case 's':
                case 'S':
                    parity = Parity.Space;
                    break;
                default:
                    parity = Parity.None;
                    break;
            }
            // StopBits1 is cast directly to the StopBits enum, so 1 gives One and 2 gives Two.
            _portCom = new SerialPort(printerPort, BaudRate, parity, ByteSize, (StopBits)StopBits1);
            // Both timeouts are in milliseconds, so blocking reads in drivers wait up to 5
            // seconds.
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
        #endregion
        #region 关闭串口
        /// <summary>
        /// 关闭串口
        /// </summary>
        public virtual void Close()
        {
            try
            {
                if (_portCom != null)
                {
                    if (_portCom.IsOpen)
                        _portCom.Close();

                    _portCom.Dispose();
                }
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// 设置重量
        /// </summary>
        /// <returns></returns>
        public virtual bool SetWeight()
        {
            return true;
        }
        /// <summary>
        /// 清零
        /// </summary>
        /// <returns></returns>
        public virtual bool SetZero()
        {
            return true;
        }

        public virtual void ListenData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
        }

        public virtual void SendData(byte[] bytes)
        {
        }
        
        public virtual int SetTare()
        {
            return 0;
        }

        public virtual int ClearTare()
        {
            return 0;
        }
    }
}
