/*
 * Maps the ProceedDishMemo entity onto the cyhq_proceed_dish_memo table. The constructor names a
 * column for each property through a fluent chain, and sets its key role, required flag and
 * maximum length. Each chain ends with AddToEntityMapping, and the constructor closes with one
 * more AddToEntityMapping call once every property has been declared.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// 收银端中间表
    /// </summary>
    public class ProceedDishMemoMap : EntityMappingConfiguration<ProceedDishMemo>
    {
        public ProceedDishMemoMap()
        {
            //表名
            Table("cyhq_proceed_dish_memo"); //智能点中间表
            //define primary key signed
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Together with Branchno above, Proceedno, ChTableno, IntId and IntPmId form a
            // five-column composite key, so a row is identified only by all five values together;
            // of these, only Branchno is given a length limit (4).
            this.Property(entity => entity.Proceedno).HasColumnName("ch_proceedno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();

            // The non-key columns start here: VchPrintMemo, ChNo, ChUpflag and ChMaterialflag are
            // marked not required, while the price, quantity and back amounts, the ch_hand and
            // ch_qtyflag one-character columns and the 40-character UUID are marked required.
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            // Called once more after every property chain, with no property selected, as the last
            // step of the constructor.
            this.AddToEntityMapping();
        }
    }
}
