using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 储值赠券实体类
    /// </summary>
    [Serializable]
    public class MemberQueryDepositOther
    {
        /// <summary>
        /// 赠送储值优惠券实收金额
        /// </summary>
        public decimal realamount { get; set; }

        /// <summary>
        /// 赠送储值优惠券储值金额
        /// </summary>
        public decimal deposit { get; set; }

        /// <summary>
        /// 赠送储值优惠券赠送积分
        /// </summary>
        public decimal point { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }
}
