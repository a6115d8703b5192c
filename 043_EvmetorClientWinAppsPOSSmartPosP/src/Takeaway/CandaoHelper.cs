/*
 * Reads the takeaway store ID from the "CandaoMeituanPoiId" system parameter and treats the
 * integration as enabled whenever that ID is set; each property access calls
 * SystemParmProxy.GetValue again.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    public class CandaoHelper
    {
        public static bool Enable
        {
            get
            {
                // When the parameter is missing, PoiId returns the empty default, so Enable is
                // false.
                return !string.IsNullOrEmpty(PoiId);
            }
        }

        /// <summary>
        /// 外卖平台POI店铺ID
        /// </summary>
        public static string PoiId
        {
            get { return SystemParmProxy.GetValue("CandaoMeituanPoiId", string.Empty); }
        }
    }
}
