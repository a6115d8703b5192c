/*
 * Defines EmpLog, one dated log entry about an employee written by an operator, and its mapping;
 * each row is keyed by a FlowId that the mapping marks as an identity column.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class EmpLog : BaseEntity
	{
		public virtual int FlowId { get; set; }
		public virtual string EmpNo { get; set; }
		public virtual string Matter { get; set; }
		public virtual string OperId { get; set; }
		public virtual DateTime? OperDate { get; set; }
	}
    /// <summary>
    /// Maps employee log entries to selrofen_sys_emp_log.
    /// </summary>
    public class EmpLogMap : EntityMappingConfiguration<EmpLog>
    {
        public EmpLogMap()
        {
            Table("selrofen_sys_emp_log");
			// FlowId is both the key and the identity here, so one employee can have many rows,
			// told apart only by this number.
			this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().HasIdentity().AddToEntityMapping();
			this.Property(entity => entity.EmpNo).HasColumnName("vch_empno").HasRequired(true).HasMaxLength(6).AddToEntityMapping();
			// EmpNo and Matter are required, so an entry needs an employee and text, while the
			// operator and date may be null.
			this.Property(entity => entity.Matter).HasColumnName("vch_matter").HasRequired(true).HasMaxLength(50).AddToEntityMapping();
			this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

    	   	
			AddToEntityMapping();	
		}
    }
}
