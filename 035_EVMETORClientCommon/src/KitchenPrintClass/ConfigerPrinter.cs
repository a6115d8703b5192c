/*
 * Builds the comma-separated Key=Value connection text that PrinterFactory reads back with
 * ConnectionParse. Both overloads read a port, a baud value, a parity/data-bits/stop-bits triple,
 * a handshake code, an IP address and a speed. They map each code to a text name and join the
 * pieces. The DataRow overload produces only serial ("1") or network strings. The model overload
 * can also produce driver ("Print=") and LPT ("Lpt=") strings, and it adds a gsorder flag.
 */
using System;
using System.Linq;
using System.Data;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 配置文件的作用。对不同类型的打印机的配制是不一样的。
    /// </summary>
    public static class ConfigerPrinter
    {

        /// <summary>
        /// PrinterType "0" throws NotSupportedException, "1" yields a COM string, and any other
        /// value yields an IP string. Columns are read with ToString, so a DBNull column becomes an
        /// empty string.
        /// </summary>
        public static string CreatePrinterConfig(DataRow 数据行, string PrinterType)
        {
            // Missing comm_parm items are taken as empty.
            string CommParm = 数据行["vch_sheep"].ToString();
            string port = 数据行["vch_port"].ToString();
            // The two extra commas make sure Split returns at least three items, so indexes 1 and
            // 2 exist. An empty column becomes ",,", and "2,7" gives "2", "7" and an empty third
            // item.
            string parmstring = 数据行["comm_parm"].ToString() + ",,";
            string par1 = parmstring.Split(',')[0];
            string par2 = parmstring.Split(',')[1];
            string par3 = parmstring.Split(',')[2];
            string hsk = 数据行["handshaking"].ToString(); //握手
            string hskstring = "";


            string ip = 数据行["ch_ipaddress"].ToString();

            string par1string = "";
            // Parity codes are n, 1 and 2. Any other code, including an empty one, leaves
            // par1string empty, so the output contains "Parity=" with no value.
            switch (par1)
            {
                case "n":
                    par1string = "None";
                    break;
                case "1":
                    par1string = "Odd";
                    break;
                case "2":
                    par1string = "Even";
                    break;
            }
            // Handshake codes here are 0-3, and an unknown code gives an empty value. The model
            // overload uses 1-4 for the same names.
            switch (hsk)
            {
                case "0":
                    hskstring = "None"; break;
                case "1":
                    hskstring = "XOnXOff"; break;
                case "2":
                    hskstring = "RequestToSend"; break;
                case "3":
                    hskstring = "RequestToSendXOnXOff"; break;
                default:
                    hskstring = "";
                    break;
            }

            string par2string = "";
            // Any data-bits code other than 5-8, including an empty item, falls back to EightBits.
            switch (par2)
            {
                case "5":
                    par2string = "FiveBits"; break;
                case "6":
                    par2string = "SixBits"; break;
                case "7":
                    par2string = "SeventBits"; break;
                case "8":
                    par2string = "EightBits"; break;
                default: par2string = "EightBits";
                    break;
            }

            string par3string = "";
            // The codes n, 1, 2 and 3 map to None, One, OnePointFive and Two, and anything else
            // falls back to One.
            switch (par3)
            {
                case "n":
                    par3string = "None"; break;
                case "1":
                    par3string = "One"; break;
                case "2":
                    par3string = "OnePointFive"; break;
                case "3":
                    par3string = "Two"; break;
                default: par3string = "One";
                    break;
            }

            string speed = 数据行["prn_speed"].ToString();

            // For example, port 1, baud 9600, "n,8,1", handshake 0 and speed 50 give
            // "Com=COM1,Baudrate=BaudRate_9600,Parity=None,SerialPortDatabits=EightBits,StopBits=One,Handshake=None,WaitTime=1000,Speed=50".
            // Neither string has a gsorder key, so PrinterFactory reads gsorder as false.
            if (PrinterType == "0")
            {
                throw new NotSupportedException("不支持驱动打印机");
            }
            else if (PrinterType == "1")
                return "Com=COM" + port +
                    ",Baudrate=BaudRate_" + CommParm +
                    ",Parity=" + par1string +
                    ",SerialPortDatabits=" + par2string +
                    ",StopBits=" + par3string +
                    ",Handshake=" + hskstring +
                    ",WaitTime=1000" +
                    ",Speed=" + speed;
            else

                return "IP=" + (ip ?? "").Trim() +
                     ",Port=9100" +
                     ",WaitTime=1000" +
                     ",Speed=" + speed;

        }


        /// <summary>
        /// Only the mode is checked here. The output kind is picked from PrintMode when it is set,
        /// otherwise from PrinterMode: 3 gives driver, 1 gives COM, 4 gives LPT, and anything else
        /// (including 2) gives IP.
        /// </summary>
        public static string CreatePrinterConfig(EVMETOR.Middleware.Models.Sys.CpProjectModel 数据行)
        {

            // Only modes 1-4 are supported; anything else returns "".
            if (数据行.PrinterMode == null || !new[] { "1", "2", "3", "4" }.Contains(数据行.PrinterMode))
            {
                return "";
            }

            string CommParm = 数据行.Sheep ?? "";
            string port = 数据行.Port ?? "";
            string parmstring = 数据行.CommParm ?? "";
            // In serial print mode, a blank parameter text falls back to "n,8,1".
            if ((数据行.PrintMode ?? "0") == "1" && parmstring.Trim() == "") parmstring = "n,8,1";

            // RemoveEmptyEntries drops blank items, and unless exactly three remain, all three
            // codes become empty. For example, "n,,1" leaves two items, so parity None, EightBits
            // and stop bits None are used.
            string[] splist = parmstring.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            string par1 = (splist.Length == 3) ? splist[0] : "";
            string par2 = (splist.Length == 3) ? splist[1] : "";
            string par3 = (splist.Length == 3) ? splist[2] : "";


            // A null handshake becomes 0, which reaches the default None.
            int hsk = 数据行.Handshaking ?? 0; //握手
            string hskstring = "";


            string ip = 数据行.Ipaddress ?? "";
            string par1string = "None";
            switch (par1)
            {
                case "n":
                    par1string = "None";
                    break;
                case "1":
                    par1string = "Odd";
                    break;
                case "2":
                    par1string = "Even";
                    break;
                default: par1string = "None";
                    break;
            }
            // The codes here are 1-4, and 0 or any other value also gives None.
            switch (hsk)
            {
                case 1:
                    hskstring = "None"; break;
                case 2:
                    hskstring = "XOnXOff"; break;
                case 3:
                    hskstring = "RequestToSend"; break;
                case 4:
                    hskstring = "RequestToSendXOnXOff"; break;
                default:
                    hskstring = "None";
                    break;
            }

            string par2string = "EightBits";
            switch (par2)
            {
                case "5":
                    par2string = "FiveBits"; break;
                case "6":
                    par2string = "SixBits"; break;
                case "7":
                    par2string = "SeventBits"; break;
                case "8":
                    par2string = "EightBits"; break;
                default: par2string = "EightBits";
                    break;
            }

            string par3string = "One";
            // An unknown or empty stop-bit code gives None here, whereas the DataRow overload
            // gives One.
            switch (par3)
            {
                case "n":
                    par3string = "None"; break;
                case "1":
                    par3string = "One"; break;
                case "2":
                    par3string = "OnePointFive"; break;
                case "3":
                    par3string = "Two"; break;
                default: par3string = "None";
                    break;
            }

            // Speed falls back to 50 when null. The gsorder flag is true only for exactly "Y".
            int speed =数据行.PrnSpeed??50;
            bool isgsorder = 数据行.Gsorder == "Y";

            // COM and LPT strings carry the same serial fields and WaitTime=1000. The IP string
            // uses port 9100 and WaitTime=5000. Every string except the driver one ends with
            // gsorder=Y or gsorder=N.
            if ((数据行.PrintMode ?? 数据行.PrinterMode) == "3")
                return "Print=" + 数据行.Printer1 + ",Speed=" + speed.ToString();
            else if ((数据行.PrintMode ?? 数据行.PrinterMode) == "1")
                return "Com=COM" + port +
                    ",Baudrate=BaudRate_" + CommParm +
                    ",Parity=" + par1string +
                    ",SerialPortDatabits=" + par2string +
                    ",StopBits=" + par3string +
                    ",Handshake=" + hskstring +
                    ",WaitTime=1000" +
                    ",Speed=" + speed.ToString()+
                    ",gsorder=" + (isgsorder ? "Y" : "N");
            else if ((数据行.PrintMode ?? 数据行.PrinterMode) == "4")
                return "Lpt=" + port  +
                    ",Baudrate=BaudRate_" + CommParm +
                    ",Parity=" + par1string +
                    ",SerialPortDatabits=" + par2string +
                    ",StopBits=" + par3string +
                    ",Handshake=" + hskstring +
                    ",WaitTime=1000" +
                    ",Speed=" + speed.ToString() +
                    ",gsorder=" + (isgsorder ? "Y" : "N");
            else

                return "IP=" + (ip ?? "").Trim() +
                     ",Port=9100" +
                     ",WaitTime=5000" +
                     ",Speed=" + speed.ToString() +
                     ",gsorder=" + (isgsorder ? "Y" : "N");
        }
    }
}
