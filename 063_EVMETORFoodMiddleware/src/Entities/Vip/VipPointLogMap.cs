/*
 * Describes how VipPointLog objects are stored in t_hq_m_point. The constructor names the table,
 * then binds each of the twelve entity properties to a column through a fluent chain ending in
 * AddToEntityMapping, and finishes with one AddToEntityMapping call on the configuration.
 */
using System;
using System.Web;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Maps VipPointLog entity to t_hq_m_point table in the underlying database.
	/// </summary>
	public class VipPointLogMap : EntityMappingConfiguration<VipPointLog>
	{
		/// <summary>
		/// Instantiate an instance of VipPointLogMap
		/// </summary>
		public VipPointLogMap()
		{
			Table("t_hq_m_point");

			// Flowid is the key and sets no required flag, the same pattern as in
			// VipDepositLogMap.
			Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			// Memberno and Type are the two required non-key columns; Memberno has the same column
			// name and length as the VipMember key.
			Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
			Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
			Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
			// Amt maps to flow_amt, a column name that does not follow the property name.
			Property(entity => entity.Amt).HasColumnName("flow_amt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			AddToEntityMapping();
		}
	}
}
