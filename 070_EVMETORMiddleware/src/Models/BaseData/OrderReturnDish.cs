/*
 * One returned-dish row, keyed by bill, table, IntId and dish, that pairs the ordered quantity
 * with the returned quantity, the reason and the operator. The quantities are decimal, so
 * fractional portions are possible.
 */
using System;
namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 退菜明细表
    /// </summary>
    [Serializable]
    public class OrderReturnDish : BaseViewModel
    {
        public string BillNo { get; set; }
        public string TableNo { get; set; }
        public int IntId { get; set; }
        public string DishNo { get; set; }
        /// <summary>
        /// 订货数
        /// </summary>
        public decimal OrderQty { get; set; }
        /// <summary>
        /// 退菜数
        /// </summary>
        public decimal ReturnQty { get; set; }
        public string Reason { get; set; }
        public string OperId { get; set; }
    }
}
