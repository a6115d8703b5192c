/*
 * Describes one payment record as settable virtual properties with no logic. Every field except
 * FlowID can be null, so readers must check Amount, Pay, Operdate and Checkflow before doing
 * arithmetic or comparisons.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    /// <summary>
    /// PayHangModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class PayHangModel
 
    {
        #region Model
        /// <summary>
        /// FlowID is a plain int, so a newly built instance has FlowID 0 until it is set.
        /// </summary>
        public virtual int FlowID { get; set; }
        public virtual string Hangno { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string No { get; set; }
        public virtual string Payno { get; set; }
        public virtual string Paymodeno { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual decimal? Pay { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Balanceno { get; set; }
        public virtual int? Checkflow { get; set; }
        public virtual string Payflag { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Branchno { get; set; }
        #endregion Model

    }
}
