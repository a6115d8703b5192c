/*
 * Drives a receipt or kitchen printer through one of three routes: a Windows driver printer, a
 * serial port, or a parallel port. Serial printers use SerialPort for one specific printer name
 * and PortCom for all others. OpenPrinter closes any current port, chooses the route from
 * IsWindowPrinter and the port-name prefix, and records it in _devPortType. It also parses
 * comma-separated byte lists from the printer record into the init, double-width and cut commands.
 * The print methods then dispatch on _devPortType, and ClosePrinter (also reached through Dispose)
 * resets it to NONE, after which byte writes send nothing.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_printer = EVMETOR.Renbenor.Model.t_sys_pos_printer;
using PrintString = EVMETOR.FOOD.Device.PrintString;
using t_pos_printer_out = EVMETOR.Hardware.Printer.t_pos_printer_out;
using PortCom = EVMETOR.Hardware.Device.PortCom;
using WinPrinter = EVMETOR.Hardware.Printer.WinPrinter;


namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// 小票厨打控制类
    /// </summary>
    public class PosPrint : IDisposable
    {
        /// <summary>
        /// Serial handle for every printer name except the special-cased one, which uses sPort
        /// instead.
        /// </summary>
        private PortCom _com;
        /// <summary>
        /// Parallel-port handle, created only when the port name starts with "LPT".
        /// </summary>
        private PortLpt _lpt;
        /// <summary>
        /// Set only on the Windows-driver path, and only when a printer name was given.
        /// </summary>
        private WinPrinter _winPrinter;//windows驱动打印机驱动
        /// <summary>
        /// Serial handle used only for the single printer name matched in IsOpened, OpenPrinter and
        /// PrintOut; it is not set back to null by ClosePrinter.
        /// </summary>
        private SerialPort sPort;

        /// <summary>
        /// 设备端口类型 
        /// </summary>
        private enum DevPortType
        {
            /// <summary>
            /// 无效的
            /// </summary>
            NONE = 0,

            /// <summary>
            /// 串口
            /// </summary>
            COM = 1,

            /// <summary>
            /// 打印口
            /// </summary>
            LPT = 2,

            /// <summary>
            /// USB口
            /// </summary>
            USB = 3,

            /// <summary>
            /// TCP/IP端口
            /// </summary>
            TCP = 4,

            /// <summary>
            /// 执行外部程序
            /// </summary>
            EXE = 5,

            /// <summary>
            /// 动态链接库
            /// </summary>
            DLL = 6,

            /// <summary>
            /// windows嵌入式API
            /// </summary>
            WIN = 7
        };

        /// <summary>
        /// Selects the branch taken by every print and close method; NONE makes byte writes do
        /// nothing.
        /// </summary>
        private DevPortType _devPortType = DevPortType.NONE;

        /// <summary>
        /// 打印机是否是汉字打印机
        /// </summary>
        public bool _isHzPrinter = false;

        /// <summary>
        /// 当前打印机是否是汉字打印机
        /// </summary>
        public bool isHzPrinter
        {
            get { return _isHzPrinter; }
            set { _isHzPrinter = value; }
        }

        /// <summary>
        /// Used both as the Windows printer name and to pick between sPort and _com on serial
        /// ports; ClosePrinter does not reset it.
        /// </summary>
        private string _printerName = "NONE";

        /// <summary>
        /// 设备端口号
        /// </summary>
        private string _printerPort = "NONE";

        /// <summary>
        /// 设备端口号
        /// </summary>
        public string PrinterPort
        {
            get { return _printerPort; }
        }

        /// <summary>
        /// 打印机初始化命令
        /// </summary>
        private byte[] _InitCmd;

        /// <summary>
        /// 打印机初始化命令
        /// </summary>
        public byte[] InitCmd
        {
            get { return _InitCmd; }
            set { _InitCmd = value; }
        }

        /// <summary>
        /// 打印机下的2倍宽打印命令，可含参数(d代表文本)
        /// </summary>
        private byte[] _DoubleWidthCmd;
        /// <summary>
        /// Index of the text marker inside _DoubleWidthCmd; -1 means no marker, and PrintOutBig
        /// then sends nothing.
        /// </summary>
        private int _positionInDoubleWidthCmd = -1;

        /// <summary>
        /// 打印机下的2倍宽打印命令，可含参数(d代表文本)
        /// </summary>
        public byte[] DoubleWidthCmd
        {
            get { return _DoubleWidthCmd; }
            set { _DoubleWidthCmd = value; }
        }
        /// <summary>
        /// 2倍宽打印命令中文本字符所在的位置
        /// </summary>

        public int PositionInDoubleWidthCmd
        {
            get { return _positionInDoubleWidthCmd; }
            set { _positionInDoubleWidthCmd = value; }
        }

        /// <summary>
        /// 走纸并切纸 命令
        /// </summary>
        private byte[] _CutCmd;

        /// <summary>
        /// 走纸并切纸 命令
        /// </summary>
        public byte[] CutCmd
        {
            get { return _CutCmd; }
            set { _CutCmd = value; }
        }

        /// <summary>
        /// 是否使用windows驱动打印机
        /// </summary>
        private bool _isWindowPrinter = false;

        /// <summary>
        /// 是否使用windows驱动打印机
        /// </summary>
        public bool IsWindowPrinter
        {
            get { return _isWindowPrinter; }
            set { _isWindowPrinter = value; }
        }

        /// <summary>
        /// 获取设备是否打开
        /// </summary>
        public Boolean IsOpened
        {
            get
            {

                // The Windows-driver route (WIN) and NONE both fall to the default case and report
                // false.
                switch (_devPortType)
                {
                    case DevPortType.COM:
                        // The name is upper-cased before comparing, so this branch matches the
                        // same name in any letter case that OpenPrinter also matched.
                        if (_printerName.ToUpper().Equals("天宝TBOX"))
                        {
                            bool flag = false;
                            try
                            {
                                // sPort stays null if construction failed in OpenPrinter, so the
                                // null check keeps this from throwing.
                                if (sPort != null)
                                {
                                    flag = sPort.IsOpen;
                                }
                            }
                            catch (Exception)
                            {
                                flag = false;
                            }
                            return flag;
                        }
                        else
                        {
                            return _com.Opened;
                        }

                    case DevPortType.LPT:
                        return _lpt.IsOpen();

                    default:
                        return false;
                }
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Disposing only closes the port; the parsed commands and flags stay on the object.
        /// </summary>
        public void Dispose()
        {
            ClosePrinter();
        }

        #endregion

        /// <summary>
        /// 打开设备端口
        /// </summary>
        /// <returns></returns>
        public Boolean OpenPrinter(string printerName, t_sys_pos_printer printer, string portName)
        {
            // Releases any port from an earlier open before the type and port fields are
            // reassigned.
            ClosePrinter();
            // Set before any check, so even the early "NONE" return and the error returns update
            // the stored name.
            _printerName = printerName;

            // The Windows-driver path does not reload the init,
            // double-width and cut commands. Those keep their earlier values.
            if (IsWindowPrinter)//windows下驱动的打印机
            {
                // An empty name only shows a warning; _devPortType stays NONE and the method still
                // returns true.
                if (string.IsNullOrEmpty(_printerName))
                {
                    MessageBox.Show("请注意: 未指定Windows驱动打印机名称!");
                }
                else
                {
                    _winPrinter = new WinPrinter();
                    _devPortType = DevPortType.WIN;
                }
            }
            else
            {
                // With no printer or port configured this returns success straight away. The current
                // port is already closed above, and the previously loaded commands are kept.
                if (string.IsNullOrEmpty(printerName) || printerName.Equals("NONE", StringComparison.InvariantCultureIgnoreCase) ||
                    string.IsNullOrEmpty(portName) || portName.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }

                // _devPortType is already NONE after the first close above, so this call changes
                // nothing further.
                ClosePrinter();

                // A missing printer record is the only case in which this method returns false.
                if (printer == null)
                {
                    MessageBox.Show(string.Format("读取打印机<{0}>信息失败!", printerName), GlobalVar.AppTitle);
                    return false;
                }

                // Upper-casing lets "com1" or "lpt1" match the prefix checks below.
                _printerPort = portName.ToUpper();
                if (_printerPort.StartsWith("COM"))
                {
                    // This printer name uses the framework SerialPort with RTS handshaking instead
                    // of PortCom.
                    if (_printerName.ToUpper().Equals("天宝TBOX"))
                    {
                        _devPortType = DevPortType.COM;
                        try
                        {
                            // Only the baud rate comes from the record here; parity, data bits and
                            // stop bits keep the SerialPort defaults.
                            sPort = new SerialPort(_printerPort, Convert.ToInt32(printer.baudrate));
                            sPort.RtsEnable = true;
                            sPort.NewLine = "\r\n";
                            sPort.Open();
                            // The handshake is assigned after Open, so it applies to the already
                            // opened port.
                            sPort.Handshake = Handshake.RequestToSend;

                        }
                        catch (Exception ex)
                        {
                            // On any failure the port is closed if it was created, and a message
                            // is shown; _devPortType stays COM and the method still ends by
                            // returning true.
                            try
                            {
                                if (sPort != null)
                                {
                                    sPort.Close();
                                }
                            }
                            catch (Exception)
                            { }
                            MessageBox.Show(string.Format("打印机打开失败!原因:{0}", ex.Message), GlobalVar.AppTitle);

                        }
                    }
                    else
                    {
                        // _devPortType is set before the open attempt, so it reads COM even if the
                        // port fails to open.
                        _com = new PortCom();
                        _devPortType = DevPortType.COM;
                        try
                        {
                            // The port number is the text after "COM", e.g. "COM3" gives 3.
                            // Failures in any of these conversions, or in Open, are caught below
                            // and shown as a message.
                            if (!_com.Open(Convert.ToInt32(_printerPort.Substring(3)), Convert.ToInt32(printer.baudrate), Convert.ToChar(printer.parity), Convert.ToByte(printer.databit), Convert.ToByte(printer.stopbit)))
                            {
                                MessageBox.Show(string.Format("打印机打开失败!端口{0}打不开!", _printerPort), GlobalVar.AppTitle);
                            }

                        }
                        catch (Exception ex)
                        {

                            MessageBox.Show(ex.Message, GlobalVar.AppTitle);
                        }
                    }
                    
                    
                }
                else if (_printerPort.StartsWith("LPT"))
                {
                    // As with COM, the type is set to LPT even if Open fails, so a later
                    // ClosePrinter still calls _lpt.Close().
                    _lpt = new PortLpt();
                    _devPortType = DevPortType.LPT;
                    if (!_lpt.Open(_printerPort))
                    {
                        MessageBox.Show(string.Format("打印机打开失败!端口{0}打不开!", _printerPort), GlobalVar.AppTitle);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("打印机打开失败!系统不支持端口为{0}的打印机!", _printerPort), GlobalVar.AppTitle);
                }

                //以下是对打印机的一些设置
                _isHzPrinter = (printer.printer_hz == "1" ? true : false);

                // Clearing first ensures an empty or missing setting leaves no command from an
                // earlier printer.
                _InitCmd = null;
                if (!string.IsNullOrEmpty(printer.printer_init))
                {
                    var vNum = printer.printer_init.Split(new Char[] {','});
                    if (vNum.Length > 0)
                    {
                        _InitCmd = new byte[vNum.Length];
                        for (int i = 0; i < vNum.Length; i++)
                        {
                            // Each entry is trimmed and parsed as a number, so "1, 2,3" gives
                            // bytes 1,2,3. A non-numeric entry or a value outside 0–255 throws,
                            // and nothing in this method catches it.
                            _InitCmd[i] = Convert.ToByte(Convert.ToInt16(vNum[i].Trim()));
                        }

                    }
                }

                _DoubleWidthCmd = null;
                // Reset together with the command so a list without a "d" marker leaves
                // PrintOutBig disabled.
                _positionInDoubleWidthCmd = -1;
                if (!string.IsNullOrEmpty(printer.printer_big))
                {
                    var vNum = printer.printer_big.Split(new Char[] { ',' });
                    if (vNum.Length > 0)
                    {
                        _DoubleWidthCmd = new byte[vNum.Length];

                        for (int i = 0; i < vNum.Length; i++)
                        {
                            string s = vNum[i].Trim();
                            // The "d" entry marks where the text goes; its byte is a placeholder
                            // that PrintOutBig skips. If several entries are "d", the last one
                            // wins.
                            if (s == "d" || s == "D")
                            {
                                _DoubleWidthCmd[i] = 0;
                                _positionInDoubleWidthCmd = i;
                            }
                            else
                            {
                                _DoubleWidthCmd[i] = Convert.ToByte(Convert.ToInt16(s));
                            }
                        }

                    }
                }

                // Parsed the same way as the init command; an empty setting leaves PrintCut
                // sending nothing.
                _CutCmd = null;
                if (!string.IsNullOrEmpty(printer.printer_cut))
                {
                    var vNum = printer.printer_cut.Split(new Char[] { ',' });
                    if (vNum.Length > 0)
                    {
                        _CutCmd = new byte[vNum.Length];
                        for (int i = 0; i < vNum.Length; i++)
                        {
                            _CutCmd[i] = Convert.ToByte(Convert.ToInt16(vNum[i].Trim()));
                        }

                    }
                }
            }

            // Reached after every successful or failed port open, so true means only that a
            // printer record was present or no printer was configured.
            return true;
        }


        /// <summary>
        /// 关闭打印口
        /// </summary>
        public void ClosePrinter()
        {
            // WIN and NONE have no handle to close here; only the type and port are reset below.
            switch (_devPortType)
            {

                case DevPortType.COM:
                    // The open SerialPort is closed first; otherwise the PortCom instance is
                    // closed if one was ever created.
                    if (sPort != null && sPort.IsOpen)
                    {
                        try
                        {
                            sPort.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (_com != null)
                    {
                        _com.Close();
                    }
                    
                    break;

                case DevPortType.LPT:
                    // _lpt is always assigned whenever the type is LPT, so no null check is needed
                    // here.
                    _lpt.Close();
                    break;
            }

            // After this reset, IsOpened reports false and byte-level print calls send nothing
            // until OpenPrinter runs again.
            _devPortType = DevPortType.NONE;
            _printerPort = "NONE";
        }

        /// <summary>
        /// 打印初始化以及其他初始化设置
        /// </summary>
        public void PrintInit()
        {
            // With no init setting nothing is sent; it also sends nothing while no port is open.
            if (_InitCmd != null)
            {
                PrintOut(_InitCmd);
            }
        }

        /// <summary>
        /// 按列表中的字符串、大小规定 打印输出
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <returns></returns>
        public Boolean PrintOut(List<PrintString> listPrtStr)
        {
            // The flag chooses the route. If it is set but no Windows printer was created (empty
            // name), nothing prints and true is still returned.
            if (_isWindowPrinter)
            {
                // Each entry is copied into the driver's output type, keeping its big-font flag
                // and text.
                if (_devPortType == DevPortType.WIN && _winPrinter != null)
                {
                    List<t_pos_printer_out> listOut = new List<t_pos_printer_out>();
                    foreach (PrintString item in listPrtStr)
                    {
                        listOut.Add(new t_pos_printer_out
                        {
                            BigFont = item.IsBigSize,
                            Text = item.PrtSrt
                        });
                    }
                    _winPrinter.PrintOut( _printerName, listOut);
                }
            }
            else
            {
                foreach (PrintString item in listPrtStr)
                {
                    // Each line gets "\n" appended before encoding, while the blank-line helpers
                    // below send "\r\n".
                    string strOut = item.PrtSrt + "\n";
                    if (item.IsBigSize)
                    {
                        PrintOutBig(strOut);
                    }
                    else
                    {
                        PrintOut(strOut);
                    }
                }
            }

            return true;
        }


        /// <summary>
        ///  按规定的字符串输出  可以是汉字
        /// </summary>
        /// <param name="strOut">输出的字符串</param>
        public void PrintOut(string strOut)
        {
            // Uses the process's default Encoding, so the byte count for Chinese text depends on
            // the system code page.
            PrintOut(Encoding.Default.GetBytes(strOut));

        }

        public void PrintOut(byte[] bytedata)
        {
            // The Windows route prints only through the list overloads, so raw bytes are dropped
            // here.
            if(_devPortType == DevPortType.WIN)
            {
                return;
            }
            switch (_devPortType)
            {
                case DevPortType.COM:
                    if (_printerName.ToUpper().Equals("天宝TBOX"))
                    {
                        // sPort is created only for this printer name. It is null here if its
                        // constructor threw during OpenPrinter.
                        sPort.Write(bytedata, 0, bytedata.Length);
                    }
                    else
                    {
                        _com.Write(bytedata);
                    }
                    break;
                case DevPortType.LPT:
                    _lpt.Write(bytedata);
                    break;
            }
        }

        /// <summary>
        /// Sends an already built list to the Windows printer; on every other route it does
        /// nothing.
        /// </summary>
        public void PrintOut(List<t_pos_printer_out> listOut)
        {
            if (_devPortType == DevPortType.WIN && _winPrinter !=null)
            {
                _winPrinter.PrintOut(_printerName, listOut);
            }
        }

        /// <summary>
        /// 大字体的打印方法
        /// </summary>
        /// <param name="strOut"></param>
        public void PrintOutBig(string strOut)
        {
            // Big text on the Windows route goes through the list overloads, which carry a BigFont
            // flag.
            if (_devPortType == DevPortType.WIN)
            {
                return;
            }
            // Without a marker position, or with empty text, nothing is sent, not even the plain
            // text.
            if (_DoubleWidthCmd != null
                && _positionInDoubleWidthCmd >= 0
                && !string.IsNullOrEmpty(strOut))
            {
                // The marker byte is replaced by the text, hence the -1. Example: command 1,2,d,3
                // (length 4, marker 2) with 3 text bytes gives 3+4-1 = 6 bytes.
                byte[] bData = new byte[Encoding.Default.GetByteCount(strOut) + _DoubleWidthCmd.Length - 1];
                //将头部复制进来
                if (_positionInDoubleWidthCmd > 0)
                {
                    // Copies the bytes before the marker; in the example, 1,2 go into positions
                    // 0–1.
                    Array.Copy(_DoubleWidthCmd, 0, bData, 0, _positionInDoubleWidthCmd);
                }
                //把内容复制进来
                byte[] btext = Encoding.Default.GetBytes(strOut);
                if (btext.Length > 0)
                {
                    // The text starts where the marker was; in the example, its 3 bytes fill
                    // positions 2–4.
                    Array.Copy(btext, 0, bData, _positionInDoubleWidthCmd, btext.Length);
                }
                //将尾部复制进来
                if (_positionInDoubleWidthCmd < _DoubleWidthCmd.Length)
                {
                    // Copies the bytes after the marker to follow the text. In the example, 4-2-1
                    // = 1 byte (3) lands at 2+3 = 5, giving 1,2,t,t,t,3. With the marker last, the
                    // copy length is 0.
                    Array.Copy(_DoubleWidthCmd, _positionInDoubleWidthCmd + 1, bData, _positionInDoubleWidthCmd + btext.Length, _DoubleWidthCmd.Length - _positionInDoubleWidthCmd - 1);
                }
                // Goes through the byte writer, so the spliced command reaches the serial or
                // parallel port in one write.
                PrintOut(bData);
            }
        }

        /// <summary>
        /// 打印指定数量的空行
        /// </summary>
        public void HeaderEmptyLine(int NumHeaderNL)
        {
            // Blank lines are not sent on the Windows route; the driver handles page layout there.
            if (_devPortType == DevPortType.WIN)
            {
                return;
            }
            // Zero or a negative count sends nothing.
            for (int i = 0; i < NumHeaderNL; i++)
            {
                PrintOut("\r\n");
            }
        }

        /// <summary>
        /// 打印机表尾空行
        /// </summary>
        public void FooterEmptyLine(int NumPrinterNL)
        {
            // Same behaviour as HeaderEmptyLine: one "\r\n" per count, nothing on the Windows
            // route.
            if (_devPortType == DevPortType.WIN)
            {
                return;
            }
            for (int i = 0; i < NumPrinterNL; i++)
            {
                PrintOut("\r\n");
            }

        }

        /// <summary>
        /// 打印走纸并切纸 命令
        /// </summary>
        public void PrintCut()
        {
            // The command is written as parsed by OpenPrinter. On the Windows route
            // PrintOut(byte[]) drops it, so no cut is sent there.
            if (_CutCmd != null)
            {
                PrintOut(_CutCmd);
            }
        }
    }
}
