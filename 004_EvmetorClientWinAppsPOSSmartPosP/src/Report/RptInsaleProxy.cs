/*
 * Declares an empty report proxy with only a no-argument constructor and no other members.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Report;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Report
{
    public class RptInsaleProxy
    {
        public RptInsaleProxy()
        {
        }
    }
}
