/*
 * Sends a one-byte request to a serial scale, logs the raw reply, and takes the first number with
 * one to three integer digits and three decimals from any reply longer than 14 characters. SetTare
 * and SetZero write five-byte commands and return true without reading a reply.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(OS2CX)
    /// </summary>
    public class OS2CX : Base.BalanceBase
    {

        /// <summary>
        /// The leftmost match wins, so a minus sign is kept: "-0.250" matches through the second
        /// alternative. The '.' matches any character.
        /// </summary>
        static Regex regex = new Regex(@"\d{1,3}.\d{3}|[-]\d{1,3}.\d{3}");

        public OS2CX()
        {

        }

        public override string GetName()
        {
            return "顶尖(OS2CX)";
        }

        public override bool GetData(ref decimal decValue,ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0.0M;
            retmsg = "";

            string tempStr = "";
            DateTime WeighTimer = DateTime.Now;
            byte[] responseCommond = { 0x11 };//重量请求命令
            if (!_portCom.IsOpen)
            {
                return false;
            }
            _portCom.Write(responseCommond, 0, responseCommond.Length);
            _portCom.DtrEnable = true;
            Thread.Sleep(ResponseTime);
            // The port is checked again after the wait, before reading.
            if (!_portCom.IsOpen)
            {
                return false;
            }
            tempStr = _portCom.ReadExisting();
            GLog.Instance.WriteLog("获取"+GetName()+"串口数据："+tempStr,GLogEnum.Machine);

            if (tempStr.Length > 14)
            {
                // When nothing matches, Value is an empty string, which fails the parse and
                // produces the unknown-data message with nothing appended.
                var match = regex.Match(tempStr);
                tempStr = match.Value;
                if (tempStr.StartsWith("F"))
                {
                    retmsg = "重量溢出！" + tempStr;
                    return false;
                }

                if (!Decimal.TryParse(tempStr, out decValue))
                {
                    retmsg = "未知数据！" + tempStr;
                    return false;
                }
                durableFlag= true;
                return true;
            }
            // Replies of 14 characters or fewer are treated as a timeout.
            retmsg = "超时,未取到数据！";
            return false;
        }

        public override bool SetTare()
        {
            byte[] requestTare = { 0x3c, 0x54, 0x4b, 0x3e, 0x09 };//去皮命令
            _portCom.Write(requestTare, 0, requestTare.Length);
            return true;
        }

        public override bool SetZero()
        {
            byte[] requestTare = { 0x3c, 0x5a, 0x4b, 0x3e, 0x09 };//归零命令
            // Like SetTare, this writes a fixed command and reports success as soon as the write
            // completes.
            _portCom.Write(requestTare, 0, requestTare.Length);
            return true;
        }
    }
}
