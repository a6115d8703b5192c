/*
 * Defines the department record TSysDept and its map SysDeptMap onto t_sys_dept, keyed by a
 * two-character Deptno, with an optional name of up to 12 characters and an optional one-character
 * Stockflag.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    [Serializable]
    public class TSysDept : BaseEntity
    {
        /// <summary>
        /// 科室代码
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 科室名称
        /// </summary>
        public virtual string Deptname { get; set; }

        /// <summary>
        /// 科室性质 1.起用为成本核算科室 0.为不起用库存科室
        /// </summary>
        public virtual string Stockflag { get; set; }


        public TSysDept()
            : base()
        {
        }
    }

    /// <summary>
    /// The map is named SysDeptMap while the entity is TSysDept, so a search by the entity name
    /// alone will not find it.
    /// </summary>
    public class SysDeptMap : EntityMappingConfiguration<TSysDept>
    {
        public SysDeptMap()
        {
            this.Table("t_sys_dept");

            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Deptname).HasColumnName("vch_deptname").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            // Stockflag is optional, so a department row may carry no flag value at all.
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
