/*
 * Drives a serial-port kitchen printer: the constructor picks a command XML file and a state XML
 * file for the given name under the application's PrintCommand folder, falling back to shared
 * defaults, and builds a SerialPortUtil from settings parsed out of the connection string. Print
 * turns a list of print commands into one byte buffer. Text is encoded through GB18030 and named
 * commands are looked up as hex in the loaded command set, and the buffer is written to the port
 * whenever it reaches 1024 bytes or the last entry is reached. After each write it either runs the
 * in-print self-check or waits and calls IsPrint, and any exception makes Print log the error and
 * return false. The status methods send a query or read a reply from the port, decode it through
 * the loaded instructions, and report every decoded state through SendCurrentState. A state typed
 * as an error counts as not printable. Open is meant to run before the status methods, since
 * SendCommand and ReceiveData throw on a closed port.
 */
using EVMETOR.Middleware;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class SerialPortPrinter : Printer
    {
        /// <summary>
        /// Port wrapper shared by every method here; created once in the constructor and never
        /// replaced.
        /// </summary>
        protected SerialPortUtil util;

        /// <summary>
        /// 是否为高升的订单打印
        /// </summary>
        private bool misGsOrder = false;

        /// <summary>
        /// Kept so that 打印中的自检 and IsPrint can skip the device check when the name contains a fixed
        /// text.
        /// </summary>
        private string mFileName = string.Empty;

        /// <summary>
        /// Connection is parsed by key for COM, Baudrate, Parity, SerialPortDatabits, StopBits and
        /// Handshake; each value except COM must parse as the matching enum in SerialPortUtil, or
        /// construction throws.
        /// </summary>
        public SerialPortPrinter(string Connection, string FileName, int waitTime, int printTimeSpeed, string projectid,bool isgsorder)
            :base(waitTime, printTimeSpeed,projectid)
        {
            
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintCommand\\";
            
            string StateFile = "";
            string CommandFile = "";
            // For FileName "A" the files are A.xml and AState.xml; each one falls back on its own
            // to PrinterCommand.xml or PrinterState.xml when it does not exist.
            CommandFile = path + FileName + ".xml";
            StateFile = path + FileName + "State.xml";
            if (!File.Exists(CommandFile)) CommandFile = path + "PrinterCommand.xml";
            if (!File.Exists(StateFile)) StateFile = path + "PrinterState.xml";

            this.misGsOrder = isgsorder;
            mFileName = FileName;

            // The instruction files must be loaded before Print or any status method looks up a
            // command.
            base.InitXmlFiles(StateFile, CommandFile);

            util = new SerialPortUtil(ConnectionParse.ParseConnection(Connection, "COM"),
                                       ConnectionParse.ParseConnection(Connection, "Baudrate"),
                                       ConnectionParse.ParseConnection(Connection, "Parity"),
                                       ConnectionParse.ParseConnection(Connection, "SerialPortDatabits"),
                                       ConnectionParse.ParseConnection(Connection, "StopBits"),
                                       ConnectionParse.ParseConnection(Connection, "Handshake"));
        }
        public override void Open()
        {
            try
            {
                // Returns at once when the port is already open; open failures reach the caller.
                util.OpenPort();
            }
            catch (IOException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override void Close()
        {
            // Errors while closing are logged inside ClosePort, not thrown.
            util.ClosePort();
        }
        /// <summary>
        /// 打印出来的内容大小不能越过整数范围
        /// </summary>
        public override bool Print(List<Printer.PirntCommands> Content)
        {
            // Every failure below, including a refused print check, is caught at the end and
            // turned into a false result after logging.
            try
            {
                // Bytes gathered across entries until the next flush; cleared after each write.
                List<byte> hexs = new List<byte>();

                #region 
                //两次打印之间的延时时间
                int speed = 0;

                #endregion
                //结束符
                string jieshufu = 当前打印机指令.获取打印指令("打印结束符");

                // A missing or blank terminator falls back to the hex string "0A".
                if ((jieshufu ?? "").Trim().Length == 0) jieshufu = "0A";

                int count_current = 0;
                int count_sum = 0;
                foreach (Printer.PirntCommands l in Content)
                {
                    count_current += 1;
                    //获取命令
                    if (l.IsContent)
                    {
                        count_sum++;
                        string condes = l.CommandDesc;
                        #region 打印二维码和条形码
                        // A barcode entry sends height, character position, character type and the
                        // barcode command, then the payload text and the end command, then the
                        // payload text once more; it adds 2 to count_sum.
                        if (condes == "条形码")
                        {
                            string cur = "";
                            cur = 当前打印机指令.获取打印指令("条形码高度");
                            hexs.AddRange(HexBytes.HexToByte(cur));
                            cur = 当前打印机指令.获取打印指令("条形码字符位置");
                            hexs.AddRange(HexBytes.HexToByte(cur));
                            cur = 当前打印机指令.获取打印指令("条形码字符型号");
                            hexs.AddRange(HexBytes.HexToByte(cur));
                            cur = 当前打印机指令.获取打印指令("条形码");
                            hexs.AddRange(HexBytes.HexToByte(cur));
                            string sendtxt = string.IsNullOrWhiteSpace(l.Command) ? "" : l.Command.Trim();
                            // The text is turned to bytes with the system default code page, read
                            // as GB18030 and encoded again as GB18030 before it joins the buffer.
                            byte[] sendbytes = System.Text.Encoding.Default.GetBytes(sendtxt);
                            char[] sendchars = System.Text.Encoding.GetEncoding("GB18030").GetChars(sendbytes);
                            byte[] senddata = System.Text.Encoding.GetEncoding("GB18030").GetBytes(sendchars);
                            hexs.AddRange(senddata);
                            cur = 当前打印机指令.获取打印指令("条形码结束");
                            hexs.AddRange(HexBytes.HexToByte(cur));

                            byte[] bytedata = System.Text.Encoding.Default.GetBytes(sendtxt);
                            char[] chartext = System.Text.Encoding.GetEncoding("GB18030").GetChars(bytedata);
                            byte[] data = System.Text.Encoding.GetEncoding("GB18030").GetBytes(chartext);
                            hexs.AddRange(data);

                            count_sum++;

                        }
                        #endregion
                        //打印配置中的命令(;;;)
                        else if (l.CommandDesc.IndexOf(";;;") == 0)
                        {
                            // CommandDesc starting with ";;;" marks a config entry whose
                            // CommandStyle holds names split by ";;;". For example, "A;;;B" gives
                            // A and B. Each name that resolves to a non-blank hex command is sent
                            // as that command, and any other name is printed as text. One
                            // terminator follows the whole group.
                            string[] pcommands = (l.CommandStyle ?? "").Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string pc in pcommands)
                            {
                                #region 变通处理

                                string scom = 当前打印机指令.获取打印指令(pc);

                                //打印命令
                                if ((scom ?? "").Trim().Length > 0)
                                {
                                    hexs.AddRange(HexBytes.HexToByte(scom));
                                    SendCurrentState(scom, pc, "", DateTime.Now, PrintMsgType.SendContent);
                                    continue;
                                }

                                #endregion

                                if ((pc ?? "").Length == 0) continue;
                                byte[] bytedata = System.Text.Encoding.Default.GetBytes(pc);
                                char[] chartext = System.Text.Encoding.GetEncoding("GB18030").GetChars(bytedata);
                                byte[] data = System.Text.Encoding.GetEncoding("GB18030").GetBytes(chartext);
                                hexs.AddRange(data);
                                SendCurrentState("", pc, "打印", DateTime.Now, PrintMsgType.SendContent);
                            }

                            //添加结束符
                            hexs.AddRange(HexBytes.HexToByte(jieshufu));
                        }

                        //打印内容
                        else
                        {
                            // Plain content is sent as GB18030 text followed by the terminator; a
                            // null Command throws here, which the catch turns into false.
                            byte[] bytedata = System.Text.Encoding.Default.GetBytes(l.Command);
                            char[] chartext = System.Text.Encoding.GetEncoding("GB18030").GetChars(bytedata);
                            byte[] data = System.Text.Encoding.GetEncoding("GB18030").GetBytes(chartext);
                            hexs.AddRange(data);
                            SendCurrentState(jieshufu,l.Command, "打印", DateTime.Now, PrintMsgType.SendContent);

                            //添加结束符
                            hexs.AddRange(HexBytes.HexToByte(jieshufu));

                            //换行数+1
                            speed += l.Command.Length;
                        }
                    }
                    else
                    {
                        int speeds = 0;
                        // Setup commands are turned into bytes by PrintSetuptoByte, which also
                        // reports a delay amount through speeds.
                        byte[] data = PrintSetuptoByte(l.Command, l.CommandDesc, out speeds);
                        // A setup command that gives no bytes is skipped, unless it is the last
                        // entry, so bytes still waiting in hexs reach the flush check below.
                        if (data == null && l != Content[Content.Count - 1]) continue;
                        // For the 进纸N行 command, CommandDesc is then parsed as a number and
                        // appended as one byte. The cast keeps only the low 8 bits, so 300 becomes
                        // 44, and text that is not a number throws.
                        if (data != null) hexs.AddRange(data);

                        //切纸加速
                        if (data != null && l.Command == "进纸N行") hexs.Add((byte)int.Parse(l.CommandDesc));

                        speed = speed + speeds;
                    }

                    // The size check runs after each entry, so a flush may hold more than 1024
                    // bytes, such as 1000 bytes plus a 200-byte entry. The last entry is found by
                    // reference, so the same object placed earlier in the list also forces a flush
                    // there.
                    if (hexs.Count >= 1024 || l == Content[Content.Count - 1])
                    {
                        util.WriteData(hexs.ToArray());
                        // Both branches throw CanotPrintException when the printer refuses, and
                        // the catch turns that into false. Bytes already written are not taken
                        // back, so only the rest of the list is lost.
                        if (misGsOrder)
                        {
                            打印中的自检();
                            System.Threading.Thread.Sleep(200);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(200);
                            if (!IsPrint())
                            {
                                throw new CanotPrintException();
                            }
                        }
                        count_current = 0;
                        count_sum = 0;

                        //清空Hexs,准备下一次打印 
                        hexs.Clear();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged with a timestamp and also reported as an ErrorMsg state, so
                // listeners see why Print returned false.
                Logger.WriteKitchenPrintLogs(string.Format("时间：{0},打印中出现错误：{1}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),ex.Message));
                SendCurrentState("", "打印中出现错误"+ ex.ToString(), "打印", DateTime.Now, PrintMsgType.ErrorMsg);
                return false;
            }
        }

        /// <summary>
        /// 获取打印机的状态  打印中进行一次自检
        /// </summary>
        public override void 打印中的自检()
        {
            // Printers whose file name contains this fixed text are not queried during printing.
            if (mFileName.Contains("北洋热敏"))
            {
                return;
            }

            // The status query expects a one-byte reply.
            byte[] Receive = new byte[1];

            string processname = "发送状态";

            打印指令 zhiling = null;
            // When the 发送状态 command cannot be built, the check ends quietly and printing goes on.
            if (!当前打印机指令.Try构建打印指令(processname, null, out zhiling)) return;

            // Waits up to _printTimeSpeed milliseconds for the single reply byte.
            int Count = util.SendCommand(zhiling.获取打印指令ToByte(), ref Receive, _printTimeSpeed);
            // No reply is taken as a power or cable problem and stops the print through the
            // exception.
            if (Count == 0)
            {
                SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now, PrintMsgType.ConnectErrorMsg);
                throw new CanotPrintException();
            }
            else
            {
                // An unknown reply and error states are only reported here; unlike a missing
                // reply, they do not stop printing.
                List<返回状态> zhuangtais = zhiling.获取当前状态(Receive[0]);
                if (zhuangtais == null)
                {
                    SendCurrentState(processname, zhiling.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(Receive), DateTime.Now, PrintMsgType.Unrecognized);
                }
                else
                {
                    foreach (var item in zhuangtais)
                    {
                        SendCurrentState(processname, zhiling.获取打印指令(), item.状态 + "[" + item.状态值 + "]", DateTime.Now, item.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SendMsg);
                    }
                }
            }
        }
        /// <summary>
        /// 执行打印命令
        /// </summary>
        /// <param name="打印机状态命令集合"></param>
        protected override bool CommandExceted(Queue<PrinterStatusCommand> 打印机状态命令集合)
        {
            // pnow starts true and turns false once a reply is unknown or a step says printing is
            // not possible. After such a step, later steps still run, but they cannot set it back to true.
            bool pnow = true;

            // Each step expects a one-byte reply, decoded from Receive[0].
            byte[] Receive = new byte[1];

            string processname = "";
            //发送状态
            PrinterStatusCommand startps = (打印机状态命令集合.FirstOrDefault(query => query.步骤 == "开始"));

            if (startps == null || (startps.命令 ?? "").Trim().Length == 0)
            {
                SendCurrentState(processname, "获取指令", "获取指令失败", DateTime.Now, PrintMsgType.ErrorMsg);
                return false;
            }
            // The walk continues while the current step has a command or sub-steps, and ends when
            // 下一个打印命令 gives null or an empty step.
            while (startps != null && ((startps.命令 ?? "").Trim().Length > 0 || (startps.步骤命令 != null && startps.步骤命令.Count > 0)))
            {
                processname = startps.命令;
                打印指令 zhiling = null;

                // When the command cannot be built, the status check ends as not printable.
                if (!当前打印机指令.Try构建打印指令(processname, null, out zhiling)) return false;
                SendCurrentState(processname, zhiling.获取打印指令(), "发送指令", DateTime.Now, PrintMsgType.SendMsg);
                // Each step waits up to _waitTime milliseconds, and CheckConnect decides whether
                // the reply count means the printer is reachable.
                int Count = util.SendCommand(zhiling.获取打印指令ToByte(), ref Receive, _waitTime);
                if (!CheckConnect(Count)) return false;
                List<返回状态> zhuangtais = zhiling.获取当前状态(Receive[0]);
                if (zhuangtais == null)
                {
                    pnow = false;
                    SendCurrentState(processname, zhiling.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(Receive), DateTime.Now, PrintMsgType.Unrecognized);
                    break;
                }
                else
                {
                    foreach (var item in zhuangtais)
                    {
                        SendCurrentState(processname, zhiling.获取打印指令(), item.状态 + "[" + item.状态值 + "]", DateTime.Now, item.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SendMsg);
                    }
                    //如果只需要检测状态，不管状态是什么 跳过以下状态检测 打印不出来时 会自动终止流程  
                    if (pnow)
                    {
                        pnow = zhiling.可以打印(zhuangtais);
                    }
                    // The next step is chosen only after a recognised reply. After an unknown
                    // reply the walk stops.
                    startps = 打印机状态机.下一个打印命令(startps, 打印机状态命令集合, zhuangtais);
                }
            }
            return pnow;
        }

        /// <summary>
        /// 检测打印机的状态
        /// </summary>
        /// <returns></returns>
        public override bool CheckIsPrint()
        {
            // Four reply bytes are expected within _printTimeSpeed milliseconds. A partial reply
            // of 1 to 3 bytes is still decoded, with the unfilled bytes left at zero.
            byte[] Receive = new byte[4];
            打印指令 zhiling = null;
            // Without the 一票一控开启 command, the printer is reported as not printable.
            if (!当前打印机指令.Try构建打印指令("一票一控开启", null, out zhiling)) return false;
            int Count = util.SendCommand(zhiling.获取打印指令ToByte(), ref Receive, _printTimeSpeed);
            if (Count == 0)
            {
                SendCurrentState("", "打印机超时", "电源或连线错误", DateTime.Now, PrintMsgType.ConnectErrorMsg);
                return false;
            }
            List<返回状态> zhuangtais = zhiling.获取当前状态(Receive);
            if (zhuangtais == null)
            {
                SendCurrentState("发送状态", zhiling.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(Receive), DateTime.Now, PrintMsgType.Unrecognized);
                return false;
            }
            else
            {
                foreach (var item in zhuangtais)
                {
                    SendCurrentState("发送状态", zhiling.获取打印指令(), item.状态 + "[" + item.状态值 + "]", DateTime.Now, item.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SendMsg);
                }
                // Any state typed as an error makes the check fail, even when the others are
                // normal.
                if (zhuangtais.FirstOrDefault(query => query.类型 == "错误") != null)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool CheckAllPrint()
        {
            try
            {
                // Nothing is sent: this reads whatever the printer delivers within 2000 ms, and a
                // read with no data throws, which ends as false.
                byte[] Receive = util.ReceiveData(2000);
                打印指令 zhiling = null;
                // The 一票一控开启 instruction here only serves to decode the received bytes.
                if (!当前打印机指令.Try构建打印指令("一票一控开启", null, out zhiling)) return false;

                List<返回状态> zhuangtais = zhiling.获取当前状态(Receive);
                if (zhuangtais == null)
                {
                    SendCurrentState("发送状态", zhiling.获取打印指令(), "当前返回状态未知?" + HexBytes.ByteToHex(Receive), DateTime.Now, PrintMsgType.Unrecognized);
                    return false;
                }
                else
                {
                    foreach (var item in zhuangtais)
                    {
                        SendCurrentState("发送状态", zhiling.获取打印指令(), item.状态 + "[" + item.状态值 + "]", DateTime.Now, item.类型 == "错误" ? PrintMsgType.ErrorMsg : PrintMsgType.SendMsg);
                    }
                    if (zhuangtais.FirstOrDefault(query => query.类型 == "错误") != null)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are reported as error states, and the method then returns false.
                SendCurrentState("错误", ex.ToString(), "错误", DateTime.Now, PrintMsgType.ErrorMsg);
            }
            return false;
        }

        public override bool IsPrint()
        {
            // The same fixed text as in 打印中的自检 makes printing always count as possible; otherwise
            // the base check decides.
            if (mFileName.Contains("北洋热敏"))
            {
                return true;
            }

            return base.IsPrint();
        }
    }
}
