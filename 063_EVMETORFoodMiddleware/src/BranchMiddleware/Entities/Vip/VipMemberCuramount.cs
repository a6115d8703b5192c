/*
 * Describes the accumulated-amount record kept for each member and how it maps onto
 * t_hq_m_curamount. VipMemberCuramountMap binds each VipMemberCuramount property to a column and
 * then calls base.AddToEntityMapping. Because Memberno is the sole primary key, the table holds at
 * most one row per member number.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// 会员累计金额
    /// </summary>
    [Serializable]
    public class VipMemberCuramount : BaseEntity
    {
        public virtual string Memberno { get; set; }

        /// <summary>
        /// Amount, Hangamount and RealAmount are strings stored in 64-character vch_ columns, while
        /// Point and Mcount are nullable decimals.
        /// </summary>
        public virtual string Amount { get; set; }

        public virtual string Hangamount { get; set; }

        public virtual decimal? Point { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Branchno { get; set; }

        public virtual decimal? Mcount { get; set; }

        public virtual string RealAmount { get; set; }
    }

    /// <summary>
    /// 会员累计金额
    /// </summary>
    public class VipMemberCuramountMap : EntityMappingConfiguration<VipMemberCuramount>
    {
        public VipMemberCuramountMap()
        {
            // Memberno, mapped next, is the key and is capped at 20 characters. That matches
            // vch_memberno in the log, other-data and payment maps.
            this.Table("t_hq_m_curamount");
            //基本属性
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno")
                .HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("vch_amount")
                .HasMaxLength(64).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Hangamount).HasColumnName("vch_hangamount")
                .HasMaxLength(64).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID")
                .HasMaxLength(6).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate")
                .HasRequired().AddToEntityMapping();
            // Branchno is limited to four characters, as in the log and payment maps.
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno")
                .HasMaxLength(4).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Mcount).HasColumnName("num_mcount")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.RealAmount).HasColumnName("vch_realamount")
                .HasMaxLength(64).HasRequired().AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }
}
