/*
 * Holds the byte sequences a print driver can send (font size and bold, paper cut, beep, printer
 * initialisation, line feed, cash box, line spacing, print position, margin, print width and
 * several status requests) and builds such a sequence from a comma-separated list of decimal
 * numbers. Each command is a public instance field with its own array per object, so a caller can
 * replace any of them before handing the object to PrinterDriver. PrinterDriver reads
 * OpenCashBoxCmd's length when it chooses a driver for a WIN printer.
 */
using System;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Param
{
    public class PrintCmdParam
    {
        /// <summary>
        /// Splits on commas and parses each part with byte.TryParse, giving one slot per part; a
        /// part that is empty, non-numeric or outside 0–255 leaves 0 in its slot. For example
        /// "27,64" gives {27, 64} and "27,,300" gives {27, 0, 0}.
        /// </summary>
        public byte[] StrTobytArr(string cmd)
        {
            // Returned for null or empty input, so the caller gets a zero-length array rather than
            // null.
            byte[] bytCmd = new byte[] { };
            if (string.IsNullOrEmpty(cmd))
                return bytCmd;
            string[] arrCmd = cmd.Split(',');
            bytCmd = new byte[arrCmd.Length];
            for (int i = 0; i < arrCmd.Length; i++)
            {
                byte b = 0;
                // TryParse uses decimal digits and allows surrounding spaces, so "27, 64" still
                // parses, but a hex form such as "0x1B" gives 0.
                if (byte.TryParse(arrCmd[i], out b))
                    bytCmd[i] = b;
            }
            return bytCmd;
        }

        /// <summary>
        /// 设定正常字号命令
        /// </summary> 
        public byte[] FontSizeNormalCmd = new byte[] { 0x1D, 0x21, 0x00 };



        /// <summary>
        /// 加大字高命令
        /// </summary>
        public byte[] FontDoubleHeightCmd = new byte[] { 0x1D, 0x21, 0x01 };
        /// <summary>
        /// 加大字宽命令
        /// </summary>
        public byte[] FontDoubleWidthCmd = new byte[] { 0x1D, 0x21, 0x10 };
        /// <summary>
        /// 加粗命令
        /// </summary>
        public byte[] FontBoldNormalCmd = new byte[] { 0x1B, 0x21, 0x00 };
        /// <summary>
        /// Like every command here, a public field that a caller may overwrite for one instance
        /// only, for example with the result of StrTobytArr.
        /// </summary>
        public byte[] FontBoldCmd = new byte[] { 0x1B, 0x21, 0x08 };
        /// <summary>
        /// 切纸命令
        /// </summary>
        public byte[] CutPaperCmd = new byte[] { 0x1B, 0x69 };



        /// <summary>
        /// 打印响铃命令
        /// </summary>
        public byte[] BeepCmd = new byte[] { 0x1B, 0x42, 0x03, 0x01 };



        /// <summary>
        /// 初始化打印机命令
        /// </summary>
        public byte[] InitPrinterCom = new byte[] { 0x1b, 0x40 };



        /// <summary>
        /// A single-byte array, so it can be sent on its own, like the longer commands, wherever a
        /// byte[] command is expected.
        /// </summary>
        public byte[] NewLine = new byte[] { 0x0A };


        /// <summary>
        /// 打开钱箱命令
        /// </summary>
        public byte[] OpenCashBoxCmd = new byte[] { 0x1B, 0x70, 0x00, 0x80, 0x80 };



        /// <summary>
        /// 缩小行间距
        /// </summary>
        public byte[] WrapWidthsmallCmd = new byte[] { 0x1B, 0x33, 0x48 };


        /// <summary>
        /// 加大行间距
        /// </summary>
        public byte[] WrapWidthbigCmd = new byte[] { 0x1B, 0x33, 0x78 };


        /// <summary>
        /// 绝对打印位置
        /// </summary> 
        public byte[] SetAbsolutePrintPositionCmd = new byte[] { 0x1B, 0x24, 0x00, 0x00 };
        /// <summary>
        /// 设置左边距
        /// </summary>
        public byte[] SetLeftMarginCmd = new byte[] { 0x1D, 0x4C, 0x10, 0x00 };
        /// <summary>
        /// 设置纸张宽度
        /// </summary>
        public byte[] SePrintingAreaWidthCmd = new byte[] { 0x1D, 0x57, 0x70, 0x02 };

        public byte[] TransmitPrinterID = new byte[] { 0x1D, 0x49, 0x42 };

        /// <summary>
        /// 开启自动返回
        /// </summary>
        public byte[] EnableAutomaticStatusBack = new byte[] { 0x1D, 0x61, 0x04 };


        /// <summary>
        /// 关闭自动反馈
        /// </summary>
        public byte[] DisableAutomaticStatusBack = new byte[] { 0x1D, 0x61, 0x00 };


        /// <summary>
        /// The four status requests that follow differ only in their last byte.
        /// </summary>
        public byte[] RealtimePrinterStatus= new byte[] { 0x10, 0x04, 0x01 };


        public byte[] RealtimeOfflineStatus = new byte[] { 0x10, 0x04, 0x02 };


        public byte[] RealtimeErrorStatus = new byte[] { 0x10, 0x04, 0x03 };


        public byte[] RealtimePaperSensorStatus = new byte[] { 0x10, 0x04, 0x04 };


        public byte[] TransmitStatus = new byte[] { 0x1D, 0x72, 0x01 };
    }

}
