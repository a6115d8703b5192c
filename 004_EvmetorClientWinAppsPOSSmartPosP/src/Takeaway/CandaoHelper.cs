/*
 * Reports whether the Candao takeaway integration is configured, from the "CandaoMeituanPoiId"
 * system parameter.
 */
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway
{
    public class CandaoHelper
    {
        public CandaoHelper()
        {

        }

        /// <summary>
        /// True only when that parameter holds a non-empty value.
        /// </summary>
        public static bool Enable
        {
            get
            {
                return !string.IsNullOrEmpty(CandaoHelper.PoiId);
            }
        }

        public static string PoiId
        {
            get
            {
                return SystemParmProxy.GetValue("CandaoMeituanPoiId", string.Empty);
            }
        }
    }
}
