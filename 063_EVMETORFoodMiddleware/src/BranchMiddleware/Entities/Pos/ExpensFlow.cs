/*
 * Defines a branch expense record and its mapping to selrofen_u_expens_flow. ExpensFlow carries
 * the values. ExpensFlowMap names the table, binds each property to a column, marks which columns
 * are required, caps string lengths and then registers the mapping.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Every property except the key is a string or a nullable type, which matches the
    /// HasRequired(false) settings in ExpensFlowMap. Besides the identity key, only vch_expens and
    /// UUID must be filled for an entry to fit the map.
    /// </summary>
    [Serializable]
    public class ExpensFlow : BaseEntity
    {
        /// <summary>
        /// An Int64 key that ExpensFlowMap marks as both identity and primary key.
        /// </summary>
        public virtual Int64 int_flowID { get; set; }

        /// <summary>
        /// 支出项目
        /// </summary>
        public virtual string vch_expens { get; set; }

        /// <summary>
        /// 部门编码
        /// </summary>
        public virtual string ch_deptno { get; set; }

        /// <summary>
        /// 支出金额
        /// </summary>
        public virtual decimal? num_amount { get; set; }

		/// <summary>
		/// 日期
		/// </summary>
		public virtual DateTime? dt_date { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string vch_audit { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual string vch_operID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? dt_operdate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string vch_memo { get; set; }

        /// <summary>
        /// 是否同步
        /// </summary>
        public virtual string ch_upflag { get; set; }
    }
	/// <summary>
	/// Maps branch expense entries to selrofen_u_expens_flow.
	/// </summary>
	public class ExpensFlowMap : EntityMappingConfiguration<ExpensFlow>
	{
		public ExpensFlowMap()
		{
			Table("selrofen_u_expens_flow");

			Property(entity => entity.int_flowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping(); ;
			// vch_expens is the only required property declared in this class, and it is capped at
			// 20 characters.
			Property(entity => entity.vch_expens).HasColumnName("vch_expens").HasRequired(true).HasMaxLength(20).AddToEntityMapping(); ;
			Property(entity => entity.ch_deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping(); ;
			// The decimal and date columns get no HasMaxLength call; only the string columns are
			// length-limited.
			Property(entity => entity.num_amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.dt_date).HasColumnName("dt_date").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.vch_audit).HasColumnName("vch_audit").HasRequired(false).HasMaxLength(6).AddToEntityMapping(); ;
			Property(entity => entity.vch_operID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping(); ;
			Property(entity => entity.dt_operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.vch_memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping(); ;
			Property(entity => entity.ch_upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
			// UUID is not declared in ExpensFlow, so it comes from BaseEntity; the map makes it
			// required with at most 40 characters.
			Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping(); ;

			AddToEntityMapping();
		}
	}
}
