/*
 * Reads weight from a serial scale: writes a single request byte, waits ResponseTime, and takes
 * the text the scale returned. That text is logged and then matched with a regex for a signed
 * weight with three decimals. SetTare and SetZero write fixed byte sequences to the same port and
 * report success without reading any reply.
 */
using System.Text.RegularExpressions;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartLog;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale.Scale
{
    /// <summary>
    /// 顶尖(OS2X)
    /// </summary>
    public class OS2X: BalanceBase
    {

        /// <summary>
        /// 回去数据正则
        /// </summary>
        static Regex regex = new Regex(@"\d{1,3}.\d{3}|[-]\d{1,3}.\d{3}");
        public OS2X()
            : base()
        {

        }
        public override string GetName()
        {
            return "顶尖(OS2X)";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            // All outputs are reset first, so every early return leaves a zero, unstable weight,
            // and retmsg stays empty unless set below.
            durableFlag = false;

            decValue = 0;
            retmsg = "";
            string reBkData = "";
            byte[] b = new byte[] { 0x11 };
            // The IsOpen check comes before the write, so a closed port returns false instead of
            // failing inside Write.
            if (!_portCom.IsOpen)
            {
                return false;
            }
            _portCom.Write(b, 0, b.Length);
            // DTR is raised after the write. The thread then sleeps ResponseTime before reading
            // whatever has arrived.
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(this.ResponseTime);
            reBkData = _portCom.ReadExisting();
            GLog.Instance.WriteLog("获取" + GetName() + "串口数据：" + reBkData, GLogEnum.监听日志);
            // A reply of 14 characters or fewer is treated as a timeout.
            if (reBkData.Length > 14)
            {
                // Only the first match is kept. The pattern accepts a leading minus, so "-1.250"
                // is kept whole; text with no match becomes empty and is reported as unknown data.
                reBkData = regex.Match(reBkData).Value;
                if (reBkData.Length == 0)
                {
                    retmsg = "未知数据！" + reBkData;
                    return false;
                }
                string strTag = reBkData.Substring(0, 1);
                if (strTag == "F")
                {

                    retmsg = "重量溢出！" + reBkData;
                    return false;
                }
                else if (strTag == "S")
                {
                    retmsg = "稳定！" + reBkData;
                    durableFlag = true;
                    return true;
                }
                else if (strTag == "U")
                {

                    retmsg = "未稳定！" + reBkData;
                    return true;
                }
                else
                {
                    // A match that parses as a decimal becomes the weight and is flagged stable,
                    // so "1.250" gives 1.250.
                    if (!decimal.TryParse(reBkData, out decValue))
                    {
                        retmsg = "未知数据！" + reBkData;
                        return false;
                    }
                    durableFlag = true;
                    return true;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns></returns>
        public override bool SetTare()
        {
            // Neither command checks IsOpen, so on a closed port Write throws to the caller.
            byte[] b = new byte[] { 0x3c, 0x54, 0x4b, 0x3e, 0x9 };
            _portCom.Write(b, 0, b.Length);
            return true;
        }

        /// <summary>
        /// 置零
        /// </summary>
        /// <returns></returns>
        public override bool SetZero()
        {
            byte[] b = new byte[] { 0x3c, 0x5A, 0x4b, 0x3e, 0x9 };
            _portCom.Write(b, 0, b.Length);
            return true;
        }
    }
}
