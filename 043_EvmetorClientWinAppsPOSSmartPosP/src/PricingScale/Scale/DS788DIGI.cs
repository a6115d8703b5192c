/*
 * Reads a weight from a serial scale that sends newline-terminated frames. It sends no request: it
 * waits ResponseTime and parses what has arrived. A leading "1" marks overflow, and every read
 * error becomes the same retry message.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 寺岗DS-788 DIGI
    /// </summary>
    public class DS788DIGI : Base.BalanceBase
    {
        [DllImport("pos_ad_dll_stdcall.dll")]
        static extern long read_standard(ref string sb);

        public DS788DIGI()
        {

        }

        public override string GetName()
        {
            return "寺岗DS-788 DIGI";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0.0M;
            retmsg = "";

            string tempStr;
            tempStr = "";

            Thread.Sleep(ResponseTime);
            // A closed port returns false with an empty message. Any exception from the read
            // returns false with the retry message.
            try
            {
                if (!_portCom.IsOpen)
                {
                    return false;
                }
                tempStr = _portCom.ReadExisting();
            }
            catch (System.InvalidOperationException)
            {
                retmsg = "未取到数据！请重试！";
                return false;
            }
            catch (TimeoutException)
            {
                retmsg = "未取到数据！请重试！";
                return false;
            }
            catch (Exception)
            {
                retmsg = "未取到数据！请重试！";
                return false;
            }

            // A reply shorter than nine characters that has a newline after its first character is
            // rejected with the retry message.
            if (tempStr.Length < 9 && tempStr.IndexOf("\n") > 0)
            {
                retmsg = "未取到数据！请重试！";
                return false;
            }

            if (tempStr.Length > 0 && tempStr.IndexOf("\n") >= 8)
            {
                // Takes the nine characters ending at the last newline, meaning the newest
                // complete frame, and keeps its first seven as the weight.
                tempStr = tempStr.Substring(tempStr.LastIndexOf("\n") - 8, 9);
                tempStr = tempStr.Substring(0, 7);

                // A leading "1" in the seven-character field is treated as overflow.
                if (tempStr.Substring(0, 1) == "1")
                {
                    retmsg = "重量溢出！" + tempStr;
                    return false;
                }

                if (!Decimal.TryParse(tempStr, out decValue))
                {
                    retmsg = "未知数据！" + tempStr;
                    return false;
                }

                durableFlag = true;
                return true;
            }
            // Reached when the first newline comes before index 8 or there is no newline at all.
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
