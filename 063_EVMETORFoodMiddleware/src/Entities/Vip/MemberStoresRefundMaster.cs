/*
 * Maps the header of a refund document to t_hq_member_stores_refund_master, keyed on branch code
 * and refund number. The class holds the creator and creation date, the auditor and audit date, a
 * state, a memo and a month value. The map binds each property to its column and registers itself
 * last. Its key differs from MemberStoresRefundDetail's, which pairs the branch code with an
 * integer id instead of the refund number.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Vip
{
    // t_hq_member_stores_refund_master
    [Serializable]
    public class MemberStoresRefundMaster : BaseEntity
    {
        /// <summary>
        /// Branchno is the first of the two key columns and is capped at 4 characters, like every
        /// branch code mapped in these entities.
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 转储单号
        /// </summary>
        public virtual string Refoundno { get; set; }
        /// <summary>
        /// 制单员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 制单日期
        /// </summary>
        public virtual System.DateTime OperDate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual System.DateTime Audit { get; set; }
        /// <summary>
        /// 业务状态 DEL ADD DONE
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 计算单回写月份
        /// </summary>
        public virtual string Month { get; set; }

    }
    // t_hq_member_stores_refund_masterMap
    public class MemberStoresRefundMasterMap : EntityMappingConfiguration<MemberStoresRefundMaster>
    {
        public MemberStoresRefundMasterMap()
        {
            this.Table("t_hq_member_stores_refund_master");

            //Property
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // Refoundno maps to ch_refundno, a 12-character key column whose name differs from the
            // property name.
            this.Property(entity => entity.Refoundno).HasColumnName("ch_refundno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            // OperId and OperDate are the only required non-key columns; the audit fields, state,
            // memo and month are all optional.
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(true).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(true).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(15).AddToEntityMapping();

            // State is mapped with a maximum length of 1, so it holds a single code character.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            // This line maps the Month property to dt_month.
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
