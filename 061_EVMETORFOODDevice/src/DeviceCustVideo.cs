/*
 * Drives a customer-facing display over a serial port using settings from a t_sys_pos_display
 * record. Open checks the port name, opens PortCom with the record's serial settings and sends its
 * init bytes. It then turns the record's comma-separated decimal lists into cached byte commands
 * for each display row and each lamp. Display needs an opened port and a stored record. It writes
 * those commands in a fixed order with a 30 ms pause after each, and ConvertCmd places the text at
 * the spot marked by byte 100. The "di" language writes caller text as given, while other
 * languages build labelled, padded lines. Close and Dispose close the port.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using PortCom = EVMETOR.Hardware.Device.PortCom;

namespace EVMETOR.FOOD.Device
{
    public class CustDisplay : IDisposable
    {
        #region Externals

        /// <summary>
        /// Native entry points of WinDisplay.dll. The string-flag DisplayStr overload below
        /// forwards to the three-argument DisplayStr entry point.
        /// </summary>
        [DllImport("WinDisplay.dll")]
        public static extern bool OpenDComm(char nPort, char nParity);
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

        #endregion

        /// <summary>
        /// Each flag group has its own hex digit: transaction kind in bits 4–7, thank-you in bits
        /// 8–11 and currency in bits 12–15. Each group has a mask, so one value from each group can
        /// be combined, for example DF_TRAN_TOTAL | DF_CURRENCY_RMB = 0x1020.
        /// </summary>
        public const ulong DF_TRAN_NONE = (ulong)0x00;
        public const ulong DF_TRAN_PRICE = (ulong)0x10;
        public const ulong DF_TRAN_TOTAL = (ulong)0x20;
        public const ulong DF_TRAN_PAY = (ulong)0x30;
        public const ulong DF_TRAN_CHANGE = (ulong)0x40;
        public const ulong DF_TRAN_MASK = (ulong)0xF0;
        public const ulong DF_THANK_NONE = (ulong)0x000;
        public const ulong DF_THANK_SHOW = (ulong)0x100;
        public const ulong DF_THANK_FLASH = (ulong)0x200;
        public const ulong DF_THANK_MASK = (ulong)0xF00;
        public const ulong DF_CURRENCY_NONE = (ulong)0x0000;
        public const ulong DF_CURRENCY_RMB = (ulong)0x1000;
        public const ulong DF_CURRENCY_DOLLAR = (ulong)0x2000;
        public const ulong DF_CURRENCY_HONGKONG = (ulong)0x3000;
        public const ulong DF_CURRENCY_ALL = (ulong)0x4000;
        public const ulong DF_CURRENCY_SCROLLG = (ulong)0x5000;
        public const ulong DF_CURRENCY_MASK = (ulong)0xF000;

        #region private
        /// <summary>
        /// Milliseconds to pause after each command written to the port, so consecutive commands
        /// are sent one after another with a gap.
        /// </summary>
        private const int _cmd_sleep = 30;
        private string _custDispName = "";
        private string _port = "NONE";
        private bool _isOpen = false;

        private PortCom _com;
        /// <summary>
        /// When true, states other than total and change show line1 under a subtotal label, or
        /// select the price lamp. When false, they show line2 under a total label and select the
        /// total lamp.
        /// </summary>
        private bool _moneyDispWay = false;
        private bool _displayByNumChange = false;// 单价是否分司显示分行显示 false为分司，true为分行
        /// <summary>
        /// Set by Open, and both Display and IsStandard depend on it. The command strings parsed
        /// into the arrays below come from this record.
        /// </summary>
        private EVMETOR.Renbenor.Model.t_sys_pos_display _displayer = null;
        /// <summary>
        /// Row commands parsed in Open. The 1x arrays serve the first row, and the 2x arrays,
        /// parsed only when disp_lines is 2, serve the second. Display writes x0 as it is, then x1
        /// with the text spliced in by ConvertCmd, then x2 as it is. Any of them stays null when
        /// its configured string is empty.
        /// </summary>
        private byte[] _cmd_line_10 = null;
        private byte[] _cmd_line_11 = null;
        private byte[] _cmd_line_12 = null;
        private byte[] _cmd_line_20 = null;
        private byte[] _cmd_line_21 = null;
        private byte[] _cmd_line_22 = null;

        /// <summary>
        /// Lamp commands, parsed only when disp_light is 1. Display writes _cmd_light_black first,
        /// then at most one of the other four, chosen by state.
        /// </summary>
        private byte[] _cmd_light_black =null;
        private byte[] _cmd_light_price =null;
        private byte[] _cmd_light_total =null;
        private byte[] _cmd_light_paid = null;
        private byte[] _cmd_light_chge = null;

        #endregion

        #region spec functions

        /// <summary>
        /// Returns only what a caller last set. Neither Open nor Close changes this flag.
        /// </summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        /// <summary>
        /// Maps a Chinese label to its DF_TRAN flag and passes the string to the native
        /// three-argument DisplayStr. Any other label, including an empty one, leaves the flag at
        /// DF_TRAN_NONE (0).
        /// </summary>
        public bool DisplayStr(string pStr, string dwFlag)
        {
            // The length passed is the number of chars in pStr, not the number of encoded bytes.
            ulong nLen = Convert.ToUInt64(pStr.Length);
            ulong nFlag = 0x00;

            switch (dwFlag)
            {
                case "单价":
                    nFlag += DF_TRAN_PRICE;
                    break;
                case "总计":
                    nFlag += DF_TRAN_TOTAL;
                    break;
                case "收款":
                    nFlag += DF_TRAN_PAY;
                    break;
                case "找零":
                    nFlag += DF_TRAN_CHANGE;
                    break;
            }
            
            return DisplayStr(pStr, nLen, nFlag);
        }

        /// <summary>
        /// True only after Open has stored a display record whose dev_std equals 1.
        /// </summary>
        public bool IsStandard
        {
            get
            {
                if (_displayer == null)
                    return false;
                return (_displayer.dev_std == 1);
            }
        }

       

        public string CustDispName
        {
            get { return _custDispName; }
            set { _custDispName = value; }
        }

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

       

        public bool DisplayByNumChange
        {
            get { return _displayByNumChange; }
            set { _displayByNumChange = value; }
        }
        #endregion

        #region CustDisplay members
        /// <summary>
        /// Disposing only closes the port, through Close.
        /// </summary>
        public void Dispose()
        {
        
            Close();
        }

        /// <summary>
        /// Returns false without touching any state when the device name or port is empty or
        /// "NONE", or when the port does not start with "COM" in any case. Once past those checks
        /// it returns true.
        /// </summary>
        public bool Open(EVMETOR.Renbenor.Model.t_sys_pos_display displayer, string port)
        {
            if(string.IsNullOrEmpty(displayer.dev_name) ||
               string.IsNullOrEmpty(port))
                return false;
            if (displayer.dev_name == "NONE" || port == "NONE")
                return false;
            if (!port.ToUpper().StartsWith("COM"))
                return false;

            // The port name and record are stored before the port is opened, so Display later uses
            // this record even if the open below fails.
            this._port = port;
            
            this._displayer = displayer;
            if (_displayer == null)
            {
                MessageBox.Show(String.Format("读取客显<{0}>信息失败!", displayer.dev_name), GlobalVar.AppTitle);
                return false;
            }

           
            _com = new PortCom();
            try
            {
                // The port number is the text after the first three characters, so "COM3" gives 3
                // and "com12" gives 12. A non-numeric suffix makes Convert throw, and the catch
                // below shows the message in a message box.
                bool result = _com.Open
                ( Convert.ToInt32(_port.Substring(3))//提取3位后面的所有字符串 COM1
                , Convert.ToInt32(_displayer.baudrate)//波特率 9600
                , Convert.ToChar(_displayer.parity)  //校验n
                , Convert.ToByte(_displayer.databit)//数据位 8
                , Convert.ToByte(_displayer.stopbit) //停止位 1
                );
                if (!result)
                {
                    MessageBox.Show(String.Format("打开客显失败!端口{0}打不开!", _port), GlobalVar.AppTitle);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GlobalVar.AppTitle);
            }

            // The init command is written once, right after opening, followed by one pause. Each
            // entry must be a decimal integer from 0 to 255. Anything else makes Convert throw,
            // and because this is outside the try the exception leaves Open.
            if (!string.IsNullOrEmpty(_displayer.init_cmd))//判断是拿来初始化的，最开始
            {             
                string[] initCmds = _displayer.init_cmd.Split(',');//分割
                if (initCmds.Length > 0)
                {
                    byte[] initBytes = new byte[initCmds.Length];
                    for (int i = 0; i < initCmds.Length; i++)
                    {
                        initBytes[i] = Convert.ToByte(Convert.ToInt16(initCmds[i].Trim()));//转成数字
                    }
                    _com.Write(initBytes);
                    System.Threading.Thread.Sleep(_cmd_sleep);//等一段时间
                }
            }
            
            // Every disp_cmd_* and lamp string is parsed the same way: split on commas, trim, then
            // convert each entry to one byte. The 10, 12, 20 and 22 commands are later written
            // exactly as parsed.
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_10))
            {
                string[] cmds = _displayer.disp_cmd_10.Split(',');
                if (cmds.Length > 0)
                {
                    _cmd_line_10 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        _cmd_line_10[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                    }
                }
            }

            if (!string.IsNullOrEmpty(_displayer.disp_cmd_11))//第一行数据
            {
                string[] cmds = _displayer.disp_cmd_11.Split(',');
                if (cmds.Length > 0)
                {
                    _cmd_line_11 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        // A "d" entry, in any case, becomes byte 100, which ConvertCmd treats as
                        // the place to insert the text. A literal 100 in this list has the same
                        // effect.
                        if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            _cmd_line_11[i] = 100;
                        else
                            _cmd_line_11[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                    }
                }
            }
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_12))
            {
                string[] cmds = _displayer.disp_cmd_12.Split(',');
                if (cmds.Length > 0)
                {
                    _cmd_line_12 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            _cmd_line_12[i] = 100;
                        else
                            _cmd_line_12[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                    }
                }
            }

            // Second-row commands are parsed only for two-row displays. For any other disp_lines
            // value the 2x arrays stay null and Display skips them.
            if (_displayer.disp_lines == 2)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_20))
                {
                    string[] cmds = _displayer.disp_cmd_20.Split(',');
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
                    string[] cmds = _displayer.disp_cmd_21.Split(',');
                    if (cmds.Length > 0)
                    {
                        _cmd_line_21 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                _cmd_line_21[i] = 100;
                            else
                                _cmd_line_21[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_22))
                {
                    string[] cmds = _displayer.disp_cmd_22.Split(',');
                    if (cmds.Length > 0)
                    {
                        _cmd_line_22 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                _cmd_line_22[i] = 100;
                            else
                                _cmd_line_22[i] = Convert.ToByte(Convert.ToInt16(cmds[i].Trim()));
                        }
                    }
                }
            }
            // Lamp strings are ignored unless disp_light is exactly 1, which matches the check
            // Display makes before writing lamps.
            if (_displayer.disp_light == 1)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_black))
                {
                    string[] black = _displayer.disp_black.Split(',');
                    if (black.Length > 0)
                    {
                        _cmd_light_black = new byte[black.Length];
                        for(int i=0; i<black.Length; i++)
                        {
                            _cmd_light_black[i] = Convert.ToByte(Convert.ToInt16(black[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_price))
                {
                    string[] price = _displayer.disp_price.Split(',');
                    if (price.Length > 0)
                    {
                        _cmd_light_price = new byte[price.Length];
                        for (int i = 0; i < price.Length; i++)
                        {
                            _cmd_light_price[i] = Convert.ToByte(Convert.ToInt16(price[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_total))
                {
                    string[] total = _displayer.disp_total.Split(',');
                    if (total.Length > 0)
                    {
                        _cmd_light_total = new byte[total.Length];
                        for (int i = 0; i < total.Length; i++)
                        {
                            _cmd_light_total[i] = Convert.ToByte(Convert.ToInt16(total[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_paid))
                {
                    string[] paid = _displayer.disp_paid.Split(',');
                    if (paid.Length > 0)
                    {
                        _cmd_light_paid = new byte[paid.Length];
                        for (int i = 0; i < paid.Length; i++)
                        {
                            _cmd_light_paid[i] = Convert.ToByte(Convert.ToInt16(paid[i].Trim()));
                        }
                    }
                }                
                if (!string.IsNullOrEmpty(_displayer.disp_chge))
                {
                    string[] chge = _displayer.disp_chge.Split(',');
                    if (chge.Length > 0)
                    {
                        _cmd_light_chge = new byte[chge.Length];
                        for (int i = 0; i < chge.Length; i++)
                        {
                            _cmd_light_chge[i] = Convert.ToByte(Convert.ToInt16(chge[i].Trim()));
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the port only if Open got far enough to create it. The stored record and parsed
        /// commands are kept.
        /// </summary>
        public void Close()
        {
            if (_com != null)
            {
                _com.Close();
            }
        }

        /// <summary>
        /// 客显传入状态、商品名称、金额
        /// </summary>
        /// <param name="state"></param>
        /// <param name="itemName"></param>
        /// <param name="itemQty"></param>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public void Display(EVMETOR.Renbenor.Model.Pos.Enums.PosOpState state, string itemName, string itemQty, string line1, string line2)
        {

            // Does nothing until Open has created the port and stored a record, or while the port
            // is not open.
            if (_com == null || _displayer == null)
                return;
            if (!_com.Opened)
                return;

            byte[] outBytes = null;
            // OpCustDisplay skips every command and label. Only line1, encoded with
            // Encoding.Default, is written as raw bytes, and the other arguments are ignored.
            if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpCustDisplay)//EVMETOR.Renbenor.Model.Pos.Enums.PosOpState  枚举类型  OpCustDisplay
            {
                _com.Write(Encoding.Default.GetBytes(line1));
                
                System.Threading.Thread.Sleep(_cmd_sleep);
                return;
            }
            // "di" mode sends the caller's text as given into the configured commands. Every other
            // disp_lang value takes the labelled, padded path further down.
            if (_displayer.disp_lang.Equals("di"))//定制点阵
            {
                if (_displayer.disp_light == 1)
                {
                    // This command is written before the state-specific lamp, so each call first
                    // sends it and then selects one lamp.
                    if (_cmd_light_black != null)
                    {
                        _com.Write(_cmd_light_black);//开始发送 数据
                        System.Threading.Thread.Sleep(_cmd_sleep);//操作之间的时间
                    }

                    // OpTotal selects the total lamp and OpChange the change lamp. Any other state
                    // selects the price lamp when GPAR2.CustDisplayPrice is on and
                    // _displayByNumChange is off, otherwise the total lamp if _moneyDispWay is
                    // false, otherwise the price lamp.
                    switch (state)
                    {
                        case EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpTotal:
                            if (_cmd_light_total != null)
                                _com.Write(_cmd_light_total);//合计
                            System.Threading.Thread.Sleep(_cmd_sleep);
                            break;
                        case EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange:
                            if (_cmd_light_chge != null)
                                _com.Write(_cmd_light_chge);//找零
                            System.Threading.Thread.Sleep(_cmd_sleep);
                            break;
                        default:
                            if (GPAR2.CustDisplayPrice && !_displayByNumChange)
                            {
                                if (_cmd_light_price != null)
                                {
                                    _com.Write(_cmd_light_price);//单价
                                    System.Threading.Thread.Sleep(_cmd_sleep);
                                }
                            }
                            else if (!_moneyDispWay)
                            {
                                if (_cmd_light_total != null)
                                    _com.Write(_cmd_light_total);//总计
                                System.Threading.Thread.Sleep(_cmd_sleep);
                            }
                            else
                            {
                                if (_cmd_light_price != null)
                                    _com.Write(_cmd_light_price);//商品
                                System.Threading.Thread.Sleep(_cmd_sleep);
                            }
                            break;
                    }
                }

                // Row commands are always sent in the order 10, 11, 12, then 20, 21, 22, and each
                // is skipped while its array is null.
                if (_cmd_line_10 != null)//不是空的话
                {
                    _com.Write(_cmd_line_10);//开始发送 数据
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                if (_cmd_line_11 != null)
                {
                    if (_displayer.disp_lines == 2)
                    {
                        // On a two-row display the first row is blank for total and change,
                        // because splicing no bytes just removes the placeholder. Otherwise it
                        // shows line1, and the second row below always gets line2.
                        if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange ||
                            state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpTotal)
                        {
                            outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(""));//OpChange 找零    OpTotal 总计
                        }
                        else
                        {
                            outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));//line1 商品名称，金额文本数据
                        }
                    }
                    else
                    {
                        // On a one-row display, line1 is shown when price display is on,
                        // _displayByNumChange is off and the state is OpNone, or when
                        // _moneyDispWay is set and the state is neither change nor total. Every
                        // other case shows line2.
                        if (GPAR2.CustDisplayPrice && !_displayByNumChange && state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpNone)
                        {
                            outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));//按单价显示 传入商品名称跟金额文本数据
                        }
                        else if (_moneyDispWay && (state != EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange && state != EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpTotal))
                        {
                            outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));//小计
                        }
                        else
                            outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line2));//合计 line2 总额
                    }
                    // ConvertCmd returns null only for an empty command array, so nothing is
                    // written in that case but the pause still happens.
                    if (outBytes != null)
                    {
                        _com.Write(outBytes);
                    }
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                if (_cmd_line_12 != null)
                {
                    _com.Write(_cmd_line_12);
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                if (_displayer.disp_lines == 2)
                {
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);//开始发送 数据
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_21 != null)
                    {
                        // In "di" mode the second row always carries line2, whatever the state.
                        outBytes = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line2));//line2 总额
                        if (outBytes != null)
                        {
                            _com.Write(outBytes);
                        }
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                }
              
            }
            else//大陆标准16进制 去控制客显
            {
                // In this path the code builds the text itself as a label followed by the amount.
                // line20 holds the label and line11 the finished row text.
                string line11 = "",line20="";//分割每一行格式代码

                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);//开始发送 数据
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                // The one-row label is fixed for total and change. Any other state gets a subtotal
                // label when _moneyDispWay is set, otherwise a total label. Only "en" gives
                // English labels here, and every other language gets Chinese.
                if (_displayer.disp_lines == 1)//一行显示
                {
                    if (_displayer.disp_lang.Equals("en"))//英文显示
                    {
                        if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpTotal)
                            line20 = "TOT:";//line20
                        else if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange)
                            line20 = "CHG:";//line20
                        else
                        {
                            if (_moneyDispWay)
                                line20 = "SUB:";//line 20
                            else
                                line20 = "TOT:";//line20
                        }
                    }
                    else//默认中文
                    {
                        if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpTotal)
                            line20 = "合计:";//line20
                        else if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange)
                            line20 = "找零:";//line20
                        else
                        {
                            if (_moneyDispWay)
                                line20 = "小计:";//line20
                            else
                                line20 = "合计:";//line20
                        }
                    }
                    // The amount shown is line1 only when _moneyDispWay is set and the state is
                    // OpNone. Every other case shows line2, even under a subtotal label.
                    if (_moneyDispWay && state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpNone)
                    {
                        // Padding right-aligns the amount within disp_length chars. With
                        // disp_length 20, label "TOT:" and line2 "12.50", 4 + 5 < 20, so the label
                        // is padded to 15 chars and the row is 20 chars. When label plus amount
                        // already reach disp_length they are joined unpadded. Lengths are counted
                        // in chars before Encoding.Default turns them into bytes.
                        if (line20.Length + line1.Length >= _displayer.disp_length)//看下客显一行显示长度
                            line11 = line20 + line1;
                        else
                            line11 = line20.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                    }
                    else
                    {
                        if (line20.Length + line2.Length >= _displayer.disp_length)
                            line11 = line20 + line2;
                        else
                            line11 = line20.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                    }

                    // The finished row goes into the text placeholder of the first-row command.
                    if (_cmd_line_11 != null)
                    {
                        outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line11));
                        if (outBytes != null)
                        {
                            _com.Write(outBytes);
                        }
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                }
                else//两行行的显示
                {
                    // On two rows, the first row gets a label and line1 only in state OpNone. For
                    // any other state the row is empty and ConvertCmd just drops the placeholder.
                    // Unlike the one-row path, only "cn" gives Chinese labels, and any other
                    // language gets English.
                    if (_displayer.disp_lang.Equals("cn"))
                    {
                        if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpNone)//opNone
                        {
                            line20 = "小计:";//opNone

                        }
                    }
                    else
                    {
                        if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpNone)
                        {
                            line20 = "SUB:";//opNone
                        }
                    }
                    if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpNone)
                    {
                        if (line20.Length + line1.Length >= _displayer.disp_length)
                            line11 = line20 + line1;
                        else
                            line11 = line20.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                    }
                    else
                        line11 = "";
                    if (_cmd_line_11 != null)
                    {
                        outBytes = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line11));
                        if (outBytes != null)
                        {
                            _com.Write(outBytes);
                        }
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    // The second row shows line2 under a change label for OpChange and a total
                    // label for every other state, including OpNone.
                    if (_cmd_line_21 != null)
                    {
                        if (_displayer.disp_lang.Equals("cn"))
                        {
                             if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange)
                                line20 = "找零:";
                            else
                                line20 = "合计:";

                        }
                        else
                        {
                              if (state == EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.OpChange)
                                 line20 = "CHG:";
                            else
                                line20 = "TOT:";
                        }
                        // Same padding rule as the first row: for example, with disp_length 20,
                        // "CHG:" and "3.00", the label is padded to 16 chars before the amount.
                        if (line20.Length + line2.Length >= _displayer.disp_length)
                            line11 = line20 + line2;
                        else
                            line11 = line20.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                        outBytes = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line11));
                        if (outBytes != null)
                        {
                            _com.Write(outBytes);
                        }
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }

                }
            }
            
        }

        
        
            
        #endregion

        #region private functions
        /// <summary>
        /// Builds the bytes to send by replacing the first byte equal to 100 in cmd with all of
        /// data. With cmd {1, 2, 100, 3} and data {7, 8} the result is {1, 2, 7, 8, 3}, which has
        /// length 4 + 2 - 1 = 5. Later 100 bytes in cmd are copied as they are, and data is not
        /// scanned.
        /// </summary>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            int pos = -1;
            byte[] output = null;
            for (int i = 0; i < cmd.Length; i++)
            {
                if (cmd[i] == 100)
                {
                    pos = i;
                    break;
                }
            }

            // Without a placeholder the data is dropped and a copy of cmd is returned, or null
            // when cmd is empty.
            if (pos == -1)
            {
                if (cmd.Length > 0)
                {
                    output = new byte[cmd.Length];
                    Array.Copy(cmd, 0, output, 0, cmd.Length);
                }
                return output;
            }
            else
            {
                // The output loses the one placeholder byte and gains every data byte. With empty
                // data the result is just cmd without the placeholder.
                output = new byte[cmd.Length + data.Length - 1];
                if (pos > 0)
                {
                    Array.Copy(cmd, 0, output, 0, pos);
                }
                if (data.Length > 0)
                {
                    Array.Copy(data, 0, output, pos, data.Length);
                }
                // pos always lies inside cmd here, so the tail copy holds the bytes after the
                // placeholder. That is zero bytes when the placeholder is last.
                if (pos < cmd.Length)
                {
                    Array.Copy(cmd, pos + 1, output, pos + data.Length, cmd.Length - pos-1);
                }
                return output;
            }
        }
        #endregion
    }


}
