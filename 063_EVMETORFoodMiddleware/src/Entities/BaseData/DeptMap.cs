using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 职位
    /// </summary>
    [Serializable]
    public class AdministrativeDept : BaseEntity
    {
        public virtual string DeptNo { get; set; }
        public virtual string DeptName { get; set; }
    }

    public class DeptMap : EntityMappingConfiguration<AdministrativeDept>
    {
        /// <summary>
        /// Maps AdministrativeDept onto selrofen_sys_dept, keyed by a two-character department number.
        /// The name is optional and capped at twelve characters.
        /// </summary>
        public DeptMap()
        {
            Table("selrofen_sys_dept");
            Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DeptName).HasColumnName("vch_deptname").HasRequired(false).HasMaxLength(12).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
