/*
 * Supplies the list of order sources from values fixed in code, reads no data store, and ignores
 * the query passed to Select. GetData builds a new list on every call, and SysEnvironment.IsBaked
 * swaps one entry: when it is set, Id 70 follows Id 40, and when it is not, Id 50 follows the
 * first Id 60 entry. In both cases the list holds six entries.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderSource;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.OrderSource
{
    public class OrderSourceProxy 
    {
        public OrderSourceProxy()
        {
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="_orderSourceQuery"></param>
        /// <returns></returns>
        public SQLResult<List<OrderSourceData>> Select(OrderSourceQuery _orderSourceQuery)
        {
            return GetData();
        }
        public SQLResult<List<OrderSourceData>> GetData()
        {
            List<OrderSourceData> data = new List<OrderSourceData>();
            OrderSourceData item = new OrderSourceData() { OrderSourceId = 40, OrderSourceCode = "Wct", OrderSourceName = "扫码点餐" };
            data.Add(item);
            if (SysEnvironment.IsBaked)
            {
                item = new OrderSourceData() { OrderSourceId = 70, OrderSourceCode = "DGYD", OrderSourceName = "蛋糕预订" };
                data.Add(item);
            }
            item = new OrderSourceData() { OrderSourceId = 90, OrderSourceCode = "WSX", OrderSourceName = "思迅外卖" };
            data.Add(item);
            item = new OrderSourceData() { OrderSourceId = 60, OrderSourceCode = "WTA", OrderSourceName = "微外卖" };
            data.Add(item);
            if (!SysEnvironment.IsBaked)
            {
                item = new OrderSourceData() { OrderSourceId = 50, OrderSourceCode = "CandaoMeituan", OrderSourceName = "餐道" };
                data.Add(item);
            }
            
            // This entry shares OrderSourceId 60 with the earlier one, so only the code and the
            // name tell the two apart.
            item = new OrderSourceData() { OrderSourceId = 60, OrderSourceCode = "YCDD", OrderSourceName = "支付异常" };
            data.Add(item);

            item = new OrderSourceData() { OrderSourceId = 80, OrderSourceCode = "MDYC", OrderSourceName = "门店异常" };
            data.Add(item);
            // Only Data is filled in, and no error message is set here.
            SQLResult<List<OrderSourceData>> result = new SQLResult<List<OrderSourceData>>() { Data = data };
            return result;
        }
    }
}
