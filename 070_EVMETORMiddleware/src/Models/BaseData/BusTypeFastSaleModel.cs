using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 快餐业务类型定义
    /// </summary>
    [Serializable]
    public class BusTypeFastSaleModel : BaseViewModel
    {
        /// <summary>
        /// 早餐时间段-开始
        /// </summary>
        public virtual DateTime? BreakfastBegin { get; set; }

        /// <summary>
        /// 早餐时间段-结束
        /// </summary>
        public virtual DateTime? BreakfastEnd { get; set; }
        /// <summary>
        /// 早餐时间段-订餐菜品
        /// </summary>
        public virtual string BreakfastDishNameAndSpec { get; set; }
        /// <summary>
        /// 早餐时间段-订餐菜品
        /// </summary>
        public virtual string BreakfastDishNoAndSpec { get; set; }
        /// <summary>
        /// 中餐时间段-开始
        /// </summary>
        public virtual DateTime? LunchBegin { get; set; }

        /// <summary>
        /// 中餐时间段-结束
        /// </summary>
        public virtual DateTime? LunchEnd { get; set; }

        /// <summary>
        /// 中餐时间段-订餐菜品
        /// </summary>
        public virtual string LunchDishNameAndSpec { get; set; }
        /// <summary>
        /// 中餐时间段-订餐菜品
        /// </summary>
        public virtual string LunchDishNoAndSpec { get; set; }

        /// <summary>
        /// 晚餐时间段-开始
        /// </summary>
        public virtual DateTime? DinnerBegin { get; set; }

        /// <summary>
        /// 晚餐时间段-结束
        /// </summary>
        public virtual DateTime? DinnerEnd { get; set; }

        /// <summary>
        /// 晚餐时间段-订餐菜品
        /// </summary>
        public virtual string DinnerDishNameAndSpec { get; set; }
        /// <summary>
        /// 晚餐时间段-订餐菜品
        /// </summary>
        public virtual string DinnerDishNoAndSpec { get; set; }

        /// <summary>
        /// 会员卡消费限制
        /// </summary>
        public virtual string CardSpendingLimit { get; set; }
        /// <summary>
        /// 屏显标题
        /// </summary>
        public virtual string FastSaleTitle { get; set; }
    }
}
