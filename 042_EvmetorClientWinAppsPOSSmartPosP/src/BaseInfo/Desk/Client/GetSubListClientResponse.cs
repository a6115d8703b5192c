/*
 * Carries one page of desk subscription records together with the page count and total item count.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.Client
{
    public class GetSubListClientResponse
    {
        public int PageCounts { get; set; }
        public int ItemCounts { get; set; }
        public List<DeskSubData> data { get; set; }
    }
}
