/*
 * Binds SysProgramVersion to sys_ProgramVersion, with Id as an identity key and every column
 * required except Refer. The base AddToEntityMapping call closes the constructor.
 */
using System;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    public  class SysProgramVersionMap : EntityMappingConfiguration<SysProgramVersion>
    {
        public  SysProgramVersionMap()
        {
            this.Table("sys_ProgramVersion");
            this.Property(p => p.Id).HasColumnName("Id").HasIdentity().HasRequired(true).HasPrimaryKey().AddToEntityMapping();
            // Version allows 20 characters, the same limit as Refer.
            this.Property(p => p.Version).HasColumnName("Version").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(p => p.Refer).HasColumnName("Refer").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Both date columns are required, matching the entity's non-nullable DateTime
            // properties, and each carries a maximum length of 8.
            this.Property(p => p.RecordDate).HasColumnName("RecordDate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(p => p.PublishDate).HasColumnName("PublishDate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(p => p.UpdateType).HasColumnName("UpdateType").HasRequired(true).HasMaxLength(10).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
