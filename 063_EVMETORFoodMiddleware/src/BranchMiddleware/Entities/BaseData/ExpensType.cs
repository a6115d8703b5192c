/*
 * Defines the expense type record, a number and a description, and maps it onto selrofen_bt_expens
 * with the number as key.
 */
using Dapper;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 开支类型信息表-selrofen_bt_expens-ExpensType
    /// </summary>
    [Serializable]
    public class ExpensType : BaseEntity
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// 开支类型
        /// </summary>
        public virtual string Expens { get; set; }
 
        /// <summary>
        /// Sets nothing, so both strings start null.
        /// </summary>
        public ExpensType() : base() { }
    }
    /// <summary>
    /// Maps ExpensType onto selrofen_bt_expens, keyed by its number.
    /// </summary>
    public class ExpensTypeMap : EntityMappingConfiguration<ExpensType>
	{
		public ExpensTypeMap()
		{
			// 设置表名
			Map(m => m.Table("selrofen_bt_expens"));
			Property(e => e.No).HasColumnName("ch_no").HasPrimaryKey().AddToEntityMapping();
            // The description is required and holds at most twenty characters.
            Property(e => e.Expens).HasColumnName("vch_expens").HasMaxLength(20).IsRequired().AddToEntityMapping();
			// Follows the property lines, so new columns go above it.
			AddToEntityMapping();
		}
		
	}

}
