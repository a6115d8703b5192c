/*
 * Drives a customer-facing POS display in one of two ways: through an OPOS line display object for
 * a single device name, or by writing raw byte commands to a serial port. Open checks the port
 * text and the device config, then picks one path. On the serial path it opens the port, sends the
 * init sequence and parses each comma-separated command string into a byte array kept in a field.
 * Display then turns the sale state and the two value lines into labelled, padded text and writes
 * the stored commands in order, using ConvertCmd to put the text into the template commands. Open
 * must run before Display, which returns silently if there is no config or no open port; Close and
 * Dispose release whichever device was opened.
 */
using System;
using System.Text;
using EVMETOR.Renbenor.Common.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos.Enums;
using OposLineDisplay_1_11_Lib;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using EVMETOR.Hardware.Device;

namespace EVMETOR.Renbenor.Device
{
    /// <summary>
    /// Holds at most one serial port wrapper and one OPOS object at a time; the flag set by the
    /// OPOS branch of Open decides which of them Display and Close use.
    /// </summary>
    public class CustDisplay : IDisposable
    {
        #region 静态/动态链接库
        /// <summary>
        /// Native text output, used only by the device-name branch in Display; callers there pass
        /// position (1,1) or (1,2) and font size 0.
        /// </summary>
        [DllImport(@"Libraries\pos_ad_dll_stdcall.dll", EntryPoint = "ShowDisplayText")]
        private static extern int ShowDisplayText(int x_pos, int y_pos, int font_size, string Text);

        [DllImport(@"Libraries\pos_ad_dll_stdcall.dll", EntryPoint = "ClearDisplayText")]
        private static extern int ClearDisplayText();
        #endregion

        /// <summary>
        /// Pause in milliseconds after each serial write, so command blocks reach the port at least
        /// 30 ms apart; a direct-mode, two-line, lit display sleeps up to eight times per Display
        /// call, blocking the caller for about 240 ms.
        /// </summary>
        const Int32 _cmd_sleep = 30;
        /// <summary>
        /// Holds the port text last accepted by Open, such as COM3; it is used for the port number
        /// and the error message.
        /// </summary>
        String _port = "NONE";
        /// <summary>
        /// Created only on the serial path of Open, so it stays null after an OPOS-only Open, and
        /// Display then sends nothing over serial.
        /// </summary>
        PortCom _com;

        /// <summary>
        /// When true, the item-entry state shows line1 (the price) under a SUB/小计 label in
        /// single-line and direct modes; when false it shows line2 as a total. The OPOS branch of
        /// Open forces it to false.
        /// </summary>
        bool _moneyDispWay;

        /// <summary>
        /// Device config; it stays null until Open stores it, and Display returns at once while it
        /// is null.
        /// </summary>
        t_sys_pos_display _displayer;       // 客显设备信息
        /// <summary>
        /// Line-1 commands: _cmd_line_10 is written before the text, _cmd_line_11 is the text
        /// template whose byte 100 ConvertCmd replaces with the text, and _cmd_line_12 is written
        /// after. Each stays null when its config string is empty.
        /// </summary>
        byte[] _cmd_line_10;
        byte[] _cmd_line_11;
        byte[] _cmd_line_12;
        /// <summary>
        /// Line-2 commands with the same prefix, template and suffix roles; Open fills them only
        /// when disp_lines is 2.
        /// </summary>
        byte[] _cmd_line_20;
        byte[] _cmd_line_21;
        byte[] _cmd_line_22;
        /// <summary>
        /// Light commands, parsed only when disp_light is 1; direct mode writes the black one
        /// first, then one of price, total or change chosen by state.
        /// </summary>
        byte[] _cmd_light_black;
        byte[] _cmd_light_price;
        byte[] _cmd_light_total;
        byte[] _cmd_light_paid;
        byte[] _cmd_light_chge;

        /// <summary>
        /// OPOS line display object, created the first time the matching device is opened and
        /// reused on later Open calls.
        /// </summary>
        OPOSLineDisplay necDisplay; //NEC客户化新增字段
        /// <summary>
        /// Set only after the OPOS branch of Open has claimed and enabled the device; Display and
        /// Close check it before they touch the serial port.
        /// </summary>
        bool _bNECDIS = false;      

