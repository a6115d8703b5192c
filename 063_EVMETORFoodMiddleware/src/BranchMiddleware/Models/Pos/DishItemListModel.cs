using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// 菜肴明细记录--对接包厢的挂账跳转传参使用，这边没有实际使用
    /// </summary>
    [Serializable]
    public class DishItemListModel
    {
        public int int_id { get; set; } //菜肴记录编号
        public string TicketNo { get; set; }//代金券用的
        /// <summary>
        /// Voucher lines are set to not take part in discounts.
        /// </summary>
        public bool IsDiscount { get; set; } // 是否可参与折扣;  代金券不能打折
        public string DishNo { get; set; }
        public string VchDishname { get; set; }
        public string VchSpec { get; set; }
        /// <summary>
        /// 点菜数量
        /// </summary>
        public int CheckNum { get; set; }
        /// <summary>
        /// 折扣数量---备忘单的数量  计算的时候会有影响   代金券的时候只有一份 不参与会员折扣 
        /// </summary>
        public int DiscountNum { get; set; }
        /// <summary>
        /// 点菜价格
        /// </summary>
        public decimal NumMPrice { get; set; }

        /// <summary>
        /// 优惠状态
        /// </summary>
        public bool SuitStatus { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime DtOperdate { get; set; }

    }
}
