/*
 * Defines the member other-data record and its mapping onto t_hq_m_member_other. Each row holds
 * one Item and Memo and is keyed by an identity FlowID. Several rows can share one Memberno, since
 * the member number is not part of the key. The map binds every property, then calls
 * base.AddToEntityMapping.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// 会员其它资料
    /// </summary>
    [Serializable]
    public class VipMemberOther : BaseEntity
    {
        public virtual long FlowID { get; set; }

        public virtual string Memberno { get; set; }

        public virtual string Item { get; set; }

        public virtual string Memo { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// Lastupdatetime is kept alongside Operdate; unlike the log and payment records, this
        /// record has no Branchno.
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }
    }

    /// <summary>
    /// 会员其它资料
    /// </summary>
    public class VipMemberOtherMap : EntityMappingConfiguration<VipMemberOther>
    {
        public VipMemberOtherMap()
        {
            this.Table("t_hq_m_member_other");

            //基本属性
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID")
                .HasPrimaryKey().HasIdentity().AddToEntityMapping();
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno")
                .HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            // Item, like Memberno, is marked required with an explicit true and limited to 20
            // characters.
            this.Property(entity => entity.Item).HasColumnName("vch_item")
                .HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            // Memo here is capped at 50 characters, half the length of the log table's memo.
            this.Property(entity => entity.Memo).HasColumnName("vch_memo")
                .HasMaxLength(50).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID")
                .HasMaxLength(6).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime")
                .HasRequired().AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
