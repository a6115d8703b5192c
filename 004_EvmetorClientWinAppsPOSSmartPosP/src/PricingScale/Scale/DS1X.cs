/*
 * Reads whatever the scale has already sent on the serial port, without writing a request, after
 * waiting ResponseTime. It looks for the first frame that starts with the bytes 0x01 0x02. The
 * seven characters starting three positions after that marker are the weight, and a leading "1" in
 * them is reported as overflow. durableFlag is always set to true.
 */
using System;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(DS1X)计价秤
    /// </summary>
    public class DS1X : Base.BalanceBase
    {
        public DS1X()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "顶尖(DS1X)";
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="decValue">当前值</param>
        /// <param name="retmsg">返回信息</param>
        /// <param name="durableFlag">称的数值是否稳定</param>
        /// <returns>成功或否</returns>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            decValue = 0m;
            retmsg = "";
            string strTemp = "";
            _portCom.DtrEnable = true;
            Thread.Sleep(ResponseTime);
            strTemp = _portCom.ReadExisting();
            byte[] Char1 = new byte[] { 0x01, 0x02 };
            // At least ten characters must follow from the marker on, so that Substring(3, 7)
            // stays in range. Example: with the marker at index 4, the text needs a length of at
            // least 14.
            if (strTemp.Length > 10 && strTemp.IndexOf(Encoding.ASCII.GetString(Char1)) >= 0 && strTemp.Length - strTemp.IndexOf(Encoding.ASCII.GetString(Char1)) >= 10)
            {
                // IndexOf finds the first marker, so when several frames are queued the oldest one
                // in the buffer is used.
                strTemp = strTemp.Substring(strTemp.IndexOf(Encoding.ASCII.GetString(Char1))).Substring(3, 7);
                if (strTemp.Substring(0, 1) == "1")
                {
                    retmsg = "重量溢出！" + strTemp;
                    return false;
                }
                if (!decimal.TryParse(strTemp, out decValue))
                {
                    retmsg = "未知数据！" + strTemp;
                    return false;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
