using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// 营业员可以点哪些门店的菜
    /// </summary>
    [Serializable]
    public class SysOperBranchYG : BaseEntity
    {
        /// <summary>
        /// Part of the three-column key.
        /// </summary>
        public virtual String OperId { get; set; }
        /// <summary>
        /// Part of the key. Up to 6 characters here, against 4 in SysOperBranch.
        /// </summary>
        public virtual String BranchNo { get; set; }
        /// <summary>
        /// Part of the key, so the same operator and branch can appear once per Type.
        /// </summary>
        public virtual String Type { get; set; }
    }


    /// <summary>
    /// Maps SysOperBranchYG to selrofen_sys_oper_branchYG with OperId, BranchNo and Type all as the
    /// key.
    /// </summary>
    public class SysOperBranchYGMap : EntityMappingConfiguration<SysOperBranchYG>
    {
        /// <summary>
        /// Maps three key columns on selrofen_sys_oper_branchYG.
        /// </summary>
        public SysOperBranchYGMap()
        {
            // Table name used for this mapping.
            this.Table("selrofen_sys_oper_branchYG");
            // The operator id is 6 characters at most.
            Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();
            // The branch number is 6 characters at most here.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();
            // The Type column is 4 characters at most and forms part of the key.
            Property(entity => entity.Type).HasColumnName("Type").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Registers the whole entity once every property has been added.
            AddToEntityMapping();
        }
    }
}
