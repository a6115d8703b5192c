/*
 * Holds the connection settings handed to a channel's Open, with fields for network, Windows
 * printer, serial and parallel connections.
 */
using System.IO.Ports;
using MellaFen.Client.PrintDriver.Enum;

namespace MellaFen.Client.PrintDriver.Param
{
    /// <summary>
    /// PrinterDriver's constructor reads PrinterType to pick the channel class. PrintImage and
    /// DocumentPrint act only for WIN and need a non-empty PrinterName. LptChannel passes LptName
    /// unchanged as the file name to CreateFile.
    /// </summary>
    public class ChannelInitParam
    {
        /// <summary>
        /// 打印机类型
        /// </summary>
        public PrinterTypeEnum PrinterType
        {
            get;
            set;
        }
        /// <summary>
        /// IP
        /// </summary>
        public string Ip
        {
            get;
            set;
        }
        /// <summary>
        /// Port
        /// </summary>
        public int Port
        {
            get;
            set;
        }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName
        {
            get;
            set;
        }
        /// <summary>
        /// 串口序号
        /// </summary>
        public int PortNum
        {
            get;
            set;
        }
        /// <summary>
        /// 串口参数-波特率
        /// </summary>
        public int BaudRate
        {
            get;
            set;
        }
        /// <summary>
        /// 串口参数-奇偶检验位
        /// </summary>
        public char Parity
        {
            get;
            set;
        }
        /// <summary>
        /// 串口参数-数据位
        /// </summary>
        public byte ByteSize
        {
            get;
            set;
        }
        /// <summary>
        /// 串口参数-停止位
        /// </summary>
        public byte StopBits
        {
            get;
            set;
        }
        /// <summary>
        /// 并口名称
        /// </summary>
        public string LptName
        {
            get;
            set;
        }
        public ChannelInitParam() { }
    }
}
