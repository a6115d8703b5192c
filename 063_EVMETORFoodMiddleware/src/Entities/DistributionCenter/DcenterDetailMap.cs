/*
 * Maps DcenterDetail onto t_st_dc_detail, one material line of a distribution-center voucher. A
 * line carries material number, quantity, price and amount in its unit, an optional related
 * voucher and process state, an auxiliary quantity, unit and amount, a conversion rate and a stock
 * unit.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
    public class DcenterDetailMap : EntityMappingConfiguration<DcenterDetail>
	{

		public DcenterDetailMap()
		{
            this.Table("t_st_dc_detail");
			// VoucherNo and VoucherId both call HasPrimaryKey, so the key is voucher number plus
			// the line ID in column int_id.
			this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasPrimaryKey().HasMaxLength(16).AddToEntityMapping();
			this.Property(entity => entity.VoucherId).HasColumnName("int_id").HasPrimaryKey().HasMaxLength(8).AddToEntityMapping();
			// MaterialNo, Qty, Price, Amount and UnitNo are the required columns; the entity
			// constructor sets Qty, Price and Amount to 0 so new lines start with numeric values.
			this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
			this.Property(entity => entity.Qty).HasColumnName("num_num").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.Amount).HasColumnName("amount").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
			this.Property(entity => entity.RelVoucherNo).HasColumnName("ch_relvoucherno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.Property(entity => entity.ProcessState).HasColumnName("ch_process").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.UnitNo).HasColumnName("ch_unitno").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(64).AddToEntityMapping();
			this.Property(entity => entity.NumPresent).HasColumnName("num_num_present").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.PresentUnitNo).HasColumnName("ch_presentNo").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
			this.Property(entity => entity.PresentAmount).HasColumnName("amt_present").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			// UnitRate is a nullable decimal on the entity, while NumPresent and PresentAmount are
			// non-nullable and default to 0 even though their columns are optional.
			this.Property(entity => entity.UnitRate).HasColumnName("num_unit_rate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.StockUnitNo).HasColumnName("ch_stockunitno").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			base.AddToEntityMapping();
		}
	}
}
