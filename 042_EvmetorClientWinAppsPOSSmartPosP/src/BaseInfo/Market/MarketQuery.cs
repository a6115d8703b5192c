/*
 * Query for business time-slot settings that adds only a BranchId filter to BaseQuery; BranchId
 * defaults to 0.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Market
{
    /// <summary>
    /// 时段设置查询
    /// </summary>
    [System.Serializable()]
    public class MarketQuery : BaseQuery
    {
        public MarketQuery()
        {
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        /// <value></value>
        public long BranchId { get; set; }
    }
}
