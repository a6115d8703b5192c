/*
 * Supplies order-source channel entries from a fixed list built in code rather than from storage.
 * Both public methods return the same four entries in a result whose error message is left unset,
 * so callers get a successful result on every call.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.OrderSource;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.OrderSource
{
    public class OrderSourceProxy
    {

        public OrderSourceProxy()
        { }

        /// <summary>
        /// 获取订单来源系统所有渠道信息
        /// </summary>
        /// <param name="_orderSourceQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<OrderSourceData>> Select(OrderSourceQuery _orderSourceQuery)
        {
            // The query argument is not read here; every call yields the list that GetData builds.
            return GetData();
        }

        /// <summary>
        /// 直接获取订单来源枚举值
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<OrderSourceData>> GetData()
        {
            // A new list is built on each call, so a caller that changes the returned entries does
            // not affect later calls. The ids come out in the order added below (40, 30, 50, 60),
            // not sorted.
            List<OrderSourceData> Values = new List<OrderSourceData>();
            OrderSourceData Item = new OrderSourceData() { OrderSourceId = 40, OrderSourceCode = "Wct", OrderSourceName = "扫码点餐", };
            Values.Add(Item);

            Item = new OrderSourceData() { OrderSourceId = 30, OrderSourceCode = "ELM", OrderSourceName = "饿了么", };
            Values.Add(Item);

            Item = new OrderSourceData() { OrderSourceId = 50, OrderSourceCode = "CandaoMeituan", OrderSourceName = "餐道", };
            Values.Add(Item);

            Item = new OrderSourceData() { OrderSourceId = 60, OrderSourceCode = "WTA", OrderSourceName = "微外卖", };
            Values.Add(Item);

            return new SQLResult<List<OrderSourceData>>()
            {
                Data = Values
            };
        }
    }
}
