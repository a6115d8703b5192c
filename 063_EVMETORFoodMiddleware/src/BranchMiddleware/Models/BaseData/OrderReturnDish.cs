using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// One dish-return request on a bill. ReturnQty is kept separately from OrderQty.
    /// </summary>
    [Serializable]
    public class OrderReturnDish : BaseViewModel
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 台位
        /// </summary>
        public string TableNo { get; set; }
        /// <summary>
        /// intId
        /// </summary>
        public int IntId { get; set; }
        /// <summary>
        /// 菜品
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 账单数量
        /// </summary>
        public decimal OrderQty { get; set; }
        /// <summary>
        /// 退菜数量
        /// </summary>
        public decimal ReturnQty { get; set; }
        /// <summary>
        /// 退菜原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 当前操作员
        /// </summary>
        public string OperId { get; set; }
    }
}
