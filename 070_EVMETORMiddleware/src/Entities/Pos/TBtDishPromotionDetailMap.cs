/*
 * Maps DishPromotionDetail onto t_bt_dish_promotion_detail. Sheetno and IntId together form the
 * key, so several rows may share one sheet number as long as IntId differs, and ch_sheetno is also
 * the key column of t_bt_dish_promotion_master.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class TBtDishPromotionDetailMap : EntityMappingConfiguration<DishPromotionDetail>
    {
        public TBtDishPromotionDetailMap()
        {
            Table("t_bt_dish_promotion_detail");

            #region fields
            this.Property(i => i.Sheetno, "ch_sheetno").HasPrimaryKey();
            this.Property(i => i.IntId, "int_id").HasPrimaryKey();
            this.Property(i => i.Dishno, "ch_dishno").HasRequired(true).HasMaxLength(7);
            this.Property(i => i.Spec, "vch_spec").HasRequired(false).HasMaxLength(20);
            this.Property(i => i.Num, "num_num").HasRequired(false);
            #endregion

            base.AddToEntityMapping();
        }
    }
}
