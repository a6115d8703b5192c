using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    /// <summary>
    /// 会员已发的券的情况
    /// </summary>
    [Serializable]
    public class MemberTicket:BaseEntity
    {
        /// <summary>
        /// 优惠代码
        /// </summary>
        public virtual string TicketNo
        {
            // Ticket is not nullable, so a coupon without a face value reads as 0.
            get;
            set;
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual string MemberNo
        {
            get;
            set;
        }
        /// <summary>
        /// 券面值
        /// </summary>
        public virtual decimal Ticket
        {
            // Face value, kept separate from Amt below.
            get;
            set;
        }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amt
        {
            get;
            set;
        }
        /// <summary>
        /// 有效开始时间
        /// </summary>
        public virtual System.DateTime? Begin
        {
            // Begin and End are nullable, so either end of the validity period may be missing.
            // Callers must handle null before comparing.
            get;
            set;
        }
        /// <summary>
        /// 有效截至时间
        /// </summary>
        public virtual System.DateTime? End
        {
            get;
            set;
        }
        /// <summary>
        /// 付款编号
        /// </summary>
        public virtual string PayNo
        {
            get;
            set;
        }
        /// <summary>
        /// 成本
        /// </summary>
        public virtual Nullable<decimal> Cost
        {
            // Cost and RealCost are nullable, unlike Ticket and Amt, so a missing cost stays null
            // and is not read as 0.
            get;
            set;
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public virtual string BranchNo
        {
            get;
            set;
        }
        /// <summary>
        /// 使用标记
        /// </summary>
        public virtual string Flag
        {
            get;
            set;
        }
        /// <summary>
        /// 优惠券码
        /// </summary>
        public virtual string MarkingTagNo
        {
            get;
            set;
        }
        /// <summary>
        /// 实际成本
        /// </summary>
        public virtual Nullable<decimal> RealCost
        {
            get;
            set;
        }
        /// <summary>
        /// 备注说明
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }
    }
}
