/*
 * Registers SysProgramVersion against the sys_ProgramVersion table, with Id as an identity primary
 * key and length caps on the text and date columns, and calls AddToEntityMapping once every column
 * is set.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    public class SysProgramVersionMap : EntityMappingConfiguration<SysProgramVersion>
    {
        public SysProgramVersionMap()
        {
            //映射表名(null为映射实体类名名称)
            base.Table("sys_ProgramVersion");

            //主键
            Property(p => p.Id).HasColumnName("Id").HasIdentity().HasRequired().HasPrimaryKey();
            Property(p => p.Version).HasColumnName("Version").HasMaxLength(20).HasRequired();
            // Refer is the only optional column; all the others are required, including both
            // dates.
            Property(p => p.Refer).HasColumnName("Refer").HasMaxLength(20).HasRequired(false);
            // Both DateTime columns are given a length of 8.
            Property(p => p.RecordDate).HasColumnName("RecordDate").HasMaxLength(8).HasRequired();
            Property(p => p.PublishDate).HasColumnName("PublishDate").HasMaxLength(8).HasRequired();//发布时间
            Property(p => p.UpdateType).HasColumnName("UpdateType").HasMaxLength(10).HasRequired();

            //映射此实体
            base.AddToEntityMapping();
        }
    }
}
