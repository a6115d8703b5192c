/*
 * Maps the DiscountProject entity by giving each of its properties a column, a length and a
 * required flag, then closes with AddToEntityMapping on the whole configuration.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// 折扣项目设置
    /// </summary>

    public class ProjectMap : EntityMappingConfiguration<DiscountProject>
    {
        /// <summary>
        /// Maps DiscountProject onto the selrofen_bt_project table; the project number alone is the
        /// key, so one row per discount project.
        /// </summary>
        public ProjectMap() {

            Table("selrofen_bt_project");

            Property(entity => entity.ProjectNo).HasColumnName("ch_projectno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // The name and the four date and time columns are all required, so every project row
            // must fill each of them.
            Property(entity => entity.ProjectName).HasColumnName("vch_projectname").HasRequired().HasMaxLength(30).AddToEntityMapping();
            Property(entity => entity.BeginDate).HasColumnName("dt_begin").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndDate).HasColumnName("dt_end").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.BeginTime).HasColumnName("dt_begintime").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired().HasMaxLength(8).AddToEntityMapping();
            // DishFlag and the seven weekday columns from Sun to Sat are optional one-character
            // flags.
            Property(entity => entity.DishFlag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // ServiceDiscount is optional with length 4, the same length DiscountProjectDetail
            // gives its int_discount column.
            Property(entity => entity.ServiceDiscount).HasColumnName("int_service_discount").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Every Property call above comes before this last call on the configuration, the
            // layout every map here follows.
            AddToEntityMapping();
        }
    }
}
