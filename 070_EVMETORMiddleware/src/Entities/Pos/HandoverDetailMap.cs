/*
 * Maps HandoverDetail onto the selrofen_u_handover_detail table by giving each property a column
 * name, a key flag, nullability and a length, and each property is registered by its own chained
 * AddToEntityMapping call.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    public class HandoverDetailMap : EntityMappingConfiguration<HandoverDetail>
    {
        public HandoverDetailMap()
        {
            this.Table("selrofen_u_handover_detail");
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            // Paymode is a second key column next to Id, so two rows may share an Id as long as
            // their Paymode differs.
            this.Property(entity => entity.Paymode).HasColumnName("vch_paymode").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Count).HasColumnName("int_count").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Original).HasColumnName("num_original").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Of the non-key columns, only UUID is marked required; the others accept null.
            this.Property(entity => entity.UUID).HasColumnName("UUID").IsRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.MemberTypeNameAndNo).HasColumnName("vch_membertype").IsRequired(false).HasMaxLength(120).AddToEntityMapping();
            // This runs only after every property above has been configured.
            base.AddToEntityMapping();
        }
    }
}
