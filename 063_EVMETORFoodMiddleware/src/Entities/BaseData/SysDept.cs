/*
 * Maps department records onto t_sys_dept, keyed by a two-character Deptno.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    /// <summary>
    /// 部门资料
    /// </summary>
    public class SysDept : BaseEntity
    {
        /// <summary>
        /// 部门代码
        /// </summary>
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public virtual string Deptname { get; set; }
        /// <summary>
        /// 库房
        /// </summary>
        public virtual string Stockflag { get; set; }
        /// <summary>
        /// 配送中心
        /// </summary>
        public virtual string DcNo { get; set; }
    }
    public class SysDeptMap : EntityMappingConfiguration<SysDept>
    {
        public SysDeptMap()
        {
            this.Table("t_sys_dept");
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasMaxLength(2).HasPrimaryKey();
            // Deptname, at up to 12 characters, and Stockflag may be null.
            this.Property(entity => entity.Deptname).HasColumnName("vch_deptname").HasRequired(false).HasMaxLength(12);
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1);
            // DcNo is the only required non-key column, so every department row must name a DcNo
            // of up to four characters, even when its other fields are empty.
            this.Property(entity => entity.DcNo).HasColumnName("ch_dcno").HasRequired().HasMaxLength(4);
            this.AddToEntityMapping();
        }
    }
}
