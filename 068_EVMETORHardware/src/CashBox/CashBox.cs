/*
 * Opens a cash drawer by sending a configured byte command to a serial (COM) or parallel (LPT)
 * port. Open must succeed before OpenCashBox sends anything. It stores the port name, the printer,
 * and the command bytes parsed by GetBytes, and Dispose clears that state again. If the drawer's
 * port equals the printer's port and the printer already holds a port object, the command is
 * written on that object, which is then closed. Otherwise a new port object is opened, written to
 * and closed. Failures are appended to a daily text log under Log\cashbox beside the application.
 */
using System;
using EVMETOR.Core;
using EVMETOR.Hardware.Printer;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Hardware.Device;
using System.Threading;

namespace EVMETOR.Hardware.CashBox
{
    /// <summary>
    /// 钱箱类
    /// </summary>
    public class CashBox
    {
        /// <summary>
        /// "NONE" is the unset value; Open rejects it and Dispose restores it.
        /// </summary>
        private string _port = "NONE";
        /// <summary>
        /// Command bytes produced by GetBytes; while this is null, OpenCashBox sends nothing.
        /// </summary>
        private byte[] _instruction;
       
        /// <summary>
        /// Printer whose port may be shared with the drawer; OpenCashBox reads its PrinterPort and
        /// its _com or _lpt objects.
        /// </summary>
        private PosPrint _printer;
        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <param name="drawerCommand">钱箱指令</param>
        /// <param name="port">端口</param>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public bool Open(string drawerCommand, string port, PosPrint printer)
        {
            // The fields are assigned before validation, so even a rejected call replaces the
            // earlier port, printer and command. Returns true only when the port is neither "NONE"
            // nor empty and the command parsed to bytes. A command that cannot be parsed throws
            // from GetBytes rather than returning false.
            _port = port;
            _printer = printer;
            _instruction = GetBytes(drawerCommand);
            if (_port == "NONE" || string.IsNullOrEmpty(_port) || _instruction == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            // With no successful Open, or after Dispose, there is no command and the call does
            // nothing.
            if (_instruction == null)
            {
                return;
            }
            // A port shorter than three characters cannot carry a COM or LPT prefix and is
            // ignored.
            if (_port.Length < 3)
            {
                return;
            }
            // The prefix is upper-cased, so "com3" and "COM3" both take the serial path. Any
            // prefix other than COM or LPT returns without sending.
            string str = _port.Substring(0, 3).ToUpper();
            if (str != "COM")
            {
                if (str != "LPT")
                {
                    return;
                }
            }
            else
            {
                // Shared-port case: the drawer sits on the printer's serial port, so the printer's
                // existing port object is used instead of opening the same port a second time.
                if (_printer.PrinterPort == _port && _printer._com != null)
                {
                    #region 公用端口
                    try
                    {
                        // Nothing is sent unless the printer's port is currently open. After the
                        // write, the printer's port is left closed.
                        if (_printer._com.Opened)
                        {
                            Thread.Sleep(50);
                            _printer._com.Write(_instruction);
                            _printer._com.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        string EXCEPTION = ex.Message;
                        if (_printer._com != null && _printer._com.Opened)
                        {
                            _printer._com.Close();
                        }
                        // Each of the four send paths logs with its own number (1 to 4), so a log
                        // entry shows which path failed.
                        WriteCashBoxLog("开钱箱异常3" + EXCEPTION);
                    }
                    return;
                    #endregion
                }
                else
                {
                    #region com输出
                    PortCom com = null;
                    try
                    {
                        com = new PortCom();
                        // The text after "COM" is the port number; for example "COM3" opens port
                        // 3. A non-numeric suffix throws, and the error is logged with number 4.
                        if (!com.Open(Convert.ToInt32(_port.Substring(3))))
                        {
                            // The message box blocks the calling thread until the user dismisses
                            // it.
                            MessageBox.Show(string.Format("钱箱端口{0}打不开", _port));
                            com.Close();
                            return;
                        }
                        Thread.Sleep(10);
                        com.Write(_instruction);
                        com.Close();
                        return;
                    }
                    catch (Exception ex)
                    {
                        string EXCEPTION = ex.Message;
                        WriteCashBoxLog("开钱箱异常4" + EXCEPTION);
                        if (com != null && com.Opened)
                        {
                            com.Close();
                        }
                        return;
                    }
                    finally
                    {
                        // Runs after every return above. The Opened check avoids closing a port
                        // that the try or catch block already closed.
                        if (com != null && com.Opened)
                        {
                            com.Close();
                        }
                    }
                    #endregion
                }
            }

            // Reached only for an LPT prefix, because every COM branch returns. The same
            // shared-port rule applies, using the printer's _lpt object and a 200 ms pause.
            if (_printer.PrinterPort == _port && _printer._lpt != null)
            {
                #region 公用端口
                try
                {
                    if (_printer._lpt.Opened)
                    {
                        Thread.Sleep(200);
                        _printer._lpt.Write(_instruction);
                        _printer._lpt.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Writes to the same daily file as WriteCashBoxLog, inline, with number 1.
                    if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox"))
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox");
                    }
                    DateTime dt = DateTime.Now;
                    string fileNameDate = dt.ToString("yyyy-MM-dd");
                    string er = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox\\" + fileNameDate + ".txt";
                    string EXCEPTION = ex.Message;
                    File.AppendAllText(er, "\r\n   ------------开钱箱异常1" + EXCEPTION + "\r\n");

                    if (_printer._lpt != null && _printer._lpt.Opened)
                    {
                        _printer._lpt.Close();
                    }
                }
                #endregion
            }
            else
            {
                #region lpt输出
                PortLpt lpt = null;
                try
                {
                    lpt = new PortLpt();
                    // LPT ports are opened by their full name, such as "LPT1", whereas COM ports
                    // are opened by number.
                    if (!lpt.Open(_port))
                    {
                        MessageBox.Show(string.Format("钱箱端口{0}打不开", _port));
                        lpt.Close();
                        return;
                    }
                    Thread.Sleep(200);
                    lpt.Write(_instruction);
                    lpt.Close();
                    return;
                }
                catch (Exception ex)
                {
                    if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox"))
                    {
                        Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox");
                    }
                    DateTime dt = DateTime.Now;
                    string fileNameDate = dt.ToString("yyyy-MM-dd");
                    string er = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox\\" + fileNameDate + ".txt";
                    string EXCEPTION = ex.Message;
                    // Same daily log file, with number 2 for the separately opened LPT port.
                    File.AppendAllText(er, "\r\n   ------------开钱箱异常2" + EXCEPTION + "\r\n");

                    if (lpt != null && lpt.Opened)
                    {
                        lpt.Close();
                    }
                    return;
                }
                finally
                {
                    if (lpt != null && lpt.Opened)
                    {
                        lpt.Close();
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Returns the object to its state before Open, so a later OpenCashBox stops at the
            // null-command check.
            _port = "NONE";
            _instruction = null;
            _printer = null;
        }

        /// <summary>
        /// Appends one entry to ApplicationBase\Log\cashbox\yyyy-MM-dd.txt, one file per calendar
        /// day, creating the folder when it is missing. File errors are not caught here and
        /// propagate out of the catch blocks that call it.
        /// </summary>
        private static void WriteCashBoxLog(string text)
        {
            string dir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\cashbox";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string er = dir + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            File.AppendAllText(er, "\r\n   ------------" + text + "\r\n");
        }


        /// <summary>
        /// 指令转换
        /// </summary>
        /// <param name="strCommand">指令</param>
        /// <returns></returns>
        public byte[] GetBytes(string strCommand)
        {
            // Null or empty input yields null, which makes Open return false.
            if (string.IsNullOrEmpty(strCommand))
            {
                return null;
            }
            byte[] instruction = null;
            // Expects comma-separated decimal values; for example "1, 2 ,3" becomes {1, 2, 3}.
            // Each item is trimmed, parsed as Int16 and narrowed to a byte. A value outside 0–255
            // throws OverflowException, and a non-numeric or empty item (as in "1,,2") throws
            // FormatException.
            string[] s = strCommand.Split(',');
            if (s.Length == 0)
            {
                _instruction = null;
            }
            if (s.Length > 0)
            {
                instruction = new byte[s.Length];
                for (int i = 0; i < s.Length; i++)
                {
                    instruction[i] = Convert.ToByte(Convert.ToInt16(s[i].Trim()));
                }
            }
            return instruction;
        }
    }
}
