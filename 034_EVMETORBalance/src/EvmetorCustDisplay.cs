/*
 * Drives a customer-facing pole display over a serial port, configured by an
 * EvmetorCustDisisplayModel. Open checks the device name and port, opens the port through PortCom,
 * sends the model's initialisation bytes at once, and parses the model's comma-separated byte
 * lists into per-line command templates and lamp signals kept in fields. Display later writes
 * those stored templates in a fixed order, splicing label and amount text into each template's
 * placeholder byte with ConvertCmd and pausing between writes. A separate route wraps the native
 * WinDisplay.dll functions, with the string-flag DisplayStr turning a Chinese label into
 * transaction flag bits. Display sends nothing until Open has created the port and it reports as
 * opened.
 */
using EVMETOR.Hardware.Device;
using System;
using System.Text;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 定义HID客显类
    /// </summary>
    class EvmetorCustDisplay : IDisposable
    {
        #region HID客显类的属性、方法定义

        /// <summary>
        /// 与HID客显类通讯所用的常量定义
        /// </summary>
        private bool _isOpen = false;
        /// <summary>
        /// Flag word for the native DisplayStr, split into nibble groups: transaction kind in bits
        /// 4–7 (mask 0xF0), thank-you mode in bits 8–11 (0xF00) and currency in bits 12–15
        /// (0xF000). Because the groups do not overlap, one value from each can be combined by
        /// adding or OR-ing, e.g. DF_TRAN_PAY plus DF_THANK_SHOW gives 0x130.
        /// </summary>
        public const ulong DF_TRAN_NONE   = 0x00000000;
        public const ulong DF_TRAN_PRICE  = 0x00000010;  // 单价
        public const ulong DF_TRAN_TOTAL  = 0x00000020;  // 总价
        public const ulong DF_TRAN_PAY    = 0x00000030;  // 收款
        public const ulong DF_TRAN_CHANGE = 0x00000040;  // 找零
        public const ulong DF_TRAN_MASK   = 0x000000F0;  // FLAG MASK	
        public const ulong DF_THANK_NONE  = 0x00000000;  // 不显示
        public const ulong DF_THANK_SHOW  = 0x00000100;  // 显示
        public const ulong DF_THANK_FLASH = 0x00000200;  // 闪烁
        public const ulong DF_THANK_MASK  = 0x00000F00;  // FLAG MASK
        public const ulong DF_CURRENCY_NONE  = 0x00000000;  // 不显示
        public const ulong DF_CURRENCY_RMB   = 0x00001000;
        public const ulong DF_CURRENCY_DOLLAR = 0x00002000;
        public const ulong DF_CURRENCY_HONGKONG = 0x00003000;
        public const ulong DF_CURRENCY_ALL   = 0x00004000;
        public const ulong DF_CURRENCY_SCROLLG = 0x00005000;
        public const ulong DF_CURRENCY_MASK  = 0x0000F000;  // FLAG MASK

        /// <summary>
        /// 表示一个通讯至HID客显的管道类
        /// </summary>
        private PortCom _com;

        /// <summary>
        /// Chooses between subtotal and total presentation for states other than PAY and CHG. When
        /// true, one-line text displays use the SUB/小计 label (showing line1 in TRAN state), and
        /// "di" displays light the price lamp and put line1 on their single line; when false they
        /// use the total label with line2 and the total lamp.
        /// </summary>
        private bool _moneyDispWay = false;

        /// <summary>
        /// 表示客显类的显示内容类
        /// </summary>
        private EvmetorCustDisisplayModel _displayer;

        /// <summary>
        /// 客显的通讯命令
        /// </summary>
        private byte[] _cmd_line_10;
        /// <summary>
        /// In the x1 templates a byte of 100 marks where ConvertCmd splices text; the x0 and x2
        /// templates are written unchanged before and after their line, even though 12 and 22 also
        /// accept "d" when parsed.
        /// </summary>
        private byte[] _cmd_line_11;
        private byte[] _cmd_line_12;
        private byte[] _cmd_line_20;
        private byte[] _cmd_line_21;
        private byte[] _cmd_line_22;

        /// <summary>
        /// 客显上设计的定制灯的点亮信号
        /// 定制灯的个数根据客显点阵类型的不同而不同
        /// </summary>
        private byte[] _cmd_light_black;
        /// <summary>
        /// Lamp signals are parsed by Open only when disp_light is 1 and are written only by the
        /// "di" branch of Display.
        /// </summary>
        private byte[] _cmd_light_price;
        private byte[] _cmd_light_total;
        private byte[] _cmd_light_paid;
        private byte[] _cmd_light_chge;

        /// <summary>
        /// 表示两条通讯命令之前的等待时间,防止主机端向客显发送数据太快时导致客显出现显示乱码
        /// </summary>
        private const int _cmd_sleep = 30; // 30 毫秒

        // 方法DLL文件定义
        [DllImport("WinDisplay.dll")]
        public static extern bool OpenDComm(char nPort, char nParity);

        /// <summary>
        /// These imports bind by export name; the three-argument DisplayStr is the one reached from
        /// the string-flag overload below, so that route writes through the DLL rather than through
        /// _com.
        /// </summary>
        [DllImport("WinDisplay.dll")]
        public static extern bool SendDStr(string pStr, ulong nLen);

        [DllImport("WinDisplay.dll")]
        public static extern bool CloseDComm();

        [DllImport("WinDisplay.dll")]
        public static extern bool InitDisplay();

        [DllImport("WinDisplay.dll")]
        public static extern bool ClearDisplay();

        [DllImport("WinDisplay.dll")]
        public static extern bool DisplayStr(string pStr, ulong nLen, ulong dwFlags);

        [DllImport("WinDisplay.dll")]
        public static extern bool SetDisplayDimming(char nDimming);

        /// <summary>
        /// A plain stored flag with no link to _com; Open and Close leave it unchanged, so it only
        /// holds what a caller assigns.
        /// </summary>
        public bool IsOpen
        {
            set { _isOpen = value; }
            get { return _isOpen; }
        }

        /// <summary>
        /// Maps the label to transaction bits: "单价" price, "总计" total, "收款" pay, "找零" change; any
        /// other string, "合计" included, leaves DF_TRAN_NONE. For example ("12.50", "收款") passes
        /// length 5 and flag 0x30. The length counts UTF-16 characters, and a null pStr throws at
        /// Length.
        /// </summary>
        public bool DisplayStr(string pStr, string dwFlag)
        {
            ulong nLen = Convert.ToUInt64(pStr.Length);
            ulong flag = DF_TRAN_NONE;
            if (dwFlag == "单价")
                flag += DF_TRAN_PRICE;
            else if (dwFlag == "总计")
                flag += DF_TRAN_TOTAL;
            else if (dwFlag == "收款")
                flag += DF_TRAN_PAY;
            else if (dwFlag == "找零")
                flag += DF_TRAN_CHANGE;
            return DisplayStr(pStr, nLen, flag);
        }
        #endregion

        #region 属性定义
        /// <summary>
        /// False until Open has stored a model; afterwards true only when its dev_std equals 1.
        /// </summary>
        public bool IsStandard
        {
            get
            {
                if (_displayer == null)
                    return false;

                return _displayer.dev_std == 1;
            }
        }
        private string _custDispName = "";

        /// <summary>
        /// 客显名称：如SSY555
        /// </summary>
        public string CustDispName
        {
            get { return _custDispName; }
            set { _custDispName = value; }
        }

        /// <summary>
        /// "NONE" is the no-display sentinel; Open rejects it and replaces this value only after
        /// every name and port check has passed.
        /// </summary>
        private string _port = "NONE";

        public string CustDispPort
        {
            get { return _port; }
            set { _port = value; }
        }

        public bool MoneyDispWay
        {
            get { return _moneyDispWay; }
            set { _moneyDispWay = value; }
        }
        #endregion

        #region 基本属性和方法定义
        public EvmetorCustDisplay()
        {
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Returns false, touching no port, when the device name or port is empty or "NONE", or
        /// when the port does not begin with "COM" in any letter case. A null model throws at the
        /// first check, since dev_name is read before anything else.
        /// </summary>
        public bool Open(EvmetorCustDisisplayModel displayer, string port)
        {
            if (string.IsNullOrEmpty(displayer.dev_name) ||
                string.IsNullOrEmpty(port))
                return false;

            if (displayer.dev_name == "NONE" || port == "NONE")
                return false;

            if (!port.ToUpper().StartsWith("COM"))
                return false;

            _port = port;
            _displayer = displayer;
            if (_displayer == null)
            {
                MessageBox.Show(string.Format("读取客显<{0}>信息失败!", displayer.dev_name));
                return false;
            }
            
            _com = new PortCom();
            try
            {
                // The port number is the text after "COM", so "COM3" opens port 3, while "COMX"
                // throws a FormatException that the catch below shows in a message box. Both a
                // false result and an exception are only reported; execution then continues to the
                // command parsing.
                if (!(_com.Open(Convert.ToInt32(_port.Substring(3)), Convert.ToInt32(_displayer.baudrate),
                    Convert.ToChar(_displayer.parity), Convert.ToByte(_displayer.databit), Convert.ToByte(_displayer.stopbit))))
                {
                    MessageBox.Show(string.Format("打开客显失败!端口{0}打不开!", _port));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            // 发送客显初始化命令
            if (!string.IsNullOrEmpty(_displayer.init_cmd))
            {
                // init_cmd is a comma-separated list of decimal byte values, e.g. "27,64" becomes
                // {27, 64} and is written immediately. A token that is not an integer, or lies
                // outside 0–255, throws from Convert; this runs outside the try block, so the
                // exception leaves Open.
                string[] cmds = _displayer.init_cmd.Split(new char[] { ',' });
                if (cmds.Length > 0)
                {
                    byte[] _cmd = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        _cmd[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                    }

                    _com.Write(_cmd);
                    Thread.Sleep(_cmd_sleep);
                }
            }
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_10))
            {
                string[] cmds = _displayer.disp_cmd_10.Split(new char[] { ',' });
                if (cmds.Length > 0)
                {
                    _cmd_line_10 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        _cmd_line_10[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                    }
                }
            }
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_11))
            {
                string[] cmds = _displayer.disp_cmd_11.Split(new char[] { ',' });
                if (cmds.Length > 0)
                {
                    _cmd_line_11 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        // The token "d", in either case, is stored as 100, the byte ConvertCmd
                        // replaces with text; a numeric 100 in the list ends up as the same byte
                        // and acts the same way.
                        if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _cmd_line_11[i] = 100;
                        }
                        else
                        {
                            _cmd_line_11[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_12))
            {
                string[] cmds = _displayer.disp_cmd_12.Split(new char[] { ',' });
                if (cmds.Length > 0)
                {
                    _cmd_line_12 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _cmd_line_12[i] = 100;
                        }
                        else
                        {
                            _cmd_line_12[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
            }
            // The templates for the second line are parsed only for two-line displays; for other
            // line counts their fields stay as they were.
            if (_displayer.disp_lines == 2)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_20))
                {
                    string[] cmds = _displayer.disp_cmd_20.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_line_20 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            _cmd_line_20[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_21))
                {
                    string[] cmds = _displayer.disp_cmd_21.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_line_21 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_21[i] = 100;
                            }
                            else
                            {
                                _cmd_line_21[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_22))
                {
                    string[] cmds = _displayer.disp_cmd_22.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_line_22 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_22[i] = 100;
                            }
                            else
                            {
                                _cmd_line_22[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                            }
                        }
                    }
                }
            }
            // The model defaults disp_light to 0, so lamp signals are parsed only when it has been
            // set to 1.
            if (_displayer.disp_light == 1)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_black))
                {
                    string[] cmds = _displayer.disp_black.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_light_black = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            _cmd_light_black[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_price))
                {
                    string[] cmds = _displayer.disp_price.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_light_price = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            _cmd_light_price[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_total))
                {
                    string[] cmds = _displayer.disp_total.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_light_total = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            _cmd_light_total[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_paid))
                {
                    string[] cmds = _displayer.disp_paid.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_light_paid = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            _cmd_light_paid[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_chge))
                {
                    string[] cmds = _displayer.disp_chge.Split(new char[] { ',' });
                    if (cmds.Length > 0)
                    {
                        _cmd_light_chge = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            _cmd_light_chge[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the port only if Open created one; _com keeps its reference, so Display relies on
        /// the port's Opened state afterwards.
        /// </summary>
        public void Close()
        {
            if (_com != null)
                _com.Close();
        }

        /// <summary>
        /// Routes on state and on disp_lang: CMD writes line1 raw; "di" uses the lamp path with the
        /// text dropped into templates as given; any other language builds labelled, right-aligned
        /// strings.
        /// </summary>
        public void Display(Balance.DisplayType state, string itemName, string itemQty, string line1, string line2)
        {
            if (_com == null || _displayer == null)
                return;
            if (!_com.Opened)
                return;

            byte[] cmdData = null;

            if (state == Balance.DisplayType.CMD)
            {
                // CMD bypasses every template: line1 is encoded with Encoding.Default and written
                // as it stands, then the usual pause follows.
                _com.Write(Encoding.Default.GetBytes(line1));
                Thread.Sleep(_cmd_sleep); 
                return;
            }

            // Exact, case-sensitive match on "di".
            if (_displayer.disp_lang.Equals("di"))
            {  //特殊灯型
                if (_displayer.disp_light == 1)
                {
                    // The clear-lamp signal goes first, then the lamp for the current state; each
                    // case pauses even when its signal is null.
                    if (_cmd_light_black != null)
                    {
                        _com.Write(_cmd_light_black);
                        Thread.Sleep(_cmd_sleep); 
                    }
                    switch (state)
                    {
                        // PAY lights the total lamp, CHG the change lamp, and every other state
                        // the total or price lamp according to _moneyDispWay.
                        case Balance.DisplayType.PAY: 
                            if (_cmd_light_total != null)
                                _com.Write(_cmd_light_total);
                            Thread.Sleep(_cmd_sleep); 
                            break;
                        case Balance.DisplayType.CHG: 
                            if (_cmd_light_chge != null)
                                _com.Write(_cmd_light_chge);
                            Thread.Sleep(_cmd_sleep); 
                            break;
                        default:
                            if (!_moneyDispWay)
                            {
                                if (_cmd_light_total != null)
                                    _com.Write(_cmd_light_total);
                                Thread.Sleep(_cmd_sleep); 
                            }
                            else
                            {
                                if (_cmd_light_price != null)
                                    _com.Write(_cmd_light_price);
                                Thread.Sleep(_cmd_sleep); 
                            }
                            break;
                    }
                }
                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep); 
                }

                // On two-line displays the top line is left blank for PAY and CHG: ConvertCmd with
                // empty data only drops the placeholder byte. Other states show line1 there.
                if (_cmd_line_11 != null)
                {
                    if (_displayer.disp_lines == 2)
                    {
                        if (state == DisplayType.PAY || state == DisplayType.CHG)
                            cmdData = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(""));
                        else
                            cmdData = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes((line1)));
                    }
                    else
                    {
                        // On one-line displays line1 appears only in subtotal mode outside PAY and
                        // CHG; otherwise line2 is shown.
                        if (_moneyDispWay && state != DisplayType.PAY && state != DisplayType.CHG)
                            cmdData = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        else
                            cmdData = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line2));
                    }
                    if (cmdData != null)
                        _com.Write(cmdData);

                    Thread.Sleep(_cmd_sleep); 
                }
                if (_cmd_line_12 != null)
                {
                    _com.Write(_cmd_line_12);
                    Thread.Sleep(_cmd_sleep); 
                }

                // The bottom line always carries line2, framed by the 20 and 22 templates.
                if (_displayer.disp_lines == 2)
                {
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        Thread.Sleep(_cmd_sleep); 
                    }
                    if (_cmd_line_21 != null)
                    {
                        cmdData = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line2));
                        if (cmdData != null)
                            _com.Write(cmdData);

                        Thread.Sleep(_cmd_sleep); 
                    }
                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        Thread.Sleep(_cmd_sleep); 
                        return;
                    }
                }
            }
            else
            {
                string disp_str = "";
                string disp_menu = "";

                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep); 
                }

                // One-line text displays show a single labelled value; for PAY the label reads
                // total, for CHG change, and for other states subtotal or total according to
                // _moneyDispWay.
                if (_displayer.disp_lines == 1)
                {
                    // Here "en" selects English labels and any other language, "cn" included,
                    // selects Chinese.
                    if (_displayer.disp_lang.Equals("en"))
                    {
                        if (state == Balance.DisplayType.PAY)
                            disp_menu = "TOT:";
                        else if (state == Balance.DisplayType.CHG)
                            disp_menu = "CHG:";
                        else
                        {
                        if (_moneyDispWay)
                            disp_menu = "SUB:";
                        else
                            disp_menu = "TOT:";
                        }
                    }
                    else
                    {
                        if (state == Balance.DisplayType.PAY)
                            disp_menu = "合计:";
                        else if (state == Balance.DisplayType.CHG)
                            disp_menu = "找零:";
                        else
                        {
                            if (_moneyDispWay)
                                disp_menu = "小计:";
                            else
                                disp_menu = "合计:";
                        }
                    }
                    // The value is right-aligned in disp_length characters: with disp_length 20,
                    // "TOT:" and "12.50" give 4+5 < 20, so the label is padded to 15 and the
                    // result is exactly 20 characters. When label plus value reach disp_length
                    // they are joined without padding. Padding counts characters, while the bytes
                    // sent come from Encoding.Default, so multibyte labels can encode longer.
                    if (_moneyDispWay && state == Balance.DisplayType.TRAN)
                    {
                        if (disp_menu.Length + line1.Length >= _displayer.disp_length)
                            disp_str = disp_menu + line1;
                        else
                            disp_str = disp_menu.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                    }
                    else
                    {
                        if (disp_menu.Length + line2.Length >= _displayer.disp_length)
                            disp_str = disp_menu + line2;
                        else
                            disp_str = disp_menu.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                    }

                    if (_cmd_line_11 != null)
                    {
                        cmdData = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(disp_str));
                        if (cmdData != null)
                            _com.Write(cmdData);

                        Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        Thread.Sleep(_cmd_sleep); 
                        return;
                    }
                }
                else
                {
                    // On two-line displays "cn" selects Chinese and any other language English,
                    // the reverse of the one-line default.
                    if (_displayer.disp_lang.Equals("cn"))
                    {
                        if (state == Balance.DisplayType.TRAN)
                            disp_menu = "小计:";
                    }
                    else
                    {
                        if (state == Balance.DisplayType.TRAN)
                            disp_menu = "SUB:";
                    }
                    if (state == Balance.DisplayType.TRAN)
                    {
                        if (disp_menu.Length + line1.Length >= _displayer.disp_length)
                        {
                            disp_str = disp_menu + line1;
                        }
                        else
                        {
                            disp_str = disp_menu.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                        }
                    }
                    else
                        disp_str = "";
                    if (_cmd_line_11 != null)
                    {
                        cmdData = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(disp_str));
                        if (cmdData != null)
                            _com.Write(cmdData);

                        Thread.Sleep(_cmd_sleep); 
                    }
                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        Thread.Sleep(_cmd_sleep); 
                    }

                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        Thread.Sleep(_cmd_sleep); 
                    }
                    // Bottom-line label: change for CHG, total for every other state including
                    // TRAN, padded to disp_length in the same way as the top line.
                    if (_cmd_line_21 != null)
                    {
                        if (_displayer.disp_lang.Equals("cn"))
                        {
                            if (state == Balance.DisplayType.CHG)
                                disp_menu = "找零:";
                            else
                                disp_menu = "合计:";
                        }
                        else
                        {
                            if (state == Balance.DisplayType.CHG)
                                disp_menu = "CHG:";
                            else
                                disp_menu = "TOT:";
                        }
                        if (disp_menu.Length + line2.Length >= _displayer.disp_length)
                        {
                            disp_str = disp_menu + line2;
                        }
                        else
                        {
                            disp_str = disp_menu.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                        }
                        cmdData = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(disp_str));
                        if (cmdData != null)
                            _com.Write(cmdData);

                        Thread.Sleep(_cmd_sleep); 
                    }
                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        Thread.Sleep(_cmd_sleep); 
                    }
                }
            }
        }

        /// <summary>
        /// Splices data into cmd at the first byte equal to 100, removing that byte. For example
        /// cmd {27, 100, 13} and data {49, 50} give {27, 49, 50, 13}: prefix, data, then the rest
        /// of cmd. Returns a fresh array in every case except an empty cmd, where it returns null,
        /// which callers check before writing.
        /// </summary>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            int index = -1;
            byte[] newcmd = null;
            for (int i = 0; i < cmd.Length; i++)
            {
                // Only the first 100 is replaced; any later 100 bytes pass through unchanged.
                if (cmd[i] == 0x64)  //'d'
                {
                    index = i;
                    break;
                }
            }
            // Without a placeholder the template is copied as is, so the data is dropped rather
            // than appended.
            if (index == -1)
            {
                if (cmd.Length > 0)
                {
                    newcmd = new byte[cmd.Length];
                    Array.Copy(cmd, 0, newcmd, 0, cmd.Length);
                }
                return newcmd;
            }

            // One byte shorter than cmd plus data because the placeholder is removed; empty data
            // therefore yields cmd minus that byte.
            newcmd = new byte[cmd.Length + data.Length - 1];

            if (index > 0)
                Array.Copy(cmd, 0, newcmd, 0, index);
            if (data.Length > 0)
                Array.Copy(data, 0, newcmd, index, data.Length);
            // Copies the tail after the placeholder, which may be zero bytes when the placeholder
            // is last.
            if (index < cmd.Length)
                Array.Copy(cmd, index + 1, newcmd, index + data.Length, cmd.Length - index - 1);
            return newcmd;
        }
        #endregion
    }
}
