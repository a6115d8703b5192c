using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 赠送的抵用券营业部门限制(T_MEMBER_TICKET_USE_BRANCH)
    /// </summary>
    [Serializable]
    public class MemberTicketUseBranchModel : BaseViewModel
    {
        /// <summary>
        /// 抵用券号
        /// </summary>
        public virtual string Ticketno
        {
            // The property name uses a lowercase "n", unlike TicketNo on the other voucher models.
            get; set; }

        /// <summary>
        /// 使用营业部门
        /// </summary>
        public virtual string UseBranchNo
        {
            get; set; }

        /// <summary>
        /// 使用营业部门名称
        /// </summary>
        public virtual string UseBranchNames
        {
            // A display name for the branch. It does not belong to the table key.
            get; set; }
    }
}
