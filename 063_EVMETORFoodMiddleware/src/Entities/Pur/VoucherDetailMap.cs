/*
 * Maps VoucherDetail to t_st_voucher_detail, keyed by VoucherNo together with the integer Id. Most
 * property names differ from their columns, so each explicit column string decides storage. Only
 * MaterialNo and Price are required among the non-key properties. Every property except TaxRate
 * gets a length limit. All registration happens in the constructor, which ends with one
 * AddToEntityMapping call after every property.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class VoucherDetailMap : EntityMappingConfiguration<VoucherDetail>
    {
        public VoucherDetailMap()
        {
            //表名
            this.Table("t_st_voucher_detail");
            //主键
            this.Property(entity => entity.VoucherNo).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Id is the second key column, so an Id only needs to be unique within one VoucherNo.
            // ch_voucherno has the same name and 12-character limit as the key in
            // VoucherMasterMap.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.SubtotalNum).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // Price is required here and non-nullable on VoucherDetail. The other non-key numeric
            // properties are nullable and optional.
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumPresent).HasColumnName("num_num_present").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumSale).HasColumnName("num_num_sale").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // NumInStock maps to num_num_stock, while NumStock below maps to store_num. Check the
            // column string when changing either one.
            this.Property(entity => entity.NumInStock).HasColumnName("num_num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.PriceStock).HasColumnName("num_price_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumInventory).HasColumnName("num_num_inventory").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // CostAmount maps to amount, while SubtotalAmount below maps to num_amount.
            this.Property(entity => entity.CostAmount).HasColumnName("amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumFetch).HasColumnName("num_num_fetch").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.StockFlag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.NumApply).HasColumnName("num_apply").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.PresentUnit).HasColumnName("ch_presentunit").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.VoucherUnitNo).HasColumnName("ch_unitno").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.UnitRate).HasColumnName("num_unit_rate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.TransDeptNo).HasColumnName("ch_trans_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(120).AddToEntityMapping();
            this.Property(entity => entity.SubtotalAmount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumStock).HasColumnName("store_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // PurValidity and ProductionDate are nullable DateTime values with a length of 30.
            this.Property(entity => entity.PurValidity).HasColumnName("PurValidity").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.ProductionDate).HasColumnName("ProductionDate").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // TaxRate is the only property in this map registered without a length limit.
            this.Property(entity => entity.TaxRate).HasColumnName("taxRate").HasRequired(false).AddToEntityMapping();

            // This runs once, after all 24 property registrations, which cover every VoucherDetail
            // property.
            this.AddToEntityMapping();
        }
    }
}
