/*
 * Holds one custom print scheme: its id, type, name and on/off switch, the printer's type, size
 * and width, and connection settings for network, serial and parallel ports, plus a list of
 * parameter entries. It derives from BaseData and is marked Serializable, so runtime serialization
 * includes its private fields. Every member except PrinterByte stores and returns its value
 * unchanged. PrinterByte is recomputed on each read from PrinterWidth and PrinterSize.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTakeout
{
    [Serializable]
    public class CustomPrintData : BaseData
    {
        private long m_id = 0;
        private CustomPrintType m_type;
        private string m_name;
        /// <summary>
        /// Starts false, so a newly built scheme reads as switched off until something sets it.
        /// </summary>
        private bool m_printerOpened = false;
        private int m_printerType = 0;
        private string m_printerSize;
        /// <summary>
        /// A value of 0 here counts as "not set" for PrinterByte, which then falls back to the
        /// PrinterSize string; any positive value overrides the size.
        /// </summary>
        private int m_printerWidth = 0;
        private int m_winPrintType = 0;
        private string m_printName;
        /// <summary>
        /// The serial settings are kept as strings and nothing here parses or checks them, so
        /// "9600" and any other text are stored exactly as given.
        /// </summary>
        private string m_baudRate;
        private string m_parity;
        private string m_byteSize;
        private string m_stopBits;
        /// <summary>
        /// The address and port values are plain strings with no format check; an empty or null
        /// value is returned as it is.
        /// </summary>
        private string m_printerTcpIP;
        private string m_printerSerialPort;
        private string m_printertcpport;
        private string m_printerLptPort;

        public long Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// 方案Code
        /// </summary>
        public CustomPrintType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        /// <summary>
        /// 打印方案名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// 是否开启打印方案
        /// </summary>
        public bool PrinterOpened
        {
            get
            {
                return m_printerOpened;
            }
            set
            {
                m_printerOpened = value;
            }
        }

        /// <summary>
        /// 打印机类型
        /// </summary>
        public int PrinterType
        {
            get
            {
                return m_printerType;
            }
            set
            {
                m_printerType = value;
            }
        }

        /// <summary>
        /// 打印机字体大小
        /// </summary>
        public string PrinterSize
        {
            get
            {
                return m_printerSize;
            }
            set
            {
                m_printerSize = value;
            }
        }

        public int PrinterWidth
        {
            get
            {
                return m_printerWidth;
            }
            set
            {
                m_printerWidth = value;
            }
        }

        /// <summary>
        /// Win打印方式: 0-远程打印, 1-本地打印
        /// </summary>
        public int WinPrintType
        {
            get
            {
                return m_winPrintType;
            }
            set
            {
                m_winPrintType = value;
            }
        }

        public string PrintName
        {
            get
            {
                return m_printName;
            }
            set
            {
                m_printName = value;
            }
        }

        public string BaudRate
        {
            get
            {
                return m_baudRate;
            }
            set
            {
                m_baudRate = value;
            }
        }

        public string Parity
        {
            get
            {
                return m_parity;
            }
            set
            {
                m_parity = value;
            }
        }

        public string ByteSize
        {
            get
            {
                return m_byteSize;
            }
            set
            {
                m_byteSize = value;
            }
        }

        public string StopBits
        {
            get
            {
                return m_stopBits;
            }
            set
            {
                m_stopBits = value;
            }
        }

        public string PrinterTcpIP
        {
            get
            {
                return m_printerTcpIP;
            }
            set
            {
                m_printerTcpIP = value;
            }
        }

        public string PrinterSerialPort
        {
            get
            {
                return m_printerSerialPort;
            }
            set
            {
                m_printerSerialPort = value;
            }
        }



        public string PrinterTcpPort
        {
            get
            {
                return m_printertcpport;
            }
            set
            {
                m_printertcpport = value;
            }
        }

        public string PrinterLptPort
        {
            get
            {
                return m_printerLptPort;
            }
            set
            {
                m_printerLptPort = value;
            }
        }

        /// <summary>
        /// Starts as an empty list so callers can add to it at once; the setter still accepts null,
        /// and later reads then return null.
        /// </summary>
        public System.Collections.Generic.List<CustomPrintParamData> ParamList { get; set; } = new System.Collections.Generic.List<CustomPrintParamData>();
        /// <summary>
        /// Read-only and recomputed on every read, never cached. A positive PrinterWidth wins
        /// outright; otherwise PrinterSize is matched exactly against three strings, and anything
        /// else gives 48. Examples: width 36 with size "58mm" gives 36; width 0 with "76mm" gives
        /// 40; width 0 with "80mm" gives 48, because the match needs the exact "80mm(小)" text.
        /// </summary>
        public int PrinterByte
        {
            get
            {
                // Zero and negative widths both count as unset and go to the size lookup.
                if (this.PrinterWidth > 0)
                {
                    return this.PrinterWidth;
                }
                else
                {
                    // A null PrinterSize matches no case and takes the default of 48. Matching is
                    // case- and space-sensitive, so " 58mm" also gives 48.
                    switch (this.PrinterSize)
                    {
                        case "58mm":
                            return 32;
                        case "76mm":
                            return 40;
                        case "80mm(小)":
                            return 42;
                        default:
                            return 48;



                    }
                }
            }
        }
    }
}
