/*
 * Binds Gift to table t_m_gift one property at a time: each fluent chain names the column, whether
 * it is required and its length, and ends in AddToEntityMapping, and the constructor closes with
 * one more AddToEntityMapping after every property is listed.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class GiftMap : EntityMappingConfiguration<Gift>
    {
        public GiftMap()
        {
            Table("t_m_gift");

            // FlowID is the only key column; it is marked identity and sets no length.
            this.Property(t => t.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.Giftno).HasColumnName("ch_giftno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(t => t.Giftname).HasColumnName("vch_giftname").HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
