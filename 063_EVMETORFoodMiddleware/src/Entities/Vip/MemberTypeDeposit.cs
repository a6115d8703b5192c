using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Card deposit band per card type; Begin and End bound the payment amount that Deposit applies
    /// to.
    /// </summary>
    [Serializable]
    public class MemberTypeDeposit : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int? Flowid { get; set; }
        /// <summary>
        /// 会员卡类型
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 押金序号
        /// </summary>
        public virtual Int32 Id { get; set; }
        /// <summary>
        /// 付款开始金额
        /// </summary>
        public virtual decimal? Begin { get; set; }
        /// <summary>
        /// 付款结束金额
        /// </summary>
        public virtual decimal? End { get; set; }
        /// <summary>
        /// 押金金额
        /// </summary>
        public virtual decimal? Deposit { get; set; }
        /// <summary>
        /// 操作萱
        /// </summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 计算比率
        /// </summary>
        public virtual decimal? Rate { get; set; }
        /// <summary>
        /// 押金单号
        /// </summary>
        public virtual string Depositno { get; set; }
    }
}
