/*
 * Reads whatever is in the serial buffer after waiting ResponseTime. The whole buffer is rejected
 * if it contains "%", "tj" or "hj", or any '-'. Otherwise the last "ST,GS," frame is used and
 * marked stable, and if there is none, the last "US,GS," frame is used. The first number inside
 * the chosen frame is parsed as the weight. All the regexes are built again on each call.
 */
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 台衡JSC-AHW-15-D计价秤称的获取函数
    /// 返回值格式ST,NET,-       0.016kg
    /// </summary>
    public class JSCAHW15D : Base.BalanceBase
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public JSCAHW15D()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "台衡JSC-AHW-15-D";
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
            durableFlag = false;
            decValue = 0m;
            retmsg = "";

            // Example: "ST,GS,   1.250," matches, because the pattern allows spaces after the
            // comma and needs a comma after the number.
            Regex regRealValue = new Regex(@"ST,GS,\s*\d+.\d+,");
            Regex regMutativeValue = new Regex(@"US,GS,\s*\d+.\d+,");
            Regex regValue = new Regex(@"\d+.\d+");
            Regex regGJ_Per_TJData = new Regex("%|tj|hj");
            // Any '-' anywhere in the buffer fails with the load message, so no frame containing a
            // minus sign is ever parsed.
            Regex regOwe = new Regex("-");

            string strTemp = "";
            Thread.Sleep(ResponseTime);

            strTemp = _portCom.ReadExisting();

            if (string.IsNullOrEmpty(strTemp))
            {
                retmsg = "未取到数据";
                return false;
            }
            if (regGJ_Per_TJData.IsMatch(strTemp))
            {
                retmsg = "未知数据！";
                return false;
            }
            if (regOwe.IsMatch(strTemp))
            {
                retmsg = "负载";
                return false;
            }

            string strValue = string.Empty;

            // The last match is the most recent reading when several frames have queued up.
            MatchCollection mcReal = regRealValue.Matches(strTemp);
            if (mcReal != null && mcReal.Count > 0)
            {
                strValue = mcReal[mcReal.Count - 1].Value;

                durableFlag = true;
            }
            else
            {
                MatchCollection mcMutative = regMutativeValue.Matches(strTemp);
                if (mcMutative != null && mcMutative.Count > 0)
                {
                    strValue = mcMutative[mcMutative.Count - 1].Value;
                }
            }
            if (!string.IsNullOrEmpty(strValue))
            {
                Match match = regValue.Match(strValue);
                if (match.Success && decimal.TryParse(match.Value, out decValue))
                {
                    return true;
                }
            }
            // durableFlag is cleared again here because a stable frame whose number fails to parse
            // also ends up on this path.
            durableFlag = false;
            retmsg = "未知数据！";
            return false;
        }
    }
}
