/*
 * Defines the current-points record of a member and maps it onto table t_hq_m_curamount, with one
 * row per member keyed by vch_memberno. The map class registers each property's column,
 * requiredness and length, then adds the entity mapping itself.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip {
    /// <summary>
    /// 会员当前积分
    /// </summary>
    [Serializable]
    public class VipMemberCuramount : BaseEntity {
 
        public virtual string Memberno { get; set; }

        /// <summary>
        /// Stored as text (vch_amount, up to 64 characters), not as a number. Hangamount and
        /// RealAmount are also strings, so callers must parse all three before doing arithmetic.
        /// </summary>
        public virtual string Amount { get; set; }

        public virtual string Hangamount { get; set; }

        /// <summary>
        /// Point and Mcount are the only numeric values here, and both are nullable decimals.
        /// </summary>
        public virtual decimal? Point { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Branchno { get; set; }

        public virtual decimal? Mcount { get; set; }

        public virtual string RealAmount { get; set; }

    }
    public class VipMemberCuramountMap : EntityMappingConfiguration<VipMemberCuramount> {
        public VipMemberCuramountMap() {
            this.Table("t_hq_m_curamount");
            // Memberno is the key, capped at 20 characters, the same limit vch_memberno has in
            // VipMemberLog and VipMemberPay.
            this.Property(entity => entity.Memberno).HasColumnName(@"vch_memberno").HasPrimaryKey().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName(@"vch_amount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
            this.Property(entity => entity.Hangamount).HasColumnName(@"vch_hangamount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName(@"num_point").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName(@"vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName(@"dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName(@"ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Mcount).HasColumnName(@"num_mcount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.RealAmount).HasColumnName(@"vch_realamount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
