/*
 * Binds Gift to table t_m_gift. Each property chain names its column, sets length and required
 * rules and ends with AddToEntityMapping, and the constructor closes with one more
 * AddToEntityMapping for the entity. FlowID is the identity primary key.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    public class GiftMap : EntityMappingConfiguration<Gift>
    {
        public GiftMap()
        {
            this.Table("t_m_gift");

            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey()
                .AddToEntityMapping();
            this.Property(entity => entity.Giftno).HasColumnName("ch_giftno").HasMaxLength(7).IsRequired(false)
                .AddToEntityMapping();
            // Giftname is the only property marked required.
            this.Property(entity => entity.Giftname).HasColumnName("vch_giftname").HasMaxLength(30).IsRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point").IsRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasMaxLength(1).IsRequired(false)
                .AddToEntityMapping();
            
            this.AddToEntityMapping();
        }
    }
}
