using System;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// The till's devices, set up by GInit.InitDeviceParm from the renbenor9.ini device section:
    /// receipt printer, customer display and cash drawer.
    /// </summary>
    public static class GDevice
    {
        /// <summary>小票打印机</summary>
        public static PosPrint PosPrinter = new PosPrint();

        /// <summary>打印机名称、端口及其设置行(t_sys_pos_printer)</summary>
        public static string PrinterName = "NONE";
        public static string PrinterPort = "NONE";
        public static t_sys_pos_printer PrintPortInfo;

        /// <summary>"1": 打印机可打汉字</summary>
        public static string HZPrinter = "1";

        /// <summary>客显(GInit closes it before reading its settings, so it is never null)</summary>
        public static CustDisplay PosDisplay = new CustDisplay();

        /// <summary>钱箱</summary>
        public static EVMETOR.Hardware.CashBox.CashBox PosCashBox;

        /// <summary>钱箱端口("NONE": 接在打印机上)、开钱箱指令及指令文件</summary>
        public static string DrawPort = "NONE";
        public static string DrawInstruction = "";
        public static string DrawerFile = "";

        /// <summary>Windows 驱动打印机也开钱箱</summary>
        public static bool IsWinPrtCashBox;

        /// <summary>
        /// 开钱箱: the drawer command (default 27,112,0,128,128) goes to the drawer's own serial
        /// port, or through the receipt printer when the drawer hangs on it (no drawer port, or
        /// the printer's port).
        /// </summary>
        public static void OpenCash(string cashierNo)
        {
            byte[] cmd = new EVMETOR.Hardware.CashBox.CashBox().GetBytes(
                string.IsNullOrEmpty(DrawInstruction) ? "27,112,0,128,128" : DrawInstruction);
            if (string.IsNullOrEmpty(DrawPort) || DrawPort == "NONE" || DrawPort == PrinterPort)
            {
                if (PosPrinter == null)
                {
                    return;
                }
                bool opened = PosPrinter.IsOpened;
                if (!opened && !PosPrinter.OpenPrinter(PrinterName, PrintPortInfo, PrinterPort))
                {
                    return;
                }
                PosPrinter.PrintOut(cmd);
                if (!opened)
                {
                    PosPrinter.ClosePrinter();
                }
                return;
            }
            if (DrawPort.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                var com = new EVMETOR.Hardware.Device.PortCom();
                if (com.Open(Convert.ToInt32(DrawPort.Substring(3))))
                {
                    com.Write(cmd);
                    com.Close();
                }
            }
        }
    }

    /// <summary>
    /// 储值卡操作日志(pos_savcards_log = 1 时记录), one dated line per entry in SavCardSLogFile.
    /// </summary>
    public static class GSavCardLog
    {
        public static bool IsRecordSavCardSLog;

        public static string SavCardSLogFile = "";

        public static void WriteSavCardSLog(string strLog)
        {
            if (string.IsNullOrEmpty(strLog) || string.IsNullOrEmpty(SavCardSLogFile))
            {
                return;
            }
            try
            {
                int slash = SavCardSLogFile.LastIndexOf("\\");
                string dir = slash > 0 ? SavCardSLogFile.Substring(0, slash) : "";
                if (dir != "" && !System.IO.Directory.Exists(dir))
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                System.IO.File.AppendAllText(SavCardSLogFile,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
