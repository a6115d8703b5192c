/*
 * Carries one page of an order list: page and item totals, the orders and an untyped extra
 * payload. All members are auto-properties, so data and ElmData stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan
{
    public class GetOrderListClientResponse
    {
        public GetOrderListClientResponse()
        {
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCounts
        {
            get; set;
        }
        /// <summary>
        /// 总条数
        /// </summary>
        public int ItemCounts
        {
            get; set;
        }
        /// <summary>
        /// 订单列表响应数据
        /// </summary>
        public List<TakeawayOrder> data
        {
            get; set;
        }
        /// <summary>
        /// 饿了么特有返回
        /// </summary>
        public Object ElmData { get; set; }
    }
}
