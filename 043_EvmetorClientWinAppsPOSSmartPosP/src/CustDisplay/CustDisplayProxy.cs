/*
 * Drives a serial customer display for the POS. It reads the display type, maker, model name and
 * port from system parameters, loads the matching model record, opens the COM port and turns the
 * record's comma-separated command lists into byte arrays, then writes the text of the current
 * sale. The static ShowToCustDisppay keeps one shared instance under a lock: it creates and opens
 * that instance on first use and drops it after any error, and CustDisppay feeds it from a sale on
 * a background task. Display wraps each line's text in the model's before, display and after
 * commands, and ConvertCmd puts the text where the placeholder byte sits. Save writes the settings
 * back and drops the shared instance, so the next display call rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.Common;
using System.Threading;
using Microsoft.Common ;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Threading.Tasks;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.EquipmentOutPut;
using EVMETOR.Hardware.Device;
using BizCom = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay
{
    public class CustDisplayProxy : IDisposable
    {

        /// <summary>
        /// Data access for display model records; the constructor, Open, CustNames and CustMode
        /// query through it, by name or by a partly filled filter object.
        /// </summary>
        private readonly PosDisplaiesDao m_posDisplaiesDao = new PosDisplaiesDao();

        /// <summary>
        /// Serial port wrapper, created only by Open once every guard has passed; it stays null
        /// while no port was ever opened, and Display and Close return at once in that case.
        /// </summary>
        private PortCom m_com;

        /// <summary>
        /// Model record that supplies the port parameters, command strings, line count, language,
        /// light support and line width; it is null when no record matches the configured name.
        /// </summary>
        private PosDisplayData m_displayer;

        /// <summary>
        /// Display type setting, -1 when unset; only Save and the DisType property use this copy,
        /// while ShowToCustDisppay reads the type again from Npgsysparm on each call.
        /// </summary>
        private short m_disType = -1;
        /// <summary>
        /// Maker, model name and port come from the same two-level lookup as the type; the port
        /// string must look like "COM3" for Open to use it.
        /// </summary>
        private string m_disFactory = "";
        private string m_disName = "";
        private string m_disPort = "";
        /// <summary>
        /// Chooses which amount the display shows outside the total and change states: false shows
        /// the total (line2 text and the total light), true shows the subtotal (line1 text and the
        /// price light).
        /// </summary>
        private bool _moneyDispWay = false;

        //0
        private byte[] _cmd_line_10 = null;
        /// <summary>
        /// First-line commands: _cmd_line_10 is sent before the text, _cmd_line_11 carries the text
        /// at its placeholder byte, and _cmd_line_12 is sent after it; each stays null when its
        /// command string is empty.
        /// </summary>
        private byte[] _cmd_line_11 = null;
        private byte[] _cmd_line_12 = null;

        //1
        private byte[] _cmd_line_20 = null;
        /// <summary>
        /// Second-line commands, laid out like the first line's; Open fills them only when the
        /// model has exactly 2 lines.
        /// </summary>
        private byte[] _cmd_line_21 = null;
        private byte[] _cmd_line_22 = null;

        //2
        private byte[] _cmd_line_30 = null;
        /// <summary>
        /// Third-line commands, filled only when the model has exactly 3 lines; Display sends none
        /// of them.
        /// </summary>
        private byte[] _cmd_line_31 = null;
        private byte[] _cmd_line_32 = null;

        //Light
        private byte[] _cmd_light_black = null;
        /// <summary>
        /// Light commands, filled only when LightDisplay is 1. Display sends the black one first,
        /// then the one that fits the state.
        /// </summary>
        private byte[] _cmd_light_price = null;
        private byte[] _cmd_light_total = null;
        private byte[] _cmd_light_paid = null;
        private byte[] _cmd_light_chge = null;



        //单个指令发送延时
        private const int _cmd_sleep = 30;
        /// <summary>
        /// Shared instance used by ShowToCustDisppay; it is created lazily and set back to null by
        /// Save and after any display error.
        /// </summary>
        private static CustDisplayProxy m_instance;
        /// <summary>
        /// Guards m_instance, so that creation, display writes and reset never overlap across
        /// threads, including the background tasks started by CustDisppay.
        /// </summary>
        private static readonly object m_syncRoot = new object();
       
        /// <summary>
        /// Each setting is read first for this client (local IP and client guid) and then, when
        /// that gives the default, from the headquarters level by passing null for both; the model
        /// record is then looked up by the resulting name.
        /// </summary>
        public CustDisplayProxy()
        {
            
            // short.Parse throws on a non-numeric stored value, so a bad DisplayType setting makes
            // construction fail; inside ShowToCustDisppay that is caught and reported as "Err".
            this.m_disType = short.Parse(SystemParmProxy.GetValue("DisplayType", "-1", -1, SysTool.GetLocalIp(), SysTool.GetClientGuid()));

            if (this.m_disType == -1)//对于混合模式,如果网点没有设置参数,使用总部设置的参数
            {
                this.m_disType = short.Parse(SystemParmProxy.GetValue("DisplayType", "-1", -1, null, null));//总部设置
            }
            this.m_disFactory = SystemParmProxy.GetValue("DisplayFactory", "", -1, SysTool.GetLocalIp(), SysTool.GetClientGuid());
            if (string.IsNullOrEmpty(this.m_disFactory))
            {
                this.m_disFactory = SystemParmProxy.GetValue("DisplayFactory", "", -1, null, null);
            }

            this.m_disName = SystemParmProxy.GetValue("DisplayName", "", -1, SysTool.GetLocalIp(), SysTool.GetClientGuid());
            if (string.IsNullOrEmpty(this.m_disName))
            {
                this.m_disName = SystemParmProxy.GetValue("DisplayName", "", -1, null, null);
            }
            this.m_disPort = SystemParmProxy.GetValue("DisplayPort", "", -1, SysTool.GetLocalIp(), SysTool.GetClientGuid());
            if (string.IsNullOrEmpty(this.m_disPort))
            {
                this.m_disPort = SystemParmProxy.GetValue("DisplayPort", "", -1, null, null);
            }
            // Data is null when no model has this name. Open() then returns without opening a
            // port, and Display does nothing.
            var displayr = m_posDisplaiesDao.SelectByName(new PosDisplayData { Name = this.m_disName }).Data;
            this.m_displayer = displayr;
        }

        /// <summary>
        /// The setters only change the in-memory values; nothing is stored until Save is called.
        /// </summary>
        public short DisType { get => m_disType; set => m_disType = value; }
        public string DisFactory { get => m_disFactory; set => m_disFactory = value; }
        public string DisName { get => m_disName; set => m_disName = value; }
        public string DisPort { get => m_disPort; set => m_disPort = value; }


        /// <summary>
        /// 保存设置
        /// </summary>
        public void Save()
        {
            // Each setting is written under the client guid in the other-facilities category.
            SystemParmProxy.SetValue("DisplayType", this.m_disType.ToString(),
                        -1, SysTool.GetClientGuid(), 0, BizCom.SysParmsCategory.其它设施);
            // DisplayType is also written to Npgsysparm, which is where ShowToCustDisppay reads it
            // to decide whether a display is in use at all.
            SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "DisplayType", this.m_disType.ToString());

            SystemParmProxy.SetValue("DisplayFactory", this.m_disFactory,
                      -1, SysTool.GetClientGuid(), 0, BizCom.SysParmsCategory.其它设施);

            SystemParmProxy.SetValue("DisplayName", this.m_disName,
                       -1, SysTool.GetClientGuid(), 0, BizCom.SysParmsCategory.其它设施);

            SystemParmProxy.SetValue("DisplayPort", this.m_disPort,
                       -1, SysTool.GetClientGuid(), 0, BizCom.SysParmsCategory.其它设施);
            // Closing and clearing the shared instance makes the next ShowToCustDisppay call build
            // a new one from the settings just saved.
            lock (m_syncRoot)
            {
                if (m_instance != null)
                    m_instance.Close();
                m_instance = null;
            }
        }

        /// <summary>
        /// Set by callers before Display; it is not read from or saved to system parameters here.
        /// </summary>
        public bool MoneyDispWay
        {
            get { return _moneyDispWay; }
            set { _moneyDispWay = value; }
        }


        /// <summary>
        /// Dispose only closes the port; the object can be opened again afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// 打开客显
        /// </summary>
        public void Open()
        {
            // Opens with the model loaded by the constructor and the configured port.
            string port = DisPort;

            Open(this.m_displayer, port);
        }

        /// <summary>
        /// 打开客显
        /// </summary>
        /// <param name="displayer"></param>
        /// <param name="port">COM1 COM2 COM3...</param>
        public void Open(PosDisplayData displayer, string port)
        {
            // Closes any port already open first, so calling Open again reopens it. Invalid
            // arguments return silently with no port and no error, which leaves Display without
            // effect.
            this.Close();
            if (displayer == null || string.IsNullOrEmpty(port) || port.Equals("NONE"))
            {
                return;
            }
            if (string.IsNullOrEmpty(displayer.Name))
            {
                return;
            }
            if (!port.StartsWith("COM"))
            {
                return;
            }

            this.m_displayer = displayer;

             // The number after "COM" becomes the port index, for example "COM3" gives 3. A port
             // such as "COMX" fails in Convert.ToInt32 and is reported through the wrapped
             // exception below.
             this.m_com = new PortCom();
            try
            {
                this.m_com.Open(Convert.ToInt32(port.Substring(3)),
                                                         this.m_displayer.Baudrate, Convert.ToChar(this.m_displayer.Parity),
                                                         Convert.ToByte(this.m_displayer.Databit), Convert.ToByte(this.m_displayer.Stopbit));
              // Once the port is open, the model is read again by the displayer argument's name.
              // Everything below uses that record, or the argument itself if none matches.
              this.m_displayer = m_posDisplaiesDao.SelectByName(new PosDisplayData { Name = displayer.Name }).Data ?? displayer;
            }
 

            catch (Exception ex)
            {
                // Any failure in opening the port or in the second lookup is rethrown as a plain
                // Exception, with the inner message after a fixed prefix and a line break.
                throw new Exception("打开客显失败!\r\n" + ex.Message);
            }
            //客显初始化
            if (!string.IsNullOrEmpty(this.m_displayer.InitCmd))
            {
                // The init command is a comma-separated list of decimal byte values, written once
                // right after the port opens. An empty entry, as from a trailing comma, is skipped
                // and leaves 0 in its slot.
                string[] cmds = this.m_displayer.InitCmd.Split(',');
                if (cmds.Length > 0)
                {
                    byte[] vals = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i] == "")
                        {
                            continue;
                        }
                        // Each entry is parsed as a short and then narrowed to a byte, so values
                        // outside 0 to 255 or non-numeric text throw. That happens outside the try
                        // above and escapes Open unwrapped.
                        vals[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                    }
                    // The whole array goes out in one write, followed by the same pause used
                    // between all commands.
                    this.m_com.Write(vals);
                    Thread.Sleep(_cmd_sleep);
                }
            }

            //0
            if (!string.IsNullOrEmpty(this.m_displayer.Line1Before))
            {
                string[] cmds = this.m_displayer.Line1Before.Split(',');
                if (cmds.Length > 0)
                {
                    // Before and after lists hold plain byte values; only display lists, and the
                    // first line's after list, also accept the "d" marker.
                    this._cmd_line_10 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i] == "")
                        {
                            continue;
                        }
                        this._cmd_line_10[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                    }
                }
            }
            if (!string.IsNullOrEmpty(this.m_displayer.Line1Display))
            {
                string[] cmds = this.m_displayer.Line1Display.Split(',');
                if (cmds.Length > 0)
                {
                    this._cmd_line_11 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i] == "")
                        {
                            continue;
                        }
                        // "d" in any case stores byte 100, the value ConvertCmd looks for to
                        // insert the line text. A numeric entry of 100 is treated the same way.
                        if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this._cmd_line_11[i] = 100;
                        }
                        else
                        {
                            this._cmd_line_11[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(this.m_displayer.Line1After))
            {
                string[] cmds = this.m_displayer.Line1After.Split(',');
                if (cmds.Length > 0)
                {
                    this._cmd_line_12 = new byte[cmds.Length];
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        if (cmds[i] == "")
                        {
                            continue;
                        }
                        if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this._cmd_line_12[i] = 100;
                        }
                        else
                        {
                            this._cmd_line_12[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
            }

            //1
            if (this.m_displayer.Lines == 2)
            {
                // Second-line commands are parsed only when Lines is exactly 2, so a model with 3
                // lines gets no second-line arrays.
                if (!string.IsNullOrEmpty(this.m_displayer.Line2Before))
                {
                    string[] cmds = this.m_displayer.Line2Before.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_line_20 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_line_20[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.Line2Display))
                {
                    string[] cmds = this.m_displayer.Line2Display.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_line_21 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._cmd_line_21[i] = 100;
                            }
                            else
                            {
                                this._cmd_line_21[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.Line2After))
                {
                    string[] cmds = this.m_displayer.Line2After.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_line_22 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._cmd_line_22[i] = 100;
                            }
                            else
                            {
                                this._cmd_line_22[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                            }
                        }
                    }
                }
            }

            //2
            if (this.m_displayer.Lines == 3)
            {
                // Third-line arrays are parsed here, but Display's 3-line branch sends only the
                // first-line before command.
                if (!string.IsNullOrEmpty(this.m_displayer.Line3Before))
                {
                    string[] cmds = this.m_displayer.Line3Before.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_line_30 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_line_30[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.Line3Display))
                {
                    string[] cmds = this.m_displayer.Line3Display.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_line_31 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._cmd_line_31[i] = 100;
                            }
                            else
                            {
                                this._cmd_line_31[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.Line3After))
                {
                    string[] cmds = this.m_displayer.Line3After.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_line_32 = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            if (cmds[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._cmd_line_32[i] = 100;
                            }
                            else
                            {
                                this._cmd_line_32[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                            }
                        }
                    }
                }
            }

            //灯
            if (this.m_displayer.LightDisplay == 1)
            {
                // Light commands are plain byte lists with no placeholder. The paid-light list is
                // parsed here too, and Open ends by showing state 0 with both amounts "0.00".
                if (!string.IsNullOrEmpty(this.m_displayer.LightBlack))
                {
                    string[] cmds = this.m_displayer.LightBlack.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_light_black = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_light_black[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.LightPrice))
                {
                    string[] cmds = this.m_displayer.LightPrice.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_light_price = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_light_price[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.LightTotal))
                {
                    string[] cmds = this.m_displayer.LightTotal.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_light_total = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_light_total[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.LightPaid))
                {
                    string[] cmds = this.m_displayer.LightPaid.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_light_paid = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_light_paid[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.m_displayer.LightChange))
                {
                    string[] cmds = this.m_displayer.LightChange.Split(',');
                    if (cmds.Length > 0)
                    {
                        this._cmd_light_chge = new byte[cmds.Length];
                        for (int i = 0; i < cmds.Length; i++)
                        {
                            if (cmds[i] == "")
                            {
                                continue;
                            }
                            this._cmd_light_chge[i] = Convert.ToByte((Convert.ToInt16(cmds[i].Trim())));
                        }
                    }
                }
            }
            //客显初始化后显示
            this.Display(0, "", "", "0.00", "0.00");

        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Closes the port but keeps the wrapper, so a later Display returns at the Opened
            // check.
            if (this.m_com == null)
            {
                return;
            }
            this.m_com.Close();
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="state">0 交易中的信息,1 应收款,2 找零</param>
        /// <param name="itemName"></param>
        /// <param name="itemQty"></param>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        public void Display(int state, string itemName, string itemQty, string line1, string line2)
        {
            // Does nothing without a port, a model record, or a port that is still open. state
            // picks the layout: 0 sale in progress, 1 amount due, 2 change, 99 raw text.
            if (this.m_com == null)
            {
                return;
            }
            if (this.m_displayer == null)
            {
                return;
            }

            if (!this.m_com.Opened)
            {
                return;
            }
            byte[] cmdBytes=null;

            //直接写入字节流
            if (state == 99)
            {
                // State 99 bypasses every command array and writes line1 as raw bytes in the
                // system default encoding.
                this.m_com.Write(Encoding.Default.GetBytes(line1));
                Thread.Sleep(_cmd_sleep);
                return;
            }



            // Language 0 sends the amounts without labels and drives the lights; any other
            // Language value adds an English or Chinese label and pads the text to the model's
            // width.
            if (this.m_displayer.Language == 0)//中文客显,增加点灯控制,转字符
            {

                //灯显示
                if (this.m_displayer.LightDisplay == 1)
                {
                    //关灯
                    if (this._cmd_light_black != null)
                    {
                        // The black command is sent first, so only the light for the current state
                        // stays on.
                        this.m_com.Write(this._cmd_light_black);
                        Thread.Sleep(_cmd_sleep);
                    }
                    // State 1 lights total and state 2 lights change; the pause follows even when
                    // that command array is null.
                    switch (state)
                    {
                        case 1://合计
                            if (this._cmd_light_total != null)
                            {
                                this.m_com.Write(this._cmd_light_total);
                            }
                            Thread.Sleep(_cmd_sleep);
                            break;
                        case 2://找零
                            if (this._cmd_light_chge != null)
                            {
                                this.m_com.Write(this._cmd_light_chge);
                            }
                            Thread.Sleep(_cmd_sleep);
                            break;
                        default://待输入,小计
                            // Every other state, including 0, lights total or price according to
                            // _moneyDispWay.
                            if (!this._moneyDispWay)//显示合计时
                            {
                                if (this._cmd_light_total != null)
                                {
                                    this.m_com.Write(this._cmd_light_total);
                                }
                                Thread.Sleep(_cmd_sleep);
                            }
                            else//显示小计时
                            {
                                if (this._cmd_light_price != null)
                                {
                                    this.m_com.Write(this._cmd_light_price);
                                }
                                Thread.Sleep(_cmd_sleep);
                            }
                            break;
                    }

                }

                //行1 字符        客显水位
                if (this._cmd_line_10 != null)
                {
                    // Each line runs before, text, after in that order, with a pause after every
                    // write.
                    this.m_com.Write(this._cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }
                if (this._cmd_line_11 != null)
                {
                    if (this.m_displayer.Lines == 2)//两行显示
                    {
                        //显示总计
                        if (state == 1 || state == 2)
                        {
                            cmdBytes = ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(""));
                        }
                        else
                        {
                            cmdBytes = ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                    }
                    else//单行显示
                    {
                        // A single-line model shows line1 only when the subtotal mode is on and
                        // the state is neither 1 nor 2; otherwise it shows line2.
                        if (this._moneyDispWay && state != 1 && state != 2)
                        {
                            cmdBytes = ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                        else
                        {
                            cmdBytes = ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(line2));
                        }
                    }

                    if (cmdBytes != null)
                    {
                        this.m_com.Write(cmdBytes);
                    }
                    Thread.Sleep(_cmd_sleep);
                }
                if (this._cmd_line_12 != null)
                {
                    this.m_com.Write(this._cmd_line_12);
                    Thread.Sleep(_cmd_sleep);
                }
               
                // Second-line output happens only for two-line models, and it needs the arrays
                // that Open builds under the same Lines == 2 test.
                if (this.m_displayer.Lines == 2)//两行显示
                {
                    //行2 字符
                    if (this._cmd_line_20 != null)
                    {
                        this.m_com.Write(this._cmd_line_20);
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (this._cmd_line_21 != null)
                    {
                        cmdBytes = ConvertCmd(this._cmd_line_21, Encoding.Default.GetBytes(line2));
                        if (cmdBytes != null)
                        {
                            this.m_com.Write(cmdBytes);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (this._cmd_line_22 != null)
                    {
                        this.m_com.Write(this._cmd_line_22);
                        Thread.Sleep(_cmd_sleep);
                    }
                }

            }
            else//半中文客显
            {
                // _tmpstr holds the label plus the amount padded to the model's Length, and
                // _prefix holds the label.
                string _tmpstr = "";//加显示位
                string _prefix = "";
                //行1 字符        客显水位
                if (this._cmd_line_10 != null)
                {
                    this.m_com.Write(this._cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }
                // A single-line model shows one labelled amount: total, change or subtotal.
                if (this.m_displayer.Lines == 1)
                {
                    // Language 1 uses English labels and every other non-zero value uses Chinese
                    // ones; the two-line branch below uses Chinese only for Language 2.
                    if (this.m_displayer.Language == 1)
                    {
                        if (state == 1)//显示总计
                        {
                            _prefix = "TOT:";
                        }
                        else if (state == 2)//显示找零
                        {
                            _prefix = "CHG:";
                        }
                        else
                        {
                            if (this._moneyDispWay)//显示小计
                            {
                                _prefix = "SUB:";
                            }
                            else
                            {
                                _prefix = "TOT:";
                            }
                        }
                    }
                    else//繁体客显
                    {
                        if (state == 1)
                        {
                            _prefix = "合计:";
                        }
                        else if (state == 2)
                        {
                            _prefix = "找零:";
                        }
                        else
                        {
                            if (this._moneyDispWay)
                            {
                                _prefix = "小计:";
                            }
                            else
                            {
                                _prefix = "合计:";
                            }
                        }
                    }

                    // The amount is right-aligned by padding the label to Length minus the
                    // amount's length. For Length 20, label "SUB:" and line1 "12.50": 4 + 5 < 20,
                    // so the label is padded to 15 characters and 20 characters go out. When label
                    // and amount reach the width, they are simply joined.
                    if (this._moneyDispWay && state != 1 && state != 2)//小计显示
                    {
                        if ((_prefix.Length + line1.Length) >= (int)this.m_displayer.Length)
                        {
                            _tmpstr = _prefix + line1;
                        }
                        else
                        {
                            _tmpstr = _prefix.PadRight((int)this.m_displayer.Length - line1.Length) + line1;
                        }
                    }
                    else//合计显示
                    {
                        if ((_prefix.Length + line2.Length) >= (int)this.m_displayer.Length)
                        {
                            _tmpstr = _prefix + line2;
                        }
                        else
                        {
                            _tmpstr = _prefix.PadRight((int)this.m_displayer.Length - line2.Length) + line2;
                        }
                    }
                    if (this._cmd_line_11 != null)
                    {
                        cmdBytes = ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(_tmpstr));
                        if (cmdBytes != null)
                        {
                            this.m_com.Write(cmdBytes);
                        }

                        Thread.Sleep(_cmd_sleep);
                    }
                    if (this._cmd_line_12 != null)
                    {
                        this.m_com.Write(this._cmd_line_12);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
                else if (this.m_displayer.Lines == 2)
                {
                    //line1
                    if (this.m_displayer.Language == 2)
                    {
                        // Only state 0 gets a first-line label; for states 1 and 2 the first line
                        // is sent empty.
                        if (state == 0)
                        {
                            _prefix = "小计:";//繁体中文
                        }
                    }
                    else
                    {
                        if (state == 0)
                        {
                            _prefix = "SUB:";//英文
                        }
                    }
                    //line1       
                    if (state == 0)//小计显示
                    {
                        // Padding counts characters, not encoded bytes, so a Chinese label may
                        // take more display cells than its length.
                        if ((_prefix.Length + line1.Length) >= (int)this.m_displayer.Length)
                        {
                            _tmpstr = _prefix + line1;
                        }
                        else
                        {
                            _tmpstr = _prefix.PadRight((int)this.m_displayer.Length - line1.Length) + line1;
                        }
                    }
                    else
                    {
                        _tmpstr = "";
                    }

                    if (this._cmd_line_11 != null)
                    {
                        cmdBytes = ConvertCmd(this._cmd_line_11, Encoding.Default.GetBytes(_tmpstr));
                        if (cmdBytes != null)
                        {
                            this.m_com.Write(cmdBytes);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (this._cmd_line_12 != null)
                    {
                        this.m_com.Write(this._cmd_line_12);
                        Thread.Sleep(_cmd_sleep);
                    }
                    //line2       
                    if (this._cmd_line_20 != null)
                    {
                        this.m_com.Write(this._cmd_line_20);
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (this._cmd_line_21 != null)
                    {
                        // The second line always shows line2, labelled as change for state 2 and
                        // as total otherwise.
                        if (this.m_displayer.Language == 2)
                        {
                            if (state == 2)
                            {
                                _prefix = "找零:";
                            }
                            else
                            {
                                _prefix = "合计:";
                            }
                        }
                        else
                        {
                            if (state == 2)
                            {
                                _prefix = "CHG:";
                            }
                            else
                            {
                                _prefix = "TOT:";
                            }
                        }
                        //总计
                        if ((_prefix.Length + line2.Length) >= (int)this.m_displayer.Length)
                        {
                            _tmpstr = _prefix + line2;
                        }
                        else
                        {
                            _tmpstr = _prefix.PadRight((int)this.m_displayer.Length - line2.Length) + line2;
                        }

                        // The padded text is encoded with the system default encoding and inserted
                        // at the placeholder of the second-line display command.
                        cmdBytes = ConvertCmd(this._cmd_line_21, Encoding.Default.GetBytes(_tmpstr));
                        if (cmdBytes != null)
                        {
                            this.m_com.Write(cmdBytes);
                        }
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (this._cmd_line_22 != null)
                    {
                        this.m_com.Write(this._cmd_line_22);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
                else if (this.m_displayer.Lines == 3)
                {
                    //3行暂不开放
                }

            }

        }

        /// <summary>
        /// 获取客显类型
        /// </summary>
        /// <param name="Type">厂商0小节客显1Posiflex 2</param>
        /// <returns></returns>
        public List<PosDisplayData> CustNames(Int16 Type)
        {
            // Only Language is set on the filter, from the Type argument; the other fields keep
            // their defaults.
            PosDisplayData cs = new PosDisplayData();
            
            cs.Language = Type;

            // A non-empty ErrMessage returns null instead of a list, so callers must check for
            // null.
            Microsoft.Common.SQLResult<List<PosDisplayData>> resultList = this.m_posDisplaiesDao.Select(cs); ;

            if (String.IsNullOrEmpty(resultList.ErrMessage))
            {
                return resultList.Data;
            }
            return null;
        }


        /// <summary>
        /// 取得厂商不一样的客显型号数据
        /// </summary>
        /// <param name="_factory"></param>
        /// <returns></returns>
        public List<PosDisplayData> CustMode(string _factory, string _name)
        {
            // This local object shadows the field of the same name, so the instance's loaded model
            // is not changed; the filter sets only maker and name.
            PosDisplayData m_displayer = new PosDisplayData();
            m_displayer.Factory = _factory;
            m_displayer.Name = _name;
            Microsoft.Common.SQLResult<List<PosDisplayData>> resultList = this.m_posDisplaiesDao.Select(m_displayer);
            if (String.IsNullOrEmpty(resultList.ErrMessage))
            {
                return resultList.Data;
            }
            return null;
        }

        /// <summary>
        /// 把当前交易信息显示到客显上面,在收银程序里,交易过程中在客显上显示一些信息
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_itemName"></param>
        /// <param name="_itemQty"></param>
        /// <param name="_line1"></param>
        /// <param name="_line2"></param>
        /// <returns></returns>
        public static SQLResult<string> ShowToCustDisppay(int _state, string _itemName, string _itemQty, string _line1, string _line2)
        {
            // The Tag of the result tells the outcome: "None" when no display is configured, "Err"
            // with the message in Data after a failure, and left unset on success.
            SQLResult<string> _sqlResult = new SQLResult<string>();
            lock (m_syncRoot)
            {
            try
            {
                // A negative DisplayType in Npgsysparm means no display; this check runs before
                // any instance is created.
                if (short.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "DisplayType", "-1")) < 0)
                {
                    _sqlResult.Tag = "None";
                    return _sqlResult;
                }
                // The first call builds the instance and opens it. If Open returns early, for
                // example because the port is "NONE", the instance is kept anyway and later calls
                // do nothing until Save or an error resets it.
                if (CustDisplayProxy.m_instance == null)
                {
                    CustDisplayProxy.m_instance = new CustDisplayProxy();
                    CustDisplayProxy.m_instance.Open();					 //打开客显
                }

                // When the Displayer parameter is empty or "0", line1 is passed for both lines, so
                // the display shows the item amount in both places.
                if (string.IsNullOrEmpty(SystemParmProxy.parmResult.Displayer) || SystemParmProxy.parmResult.Displayer == "0")
                {
                    CustDisplayProxy.m_instance.Display(_state, _itemName, _itemQty, _line1, _line1);
                }
                else
                {
                    CustDisplayProxy.m_instance.Display(_state, _itemName, _itemQty, _line1, _line2);
                }
                // The log records item, quantity and both amounts, whatever text was actually sent
                // to the display.
                string _msg = string.Format("交易品项<{0}>数量<{1}>小计<{2}>总计(全部品项)<{3}>",
                    _itemName, _itemQty, _line1, _line2);
                GLog.Instance.WriteLog(_msg, GLogEnum.客显);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("客显显示错误:" + ex.Message, GLogEnum.警告);
                // Any error closes and drops the shared instance, so the next call rebuilds it and
                // reopens the port. The error comes back in Data with Tag "Err" and is not thrown.
                var failed = CustDisplayProxy.m_instance;
                CustDisplayProxy.m_instance = null;
                if (failed != null)
                    failed.Close();
                _sqlResult.Tag = "Err";
                _sqlResult.Data = ex.Message;
            }
            }

            return _sqlResult;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        public static void CustDisppay(SaleOrderData _saleOrderData = null, SaleItemData _saleItemData = null)
        {
            // Both arguments go through Serial.Copy before the task starts, and the task works
            // only on those results; the as casts yield null when a result is not of the expected
            // type.
            SaleItemData _saleItem = Microsoft.Common.Serial.Copy(_saleItemData) as SaleItemData;
            SaleOrderData _saleOrder = Microsoft.Common.Serial.Copy(_saleOrderData) as SaleOrderData;

            // The display update runs on a thread-pool task, so the caller does not wait on serial
            // writes. Errors are only logged, including a NullReferenceException when _saleOrder
            // is null.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    string _itemName = "";
                    string _itemQty = "";
                    string _line1 = "";
                    // line2 is the order's sale amount with at most two decimals, for example
                    // 20.00 gives "20" and 12.5 gives "12.5".
                    string _line2 = _saleOrder.SaleAmount.ToString("0.##");
                    if (_saleItem != null)
                    {
                        _itemName = _saleItem.ItemName;
                        // Without an item, name, quantity and line1 stay empty. With one, line1
                        // adds the real amount, the attach amount, the child attach amount and the
                        // child price amount, for example 10 + 2.5 + 0 + 0 gives "12.5".
                        _itemQty = _saleItem.SaleQuantity.ToString("0.###");
                        _line1 = (_saleItem.SaleRealAmount + _saleItem.AttachAmount + _saleItem.ChildAttachAmount + _saleItem.ChildddPriceAmount).ToString("0.##");
                    }
                    // State is always 0 here, which is the sale-in-progress layout.
                    ShowToCustDisppay(0, _itemName, _itemQty, _line1, _line2);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("客显显示错误:" + ex.Message, GLogEnum.警告);
                }
            });
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            // Returns the command with data placed at the first byte equal to 100, which is
            // removed. For example, cmd {1, 2, 100, 3} with 2 data bytes {7, 8} gives {1, 2, 7, 8,
            // 3}, with length 4 + 2 - 1 = 5.
            int idx = -1;
            byte[] cmds = null;
            for (int i = 0; i < cmd.Length; i++)
            {
                if (cmd[i] == 100)
                {
                    idx = i;
                    break;
                }
            }
            // Without a placeholder, a copy of the command is returned unchanged, or null when the
            // command is empty, and the data is dropped.
            if (idx == -1)
            {
                if (cmd.Length > 0)
                {
                    cmds = new byte[cmd.Length];
                    Array.Copy(cmd, 0, cmds, 0, cmd.Length);
                }
                return cmds;
            }
            else
            {
                // The result has room for the command minus the placeholder plus all data bytes.
                // Empty data just removes the placeholder.
                cmds = new byte[cmd.Length + data.Length - 1];
                if(idx > 0)
                {
                    Array.Copy(cmd, 0, cmds, 0, idx);
                }
                if (data.Length > 0)
                {
                    Array.Copy(data, 0, cmds, idx, data.Length);
                }
                if (idx < cmd.Length)
                {
                    // Copies the bytes after the placeholder so they follow the inserted data;
                    // when the placeholder is the last byte, zero bytes are copied.
                    Array.Copy(cmd, idx + 1, cmds, idx + data.Length, cmd.Length - idx - 1);
                }
            }
            return cmds;
        }
    }
}
