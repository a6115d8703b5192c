/*
 * Binds PointDish to t_m_point_dish with one fluent chain per property and a final
 * AddToEntityMapping for the whole map.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class PointDishMap : EntityMappingConfiguration<PointDish>
    {
        public PointDishMap()
        {
            Table("t_m_point_dish");

            // FlowID is the sole key and is marked identity; unlike GiftMap, it also sets a length
            // of 10.
            this.Property(t => t.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // Giftno is required here, whereas GiftMap leaves its ch_giftno column optional.
            this.Property(t => t.Giftno).HasColumnName("ch_giftno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(t => t.Giftname).HasColumnName("vch_giftname").HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Spec allows 15 characters, while MemberTypeCountdishMap gives its vch_spec column
            // 20.
            this.Property(t => t.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(15).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
