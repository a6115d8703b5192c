/*
 * Builds the column mapping for DishSpec in its constructor: first the table name, then one fluent
 * chain per property that sets the column, width and key or optional status and ends in
 * AddToEntityMapping, then one final AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps dish specifications to selrofen_bt_dish_spec. Each row is one priced variant of a dish,
    /// keyed by dish number plus spec name.
    /// </summary>
    public class DishSpecMap : EntityMappingConfiguration<DishSpec>
    {
        public DishSpecMap()
        {
            Table("selrofen_bt_dish_spec");
            // DishNo and Spec form a composite key, so one dish may have several rows as long as
            // each spec name differs; their widths 7 and 20 match the dish and spec columns of
            // DishSuit.
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.OldSpec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Price1).HasColumnName("num_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.MPrice1).HasColumnName("num_m_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // MaterialRate is the only int column here and gets width 4, where the decimal columns
            // get 9.
            Property(entity => entity.MaterialRate).HasColumnName("int_material_rate").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.OutPrice).HasColumnName("num_outprice").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.RecipeCode).HasColumnName("ch_recipeCode").HasRequired(false).HasMaxLength(32).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
