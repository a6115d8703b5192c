/*
 * Registers how ProceedDishMemo maps onto cyhq_proceed_dish_memo. A five-column key is used:
 * branch, Proceedno, table number, IntId and IntPmId. One memo row is therefore unique only within
 * that whole combination. The three decimal amounts and two of the one-character flags are
 * required, and the remaining text columns are optional. Every property is chained to
 * AddToEntityMapping before the final parameterless call.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;
    public class ProceedDishMemoMap : EntityMappingConfiguration<ProceedDishMemo>
    {
        public ProceedDishMemoMap()
        {
            this.Table("cyhq_proceed_dish_memo");

              this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

              // Proceedno and ChTableno are key columns with no length limit, unlike the
              // 4-character Branchno.
              this.Property(entity => entity.Proceedno).HasColumnName("ch_proceedno").HasPrimaryKey().AddToEntityMapping();

              this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();

              this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();

              // Two rows sharing IntId can still coexist when their IntPmId differs, because both
              // belong to the key.
              this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();

              this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();

              // NumPriceAdd, NumNum and NumBack are all required decimals, so a row must supply
              // each amount.
              this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(true).AddToEntityMapping();

              this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(true).AddToEntityMapping();

              this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(true).AddToEntityMapping();

              // ChHand and ChQtyflag are required single characters, while ChNo, ChUpflag and
              // ChMaterialflag below are optional.
              this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

              this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

              this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();

              this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();

              this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();

              // UUID is required and capped at 40 characters. It resolves through BaseEntity,
              // since ProceedDishMemo does not declare it.
              this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired(true).AddToEntityMapping();

                
              this.AddToEntityMapping();

        }
    }
}
