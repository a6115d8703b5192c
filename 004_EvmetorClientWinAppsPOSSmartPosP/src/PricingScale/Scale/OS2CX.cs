/*
 * Writes a one-byte request, waits ResponseTime, and takes the first match of one to three digits,
 * any one character, and three digits from the reply as the weight. durableFlag is always set to
 * true. SetWeight writes a fixed five-byte command and returns true without reading any reply.
 */
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(OS2CX)计价秤对应实现类
    /// </summary>
    public class OS2CX : Base.BalanceBase
    {
        public OS2CX()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "顶尖(OS2CX)";
        }

        /// <summary>
        /// A static Regex is shared by all instances, and its matching methods are safe to call
        /// from several threads.
        /// </summary>
        static Regex regex=new Regex(@"\d{1,3}.\d{3}");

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
            byte[] kg = new byte[1] { 0x11 };
            _portCom.Write(kg, 0, kg.Length);
            _portCom.DtrEnable = true;
            Thread.Sleep(ResponseTime);
            strTemp = _portCom.ReadExisting();
            // A reply of 14 characters or fewer is treated as a timeout.
            if (strTemp.Length > 14)
            {
                // If nothing matches, Value is an empty string and the Substring(0, 1) below
                // throws ArgumentOutOfRangeException to the caller.
                strTemp = regex.Match(strTemp).Value;
                if (strTemp.Substring(0, 1) == "F")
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

        /// <summary>
        /// 打印数据
        /// </summary>
        /// <returns>成功或否</returns>
        public override bool SetWeight()
        {
            byte[] Data = new byte[] { 0x3C, 0x54, 0x4B, 0x3E, 0x09 };
            this._portCom.Write(Data, 0, Data.Length);
            return true;
        }

    }
}