        public bool IsStandard
        {
            get
            {
                // Before Open has stored a config this reports false; after that it is true only
                // when dev_std equals 1.
                if (_displayer == null)
                {
                    return false;
                }

                return _displayer.dev_std == 1;
            }
        }

        /// <summary>
        /// 居然要添加此参数
        /// </summary>
        public bool MoneyDispWay
        {
            get { return _moneyDispWay; }
            set { _moneyDispWay = value; }
        }

        public bool BNECDIS
        {
            get { return _bNECDIS; }
        }

        /// <summary>
        /// Releases devices by calling Close and nothing more.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// 打开客显
        /// </summary>
        /// <param name="displayer"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool Open(t_sys_pos_display displayer, String port)
        {
            #region 检查参数
            // Rejects an empty device name or port, the literal NONE for either one, and any port
            // that does not start with COM; the upper-casing lets "com4" pass.
            if (string.IsNullOrEmpty(displayer.dev_name) || string.IsNullOrEmpty(port))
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
            #endregion

            // Port and config are stored before the branch, so IsStandard and Display see the
            // config on the OPOS path as well.
            _port = port;
            _displayer = displayer;

            if (_displayer == null)
            {
                MessageBox.Show(string.Format("读取客显<{0}>信息失败!", displayer.dev_name), GlobalVar.AppTitle);
                return false;
            }

            int rtn = 0;

            #region nec客户化特殊处理
            // An exact, upper-cased name match selects the OPOS path. It returns before the serial
            // port is opened and before any command string is parsed, so the _cmd_ fields keep
            // their earlier values, which are null on the first Open.
            if (_displayer.dev_name.ToUpper()=="NEC-HP AP5000")
            {
                if (necDisplay== null)
                    necDisplay=new OPOSLineDisplayClass();

                // The OPOS calls here return 0 on success; any other result shows a message and
                // ends Open with false.
                rtn = necDisplay.Open("NEC.FIP.1");
                if (rtn!=0)
                {
                    MessageBox.Show("没有找到客显，请重新拨插！");
                    return false;
                }

                // Claims the device with a 1000 ms timeout; if the claim fails, the device opened
                // above is closed again before returning false.
                rtn = necDisplay.ClaimDevice(1000);
                if (rtn!=0)
                {
                    MessageBox.Show("连接客显失败！");
                    necDisplay.Close();
                    return false;
                }

                // Enables the device, clears it and writes the greeting on rows 0 and 1 at column
                // 0.
                necDisplay.DeviceEnabled = true;
                necDisplay.ClearText();
                necDisplay.DisplayTextAt(0,0,"       Welcome      ",0);
                necDisplay.DisplayTextAt(1, 0, "        EVMETOR        ", 0);
                // Turns money display mode off and sets the flag that sends later Display and
                // Close calls to the OPOS object.
                _moneyDispWay = false;
                _bNECDIS = true;

                return true;
            }
            #endregion 

            #region 打开串口工作
            // The port number is the text after "COM", so COM3 gives 3. A false result from
            // _com.Open only shows a message, and a conversion exception, for example from "COMX"
            // or a non-numeric baud rate, is caught and shown. In both cases Open still goes on to
            // parse and write commands and returns true.
            _com = new PortCom();
            try
            {
                if (!_com.Open(Convert.ToInt32(_port.Substring(3)), Convert.ToInt32(_displayer.baudrate),
                    Convert.ToChar(_displayer.parity), Convert.ToByte(_displayer.databit), Convert.ToByte(_displayer.stopbit)))
                {
                    MessageBox.Show(string.Format("打开客显失败!端口{0}打不开!",_port),GlobalVar.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GlobalVar.AppTitle);
            }
            #endregion

            #region 提取客显所有可能会使用到的操作命令

            // Command strings are comma-separated decimal bytes; "1, 2, 3" becomes {1, 2, 3}. Each
            // item is trimmed and converted through Int16 to byte, so a value outside 0–255 or a
            // non-number throws out of Open. The init sequence is written once here and is not
            // stored.
            if (!string.IsNullOrEmpty(_displayer.init_cmd))
            {
                String[] arrCmdInit = _displayer.init_cmd.Split(',');
                if (arrCmdInit.Length > 0)
                {
                    byte[] cmdInit = new byte[arrCmdInit.Length];
                    for (Int32 i = 0; i < arrCmdInit.Length; i++)
                    {
                        cmdInit[i] = Convert.ToByte(Convert.ToInt16(arrCmdInit[i].Trim()));
                    }
                    _com.Write(cmdInit);
                    Thread.Sleep(_cmd_sleep);
                }
            }

            // Line-1 prefix: only numbers are accepted here, so a D item throws a FormatException.
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_10))
            {
                String[] arrCmd10 = _displayer.disp_cmd_10.Split(',');
                if (arrCmd10.Length > 0)
                {
                    _cmd_line_10 = new byte[arrCmd10.Length];
                    for (Int32 i = 0; i < arrCmd10.Length; i++)
                    {
                        _cmd_line_10[i] = Convert.ToByte(Convert.ToInt16(arrCmd10[i].Trim()));
                    }
                }
            }

