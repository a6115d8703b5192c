/*
 * Binds StockDetail to t_st_stock_detail, keyed by StockNo plus MaterialNo, so a stock number
 * holds one row per material. All other columns are optional, and the constructor ends with a
 * parameterless AddToEntityMapping call.
 */
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class StockDetailMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.StockDetail>
    {
        public StockDetailMap()
        {
            this.Table("t_st_stock_detail");
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Because MaterialNo is part of the key, entering the same material twice under one
            // stock number, such as two ("S1","M1") rows, would collide. RowIndex is not part of
            // the key.
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Stock).HasColumnName("num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.NumStock).HasColumnName("num_num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Unitno).HasColumnName("ch_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Num and RowIndex map to store_num and row_index, names that do not follow the
            // property names.
            this.Property(entity => entity.Num).HasColumnName("store_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping(); ;
            this.Property(entity => entity.RowIndex).HasColumnName("row_index").HasRequired(false).HasMaxLength(9).AddToEntityMapping(); ;
            AddToEntityMapping();
        }
    }
}
