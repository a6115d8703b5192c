/*
 * Lists the printer communication modes as integer codes, and several names here share a value
 * with an earlier one.
 */
using System;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Enum
{
    /// <summary>
    /// 打印驱动通讯方式(stpye)
    /// </summary>
    public enum PrinterTypeEnum
    {
        NONE = 0,
        TCP = 1,
        BLUETOOTH = 2,
        COM = 3,
        LPT = 4,
        WIN = 5,//03版win打印机驱动
        YTJ = 6,//深圳一体机驱动
        SELF_YTJ = YTJ,
        PDFPrint = 7,
        IMAGE = 8,//只收集打印内容(GetPrintList),不送打印机
        /// <summary>
        /// Equal to WIN (5), so a stored value cannot tell WIN, WINIO and Netrworkprinter apart.
        /// </summary>
        WINIO = WIN,
        Netrworkprinter = WIN,//按名称打开的网络共享驱动打印机(厨打重试提示显示其名称,其它显示IP)
    }
}
