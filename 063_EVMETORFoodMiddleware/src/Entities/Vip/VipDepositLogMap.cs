/*
 * Describes how VipDepositLog objects are stored in the t_hq_m_deposit table. The constructor
 * names the table, then binds each of the entity's fifteen properties to a column through a fluent
 * chain that sets the column name, a required flag and a maximum length and ends with
 * AddToEntityMapping. A last AddToEntityMapping call on the configuration closes the sequence.
 */
using System.Web;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Maps VipDepositLog entity to t_hq_m_deposit table in the underlying database.
	/// </summary>
	public class VipDepositLogMap : EntityMappingConfiguration<VipDepositLog>
	{
		/// <summary>
		/// Instantiate an instance of VipDepositLogMap
		/// </summary>
		public VipDepositLogMap()
		{
			Table("t_hq_m_deposit");

			// Flowid is the key column and, unlike every other mapping in this map, sets no
			// required flag.
			Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			// Memberno is the one other required column; its name and length of 20 match the key
			// column of t_hq_m_member in VipMemberMap.
			Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
			Property(entity => entity.Deposit).HasColumnName("num_deposit").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			Property(entity => entity.Realamount).HasColumnName("num_realamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			Property(entity => entity.Depositmode).HasColumnName("ch_deposit_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Paymode).HasColumnName("ch_pay_mode").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			// Non-string columns also get a length: 8 for the DateTime here, 9 for the decimals
			// and 4 for the ints, the same figures used for those types in the VipMember and
			// VipPointLog maps.
			Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
			Property(entity => entity.Unflowid).HasColumnName("int_unflowid").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Baseflag).HasColumnName("ch_baseflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
			AddToEntityMapping();
		}
	}
}
