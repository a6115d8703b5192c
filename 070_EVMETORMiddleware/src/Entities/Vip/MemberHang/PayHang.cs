/*
 * Defines PayHang, one flow record in t_m_pay_hang, and the map that ties its fifteen properties
 * to columns. The key FlowID is an identity column. Hangno is stored in vch_memberno, the same
 * 20-character column name that keys T_M_member_hang. As in the other maps, the table is named
 * first, each property is configured and added, and the map itself is added last.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// PayHang 是数据库表t_m_pay_hang 对应的实体类
	///会员止损流水表
	/// </summary>
    [Serializable]
	public class PayHang : BaseEntity
	{
        
		/// <summary>
		/// 流水号
		///length:10
		///pk:true;
		/// </summary>       
        public virtual int FlowID { get; set; }
        
		/// <summary>
		/// 止损号
		///length:20
		///required:true;
		/// </summary>       
        public virtual string Hangno { get; set; }
        
		/// <summary>
		/// 卡号
		///length:20
		/// </summary>       
        public virtual string Cardno { get; set; }
        
		/// <summary>
		/// 编号
		///length:20
		/// </summary>       
        public virtual string No { get; set; }
        
		/// <summary>
		/// length:15
		/// </summary>       
        public virtual string Payno { get; set; }
        
		/// <summary>
		/// length:2
		/// </summary>       
        public virtual string Paymodeno { get; set; }
        
		/// <summary>
		/// length:23
		/// </summary>       
        public virtual decimal? Amount { get; set; }
        
		/// <summary>
		/// length:23
		/// </summary>       
        public virtual decimal? Pay { get; set; }
        
		/// <summary>
		/// 操作员
		///length:6
		/// </summary>       
        public virtual string OperID { get; set; }
        
		/// <summary>
		/// 操作日期
		/// </summary>       
        public virtual DateTime? Operdate { get; set; }
        
		/// <summary>
		/// length:12
		/// </summary>       
        public virtual string Balanceno { get; set; }
        
		/// <summary>
		/// length:10
		/// </summary>       
        public virtual int? Checkflow { get; set; }
        
		/// <summary>
		/// length:1
		/// </summary>       
        public virtual string Payflag { get; set; }
        
		/// <summary>
		/// length:50
		/// </summary>       
        public virtual string Memo { get; set; }

        /// <summary>
        /// 分店编号
        ///length:4
        /// </summary>       
        public virtual string Branchno { get; set; }
	}
	
	/// <summary>
	/// 数据库表映射类
	/// 
	/// 会员止损流水表映射
	/// </summary>
	public class PayHangMap : EntityMappingConfiguration<PayHang>
	{
		public PayHangMap()
		{
			this.Table("t_m_pay_hang");
			// FlowID is the only key in this map. Unlike the other keys in these maps, it carries
			// HasIdentity as well as HasPrimaryKey, making it a single-column identity key rather
			// than a composite one like that of selrofen_cp_orderdish_memo.
			this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
			// The property is named Hangno, but its column is vch_memberno, required and 20
			// characters long, matching the key column of T_M_member_hang. A query on Hangno
			// therefore filters that column.
			this.Property(entity => entity.Hangno).HasColumnName("vch_memberno").HasMaxLength(20).HasRequired().AddToEntityMapping();
			this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.No).HasColumnName("vch_no").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasMaxLength(15).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Paymodeno).HasColumnName("ch_paymodeno").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
			// Amount and Pay are optional nullable decimals, and the map gives them no maximum
			// length, so either may be null on a row.
			this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Pay).HasColumnName("num_pay").HasRequired(false).AddToEntityMapping();
			// OperID allows six characters, the same width as vch_operID in T_M_member_hang.
			this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
			// Checkflow is a nullable int, so a row with no check flow stores null rather than 0.
			this.Property(entity => entity.Checkflow).HasColumnName("int_checkflow").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("ch_memo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
			// Branchno is optional and holds at most four characters.
			this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();


			// Added after all fifteen property lines, so every column of t_m_pay_hang is
			// configured first.
			this.AddToEntityMapping();
		}

	}
}
