/*
 * Reads the weight from a scale by sending one request byte, waiting 200 ms and taking all text
 * the port holds. The reply must be at least 22 characters and contain an LF CR pair. It is split
 * into lines, and the last line of exactly 20 characters supplies the weight.
 */
using System;
using System.IO.Ports;
using System.Threading;
namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 凯士秤
    /// </summary>
    public class PR_PLUSOLD : BalanceBase
    {

        public override string GetName()
        {
            return "凯士(PR-PLUS)";
        }

        /// <summary>
        /// Static, so every instance writes the same one-byte request.
        /// </summary>
        private static byte[] outbyte = new byte[] { (byte)0x61 };

        private char[] flag = new char[] { '\n', '\r' };
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string readValue = string.Empty;
            try
            {
                _portCom.Write(outbyte, 0, 1);
                Thread.Sleep(200);
                readValue = _portCom.ReadExisting();
                if (readValue.Length < 22 || readValue.IndexOf("\n\r") < 0)
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
                String[] Values = readValue.Split(flag);
                readValue = string.Empty;
                // Splitting on both LF and CR leaves empty pieces between them, which the length
                // test skips. Scanning backwards picks the newest complete line.
                for (int i = Values.Length - 1; i > -1; i--)
                {
                    if (Values[i].Length == 20)
                    {
                        // The first six characters, trimmed, are read as thousandths, e.g. "
                        // 1250" gives 1.25.
                        readValue = Values[i].Substring(0, 6).Trim();
                        break;
                    }
                }
                if (string.IsNullOrEmpty(readValue))
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
                if (!decimal.TryParse(readValue, out decValue))
                {
                    retmsg = "未知数据！" + readValue;
                    return false;
                }
                decValue = decValue / 1000;
                return true;
            }
            catch (Exception)
            {
                // Any exception from writing or reading the port ends here and is returned as a
                // read failure instead of propagating.
                retmsg = "PR_PLUS  读取重量失败！";
                return false;
            }
        }
    }
}
