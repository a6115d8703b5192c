/*
 * Maps VoucherPurDetail onto t_st_stock_detail, with StockNo (length 12) and MaterialNo (length 7)
 * as the key and every other property optional. Because the key has no line number, adding the
 * same material twice under one StockNo gives two rows with the same key.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	public class VoucherPurDetailMap: EntityMappingConfiguration<VoucherPurDetail>
	{
		public VoucherPurDetailMap()
		{
            Table("t_st_stock_detail");
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            // The decimal members also carry a length of 9; the mapping library decides how a
            // length applies to a numeric column.
            this.Property(entity => entity.Stock).HasColumnName("num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumStock).HasColumnName("num_num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Unitno).HasColumnName("ch_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // Memo allows only 30 characters here, against 500 in the voucher maps.
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Num).HasColumnName("store_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.AddToEntityMapping();
		}
	}
}
