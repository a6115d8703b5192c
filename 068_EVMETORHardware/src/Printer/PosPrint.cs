/*
 * Drives one receipt printer, either through the Windows print route or by writing raw command
 * bytes to a serial, parallel, USB or TCP port, while a few models matched by exact name are
 * handed to their own helper classes. OpenPrinter must run first: it picks the route, opens the
 * port and parses the configured init, double-size and cut byte strings that later writes reuse.
 * PrintOut and PosPrintWithDirect then walk a list of lines, wrap each in double-width or
 * double-height bytes by size, add QR images on parallel ports, and finish with the model's
 * closing calls and the cut. After each print the invoice QR settings are cleared.
 */
using Microsoft.Win32;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Balance;
using EVMETOR.Hardware.Device;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using OposPOSPrinter_1_11_Lib;

namespace EVMETOR.Hardware.Printer
{
    public class PosPrint
    {
        /// <summary>
        /// Selects which writer PrintOut(byte[]) and ClosePrinter use. OpenPrinter sets COM, LPT,
        /// USB, TCP or WIN, and ClosePrinter resets it to NONE. The byte writer has no case for
        /// NONE, EXE or DLL, so writes under those values do nothing.
        /// </summary>
        public enum DevPortType
        {
            NONE,
            COM,
            LPT,
            USB,
            TCP,
            EXE,
            DLL,
            WIN,
            // The names the kitchen printers (035) use for the serial and parallel ports.
            Com = COM,
            Lpt = LPT
        }

        /// <summary>
        /// Native open used only by the model case in OpenPrinter that reports success just when
        /// this call returns 0xF0.
        /// </summary>
        [DllImport("Libraries\\pos_ad_dll_stdcall.dll", EntryPoint = "OpenPrinter")]
        private static extern int OpenPrinter();

        [DllImport("Libraries\\pos_ad_dll_stdcall.dll", EntryPoint = "ClosePrinterEx")]
        private static extern int ClosePrinterEx();

        [DllImport("Libraries\\pos_ad_dll_stdcall.dll", EntryPoint = "PrintText")]
        private static extern int PrintText(string rbuf, int FontSize);

        /// <summary>
        /// Native cash-drawer call made by WinOpenCashBox with five parsed integer codes and the
        /// Windows printer name.
        /// </summary>
        [DllImport("Libraries\\Drawcash.dll", EntryPoint = "OpenDriverCash2")]
        private static extern bool OpenDriverCash2(int code1, int code2, int code3, int code4, int code5, string printerName);

        /// <summary>
        /// Set to true at the start of PrintOut and PosPrintWithDirect and back to false when they
        /// finish normally; an exception in between leaves it true.
        /// </summary>
        public bool IsPrint;//判断是否正在打印
        /// <summary>
        /// Chosen by OpenPrinter from the port name. It starts at NONE, so byte writes before a
        /// successful raw-port or Windows open are dropped.
        /// </summary>
        private PosPrint.DevPortType _devPortType;
        /// <summary>
        /// Opened for serial ports of every model except the one that OpenPrinter matches by name
        /// for a direct SerialPort; that model uses sPort instead.
        /// </summary>
        public PortCom _com;//串口对象
        private Usb _usb;//USB对象
        public PortLpt _lpt;//并口对象
        /// <summary>
        /// SerialPort opened with RTS enabled for that one named model; ClosePrinter checks it
        /// before _com.
        /// </summary>
        private SerialPort sPort;//串口对象

        /// <summary>
        /// Created only when IsWindowPrinter is set during OpenPrinter, replacing any earlier
        /// instance; every WIN path checks it for null before use.
        /// </summary>
        private WinPrinter _winPrinter;
        public bool _isHzPrinter = true;//是否进行汉字打印

        /// <summary>
        /// Matched against model names throughout. Some comparisons upper-case it first and others
        /// compare it as stored, so a name must be stored exactly as the model cases spell it to
        /// reach every branch.
        /// </summary>
        private string _printerName = "NONE";
        /// <summary>
        /// Upper-cased port name from OpenPrinter, whose prefix picks the transport; ClosePrinter
        /// resets it to NONE.
        /// </summary>
        private string _printerPort = "NONE";
        private byte[] _InitCmd;
        private byte[] _DoubleWidthCmd;
        /// <summary>
        /// Index of the placeholder byte in _DoubleWidthCmd where the line text is spliced in; -1
        /// means no placeholder, and PrintOutBig then sends nothing.
        /// </summary>
        private int _positionInDoubleWidthCmd = -1;
        private byte[] _CutCmd;
        private bool _isWindowPrinter;
        private byte[] _DoubleHeightCmd;
        /// <summary>
        /// Same role for _DoubleHeightCmd; -1 makes PrintOutMinddle fall back to plain text.
        /// </summary>
        private int _positionInDoubleHeightCmd = -1;

        /// <summary>
        /// 头LOGO图片路径
        /// </summary>
        public string HeadLogoPath = string.Empty;
        private Socket _socket;//网络打印机对象
        private OPOSPOSPrinterClass necPrinter;

        /// <summary>
        /// Copied, with HeadLogoPath, to the Windows printer when OpenPrinter creates it; the
        /// raw-port print paths do not read it.
        /// </summary>
        public bool IsPrnHeadLogo;

        /// <summary>
        /// 是否打印付款二维码
        /// </summary>
        public bool IsPrintQRCode;

        /// <summary>
        /// 是否打印当前餐台结账二维码
        /// </summary>
        public bool IsPrintCheckOutQRCode;

        /// <summary>
        /// Copied to the Windows printer on open together with OrderQRCodePath and OrderQRCodeDesc;
        /// the raw-port print paths read none of the three.
        /// </summary>
        public bool IsPrintOrderQRCode;

        /// <summary>
        /// Image printed by PrintPic after the lines when the port is parallel, IsPrintQRCode is
        /// set and the file exists; it is also copied to the Windows printer on open.
        /// </summary>
        public string QRCodePath = string.Empty;

        /// <summary>
        /// 付款二维码说明
        /// </summary>
        public string QRCodeDesc = string.Empty;

        /// <summary>
        /// 结账二维码路径
        /// </summary>
        public string CheckOutQRCodePath = string.Empty;

        /// <summary>
        /// 结账二维码说明
        /// </summary>
        public string CheckOutQRCodeDesc = string.Empty;

        public string OrderQRCodePath = string.Empty;

        public string OrderQRCodeDesc = string.Empty;



        /// <summary>
        /// 是否打印发票二维码
        /// </summary>
        public bool IsPrnInvoive;

        /// <summary>
        /// 外卖线上单号条码
        /// </summary>
        public bool IsPrintOnlineBarcode;

        /// <summary>
        /// 发票二维码路径
        /// </summary>
        public string QRInvoiveCodePath = string.Empty;
        /// <summary>
        /// 发票二维码说明
        /// </summary>
        public string QRInvoiveCodeDesc = string.Empty;

        /// <summary>
        /// 外卖线上单号
        /// </summary>
        public string ChBillnoOnLine = string.Empty;

        /// <summary>
        /// 厨打是否打印出餐视频二维码
        /// </summary>
        public bool IsPrintOrderDishQRCode;

