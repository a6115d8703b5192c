/*
 * Declares one line of a dish promotion sheet and maps it to t_bt_dish_promotion_detail. Rows are
 * keyed by sheet number plus an integer line id, so a sheet can hold many lines, and each line
 * names a dish, an optional spec and an optional decimal Num.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
    public class DishPromotionDetail : BaseEntity
    {
        public virtual string Sheetno
        {
            get;
            set;
        }

        public virtual int IntId
        {
            get;
            set;
        }

        public virtual string Dishno
        {
            get;
            set;
        }

        public virtual string Spec
        {
            get;
            set;
        }

        public virtual decimal? Num
        {
            get;
            set;
        }

    }

    public class TBtDishPromotionDetailMap : EntityMappingConfiguration<DishPromotionDetail>
    {
        public TBtDishPromotionDetailMap()
        {
            this.Table("t_bt_dish_promotion_detail");
            // Sheetno and IntId together form the key: sheet A with ids 1 and 2 gives two distinct
            // rows, while a second id 1 on sheet A would clash.
            this.Property(entity => entity.Sheetno).HasColumnName("ch_sheetno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }
}
