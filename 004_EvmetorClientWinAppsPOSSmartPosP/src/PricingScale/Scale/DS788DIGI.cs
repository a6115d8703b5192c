/*
 * Reads whatever is in the serial buffer after waiting ResponseTime and takes the nine characters
 * that end at the last newline. The first seven of those are the weight, and a leading "1" is
 * reported as overflow. Any exception from the read, and any short frame, returns false with the
 * retry message. durableFlag is always set to true.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 寺岗DIGI计价秤
    /// </summary>
    public class DS788DIGI : Base.BalanceBase
    {
        #region Dll Methed

        [DllImport(@"pos_ad_dll_stdcall.dll")]
        private static extern long read_standard(ref string sb);


        #endregion

        public DS788DIGI()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "寺岗DS-788 DIGI";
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
            Thread.Sleep(ResponseTime);
            try
            {
                strTemp = _portCom.ReadExisting();
            }
            catch (InvalidOperationException)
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
            // A newline inside a reply shorter than nine characters means only part of a frame has
            // arrived.
            if (strTemp.Length < 9 && strTemp.IndexOf('\n') > 0)
            {
                retmsg = "未取到数据！请重试！";
                return false;
            }
            // Example: for 18 characters with newlines at indexes 8 and 17, the slice starts at 17
            // − 8 = 9 and covers indexes 9 to 17. Its first seven characters, indexes 9 to 15, are
            // the weight. The test checks the first newline, but the slice is taken around the
            // last one.
            if (strTemp.Length > 0 && strTemp.IndexOf('\n') >= 8)
            {
                strTemp = strTemp.Substring(strTemp.LastIndexOf('\n') - 8, 9);
                strTemp = strTemp.Substring(0, 7);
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
