/*
 * Hands out payments to a card terminal and supplies the serial-port options used to set one up.
 * PosPay picks a handler by PosType. The BF_S90 path opens the shared SerialPort and pays through
 * it. The XGD_G3 path builds its own device object and does not use the port. ToParity turns a
 * parity label chosen in the settings screen into a Parity value, and GetBaudRate and GetPort
 * supply fixed option lists.
 */
using System;
using System.Collections.Generic;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Pos.API;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting
{
    public class PosProxy
    {
        private PosType posType;
        /// <summary>
        /// Created once with the proxy and reused for every BF_S90 payment, so callers configure it
        /// through SerialPort before calling PosPay.
        /// </summary>
        private System.IO.Ports.SerialPort m_serialPort = new System.IO.Ports.SerialPort();
        public PosProxy()
        {
        }

        public System.IO.Ports.SerialPort SerialPort
        {
            get { return m_serialPort; }
            set { m_serialPort = value; }
        }
        public PosType PosType { get; set; }

        /// <summary>
        /// Returns the device's own result object boxed as Object, or null, and always assigns
        /// MsgStr. A PosType with no case gets null and a message saying no POS terminal was
        /// selected.
        /// </summary>
        public Object PosPay(decimal Amount,string tradeType, out string MsgStr)
        {
            switch (this.PosType)
            {
                case PosType.BF_S90:

                    return this.BF_S90Pay(Amount, out MsgStr);
                case PosType.XGD_G3:
                    return this.XGD_G3(Amount, tradeType, out MsgStr);
                default:
                    MsgStr = "未选择POS机";
                    return null;
            }
        }

        /// <summary>
        /// Null, empty and unknown labels all fall back to None, so "奇" gives Odd while any other
        /// text gives None.
        /// </summary>
        public static System.IO.Ports.Parity ToParity(string ParityStr)
        {
            if (string.IsNullOrEmpty(ParityStr))
            {
                return System.IO.Ports.Parity.None;
            }
            switch (ParityStr)
            {
                case "无":
                    return System.IO.Ports.Parity.None;
                case "偶":
                    return System.IO.Ports.Parity.Even;
                case "奇":
                    return System.IO.Ports.Parity.Odd;
                case "标志":
                    return System.IO.Ports.Parity.Mark;
                case "空格":
                    return System.IO.Ports.Parity.Space;
                default:
                    return System.IO.Ports.Parity.None;
            }
        }

        /// <summary>
        /// Exceptions from Open or Pay are caught here, and their message goes into MsgStr with a
        /// null result, so PosPay's caller sees no exception on this path.
        /// </summary>
        private BF_S90Data BF_S90Pay(decimal Amount, out string MsgStr)
        {
            try
            {
                BF_S90 BF_S90_Api = new BF_S90()
                {
                    serialPort = this.m_serialPort
                };

                BF_S90_Api.Open();

                return BF_S90_Api.Pay(Amount, out MsgStr);
            }
            catch (System.Exception ex)
            {
                MsgStr = ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Has no try/catch, so exceptions from the XGD_G3 object reach the caller of PosPay; the
        /// configured serial port is not passed to it.
        /// </summary>
        private XGD_G3Data XGD_G3(decimal Amount, string tradeType, out string MsgStr)
        {
            XGD_G3 GX_D3 = new XGD_G3();
            return GX_D3.PosPay(Amount, tradeType, out MsgStr);
        }

        /// <summary>
        /// Rates are returned as display strings that the caller must parse, and a new list is
        /// built on each call, so changing it affects only that caller.
        /// </summary>
        public List<string> GetBaudRate()
        {
            return new List<string>()
            {
                "75",
                "110",
                "134",
                "150",
                "300",
                "600",
                "1200",
                "1800",
                "2400",
                "4800",
                "7200",
                "9600",
                "14400",
                "19200",
                "38400",
                "57600",
                "115200",
                "128000"
            };
        }

        /// <summary>
        /// A fixed list that does not probe the machine; "NONE" and "USB" sit alongside the COM
        /// names and must be handled by whoever reads the choice.
        /// </summary>
        public List<string> GetPort()
        {
            return new List<string>()
            {
                "NONE",
                "USB" ,
                "COM1",
                "COM2",
                "COM3",
                "COM4",
                "COM5"
            };
        }
    }
}