        /// <summary>
        /// 厨打出餐二维码
        /// </summary>
        public string OrderDishQRCodePath = string.Empty;

        /// <summary>
        /// 厨打出餐二维码
        /// </summary>
        public string OrderDishQRCodeDesc = string.Empty;

        /// <summary>
        /// 标准-打印机Style(1:76mm,2:80mm,其他:58mm)
        /// </summary>
        public int StandardTemp;

        /// <summary>
        /// 是否定制化版本
        /// </summary>
        public bool IsTaiCangCustomized { get; set; }

        /// <summary>
        /// 定制化-门店类型
        /// </summary>
        public string TaiCangCustomizedBranchType { get; set; }

        /// <summary>
        /// Starts true and is assigned only on the raw-port route of OpenPrinter, from whether the
        /// settings' PrinterHz equals "1".
        /// </summary>
        public bool isHzPrinter
        {
            get
            {
                return this._isHzPrinter;
            }
        }

        /// <summary>
        /// The Windows and named-model routes don't assign it, so after those opens it keeps NONE
        /// or the value left by an earlier port open.
        /// </summary>
        public string PrinterPort
        {
            get
            {
                return this._printerPort;
            }
        }

        /// <summary>
        /// 打印的初始化命令
        /// </summary>
        public byte[] InitCmd
        {
            // Bytes parsed by OpenPrinter from the PrinterInit setting; null when that setting is
            // empty.
            get
            {
                return this._InitCmd;
            }
            set
            {
                this._InitCmd = value;
            }
        }

        /// <summary>
        /// 倍宽的打印命令
        /// </summary>
        public byte[] DoubleWidthCmd
        {
            // Holds the wrapper bytes including one placeholder slot. When set from outside,
            // PositionInDoubleWidthCmd must be updated to match, or PrintOutBig splices the text
            // at the wrong index.
            get
            {
                return _DoubleWidthCmd;
            }
            set
            {
                _DoubleWidthCmd = value;
            }
        }

        /// <summary>
        /// 倍宽打印命令中需要传输的字符串的位置
        /// </summary>
        public int PositionInDoubleWidthCmd
        {
            get
            {
                return this._positionInDoubleWidthCmd;
            }
            set
            {
                this._positionInDoubleWidthCmd = value;
            }
        }

        /// <summary>
        /// 切割打印命令
        /// </summary>
        public byte[] CutCmd
        {
            // Sent unchanged by PrintCut on models without their own cut handling; null skips the
            // cut.
            get
            {
                return _CutCmd;
            }
            set
            {
                _CutCmd = value;
            }
        }

        /// <summary>
        /// Must be set before OpenPrinter, which reads it to choose the Windows route; PrintOut and
        /// PosPrintWithDirect read it again to choose between Windows items and raw bytes.
        /// </summary>
        public bool IsWindowPrinter
        {
            get
            {
                return _isWindowPrinter;
            }
            set
            {
                _isWindowPrinter = value;
            }
        }

        /// <summary>
        /// 出餐厨打打印带正反标志
        /// </summary>
        public bool IsDefautOrderCmd { get; set; }

        /// <summary>
        /// 倍高的打印命令
        /// </summary>
        public byte[] DoubleHeightCmd
        {
            // On the raw-port route OpenPrinter rebuilds this from a fixed string rather than from
            // the settings, overwriting any value set here earlier.
            get
            {
                return this._DoubleHeightCmd;
            }
            set
            {
                this._DoubleHeightCmd = value;
            }
        }

        /// <summary>
        /// 倍高打印命令中需要传输的字符串的位置(-1,代表不存在倍高打印命令,0代表在第一位)
        /// </summary>
        public int PositionInDoubleHeightCmd
        {
            get
            {
                return this._positionInDoubleHeightCmd;
            }
            set
            {
                this._positionInDoubleHeightCmd = value;
            }
        }

