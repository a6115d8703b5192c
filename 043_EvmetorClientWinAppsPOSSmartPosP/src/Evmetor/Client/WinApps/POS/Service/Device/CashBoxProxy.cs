/*
 * Holds the cash drawer settings read from system parameters and prepares the drawer command
 * bytes. The constructor runs InitCashBox, which checks the port prefix and parses the command
 * string, and throws when either is unusable, so creating the object can throw. OpenCashBox
 * returns a "no drawer" result unless a port and instruction are set, and otherwise delegates to
 * PrintTemplate. Save writes the two properties back to system parameters, and Dispose clears the
 * port and instruction so later opens return the "no drawer" result.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using System;

namespace Evmetor.Client.WinApps.POS.Service.Device
{
    public class CashBoxProxy : IDisposable
    {
        byte[] _instruction;
        string _port = SystemParmProxy.GetValue("CashBoxPort", "NONE").ToUpper();

        /// <summary>
        /// Field initializers run before the constructor body, so InitCashBox already sees the
        /// stored values.
        /// </summary>
        private string cashInit = SystemParmProxy.GetValue("CashBoxInst", "");
        private string cashPort = SystemParmProxy.GetValue("CashBoxPort", "");

        public CashBoxProxy()
        {
            InitCashBox();
        }

        public string CashInit
        {
            get { return cashInit; }
            set { cashInit = value; }
        }

        public string CashPort
        {
            get { return cashPort; }
            set { cashPort = value; }
        }

        public void Save()
        {
            SystemParmProxy.SetValue("CashBoxInst", CashInit);
            SystemParmProxy.SetValue("CashBoxPort", CashPort);
        }
        public void InitCashBox()
        {
            // An empty port or "NONE" returns without error and leaves _instruction null, so
            // OpenCashBox later reports that no drawer is set.
            if (string.IsNullOrEmpty(cashPort) || cashPort.Equals("NONE"))
            {
                return;
            }
            // The prefix test is case-sensitive, so "com1" is rejected. The port is cleared before
            // throwing.
            if (!cashPort.StartsWith("COM") && !cashPort.StartsWith("LPT") && !cashPort.StartsWith("USB") && !cashPort.StartsWith("TCP"))
            {
                cashPort = string.Empty;
                throw new Exception("钱箱端口错误!");
            }
            string command = string.Empty;
            // The PrinterCashBox parameter is read first; CashBoxInst, with its built-in default
            // list, is used only when that comes back empty.
            if (cashPort.Equals(cashPort))
            {
                command = SystemParmProxy.GetValue("PrinterCashBox", "");
            }
            if (string.IsNullOrEmpty(command))
            {
                command = SystemParmProxy.GetValue("CashBoxInst", "27,112,0,128,128");
            }


            // GetBytes returns null only for an empty string; a malformed entry throws from
            // GetBytes instead of reaching this check.
            _instruction = GetBytes(command);
            if (_instruction == null)
            {
                cashPort = string.Empty;
                throw new Exception("未设置钱箱控制指令!");
            }
        }

        public SQLResult<bool> OpenCashBox()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            if (string.IsNullOrEmpty(CashPort) || CashPort.Equals("NONE") || _instruction == null)
            {
                result.ErrMessage = "未设定钱箱!";
                result.Data = true;
                return result;
            }
            // The parsed _instruction is not passed on; PrintTemplate is asked to open drawer 1
            // and its result is returned as is.
            result = new PrintTemplate().OpenCashBox(1);
            return result;

        }

        #region IDisposable 成员

        public void Dispose()
        {
            CashPort = "NONE";
            _instruction = null;
        }

        #endregion
        /// <summary>
        /// Parses a comma-separated list of decimal numbers into bytes. For example, "10, 20,,30"
        /// gives {10, 20, 0, 30}: entries are trimmed and empty entries stay 0. A value outside 0
        /// to 255, such as "300" or "-1", throws OverflowException, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public byte[] GetBytes(string strCommand)
        {
            if (string.IsNullOrEmpty(strCommand))
            {
                return null;
            }
            byte[] b = null;
            string[] hex = strCommand.Split(',');
            if (hex.Length == 0)
            {
                _instruction = null;
                return null;
            }
            if (hex.Length >= 0)
            {
                b = new byte[hex.Length];
                for (int i = 0; i < hex.Length; i++)
                {
                    if (!string.IsNullOrEmpty(hex[i]))
                    {
                        b[i] = Convert.ToByte(Convert.ToInt16(hex[i].Trim()));
                    }
                }
            }
            return b;
        }

    }
}
