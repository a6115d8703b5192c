using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员赠送抵用券主表(T_MEMBER_TICKET_MASTER)
    /// </summary>
    [Serializable]
    public class MemberTicketMasterModel
    {
        /// <summary>
        /// 抵用券代号
        /// </summary>
        public virtual string TicketNo
        {
            // Header row for a voucher gift batch. TicketNo links it to the voucher rows of each
            // member.
            get; set; }

        /// <summary>
        /// 抵用券名称
        /// </summary>
        public virtual string TicketName
        {
            get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId
        {
            get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual Nullable<DateTime> OperDate
        {
            get; set; }

        /// <summary>
        /// 赠送营业部门
        /// </summary>
        public virtual string BranchNo
        {
            get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public virtual string PayNo
        {
            get; set; }
    }
}
