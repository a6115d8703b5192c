using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 菜品大类赠送积分规则
    /// </summary>
    [Serializable]
    public class DishSeriesPointCalcModel
    {
        /// <summary>
        /// 会员类型编码
        /// </summary>
        public string MemberTypeNo { get; set; }

        /// <summary>
        /// 菜品大类编码
        /// </summary>
        public string SeriesNo { get; set; }

        /// <summary>
        /// 菜品父大类编码
        /// </summary>
        public string ParentSeriesNo { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public int Point { get; set; }
    }
}
