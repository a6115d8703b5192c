/*
 * Base class for the scale drivers. It owns the serial port, opens and closes it, and supplies
 * ResponseTime, the delay that drivers sleep before reading. Subclasses implement GetName and
 * GetData, and may override Open, Close or the command methods. Open must run before a serial
 * driver's GetData so that _portCom exists. The zero, tare and clear-tare commands default to
 * failure, and SetWeight defaults to success.
 */
using System;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base
{
    public abstract class BalanceBase
    {
        /// <summary>
        /// 串口对象
        /// </summary>
        protected SerialPort _portCom;

        public BalanceBase()
        {
        }
        
        /// <summary>
        /// 是否已打开
        /// </summary>
        public bool IsOpen
        {
            get
            {
                if (_portCom == null)
                    return false;

                return _portCom.IsOpen;
            }
        }

        /// <summary>
        /// 获取计价秤名称
        /// </summary>
        public abstract string GetName();

        /// <summary>
        /// 取秤重量
        /// </summary>
        /// <param name="decValue">重量数值</param>
        /// <param name="retmsg">信息或出错信息</param>
        /// <param name="durableFlag">稳定性标识</param>
        /// <returns>返回成功或失败</returns>
        public abstract bool GetData(ref decimal decValue, ref string retmsg,ref bool durableFlag);

        /// <summary>
        /// 连接通讯秤
        /// </summary>
        /// <param name="BaudRate"></param>
        /// <param name="cParity"></param>
        /// <param name="ByteSize"></param>
        /// <param name="StopBits1"></param>
        /// <returns></returns>
        public virtual bool Open( string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            // Reopening first closes and disposes the old port.
            if (_portCom != null && _portCom.IsOpen)
            {
                this.Close();
            }

            // The letters o, e, m and s, in either case, select odd, even, mark or space parity;
            // any other character means none.
            Parity parity = Parity.None;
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
                    break;
            }

            // StopBits1 is cast directly to the StopBits enum, whose values 1, 2 and 3 mean one,
            // two and one and a half stop bits.
            _portCom = new SerialPort(printerPort, BaudRate, parity, ByteSize, (StopBits)StopBits1);
            // The read timeout is 5000 ms and the write timeout 2000 ms; ReadExisting returns at
            // once and does not wait on the read timeout.
            _portCom.ReadTimeout = 5000;
            _portCom.WriteTimeout = 2000;      

            try
            {
                // Open failures, such as a missing or busy port, reach the caller as exceptions;
                // otherwise the method returns true.
                _portCom.Open();
            }
            catch (Exception ex)
            {
                 throw ex;
            }
           
            
            return true;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public virtual void Close()
        {
            // Disposes after closing and swallows every error, so a second call, or a call with no
            // port, has no visible effect.
            try 
	        {	        
		        if(_portCom != null)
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

        /// <summary>
        /// 取消读取: set to end a reading that waits for the scale's answer.
        /// </summary>
        public bool Cancel { get; set; }

        public int ResponseTime
        {
            get
            {
                int intRet;
                // Read again on each access from the system parameter PricingscaleResponseTime,
                // defaulting to "100". Unparsable text also gives 100, which Thread.Sleep uses as
                // milliseconds.
                if (!int.TryParse(SystemParmProxy.GetValue("PricingscaleResponseTime", "100"), out intRet))
                    intRet = 100;

                return intRet;
            }
        }

        /// <summary>
        /// 设置重量
        /// </summary>
        /// <returns></returns>
        public virtual bool SetWeight()
        { return true; }

        /// <summary>
        /// 置零；秤无此命令时返回失败
        /// </summary>
        public virtual bool SetZero()
        { return false; }

        /// <summary>
        /// 去皮；秤无此命令时返回失败
        /// </summary>
        public virtual bool SetTare()
        { return false; }

        /// <summary>
        /// 清皮；秤无此命令时返回失败
        /// </summary>
        public virtual bool ClearTare()
        { return false; }

        /// <summary>
        /// 是否通过厂商动态库而不是串口连接
        /// </summary>
        public virtual bool IsDll { get; set; }

    }
}
