/*
 * Tells the mapping layer how VipMemberCalc objects are stored in the t_hq_m_member_calc table.
 * The constructor names the table first. It then binds each property to a column through a chain
 * that may add a length limit, a key or a required flag, and every chain ends with
 * AddToEntityMapping. base.AddToEntityMapping is called last, after all the columns exist. Most
 * columns come in groups of a ch_ flag, a value and a num_ multiplier, for the Bth, BthMoth, Day,
 * Week, time and day-range rules.
 */
using EVMETOR.Food.Branch.Core.Data.Attributes;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// 会员自动计算规则 特殊计算规则
    /// </summary>
    public class VipMemberCalcMap : EntityMappingConfiguration<VipMemberCalc>
    {
        public VipMemberCalcMap()
        {
            // Typeno is bound to ch_typeno just below. It is the only primary key here and the
            // only column mapped without HasRequired.
            this.Table("t_hq_m_member_calc");

            //基本属性
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno")
                .HasPrimaryKey().AddToEntityMapping();
            // One-character flag columns such as ch_area_flag get HasMaxLength(1), while the num_
            // multiplier columns get no length limit at all.
            this.Property(entity => entity.AreaFlag).HasColumnName("ch_area_flag")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcBth).HasColumnName("ch_calc_bth")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcBthdayMul).HasColumnName("num_calc_bthday_mul")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcBthMoth).HasColumnName("ch_calc_bth_moth")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcBthmonMul).HasColumnName("num_calc_bthmon_Mul")
                .HasRequired().AddToEntityMapping();
            // ch_calc_dayflag is the only flag column here that allows two characters.
            this.Property(entity => entity.CalcDayflag).HasColumnName("ch_calc_dayflag")
                .HasMaxLength(2).HasRequired().AddToEntityMapping();
            // ch_calc_Day has a ch_ prefix but no HasMaxLength, and its column name keeps the
            // capital D as written.
            this.Property(entity => entity.CalcDay).HasColumnName("ch_calc_Day")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcDayMul).HasColumnName("num_calc_day_mul")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcWeekflag).HasColumnName("ch_calc_weekflag")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcWeek).HasColumnName("ch_calc_week")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.CalcWeekMul).HasColumnName("num_calc_week_mul")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount")
                .HasRequired().AddToEntityMapping();
            // INT_CALC and INT_CALC_TIME keep their upper-case property names but map to
            // lower-case int_ columns.
            this.Property(entity => entity.INT_CALC).HasColumnName("int_calc")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.INT_CALC_TIME).HasColumnName("int_calc_time")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.SpecCalc).HasColumnName("ch_spec_calc")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Timeflag).HasColumnName("ch_timeflag")
                 .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.TimeBegin).HasColumnName("dt_time_begin")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.TimeEnd).HasColumnName("dt_time_end")
                .HasRequired().AddToEntityMapping();
            // Property and column names part ways here: TimeSectionMul maps to num_calc_timemul,
            // and DateSectionMul below maps to num_calc_daymul.
            this.Property(entity => entity.TimeSectionMul).HasColumnName("num_calc_timemul")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Dayflag).HasColumnName("ch_dayflag")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.DayBegin).HasColumnName("dt_day_begin")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.DayEnd).HasColumnName("dt_day_end")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.DateSectionMul).HasColumnName("num_calc_daymul")
                .HasRequired().AddToEntityMapping();
            // Runs only after every property above has been added, so each declared column is
            // already part of the map when it is passed to the base class.
            base.AddToEntityMapping();
        }
    }
}
