/*
 * Maps VoucherDetail onto table t_hq_st_voucher_detail by naming, for each property, its column
 * and, where given, its maximum length, required flag or key role, with each chain ending in
 * AddToEntityMapping. Brno, Voucherno and Id are marked as key. Brno and Voucherno use the same
 * column names and lengths as the key in VoucherMasterMap. Required flags follow the entity's
 * types: Price and TaxRate are non-nullable decimals marked required, and the nullable members are
 * marked optional.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	public class VoucherDetailMap: EntityMappingConfiguration<VoucherDetail>
	{
		public VoucherDetailMap()
		{
			Table("t_hq_st_voucher_detail");
			// Brno, Voucherno and Id together form the key, so each line of one voucher has its
			// own key.
			this.Property(entity => entity.Brno).HasColumnName("ch_brno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Voucherno).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Id is marked as a key, so two lines of one voucher are distinguished by this
            // mapping.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            // Required, with length 7, the same length that VoucherPurDetailMap gives
            // ch_materialno, so a material code fits both tables.
            this.Property(entity => entity.Materialno).HasColumnName("ch_materialno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumPresent).HasColumnName("num_num_present").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumSale).HasColumnName("num_num_sale").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumStock).HasColumnName("num_num_stock").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PriceStock).HasColumnName("num_price_stock").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumInventory).HasColumnName("num_num_inventory").HasRequired(false).AddToEntityMapping();
            // CostAmount goes to column amount while Amount below goes to num_amount; swapping
            // these would write the cost figure into the other column.
            this.Property(entity => entity.CostAmount).HasColumnName("amount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumFetch).HasColumnName("num_num_fetch").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Apply).HasColumnName("num_apply").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Presentunit).HasColumnName("ch_presentunit").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.UnitRate).HasColumnName("num_unit_rate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TransDeptno).HasColumnName("ch_trans_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            // StoreNum uses store_num, the same column name that VoucherPurDetailMap gives to
            // VoucherPurDetail.Num.
            this.Property(entity => entity.StoreNum).HasColumnName("store_num").HasRequired(false).AddToEntityMapping();
			// UnitNo is given no maximum length, unlike the other string columns here.
			this.Property(entity => entity.UnitNo).HasColumnName("ch_unitno").HasRequired(false).AddToEntityMapping();
			// Column names from here on use a different case style (taxRate, PurValidity,
			// ProductionDate) and are copied exactly as shown.
			this.Property(entity => entity.TaxRate).HasColumnName("taxRate").HasRequired(true).AddToEntityMapping();
			this.Property(entity => entity.PurValidity).HasColumnName("PurValidity").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.ProductionDate).HasColumnName("ProductionDate").HasRequired(false).AddToEntityMapping();
			// This closing call follows all property chains, so new properties belong above it.
			this.AddToEntityMapping();
		}
	}
}
