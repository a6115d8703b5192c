/*
 * Maps monthly material stock summaries onto t_st_month_sumup. The table is keyed by branch and
 * month, so each branch has at most one summary row per month. The constructor sets the table, the
 * key, then the operator, memo and flag columns, and adds the entity mapping last.
 */
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 物料月进销存映射
    /// </summary>
    public class MonthSumupMap : EntityMappingConfiguration<MonthSumup>
    {
        public MonthSumupMap()
        {
            this.Table("t_st_month_sumup");

            Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Month is part of the key, so two DateTime values in the same month but on different
            // days form separate rows; MaterialIOFlow documents its own month value as the first
            // day, yyyy-mm-01.
            Property(entity => entity.Month)
                .HasColumnName("dt_month")
                .HasMaxLength(8)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // OperId allows 4 characters here, fewer than the 6 used for operator columns in the
            // processing and price tables.
            Property(entity => entity.OperId)
                .HasColumnName("vch_operid")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(255)
                .AddToEntityMapping();

            Property(entity => entity.UpFlag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.DelFlag)
                .HasColumnName("ch_delflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // DcenterNo holds the processing-center or branch number in up to 8 characters, twice
            // the width of BranchNo in the key.
            Property(entity => entity.DcenterNo)
                .HasColumnName("ch_dcno")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
