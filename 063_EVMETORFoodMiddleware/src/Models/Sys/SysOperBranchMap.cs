using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// 营业员可以点哪些门店的菜
    /// </summary>
    [Serializable]
    public class SysOperBranch : BaseEntity
    {
        /// <summary>
        /// Part of the composite key, mapped to a column of at most 6 characters.
        /// </summary>
        public virtual String OperId { get; set; }
        /// <summary>
        /// Part of the composite key, at most 4 characters. This is narrower than in
        /// SysOperBranchYG.
        /// </summary>
        public virtual String BranchNo { get; set; }
    }


    /// <summary>
    /// Maps SysOperBranch to selrofen_sys_oper_branch. Both columns form the key, so each operator and
    /// branch pair is stored only once.
    /// </summary>
    public class SysOperBranchMap : EntityMappingConfiguration<SysOperBranch>
    {
        /// <summary>
        /// Maps both columns as key columns on the selrofen_sys_oper_branch table.
        /// </summary>
        public SysOperBranchMap()
        {
            // Table name used for this mapping.
            this.Table("selrofen_sys_oper_branch");
            // The operator id is 6 characters at most.
            Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();
            // The branch number is 4 characters at most.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Registers the whole entity once every property has been added.
            AddToEntityMapping();
        }
    }
}
