/*
 * Supplies the byte sequences that PrinterDriver writes for font size, bold, cutting, beeping,
 * initialisation, new line and the cash drawer. Also holds a parser that turns a comma-separated
 * list of decimal numbers into bytes.
 */
using System;

namespace MellaFen.Client.PrintDriver.Param
{
    // 打印机命令
    public class PrintCmdParam
    {
        /// <summary>
        /// Each comma-separated field becomes one byte, and a field that is not a decimal 0 to 255
        /// stays 0. For example, "27,64" gives {27, 64}, "27,x" gives {27, 0}, and null or empty
        /// gives an empty array.
        /// </summary>
        public byte[] StrTobytArr(string cmd)
        {
            byte[] bytes = new byte[] { };
            if (string.IsNullOrEmpty(cmd))
            {
                return bytes;
            }
            string[] strArry = cmd.Split(',');
            bytes = new byte[strArry.Length];
            for (int i = 0; i < strArry.Length; i++)
            {
                Byte tmp = 0;
                if (Byte.TryParse(strArry[i], out tmp))
                {
                    bytes[i] = tmp;
                }
            }
            return bytes;
        }
        // 字体大小模式
        public byte[] FontSizeNormalCmd = new byte[] { 29, 33, 0x00 };
        // 字体放大模式，高
        public byte[] FontDoubleHeightCmd = new byte[] { 29, 33, 0x01 };
        // 字体放大模式，宽
        public byte[] FontDoubleWidthCmd = new byte[] { 29, 33, 0x10 };
        // 字体粗细模式
        public byte[] FontBoldNormalCmd = new byte[] { 27, 33, 0x00 };
        // 字体粗细模式
        public byte[] FontBoldCmd = new byte[] { 27, 33, 0x08 };
        // 切纸命令
        public byte[] CutPaperCmd = new byte[] { 0x1B, 0x69 };
        // 喇叭命令
        public byte[] BeepCmd = new byte[] { 0x1B, 0x42, 0x01, 0x05 };
        // 打印机初始化命令
        public byte[] InitPrinterCom = new byte[] { 27, 64 };
        // 换行打印
        public byte[] NewLine = new byte[] { 0x0A };
        // 打开钱箱
        public byte[] OpenCashBoxCmd = new byte[] { 27, 112, 0, 128, 128 };
    }
}
