/*
 * Turns one printer row into a comma-separated Key=Value connection string, the form
 * ConnectionParse.ParseConnection splits. Stored serial codes are mapped to setting names first.
 * PrinterType then selects a serial string, a network string or an exception.
 */
using System;
using System.Data;

namespace EVMETOR.Hardware.Printer.Driver
{
    public static class ConfigerPrinter
    {
        /// <summary>
        /// 创建打印机配置
        /// </summary>
        /// <param name="数据行"></param>
        /// <param name="PrinterType"></param>
        /// <returns></returns>
        public static string CreatePrinterConfig(DataRow 数据行, string PrinterType)
        {
            #region 开始
            string BaudRate = 数据行["vch_sheep"].ToString();
            string Port = 数据行["vch_port"].ToString();
            // Appending ",," guarantees at least three fields, so Split(',')[2] stays in range.
            // For example, "n,8,1" gives n, 8 and 1, and an empty value gives three empty fields.
            string commParams = 数据行["comm_parm"].ToString() + ",,";
            string parity = commParams.Split(',')[0];
            string ByteSize = commParams.Split(',')[1];
            string StopBits = commParams.Split(',')[2];
            string handshaking = 数据行["handshaking"].ToString();
            string Handshake = "";
            string IPAdress = 数据行["ch_ipaddress"].ToString();
            string Parity = "";
            // Only n, 1 and 2 are recognised; any other code leaves Parity empty in the output.
            switch (parity)
            {
                case "n":
                    Parity = "None";
                    break;
                case "1":
                    Parity = "Odd";
                    break;
                case "2":
                    Parity = "Even";
                    break;
            }

            // An unknown handshake code gives an empty Handshake value.
            switch (handshaking)
            {
                case "0":
                    Handshake = "None";
                    break;
                case "1":
                    Handshake = "XOnXOff";
                    break;
                case "2":
                    Handshake = "RequestToSend";
                    break;
                case "3":
                    Handshake = "RequestToSendXOnXOff";
                    break;
                default:
                    Handshake = "";
                    break;
            }

            string SerialPortDatabits = "";
            // Data bits and stop bits fall back to EightBits and One for unknown or empty codes,
            // so an empty comm_parm still yields values for these two.
            switch (ByteSize)
            {
                case "5":
                    SerialPortDatabits = "FiveBits";
                    break;
                case "6":
                    SerialPortDatabits = "SixBits";
                    break;
                case "7":
                    SerialPortDatabits = "SeventBits";
                    break;
                case "8":
                    SerialPortDatabits = "EightBits";
                    break;
                default:
                    SerialPortDatabits = "EightBits";
                    break;
            }

            string StopBit = "";
            switch (StopBits)
            {
                case "n":
                    StopBit = "None";
                    break;
                case "1":
                    StopBit = "One";
                    break;
                case "2":
                    StopBit = "OnePointFive";
                    break;
                case "3":
                    StopBit = "Two";
                    break;
                default:
                    StopBit = "One";
                    break;
            }

            string prn_speed = 数据行["prn_speed"].ToString();

            #region 拼装配置
            // PrinterType "1" builds the serial string; port 3 at 9600 baud, for example, begins
            // "Com=COM3,Baudrate=BaudRate_9600". Any value other than "0" or "1" builds the
            // network string, with the trimmed IP and a fixed port of 9100.
            if (PrinterType == "0")
            {
                throw new NotSupportedException("不支持驱动打印机");
            }
            else if (PrinterType == "1")
                return "Com=COM" + Port + ",Baudrate=BaudRate_" + BaudRate + ",Parity=" + Parity + ",SerialPortDatabits=" + SerialPortDatabits
                    + ",StopBits=" + StopBit + ",Handshake=" + Handshake + ",WaitTime=1000,Speed=" + prn_speed;
            else
                return "IP=" + (IPAdress ?? "").Trim() + ",Port=9100,WaitTime=1000,Speed=" + prn_speed;
            #endregion
            #endregion
        }


    }
}
