/*
 * Maps each line item of a distribution sheet onto table t_hq_process_detail. The constructor
 * configures the table, then each column in turn, and registers the whole entity mapping last. A
 * detail row is keyed by sheet number and material number together. Its ch_sheetno column has the
 * same length, 12, as the key of t_hq_process_master, and that shared value ties lines to a
 * ProcessSheetMaster.
 */
namespace EVMETOR.Food.Middleware.Entities.Processing
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 配货单明细映射
    /// </summary>
    public class ProcessSheetDetailMap : EntityMappingConfiguration<ProcessSheetDetail>
    {
        public ProcessSheetDetailMap()
        {
            this.Table("t_hq_process_detail");

            // SheetNo and MaterialNo are both marked HasPrimaryKey and so form a composite key: a
            // material appears at most once per sheet, and a second line for the same material on
            // one sheet collides on that key.
            Property(entity => entity.SheetNo)
                .HasColumnName("ch_sheetno")
                .HasMaxLength(12)                
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasMaxLength(7)                
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.StockQty)
                .HasColumnName("num_num_stock")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.StockPrice)
                .HasColumnName("num_price_stock")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            // Incoming quantity and incoming price are the only required non-key columns here;
            // stock quantity, stock price, amount, department, branch, memo and store number may
            // be left empty.
            Property(entity => entity.IncomingQty)
                .HasColumnName("num_num")
                .HasRequired()
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.IncomingPrice)
                .HasColumnName("num_price")
                .HasRequired()
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Amount)
                .HasColumnName("amount")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.DeptNo)
                .HasColumnName("ch_deptno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(255)
                .AddToEntityMapping();

            Property(entity => entity.StoreNum)
                .HasColumnName("store_num")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            // Runs after every property chain has ended with its own AddToEntityMapping, so the
            // table name and all columns are already configured when the entity mapping itself is
            // added.
            AddToEntityMapping();
        }
    }
}
