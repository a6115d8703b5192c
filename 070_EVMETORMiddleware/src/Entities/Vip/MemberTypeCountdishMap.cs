/*
 * Binds MemberTypeCountDish to t_m_member_type_countdish through one fluent chain per property,
 * each ending in AddToEntityMapping, then a closing AddToEntityMapping for the whole map.
 */
using System;
using System.Linq;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class MemberTypeCountdishMap : EntityMappingConfiguration<MemberTypeCountDish>
    {
        public MemberTypeCountdishMap()
        {
            Table("t_m_member_type_countdish");

            // Three key columns: one type number can list the same dish more than once as long as
            // each spec differs, so type 01 with dish 0000123 under two specs gives two rows.
            this.Property(t => t.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.Countflag).HasColumnName("ch_countflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The decimal columns set no length, unlike the one-character flag columns beside
            // them.
            this.Property(t => t.Count).HasColumnName("num_count").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Changeflag).HasColumnName("ch_changeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Change).HasColumnName("num_change").HasRequired(false).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
