/*
 * Maps PlusMemberPointCalSeries onto t_hq_plusMember_Point_series_calc, keyed by ProjectNO
 * together with SeriesNO, so each scheme has at most one Amount and Point pair per series code.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class PlusMemberPointCalSeriesMap : EntityMappingConfiguration<PlusMemberPointCalSeries>
    {
        public PlusMemberPointCalSeriesMap()
        {
            this.Table("t_hq_plusMember_Point_series_calc");
            this.Property(model => model.ProjectNO).HasColumnName("ProjectNO").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            this.Property(model => model.SeriesNO).HasColumnName("ch_seriesno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(model => model.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            // Point is stored in column num_calc, not in a column named after the property.
            this.Property(model => model.Point).HasColumnName("num_calc").HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
