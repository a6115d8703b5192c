/*
 * Read-only access to order channels by id, by query and by page. Each call creates a new
 * OrderChannelDao and returns its result unchanged, with no state held between calls.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.OrderChannel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderChannel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.OrderChannel
{
    public class OrderChannelProxy
    {
        public OrderChannelProxy()
        {
        }
        public SQLResult<OrderChannelData> SelectById(OrderChannelQuery query)
        {
            return new OrderChannelDao().SelectById(query);
        }
        public SQLResult<List<OrderChannelData>> Select(OrderChannelQuery query)
        {
            return new OrderChannelDao().Select(query);
        }
        /// <summary>
        /// The paging arguments and the record-count flag are forwarded exactly as given, and no
        /// range checking happens here.
        /// </summary>
        public PaginationResult<List<OrderChannelData>> SelectPage(OrderChannelQuery query, int pageIndex, 
                                         int pageSize, bool isGetRecCount)
        {
            return new OrderChannelDao().SelectPage(query, pageIndex, pageSize, isGetRecCount);
        }

    }
}
