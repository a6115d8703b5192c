namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 打印口(串口、网口、驱动)的共同操作
    /// </summary>
    public interface IDev
    {
        string DevName { get; }

        void OpenPort();

        void ClosePort();

        int WriteData(byte[] msg);

        int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime);

        void PrinterData(System.Collections.Generic.List<Printer.PirntCommands> 打印指令);
    }

    /// <summary>
    /// 打印消息类型
    /// </summary>
    public enum PrintMsgType
    {
        SendMsg,
        SendContent,
        StateMsg,
        ErrorMsg,
        ConnectErrorMsg,
        Unrecognized,
        SystemError,
        PrivateTaskMsg
    }

    /// <summary>
    /// 串口波特率(值即波特率)
    /// </summary>
    public enum SerialPortBaudRates
    {
        BaudRate_75 = 75,
        BaudRate_110 = 110,
        BaudRate_150 = 150,
        BaudRate_300 = 300,
        BaudRate_600 = 600,
        BaudRate_1200 = 1200,
        BaudRate_2400 = 2400,
        BaudRate_4800 = 4800,
        BaudRate_9600 = 9600,
        BaudRate_14400 = 14400,
        BaudRate_19200 = 19200,
        BaudRate_28800 = 28800,
        BaudRate_38400 = 38400,
        BaudRate_56000 = 56000,
        BaudRate_57600 = 57600,
        BaudRate_115200 = 115200
    }

    /// <summary>
    /// 串口数据位(值即位数)
    /// </summary>
    public enum SerialPortDatabits
    {
        FiveBits = 5,
        SixBits = 6,
        SevenBits = 7,
        EightBits = 8
    }

    public delegate void DataReceivedEventHandler(DataReceivedEventArgs e);

    public delegate void PrinterStateDel(PrintMsgArgs args);
}