            // Line-1 template: an item D in any case becomes byte 100, the marker ConvertCmd
            // replaces with the text. An item written as the number 100 acts as the same marker.
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_11))
            {
                String[] arrCmd11 = _displayer.disp_cmd_11.Split(',');
                if (arrCmd11.Length > 0)
                {
                    _cmd_line_11 = new byte[arrCmd11.Length];
                    for (Int32 i = 0; i < arrCmd11.Length; i++)
                    {
                        if (arrCmd11[i].Trim().Equals("D", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _cmd_line_11[i] = 100;
                        }
                        else
                        {
                            _cmd_line_11[i] = Convert.ToByte(Convert.ToInt16(arrCmd11[i].Trim()));
                        }
                    }
                }
            }

            // Line-1 suffix: D is accepted here too, but this array is written as it stands, so a
            // D goes out as byte 100.
            if (!string.IsNullOrEmpty(_displayer.disp_cmd_12))
            {
                String[] arrCmd12 = _displayer.disp_cmd_12.Split(',');
                if (arrCmd12.Length > 0)
                {
                    _cmd_line_12 = new byte[arrCmd12.Length];
                    for (Int32 i = 0; i < arrCmd12.Length; i++)
                    {
                        if (arrCmd12[i].Trim().Equals("D", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _cmd_line_12[i] = 100;
                        }
                        else
                        {
                            _cmd_line_12[i] = Convert.ToByte(Convert.ToInt16(arrCmd12[i].Trim()));
                        }
                    }
                }
            }

            // Line-2 commands are parsed only for two-line displays; on one-line displays 20–22
            // stay null, and Display also checks disp_lines before it uses them.
            if (_displayer.disp_lines == 2)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_20))
                {
                    String[] arrCmd20 = _displayer.disp_cmd_20.Split(',');
                    if (arrCmd20.Length > 0)
                    {
                        _cmd_line_20 = new byte[arrCmd20.Length];
                        for (Int32 i = 0; i < arrCmd20.Length; i++)
                        {
                            _cmd_line_20[i] = Convert.ToByte(Convert.ToInt16(arrCmd20[i].Trim()));
                        }
                    }
                }

                // Line-2 template; it uses the same D-to-100 marker that ConvertCmd replaces with
                // the second line's text.
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_21))
                {
                    String[] arrCmd21 = _displayer.disp_cmd_21.Split(',');
                    if (arrCmd21.Length > 0)
                    {
                        _cmd_line_21 = new byte[arrCmd21.Length];
                        for (Int32 i = 0; i < arrCmd21.Length; i++)
                        {
                            if (arrCmd21[i].Trim().Equals("D", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_21[i] = 100;
                            }
                            else
                            {
                                _cmd_line_21[i] = Convert.ToByte(Convert.ToInt16(arrCmd21[i].Trim()));
                            }
                        }
                    }
                }

                // Line-2 suffix; it accepts D, but because it is written unchanged a D goes out as
                // byte 100.
                if (!string.IsNullOrEmpty(_displayer.disp_cmd_22))
                {
                    String[] arrCmd22 = _displayer.disp_cmd_22.Split(',');
                    if (arrCmd22.Length > 0)
                    {
                        _cmd_line_22 = new byte[arrCmd22.Length];
                        for (Int32 i = 0; i < arrCmd22.Length; i++)
                        {
                            if (arrCmd22[i].Trim().Equals("D", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_22[i] = 100;
                            }
                            else
                            {
                                _cmd_line_22[i] = Convert.ToByte(Convert.ToInt16(arrCmd22[i].Trim()));
                            }
                        }
                    }
                }
            }

            // Light commands accept numbers only and are skipped entirely unless disp_light is 1.
            if (_displayer.disp_light == 1)
            {
                if (!string.IsNullOrEmpty(_displayer.disp_black))
                {
                    String[] arrCmdBlack = _displayer.disp_black.Split(',');
                    if (arrCmdBlack.Length > 0)
                    {
                        _cmd_light_black = new byte[arrCmdBlack.Length];
                        for (Int32 i = 0; i < arrCmdBlack.Length; i++)
                        {
                            _cmd_light_black[i] = Convert.ToByte(Convert.ToInt16(arrCmdBlack[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(_displayer.disp_price))
                {
                    String[] arrCmdPrice = _displayer.disp_price.Split(',');
                    if (arrCmdPrice.Length > 0)
                    {
                        _cmd_light_price = new byte[arrCmdPrice.Length];
                        for (Int32 i = 0; i < arrCmdPrice.Length; i++)
                        {
                            _cmd_light_price[i] = Convert.ToByte(Convert.ToInt16(arrCmdPrice[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(_displayer.disp_total))
                {
                    String[] arrCmdTotal = _displayer.disp_total.Split(',');
                    if (arrCmdTotal.Length > 0)
                    {
                        _cmd_light_total = new byte[arrCmdTotal.Length];
                        for (Int32 i = 0; i < arrCmdTotal.Length; i++)
                        {
                            _cmd_light_total[i] = Convert.ToByte(Convert.ToInt16(arrCmdTotal[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(_displayer.disp_paid))
                {
                    String[] arrCmdPaid = _displayer.disp_paid.Split(',');
                    if (arrCmdPaid.Length > 0)
                    {
                        _cmd_light_paid = new byte[arrCmdPaid.Length];
                        for (Int32 i = 0; i < arrCmdPaid.Length; i++)
                        {
                            _cmd_light_paid[i] = Convert.ToByte(Convert.ToInt16(arrCmdPaid[i].Trim()));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(_displayer.disp_chge))
                {
                    String[] arrCmdChge = _displayer.disp_chge.Split(',');
                    if (arrCmdChge.Length > 0)
                    {
                        _cmd_light_chge = new byte[arrCmdChge.Length];
                        for (Int32 i = 0; i < arrCmdChge.Length; i++)
                        {
                            _cmd_light_chge[i] = Convert.ToByte(Convert.ToInt16(arrCmdChge[i].Trim()));
                        }
                    }
                }
            }

            #endregion
            return true;
        }

        /// <summary>
        /// Closes the OPOS object only when the OPOS branch succeeded, then the serial port if one
        /// was created; the fields and the flag are left as they are.
        /// </summary>
        public void Close()
        {
            //NEC客户化新增
            if (_bNECDIS && necDisplay != null)
            {
                necDisplay.Close();
            }

            if (_com != null)
            {
                _com.Close();
            }
        }

        /// <summary>
        /// 显示交易状态
        /// </summary>
        /// <param name="state">交易状态：0-点货中，1-收款中，2-找零中</param>
        /// <param name="itemName">商品名称</param>
        /// <param name="itemQty">商品数量</param>
        /// <param name="line1">第一行要显示的数据</param>
        /// <param name="line2">第二行要显示的数据</param>
        public void Display(PosOpState state, string itemName, string itemQty, string line1, string line2)
        {
            // Nothing is shown until Open has stored a config.
            if (_displayer == null)
            {
                return;
            }

            // Commas are removed from the quantity and both lines, so "1,234.50" becomes "1234.50"
            // before any padding, length test or write.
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

            #region NEC客户化特殊处理
            // OPOS path: clears the screen, then writes each non-empty line right-aligned in 20
            // columns on row 0 or row 1. States without a case, including the init state, only
            // clear. It returns without using the serial port.
            if (_bNECDIS)
            {
                necDisplay.ClearText();
                
                string label = "";
                string lineText = "";

                switch (state)
                {
                    case PosOpState.点货中:
                        if (!string.IsNullOrEmpty(line1))
                        {
                            // Padding example: "Price:" (6 chars) and "12.50" (5) make 11, under
                            // 20, so the label is padded to 15 and the value ends at column 20.
                            // When the sum reaches 20, the two are joined without padding and
                            // nothing is cut off.
                            label = "Price:";
                            if (label.Length + line1.Length >= 20)
                                lineText = label + line1;
                            else
                                lineText = label.PadRight(20 - line1.Length) + line1;

                            necDisplay.DisplayTextAt(0, 0, lineText, 0);
                        }

                        if (!string.IsNullOrEmpty(line2))
                        {
                            label = "Total:";
                            if (label.Length + line2.Length >= 20)
                                lineText = label + line2;
                            else
                                lineText = label.PadRight(20 - line2.Length) + line2;
                            necDisplay.DisplayTextAt(1, 0, lineText, 0);
                        }

                        break;
                    case PosOpState.收款中:
                         
                           
                             // During payment the first row shows line1 after a PAY label.
                             if (!string.IsNullOrEmpty(line1))
                            {
                                label = "PAY:";
                                if (label.Length + line1.Length >= 20)
                                    lineText = label + line1;
                                else
                                    lineText = label.PadRight(20 - line1.Length) + line1;
                                necDisplay.DisplayTextAt(0, 0, lineText, 0);
                            }
                             if (!string.IsNullOrEmpty(line2))
                             {
                                 // The second label depends on line1: exactly "0.00", after comma
                                 // removal, gives Total, and any other value gives Remain.
                                 if (line1 == "0.00")
                                     label = "Total:";
                                 else
                                     label = "Remain:";
                                if (label.Length + line2.Length >= 20)
                                    lineText = label + line2;
                                else
                                    lineText = label.PadRight(20 - line2.Length) + line2;
                                 necDisplay.DisplayTextAt(1, 0, lineText, 0);
                             }   
                               

                        break;
                    case PosOpState.找零中:
                        // During change the rows show the paid amount (line1) and the change
                        // (line2).
                        if (!string.IsNullOrEmpty(line1))
                        {
                            label = "PAY:";
                            if (label.Length + line1.Length >= 20)
                                lineText = label + line1;
                            else
                                lineText = label.PadRight(20 - line1.Length) + line1;
                            necDisplay.DisplayTextAt(0, 0, lineText, 0);
                        }
                        if (!string.IsNullOrEmpty(line2))
                        {
                            label = "CHG:";
                            if (label.Length + line2.Length >= 20)
                                lineText = label + line2;
                            else
                                lineText = label.PadRight(20 - line2.Length) + line2;
                            necDisplay.DisplayTextAt(1, 0, lineText, 0);
                        }  
                        break;
                }

                return;
            }
            #endregion

            // The serial path needs a port that was created and opened; otherwise Display does
            // nothing.
            if (_com == null)
            {
                return;
            }

            if (!_com.Opened)
            {
                return;
            }

            String formatLine1 = "";
            String formatLine2 = "";

            byte[] cmd = null;

            #region 显示初始化状态
            // The init state sends line1's bytes raw, with no prefix, template, suffix or light
            // command, and returns.
            if (state == PosOpState.客显初始化)
            {
                _com.Write(Encoding.Default.GetBytes(line1));
                Thread.Sleep(_cmd_sleep);

                return;
            }
            #endregion

            #region 针对某些自己不能处理的客显做特殊处理
            // For this device name the text goes through the native library after it is cleared:
            // item entry shows line1, payment shows line2 at (1,1), change shows line2 at (1,2).
            // No return follows, so the serial steps below also run for this device.
            if(_displayer.dev_name == "DIGI-5800RM")
            {
                ClearDisplayText();
                switch (state)
                {
                    case PosOpState.点货中:
                        ShowDisplayText(1, 1, 0, "price: " + line1);
                        break;
                    case PosOpState.收款中:
                        ShowDisplayText(1, 1, 0, "total: " + line2);
                        break;
                    case PosOpState.找零中:
                        ShowDisplayText(1, 2, 0, "change: " + line2);
                        break;
                    default:
                        break;
                }
            }
            #endregion

            #region 显示交易信息
            // The "di" language code sends the lines unlabelled and unpadded; any other code goes
            // to the labelled, padded branch.
            if (_displayer.disp_lang.Equals("di"))//直显不做其他处理
            {
                // With lights on, the black command goes first, then the state picks one: payment
                // gives total, change gives change, and every other state gives total or price
                // depending on MoneyDispWay. The sleep runs even when the chosen command is null.
                if (_displayer.disp_light == 1)
                {
                    if (_cmd_light_black != null)
                    {
                        _com.Write(_cmd_light_black);
                        Thread.Sleep(_cmd_sleep);
                    }

                    switch (state)
                    {
                        case PosOpState.收款中:
                            if (_cmd_light_total != null)
                            {
                                _com.Write(_cmd_light_total);
                            }
                            Thread.Sleep(_cmd_sleep);
                            break;
                        case PosOpState.找零中:
                            if (_cmd_light_chge != null)
                            {
                                _com.Write(_cmd_light_chge);
                            }
                            Thread.Sleep(_cmd_sleep);
                            break;
                        default:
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
                            break;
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
                        if (state == PosOpState.收款中 || state == PosOpState.找零中)
                        {
                            cmd = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(""));
                        }
                        else
                        {
                            cmd = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                    }
                    else
                    {
                        if (_moneyDispWay && state != PosOpState.收款中 && state != PosOpState.找零中)
                        {
                            cmd = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                        else
                        {
                            cmd = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line2));
                        }
                    }

                    if (cmd != null)
                    {
                        _com.Write(cmd);
                    }

                    Thread.Sleep(_cmd_sleep);
                }

                if (_cmd_line_12 != null)
                {
                    _com.Write(_cmd_line_12);
                    Thread.Sleep(_cmd_sleep);
                }

                // In direct mode the second row always carries line2 through its template.
                if (_displayer.disp_lines == 2)
                {
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_21 != null)
                    {
                        cmd = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line2));

                        if (cmd != null)
                        {
                            _com.Write(cmd);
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
            else //其他情况需要考虑客户化处理
            {
                // Labelled mode: the line-1 prefix is written before the text is built for either
                // row count.
                formatLine1 = "";
                formatLine2 = "";

                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }

                #region 如果显示屏只有一行
                if (_displayer.disp_lines == 1)
                {
                    #region 语种处理
                    // Only "en" gets English labels here; every other code gets the Chinese ones.
                    // The two-line branch below tests for "cn" instead, so an unknown code gives
                    // Chinese here and English there.
                    if (_displayer.disp_lang.Equals("en"))
                    {
                        if (state == PosOpState.收款中)
                        {
                            formatLine2 = "TOT:";
                        }
                        else if (state == PosOpState.找零中)
                        {
                            formatLine2 = "CHG:";
                        }
                        else if (_moneyDispWay)
                        {
                            formatLine2 = "SUB:";
                        }
                        else
                        {
                            formatLine2 = "TOT:";
                        }
                    }
                    else
                    {
                        if (state == PosOpState.收款中)
                        {
                            formatLine2 = "合计:";
                        }
                        else if (state == PosOpState.找零中)
                        {
                            formatLine2 = "找零:";
                        }
                        else if (_moneyDispWay)
                        {
                            formatLine2 = "小计:";
                        }
                        else
                        {
                            formatLine2 = "合计:";
                        }
                    }
                    #endregion

                    // The value is right-aligned to disp_length behind the label. With disp_length
                    // 20, "TOT:" and "88.00" give "TOT:" plus 11 spaces plus "88.00". The value is
                    // line1 only for item entry with MoneyDispWay on, otherwise line2.
                    if (_moneyDispWay && state == PosOpState.点货中)
                    {
                        if (formatLine2.Length + line1.Length >= _displayer.disp_length)
                        {
                            formatLine1 = formatLine2 + line1;
                        }
                        else
                        {
                            formatLine1 = formatLine2.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                        }
                    }
                    else
                    {
                        if (formatLine2.Length + line2.Length >= _displayer.disp_length)
                        {
                            formatLine1 = formatLine2 + line2;
                        }
                        else
                        {
                            formatLine1 = formatLine2.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                        }
                    }

                    // A single-line display gets only the line-1 template and suffix and then
                    // returns, so the 20–22 commands are never written in this mode.
                    if (_cmd_line_11 != null)
                    {
                        cmd = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(formatLine1));
                        if (cmd != null)
                        {
                            _com.Write(cmd);
                        }

                        Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        Thread.Sleep(_cmd_sleep);
                    }

                    return;
                }
                #endregion

                #region 如果显示器有两行
                #region 第一行的处理
                // First row of a two-line display: only item entry gets a subtotal label; "cn"
                // picks the Chinese one and any other code the English one.
                if (_displayer.disp_lang.Equals("cn"))
                {
                    //中文文本处理
                    if (state == PosOpState.点货中)
                    {
                        formatLine1 = "小计:";
                    }
                }
                else
                {
                    //英文文本处理
                    if (state == PosOpState.点货中)
                    {
                        formatLine1 = "SUB:";
                    }
                }

                // Outside item entry the first row text is empty, so the template goes out with
                // its marker removed and no text.
                if (state == PosOpState.点货中)
                {
                    if (formatLine1.Length + line1.Length >= _displayer.disp_length)
                    {
                        formatLine1 = formatLine1 + line1;
                    }
                    else
                    {
                        formatLine1 = formatLine1.PadRight(Convert.ToInt32(_displayer.disp_length) - line1.Length) + line1;
                    }
                }
                else
                {
                    formatLine1 = "";
                }

                if (_cmd_line_11 != null)
                {
                    cmd = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(formatLine1));
                    if (cmd != null)
                    {
                        _com.Write(cmd);
                    }

                    Thread.Sleep(_cmd_sleep);
                }


                if (_cmd_line_12 != null)
                {
                    _com.Write(_cmd_line_12);
                    Thread.Sleep(_cmd_sleep);
                }
                #endregion

                #region 第二行的处理
                // Second row of a two-line display: prefix, then the labelled total or change,
                // then suffix.
                if (_cmd_line_20 != null)
                {
                    _com.Write(_cmd_line_20);
                    Thread.Sleep(_cmd_sleep);
                }

                // The change state labels the row CHG or 找零 and every other state TOT or 合计; line2
                // is padded to disp_length the same way as the first row.
                if (_cmd_line_21 != null)
                {
                    if (_displayer.disp_lang.Equals("cn"))
                    {
                        if (state == PosOpState.找零中)
                        {
                            formatLine2 = "找零:";
                        }
                        else
                        {
                            formatLine2 = "合计:";
                        }
                    }
                    else
                    {
                        if (state == PosOpState.找零中)
                        {
                            formatLine2 = "CHG:";
                        }
                        else
                        {
                            formatLine2 = "TOT:";
                        }
                    }

                    if (formatLine2.Length + line2.Length >= _displayer.disp_length)
                    {
                        formatLine2 = formatLine2 + line2;
                    }
                    else
                    {
                        formatLine2 = formatLine2.PadRight(Convert.ToInt32(_displayer.disp_length) - line2.Length) + line2;
                    }

                    cmd = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(formatLine2));
                    if (cmd != null)
                    {
                        _com.Write(cmd);
                    }

                    Thread.Sleep(_cmd_sleep);
                }

                if (_cmd_line_22 != null)
                {
                    _com.Write(_cmd_line_22);
                    Thread.Sleep(_cmd_sleep);
                }
                #endregion
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Returns a new array with data put in place of the first byte 100 in cmd; any later 100s
        /// stay. Example: cmd {1, 2, 100, 3} with data "AB" gives {1, 2, 65, 66, 3}, of length 4 +
        /// 2 − 1. With no marker it returns a copy of cmd, or null if cmd is empty; empty data just
        /// drops the marker.
        /// </summary>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            int len = -1;
            byte[] buf = null;

            for (int i = 0; i < cmd.Length; i++)
            {
                if (cmd[i] == 100)
                {
                    len = i;
                    break;
                }
            }

            if (len == -1)
            {
                if (cmd.Length > 0)
                {
                    buf = new byte[cmd.Length];
                    Array.Copy(cmd, 0, buf, 0, cmd.Length);
                }

                return buf;
            }

            // len is the marker index: bytes before it are copied first, then data at len, then
            // the bytes after the marker shifted by data.Length.
            buf = new byte[cmd.Length + data.Length - 1];

            if (len > 0)
            {
                Array.Copy(cmd, 0, buf, 0, len);
            }

            if (data.Length > 0)
            {
                Array.Copy(data, 0, buf, len, data.Length);
            }

            // When the marker is the last byte, the count here is 0 and nothing more is copied.
            if (len < cmd.Length)
            {
                Array.Copy(cmd, len + 1, buf, len + data.Length, cmd.Length - len - 1);
            }

            return buf;
        }
    }
}
