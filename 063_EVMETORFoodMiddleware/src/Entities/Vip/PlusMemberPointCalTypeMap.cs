/*
 * Maps PlusMemberPointCalType onto t_hq_plusMember_Point_type_calc with a three-part key of
 * ProjectNO, SeriesNO and TypeNO, so each scheme and series can carry one Amount and Point pair
 * per card type code.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class PlusMemberPointCalTypeMap : EntityMappingConfiguration<PlusMemberPointCalType>
    {
        public PlusMemberPointCalTypeMap()
        {
            this.Table("t_hq_plusMember_Point_type_calc");
            this.Property(model => model.ProjectNO).HasColumnName("ProjectNO").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            this.Property(model => model.SeriesNO).HasColumnName("ch_seriesno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // TypeNO goes to column ch_type, up to 4 characters; ProjectNO and ch_seriesno use the
            // same names and lengths as in the series map.
            this.Property(model => model.TypeNO).HasColumnName("ch_type").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(model => model.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Point).HasColumnName("num_calc").HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
