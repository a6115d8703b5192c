/*
 * Drives a serial customer-facing display at the till, showing item amounts, totals and change.
 * Settings are read per machine first, with the global value used when the per-machine one is
 * unset. The matching display record is then looked up by name. Open turns that record's
 * comma-separated command strings into byte arrays, and Display writes them around the text for
 * each line, with ConvertCmd splicing the text in where a placeholder sits. Callers go through the
 * static ShowToCustDisppay, which keeps one shared instance under a lock and rebuilds it after a
 * failure or after Save clears it. CustDisppay runs that call on a background task.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.EquipmentOutPut;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.CustDisplay
{
    /// <summary>
    /// Holds the display settings, the open serial port and the parsed command bytes for one
    /// display model. The static members below keep one shared instance, which ShowToCustDisppay
    /// and Save create and drop under the same lock.
    /// </summary>
    public class CustDisplayProxy : IDisposable
    {
        /// <summary>
        /// Data access for display records, used to find a record by name and to list records by
        /// language or by factory and name.
        /// </summary>
        private readonly PosDisplaiesDao m_posDisplaiesDao = new PosDisplaiesDao();
        /// <summary>
        /// The serial port, created on each successful pass through Open's checks; it stays null
        /// when Open returns early, and Display then does nothing.
        /// </summary>
        private PortCom m_com;
        /// <summary>
        /// Display record that supplies baud rate, line count, language, width and every command
        /// string used by Open and Display.
        /// </summary>
        private PosDisplayData m_displayer;
        /// <summary>
        /// A value below 0 means no display; ShowToCustDisppay reads the setting again itself
        /// rather than using this field.
        /// </summary>
        private short m_disType = -1;
        private string m_disFactory = "";
        private string m_disName = "";
        private string m_disPort = "";

        public CustDisplayProxy()
        {
            // short.Parse throws on a stored value that is not a whole number, so a bad
            // DisplayType setting makes construction fail.
            m_disType =
                short.Parse(SystemParmProxy.GetValue("DisplayType", "-1", -1L, SysTool.GetLocalIp(), SysTool.GetClientGuid()));
            // -1 is the default passed to GetValue, so it marks an unset per-machine value, and
            // the lookup is repeated with null machine arguments to get the global value.
            if (m_disType == -1)
                m_disType =
                    short.Parse(SystemParmProxy.GetValue("DisplayType", "-1", -1L, null, null));
            m_disFactory = SystemParmProxy.GetValue("DisplayFactory", "", -1L, SysTool.GetLocalIp(), SysTool.GetClientGuid());
            // Each string setting falls back to the global value the same way, with an empty
            // string as the unset marker.
            if (string.IsNullOrEmpty(m_disFactory))
                m_disFactory = SystemParmProxy.GetValue("DisplayFactory", "", -1L, null, null);
            m_disName = SystemParmProxy.GetValue("DisplayName", "", -1L, SysTool.GetLocalIp(), SysTool.GetClientGuid());
            if (string.IsNullOrEmpty(m_disName))
                m_disName = SystemParmProxy.GetValue("DisplayName", "", -1L, null, null);
            m_disPort = SystemParmProxy.GetValue("DisplayPort", "", -1L, SysTool.GetLocalIp(), SysTool.GetClientGuid());
            if (string.IsNullOrEmpty(m_disPort))
                m_disPort = SystemParmProxy.GetValue("DisplayPort", "", -1L, null, null);
            // The record comes from the DisplayName setting; if no record has that name, Data can
            // be null and the parameterless Open then returns without opening a port.
            m_displayer = m_posDisplaiesDao.SelectByName(new PosDisplayData {Name = m_disName}).Data;
        }

        public short DisType
        {
            get { return m_disType; }
            set { m_disType = value; }
        }

        public string DisFactory
        {
            get { return m_disFactory; }
            set { m_disFactory = value; }
        }

        public string DisName
        {
            get { return m_disName; }
            set { m_disName = value; }
        }

        public string DisPort
        {
            get { return m_disPort; }
            set { m_disPort = value; }
        }

        /// <summary>
        /// Stores the current settings, then drops the shared instance so the next
        /// ShowToCustDisppay builds a new one from the new values. DisplayType is also written
        /// through TrySetValue to the Npgsysparm store.
        /// </summary>
        public void Save()
        {
            SystemParmProxy.SetValue("DisplayType", m_disType.ToString(), -1L, SysTool.GetClientGuid());
            SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "DisplayType", m_disType.ToString());
            SystemParmProxy.SetValue("DisplayFactory", m_disFactory, -1L, SysTool.GetClientGuid());
            SystemParmProxy.SetValue("DisplayName", m_disName, -1L, SysTool.GetClientGuid());
            SystemParmProxy.SetValue("DisplayPort", m_disPort, -1L, SysTool.GetClientGuid());
            // The lock matches the one in ShowToCustDisppay, so the instance is never closed while
            // a display write on it is in progress.
            lock (m_syncRoot)
            {
                if (m_instance != null)
                    m_instance.Close();
                m_instance = null;
            }
        }

        #region 成员

        /// <summary>
        /// Command bytes named by line and part: the first digit is the line (1 to 3), the second
        /// is 0 for bytes sent before the text, 1 for the text command holding the data
        /// placeholder, and 2 for bytes sent after it. Each stays null when its string is empty.
        /// </summary>
        private byte[] _cmd_line_10;
        private byte[] _cmd_line_11;
        private byte[] _cmd_line_12;
        private byte[] _cmd_line_20;
        private byte[] _cmd_line_21;
        private byte[] _cmd_line_22;
        private byte[] _cmd_line_30;
        private byte[] _cmd_line_31;
        private byte[] _cmd_line_32;
        /// <summary>
        /// Indicator-lamp commands, parsed only when the record's LightDisplay is 1: one clears the
        /// lamps, and the others light the price, total, paid or change lamp.
        /// </summary>
        private byte[] _cmd_light_black;
        private byte[] _cmd_light_price;
        private byte[] _cmd_light_total;
        private byte[] _cmd_light_paid;
        private byte[] _cmd_light_chge;
        /// <summary>
        /// Pause in milliseconds after each write, which gives the display time to take one command
        /// before the next arrives.
        /// </summary>
        private const int _cmd_sleep = 30;
        /// <summary>
        /// When true, the default state (0) shows the item amount and lights the price lamp. When
        /// false, it shows the order total and lights the total lamp.
        /// </summary>
        private bool _moneyDispWay;

        public bool MoneyDispWay
        {
            set { _moneyDispWay = value; }
            get { return _moneyDispWay; }
        }

        /// <summary>
        /// Closes only this instance's port; the shared static instance is not cleared here.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        ///     打开客显
        /// </summary>
        public void Open()
        {
            // Uses the record found in the constructor and the DisplayPort setting.
            var readerPort = DisPort;
            Open(m_displayer, readerPort);
        }

        /// <summary>
        ///     打开客显
        /// </summary>
        public void Open(PosDisplayData displayer, string port)
        {
            // The current port is closed first, so a call that fails one of the checks below
            // leaves no port open.
            Close();
            // "NONE", an empty port or a missing record all mean no display and return quietly
            // instead of throwing.
            if (displayer == null || string.IsNullOrEmpty(port) || port.Equals("NONE"))
                return;
            if (string.IsNullOrEmpty(displayer.Name))
                return;
            // Only names of the form COMn are handled; the number after the prefix picks the port,
            // e.g. "COM3" opens port 3.
            if (!port.StartsWith("COM"))
                return;
            m_displayer = displayer;
            // A new port object is made before the open is attempted, so m_com is already non-null
            // if Open throws.
            m_com = new PortCom();
            try
            {
                m_com.Open(Convert.ToInt32(port.Substring(3)), m_displayer.Baudrate, Convert.ToChar(m_displayer.Parity),
                           Convert.ToByte(m_displayer.Databit), Convert.ToByte(m_displayer.Stopbit));
                // From here on, the command strings come from the record looked up by the
                // displayer's name, or from the displayer passed in if none matches.
                m_displayer = m_posDisplaiesDao.SelectByName(new PosDisplayData {Name = displayer.Name}).Data ?? displayer;
            }
            catch (Exception ex)
            {
                // Any port or lookup error is rethrown as a plain Exception whose message has a
                // fixed prefix, which ShowToCustDisppay logs and returns.
                throw new Exception("打开客显失败!\r\n" + ex.Message);
            }

            // Each command string is a comma-separated list of decimal byte values, e.g. "27,64"
            // becomes {27, 64}. An entry that does not parse, or a value above 255, throws from
            // here, and these parsing errors are not wrapped by the catch above.
            if (!string.IsNullOrEmpty(m_displayer.InitCmd))
            {
                var cmd = m_displayer.InitCmd.Split(',');
                if (cmd.Length > 0)
                {
                    // The array has one slot per entry, so an empty entry, such as the last one in
                    // "27,64,", leaves a 0 byte in its slot.
                    var data = new byte[cmd.Length];
                    for (var i = 0; i < cmd.Length; i++)
                    {
                        if (cmd[i] == "")
                            continue;
                        data[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                    }
                    // The init command is sent at once, unlike the others, which are only stored
                    // for Display to send.
                    m_com.Write(data);
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
            }
            //第1行             
            if (!string.IsNullOrEmpty(m_displayer.Line1Before))
            {
                // "Before" strings accept only numbers; a "d" here fails to parse and throws.
                var cmd = m_displayer.Line1Before.Split(',');
                if (cmd.Length > 0)
                {
                    _cmd_line_10 = new byte[cmd.Length];
                    for (var i = 0; i < cmd.Length; i++)
                    {
                        if (cmd[i] == "")
                            continue;
                        _cmd_line_10[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                    }
                }
            }
            // In the text command a "d" entry (any case) marks where ConvertCmd inserts the text,
            // e.g. "27,81,65,d,13" becomes {27, 81, 65, 100, 13}.
            if (!string.IsNullOrEmpty(m_displayer.Line1Display))
            {
                var cmd = m_displayer.Line1Display.Split(',');
                if (cmd.Length > 0)
                {
                    _cmd_line_11 = new byte[cmd.Length];
                    for (var i = 0; i < cmd.Length; i++)
                    {
                        if (cmd[i] == "")
                            continue;
                        if (cmd[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            //占位符    取数据length长度数据
                            _cmd_line_11[i] = 100;
                        else
                            _cmd_line_11[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                    }
                }
            }
            // "After" strings accept the "d" placeholder too; Display sends this array without
            // ConvertCmd, so a placeholder here goes out as the byte 100.
            if (!string.IsNullOrEmpty(m_displayer.Line1After))
            {
                var cmd = m_displayer.Line1After.Split(',');
                if (cmd.Length > 0)
                {
                    _cmd_line_12 = new byte[cmd.Length];
                    for (var i = 0; i < cmd.Length; i++)
                    {
                        if (cmd[i] == "")
                            continue;
                        if (cmd[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            _cmd_line_12[i] = 100;
                        else
                            _cmd_line_12[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                    }
                }
            }
            // Second-line commands are parsed only when the record has exactly two lines.
            if (m_displayer.Lines == 2)
            {
                //第2行             
                if (!string.IsNullOrEmpty(m_displayer.Line2Before))
                {
                    var cmd = m_displayer.Line2Before.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_line_20 = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_line_20[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.Line2Display))
                {
                    var cmd = m_displayer.Line2Display.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_line_21 = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            if (cmd[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                _cmd_line_21[i] = 100;
                            else
                                _cmd_line_21[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.Line2After))
                {
                    var cmd = m_displayer.Line2After.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_line_22 = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            if (cmd[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                _cmd_line_22[i] = 100;
                            else
                                _cmd_line_22[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
            }
            //第3行
            if (m_displayer.Lines == 3)
            {
                // Third-line commands are parsed only when the record has exactly three lines;
                // Display never sends these arrays.
                if (!string.IsNullOrEmpty(m_displayer.Line3Before))
                {
                    var cmd = m_displayer.Line3Before.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_line_30 = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_line_30[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.Line3Display))
                {
                    var cmd = m_displayer.Line3Display.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_line_31 = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            if (cmd[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                _cmd_line_31[i] = 100;
                            else
                                _cmd_line_31[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.Line3After))
                {
                    var cmd = m_displayer.Line3After.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_line_32 = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            if (cmd[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                _cmd_line_32[i] = 100;
                            else
                                _cmd_line_32[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
            }
            // Lamp commands are parsed only for records with LightDisplay 1, the same condition
            // Display checks before writing them.
            if (m_displayer.LightDisplay == 1)
            {
                if (!string.IsNullOrEmpty(m_displayer.LightBlack))
                {
                    var cmd = m_displayer.LightBlack.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_light_black = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_light_black[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.LightPrice))
                {
                    var cmd = m_displayer.LightPrice.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_light_price = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_light_price[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.LightTotal))
                {
                    var cmd = m_displayer.LightTotal.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_light_total = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_light_total[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.LightPaid))
                {
                    var cmd = m_displayer.LightPaid.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_light_paid = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_light_paid[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(m_displayer.LightChange))
                {
                    var cmd = m_displayer.LightChange.Split(',');
                    if (cmd.Length > 0)
                    {
                        _cmd_light_chge = new byte[cmd.Length];
                        for (var i = 0; i < cmd.Length; i++)
                        {
                            if (cmd[i] == "")
                                continue;
                            _cmd_light_chge[i] = Convert.ToByte(Convert.ToInt16(cmd[i].Trim()));
                        }
                    }
                }
            }
            // Shows zero amounts in the default state, so the display starts from a known screen.
            Display(0, "", "", "0.00", "0.00");
        }

        /// <summary>
        ///     关闭客显
        /// </summary>
        public void Close()
        {
            // m_com is kept after closing, so a later Display returns early only if the port
            // reports it is no longer open.
            if (m_com != null)
                m_com.Close();
        }

        /// <summary>
        ///     显示内容
        /// </summary>
        public void Display(int state, string itemName, string itemQty, string line1, string line2)
        {
            // Does nothing without an open port and a record, so calls made while no display is
            // set up are harmless.
            if (m_com == null)
                return;

            if (m_displayer == null)
                return;

            if (!m_com.Opened)
                return;

            byte[] cmd = null;
            // State 99 sends line1 as raw text in the system default encoding, with no command
            // bytes, lamps or prefixes.
            if (state == 99)
            {
                m_com.Write(System.Text.Encoding.Default.GetBytes(line1));
                System.Threading.Thread.Sleep(_cmd_sleep);
                return;
            }
            // Language 0 sends the amounts bare and relies on the lamps to label them. Any other
            // language writes a text prefix before each amount and uses no lamps.
            if (m_displayer.Language == 0)
            {
                #region 中文

                // The lamps are cleared first, and then one is lit: total for state 1, change for
                // state 2, and total or price for any other state, chosen by MoneyDispWay.
                if (m_displayer.LightDisplay == 1)
                {
                    if (_cmd_light_black != null)
                    {
                        m_com.Write(_cmd_light_black);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    switch (state)
                    {
                        // The pause follows each case even when its lamp command is null.
                        case 1:
                            //合计
                            if (_cmd_light_total != null)
                                m_com.Write(_cmd_light_total);
                            System.Threading.Thread.Sleep(_cmd_sleep);
                            break;
                        case 2:
                            //找零
                            if (_cmd_light_chge != null)
                                m_com.Write(_cmd_light_chge);
                            System.Threading.Thread.Sleep(_cmd_sleep);
                            break;
                        default:
                            //应收
                            if (!_moneyDispWay)
                            {
                                if (_cmd_light_total != null)
                                    m_com.Write(_cmd_light_total);
                                System.Threading.Thread.Sleep(_cmd_sleep);
                            }
                            else
                            {
                                if (_cmd_light_price != null)
                                    m_com.Write(_cmd_light_price);
                                System.Threading.Thread.Sleep(_cmd_sleep); //delay for display   
                            }
                            break;
                    }
                }
                //第1行							
                if (_cmd_line_10 != null)
                {
                    m_com.Write(_cmd_line_10);
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                // Only the first placeholder in _cmd_line_11 is replaced; with no placeholder
                // ConvertCmd returns a copy of the bytes and the text is not sent.
                if (_cmd_line_11 != null)
                {
                    if (m_displayer.Lines == 2)
                    {
                        if (state == 1 || state == 2) //合计-找零 不显示数量
                            cmd = ConvertCmd(_cmd_line_11, System.Text.Encoding.Default.GetBytes(""));
                        else
                            cmd = ConvertCmd(_cmd_line_11, System.Text.Encoding.Default.GetBytes(line1));
                            //第1行显示数量
                    }
                    else
                    {
                        // On a single line the item amount is shown only with MoneyDispWay in a
                        // state other than 1 or 2; otherwise the single line carries line2, the
                        // order total.
                        if (_moneyDispWay && state != 1 && state != 2)
                            #region 
                            cmd = ConvertCmd(_cmd_line_11, System.Text.Encoding.Default.GetBytes(line1));
                        #endregion //用意:有些单价较长,或者找零时三行一次显示
                        else
                            //客显第一行显示金额
                            cmd = ConvertCmd(_cmd_line_11, System.Text.Encoding.Default.GetBytes(line2));
                        //客显第一行显示金额.
                    }
                    if (cmd != null)
                        m_com.Write(cmd);
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                if (_cmd_line_12 != null)
                {
                    m_com.Write(_cmd_line_12);
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                // The second line is written only on two-line displays and always carries line2.
                if (m_displayer.Lines == 2)
                {
                    //第2行
                    if (_cmd_line_20 != null)
                    {
                        m_com.Write(_cmd_line_20);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_21 != null)
                    {
                        cmd = ConvertCmd(_cmd_line_21, System.Text.Encoding.Default.GetBytes(line2));
                        if (cmd != null)
                            m_com.Write(cmd);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_22 != null)
                    {
                        m_com.Write(_cmd_line_22);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                }
                #endregion
            }
            else
            {
                #region 英文法文 写法不影响原先逻辑 汉字会出现错误格式

                // strFix holds the label and strTxt the padded text put into the line's
                // placeholder.
                string strTxt = "", strFix = "";
                //第1行							
                if (_cmd_line_10 != null)
                {
                    m_com.Write(_cmd_line_10);
                    System.Threading.Thread.Sleep(_cmd_sleep);
                }
                if (m_displayer.Lines == 1)
                {
                    #region 
                    // Language 1 uses English labels and every other non-zero language uses
                    // Chinese ones: state 1 gives the total label, state 2 the change label, and
                    // any other state the subtotal label with MoneyDispWay or the total label
                    // without.
                    if (m_displayer.Language == 1) //英文
                    {
                        if (state == 1)
                            strFix = "TOT:";
                        else if (state == 2)
                            strFix = "CHG:";
                        else if (_moneyDispWay)
                            strFix = "SUB:";
                        else
                            strFix = "TOT:";
                    }
                    else
                    {
                        if (state == 1)
                            strFix = "合计:";
                        else if (state == 2)
                            strFix = "找零:";
                        else if (_moneyDispWay)
                            strFix = "小计:";
                        else
                            strFix = "合计:";
                    }
                    //客显第一行显示金额
                    if (_moneyDispWay && state == 0)
                    {
                        // The label is padded so the amount ends at the display width, e.g. "TOT:"
                        // (4 chars), amount "12.5" (4 chars) and width 20 give "TOT:" plus 12
                        // spaces plus "12.5", 20 characters in all. When label plus amount already
                        // reach the width, they are joined with no padding and the text can run
                        // past it.
                        if ((strFix.Length + line1.Length) >= m_displayer.Length)
                            strTxt = strFix + line1;
                        else
                            strTxt = strFix.PadRight(Convert.ToInt32(m_displayer.Length) - line1.Length) + line1;
                    }
                    else
                    {
                        if ((strFix.Length + line2.Length) >= m_displayer.Length)
                            strTxt = strFix + line2;
                        else
                            strTxt = strFix.PadRight(Convert.ToInt32(m_displayer.Length) - line2.Length) + line2;
                    }
                    // The labelled text replaces the placeholder, so the line-1 text command must
                    // contain a "d" entry for anything to show.
                    if (_cmd_line_11 != null)
                    {
                        cmd = ConvertCmd(_cmd_line_11, System.Text.Encoding.Default.GetBytes(strTxt));
                        if (cmd != null)
                            m_com.Write(cmd);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        m_com.Write(_cmd_line_12);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    #endregion
                }
                else if (m_displayer.Lines == 2)
                {
                    #region
                    if (m_displayer.Language == 1) //英文
                    {
                        if (state == 0)
                            strFix = "SUB:";
                    }
                    else
                    {
                        if (state == 0)
                            strFix = "小计:";
                    }

                    // The same right-aligning rule as the single-line case, using the item amount
                    // and the display width.
                    if (state == 0)
                    {
                        if ((strFix.Length + line1.Length) >= m_displayer.Length)
                            strTxt = strFix + line1;
                        else
                            strTxt = strFix.PadRight(Convert.ToInt32(m_displayer.Length) - line1.Length) + line1;
                    }
                    else
                    {
                        strTxt = "";
                    }
                    if (_cmd_line_11 != null)
                    {
                        cmd = ConvertCmd(_cmd_line_11, System.Text.Encoding.Default.GetBytes(strTxt));
                        if (cmd != null)
                            m_com.Write(cmd);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        m_com.Write(_cmd_line_12);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    //第2行
                    if (_cmd_line_20 != null)
                    {
                        m_com.Write(_cmd_line_20);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_21 != null)
                    {
                        // Here Chinese labels are used only for language 2 and English for every
                        // other value, which differs from the line-1 rule where every non-zero
                        // language other than 1 is Chinese.
                        if (m_displayer.Language == 2)
                        {
                            if (state == 2)
                                strFix = "找零:";
                            else
                                strFix = "合计:";
                        }
                        else
                        {
                            if (state == 2)
                                strFix = "CHG:";
                            else
                                strFix = "TOT:";
                        }

                        if ((strFix.Length + line2.Length) >= m_displayer.Length)
                            strTxt = strFix + line2;
                        else
                            strTxt = strFix.PadRight(Convert.ToInt32(m_displayer.Length) - line2.Length) + line2;
                        cmd = ConvertCmd(_cmd_line_21, System.Text.Encoding.Default.GetBytes(strTxt));
                        if (cmd != null)
                            m_com.Write(cmd);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_22 != null)
                    {
                        m_com.Write(_cmd_line_22);
                        System.Threading.Thread.Sleep(_cmd_sleep);
                    }
                    #endregion
                }
                #endregion
            }
        }

        #endregion

        #region  成员方法

        /// <summary>
        /// Shared instance used by ShowToCustDisppay; created lazily and set back to null by Save
        /// or after an error, so the next call rebuilds it.
        /// </summary>
        private static CustDisplayProxy m_instance;

        /// <summary>
        /// Lock object shared by Save and ShowToCustDisppay, so creating, using and dropping the
        /// shared instance happen one call at a time.
        /// </summary>
        private static readonly object m_syncRoot = new object();

        /// <summary>
        /// Lists display records whose Language equals Type, using Select with a filter record; a
        /// non-empty error message gives null rather than an empty list.
        /// </summary>
        public System.Collections.Generic.List<PosDisplayData> CustNames(short Type)
        {
            PosDisplayData m_posDisplaiesData = new PosDisplayData();
            m_posDisplaiesData.Language = Type;
            SQLResult<System.Collections.Generic.List<PosDisplayData>> posDisplaiesDataResult =
                m_posDisplaiesDao.Select(m_posDisplaiesData);
            if (string.IsNullOrEmpty(posDisplaiesDataResult.ErrMessage))
                return posDisplaiesDataResult.Data;
            return null;
        }

        /// <summary>
        /// Lists display records that match a factory and a name through the same Select call, with
        /// null returned on a reported error.
        /// </summary>
        public System.Collections.Generic.List<PosDisplayData> CustMode(string _factory, string _name)
        {
            PosDisplayData m_posDisplaiesData = new PosDisplayData();
            m_posDisplaiesData.Factory = _factory;
            m_posDisplaiesData.Name = _name;
            SQLResult<System.Collections.Generic.List<PosDisplayData>> posDisplaiesDataResult =
                m_posDisplaiesDao.Select(m_posDisplaiesData);
            if (string.IsNullOrEmpty(posDisplaiesDataResult.ErrMessage))
                return posDisplaiesDataResult.Data;
            return null;
        }


        /// <summary>
        /// Shows one update on the shared display and reports the outcome in the result. Tag is
        /// "None" when the display is turned off and "Err", with the message in Data, when anything
        /// throws. On success this method sets neither.
        /// </summary>
        public static SQLResult<string> ShowToCustDisppay(int _state, string _itemName, string _itemQty, string _line1,
                                                          string _line2)
        {
            var result = new SQLResult<string>();
            // Holding the lock across create, open and display keeps concurrent background calls
            // from opening the port twice or mixing their bytes.
            lock (m_syncRoot)
            {
            try
            {
                // The setting is re-read on every call, so setting DisplayType below 0 turns the
                // display off at once, without reopening. As in the constructor, the global value
                // is used when the per-machine value is unset.
                var disType = short.Parse(SystemParmProxy.GetValue("DisplayType", "-1", -1L, SysTool.GetLocalIp(), SysTool.GetClientGuid()));
                if (disType == -1)
                    disType = short.Parse(SystemParmProxy.GetValue("DisplayType", "-1", -1L, null, null));
                // Any negative type, not just -1, turns the display off for this call.
                if (disType < 0)
                {
                    result.Tag = "None";
                    return result;
                }
                // Open may return without opening a port, for example when the port setting is
                // "NONE"; the instance is still kept, and later calls then do nothing in Display.
                if (m_instance == null)
                {
                    m_instance = new CustDisplayProxy();
                    m_instance.Open();
                }
                m_instance.Display(_state, _itemName, _itemQty, _line1, _line2);
                // The log records the item name, quantity, item amount and order total as passed
                // in.
                var log = string.Format("交易菜品<{0}>数量<{1}>小计<{2}>总计(全部菜品)<{3}>", _itemName, _itemQty, _line1, _line2);
                //记录日志
                GLog.Instance.WriteLog(log, GLogEnum.DebugLog);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("客显显示错误:" + ex.Message, GLogEnum.ErrorLog);
                // The failed instance is cleared before Close is called, so if Close also throws,
                // the next call still builds a new instance.
                var failed = m_instance;
                m_instance = null;
                if (failed != null)
                    failed.Close();
                result.Tag = "Err";
                result.Data = ex.Message;
            }
            }
            return result;
        }


        /// <summary>
        /// Formats the order and an optional item into display text and shows it in state 0 on a
        /// background task. The caller does not wait, and any exception is logged rather than
        /// thrown.
        /// </summary>
        public static void CustDisppay(SaleOrderData _saleOrderData = null, SaleItemData _saleItemData = null)
        {
            // The results of Serial.Copy are handed to the task in place of the caller's objects.
            var _saleItem = Serial.Copy(_saleItemData) as SaleItemData;
            var _saleOrder = Serial.Copy(_saleOrderData) as SaleOrderData;
            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var strItemName = "";
                        var strItemQty = "";
                        var strLine1 = "";
                        // "0.##" keeps at most two decimals and drops trailing zeros, e.g. 12.50
                        // shows as "12.5" and 12.00 as "12".
                        var strLine2 = _saleOrder.SaleAmount.ToString("0.##");
                        // With no item, the name, quantity and item amount stay empty and only the
                        // order total is sent.
                        if (_saleItem != null)
                        {
                            strItemName = _saleItem.ItemName;
                            strItemQty = _saleItem.SaleQuantity.ToString("0.###");
                            // The item amount is the sum of the real sale amount and the three
                            // attached amounts, e.g. 10 + 2.5 + 0 + 0 shows as "12.5".
                            strLine1 = (_saleItem.SaleRealAmount + _saleItem.AttachAmount + _saleItem.ChildAttachAmount +
                                        _saleItem.ChildddPriceAmount).ToString("0.##");
                        }
                        // Goes through the locked shared path, so these background updates reach
                        // the port one at a time.
                        ShowToCustDisppay(0, strItemName, strItemQty, strLine1, strLine2);
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("客显显示错误:" + ex.Message, GLogEnum.ErrorLog);
                    }
                });
        }

        /// <summary>
        /// Replaces the first placeholder byte (100) in cmd with the text bytes. For example, cmd
        /// {27, 81, 65, 100, 13} with data "12.5" gives {27, 81, 65, '1', '2', '.', '5', 13}, 4 + 5
        /// - 1 = 8 bytes.
        /// </summary>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            // -1 means no placeholder was found.
            var k = -1; //100 占位符位置
            byte[] newCmd = null;
            for (var i = 0; i < cmd.Length; i++)
            {
                if (cmd[i] == 100)
                {
                    k = i;
                    break;
                }
            }
            // With no placeholder, a copy of cmd comes back and data is ignored; an empty cmd
            // gives null, which the callers skip.
            if (k == -1)
            {
                if (cmd.Length > 0)
                {
                    newCmd = new byte[cmd.Length];
                    Array.Copy(cmd, 0, newCmd, 0, cmd.Length);
                }
                return newCmd;
            }
            // One slot fewer than the two lengths combined, because the placeholder itself is
            // dropped; empty data therefore just removes it.
            newCmd = new byte[cmd.Length + data.Length - 1];
            if (k > 0)
                Array.Copy(cmd, 0, newCmd, 0, k);
            // The text goes where the placeholder was, and the bytes after the placeholder are
            // shifted right by the text length.
            if (data.Length > 0)
                Array.Copy(data, 0, newCmd, k, data.Length);
            if (k < cmd.Length)
                Array.Copy(cmd, k + 1, newCmd, k + data.Length, cmd.Length - k - 1);

            return newCmd;
        }

        #endregion
    }
}
