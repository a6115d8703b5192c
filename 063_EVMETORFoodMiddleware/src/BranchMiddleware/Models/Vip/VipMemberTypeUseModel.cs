using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员类型使用门店表
    /// </summary>
    [Serializable]
    public class VipMemberTypeUseModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 是否分配
        /// </summary>
        public virtual string Flag { get; set; }
    }
}
