/*
 * Defines a log entry tied to a member number and maps it onto table t_hq_m_member_log. Each row
 * holds a required member number and matter text, an optional memo, and the operator, date and
 * branch.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip {
    /// <summary>
    /// 会员表日志
    /// </summary>
    [Serializable]
    public class VipMemberLog : BaseEntity {
 
        /// <summary>
        /// Key of the log row. The map marks it HasIdentity, unlike VipMemberPay.FlowID, so its
        /// value comes from the table's identity column.
        /// </summary>
        public virtual long FlowID { get; set; }

        public virtual string Memberno { get; set; }

        public virtual string Matter { get; set; }

        public virtual string Memo { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Branchno { get; set; }

    }
    public class VipMemberLogMap : EntityMappingConfiguration<VipMemberLog> {
        public VipMemberLogMap() {
            this.Table("t_hq_m_member_log");
            this.Property(entity => entity.FlowID).HasColumnName(@"int_flowID").HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // Memberno and Matter are the only required columns besides the key, and both are
            // capped at 20 characters.
            this.Property(entity => entity.Memberno).HasColumnName(@"vch_memberno").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Matter).HasColumnName(@"vch_matter").HasRequired().HasMaxLength(20).AddToEntityMapping();
            // The memo allows up to 100 characters, twice the 50 that VipMemberPay gives its memo
            // column.
            this.Property(entity => entity.Memo).HasColumnName(@"vch_memo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName(@"vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName(@"dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName(@"ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
