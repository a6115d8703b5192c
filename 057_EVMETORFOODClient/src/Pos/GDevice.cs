using System;
using EVMETOR.FOOD.Device;
using t_sys_pos_printer = EVMETOR.Renbenor.Model.t_sys_pos_printer;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// The till's devices, set up by GInit.InitDeviceParm from the zmbal3.ini device section:
    /// receipt printer, customer display, cash drawer and the PC scale.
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

        /// <summary>钱箱端口("NONE": 接在打印机上)及开钱箱指令</summary>
        public static string DrawPort = "NONE";
        public static string DrawInstruction = "";

        /// <summary>钱箱接在驱动板上, 及驱动板钱箱型号(11 或 0)</summary>
        public static bool IsBoardCashBox;
        public static int CashBoxType;

        /// <summary>Windows 驱动打印机也开钱箱</summary>
        public static bool IsWinPrtCashBox;

        /// <summary>PC秤(打印、钱箱、称重)</summary>
        public static EVMETOR.Balance.EvmetorBalanceFatory EvmetorBalanceFactory = new EVMETOR.Balance.EvmetorBalanceFatory();

        /// <summary>
        /// 开钱箱: through the PC scale when it carries the drawer; else the drawer command goes to
        /// the drawer's own serial port, or through the receipt printer when the drawer hangs on it
        /// (no drawer port, or the printer's port). A drive-board drawer has no driver in the tree,
        /// so nothing is sent for it.
        /// </summary>
        public static void OpenCash(string cashierNo)
        {
            if (EvmetorBalanceFactory != null && EvmetorBalanceFactory.IsPCCashBox)
            {
                EvmetorBalanceFactory.OpenCashBox();
                return;
            }
            if (IsBoardCashBox)
            {
                return;
            }
            byte[] cmd = new EVMETOR.Hardware.CashBox.CashBox().GetBytes(
                string.IsNullOrEmpty(DrawInstruction) ? "27,112,0,128,128" : DrawInstruction);

            if (DrawPort == "NONE" || DrawPort == PrinterPort)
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
}
