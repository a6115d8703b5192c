/*
 * Queries flavour-category print regions from the local database only. Each call creates a new
 * FlavorRegionalDao.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.RegionalPrint
{
    /// <summary>
    /// 口味分类区域-代理-本地
    /// </summary>
    public class FlavorRegionalProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FlavorRegionalProxy()
        {
        }

        /// <summary>
        /// 查询口味分类区域
        /// </summary>
        public SQLResult<List<FlavorRegionalData>> Select(FlavorRegionalQuery _query)
        {
            // The query is forwarded without adding defaults, and the DAO's result is returned as
            // is.
            return new FlavorRegionalDao().Select(_query);
        }
    }
}
