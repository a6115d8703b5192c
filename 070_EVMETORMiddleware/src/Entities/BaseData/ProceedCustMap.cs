/*
 * Builds the mapping of ProceedCust onto cyhq_proceed_cust, with one fluent chain per property
 * followed by adding the configuration itself.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	public class ProceedCustMap : EntityMappingConfiguration<ProceedCust>
	{
		#region Constructors

		public ProceedCustMap()
		{
			Table("cyhq_proceed_cust");

			// ComNo is both the key and an identity, so the database supplies its number on insert
			// instead of taking the decimal held in the entity.
			this
				.Property(entity => entity.ComNo)
				.HasColumnName("com_no")
				.HasMaxLength(9)
				.HasIdentity()
				.HasPrimaryKey()
				.AddToEntityMapping();

			// Every column after the key is optional, with maximum lengths from 20 up to 200 for
			// Memo.
			this
				.Property(entity => entity.CustNo)
				.HasColumnName("cust_no")
				.HasMaxLength(20)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.CustName)
				.HasColumnName("cust_name")
				.HasMaxLength(20)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Tel)
				.HasColumnName("vch_tel")
				.HasMaxLength(20)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Address)
				.HasColumnName("vch_address")
				.HasMaxLength(60)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Memo)
				.HasColumnName("vch_memo")
				.HasMaxLength(200)
				.HasRequired(false)
				.AddToEntityMapping();

			this.AddToEntityMapping();
		}

		#endregion Constructors
	}
}
