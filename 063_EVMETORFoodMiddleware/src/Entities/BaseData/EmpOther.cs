/*
 * Defines EmpOther, a named item with an optional note attached to an employee, plus an operator
 * and date, and its mapping, which keys each row by an identity FlowId.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class EmpOther : BaseEntity
	{
		public virtual int FlowId { get; set; }
		/// <summary>
		/// EmpNo uses vch_empno at width 6, the same column as the key of Emp, so a note can be
		/// matched to its employee.
		/// </summary>
		public virtual string EmpNo { get; set; }
		public virtual string Item { get; set; }
		public virtual string Memo { get; set; }
		public virtual string OperId { get; set; }
		public virtual DateTime? OperDate { get; set; }
	}
    /// <summary>
    /// Maps extra employee notes to selrofen_sys_emp_other, which has the same key and audit columns as
    /// the log table.
    /// </summary>
    public class EmpOtherMap : EntityMappingConfiguration<EmpOther>
    {
        public EmpOtherMap()
        {
            Table("selrofen_sys_emp_other");
			this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().HasIdentity().AddToEntityMapping();
			this.Property(entity => entity.EmpNo).HasColumnName("vch_empno").HasRequired(true).HasMaxLength(6).AddToEntityMapping();
			// Item is required and limited to 20 characters, and Memo is optional at 50; one
			// employee may hold several rows with the same Item, since only FlowId is the key.
			this.Property(entity => entity.Item).HasColumnName("vch_item").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
