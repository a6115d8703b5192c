/*
 * Maps PlusMemberPoint onto t_hq_plusMember_PointDetail, one row per ProjectNO, which is its only
 * key column. Every other column is optional, so any flag, multiplier or range may be null. The
 * columns come in groups that pair a flag with its values: birthday and birthday month flags with
 * their multipliers, day and week settings with their multipliers, and two begin and end ranges,
 * each with its own multiplier.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class PlusMemberPointMap : EntityMappingConfiguration<PlusMemberPoint>
    {
        public PlusMemberPointMap()
        {
            this.Table("t_hq_plusMember_PointDetail");
            this.Property(model => model.ProjectNO).HasColumnName("ProjectNO").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            this.Property(model => model.Areaflag).HasColumnName("ch_area_flag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcbth).HasColumnName("ch_calc_bth").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcbthdaymul).HasColumnName("num_calc_bthday_mul").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcbthmoth).HasColumnName("ch_calc_bth_moth").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcbthmonmul).HasColumnName("num_calc_bthmon_Mul").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            // Calcdayflag is the only flag in this map allowed two characters; every other flag
            // column allows one.
            this.Property(model => model.Calcdayflag).HasColumnName("ch_calc_dayflag").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcday).HasColumnName("ch_calc_Day").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcdaymul).HasColumnName("num_calc_day_mul").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcweekflag).HasColumnName("ch_calc_weekflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcweek).HasColumnName("ch_calc_week").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calcweekmul).HasColumnName("num_calc_week_mul").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            // Amount is the only decimal in this map; Calc and Calctime are ints stored in
            // int_calc and int_calc_time.
            this.Property(model => model.Amount).HasColumnName("num_amount").HasMaxLength(9).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calc).HasColumnName("int_calc").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calctime).HasColumnName("int_calc_time").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Speccalc).HasColumnName("ch_spec_calc").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Timeflag).HasColumnName("ch_timeflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // Timebegin and Timeend form the range that goes with Timeflag and Calctimemul,
            // separate from the Daybegin and Dayend range further down.
            this.Property(model => model.Timebegin).HasColumnName("dt_time_begin").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Timeend).HasColumnName("dt_time_end").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Calctimemul).HasColumnName("num_calc_timemul").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Dayflag).HasColumnName("ch_dayflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Daybegin).HasColumnName("dt_day_begin").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(model => model.Dayend).HasColumnName("dt_day_end").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            // DateSectionMul is stored in num_calc_daymul, which is not the num_calc_day_mul
            // column Calcdaymul uses; the two names differ only by an underscore, so check the
            // name when editing either.
            this.Property(model => model.DateSectionMul).HasColumnName("num_calc_daymul").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            // As in the other maps, the parameterless call follows every property chain; new
            // columns go above it.
            this.AddToEntityMapping();
        }
    }
}
