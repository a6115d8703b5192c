using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// Payment helpers of the pay screens. Only the pay mode list is here: the mobile and bank
    /// pay calls (MobilePay, MobileReturn, ICBCReturn) drive the payment clients, which stay out.
    /// </summary>
    public static class PaymentTool
    {
        /// <summary>
        /// The shop's pay modes that the till shows (IsVisible "true"), as the settings cache holds
        /// them.
        /// </summary>
        public static List<PayModeData> GetPayModeList()
        {
            return SystemParmProxy.payModeDataList.Where(x => x.IsVisible != null && x.IsVisible.ToLower() == "true").ToList();
        }
    }
}
