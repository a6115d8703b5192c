using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 充值赠送实体类
    /// </summary>
    [Serializable]
    public class MemberQueryDepositPresent
    {
        /// <summary>
        /// 赠送实收
        /// </summary>
        public decimal realamount { get; set; }

        /// <summary>
        /// 赠送储值
        /// </summary>
        public decimal deposit { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal point { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }
}
