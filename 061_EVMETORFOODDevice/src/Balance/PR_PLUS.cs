/*
 * Reads a weight from a PR-PLUS scale over the serial port held by the base class. GetData sends a
 * one-byte request, waits 200 ms, reads whatever has arrived and takes the weight from the newest
 * complete frame. Every failure returns false with a message in retmsg and decValue at 0.
 */
using System;
using System.Threading;
using System.IO.Ports;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// PR-PLUS 系列 适用通用凯士电子秤
    /// </summary>
    public class PR_PLUS : BalanceBase
    {
        public override string GetName()
        {
            return "凯士(PR-PLUS)";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string str = string.Empty;
            try
            {
                _portCom.Write(outbyte, 0, 1);//发送指令
                Thread.Sleep(200);
                str = _portCom.ReadExisting();
                // Fewer than 25 characters, or no "\n\r" pair, means no complete frame has arrived
                // yet.
                if (str.Length < 25 || str.IndexOf(flag2) < 0)
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
                // Splitting on both characters leaves empty entries between them. Only entries of
                // exactly 23 characters count as frames, and the backward scan makes the most
                // recent frame win.
                string[] split = str.Split(flag);
                str = string.Empty;//调用复位
                for (int i = split.Length - 1; i > -1; i--)//从后往前查找
                {
                    if (split[i].Length == 23)
                    {
                        // The weight is the first 6 characters of the frame, trimmed.
                        // decimal.TryParse below parses them with the current culture.
                        str = split[i].Substring(0, 6).Trim();//取重量值
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    retmsg = "未取到数据！请重试！";
                    return false;
                }
                if (!decimal.TryParse(str, out decValue))
                {
                    retmsg = "未知数据！" + str;
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                retmsg = "PR_PLUS  读取重量失败！";
                return false;
            }
        }

        private static byte[] outbyte = new byte[] { 0x61 };

        private char[] flag = new char[] { '\n', '\r' };
        private string flag2 = '\n'.ToString() + '\r'.ToString();
    }
   
}
