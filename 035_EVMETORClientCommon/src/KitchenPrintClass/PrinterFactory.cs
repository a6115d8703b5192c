/*
 * Creates Printer subclasses from configuration text. The serial and socket methods read WaitTime,
 * Speed and gsorder from the Key=Value string and pass the whole string on. The device method
 * extracts the printer name from the Print key. The LPT method takes its values as separate
 * arguments and uses a fixed speed of 100. Each method throws ArgumentNullException when its
 * checked input is null, empty or whitespace.
 */
using System;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 一个简单的工厂类。
    /// </summary>
    public class PrinterFactory
    {
        /// <summary>
        /// 根据串口的连接字符串的到一个SerialPortPrinter实例。
        /// </summary>
        /// <param name="ComConnectioning">通讯口连接字符串。</param>
        /// <returns>SerialPortPrinter 实例。</returns>
        public static Printer CreateComPrinter(string ComConnectioning, string FileName,string projectid)
        {
            // If WaitTime or Speed is absent, ParseConnection returns "" and int.Parse throws
            // FormatException. A missing gsorder only yields false, which is the case for every
            // string from the DataRow overload of ConfigerPrinter.CreatePrinterConfig.
            if ((ComConnectioning ?? "").Trim().Length > 0)
            {//格式 Com=COM1,Baudrate=BaudRate_9600,Parity=None,SerialPortDatabits=EightBits,StopBits=One,Handshake=None,WaitTime=1000,Speed=50,gsorder=Y

                //通用串行口
                return new SerialPortPrinter(ComConnectioning,
                                             FileName,
                                             int.Parse(ConnectionParse.ParseConnection(ComConnectioning, "WaitTime")),
                                             int.Parse(ConnectionParse.ParseConnection(ComConnectioning, "Speed")),
                                             projectid,
                                             ConnectionParse.ParseConnection(ComConnectioning, "gsorder") == "Y");
            }
            else
            {
                throw new ArgumentNullException("配置字符串不存在!");
            }
        }

        /// <summary>
        /// Strings from ConfigerPrinter carry Port=9100 and a WaitTime of 1000 or 5000. The port is
        /// not parsed here and stays inside the string that is passed on.
        /// </summary>
        public static Printer CreateSocketPrinter(string SocketConnectioning, string FileName,string projectid)
        {
            if ((SocketConnectioning ?? "").Trim().Length > 0)
            {//格式 IP=127.0.0.1,Port=5555,WaitTime=1500,Speed=50,gsorder=Y
                return new SocketPortPrinter(SocketConnectioning,
                                             FileName,
                                             int.Parse(ConnectionParse.ParseConnection(SocketConnectioning, "WaitTime")),
                                             int.Parse(ConnectionParse.ParseConnection(SocketConnectioning, "Speed")),
                                             projectid,
                                             ConnectionParse.ParseConnection(SocketConnectioning, "gsorder") == "Y"   );
                
            }
            else
            {
                throw new ArgumentNullException("配置字符串不存在!");
            }

        }

        /// <summary>
        /// Expects text such as "Print=name,Speed=50", the driver form from ConfigerPrinter. A
        /// missing Speed makes int.Parse throw.
        /// </summary>
        public static  Printer CreateDevicePrinter(string PrintName,string projectid)
        {
            if ((PrintName ?? "").Trim().Length > 0)
            {
                return new DriverPrinter(ConnectionParse.ParseConnection(PrintName, "Print"),projectid,
                                        int.Parse(ConnectionParse.ParseConnection(PrintName, "Speed")));

            }
            else
            {
                throw new ArgumentNullException("配置字符串不存在!");
            }
        }

        /// <summary>
        /// Only port is checked, and cut and PrintName are passed through as given.
        /// </summary>
        public static Printer CreateLPTPrinter(string cut, string port, string PrintName,string projectid)
        {
            if ((port ?? "").Trim().Length > 0)
            {
                return new LptPrinter(cut, port, PrintName, projectid, 100);

            }
            else
            {
                throw new ArgumentNullException("配置字符串不存在!");
            }
        }
    }
}
