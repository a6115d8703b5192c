/*
 * Maps the ChainDetail entity to the t_st_chain_detail table, one line per material on a return
 * transfer sheet as the Chinese comments describe. Its key columns ch_sheetno and ch_branchno are
 * the same pair keyed in the master mapping, and ch_materialno is added to them, so detail rows
 * are keyed per material within a sheet and branch. The int_id column is also passed to
 * HasPrimaryKey, but with ignore set to true. Every property is flagged IsCsvData, and each
 * property entry is registered on its own before the final call registers the configuration as a
 * whole.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data;



///<表名>t_st_chain_detail（退货调拨单明细表）</表名>
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// 退货调拨单明细表 
    /// </summary>
    public class ChainDetailMap : EntityMappingConfiguration<ChainDetail>
    {
        /// <summary>
        /// The table name is set first, then every column. Entries from SheetNo through
        /// ApplyInventory call IsRequired, except MaterialNo, which is a key column without
        /// IsRequired and with IsUnicode(false); entries from No onward are not marked required.
        /// Numeric columns carry no length limit. Text limits are one character for Stockflag and
        /// Dealflag, two for No and TransDeptNo, four for BranchNo, seven for MaterialNo, twelve
        /// for SheetNo, and 120 for the three memo columns and Reason.
        /// </summary>
        public ChainDetailMap()
        {
            // 退货调拨单明细表 Mapping
            this.Table("t_st_chain_detail");

            //单号
            this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(12).IsRequired().IsCsvData().HasPrimaryKey().AddToEntityMapping();
            //分店编号
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).IsRequired().IsCsvData().HasPrimaryKey().AddToEntityMapping();
            //物料号
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).IsUnicode(false).IsCsvData().HasPrimaryKey().AddToEntityMapping();
            //主键
            this.Property(entity => entity.Id).HasColumnName("int_id").IsRequired().IsCsvData().HasPrimaryKey(ignore: true).AddToEntityMapping();
            //分店成本价 
            this.Property(entity => entity.StockPrice).HasColumnName("num_stock_price").IsRequired().IsCsvData().AddToEntityMapping();
            //货单数量
            this.Property(entity => entity.DistributionQty).HasColumnName("num_stock").IsRequired().IsCsvData().AddToEntityMapping();
            //分店库存数量 
            this.Property(entity => entity.Inventory).HasColumnName("num_inventory").IsRequired().IsCsvData().AddToEntityMapping();
            //商品单位换算率 
            this.Property(entity => entity.UnitRate).HasColumnName("num_unit_rate").IsRequired().IsCsvData().AddToEntityMapping();
            //库存审核数量 
            this.Property(entity => entity.Apply).HasColumnName("num_apply").IsRequired().IsCsvData().AddToEntityMapping();
            //已送货数量 
            this.Property(entity => entity.Already).HasColumnName("num_already").IsRequired().IsCsvData().AddToEntityMapping();
            //分店适销数量 
            this.Property(entity => entity.Aptitude).HasColumnName("num_aptitude").IsRequired().IsCsvData().AddToEntityMapping();
            //订货数量 
            this.Property(entity => entity.Num).HasColumnName("num_num").IsRequired().IsCsvData().AddToEntityMapping();
            //价格 
            this.Property(entity => entity.Price).HasColumnName("num_price").IsRequired().IsCsvData().AddToEntityMapping();
            //金额 
            this.Property(entity => entity.Amount).HasColumnName("num_amount").IsRequired().IsCsvData().AddToEntityMapping();
            // 净量调整标志 
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasMaxLength(1).IsRequired().IsCsvData().AddToEntityMapping();
            //配送量 
            this.Property(entity => entity.SalesUnit).HasColumnName("num_sales_unit").IsRequired().IsCsvData().AddToEntityMapping();
            //点货数量 
            this.Property(entity => entity.StoreNum).HasColumnName("store_num").IsRequired().IsCsvData().AddToEntityMapping();
            //库存下单数 
            this.Property(entity => entity.ApplyInventory).HasColumnName("num_apply_inventory").IsRequired().IsCsvData().AddToEntityMapping();
            //排序号
            this.Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(2).IsCsvData().AddToEntityMapping();
            //调货部门
            this.Property(entity => entity.TransDeptNo).HasColumnName("ch_trans_deptno").HasMaxLength(2).IsCsvData().AddToEntityMapping();
            //备注信息 
            this.Property(entity => entity.DetailMemo).HasColumnName("vch_detail_memo").HasMaxLength(120).IsCsvData().AddToEntityMapping();
            //备注信息 
            this.Property(entity => entity.DetailMemo1).HasColumnName("vch_detail_memo1").HasMaxLength(120).IsCsvData().AddToEntityMapping();
            //备注信息 
            this.Property(entity => entity.DetailMemo2).HasColumnName("vch_detail_memo2").HasMaxLength(120).IsCsvData().AddToEntityMapping();
            //当日是否完成
            this.Property(entity => entity.Dealflag).HasColumnName("ch_dealflag").HasMaxLength(1).IsCsvData().AddToEntityMapping();
            //变化原因
            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasMaxLength(120).IsCsvData().AddToEntityMapping();

            // This closing call is made on the configuration itself rather than on a property
            // builder, after every property entry above has been registered.
            this.AddToEntityMapping();
        }
    }
}
