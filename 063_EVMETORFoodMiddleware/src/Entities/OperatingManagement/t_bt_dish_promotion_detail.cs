/*
 * Stores the numbered dish lines of a promotion sheet: DishPromotionDetail holds a sheet number,
 * an int Id, a dish and spec, and a decimal Num, and DishPromotionDetailMap binds them to
 * t_bt_dish_promotion_detail.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishPromotionDetail : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string SheetNo { get; set; }

        public virtual int Id { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual decimal Num { get; set; }

        #endregion
    }

    public class DishPromotionDetailMap : EntityMappingConfiguration<DishPromotionDetail>
    {
        public DishPromotionDetailMap()
        {
            this.Table("t_bt_dish_promotion_detail");
            
            this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // SheetNo and Id together form the key, so one sheet holds several lines told apart by
            // Id.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // DishNo is required, while Spec and Num are marked not required.
            this.Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Num has a maximum length of 9, like the other decimal columns of the dish tables.
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
