/*
 * Carries order statistics for a query by business type. OrderTotal counts all, successful,
 * timed-out and other-exception orders for one branch and shop. The request names the business
 * type, a string date range, the shop and a query order type, and the response returns the
 * business type with a list of OrderTotal.
 */
using System.Collections.Generic;
using EVMETOR.Food.Branch.Core.BusinessRules;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    public class OrderTotal
    {
        public string Branch { get; set; }
        public string ShopId { get; set; }
        public int OrderTotalNum { get; set; }
        public int SucessOrderTotalNum { get; set; }
        public int TimeOutOrderTotalNum { get; set; }
        public int OtherExceptionOrderTotalNum { get; set; }
    }
    public class OrderTotalRequest
    {
        public string BusinessType { get; set; }
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string ShopId { get; set; }
        public string QueryOrderType { get; set; }

        public List<OrderTotal> OrderTotalList { get; set; }
   
    }
    public class OrderTotalResponse
    {
        public string BusinessType { get; set; }
        public List<OrderTotal> OrderTotalList { get; set; }
    }
}
