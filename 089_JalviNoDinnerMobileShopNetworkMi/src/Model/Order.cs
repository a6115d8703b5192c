using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 订单
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string Billno { get; set; }

        /// <summary>
        /// Order total, with payment flag and payment mode for it.
        /// </summary>
        public decimal Amount { get; set; }

        public string PayFlag { get; set; }

        public string PayMode { get; set; }

        /// <summary>
        /// Time the order was placed or last operated on.
        /// </summary>
        public DateTime Operdate { get; set; }

        /// <summary>
        /// 取餐号
        /// </summary>
        public string QuCanNo { get; set; }

        /// <summary>
        /// 厨房通知单据号
        /// </summary>
        public string FoodNo { get; set; }

        /// <summary>
        /// 退送餐状态
        /// T成功，其余失败
        /// </summary>
        public string retState { get; set; }

        /// <summary>
        /// 评论数 >0表示已经评论过了
        /// </summary>
        public int CommentId { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// Delivery address and order memo as plain text.
        /// </summary>
        public string AddRess { get; set; }

        public string Memo { get; set; }

        /// <summary>
        /// Starts as an empty list, so Dishes is not null on a new order; a JSON null can still
        /// replace it.
        /// </summary>
        public List<Dish> Dishes { get; set; } = new List<Dish>();






    }
}
