/*
 * Holds one entry of the member-record operation log and maps it onto t_hq_m_member_log. The map
 * marks FlowID as an identity primary key and binds the remaining properties, all required, before
 * calling base.AddToEntityMapping. Several entries can share one Memberno, since the member number
 * is not part of the key.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    ///  会员档案操作记录表
    /// </summary>
    [Serializable]
    public class VipMemberLog : BaseEntity
    {
        public virtual long FlowID { get; set; }

        public virtual string Memberno { get; set; }

        public virtual string Matter { get; set; }

        public virtual string Memo { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Branchno { get; set; }
    }

    public class VipMemberLogMap : EntityMappingConfiguration<VipMemberLog>
    {
        public VipMemberLogMap()
        {
            this.Table("t_hq_m_member_log");

            //基本属性
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID")
                .HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // Memberno and Matter are the only columns here passed HasRequired(true) explicitly;
            // the rest use the parameterless HasRequired().
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno")
                .HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Matter).HasColumnName("vch_matter")
                .HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            // Memo allows 100 characters, twice the 50 used for vch_memo in VipMemberOtherMap.
            this.Property(entity => entity.Memo).HasColumnName("vch_memo")
                .HasMaxLength(100).HasRequired().AddToEntityMapping();
            // OperID is capped at six characters, the same limit vch_operID has in the curamount,
            // other-data and payment maps.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID")
                .HasMaxLength(6).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno")
                .HasMaxLength(4).HasRequired().AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
