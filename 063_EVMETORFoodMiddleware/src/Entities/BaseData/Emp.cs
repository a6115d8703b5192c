/*
 * Defines Emp, a staff record with identity, contact, department and duty fields, a set of
 * one-character role flags and an operator and date pair. EmpMap binds each property to a column
 * through fluent chains. EmpNo alone is the key, and every other column is marked optional, so a
 * row needs only an employee number.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class Emp : BaseEntity
	{
		/// <summary>
		/// The mapping caps EmpNo at six characters, and the log and note tables declare the same
		/// width for their employee column.
		/// </summary>
		public virtual string EmpNo { get; set; }
		public virtual string EmpName { get; set; }
		public virtual string DeptNo { get; set; }
		public virtual string Duty { get; set; }
		public virtual string Tel { get; set; }
		public virtual string Sex { get; set; }
		/// <summary>
		/// Birthday and OperDate are nullable, so an unknown date is null instead of
		/// DateTime.MinValue.
		/// </summary>
		public virtual DateTime? Birthday { get; set; }
		/// <summary>
		/// Despite its name, Id is an ordinary optional 20-character column; the key is EmpNo.
		/// </summary>
		public virtual string Id { get; set; }
		public virtual string Address { get; set; }
		public virtual string IdAddress { get; set; }
		public virtual string Email { get; set; }
		public virtual string State { get; set; }
		public virtual string Memo { get; set; }
		public virtual string OperId { get; set; }
		public virtual DateTime? OperDate { get; set; }
		/// <summary>
		/// Each property ending in Flag is stored in a one-character column, so it holds at most a
		/// single character, not a word.
		/// </summary>
		public virtual string WaiterFlag { get; set; }
		public virtual string SaleFlag { get; set; }
		public virtual string OutFlag { get; set; }
		public virtual string MarkFlag { get; set; }
		public virtual string OperFlag { get; set; }
		public virtual string HandTel { get; set; }
		public virtual string StoreFlag { get; set; }
		public virtual string StockFlag { get; set; }
		/// <summary>
		/// TogoRate is the only integer column and is nullable, so null stays distinct from a rate
		/// of 0.
		/// </summary>
		public virtual int? TogoRate { get; set; }
		public virtual string Card { get; set; }
		public virtual string SettlerFlag { get; set; }
	}
    /// <summary>
    /// Maps staff to selrofen_sys_emp. EmpNo is the six-character key, and log and note tables
    /// reference it through vch_empno.
    /// </summary>
    public class EmpMap : EntityMappingConfiguration<Emp>
    {
        public EmpMap()
        {
            Table("selrofen_sys_emp");
			// Only the key chain omits HasRequired; every other chain here passes false.
			this.Property(entity => entity.EmpNo).HasColumnName("vch_empno").HasMaxLength(6).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.EmpName).HasColumnName("vch_empname").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.Duty).HasColumnName("vch_duty").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
			this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
			// Sex is two characters wide, unlike the single-character flag columns.
			this.Property(entity => entity.Sex).HasColumnName("ch_sex").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			// Every date column gets width 8 and the integer column gets width 4, the same figures
			// used for dates and ints in the other maps, so these values follow the column type.
			this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			this.Property(entity => entity.IdAddress).HasColumnName("vch_idaddress").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			this.Property(entity => entity.Email).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			// The log and note tables use the same column name and width, vch_operID at 6, for
			// their operator.
			this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.WaiterFlag).HasColumnName("ch_waiterflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.SaleFlag).HasColumnName("ch_saleflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.OutFlag).HasColumnName("ch_outflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.MarkFlag).HasColumnName("ch_markflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.OperFlag).HasColumnName("ch_operflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.HandTel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.StoreFlag).HasColumnName("ch_storeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.StockFlag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.TogoRate).HasColumnName("int_togo_rate").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			this.Property(entity => entity.Card).HasColumnName("vch_card").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.SettlerFlag).HasColumnName("ch_settlerflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

    	   	
			// Closes the mapping after all properties; new columns go above this call.
			AddToEntityMapping();	
		}
    }
}
