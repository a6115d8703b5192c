/*
 * Polls the scale up to three times: each attempt writes "eco000000" and reads one line, and the
 * method waits ResponseTime after each failed attempt. The weight is the text between index 6 and
 * "kg", with every character other than digits, '.' and '-' removed, then parsed. A read timeout
 * counts as a failed attempt instead of being raised.
 */
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 碧彩(ECO ASIA)计价秤(串口)
    /// </summary>
    public class ECOASIA : Base.BalanceBase
    {
        public ECOASIA()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "碧彩(ECO ASIA)计价秤(串口)";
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
            int iTryParse = 3;
            int iLocation = 0;
            System.Text.RegularExpressions.Regex regNum = new System.Text.RegularExpressions.Regex(@"[^0-9.\-]");
            do
            {
                _portCom.Write("eco000000");
                try
                {
                    strTemp = _portCom.ReadLine().Trim();
                }
                catch (System.TimeoutException)
                {
                    // A timeout leaves an empty string, and IndexOf then returns −1, which fails
                    // the test below.
                    strTemp = "";
                }
                iLocation = strTemp.IndexOf("kg");
                // "kg" must start after index 6 so that Substring(6, iLocation − 6) has a positive
                // length. Example: "kg" at index 12 yields the six characters at indexes 6 to 11.
                if (iLocation > 6)
                {
                    strTemp = strTemp.Substring(6, iLocation - 6);

                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        // Example: "+ 1.250" becomes "1.250", because the plus sign and the space
                        // are removed.
                        strTemp = regNum.Replace(strTemp, "");
                    }
                    // A parse failure falls through to the wait and then another request.
                    if (decimal.TryParse(strTemp.Trim(), out decValue))
                    {
                        return true;
                    }
                }
                Thread.Sleep(ResponseTime);
                iTryParse--;
            } while (iTryParse > 0);
            // Reached only after all three attempts fail.
            retmsg = "未取到数据！";
            return false;
        }
    }
}
