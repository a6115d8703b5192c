/*
 * Maps operator-to-branch permissions onto selrofen_sys_oper_branchData as bare link rows. OperID
 * and Branchno together are the key and the table has no other columns, so an operator holding
 * several branches has one row per branch.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    /// <summary>
    /// 营业区划权限
    /// </summary>
    public class OperBranchData : BaseEntity
    {
        public virtual string OperID { get; set; }
        public virtual string Branchno { get; set; }
    }
    public class OperBranchDataMap : EntityMappingConfiguration<OperBranchData>
    {
        public OperBranchDataMap()
        {
            this.Table("selrofen_sys_oper_branchData");
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasPrimaryKey();
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(8).HasPrimaryKey();
            this.AddToEntityMapping();
        }
    }
}
