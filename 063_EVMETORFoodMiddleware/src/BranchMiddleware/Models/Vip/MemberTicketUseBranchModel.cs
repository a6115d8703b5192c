using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 优惠券使用门店
    /// </summary>
    [Serializable]
    public class MemberTicketUseBranchModel : BaseViewModel
    {
        /// <summary>
        /// 优惠券码
        /// </summary>
        public virtual string Ticketno { get; set; }

        /// <summary>
        /// 优惠使用门店
        /// </summary>
        public virtual string UseBranchNo { get; set; }

        /// <summary>
        /// 优惠使用门店名称
        /// </summary>
        public virtual string UseBranchNames { get; set; }
    }
}
