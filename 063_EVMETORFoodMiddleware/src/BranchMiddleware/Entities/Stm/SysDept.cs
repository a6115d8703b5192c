/*
 * Declares the department entity TSysDept and maps it to t_sys_dept with three columns: a
 * department code, a name and a stock flag.
 */
using System; 
using System.ComponentModel.DataAnnotations;
using EVMETOR.Food.Branch.Core.Data; 
using EVMETOR.Food.Branch.Core.Data.Mapping; 
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>t_sys_dept映射</summary>
    [Serializable] 
    public class TSysDept : BaseEntity 
    { 
        public virtual string Deptno { get; set; } 
        public virtual string Deptname { get; set; } 
        public virtual string Stockflag { get; set; }

        /// <summary>
        /// This constructor only chains to the base constructor, so all three string properties
        /// start out null.
        /// </summary>
        public TSysDept() : base() { }
    }

    /// <summary>t_sys_dept映射</summary>
    public class SysDeptMap : EntityMappingConfiguration<TSysDept>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public SysDeptMap()
            : base()
        {
            this.Table("t_sys_dept");
            // Deptno is the sole key and is limited to 2 characters. The name (up to 12) and the
            // stock flag (1) are optional.
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Deptname).HasColumnName("vch_deptname").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
