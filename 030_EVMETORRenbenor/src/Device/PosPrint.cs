/*
 * Sends receipt text and raw command bytes to one POS printer at a time. OpenPrinter picks the
 * backend by printer name and IsWindowPrinter: a native DLL, an OPOS control, the WinPrinter
 * driver, or a COM/LPT port. On the port route OpenPrinter also parses the init, wide-print and
 * cut commands from t_sys_pos_printer into byte arrays, which PrintInit, PrintOutBig and PrintCut
 * send later. Each print method re-checks the stored name and _devPortType to choose its route, so
 * IsWindowPrinter must be set before OpenPrinter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using OposPOSPrinter_1_11_Lib;
using EVMETOR.Renbenor.Common.Device;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Device.Balance;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using t_pos_printer_out = EVMETOR.Hardware.Printer.t_pos_printer_out;
using PortCom = EVMETOR.Hardware.Device.PortCom;
using PortLpt = EVMETOR.Hardware.Device.PortLpt;
using WinPrinter = EVMETOR.Hardware.Printer.WinPrinter;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;

namespace EVMETOR.Renbenor.Device
{
    public class PosPrint:IDisposable
    {

        /// <summary>
        /// This class assigns only NONE, COM, LPT and WIN; the other members are never set here.
        /// </summary>
        public enum DevPortType: int
        {
            NONE = 0,
            COM = 1,
            LPT = 2,
            USB = 3,
            TCP = 4,
            EXE = 5,
            DLL = 6,
            WIN = 7
        }


        #region MF9000P Printer APIs
        
        /// <summary>
        /// Native entry points bound on first call; only the branches for the DLL-driven model name
        /// call them, and the open path counts a return of 240 as success.
        /// </summary>
        [DllImport("Libraries\\pos_ad_dll_stdcall.dll")]
        private static extern int OpenPrinter();

        [DllImport("Libraries\\pos_ad_dll_stdcall.dll")]
        private static extern int ClosePrinterEx();

        /// <summary>
        /// FontSize is passed straight through; this class uses 9 for receipt text and 12 for blank
        /// feed lines.
        /// </summary>
        [DllImport("Libraries\\pos_ad_dll_stdcall.dll")]
        private static extern int PrintText(String rbuf, int FontSize);

        #endregion

        #region Properties

        /// <summary>
        /// Compared as text by every method to choose a route; the DLL and TLDISMART checks are
        /// exact and case-sensitive, while the OPOS check upper-cases first.
        /// </summary>
        private string _printerName = "NONE";

        public bool isHzPrinter
        {
            get { return _isHzPrinter; }
        }

        private string _printerPort = "NONE";

        public string PrinterPort
        {
            get
            {
                return _printerPort;
            }
        }

        /// <summary>
        /// Starts as NONE. OpenPrinter sets it to COM, LPT or WIN, and ClosePrinter resets it to
        /// NONE except on its OPOS early return.
        /// </summary>
        private PosPrint.DevPortType _devPortType;

        private PortCom _com;

        private PortLpt _lpt;

        private WinPrinter _winPrinter;

        /// <summary>
        /// Created on the first open for the OPOS model and reused by later opens; ClosePrinter
        /// closes it but keeps the object.
        /// </summary>
        private OPOSPOSPrinterClass necPrinter;

        private byte[] _InitCmd;

        /// <summary>
        /// Set only on the port route, from printer_hz == "1"; the Windows, DLL and OPOS routes
        /// leave its previous value.
        /// </summary>
        public bool _isHzPrinter = false;//是否汉字打印机

        public byte[] InitCmd
        {
            get { return _InitCmd; }
            set { _InitCmd = value; }
        }

        private byte[] _DoubleWidthCmd;

        public byte[] DoubleWidthCmd
        {
            get { return _DoubleWidthCmd; }
            set { _DoubleWidthCmd = value; }
        }

        /// <summary>
        /// Index of the 'd'/'D' placeholder in DoubleWidthCmd where text is spliced in; -1 means no
        /// placeholder, and PrintOutBig then prints nothing.
        /// </summary>
        private int _positionInDoubleWidthCmd = -1;

        public int PositionInDoubleWidthCmd
        {
            get { return _positionInDoubleWidthCmd; }
            set { _positionInDoubleWidthCmd = value; }
        }

        private byte[] _CutCmd;

        public byte[] CutCmd
        {
            get { return _CutCmd; }
            set { _CutCmd = value; }
        }

        private bool _isWindowPrinter;

        public bool IsWindowPrinter
        {
            get { return _isWindowPrinter; }
            set { _isWindowPrinter = value; }
        }

        /// <summary>
        /// Only COM and LPT report a real state; the Windows, DLL and OPOS routes always read false
        /// here.
        /// </summary>
        public bool IsOpened
        {
            get
            {
                switch (_devPortType)
                {
                    case DevPortType.COM:
                        return _com.Opened;
                    case DevPortType.LPT:
                        return _lpt.IsOpen();
                    default:
                        return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Releases the device through ClosePrinter; the parsed command arrays and the printer name
        /// are kept.
        /// </summary>
        public void Dispose()
        {
            ClosePrinter();
        }

        public bool OpenPrinter(string printerName,t_sys_pos_printer printer, string portName)
        {
            // Closes the previous device before _printerName is overwritten, so ClosePrinter still
            // takes the branch for the old model.
            ClosePrinter();
            _printerName = printerName;
            if (_printerName == "寺冈DIGI-RM5800")
            {
                // Only a return of 240 counts as success; this route skips port setup and command
                // parsing.
                if (OpenPrinter() == 240)
                    return true;
                else
                    return false;
            }
            if (_printerName.ToUpper().Equals("NEC-PWPX441B01"))
            {
                // One OPOS object is reused across opens and closed first. Open's result is
                // overwritten, so success depends only on ClaimDevice(1000) returning 0.
                if (necPrinter == null)
                {
                    necPrinter = new OPOSPOSPrinterClass();
                }
                else
                {
                    necPrinter.Close();
                }
                int r = necPrinter.Open("NEC.PTR.1");
                r = necPrinter.ClaimDevice(1000);
                return r == 0;
            }
            // Windows-driver route: no port is opened and no command bytes are parsed. An empty
            // name only shows a message, and the method still returns true with _devPortType left
            // NONE.
            if (IsWindowPrinter)
            {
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
                // With no printer or no port configured it returns true with nothing opened;
                // _devPortType stays NONE, so later byte output is dropped.
                if (string.IsNullOrEmpty(printerName)
                    || printerName.Equals("NONE", StringComparison.InvariantCultureIgnoreCase)
                    || string.IsNullOrEmpty(portName)
                    || portName.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                    return true;

                ClosePrinter();

                if (printer == null)
                {
                    MessageBox.Show(string.Format("读取打印机<{0}>信息失败!", printerName), GlobalVar.AppTitle);
                    return false;
                }

                _printerPort = portName.ToUpper();
                // The number after "COM" is the port, e.g. "COM3" gives 3. Open failures and
                // conversion exceptions only show a message box, and the method still parses
                // commands and returns true.
                if (_printerPort.StartsWith("COM"))
                {
                    _com = new PortCom();
                    _devPortType = DevPortType.COM;
                    try
                    {
                        if (!_com.Open(Convert.ToInt32(_printerPort.Substring(3)), Convert.ToInt32(printer.baudrate), Convert.ToChar(printer.parity),
                                           Convert.ToByte(printer.databit), Convert.ToByte(printer.stopbit)))
                        {
                            MessageBox.Show(string.Format("打印机打开失败!端口{0}打不开!", _printerPort), GlobalVar.AppTitle);
                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message, GlobalVar.AppTitle); }
                }
                else if (_printerPort.StartsWith("LPT"))
                {
                    // The LPT port is opened by its upper-cased name as given, e.g. "LPT1".
                    _lpt = new PortLpt();
                    _devPortType = DevPortType.LPT;
                    if (!_lpt.Open(_printerPort))
                    {
                        MessageBox.Show(string.Format("打印机打开失败!端口{0}打不开!", _printerPort), GlobalVar.AppTitle);
                    }
                }
                else
                {
                    // Any other port prefix leaves _devPortType NONE, so nothing will be written,
                    // but the commands below are still parsed.
                    MessageBox.Show(string.Format("打印机打开失败!系统不支持端口为{0}的打印机!", _printerPort), GlobalVar.AppTitle);
                }
                _isHzPrinter = (printer.printer_hz == "1" ? true : false);
                //初始化打印机指令
                _InitCmd = null;
                // Commands are comma-separated decimal numbers, e.g. "10, 20" becomes {10, 20}. A
                // token that is empty or not numeric (FormatException), or outside 0-255
                // (OverflowException), throws out of OpenPrinter.
                if (!string.IsNullOrEmpty(printer.printer_init))
                {
                    string[] sInitCmd = printer.printer_init.Split(',');
                    if (sInitCmd.Length > 0)
                    {
                        _InitCmd = new byte[sInitCmd.Length];
                        for (int i = 0; i < sInitCmd.Length; i++)
                        {
                            _InitCmd[i] = Convert.ToByte(Convert.ToInt16(sInitCmd[i].Trim()));
                        }
                    }
                }
                _DoubleWidthCmd = null;
                _positionInDoubleWidthCmd = -1;
                //宽打印指令
                if (!string.IsNullOrEmpty(printer.printer_big))
                {
                    // Same format, but a 'd' or 'D' token marks where the text goes: "10, d, 20"
                    // gives {10, 0, 20} with position 1. If several such tokens appear, the last
                    // one sets the position.
                    string[] sDoubleWidthCmd = printer.printer_big.Split(',');
                    if (sDoubleWidthCmd.Length > 0)
                    {
                        _DoubleWidthCmd = new byte[sDoubleWidthCmd.Length];
                        string sTmp;
                        for (int i = 0; i < sDoubleWidthCmd.Length; i++)
                        {
                            sTmp = sDoubleWidthCmd[i].Trim();
                            if (sTmp == "d" || sTmp == "D")
                            {
                                _DoubleWidthCmd[i] = 0;
                                _positionInDoubleWidthCmd = i;
                            }
                            else
                            {
                                _DoubleWidthCmd[i] = Convert.ToByte(Convert.ToInt16(sTmp));
                            }
                        }
                    }
                }

                //切纸指令
                _CutCmd = null;
                if (!string.IsNullOrEmpty(printer.printer_cut))
                {
                    string[] sCutCmd = printer.printer_cut.Split(',');
                    if (sCutCmd.Length > 0)
                    {
                        _CutCmd = new byte[sCutCmd.Length];
                        for (int i = 0; i < sCutCmd.Length; i++)
                        {
                            _CutCmd[i] = Convert.ToByte(Convert.ToInt16(sCutCmd[i].Trim()));
                        }
                    }
                }
            }
            return true;
        }

        public void ClosePrinter()
        {
            // The OPOS model returns right after Close, so _devPortType and _printerPort are not
            // reset on that route.
            if (_printerName.ToUpper().Equals("NEC-PWPX441B01") && necPrinter != null)
            {
                necPrinter.Close();
                return;
            }
            if (_printerName == "寺冈DIGI-RM5800")
            {
                // Native close for the DLL model; other names fall through to the port switch,
                // where WIN and NONE need no close.
                ClosePrinterEx();
            }
            else
            {
                switch (_devPortType)
                {
                    case DevPortType.COM:
                        _com.Close();
                        break;
                    case DevPortType.LPT:
                        _lpt.Close();
                        break;
                }
            }
            _devPortType = PosPrint.DevPortType.NONE;
            _printerPort = "NONE";
        }

        /// <summary>
        /// 打印机进行初始化操作
        /// </summary>
        public void PrintInit()
        {
            // Does nothing unless a port open has parsed an init command; the DLL model gets those
            // bytes turned back into text with Encoding.Default.
            if (_InitCmd != null)
            {
                if (_printerName == "寺冈DIGI-RM5800")
                {
                    PrintText(Encoding.Default.GetString(_InitCmd), 9);
                }
                else
                {
                    PrintOut(_InitCmd);
                }
            }
        }

        /// <summary>
        /// 输出字符串数组
        /// </summary>
        /// <param name="listPrtStr">字符串数组</param>
        /// <returns></returns>
        public bool PrintOut(List<PrintString> listPrtStr)
        {
            if (_printerName == "寺冈DIGI-RM5800")
            {
                // Copies the list before adding four blank lines for the DLL model, so the
                // caller's list is left unchanged.
                listPrtStr = new List<PrintString>(listPrtStr);
                for (int i = 0; i < 4;++i )
                {
                    listPrtStr.Add(new PrintString(" \n"));
                }

            }
            if (_isWindowPrinter)
            {
                // Needs both the WIN type and a WinPrinter; after a Windows open with an empty
                // name nothing prints, yet the method returns true.
                if (_devPortType == DevPortType.WIN && _winPrinter != null)
                {
                    List<t_pos_printer_out> listPrnOut = new List<t_pos_printer_out>();
                    t_pos_printer_out _PrnOut;
                    foreach (PrintString item in listPrtStr)
                    {
                        _PrnOut = new t_pos_printer_out() { BigFont = item.IsBigSize,Text=item.PrtSrt};
                        listPrnOut.Add(_PrnOut);
                    }
                    _winPrinter.PrintOut(_printerName, listPrnOut);
                }
            }
            else if (_printerName.ToUpper().Equals("NEC-PWPX441B01"))
            {
                if (necPrinter != null)
                {
                    necPrinter.DeviceEnabled = true;
                    // The content, the logos and the final escape sequence are bracketed by
                    // TransactionPrint 11 and 12, so the control prints them together.
                    necPrinter.TransactionPrint(0x02, 11);//开始事务打印
                    string sConfPath = Application.StartupPath + "\\renbenor9.ini";
                    //头LOGO
                    string sLogoPath = SIIniFile.GetLocalSysParam("NEC_PRT", "head_logo_path", "", sConfPath);
                    if (!string.IsNullOrEmpty(sLogoPath)&&System.IO.File.Exists(sLogoPath))
                    {
                        necPrinter.PrintBitmap(0x02, sLogoPath, 0 - 11, -1);
                    }
                    //打印票据内容
                    foreach (PrintString item in listPrtStr)
                    {
                        necPrinter.PrintNormal(0x02, item.PrtSrt + "\n");
                    }
                    //脚LOGO
                    sLogoPath = SIIniFile.GetLocalSysParam("NEC_PRT", "foot_logo_path", "", sConfPath);
                    if (!string.IsNullOrEmpty(sLogoPath) && System.IO.File.Exists(sLogoPath))
                    {
                        necPrinter.PrintBitmap(0x02, sLogoPath, 0 - 11, -1);
                    }
                    string strNotify = string.Format("{0}{1}{2}{3}", (char)27, '|', "100", 'P');
                    necPrinter.PrintNormal(0x02, strNotify);
                    necPrinter.TransactionPrint(0x02,12);//结束事务打印
                    
                }
            }
            else
            {
                foreach (PrintString item in listPrtStr)
                {
                    string strPrint = item.PrtSrt + "\n";
                    // Big lines go through PrintOutBig for every model except the DLL one,
                    // including the TLDISMART model, so only normal lines reach
                    // TLDISMART.PrintText_stdcall.
                    if (item.IsBigSize && _printerName != "寺冈DIGI-RM5800")
                    {
                        PrintOutBig(strPrint);
                    }
                    else if (_printerName == "寺冈DIGI-RM5800")
                    {
                        PrintText(strPrint, 9);
                      }
                    else if (_printerName == "托利多ISMART")
                    {
                        TLDISMART.PrintText_stdcall(new StringBuilder(strPrint), 24);
                    }
                    else
                    {
                        PrintOut(strPrint);
                    }
                }
                // After the receipt, the TLDISMART route gets three blank lines, each followed by
                // BeginPrint_stdcall.
                if (_printerName == "托利多ISMART")
                {
                    string sTmp = "";
                    for (int i = 0; i < 3; i++)
                    {
                        sTmp = " \n";
                        TLDISMART.PrintText_stdcall(new StringBuilder(sTmp), 24);
                        TLDISMART.BeginPrint_stdcall();
                    } 
                }
            }

            // Returns true on every route, so a failure is never reported through the result.
            return true;
        }

        /// <summary>
        /// 打印文件
        /// </summary>
        /// <param name="strOut">待打印内容</param>
        public void PrintOut(string strOut)
        {
            // Text for every model except the DLL one is encoded with Encoding.Default before
            // being written as bytes.
            if (_printerName == "寺冈DIGI-RM5800")
                PrintText(strOut, 9);
            else
                PrintOut(Encoding.Default.GetBytes(strOut));
        }
        
        /// <summary>
        /// 打印指令
        /// </summary>
        /// <param name="bytedata">打印指令</param>
        public void PrintOut(byte[] bytedata)
        {
            // Bytes reach a device only on COM or LPT; NONE and WIN drop them without any error.
            if (_devPortType == DevPortType.WIN) return;

            switch (_devPortType)
            {
                case DevPortType.COM:
                    _com.Write(bytedata);
                    break;
                case DevPortType.LPT:
                    _lpt.Write(bytedata);
                    break;
                case DevPortType.WIN:
                    break;
            }
        }

        /// <summary>
        /// Passes ready-built lines to WinPrinter; does nothing unless OpenPrinter chose the
        /// Windows route.
        /// </summary>
        public void PrintOut(List<t_pos_printer_out> listOut)
        {
            if (_devPortType == DevPortType.WIN && _winPrinter != null)
            {
                _winPrinter.PrintOut(_printerName, listOut);
            }
        }
 
        /// <summary>
        /// 打印大字符
        /// </summary>
        /// <param name="strOut">打印字符</param>
        public void PrintOutBig(string strOut)
        {
            if (_devPortType == DevPortType.WIN) return;

            // Prints only when a wide-print command with a placeholder exists and the text is
            // non-empty; otherwise it prints nothing.
            if (_DoubleWidthCmd != null && _positionInDoubleWidthCmd >= 0 && !string.IsNullOrEmpty(strOut))
            {
                // The placeholder byte is dropped, so the buffer size is text bytes plus command
                // length minus one. With {10, 0, 20}, position 1 and "AB", it is 2 + 3 - 1 = 4
                // bytes: 10, 'A', 'B', 20.
                byte[] buff = new byte[Encoding.Default.GetByteCount(strOut) + _DoubleWidthCmd.Length - 1];
                if (_positionInDoubleWidthCmd > 0)
                {
                    Array.Copy(_DoubleWidthCmd, 0, buff, 0, _positionInDoubleWidthCmd);
                }
                byte[] tmpBytes = Encoding.Default.GetBytes(strOut);
                if (tmpBytes.Length > 0)
                {
                    Array.Copy(tmpBytes, 0, buff, _positionInDoubleWidthCmd, tmpBytes.Length);
                }

                if (_positionInDoubleWidthCmd < _DoubleWidthCmd.Length)
                {
                    // Copies the command bytes that follow the placeholder to sit after the text;
                    // when the placeholder is last, the count is zero.
                    Array.Copy(_DoubleWidthCmd, _positionInDoubleWidthCmd + 1, buff, _positionInDoubleWidthCmd + tmpBytes.Length,
                        _DoubleWidthCmd.Length - _positionInDoubleWidthCmd - 1);
                }
                PrintOut(buff);
            }
        }

        /// <summary>
        /// 打印头部空行
        /// </summary>
        /// <param name="NumHeaderNL">打印空行行数 </param>
        public void HeaderEmptyLine(int NumHeaderNL)
        {
            if (_devPortType == DevPortType.WIN) return;

            // Each line is one feed: font-12 text on the DLL model, a blank line plus
            // BeginPrint_stdcall on TLDISMART, and "\r\n" elsewhere.
            for (int i = 0; i < NumHeaderNL; i++)
            {
                if (_printerName == "寺冈DIGI-RM5800")
                    PrintText(" \n", 12);
                else if (_printerName == "托利多ISMART")
                {
                    TLDISMART.PrintText_stdcall(new StringBuilder(" \n"), 24);
                    TLDISMART.BeginPrint_stdcall();
                }
                else
                    PrintOut("\r\n");
            }
        }

        /// <summary>
        /// 打印尾部空行
        /// </summary>
        /// <param name="NumPrinterNL">打印空行行数</param>
        public void FooterEmptyLine(int NumPrinterNL)
        {
            if (_devPortType == DevPortType.WIN) return;

            // Unlike HeaderEmptyLine, each requested line becomes three blank lines on the DLL and
            // TLDISMART models (2 gives 6), but stays a single "\r\n" elsewhere.
            for (int i = 0; i < NumPrinterNL; i++)
            {
                if (_printerName == "寺冈DIGI-RM5800")
                {
                    for (int j = 0; j < 3; j++)
                        PrintText(" \n", 12);
                }
                else if (_printerName == "托利多ISMART")
                {
                    string sTmp = "";
                    for (int j = 0; j < 3; j++)
                    {
                        sTmp = " \n";
                        TLDISMART.PrintText_stdcall(new StringBuilder(sTmp), 24);
                        TLDISMART.BeginPrint_stdcall();
                    }
                }
                else
                {
                    PrintOut("\r\n");
                }
            }
        }

        /// <summary>
        /// 切纸
        /// </summary>
        public void PrintCut()
        {
            // The OPOS model never gets a cut here. Other models need _CutCmd, which only the port
            // open path fills, and PrintOut then writes it only on COM or LPT.
            if (_printerName.ToUpper().Equals("NEC-PWPX441B01"))
                return;
            if (_CutCmd != null)
                PrintOut(_CutCmd);
        }

    }
}
