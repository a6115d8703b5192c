using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员赠送的抵用券(T_MEMBER_TICKET)
    /// </summary>
    [Serializable]
    public class MemberTicketModel
    {
        /// <summary>
        /// 抵用券代号
        /// </summary>
        public virtual string TicketNo
        {
            get; set; }

        /// <summary>
        /// 会员代号
        /// </summary>
        public virtual string MemberNo
        {
            get; set; }

        /// <summary>
        /// 抵用张数
        /// </summary>
        public virtual decimal Ticket
        {
            get; set; }

        /// <summary>
        /// 可消费金额
        /// </summary>
        public virtual decimal Amt
        {
            get; set; }

        /// <summary>
        /// 使用开始日期
        /// </summary>
        public virtual Nullable<DateTime> Begin
        {
            get; set; }

        /// <summary>
        /// 使用结束日期
        /// </summary>
        public virtual Nullable<DateTime> End
        {
            get; set; }

        /// <summary>
        /// 赠送支付方式
        /// </summary>
        public virtual string PayNo
        {
            get; set; }

        /// <summary>
        /// 会员抵用券消费金额
        /// 非会员赠送抵用券时默认为代用券金额
        /// 会员赠送抵用券时默认设定金额=赠送金额-消费限额
        /// </summary>
        public virtual Nullable<decimal> Cost
        {
            // Nullable. Its default depends on whether the voucher was a member gift or not, as
            // the summary above describes.
            get; set; }

        /// <summary>
        /// 赠送营业部门
        /// </summary>
        public virtual string BranchNo
        {
            get; set; }

        /// <summary>
        /// 签核标志
        /// </summary>
        public virtual string Flag
        {
            get; set; }

        /// <summary>
        /// 关联券
        /// </summary>
        public virtual string MarkingTagNo
        {
            get; set; }

        /// <summary>
        /// 实际营收
        /// </summary>
        public virtual Nullable<decimal> RealCost
        {
            get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            get; set; }
    }
}
