/*
 * Builds the column mapping for DiningTable against table selrofen_bt_table when the map is
 * constructed. Each property is bound through one fluent chain that names its column, may set a
 * key flag, a maximum length or a required flag, and ends with AddToEntityMapping. The
 * configuration itself is added last.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	public class DiningTableMap : EntityMappingConfiguration<DiningTable>
	{
		#region Constructors

		public DiningTableMap()
		{
			Table("selrofen_bt_table");

			// Tableno, Temp and Id all carry HasPrimaryKey, so the key is composite: two rows with
			// equal Tableno and Temp but Id 1 and Id 2 are distinct keys.
			this
				.Property(entity => entity.Tableno)
				.HasColumnName("ch_tableno")
				.HasPrimaryKey()
				.AddToEntityMapping();

			this
				.Property(entity => entity.Temp)
				.HasColumnName("ch_temp")
				.HasPrimaryKey()
				.AddToEntityMapping();

			this
				.Property(entity => entity.Id)
				.HasColumnName("int_id")
				.HasPrimaryKey()
				.AddToEntityMapping();

			// Tablename is the only column here marked required, and its length is capped at 12.
			this
				.Property(entity => entity.Tablename)
				.HasColumnName("vch_tablename")
				.HasMaxLength(12)
				.HasRequired(true)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Typeno)
				.HasColumnName("ch_typeno")
				.HasMaxLength(2)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Areano)
				.HasColumnName("ch_areano")
				.HasMaxLength(2)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Person)
				.HasColumnName("int_person")
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Billno)
				.HasColumnName("ch_billno")
				.HasMaxLength(15)
				.HasRequired(false)
				.AddToEntityMapping();

			// Lockflag, State and Kind are single-character columns with a maximum length of 1.
			this
				.Property(entity => entity.Lockflag)
				.HasColumnName("ch_lockflag")
				.HasMaxLength(1)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.State)
				.HasColumnName("ch_state")
				.HasMaxLength(1)
				.HasRequired(false)
				.AddToEntityMapping();

			// Opertime, like the integer columns, gets no HasMaxLength, since only string
			// properties are given a length in this map.
			this
				.Property(entity => entity.Opertime)
				.HasColumnName("dt_opertime")
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Kind)
				.HasColumnName("ch_kind")
				.HasMaxLength(1)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Wayno)
				.HasColumnName("ch_wayno")
				.HasMaxLength(2)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Lockman)
				.HasColumnName("ch_lockman")
				.HasMaxLength(6)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.Stopflag)
				.HasColumnName("ch_stopflag")
				.HasMaxLength(6)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.CardId)
				.HasColumnName("vch_cardid")
				.HasMaxLength(100)
				.HasRequired(false)
				.AddToEntityMapping();

			// These two columns use the property name as the column name, without the type prefix
			// that the other columns carry.
			this
				.Property(entity => entity.ReceiptPrePrintProjectId)
				.HasColumnName("ReceiptPrePrintProjectId")
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.ReceiptTotalPrintProjectId)
				.HasColumnName("ReceiptTotalPrintProjectId")
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.BanquetTypeNo)
				.HasColumnName("vch_BanquetTypeNo")
				.HasMaxLength(2)
				.HasRequired(false)
				.AddToEntityMapping();

			this
				.Property(entity => entity.LockNote)
				.HasColumnName("vch_lock_note")
				.HasMaxLength(200)
				.HasRequired(false)
				.AddToEntityMapping();

			// This runs once, after all twenty property chains have added themselves, so the
			// configuration is added with every column already in place.
			this.AddToEntityMapping();
		}

		#endregion Constructors
	}
}
