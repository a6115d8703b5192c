using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// Maps Reason onto selrofen_bt_reason. FlowID is an identity primary key, so the database assigns
    /// it and inserts should leave it unset.
    /// </summary>
    public class ReasonMap : EntityMappingConfiguration<Reason>
    {
        public ReasonMap()
        {
            this.Table("selrofen_bt_reason");
            // Identity plus primary key: the row key is generated on insert, not supplied by
            // callers.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ReasonName).HasColumnName("vch_reason").HasMaxLength(50).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("vch_type").HasMaxLength(20).HasRequired().AddToEntityMapping();
            // Registers the completed configuration. It runs after every property is declared so
            // the mapping is registered whole.
            AddToEntityMapping();
        }
    }
}
