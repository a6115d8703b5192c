/*
 * Reads weight from a serial scale: writes one request byte, waits ResponseTime, and takes six
 * characters of the reply as the weight.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale.Scale
{
    /// <summary>
    /// 中崎ZS-COM01
    /// </summary>
    public class ZS_COM01 : BalanceBase
    {
        public ZS_COM01()
            : base()
        {

        }
        public override string GetName()
        {
            return "中崎ZS-COM01";
        }




        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            byte[] b = new byte[] { 0x11 };
            // A closed port, or a reply of 14 characters or fewer, returns false. In both cases
            // retmsg is left as the caller passed it.
            if (!_portCom.IsOpen)
            {
                return false;
            }
            _portCom.Write(b, 0, b.Length);
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(this.ResponseTime);
            string reBkData = _portCom.ReadExisting();
            if (reBkData.Length > 14)
            {
                // Characters at indices 4 to 9 are the weight. Any value that parses is reported
                // as stable.
                reBkData = reBkData.Substring(4, 6);
                if (!decimal.TryParse(reBkData, out decValue))
                {
                    retmsg = "未知数据！" + reBkData;
                    return false;
                }
                durableFlag = true;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
