/*
 * Defines what every scale driver offers. Serial drivers implement GetName and GetData over the
 * shared _portCom that Open creates. The network-related members here do nothing, return false or
 * return zero, and only drivers that need them override them.
 */
using System;
using System.IO.Ports;

namespace EVMETOR.Hardware.Balance
{
    public abstract class BalanceBase
    {
        #region 字段
        protected SerialPort _portCom;
        #endregion

        public abstract string GetName();
        public abstract bool GetData(ref decimal decValue, ref string retmsg);

        public SerialPort PortComm
        {
            get { return _portCom; }
        }
        /// <summary>
        /// A port that is already open is closed first, so calling Open again replaces it with a
        /// new SerialPort.
        /// </summary>
        public virtual bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            if (_portCom != null)
            {
                if (_portCom.IsOpen)
                {
                    Close();
                }
            }
            Parity _Parity = Parity.None;
            // Parity letters match in either case; any other character, for example 'N', leaves
            // Parity.None.
            switch (cParity)
            {
                case 'O':
                case 'o': _Parity = Parity.Odd; break;
                case 'E':
                case 'e': _Parity = Parity.Even; break;
                case 'M':
                case 'm': _Parity = Parity.Mark; break;
                case 'S':
                case 's': _Parity = Parity.Space; break;
            }
            // StopBits1 is cast straight to the StopBits enum, so 1 means One and 2 means Two.
            _portCom = new SerialPort(printerPort, BaudRate, _Parity, (int)ByteSize, (StopBits)(int)StopBits1);
            _portCom.ReadTimeout = 5000;
            _portCom.WriteTimeout = 2000;

            try
            {
                //open serial port
                if (this.GetName() == "顶尖(OS2X)" && Config.GetHideParaValue("hid_os2x_data", "", "para") != "")
                {
                    return true;
                }
                _portCom.Open();
            }
            catch (Exception err)
            {
                throw err;
            }
            return true;

        }
        public virtual void Close()
        {
            try
            {
                if (_portCom != null)
                {
                    if (_portCom.IsOpen) _portCom.Close();
                    // Errors from closing or disposing are swallowed, and _portCom still refers to
                    // the disposed port afterwards.
                    _portCom.Dispose();
                }

            }
            catch { }
        }

        public virtual bool SetWeight()
        {
            return true;
        }

        public virtual int SetTare()
        {
            return 0;
        }

        public virtual int ClearTare()
        {
            return 0;
        }

        public virtual bool BeginConnect(string ipAddress, string port, string communicationMode, ref string msg)
        {
            return false;
        }

        public virtual bool IsSocketContected()
        {
            return false;
        }

        public virtual bool IsSocketContected2()
        {
            return false;
        }

        //前台判断标识
        public virtual bool GetReceiveStatus()
        {
            return false;
        }

        public virtual decimal GetCurWeight()
        {
            return 0M;
        }

        public virtual void CloseConnect()
        {
        }
    }
}
