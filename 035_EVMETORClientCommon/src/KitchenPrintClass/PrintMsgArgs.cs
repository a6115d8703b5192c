/*
 * Holds one status message raised by Printer: its type, the sender name (which Printer fills with
 * its project id), the command name and content, the reported state and the time.
 */
using System;
using EVMETOR.Middleware;
using EVMETOR.Client.Common.KitchenPrintClass;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class PrintMsgArgs
    {
        public PrintMsgType ArgsType { get; set; }
        //打印机名称
        public string PrintName { get; set; }
        //打印命令的内容
        public string CommandContent { get; set; }
        //当前打印机的状态(打印机连接，打印机发送命令都会返回打印机的状态)
        public string CurrentState { get; set; }
        //发送命令的时间
        public DateTime ExecteTime { get; set; }
        //命令名称
        public string CommandName { get; set; }
    }
}
