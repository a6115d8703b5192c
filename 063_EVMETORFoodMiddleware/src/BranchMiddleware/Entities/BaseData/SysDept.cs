/*
 * Describes a department record and maps it onto selrofen_sys_dept. The map's constructor sets the
 * table, binds Deptno as the key and Deptname as a required column, then calls AddToEntityMapping
 * for the whole configuration.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class SysDept : BaseEntity
    {
        public virtual string Deptno { get; set; }
        public virtual string Deptname { get; set; }
    }

    /// <summary>
    /// Maps SysDept onto selrofen_sys_dept, keyed by the department number.
    /// </summary>
    public class SysDeptMap : EntityMappingConfiguration<SysDept>
    {
        public SysDeptMap()
        {
            this.Table("selrofen_sys_dept");
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasPrimaryKey().AddToEntityMapping();
            // Department names are limited to 12 characters, while the key column has no length
            // set.
            this.Property(entity => entity.Deptname).HasColumnName("vch_deptname").HasMaxLength(12).HasRequired().AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
