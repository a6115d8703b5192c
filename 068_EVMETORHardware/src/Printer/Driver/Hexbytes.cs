/*
 * Converts between byte arrays and space-separated hexadecimal text.
 */
using System.Linq;
using System.Text;

namespace EVMETOR.Hardware.Printer.Driver
{
    public static class HexBytes
    {
        /// <summary>
        /// 16进制转换成 Byte[]
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static byte[] HexToByte(string msg)
        {
            // Spaces are removed first, so "1B 40" and "1B40" both give {0x1B, 0x40}. An odd digit
            // count makes the last Substring throw.
            msg=msg.Replace(" ", "");//去掉空格
            byte[] comBuf = new byte[msg.Length / 2];
            for (int i = 0; i < msg.Length; i += 2)
            {
                comBuf[i / 2] = System.Convert.ToByte(msg.Substring(i, 2), 16);
            }
            return comBuf;
        }

        /// <summary>
        /// 字节数组转16进制字符串
        /// </summary>
        /// <param name="comByte"></param>
        /// <returns></returns>
        public static string ByteToHex(byte[] comByte)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
            {
                // Each byte becomes two digits and a space, and the whole string is uppercased at
                // the end. {0x0A, 0xFF} gives "0A FF " with a trailing space.
                builder.Append(System.Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return builder.ToString().ToUpper();
        }
    }
}
