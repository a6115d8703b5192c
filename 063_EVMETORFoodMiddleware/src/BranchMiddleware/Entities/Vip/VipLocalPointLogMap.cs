/*
 * Maps the point log entity onto the t_mhq_point table. The constructor names the table, then
 * gives each property a column name, a required flag and, for string columns, a maximum length. It
 * ends with one base AddToEntityMapping call once every property chain has run.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    public class VipLocalPointLogMap : EntityMappingConfiguration<VipLocalPointLog>
    {
        public VipLocalPointLogMap()
        {
            Table("t_mhq_point");
            // FlowID is the only property here marked HasIdentity, so it is the one column this
            // mapping flags as database-generated; every other chain sets HasRequired explicitly.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
            // Runs after all eleven property chains, so a new column chain goes above this call to
            // be configured before it.
            base.AddToEntityMapping();
        }
    }
}
