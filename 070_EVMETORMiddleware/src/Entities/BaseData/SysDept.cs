/*
 * Maps a department, keyed by its number, onto selrofen_sys_dept with an optional name of up to 12
 * characters.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    [Serializable]
    public class SysDept : BaseEntity
    {
        // Methods
        public SysDept()
        {
        }

        // Properties
        /// <summary>
        /// 部门编号
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public virtual string Deptname { get; set; }
    }

    public class SysDeptMap : EntityMappingConfiguration<SysDept>
    {
        public SysDeptMap()
        {
            // The selrofen_sys_ table prefix differs from the selrofen_bt_ prefix used by most
            // other maps here.
            base.Table("selrofen_sys_dept");
            // The department key has no maximum length set, unlike the two-character keys of the
            // weather and area maps.
            base.Property<string>(entity => entity.Deptno).HasColumnName("ch_deptno").HasPrimaryKey().AddToEntityMapping();
            base.Property<string>(entity => entity.Deptname).HasColumnName("vch_deptname").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
