/*
 * Converts between hexadecimal text and bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public static class HexBytes
    {
        /// <summary>
        /// Removes spaces, then parses each pair of characters as base 16, so "0A FF" gives {10,
        /// 255}. An odd character count makes the last Substring run past the end and throw.
        /// </summary>
        public static byte[] HexToByte(string msg)
        {
            msg = msg.Replace(" ", "");
            byte[] comBuffer = new byte[msg.Length / 2];
            for (int i = 0; i < msg.Length; i += 2)
                comBuffer[(i / 2)] = (byte)Convert.ToByte(msg.Substring(i, 2), 16);
            return comBuffer;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits plus a space, so {10, 255} gives "0A FF "
        /// with a trailing space.
        /// </summary>
        public static string ByteToHex(byte[] comByte)
        {
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
            {
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));//自动对齐坐标
            }
            return builder.ToString().ToUpper();
        }

    }
}
