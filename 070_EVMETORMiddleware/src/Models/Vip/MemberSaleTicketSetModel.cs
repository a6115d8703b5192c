using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员销售抵用券方案(T_MEMBER_SALE_TICKET_SET)
    /// </summary>
    [Serializable]
    public class MemberSaleTicketSetModel
    {
        /// <summary>
        /// 标识:IDENTITY
        /// </summary>
        public virtual int FlowId
        {
            // Marked IDENTITY, so the database sets this value on insert.
            get; set; }

        /// <summary>
        /// 顺序号
        /// </summary>
        public virtual int Id
        {
            get; set; }

        /// <summary>
        /// 赠送时间方式
        /// 1时点  2有效期
        /// </summary>
        public virtual string Way
        {
            // "1" means the validity is set by time of day (DBeginTime/DEndTime). "2" means it is
            // set by date range (DBegin/DEnd).
            get; set; }

        /// <summary>
        /// 券号
        /// </summary>
        public virtual string TicketNo
        {
            get; set; }

        /// <summary>
        /// 券名
        /// </summary>
        public virtual string TicketName
        {
            get; set; }

        /// <summary>
        /// 优惠方式
        /// JE-金额代用券
        /// </summary>
        public virtual string FavType
        {
            get; set; }

        /// <summary>
        /// 优惠数额
        /// </summary>
        public virtual Nullable<int> Ticket
        {
            // Nullable, so a consumer must handle null and must not assume zero.
            get; set; }

        /// <summary>
        /// 有效天数
        /// </summary>
        public virtual Nullable<int> Day
        {
            get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId
        {
            get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate
        {
            get; set; }

        /// <summary>
        /// 会员充值/消费张数
        /// </summary>
        public virtual decimal Amt
        {
            // Together with TicketAmt this forms a ratio: every Amt of recharge or spend gives
            // TicketAmt vouchers. For example, Amt 100 and TicketAmt 2.
            get; set; }

        /// <summary>
        /// 馈赠抵用券张数
        /// </summary>
        public virtual decimal TicketAmt
        {
            get; set; }

        /// <summary>
        /// 注意事项
        /// </summary>
        public virtual string Message
        {
            get; set; }

        /// <summary>
        /// 有效期起
        /// </summary>
        public virtual Nullable<DateTime> DBegin
        {
            get; set; }

        /// <summary>
        /// 有效期止
        /// </summary>
        public virtual Nullable<DateTime> DEnd
        {
            get; set; }

        /// <summary>
        /// 生效起始时间-时点方式
        /// </summary>
        public virtual Nullable<DateTime> DBeginTime
        {
            get; set; }

        /// <summary>
        /// 生效截至时间-时点方式
        /// </summary>
        public virtual Nullable<DateTime> DEndTime
        {
            get; set; }

        /// <summary>
        /// 是否按营业部门限制
        /// 0否 1是
        /// </summary>
        public virtual string IsBranchLimit
        {
            // Kept as the string "0" or "1", not as a bool.
            get; set; }

        /// <summary>
        /// 券描述
        /// </summary>
        public virtual string TicketDescription { get; set; }
    }
}
