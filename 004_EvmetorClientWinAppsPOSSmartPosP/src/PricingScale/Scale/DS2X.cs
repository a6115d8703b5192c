/*
 * Asks the scale for a reading by writing "#05\r", then blocks on ReadLine until a reply line
 * arrives. The reply must have a fixed layout: a 0x04 byte at index 14 and a seven-character
 * weight from index 3. A line starting with 0x01 fails with an empty message, and a line starting
 * with "F" is reported as overflow. SetWeight writes a fixed five-byte command and returns true
 * without reading any reply.
 */
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(DS2X)计价秤
    /// </summary>
    public class DS2X : Base.BalanceBase
    {
        public DS2X()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "顶尖(DS2X)";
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
            byte[] Char1 = new byte[] { 0x01 };
            byte[] Char4 = new byte[] { 0x04 };
            
            this._portCom.Write("#05\r");
            
            // ReadLine waits for the port's newline. If the port's read timeout expires first, the
            // TimeoutException is not caught here and reaches the caller.
            strTemp = _portCom.ReadLine();
            if (strTemp.Length > 0 && strTemp.Substring(0, 1) == Encoding.ASCII.GetString(Char1))
            {
                // This failure leaves retmsg empty, so callers see false with no message.
                return false;
            }
            // Only lines longer than 15 characters get past this test, which keeps index 14 and
            // the weight range (indexes 3 to 9) in bounds.
            if (strTemp.Length >= 10 && strTemp.Length > 15 && strTemp.Substring(14, 1) == Encoding.ASCII.GetString(Char4))
            {
                if (strTemp.Substring(0, 1) == "F")
                {
                    retmsg = "重量溢出！" + strTemp;
                    return false;
                }
                strTemp = strTemp.Substring(3, 7);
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
            // The bytes are written as they stand, and true is returned whether or not the scale
            // acts on them.
            byte[] Data = new byte[] { 0x3C, 0x54, 0x4B, 0x3E, 0x09 };
            this._portCom.Write(Data, 0, Data.Length);
            return true;
        }
    }
}
