/*
 * Sends a POS terminal payment to the device class selected by PosType, and supplies serial-port
 * option lists and a parity conversion. PosPay switches on PosType. For BF_S90, the device is
 * opened over this proxy's SerialPort before paying, so that port must be configured first. For
 * XGD_G3, the call receives the amount and the trade type. Any other type returns null with a
 * message. ToParity turns a Chinese parity label into a Parity value, and GetBaudRate and GetPort
 * return fixed lists of choices.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DllAPI;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Pos.API;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting
{
    public class PosProxy
    {
        /// <summary>
        /// A new, unconfigured SerialPort is created for each proxy; callers can replace it through
        /// SerialPort, and BF_S90Pay hands whichever instance is current to the device.
        /// </summary>
        SerialPort m_serialPort = new SerialPort();

        public PosProxy()
        {

        }

        public SerialPort SerialPort
        {
            get { return m_serialPort; }
            set { m_serialPort = value; }
        }

        public PosType PosType { get; set; }

        #region 对外提供方法

        /// <summary>
        /// POS机支付
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="MsgStr"></param>
        /// <returns></returns>
        public object PosPay(decimal Amount, string tradeType, out string MsgStr)
        {
            // The result is a BF_S90Data, an XGD_G3Data or null, so callers have to cast according
            // to PosType; an unmatched type gives null together with the "no POS selected" message
            // in MsgStr.
            switch (PosType)
            {
                case PosType.BF_S90:
                    return BF_S90Pay(Amount, out MsgStr);
                case PosType.XGD_G3:
                    return XGD_G3(Amount, tradeType, out MsgStr);
                default:
                    MsgStr = "未选择POS机";
                    break;
            }
            return null;
        }

        public static Parity ToParity(String ParityStr)
        {
            // Null or empty text, and any label that is not listed, map to Parity.None; for
            // example, "偶" gives Parity.Even.
            if (string.IsNullOrEmpty(ParityStr))
                return Parity.None;

            switch (ParityStr)
            {
                case "无":
                    return Parity.None;
                case "偶":
                    return Parity.Even;
                case "奇":
                    return Parity.Odd;
                case "标志":
                    return Parity.Mark;
                case "空格":
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }

        #endregion

        #region POS机

        private BF_S90Data BF_S90Pay(decimal Amount, out string MsgStr)
        {
            // Any exception from opening the device or from paying is caught, and its message is
            // returned in MsgStr together with a null result.
            try
            {
                var bf_S90 = new BF_S90
                {
                    serialPort = m_serialPort
                };
                bf_S90.Open();
                return bf_S90.Pay(Amount, out MsgStr);

            }
            catch (Exception ex)
            {
                MsgStr = ex.Message;
                return null;
            }
        }
        private XGD_G3Data XGD_G3(decimal Amount, string tradeType, out string MsgStr)
        {
            // Unlike BF_S90Pay, no exception is caught here, so a failure inside XGD_G3 reaches
            // the caller of PosPay.
            var xgd_G3 = new XGD_G3();
            var result = xgd_G3.PosPay(Amount, tradeType, out MsgStr);
            return result;
        }


        #endregion

        #region 获取串口数据

        /// <summary>
        /// 获取波特率集合
        /// </summary>
        /// <returns></returns>
        public List<string> GetBaudRate()
        {
            // A new list is built on each call, so a caller may change it without affecting later
            // calls; the baud rates are strings and must be parsed before use as numbers.
            return new List<string>(new[]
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
                                        });
        }

        /// <summary>
        /// 获取端口数据
        /// </summary>
        /// <returns></returns>
        public List<string> GetPort()
        {
            // The choices are fixed; the machine's actual ports are not queried, and NONE and USB
            // appear alongside COM1 to COM5.
            return new List<string>(new[]
		                                {
                                    "NONE","USB","COM1", "COM2", "COM3","COM4","COM5"
		                                });
        }
        #endregion
    }
}
