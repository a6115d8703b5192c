/*
 * Maps a serializable three-string entity onto table selrofen_sys_oper_dc. All three columns
 * together form the primary key, so each row is just one distinct combination of OperId, DcNo and
 * Type.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
using System.Linq.Expressions;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    [Serializable]
    public class SysOperDC : BaseEntity
    {
        public virtual string OperId { get; set; }
        public virtual string DcNo { get; set; }
        public virtual string Type { get; set; }
    }

    public class SysOperDCMap : EntityMappingConfiguration<SysOperDC>
    {
        public SysOperDCMap()
        {
            this.Table("selrofen_sys_oper_dc");

            // Every column is part of the key, so changing any value yields a different key rather
            // than an update of other fields.
            this.Property(entity => entity.OperId).HasColumnName("vch_operID")
                           .HasMaxLength(6).HasPrimaryKey()
                           .AddToEntityMapping();

            this.Property(entity => entity.DcNo).HasColumnName("dc_no")
                          .HasMaxLength(4).HasPrimaryKey()
                          .AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("Type")
                          .HasMaxLength(4).HasPrimaryKey()
                          .AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
