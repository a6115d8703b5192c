using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Model
{
    public class SystemOrderData
    {
        /// <summary>
        /// 交易单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal TradeAmount { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }

        public DateTime Operdate { get; set; }
    }
}
