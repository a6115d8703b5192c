/*
 * Queries item print regions from the local database only. Each call creates a new
 * ItemRegionalDao.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.RegionalPrint
{
    /// <summary>
    /// 商品区域-代理-本地
    /// </summary>
    public class ItemRegionalProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemRegionalProxy()
        {
        }

        /// <summary>
        /// 查询商品区域
        /// </summary>
        public SQLResult<List<ItemRegionalData>> Select(ItemRegionalQuery _query)
        {
            // The query passes through unchanged, and no tenant or branch values are filled in.
            return new ItemRegionalDao().Select(_query);
        }
    }
}
