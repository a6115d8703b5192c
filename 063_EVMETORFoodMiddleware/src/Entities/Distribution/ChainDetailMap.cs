/*
 * Maps ChainDetail onto table t_st_chain_detail, first declaring three key columns and then every
 * other property as an optional column. Each Property call takes the property lambda, the column
 * name and a lambda that sets HasRequired(false) and a length. Decimals use 9, flags 1, short
 * codes 2 and memo texts 120. AddToEntityMapping runs last, after all columns are declared.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    public class ChainDetailMap : EntityMappingConfiguration<ChainDetail>
    {
        public ChainDetailMap()
        {
            this.Table("t_st_chain_detail");

            // SheetNo, BranchNo and MaterialNo each call HasPrimaryKey, making a composite key of
            // sheet, store and material. For example, sheet S1 can hold material M1 once for store
            // 0001 and once for store 0002, but not twice for store 0001.
            this.Property<ChainDetail>(entity => entity.SheetNo, "ch_sheetno", mapping => mapping.HasMaxLength(12).HasPrimaryKey());

            // Four characters, the same width as ch_branchno in ChainMasterMap and
            // MaterialPriceflowBranchMap.
            this.Property<ChainDetail>(entity => entity.BranchNo, "ch_branchno", mapping => mapping.HasMaxLength(4).HasPrimaryKey());
            // Seven characters, the same width as the material column in
            // MaterialPriceflowDetailMap.
            this.Property<ChainDetail>(entity => entity.MaterialNo, "ch_materialno", mapping => mapping.HasMaxLength(7).HasPrimaryKey());

            // Id is optional and outside the key; it has length 4, like int_flowID in
            // CreditRecordMap.
            this.Property<ChainDetail>(r => r.Id, "int_id", mapping => { mapping.HasRequired(false).HasMaxLength(4); });

            // Every decimal quantity, price and amount column below passes HasMaxLength(9);
            // changing one width means editing only its own call.
            this.Property<ChainDetail>(r => r.StockPrice, "num_stock_price", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.StockQty, "num_stock", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.InventoryQty, "num_inventory", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.UnitRate, "num_unit_rate", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.ApplyQty, "num_apply", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.AlreadyQty, "num_already", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.AptitudeQty, "num_aptitude", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            // Qty maps to num_num, a column name that does not follow the property name.
            this.Property<ChainDetail>(r => r.Qty, "num_num", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.Price, "num_price", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.Amount, "num_amount", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            // StockFlag and DealFlag are one-character optional columns.
            this.Property<ChainDetail>(r => r.StockFlag, "ch_stockflag", mapping => { mapping.HasRequired(false).HasMaxLength(1); });
            this.Property<ChainDetail>(r => r.SalesUnit, "num_sales_unit", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            // StoreQty maps to store_num, the only column in this map without a ch_, num_, vch_ or
            // int_ prefix.
            this.Property<ChainDetail>(r => r.StoreQty, "store_num", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            this.Property<ChainDetail>(r => r.ApplyInventory, "num_apply_inventory", mapping => { mapping.HasRequired(false).HasMaxLength(9); });
            // ExceptionReason goes to ch_no and TransStockNo to ch_trans_deptno, both two
            // characters wide. Neither column name follows its property name, so match database
            // fields by column name rather than by property.
            this.Property<ChainDetail>(r => r.ExceptionReason, "ch_no", mapping => { mapping.HasRequired(false).HasMaxLength(2); });
            this.Property<ChainDetail>(r => r.TransStockNo, "ch_trans_deptno", mapping => { mapping.HasRequired(false).HasMaxLength(2); });
            // The three detail memo columns each allow 120 characters, twice the 60 used for memos
            // in ChainMasterMap.
            this.Property<ChainDetail>(r => r.DetailMemo, "vch_detail_memo", mapping => { mapping.HasRequired(false).HasMaxLength(120); });
            this.Property<ChainDetail>(r => r.DetailMemo1, "vch_detail_memo1", mapping => { mapping.HasRequired(false).HasMaxLength(120); });
            this.Property<ChainDetail>(r => r.DetailMemo2, "vch_detail_memo2", mapping => { mapping.HasRequired(false).HasMaxLength(120); });
            this.Property<ChainDetail>(r => r.DealFlag, "ch_dealflag", mapping => { mapping.HasRequired(false).HasMaxLength(1); });
            // DifferenceReason maps to vch_reason, 120 characters like the memo columns above.
            this.Property<ChainDetail>(r => r.DifferenceReason, "vch_reason", mapping => { mapping.HasRequired(false).HasMaxLength(120); });
            // Runs once, after every Property call; new columns belong above it.
            this.AddToEntityMapping();
        }
    }

}
