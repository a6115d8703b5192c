using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// Marked serializable so the move request can be copied or stored as a whole, dish list
    /// included.
    /// </summary>
    [Serializable]
    public class BatchChangeDishModel
    {
        /// <summary>
        /// 原始餐位列
        /// </summary>
        public string originalTableNo { get; set; }

        /// <summary>
        /// 原始餐位唯一码
        /// </summary>
        public string OriginalWayNo { get; set; }

        /// <summary>
        /// 原始单码
        /// </summary>
        public string OriginalBillNo { get; set; }

        /// <summary>
        /// 目标餐位列
        /// </summary>
        public string NewTableNo { get; set; }

        /// <summary>
        /// 目标餐位唯一码
        /// </summary>
        public string NewWayNo { get; set; }

        /// <summary>
        /// 目标单码
        /// </summary>
        public string NewBillNo { get; set; }

        /// <summary>
        /// 菜品行唯一码
        /// </summary>
        public string uuid { get; set; }

        /// <summary>
        /// 操作员Id
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 菜品集合
        /// </summary>
        public List<Model.CartOrderDishModel>  Dishes { get; set; }

    }
}
