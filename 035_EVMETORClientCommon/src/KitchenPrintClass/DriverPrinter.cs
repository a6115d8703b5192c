/*
 * Prints through an installed Windows printer by passing command lists to a DriverUtil built from
 * the printer name. Print cuts the list into sheets at each "初始化打印机" command that follows the
 * first item. It hands each sheet to the device and pauses 200 ms between sheets. Open and Close
 * only forward to the device's OpenPort and ClosePort.
 */
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Middleware;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 表示驱动打印机的打印类。
    /// </summary>
    public class DriverPrinter : Printer
    {

        /// <summary>
        /// Passes 0 as the base wait time. Connection is the bare printer name that PrinterFactory
        /// extracts from the Print key.
        /// </summary>
        public DriverPrinter(string Connection, string projectid, int printspeed)
            : base(0, printspeed, projectid)
        {
            util = new EVMETOR.Client.Common.KitchenPrintClass.DriverUtil(Connection);
        }

        private IDev util;



        /// <summary>
        /// 打开打印机。
        /// </summary>
        public override void Open()
        {
            util.OpenPort();
        }

        /// <summary>
        /// 关闭打印机。
        /// </summary>
        public override void Close()
        {
            util.ClosePort();
        }

        /// <summary>
        /// 发送命令指令 到打印机。
        /// </summary>
        public override bool Print(List<PirntCommands> Content)
        {
            try
            {
                List<PirntCommands> 一张的打印内容 = new List<PirntCommands>();
                int currentindex = 0;
                // Each outer pass collects one sheet, starting at currentindex and stopping at a
                // "初始化打印机" that is not the sheet's first item. For example, A, 初始化打印机, B, 初始化打印机,
                // C is sent as [A], then [初始化打印机, B], then [初始化打印机, C].
                while (currentindex < Content.Count)
                {
                    bool isfirst = false;
                    一张的打印内容.Clear();
                    for (int i = currentindex; i < Content.Count; i++)
                    {
                        if (Content[i].Command == "初始化打印机" && isfirst) break;

                        一张的打印内容.Add(Content[currentindex]);
                        isfirst = true;
                        currentindex++;
                    }

                    util.PrinterData(一张的打印内容);
                    System.Threading.Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with a timestamp and then rethrown, so a failure reaches the
                // caller as an exception rather than as false.
                Logger.WriteKitchenPrintLogs(string.Format("时间：{0},打印中出现错误：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message));
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Reports ready without consulting the state machine that the base IsPrint uses.
        /// </summary>
        public override bool IsPrint()
        {
            return true;

        }

        public override void 打印中的自检()
        {

        }
    }
}
