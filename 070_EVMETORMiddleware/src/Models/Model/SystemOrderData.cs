using System;

namespace EVMETOR.Middleware.Models.Model
{
    /// <summary>
    /// A settled order from the local system, used as the system side of payment reconciliation.
    /// </summary>
    public class SystemOrderData
    {
        /// <summary>
        /// 餐单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 结账实际付款
        /// </summary>
        public decimal TradeAmount { get; set; }
        /// <summary>
        /// 商户订单编号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime Operdate { get; set; }
    }
}