        /// <summary>
        /// 打印初始化的相关参数
        /// </summary>
        /// <param name="printerName">打印机名称</param>
        /// <param name="printer">打印机设置</param>
        /// <param name="portName">打印端口号</param>
        /// <param name="errmsg">错误信息</param>
        /// <returns></returns>
        public bool OpenPrinter(string printerName, t_sys_pos_printer printer, string portName, ref string errmsg)
        {
            // Stored before the switch so ClosePrinter, PrintOut and PrintCut see the model name
            // even for the cases that return early.
            this._printerName = printerName;
            errmsg = "";
            // Reset on each open; it becomes true only when HidePara.ini exists and its
            // para/IsDefautOrderCmd entry reads true in any letter case.
            IsDefautOrderCmd = false;
            if (System.IO.File.Exists(@Application.StartupPath + "\\Data\\HidePara.ini") && IniFileHelper.GetLocalSysParam("para", "IsDefautOrderCmd", "false", @Application.StartupPath + "\\\\Data\\\\HidePara.ini").ToLower() == "true")
            {
                IsDefautOrderCmd = true;
            }

            // Exact-name cases hand the model to its helper class and return true without touching
            // _devPortType, which keeps whatever value it had before.
            switch (_printerName)
            {
                case "中科英泰ACS-S363":
                    ZKYT.OpenPrinter();
                    return true;
                case "中科英泰ACS-S313":
                    ZKYT_ACS_S313.OpenPrinter();
                    return true;
                case "托利多ISMART":
                    TLDISMART.OpenPrinter_stdcall();
                    return true;
                case "寺冈DIGI-RM5800":
                    DIGI5800.OpenPrinter();
                    return true;
                case "NEC-PWPX441B01":
                    // This model's open succeeds only on a 0xF0 return; no port type is set and no
                    // command bytes are parsed.
                    if (OpenPrinter() == 0xF0)
                        return true;
                    else
                        return false;
                default:
                    // Windows route: no port is opened here. The print options are copied onto a
                    // new WinPrinter and the port type becomes WIN; the command-byte parsing below
                    // is skipped.
                    if (IsWindowPrinter)
                    {
                        if (string.IsNullOrEmpty(this._printerName))
                        {
                            Config.Log("驱动打印机_printerName 为空，不打印");
                            errmsg = "驱动打印机_printerName 为空，不打印";
                            return false;
                        }
                        _winPrinter = new WinPrinter();

                        _winPrinter.IsPrnHeadLogo = this.IsPrnHeadLogo;
                        _winPrinter.HeadLogoPath = this.HeadLogoPath;
                        _winPrinter.IsPrintQRCode = this.IsPrintQRCode;
                        _winPrinter.QRCodePath = this.QRCodePath;

                            // Paper width in mm comes from StandardTemp: 1 gives 76, 2 gives 80,
                            // and any other value, including the default 0, gives 58.
                            if (StandardTemp == 1)
                            {
                                _winPrinter.PrintPaperWidth = 76;
                            }
                            else if (StandardTemp == 2)
                            {
                                _winPrinter.PrintPaperWidth = 80;
                            }
                            else
                            {
                                _winPrinter.PrintPaperWidth = 58;
                            }
                        _winPrinter.QRCodeDesc = this.QRCodeDesc;

                        _winPrinter.IsPrnInvoive = this.IsPrnInvoive;
                        _winPrinter.QRInvoiveCodeDesc = this.QRInvoiveCodeDesc;
                        _winPrinter.QRInvoiveCodePath = this.QRInvoiveCodePath;
                        //外卖线下单号
                        _winPrinter.IsPrintOrderQRCode = this.IsPrintOrderQRCode;
                        _winPrinter.OrderQRCodePath = this.OrderQRCodePath;
                        _winPrinter.OrderQRCodeDesc = this.OrderQRCodeDesc;
                        //结账二维码
                        _winPrinter.IsPrintCheckOutQRCode = this.IsPrintCheckOutQRCode;
                        _winPrinter.CheckOutQRCodePath = this.CheckOutQRCodePath;
                        _winPrinter.CheckOutQRCodeDesc = this.CheckOutQRCodeDesc;

                        _winPrinter.IsPrintOrderDishQRCode = this.IsPrintOrderDishQRCode;
                        _winPrinter.OrderDishQRCodePath = this.OrderDishQRCodePath;
                        _winPrinter.OrderDishQRCodeDesc = this.OrderDishQRCodeDesc;

                        _winPrinter.IsTaiCangCustomized = this.IsTaiCangCustomized;
                        _winPrinter.TaiCangCustomizedBranchType = this.TaiCangCustomizedBranchType;
                        _devPortType = PosPrint.DevPortType.WIN;
                    }
                    else
                    {
                        // The raw-port route needs both a model name and a port name that are
                        // neither empty nor NONE in any letter case.
                        if (string.IsNullOrEmpty(printerName) || printerName.Equals("NONE", StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(portName) || portName.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Config.Log("未指定打印机: printerName:" + printerName + " portName: " + portName);
                            errmsg = "未指定打印机: printerName:" + printerName + " portName: " + portName;
                            return false;
                        }
                        // Closes whatever the previous open left behind before any new port object
                        // is created; it runs before the null check on printer, so a failed open
                        // still leaves the printer closed.
                        this.ClosePrinter();
                        string value;
                        if (printer == null)
                        {
                            errmsg = string.Format("读取打印机<{0}>信息失败!", printerName);
                            Config.Log(errmsg);
                            return false;
                        }
                        // Upper-casing lets com3 or lpt1 match the checks below; COM, LPT and USB
                        // match as prefixes, TCP only as the whole name.
                        this._printerPort = portName.ToUpper();
                        if (this._printerPort.StartsWith("COM"))
                        {
                            // This one model talks through a SerialPort at the configured baud
                            // rate with RTS enabled; every other serial model goes through PortCom
                            // with baud, parity, data and stop bits.
                            if (_printerName.ToUpper().Equals("天宝TBOX"))
                            {
                                this._devPortType = PosPrint.DevPortType.COM;
                                try
                                {
                                    sPort = new System.IO.Ports.SerialPort(_printerPort, Convert.ToInt32(printer.Baudrate));
                                    sPort.RtsEnable = true;
                                    sPort.NewLine = "\r\n";
                                    sPort.Open();
                                    // The handshake is set after Open, on the port that is already
                                    // open.
                                    sPort.Handshake = Handshake.RequestToSend;

                                }
                                catch (Exception ex)
                                {
                                    // Close is attempted and any error from it is swallowed, so
                                    // the open error is what reaches the caller in errmsg.
                                    try
                                    {
                                        if (sPort != null)
                                        {
                                            sPort.Close();
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    errmsg = string.Format("打印机打开失败!原因:{0}", ex.Message);
                                    Config.Log(string.Format("打印机打开失败!原因:{0}", ex.ToString()));
                                    return false;

                                }
                            }
                            else
                            {
                                this._com = new PortCom();
                                this._devPortType = PosPrint.DevPortType.COM;
                                try
                                {
                                    // The port number is the text after COM, so COM3 passes 3. A
                                    // non-numeric suffix or an unconvertible baud, parity, data or
                                    // stop-bit setting throws and is reported by the catch.
                                    if (!this._com.Open(Convert.ToInt32(this._printerPort.Substring(3)), Convert.ToInt32(printer.Baudrate), Convert.ToChar(printer.Parity), Convert.ToInt32(printer.Databit), Convert.ToInt32(printer.Stopbit)))
                                    {
                                        errmsg = string.Format("打印机打开失败!端口{0}打不开!", this._printerPort);
                                        return false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Config.Log(string.Format("打印机打开失败!原因:{0}", ex.ToString()));
                                    errmsg = string.Format("打印机打开失败:" + ex.Message);
                                    return false;
                                }
                            }


                        }
                        else if (this._printerPort.StartsWith("LPT"))
                        {
                            // PortLpt.Open takes the whole port name, such as LPT1.
                            this._lpt = new PortLpt();

                            this._devPortType = PosPrint.DevPortType.LPT;
                            if (!this._lpt.Open(this._printerPort))
                            {
                                errmsg = string.Format("打印机端口{0}打不开", this._printerPort);
                                Config.Log(string.Format("打印机端口{0}打不开", this._printerPort));
                                return false;
                            }
                        }
                        else if (this._printerPort.StartsWith("USB"))
                        {
                            this._devPortType = PosPrint.DevPortType.USB;

                            // Only names longer than ten characters are opened. A shorter USB name
                            // leaves _usb null, the open still returns true, and later USB byte
                            // writes are skipped.
                            if (_printerPort.Length > 10)
                            {
                                _usb = new Usb();
                                try
                                {
                                    if (!_usb.Open(_printerPort))
                                    {
                                        errmsg = "初始化USB打印机失败,请检查打印机是否已接好并开机。端口号：" + _printerPort;
                                        return false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = "初始化打印机时，" + ex.Message;
                                    Config.Log(string.Format("初始化打印机时出错:{0}", ex.ToString()));
                                    return false;
                                }
                            }
                        }
                        else if (this._printerPort.Equals("TCP"))
                        {
                            try
                            {
                                this._socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                                this._devPortType = PosPrint.DevPortType.TCP;
                                this._socket.SendTimeout = 5000;
                                this._socket.ReceiveTimeout = 5000;
                                // Connects to the configured IP address on port 9100 and waits up
                                // to 5000 ms on the wait handle; the callback is empty because
                                // completion is collected here with EndConnect.
                                IAsyncResult result = this._socket.BeginConnect(printer.PrintIPAddress, 9100, new AsyncCallback(this.CallBackMethod), this._socket);
                                if (!result.AsyncWaitHandle.WaitOne(5000, false))
                                {
                                    this._socket.Close();
                                    errmsg = "5秒内未能连上打印机";
                                    Config.Log(string.Format("5秒内未能连上打印机"));
                                    return false;
                                }
                                // EndConnect rethrows any connection error, which the catch turns
                                // into the error message.
                                this._socket.EndConnect(result);
                                if (!this._socket.Connected)
                                {
                                    errmsg = "连接上不,不存在4000/9100的端口";
                                    Config.Log(string.Format("连接上不,不存在4000/9100的端口"));
                                    return false;
                                }

                            }
                            catch (Exception ex)
                            {
                                this._socket.Close();
                                errmsg = "连接出错:" + ex.Message;
                                Config.Log(string.Format("连接上不,{0}", ex.ToString()));
                                return false;
                            }
                        }
                        else
                        {
                            errmsg = string.Format("打印机打开失败!系统不支持端口为{0}的打印机!", this._printerPort);
                            return false;
                        }

                        // From here on the port is open; the remaining steps parse the command
                        // strings the same way for every transport.
                        this._isHzPrinter = (printer.PrinterHz == "1");

                        // Each setting is a comma-separated list of decimal values, trimmed, so
                        // "1, 2" becomes the bytes 1 and 2. A value above 255 or a non-numeric one
                        // throws, and no catch surrounds this parsing, so the exception leaves
                        // OpenPrinter with the port already open.
                        this._InitCmd = (byte[])null;
                        if (!string.IsNullOrEmpty(printer.PrinterInit))
                        {
                            string[] initCmdParts = printer.PrinterInit.Split(',');
                            if (initCmdParts.Length != 0)
                            {
                                this._InitCmd = new byte[initCmdParts.Length];
                                for (int index = 0; index < initCmdParts.Length; ++index)
                                    this._InitCmd[index] = Convert.ToByte(Convert.ToInt16(initCmdParts[index].Trim()));
                            }
                        }

                        // The double-height bytes come from the fixed on and off strings joined
                        // around a d placeholder: six values, d, six values, which gives 13 bytes
                        // with the placeholder at index 6.
                        this._DoubleHeightCmd = (byte[])null;
                        this._positionInDoubleHeightCmd = -1;
                        string doubleOnCmd = "27,33,16,28,33,8";//倍高倍宽
                        value = "27,33,0,28,33,0";//取消倍高倍宽
                        string[] doubleHeightParts = (doubleOnCmd + ",d," + value).Split(',');
                        if (doubleHeightParts.Length != 0)
                        {
                            this._DoubleHeightCmd = new byte[doubleHeightParts.Length];
                            for (int index = 0; index < doubleHeightParts.Length; ++index)
                            {
                                value = doubleHeightParts[index].Trim();
                                // The placeholder slot is written as 0 and its index kept;
                                // PrintOutMinddle later replaces that slot with the line text.
                                if (value == "d" || value == "D")
                                {
                                    this._DoubleHeightCmd[index] = (byte)0;
                                    this._positionInDoubleHeightCmd = index;
                                }
                                else
                                    this._DoubleHeightCmd[index] = Convert.ToByte(Convert.ToInt16(value));
                            }
                        }

                        this._DoubleWidthCmd = (byte[])null;
                        this._positionInDoubleWidthCmd = -1;

                        // When the hidden flag is on, this fixed list replaces PrinterBig on the
                        // passed settings object itself, so the caller's object keeps the new
                        // value after the call.
                        if (IsDefautOrderCmd)//出餐厨打正反是情况统一使用这个01设置
                        {
                            printer.PrinterBig = "27,33,48,28,87,1,d,27,33,0,28,87,0";
                        }

                        // Same parsing as the double-height list; the fixed list above yields 13
                        // bytes with d at index 6. A list without d leaves the position at -1, and
                        // PrintOutBig then sends nothing.
                        if (!string.IsNullOrEmpty(printer.PrinterBig))
                        {
                            string[] doubleWidthParts = printer.PrinterBig.Split(',');
                            if (doubleWidthParts.Length != 0)
                            {
                                this._DoubleWidthCmd = new byte[doubleWidthParts.Length];
                                for (int index = 0; index < doubleWidthParts.Length; ++index)
                                {
                                    value = doubleWidthParts[index].Trim();
                                    if (value == "d" || value == "D")
                                    {
                                        this._DoubleWidthCmd[index] = (byte)0;
                                        this._positionInDoubleWidthCmd = index;
                                    }
                                    else
                                        this._DoubleWidthCmd[index] = Convert.ToByte(Convert.ToInt16(value));
                                }
                            }
                        }

                        // Cut bytes use the plain list format, with no placeholder.
                        this._CutCmd = (byte[])null;
                        if (!string.IsNullOrEmpty(printer.PrinterCut))
                        {
                            string[] cutCmdParts = printer.PrinterCut.Split(',');
                            if (cutCmdParts.Length != 0)
                            {
                                this._CutCmd = new byte[cutCmdParts.Length];
                                for (int index = 0; index < cutCmdParts.Length; ++index)
                                    this._CutCmd[index] = Convert.ToByte(Convert.ToInt16(cutCmdParts[index].Trim()));
                            }
                        }
                    }
                   
                    // Reached both by the Windows route and by a raw port that opened and parsed
                    // its commands.
                    return true;
            }
            
        }

        /// <summary>
        /// 打印关闭
        /// </summary>
        public void ClosePrinter()
        {
                // Named models are closed through their helpers and return before the port switch,
                // so their port objects and _printerPort are left untouched.
                switch (_printerName.ToUpper())
                {
                    case "中科英泰ACS-S363":
                        ZKYT.ClosePrinterEx();
                        return;
                    case "中科英泰ACS-S313":
                        ZKYT_ACS_S313.ClosePrinterEx();
                        return;
                    case "托利多ISMART":
                        TLDISMART.ClosePrinterEx_stdcall();
                        return;
                    case "寺冈DIGI-RM5800":
                        DIGI5800.ClosePrinterEx();
                        return;
                    default:
                        // This model returns early only when necPrinter holds an object; otherwise
                        // the port cleanup below runs.
                        if (_printerName.ToUpper().Equals("NEC-PWPX441B01") && necPrinter != null)
                        {
                            necPrinter.Close();
                            return;
                        }
                        break;
                }

                switch (this._devPortType)
                {
                    case PosPrint.DevPortType.COM:
                        // A serial open uses either sPort or _com. An open SerialPort is closed
                        // first, and _com is closed only when sPort is null or not open.
                        if (this.sPort != null && this.sPort.IsOpen)
                        {
                            try
                            {
                                sPort.Close();
                            }
                            catch
                            {
                            }
                        }
                        else if (this._com != null)
                        {
                            this._com.Close();
                        }
                        break;
                    case PosPrint.DevPortType.LPT:
                        // _lpt is not null-checked; this relies on OpenPrinter creating PortLpt
                        // before it sets the LPT port type.
                        this._lpt.Close();
                        break;
                    case PosPrint.DevPortType.USB:
                        if (this._usb != null)
                            this._usb.Close();
                        // Cleared so PrintOut(byte[]) skips USB writes until the next open.
                        _usb = null;
                        break;
                    case PosPrint.DevPortType.TCP:
                        if (this._socket != null)
                        {
                            try
                            {
                                this._socket.Dispose();
                                this._socket.Close();
                            }
                            catch
                            {
                            }
                            // Cleared so later writes see no socket and skip sending.
                            this._socket = (Socket)null;
                            break;
                        }
                        break;
                }
                // Resetting to NONE makes every byte writer a no-op until OpenPrinter succeeds
                // again; WIN is reset too, although _winPrinter is kept.
                this._devPortType = PosPrint.DevPortType.NONE;
                this._printerPort = "NONE";
                
        }

        /// <summary>
        /// 打印输出
        /// </summary>
        /// <param name="listPrtStr">要打印的信息</param>
        /// <param name="isByLock">驱动打印时是否加锁打印</param>
        /// <returns>布尔类型：打印成功或失败</returns>
        public bool PrintOut(List<PrintString> listPrtStr,bool isByLock=false)
        {
            // Reports true whenever it finishes; errors inside the writers surface only as
            // exceptions.
            IsPrint = true;
            if (_isWindowPrinter)
            {
                // If the Windows route was not opened, nothing is printed, but the method still
                // returns true.
                if (_devPortType == PosPrint.DevPortType.WIN && _winPrinter != null)
                {
                    List<t_pos_printer_out> listPrintContents = new List<t_pos_printer_out>();
                    foreach (var item in listPrtStr)
                    {
                        // Maps line size to the Windows item type: StrSize 3 becomes type 1 with
                        // BigFont set, 2 becomes type 3, anything else 0.
                        int nSize = 0;
                        if (item.StrSize == 3)
                            nSize = 1;
                        else if (item.StrSize == 2)
                            nSize = 3;

                        // Lines starting with one of these markers, after trimming, become image
                        // or QR items instead of text. Replace removes every occurrence of the
                        // marker and the rest becomes Text. The first three markers apply only to
                        // lines flagged as customized.
                        if (item.IsTaiCangCustomized && item.PrtSrt.Trim().StartsWith("订单编号条码"))
                        {
                            listPrintContents.Add(new t_pos_printer_out { nType = 4, Text = item.PrtSrt.Trim().Replace("订单编号条码", ""), Origin = "QRCode" });
                        }
                        else if (item.IsTaiCangCustomized && item.PrtSrt.Trim().StartsWith("图片"))
                        {
                            listPrintContents.Add(new t_pos_printer_out { nType = 2, Text = item.PrtSrt.Trim().Replace("图片", ""), Origin = "Image" });
                        }
                        else if (item.IsTaiCangCustomized && item.PrtSrt.Trim().StartsWith("发票二维码"))
                        {
                            listPrintContents.Add(new t_pos_printer_out { nType = 2, Text = item.PrtSrt.Trim().Replace("发票二维码", ""), Origin = "QRInvoiveCode" });
                        }
                        else if (item.PrtSrt.Trim().StartsWith("外卖线上单号条码"))
                        {
                            listPrintContents.Add(new t_pos_printer_out { nType = 4, Text = item.PrtSrt.Trim().Replace("外卖线上单号条码", ""), Origin = "QRCode" });
                        }
                        else if (item.PrtSrt.Trim().StartsWith("外卖线上出餐条码"))
                        {
                            listPrintContents.Add(new t_pos_printer_out { nType = 4, Text = item.PrtSrt.Trim().Replace("外卖线上出餐条码", ""), Origin = "QRCode" });
                        }
                        else
                        {
                            listPrintContents.Add(new t_pos_printer_out { nType = nSize, Text = item.PrtSrt, FontStyle = item.Style, BigFont = item.StrSize == 3 ? true : false });
                        }
                    }
                    // isByLock selects PrintOut2 with its third argument true; otherwise the plain
                    // PrintOut is used.
                    if (isByLock)
                    {
                        this._winPrinter.PrintOut2(this._printerName, listPrintContents,true);
                    }
                    else
                    {
                        this._winPrinter.PrintOut(this._printerName, listPrintContents);
                    }
                    
                }
            }
            else
            {
                // The NEC model prints nothing through this path, yet still reports success after
                // the same cleanup as at the end.
                if (_printerName.ToUpper().Equals("NEC-PWPX441B01"))
                {
                    this.IsPrint = false;
                    IsPrnInvoive = false;
                    QRInvoiveCodePath = "";
                    QRInvoiveCodeDesc = "";
                    return true;
                }

                // Named models clear this flag, which skips the QR images below.
                bool _isCutPrint = true;

                Config.Log("开始端口打印," + _printerName);
                foreach (var item in listPrtStr)
                {
                    #region 公用打印
                    {
                        string sItem = item.PrtSrt;
                        bool bBigFont = item.StrSize == 3 ? true : false;

                        // For this model, a line containing a newline is replaced by a single
                        // space plus newline, and a line without one is sent unchanged; every
                        // other model gets a newline appended, so "Total" goes out as "Total\n".
                        if (_printerName.Equals("托利多ISMART"))
                        {
                            if (sItem.Contains("\n") || sItem.Contains("\r\n"))
                                sItem = " \n";
                        }
                        else
                        {
                            sItem += "\n";
                        }
                        // Named models print the text through their helper. Sizes map from StrSize
                        // 3, 2 and other to 36, 30, 24 for two of them and 12, 10, 8 for another.
                        // StrSize is then set to 1 on the caller's item and bBigFont cleared, so
                        // the code below takes the plain write.
                        int nSize = 24;
                        switch (this._printerName)
                        {
                            case "中科英泰ACS-S363":
                                ZKYT.PrintText(new StringBuilder(sItem), 24);
                                bBigFont = false;
                                _isCutPrint = false;
                                item.StrSize = 1;
                                break;
                            case "中科英泰ACS-S313":
                                if (item.StrSize == 3) nSize = 36; else if (item.StrSize == 2) nSize = 30; else nSize = 24;
                                ZKYT_ACS_S313.PrintText(new StringBuilder(sItem), nSize);
                                bBigFont = false;
                                item.StrSize = 1;
                                _isCutPrint = false;
                                break;
                            case "托利多ISMART":
                                if (item.StrSize == 3) nSize = 36; else if (item.StrSize == 2) nSize = 30; else nSize = 24;
                                TLDISMART.PrintText_stdcall(new StringBuilder(sItem), nSize);
                                bBigFont = false;
                                item.StrSize = 1;
                                _isCutPrint = false;
                                break;
                            case "寺冈DIGI-RM5800":
                                if (item.StrSize == 3) nSize = 12; else if (item.StrSize == 2) nSize = 10; else nSize = 8;
                                DIGI5800.PrintText(sItem, nSize);
                                bBigFont = false;
                                item.StrSize = 1;
                                _isCutPrint = false;
                                break;
                        }
                        

                        // Size 3 goes through the double-width wrapper, size 2 through double
                        // height, anything else as plain bytes in the system default encoding. For
                        // named models this plain write reaches a port only if _devPortType holds
                        // a byte transport.
                        if (bBigFont)
                            this.PrintOutBig(sItem);
                        else if (item.StrSize == 2)
                            this.PrintOutMinddle(sItem);
                        else
                            this.PrintOut(Encoding.Default.GetBytes(sItem));
                    }
                    #endregion
                }

                // QR images are printed only on parallel ports, because PrintPic writes through
                // _lpt; each also needs its flag, a non-empty path and an existing file.
                if (_isCutPrint)
                {
                    if (_devPortType == PosPrint.DevPortType.LPT && IsPrintQRCode && !string.IsNullOrEmpty(QRCodePath) && System.IO.File.Exists(QRCodePath))
                    {
                        if (_printerName != "托利多ISMART" && _printerName != "寺冈DIGI-RM5800" && _printerName != "中科英泰ACS-S363" && _printerName != "中科英泰ACS-S313")//标签打印机需排除
                            this.PrintPic(QRCodePath);
                    }
                }

                if (_isCutPrint)
                {
                    if (_devPortType == PosPrint.DevPortType.LPT && IsPrnInvoive && !string.IsNullOrEmpty(QRInvoiveCodePath) && System.IO.File.Exists(QRInvoiveCodePath))
                    {
                        if (_printerName != "托利多ISMART" && _printerName != "寺冈DIGI-RM5800" && _printerName != "中科英泰ACS-S363" && _printerName != "中科英泰ACS-S313")//标签打印机需排除
                            this.PrintPic(QRInvoiveCodePath);
                    }
                }

                if (_isCutPrint)
                {
                    if (_devPortType == PosPrint.DevPortType.LPT && IsPrintCheckOutQRCode && !string.IsNullOrEmpty(CheckOutQRCodePath) && System.IO.File.Exists(CheckOutQRCodePath))
                    {
                        if (_printerName != "托利多ISMART" && _printerName != "寺冈DIGI-RM5800" && _printerName != "中科英泰ACS-S363" && _printerName != "中科英泰ACS-S313")//标签打印机需排除
                            this.PrintPic(CheckOutQRCodePath);
                    }
                }

                // Each named model then gets its closing calls: six blank lines, each followed by
                // two BeginPrint calls, for one model, and a single BeginPrint for two others.
                if (_printerName == "托利多ISMART")
                {
                    for (int i = 0; i < 6; i++)
                    {
                        TLDISMART.PrintText_stdcall(new StringBuilder(" \n"), 24);
                        TLDISMART.BeginPrint_stdcall(0);
                        TLDISMART.BeginPrint_stdcall(8);
                    }
                }

                if (_printerName == "中科英泰ACS-S363")
                {
                    ZKYT.BeginPrint();
                }

                if (_printerName == "中科英泰ACS-S313")
                {
                    ZKYT_ACS_S313.BeginPrint();
                }

                // Called for every raw-port model; PrintCut decides whether bytes, a helper call
                // or nothing is sent.
                this.PrintCut();
            }

            // The invoice QR settings are cleared after every print, so they must be set again
            // before each print that needs them; the other QR settings are kept.
            this.IsPrint = false;
            IsPrnInvoive = false;
            QRInvoiveCodePath = "";
            QRInvoiveCodeDesc = "";
            return true;
        }

        /// <summary>
        /// Sends the cut for the current model: one model cuts through its helper, the other named
        /// models do nothing, and every other name sends _CutCmd through the byte writer when it is
        /// set. An empty name does nothing.
        /// </summary>
        public void PrintCut()
        {
            if (string.IsNullOrEmpty(this._printerName))
                return;
            switch (this._printerName.ToUpper())
            {
                case "中科英泰ACS-S363":
                    break;
                case "中科英泰ACS-S313":
                    break;
                case "托利多ISMART":
                    break;
                case "寺冈DIGI-RM5800":
                    DIGI5800.CutPaper();
                    break;
                case "NEC-PWPX441B01":
                    break;
                default:
                    if (this._CutCmd == null)
                        break;
                    this.PrintOut(this._CutCmd);
                    break;
            }
        }

        /// <summary>
        /// Writes raw bytes to whichever transport OpenPrinter opened; WIN and NONE do nothing.
        /// </summary>
        public void PrintOut(byte[] bytedata)
        {
            if (this._devPortType == PosPrint.DevPortType.WIN)
                return;
            switch (this._devPortType)
            {
                case PosPrint.DevPortType.COM:
                    // Serial writes go to sPort only for the model that was opened that way; all
                    // others use _com.
                    if (this._printerName.ToUpper().Equals("天宝TBOX"))
                    {
                        sPort.Write(bytedata, 0, bytedata.Length);
                    }
                    else
                    {
                        this._com.Write(bytedata);
                    }
                    break;
                case PosPrint.DevPortType.LPT:
                    this._lpt.Write(bytedata);
                    break;
                case PosPrint.DevPortType.USB:
                    if (this._usb == null)
                        break;
                    this._usb.Write(bytedata);
                    break;
                case PosPrint.DevPortType.TCP:
                    // Each TCP write first probes the socket with a zero-byte send; if the probe
                    // fails, the data is dropped without an error.
                    if (this._socket == null || !this.IsSocketContected(this._socket))
                        break;
                    this._socket.Send(bytedata);
                    break;
            }
        }

        /// <summary>
        /// Passes prebuilt items straight to the Windows printer; on other routes it does nothing.
        /// </summary>
        public void WindowsPrintOut(List<t_pos_printer_out> listOut)
        {
            if (_devPortType == PosPrint.DevPortType.WIN && _winPrinter != null)
            {
                _winPrinter.PrintOut(_printerName, listOut);
            }
        }


        public void WinOpenCashBox(string openCashBoxCmd)
        {
            // Only on the Windows route, and the command must be exactly five comma-separated
            // values such as "1,2,3,4,5"; any other count does nothing. Each value goes through
            // TryInt before the native call.
            if (_devPortType == PosPrint.DevPortType.WIN && _winPrinter != null && !string.IsNullOrWhiteSpace(openCashBoxCmd))
            {

                string[] codes = openCashBoxCmd.Split(',');
                if (codes != null && codes.Length == 5)
                {
                    int intCode1 = codes[0].TryInt();
                    int intCode2 = codes[1].TryInt();
                    int intCode3 = codes[2].TryInt();
                    int intCode4 = codes[3].TryInt();
                    int intCode5 = codes[4].TryInt();
                    OpenDriverCash2(intCode1, intCode2, intCode3, intCode4, intCode5, this._printerName);
                }
            }
        }

        /// <summary>
        /// 打印倍高倍宽的行
        /// </summary>
        /// <param name="strOut">要打印的行内容</param>
        public void PrintOutBig(string strOut)
        {
            if (this._devPortType == PosPrint.DevPortType.WIN)
                return;

            // Unlike PrintOutMinddle, which falls back to plain text, this sends nothing when
            // there is no command, no placeholder or no text.
            if (_DoubleWidthCmd == null || _positionInDoubleWidthCmd < 0 || string.IsNullOrEmpty(strOut))
                return;
            string log = string.Empty;
            _DoubleWidthCmd.ToList().ForEach(x => { log += x + ","; });
            // The output replaces the single placeholder byte with the text, so its length is text
            // bytes plus command length minus one. A 13-byte command with the placeholder at 6 and
            // "AB\n" (3 bytes) gives 15 bytes: command bytes 0–5, the text at 6–8, command bytes
            // 7–12 at 9–14.
            byte[] doubleWidthCmdToPrint = new byte[System.Text.Encoding.Default.GetByteCount(strOut) + _DoubleWidthCmd.Length - 1];
            if (_positionInDoubleWidthCmd > 0)
            {
                Array.Copy(_DoubleWidthCmd, 0, doubleWidthCmdToPrint, 0, _positionInDoubleWidthCmd);
            }
            // GetByteCount and GetBytes use the same encoding, so multi-byte characters take the
            // same room in the size and in the copy.
            var byteStr = System.Text.Encoding.Default.GetBytes(strOut);
            if (byteStr.Length > 0)
            {
                Array.Copy(byteStr, 0, doubleWidthCmdToPrint, _positionInDoubleWidthCmd, byteStr.Length);
            }
            if (_positionInDoubleWidthCmd < _DoubleWidthCmd.Length)
            {
                // The suffix starts one past the placeholder; when the placeholder is the last
                // byte its length is 0 and nothing is copied.
                Array.Copy(_DoubleWidthCmd, _positionInDoubleWidthCmd + 1, doubleWidthCmdToPrint, _positionInDoubleWidthCmd + byteStr.Length, _DoubleWidthCmd.Length - _positionInDoubleWidthCmd - 1);
            }
            this.PrintOut(doubleWidthCmdToPrint);
        }
        /// <summary>
        /// 打印倍高的行
        /// </summary>
        /// <param name="strOut">要打印的行内容</param>
        public void PrintOutMinddle(string strOut)
        {
            if (this._devPortType == PosPrint.DevPortType.WIN)
                return;

            // Same splice as PrintOutBig, using the double-height command; without that command
            // the line is still printed, as plain bytes.
            if (_DoubleHeightCmd != null && _positionInDoubleHeightCmd >= 0 && !string.IsNullOrEmpty(strOut))
            {
                string log = string.Empty;
                _DoubleHeightCmd.ToList().ForEach(x => { log += x + ","; });
                byte[] doubleWidthCmdToPrint = new byte[System.Text.Encoding.Default.GetByteCount(strOut) + _DoubleHeightCmd.Length - 1];
                if (_positionInDoubleHeightCmd > 0)
                {
                    Array.Copy(_DoubleHeightCmd, 0, doubleWidthCmdToPrint, 0, _positionInDoubleHeightCmd);
                }
                var byteStr = System.Text.Encoding.Default.GetBytes(strOut);
                if (byteStr.Length > 0)
                {
                    Array.Copy(byteStr, 0, doubleWidthCmdToPrint, _positionInDoubleHeightCmd, byteStr.Length);
                }
                if (_positionInDoubleHeightCmd < _DoubleHeightCmd.Length)
                {
                    Array.Copy(_DoubleHeightCmd, _positionInDoubleHeightCmd + 1, doubleWidthCmdToPrint, _positionInDoubleHeightCmd + byteStr.Length, _DoubleHeightCmd.Length - _positionInDoubleHeightCmd - 1);
                }
                this.PrintOut(doubleWidthCmdToPrint);
            }
            else
            {
                this.PrintOut(Encoding.Default.GetBytes(strOut));
            }
        }


        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="picPath">图片路径</param>
        public void PrintPic(string picPath)
        {
            // Writes only through _lpt, so it needs the parallel route, which every caller checks.
            // The constructor throws if the file cannot be loaded as an image.
            Bitmap myBitmap = new Bitmap(picPath);
            //设置行间距为0
            string lineSpacingCmd = "\x1B\x33\x00";
            byte[] data = new byte[lineSpacingCmd.Length];
            for (int i = 0; i < lineSpacingCmd.Length; i++)
                data[i] = (byte)lineSpacingCmd[i];
            // Line spacing is written first so the image bands below join without gaps; data is
            // then reused as the 3-byte column buffer and zeroed.
            this._lpt.Write(data);
            data[0] = 0;
            data[1] = 0;
            data[2] = 0;

            //位图模式命令:ESC * m nL nH
            byte[] escBmp = new byte[] { 27, 42, 0, 0, 0 };
            // The width goes into the last two header bytes as low and high byte: a 300-pixel
            // image gives 44 and 1.
            escBmp[2] = 33;
            escBmp[3] = (byte)(myBitmap.Width % 256);
            escBmp[4] = (byte)(myBitmap.Width / 256);
            // Each band covers 24 pixel rows, sent one column at a time as 3 bytes of 8 vertical
            // dots. The band count comes from Height / 12 + 1; the guard below keeps GetPixel
            // inside the bitmap, and columns of a band past the bottom go out as zeros.
            for (int row = 0; row < myBitmap.Height / 12 + 1; row++)
            {
                this._lpt.WritePic(escBmp);
                for (int x = 0; x < myBitmap.Width; x++)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        if (row * 24 + k < myBitmap.Height)
                        {
                            Color pixelColor = myBitmap.GetPixel(x, row * 24 + k);
                            // Only pixels with a red value of 0 print as dots. The top pixel of
                            // each group of 8 is the high bit: k = 10 adds 128 >> 2 = 32 to
                            // data[1].
                            if (pixelColor.R == 0)
                                data[k / 8] += (byte)(128 >> k % 8);
                        }
                    }
                    // The buffer is cleared after each column because bits are added with +=, and
                    // leftovers would carry into the next column.
                    this._lpt.WritePic(data);
                    data[0] = 0;
                    data[1] = 0;
                    data[2] = 0;
                }
                // A line feed ends each band so the next band starts below it.
                byte[] lineFeed = new byte[] { 10 };
                this._lpt.WritePic(lineFeed);
            }
            // Three blank lines follow the image before the text or cut that comes next.
            this._lpt.Write("\r\n");
            this._lpt.Write("\r\n");
            this._lpt.Write("\r\n");
            myBitmap.Dispose();
        }
        /// <summary>
        /// 供SPORT调用
        /// </summary>
        /// <param name="str"></param>
        public void RecordString(string str)
        {
            // Appends the text plus CRLF to PrintInfo.Log in the startup folder, first deleting
            // the file once it reaches 5 MB: 5,242,880 bytes gives 5.0 and triggers the delete.
            string filename = Application.StartupPath + "\\PrintInfo.Log";
            //如果文件大于5M删掉重新生成
            if (File.Exists(filename) && (new FileInfo(filename).Length / 1024f / 1024f) >= 5)
            {
                File.Delete(filename);
            }
            // FileMode.Append creates the file when it is absent, including right after the delete
            // above.
            FileStream fs = File.Open(filename, FileMode.Append, FileAccess.Write);
            string str_ToLog = "";
            str_ToLog += str;
            StreamWriter wr = new StreamWriter(fs);
            wr.Write(str_ToLog + "\r\n");
            wr.Flush();
            wr.Close();
        }

        /// <summary>
        /// 连接网络打印机的回调
        /// </summary>
        /// <param name="asyncresult"></param>
        private void CallBackMethod(IAsyncResult asyncresult)
        {
        }

        private bool IsSocketContected(Socket socket)
        {
            // Probes the connection with a zero-byte non-blocking send, then restores the original
            // blocking mode, but only when no exception occurred.
            bool blockingState = socket.Blocking;
            bool exceptionOccurred = false;
            try
            {
                byte[] tmp = new byte[1];
                socket.Blocking = false;
                socket.Send(tmp, 0, SocketFlags.None);
            }
            catch (SocketException)
            {
                try
                {
                    socket.Close();
                }
                catch (Exception)
                {
                }
                // Assigning null clears only the parameter; the caller's field still holds the
                // closed socket, so the next probe on it ends in the ObjectDisposedException
                // branch.
                socket = null;
                exceptionOccurred = true;
                return false;
            }
            catch (ObjectDisposedException)
            {
                exceptionOccurred = true;
                return false;
            }
            finally
            {
                if (!exceptionOccurred)
                    socket.Blocking = blockingState;
            }
            return true;
        }



        /// <summary>
        /// 打印输出-客户端跟服务器传输的是打印的内容
        /// </summary>
        /// <param name="listPrint">要打印的信息</param>
        /// <returns>布尔类型：打印成功或失败</returns>
        public bool PosPrintWithDirect(List<t_pos_printer_out> listPrint)
        {
            // Mirrors PrintOut but takes items already in the Windows item format; it also returns
            // true whenever it finishes.
            IsPrint = true;
            if (_isWindowPrinter)
            {
                if (_devPortType == PosPrint.DevPortType.WIN && _winPrinter != null)
                {
                    // The list is passed on as is, without the marker conversion PrintOut
                    // performs.
                    List<t_pos_printer_out> listPrintContents = listPrint;
                    this._winPrinter.PrintOut(this._printerName, listPrintContents);
                }
            }
            else
            {
                if (_printerName.ToUpper().Equals("NEC-PWPX441B01"))
                {
                    this.IsPrint = false;
                    this.IsPrnInvoive = false;
                    this.QRInvoiveCodePath = "";
                    this.QRInvoiveCodeDesc = "";
                    return true;
                }
                bool _isCutPrint = true;
                Config.Log("开始端口打印," + _printerName);
                foreach (var item in listPrint)
                {
                    #region 公用打印
                    {
                        // Types 2 and 4, which PrintOut produces for image and QR lines, are
                        // skipped on the raw-port route.
                        if (item.nType != 2 && item.nType != 4)
                        {
                            string sItem = item.Text;
                            // Types follow PrintOut's mapping: 1 is double width, 3 is double
                            // height, anything else plain.
                            bool bBigFont = item.nType == 1 ? true : false;

                            // An item with empty text but with children prints as one line made of
                            // the children's texts joined in order.
                            if (string.IsNullOrEmpty(item.Text) && item.Child != null && item.Child.Count > 0)
                            {
                                item.Child.ForEach(x =>
                                {
                                    sItem += x.Text;
                                });
                            }

                            if (_printerName.Equals("托利多ISMART"))
                            {
                                if (sItem.Contains("\n") || sItem.Contains("\r\n"))
                                    sItem = " \n";
                            }
                            else
                            {
                                sItem += "\n";
                            }
                            int nSize = 24;
                            // Named models print through their helpers and set nType to 0 on the
                            // caller's item, so printing the same list again sends every line at
                            // plain size.
                            switch (this._printerName)
                            {
                                case "中科英泰ACS-S363":
                                    ZKYT.PrintText(new StringBuilder(sItem), 24);
                                    bBigFont = false;
                                    _isCutPrint = false;
                                    item.nType = 0;
                                    break;
                                case "中科英泰ACS-S313":
                                    if (item.nType == 1) nSize = 36; else if (item.nType == 3) nSize = 30; else nSize = 24;
                                    ZKYT_ACS_S313.PrintText(new StringBuilder(sItem), nSize);
                                    bBigFont = false;
                                    _isCutPrint = false;
                                    item.nType = 0;
                                    break;
                                case "托利多ISMART":
                                    if (item.nType == 1) nSize = 36; else if (item.nType == 3) nSize = 30; else nSize = 24;
                                    TLDISMART.PrintText_stdcall(new StringBuilder(sItem), nSize);
                                    bBigFont = false;
                                    _isCutPrint = false;
                                    item.nType = 0;
                                    break;
                                case "寺冈DIGI-RM5800":
                                    if (item.nType == 1) nSize = 12; else if (item.nType == 3) nSize = 10; else nSize = 8;
                                    DIGI5800.PrintText(sItem, nSize);
                                    bBigFont = false;
                                    _isCutPrint = false;
                                    item.nType = 0;
                                    break;
                            }

                            // Same choice as in PrintOut: double width, then double height, then
                            // plain bytes in the system default encoding.
                            if (bBigFont)
                                this.PrintOutBig(sItem);
                            else if (item.nType == 3)
                                this.PrintOutMinddle(sItem);
                            else
                                this.PrintOut(Encoding.Default.GetBytes(sItem));
                        }
                    }
                    #endregion
                }

                // Same image rules as PrintOut: parallel port, flag set, non-empty path and
                // existing file.
                if (_isCutPrint)
                {
                    if (_devPortType == PosPrint.DevPortType.LPT && IsPrintQRCode && !string.IsNullOrEmpty(QRCodePath) && System.IO.File.Exists(QRCodePath))
                    {
                        if (_printerName != "托利多ISMART" && _printerName != "寺冈DIGI-RM5800" && _printerName != "中科英泰ACS-S363" && _printerName != "中科英泰ACS-S313")//标签打印机需排除
                            this.PrintPic(QRCodePath);
                    }
                }

                if (_isCutPrint)
                {
                    if (_devPortType == PosPrint.DevPortType.LPT && IsPrnInvoive && !string.IsNullOrEmpty(QRInvoiveCodePath) && System.IO.File.Exists(QRInvoiveCodePath))
                    {
                        if (_printerName != "托利多ISMART" && _printerName != "寺冈DIGI-RM5800" && _printerName != "中科英泰ACS-S363" && _printerName != "中科英泰ACS-S313")//标签打印机需排除
                            this.PrintPic(QRInvoiveCodePath);
                    }
                }

                if (_isCutPrint)
                {
                    if (_devPortType == PosPrint.DevPortType.LPT && IsPrintCheckOutQRCode && !string.IsNullOrEmpty(CheckOutQRCodePath) && System.IO.File.Exists(CheckOutQRCodePath))
                    {
                        if (_printerName != "托利多ISMART" && _printerName != "寺冈DIGI-RM5800" && _printerName != "中科英泰ACS-S363" && _printerName != "中科英泰ACS-S313")//标签打印机需排除
                            this.PrintPic(CheckOutQRCodePath);
                    }
                }

                if (_printerName == "托利多ISMART")
                {
                    for (int i = 0; i < 6; i++)
                    {
                        TLDISMART.PrintText_stdcall(new StringBuilder(" \n"), 24);
                        TLDISMART.BeginPrint_stdcall(0);
                        TLDISMART.BeginPrint_stdcall(8);
                    }
                }

                if (_printerName == "中科英泰ACS-S363")
                {
                    ZKYT.BeginPrint();
                }

                if (_printerName == "中科英泰ACS-S313")
                {
                    ZKYT_ACS_S313.BeginPrint();
                }

                // Sends the model's cut after the closing calls, as in PrintOut.
                this.PrintCut();
            }

            // The invoice QR settings are cleared here as well, so each print must set them again.
            this.IsPrint = false;
            this.IsPrnInvoive = false;
            this.QRInvoiveCodePath = "";
            this.QRInvoiveCodeDesc = "";

            return true;
        }
    }
}
