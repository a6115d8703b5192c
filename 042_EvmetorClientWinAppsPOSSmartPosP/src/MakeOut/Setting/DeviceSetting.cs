/*
 * Holds receipt-printer device settings: serial-port parameters, paper width, printer name and
 * port, Chinese-printer and Windows-driver options, cash-drawer control and font choices. Each
 * property carries a Description attribute with a readable label that metadata-driven UI can show.
 * Properties only read and write their fields, with no range checks on baud rate, data bits or
 * stop bits.
 */
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Setting
{
    public class DeviceSetting
    {
        bool _selectWinPrint;
        bool _printCashBox;
        /// <summary>
        /// The field initializers and the constructor set the same serial defaults: COM, 9600 baud,
        /// parity "n", 8 data bits and 1 stop bit. The constructor runs after the initializers, so
        /// its value wins if the two ever disagree.
        /// </summary>
        string _portType = "COM";
        int _baudrate = 9600;
        string _parity = "n";
        int _databit = 8;
        int _stopbit = 1;
        int _printPaperWidth = 32;
        string _printName = string.Empty;
        string _printPort = string.Empty;
        bool _ifChinesePrint = true;
        string _winPrintName = string.Empty;
        string _winPrintFontName = string.Empty;
        string _printFontSize = string.Empty;
        /// <summary>
        /// Fills in the Windows print font and the printer font size, which the field initializers
        /// leave empty, and repeats the serial defaults.
        /// </summary>
        public DeviceSetting()
        {
            WinPrintFontName = "宋体";
            PortType = "COM";
            Baudrate = 9600;
            Parity = "n";
            Databit = 8;
            Stopbit = 1;
            PrintFontSize = "小号";
        }

        [Description("连接协议")]
        public string PortType
        {
            get
            {
                return _portType;
            }
            set
            {
                _portType = value;
            }
        }
        [Description("波特率")]
        public int Baudrate
        {
            get { return _baudrate; }
            set
            {
                _baudrate = value;
            }

        }
        [Description("校验位")]
        public string Parity
        {
            get { return _parity; }
            set
            {
                _parity = value;
            }
        }
        [Description("数据位")]
        public int Databit
        {
            get { return _databit; }
            set
            {
                _databit = value;
            }
        }
        [Description("停止位")]
        public int Stopbit
        {
            get { return _stopbit; }
            set
            {
                _stopbit = value;
            }
        }
        /// <summary>
        /// Defaults to 32 through its field initializer; the constructor does not touch it.
        /// </summary>
        [Description("纸张宽度")]
        public int PrintPaperWidth
        {
            get { return _printPaperWidth; }
            set
            {
                _printPaperWidth = value;
            }
        }
        [Description("打印机名称")]
        public string PrintName
        {
            get { return _printName; }
            set
            {
                _printName = value;
            }
        }
        [Description("打印端口")]
        public string PrintPort
        {
            get { return _printPort; }
            set
            {
                _printPort = value;
            }
        }
        /// <summary>
        /// True by default, so a new instance treats the printer as a Chinese printer until told
        /// otherwise.
        /// </summary>
        [Description("是否中文打印机")]
        public bool IfChinesePrint
        {
            get { return _ifChinesePrint; }
            set
            {
                _ifChinesePrint = value;
            }
        }

        /// <summary>
        /// SelectWinPrint and PrintCashBox are the only fields without an initializer, so both
        /// start as false.
        /// </summary>
        [Description("是否选择windows打印")]
        public bool SelectWinPrint
        {
            get { return _selectWinPrint; }
            set
            {
                _selectWinPrint = value;
            }
        }
        [Description("打印控制钱箱")]
        public bool PrintCashBox
        {
            get { return _printCashBox; }
            set
            {
                _printCashBox = value;
            }
        }
        [Description("windows驱动打印机名称")]
        public string WinPrintName
        {
            get { return _winPrintName; }
            set
            {
                _winPrintName = value;
            }
        }
        [Description("windows打印机字体名称")]
        public string WinPrintFontName
        {
            get { return _winPrintFontName; }
            set
            {
                _winPrintFontName = value;
            }
        }

        /// <summary>
        /// Held as text, set by the constructor to "小号", rather than as a numeric point size.
        /// </summary>
        [Description("打印机字号")]
        public string PrintFontSize
        {
            get { return _printFontSize; }
            set
            {
                _printFontSize = value;
            }
        }

        /// <summary>
        /// Returns the same fixed text for every instance and has no setter, so it cannot vary per
        /// object.
        /// </summary>
        public string LocalSettingName
        {
            get
            {
                return "DeviceSetting";
            }
        }
    }
}
