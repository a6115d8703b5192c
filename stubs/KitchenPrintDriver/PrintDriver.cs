// Stand-in for the kitchen printers' driver: the printer command set (打印机指令集合) and the state
// machine (打印机状态机) that the kitchen print classes load from a printer model's command files,
// and the commands (打印指令) and replies (返回状态) they build. The driver is not in the source and
// cannot be had here: the files name no command, so no command can be built, a printer's
// self-check finds no steps and fails, and the kitchen printers print nothing.
using System.Collections.Generic;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 打印机状态命令:步骤名、要发的命令、步骤命令
    /// </summary>
    public class PrinterStatusCommand
    {
        public string 步骤 { get; set; }
        public string 命令 { get; set; }
        public List<string> 步骤命令 { get; set; }
    }

    /// <summary>
    /// 打印机的一个返回状态
    /// </summary>
    public class 返回状态
    {
        public string 状态 { get; set; }
        public string 状态值 { get; set; }
        public string 类型 { get; set; }
    }

    /// <summary>
    /// 构建好的打印指令
    /// </summary>
    public class 打印指令
    {
        private readonly string _hex;

        public 打印指令(string hex)
        {
            _hex = hex ?? "";
        }

        public string 获取打印指令()
        {
            return _hex;
        }

        public byte[] 获取打印指令ToByte()
        {
            return new byte[0];
        }

        /// <summary>
        /// 返回字节对应的状态:没有驱动,认不出任何状态
        /// </summary>
        public List<返回状态> 获取当前状态(byte reply)
        {
            return null;
        }

        public List<返回状态> 获取当前状态(byte[] reply)
        {
            return null;
        }

        public bool 可以打印(List<返回状态> states)
        {
            return false;
        }
    }

    /// <summary>
    /// 打印机指令集合:没有驱动,不知道任何指令
    /// </summary>
    public class 打印机指令集合
    {
        public 打印机指令集合(string fileName)
        {
        }

        public string 获取打印指令(string name)
        {
            return "";
        }

        public bool Try构建打印指令(string name, object args, out 打印指令 command)
        {
            command = null;
            return false;
        }
    }

    /// <summary>
    /// 打印机状态机:没有驱动,没有命令序列
    /// </summary>
    public class 打印机状态机
    {
        public 打印机状态机(string fileName)
        {
            打印机命令序列 = new Dictionary<string, Queue<PrinterStatusCommand>>();
        }

        public Dictionary<string, Queue<PrinterStatusCommand>> 打印机命令序列 { get; private set; }

        public static PrinterStatusCommand 下一个打印命令(PrinterStatusCommand current, Queue<PrinterStatusCommand> commands, List<返回状态> states)
        {
            return null;
        }
    }

    /// <summary>
    /// 网口只用 9100 口(状态与打印同口)的打印机型号:没有驱动,不知道任何型号
    /// </summary>
    public class 网口只支持9100的打印机集合
    {
        public static readonly 网口只支持9100的打印机集合 Instance = new 网口只支持9100的打印机集合();

        public bool Find(string fileName)
        {
            return false;
        }
    }
}
