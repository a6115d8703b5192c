/*
 * Writes a one-byte request, waits ResponseTime, and searches the reply for the header bytes 0x02
 * 0x20. The six characters after the first header are parsed as the weight. durableFlag becomes
 * true only when that parse succeeds, and it stays false on every failure path.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    ///FoxIII 称的获取函数
    /// </summary>
    public class Fox_III : Base.BalanceBase
    {
        public Fox_III()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "台衡FoxIII计价秤";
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
            decValue = 0m;
            retmsg = string.Empty;
            durableFlag = false;
            string strTemp = "";
            byte[] cmd2 = new byte[] { 0x50 };
            _portCom.Write(cmd2, 0, 1);
            Thread.Sleep(ResponseTime);
            strTemp = _portCom.ReadExisting();
            byte[] dat2 = new byte[] { 0x02, 0x20 };
            int headerIndex = strTemp.IndexOf(Encoding.ASCII.GetString(dat2));
            // headerIndex + 8 <= Length makes sure the two header characters and the six weight
            // characters are all present. Example: a header at index 3 needs a reply at least 11
            // characters long.
            if (strTemp.Length >= 7 && headerIndex >= 0 && headerIndex + 8 <= strTemp.Length)
            {
                // IndexOf finds the first header, so an earlier frame in the buffer is used before
                // a later one.
                strTemp = strTemp.Substring(headerIndex + 2, 6);
                if (!decimal.TryParse(strTemp, out decValue))
                {
                    retmsg = "未知数据！" + strTemp;
                    return false;
                }
                durableFlag = true;
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
