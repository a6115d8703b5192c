/*
 * Maps MaterialHalf to t_stbr_material_half, one row for each pairing of a half-product code with
 * a raw-material code, together with its spec, quantity and loss rate.
 */
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Processing
{
    public class MaterialHalfMap : EntityMappingConfiguration<MaterialHalf>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public MaterialHalfMap()
        {
            #region Table metadata

            Table("t_stbr_material_half");

            // HalfNo and MaterialNo are both marked as primary key, so the key is composite: one
            // half-product may list many materials, but the same material only once per
            // half-product.
            Property(entity => entity.HalfNo)
                .HasColumnName("ch_halfno")
                .HasMaxLength(8)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasMaxLength(8)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.Spec)
                .HasColumnName("vch_spec")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            // Num and Rate are nullable decimals, both optional and given length 9.
            Property(entity => entity.Num)
                .HasColumnName("num_num")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Rate)
                .HasColumnName("num_rate")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}
