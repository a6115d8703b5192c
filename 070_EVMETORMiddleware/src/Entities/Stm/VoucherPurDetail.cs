/*
 * Describes one material line of a stock voucher, with stock, quantity, unit, price, amount, memo,
 * branch and store quantity fields, and maps it onto t_st_stock_detail. The key is the stock
 * number plus the material number, so a material can appear only once under a given stock number.
 * Every non-key column is optional, and every numeric property is a nullable decimal.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class VoucherPurDetail : BaseEntity
    {
        public virtual string StockNo { get; set; }
        public virtual string MaterialNo { get; set; }
        public virtual decimal? Stock { get; set; }
        public virtual decimal? NumStock { get; set; }
        public virtual string Unitno { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Memo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual decimal? Num { get; set; }

    }

    public class VoucherPurDetailMap : EntityMappingConfiguration<VoucherPurDetail>
    {
        public VoucherPurDetailMap(){
            Table("t_st_stock_detail");
            Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // MaterialNo allows seven characters here, while SWTransferDetail limits its material
            // column to six.
            Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Stock).HasColumnName("num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // NumStock maps to num_num_stock and Num maps to store_num, so these two property
            // names do not mirror their column names.
            Property(entity => entity.NumStock).HasColumnName("num_num_stock").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Unitno).HasColumnName("ch_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // Amount is stored as its own column, and nothing in this map derives it from Price
            // and a quantity.
            Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.Num).HasColumnName("store_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
