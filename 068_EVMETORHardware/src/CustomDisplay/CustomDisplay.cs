/*
 * Drives a customer-facing pole display over a serial port, with an additional native-library path
 * for one device model. Open takes a device setting and opens the COM port with its baud rate,
 * parity, data bits and stop bits. It then sends the optional init command and turns the setting's
 * comma-separated command strings into byte arrays held in fields. Display writes those arrays in
 * sequence: indicator lights, then for each line a prefix command, a template carrying the text,
 * and a suffix command, pausing 30 ms after each write. A template marks the text's position with
 * the byte 100, which ConvertCmd replaces with the encoded text.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.Core;
using System.Windows.Forms;
using EVMETOR.Hardware.Device;
using System.Threading;

namespace EVMETOR.Hardware.CustomDisplay
{
    /// <summary>
    /// 客显类
    /// </summary>
    public class CustomDisplay : IDisposable
    {
        /// <summary>
        /// Native calls into a library in the Libraries folder. Display uses them only when the
        /// device name is "DIGI-5800RM".
        /// </summary>
        [DllImport("Libraries\\pos_ad_dll_stdcall.dll", EntryPoint = "ShowDisplayText")]
        private static extern Int32 ShowDisplayText(Int32 x_pos, Int32 y_pos, Int32 font_size, String Text);
        [DllImport("Libraries\\pos_ad_dll_stdcall.dll", EntryPoint = "ClearDisplayText")]
        private static extern Int32 ClearDisplayText();

        /// <summary>
        /// Serial port opened by Open. Display returns early while it is null or not open.
        /// </summary>
        private PortCom _com;
        /// <summary>
        /// Chooses what single-line and "di" displays show for states other than 1 and 2. True
        /// shows line1 under a subtotal or price heading; false shows line2 under a total heading.
        /// </summary>
        private bool _moneyDispWay;
        CustDisplaySetting _displayer;
        private string _port = "NONE";
        private byte[] _cmd_line_10;
        private byte[] _cmd_line_11;        
        private byte[] _cmd_line_12;
        private byte[] _cmd_line_20;
        private byte[] _cmd_line_21;
        private byte[] _cmd_line_22;
        /// <summary>
        /// Indicator-light commands, filled only when disp_light is 1. In "di" mode
        /// _cmd_light_black is written first on every update, then one of the other four, chosen by
        /// state.
        /// </summary>
        private byte[] _cmd_light_black;
        private byte[] _cmd_light_price;
        private byte[] _cmd_light_total;
        private byte[] _cmd_light_paid;
        private byte[] _cmd_light_chge;
        /// <summary>
        /// Pause in milliseconds after each write to the port.
        /// </summary>
        private const int _cmd_sleep = 30;
        /// <summary>
        /// True only when a setting is loaded and its dev_std equals 1.
        /// </summary>
        public bool IsStandard
        {
            get
            {
                if (_displayer == null)
                {
                    return false;
                }
                else
                {
                    return _displayer.dev_std == 1 ? true : false;
                }
            }
        }
        public bool MoneyDispWay
        {
            get { return _moneyDispWay; }
            set { _moneyDispWay = value; }
        }
     
        #region IDisposable 成员

        /// <summary>
        /// Only closes the port; the parsed commands and the setting remain in the fields.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// 打开客显
        /// </summary>
        /// <param name="displayer"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool Open(CustDisplaySetting displayer, string port)
        {
            // Rejects a missing setting or port, the "NONE" marker for either, and any port not
            // starting with COM in any case. These early returns leave the previous port and
            // commands untouched.
            if (displayer == null || string.IsNullOrEmpty(displayer.dev_name) || string.IsNullOrEmpty(port))
            {
                return false;
            }
            if (displayer.dev_name == "NONE" || port == "NONE")
            {
                return false;
            }
            if (!port.ToUpper().StartsWith("COM"))
            {
                return false;
            }
            _port = port;
            _displayer = displayer;
            if (_displayer == null)
            {
                MessageBox.Show(string.Format("读取客显<{0}>信息失败!", displayer.dev_name), "消息");
                return false;
            }
            //打开端口
            Close();
            _com = new PortCom();
            try
            {
                // The port number is the text after "COM"; for example "COM2" gives 2. The line
                // parameters come from the device setting. A false return and an exception both
                // show a message box and make Open return false.
                if (!_com.Open(Convert.ToInt32(_port.Substring(3)), Convert.ToInt32(_displayer.baudrate), Convert.ToChar(_displayer.parity), Convert.ToInt32(_displayer.databit), Convert.ToInt32(_displayer.stopbit)))
                {
                    MessageBox.Show(string.Format("打开客显失败!端口{0}打不开!", _port), "消息");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误");
                return false;
            }

            //初始化对客显发送命令
            if (!string.IsNullOrEmpty(_displayer.init_cmd))
            {
                // The init command is sent once per successful port open, before the display
                // commands are parsed.
                string[] s = _displayer.init_cmd.Split(',');
                if (s.Length > 0)
                {
                    byte[] cmd = new byte[s.Length];
                    for (int i = 0; i < s.Length; i++)
                    {
                        cmd[i] = Convert.ToByte(s[i].Trim().TryInt());
                    }
                    _com.Write(cmd);
                    Thread.Sleep(_cmd_sleep);
                }
            }

            //取得客显显示命令集合
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_10))
            {
                string[] s = _displayer.disp_cmd_10.Split(',');
                if (s.Length > 0)
                {
                    _cmd_line_10 = new byte[s.Length];
                    for (int i = 0; i < s.Length; i++)
                    {
                        _cmd_line_10[i] = Convert.ToByte(s[i].Trim().TryInt());
                    }
                }
            }
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_11))
            {
                string[] s = _displayer.disp_cmd_11.Split(',');
                if (s.Length > 0)
                {
                    _cmd_line_11 = new byte[s.Length];
                    for (int i = 0; i < s.Length; i++)
                    {
                        // The token "d" (any case) becomes byte 100, the slot that ConvertCmd
                        // fills with text, and a numeric 100 in the list is read the same way.
                        // Lists 11, 12, 21 and 22 translate "d", but Display passes only 11 and 21
                        // through ConvertCmd; 12 and 22 are written as they are.
                        if (s[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _cmd_line_11[i] = 100;
                        }
                        else
                        {
                            _cmd_line_11[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_12))
            {
                string[] s = _displayer.disp_cmd_12.Split(',');
                if (s.Length > 0)
                {
                    _cmd_line_12 = new byte[s.Length];
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (s[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _cmd_line_12[i] = 100;
                        }
                        else
                        {
                            _cmd_line_12[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
            }

            // Second-line commands are read only for two-line displays.
            if (_displayer.disp_lines == 2)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_20))
                {
                    string[] s = _displayer.disp_cmd_20.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_line_20 = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            _cmd_line_20[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_21))
                {
                    string[] s = _displayer.disp_cmd_21.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_line_21 = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            if (s[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_21[i] = 100;
                            }
                            else
                            {
                                _cmd_line_21[i] = Convert.ToByte(s[i].Trim().TryInt());
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_22))
                {
                    string[] s = _displayer.disp_cmd_22.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_line_22 = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            if (s[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_22[i] = 100;
                            }
                            else
                            {
                                _cmd_line_22[i] = Convert.ToByte(s[i].Trim().TryInt());
                            }
                        }
                    }
                }
            }

            // Light commands are read only when the setting enables lights.
            if (_displayer.disp_light == 1)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_black))
                {
                    string[] s = _displayer.disp_black.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_light_black = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            _cmd_light_black[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_price))
                {
                    string[] s = _displayer.disp_price.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_light_price = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            _cmd_light_price[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_total))
                {
                    string[] s = _displayer.disp_total.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_light_total = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            _cmd_light_total[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_paid))
                {
                    string[] s = _displayer.disp_paid.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_light_paid = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            _cmd_light_paid[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_displayer.disp_chge))
                {
                    string[] s = _displayer.disp_chge.Split(',');
                    if (s.Length > 0)
                    {
                        _cmd_light_chge = new byte[s.Length];
                        for (int i = 0; i < s.Length; i++)
                        {
                            _cmd_light_chge[i] = Convert.ToByte(s[i].Trim().TryInt());
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            if (_com != null)
            {
                _com.Close();
            }
        }

        /// <summary>
        /// 显存
        /// </summary>
        /// <param name="state">客显状态</param>
        /// <param name="itemName">商品信息</param>
        /// <param name="itemQty">商品数量</param>
        /// <param name="line1">单价</param>
        /// <param name="line2">合计</param>
        public void Display(int state, string itemName, string itemQty, string line1, string line2)
        {
            // Returns silently until Open has succeeded. The call is logged before the check that
            // the port is open.
            if (_com == null)
            {
                return;
            }
            if (_displayer == null)
            {
                return;
            }
          Config.Log(string.Format("state:{0} itemName:{1} itemQty:{2} line1:{3} line2:{4}", state, itemName, itemQty, line1, line2));
            if (!_com.Opened)
            {
                return;
            }

            #region 数据预处理
            // Thousands separators are removed before the values are measured and padded; for
            // example "1,234.50" becomes "1234.50".
            if (!string.IsNullOrEmpty(itemQty))
            {
                itemQty = itemQty.Replace(",", "");
            }
            if (!string.IsNullOrEmpty(line1))
            {
                line1 = line1.Replace(",", "");
            }
            if (!string.IsNullOrEmpty(line2))
            {
                line2 = line2.Replace(",", "");
            }
            #endregion

            byte[] instruction = null;

            #region 欢迎信息
            // State 99 writes line1 as raw text, with no commands, titles or padding, and ignores
            // the other arguments.
            if (state == 99)
            {
                _com.Write(Encoding.Default.GetBytes(line1));
                Thread.Sleep(_cmd_sleep);
                return;
            }
            #endregion

            #region 状态数据预处理
            // For DIGI-5800RM the value is also shown through the native library. State 0 shows
            // line1 as price, state 1 shows line2 as total, and state 2 shows line2 as change on
            // row 2; other states only clear it. Execution then continues to the serial output
            // below.
            if (_displayer.dev_name == "DIGI-5800RM")
            {
                ClearDisplayText();
                switch (state)
                {
                    case 0:
                        ShowDisplayText(1, 1, 0, "price: " + line1);
                        break;
                    case 1:
                        ShowDisplayText(1, 1, 0, "total: " + line2);
                        break;
                    case 2:
                        ShowDisplayText(1, 2, 0, "change: " + line2);
                        break;
                    default:
                        break;
                }
            }
            #endregion

            // The "di" setting sends light commands and bare values. Any other language puts a
            // title such as "TOT:" or "合计:" in front of the value and pads it to disp_length.
            if (_displayer.disp_lang.Equals("di"))
            {
                if (_displayer.disp_light == 1)
                {
                    if (_cmd_light_black != null)
                    {
                        _com.Write(_cmd_light_black);
                        Thread.Sleep(_cmd_sleep);
                    }

                    // Light choice: state 1 selects total and state 2 selects change. Any other
                    // state selects price when _moneyDispWay is set, otherwise total. The pause
                    // runs even when the chosen command is null.
                    if (state == 1)
                    {
                        if (_cmd_light_total != null)
                        {
                            _com.Write(_cmd_light_total);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    else if (state == 2)
                    {
                        if (_cmd_light_chge != null)
                        {
                            _com.Write(_cmd_light_chge);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    else
                    {
                        if (!_moneyDispWay)
                        {
                            if (_cmd_light_total != null)
                            {
                                _com.Write(_cmd_light_total);
                            }
                            Thread.Sleep(_cmd_sleep);
                        }
                        else
                        {
                            if (_cmd_light_price != null)
                            {
                                _com.Write(_cmd_light_price);
                            }
                            Thread.Sleep(_cmd_sleep);
                        }
                    }
                }

                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }

                if (_cmd_line_11 != null)
                {
                    if (_displayer.disp_lines == 2)
                    {
                        if (state == 1 || state == 2)
                        {
                            instruction = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(""));
                        }
                        else
                        {
                            instruction = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                    }
                    else
                    {
                        if (_moneyDispWay && state != 1 && state != 2)
                        {
                            instruction = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                        else
                        {
                            instruction = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line2));
                        }
                    }
                    if (instruction != null)
                    {
                        _com.Write(instruction);
                    }
                    Thread.Sleep(_cmd_sleep);
                }

                if (_cmd_line_12 != null)
                {
                    _com.Write(_cmd_line_12);
                    Thread.Sleep(_cmd_sleep);
                }

                if (_displayer.disp_lines == 2)
                {
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_21 != null)
                    {
                        instruction = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line2));
                        if (instruction != null)
                        {
                            _com.Write(instruction);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
            }
            else
            {
                string dispData = "";
                string title = "";

                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }

                // For a single line, "en" selects English titles and every other language selects
                // Chinese ones. State 1 gives the total title, state 2 the change title, and any
                // other state the subtotal or total title depending on _moneyDispWay.
                if (_displayer.disp_lines == 1)
                {
                    if (_displayer.disp_lang.Equals("en"))
                    {
                        if (state == 1)
                        {
                            title = "TOT:";
                        }
                        else if (state == 2)
                        {
                            title = "CHG:";
                        }
                        else
                        {
                            if (_moneyDispWay)
                            {
                                title = "SUB:";
                            }
                            else
                            {
                                title = "TOT:";
                            }
                        }
                    }
                    else
                    {
                        if (state == 1)
                        {
                            title = "合计:";
                        }
                        else if (state == 2)
                        {
                            title = "找零:";
                        }
                        else
                        {
                            if (_moneyDispWay)
                            {
                                title = "小计:";
                            }
                            else
                            {
                                title = "合计:";
                            }
                        }
                    }

                    // Right-aligns the value by padding the title with spaces to disp_length minus
                    // the value's length. Example: disp_length 20 with "TOT:" and "12.50" gives 4
                    // + 5 < 20, so the title is padded to 15 characters and the line is 20
                    // characters with the value at the right edge. When title plus value reaches
                    // or exceeds the width, they are joined without padding and can be longer than
                    // the display. Lengths count characters, not encoded bytes, and the value used
                    // must not be null.
                    if (_moneyDispWay && state != 1 && state != 2)
                    {
                        if ((title.Length + line1.Length) >= _displayer.disp_length)
                        {
                            dispData = title + line1;
                        }
                        else
                        {
                            dispData = title.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                        }
                    }
                    else
                    {
                        if ((title.Length + line2.Length) >= _displayer.disp_length)
                        {
                            dispData = title + line2;
                        }
                        else
                        {
                            dispData = title.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                        }
                    }
                    if (_cmd_line_11 != null)
                    {
                        instruction = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(dispData));
                        if (instruction != null)
                        {
                            _com.Write(instruction);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
                else  //双行
                {
                    if (_displayer.disp_lang.Equals("cn"))
                    {
                        if (state == 0)
                        {
                            title = "小计:";
                        }
                    }
                    else
                    {
                        if (state == 0)
                        {
                            title = "SUB:";
                        }
                    }
                    if (state == 0)
                    {
                        if ((title.Length + line1.Length) >= _displayer.disp_length)
                        {
                            dispData = title + line1;
                        }
                        else
                        {
                            dispData = title.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                        }
                    }
                    else
                    {
                        // In states other than 0, the line-1 template is sent with empty data.
                        dispData = "";
                    }
                    if (_cmd_line_11 != null)
                    {
                        instruction = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(dispData));
                        if (instruction != null)
                        {
                            _com.Write(instruction);
                        }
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
                    if (_cmd_line_21 != null)
                    {
                        if (_displayer.disp_lang.Equals("cn"))
                        {
                            if (state == 2)
                            {
                                title = "找零:";
                            }
                            else
                            {
                                title = "合计:";
                            }
                        }
                        else
                        {
                            if (state == 2)
                            {
                                title = "CHG:";
                            }
                            else
                            {
                                title = "TOT:";
                            }
                        }

                        if ((title.Length + line2.Length) >= _displayer.disp_length)
                        {
                            dispData = title + line2;
                        }
                        else
                        {
                            dispData = title.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                        }
                        instruction = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(dispData));
                        if (instruction != null)
                        {
                            _com.Write(instruction);
                        }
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
        /// Reads one digit from the end of flowno: the last character, or the one before it when
        /// the last is "T". Returns true when that digit is less than ControlDisplayer as an
        /// integer; for example "A0012T" with "3" gives 2 &lt; 3, so true. A non-digit character
        /// and an empty flowno both count as 0. Any exception yields false, including a null
        /// flowno, flowno "T" (Substring at index -1) and a non-numeric ControlDisplayer.
        /// </summary>
        public bool blShowSummaryInfo(string flowno, string ControlDisplayer)
        {
            bool blReturn = false;
            try
            {
                string sbTemp = flowno;
                int ilen = 0;
                if (sbTemp.Length > 0)
                {
                    string sTemp = sbTemp.Substring(sbTemp.Length - 1, 1);
                    if (sTemp == "T")
                    {
                        sTemp = sbTemp.Substring(sbTemp.Length - 2, 1);
                    }
                    int.TryParse(sTemp, out ilen);

                }
                if (ilen < Convert.ToInt32(ControlDisplayer))
                {
                    blReturn = true;
                }
            }
            catch { }
            return blReturn;
        }

        /// <summary>
        /// 命令转换
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            // The first byte equal to 100 marks the slot; any later 100 is copied as an ordinary
            // byte.
            int pos = -1;
            byte[] bytes = null;
            for (int i = 0; i < cmd.Length; i++)
            {
                if (cmd[i] == 100)
                {
                    pos = i;
                    break;
                }
            }
            // Without a slot the template is copied unchanged; an empty template yields null,
            // which Display skips writing.
            if (pos == -1)
            {
                if (cmd.Length > 0)
                {
                    bytes = new byte[cmd.Length];
                    Array.Copy(cmd, 0, bytes, 0, cmd.Length);
                }

            }
            else
            {
                // The slot is replaced by the data, giving prefix + data + suffix, one byte
                // shorter than cmd plus data. Example: cmd {27, 100, 13} with data {65, 66} gives
                // pos 1, length 4 and the result {27, 65, 66, 13}. With empty data the slot byte
                // is simply dropped.
                bytes = new byte[cmd.Length + data.Length - 1];
                if (pos > 0) //允许实现右对齐
                {
                    Array.Copy(cmd, 0, bytes, 0, pos);
                }
                if (data.Length > 0)
                {
                    Array.Copy(data, 0, bytes, pos, data.Length);
                }
                if (pos < cmd.Length) //允许实现左对齐
                {
                    Array.Copy(cmd, pos + 1, bytes, pos + data.Length, cmd.Length - pos - 1);
                }
            }
            return bytes;
        }

    }
}
