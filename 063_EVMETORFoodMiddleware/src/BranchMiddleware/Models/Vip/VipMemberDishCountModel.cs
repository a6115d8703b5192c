using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员优惠菜品计量
    /// </summary>
    [Serializable]
    public class VipMemberDishCountModel
    {
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string MemberTypeNo { set; get; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { set; get; }
        /// <summary>
        /// 指定规格
        /// </summary>
        public string Spec { set; get; }
        /// <summary>
        /// 是否计数
        /// </summary>
        public bool IsCounting { set; get; }
        /// <summary>
        /// 计数相关上限
        /// </summary>
        public decimal CountNum { set; get; }
        /// <summary>
        /// 是否计兑
        /// </summary>
        public bool IsExchanging { set; get; }
        /// <summary>
        /// /兑换数量
        /// </summary>
        public decimal ExchangeNum { set; get; }
    }
}
