/*
 * Maps the VipMemberCalc entity onto table t_hq_m_member_calc. The constructor registers one
 * property at a time, giving each its column name, whether it is required and, for the ch_ flag
 * columns, a maximum length. Once every property is in place, it calls AddToEntityMapping on the
 * configuration itself. Columns fall into groups that share a prefix, such as birthday, day, week,
 * time section and date section, and each group pairs a flag column with value columns and a num_
 * column.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    /// <summary>
    /// 会员卡积分计算
    /// </summary>
    public class VipMemberCalcMap : EntityMappingConfiguration<VipMemberCalc>
    {
        public VipMemberCalcMap()
        {
            this.Table("t_hq_m_member_calc");
            // Typeno is the only key column, and unlike the flag columns it gets no HasRequired or
            // HasMaxLength call.
            this.Property(entity => entity.Typeno).HasColumnName(@"ch_typeno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.AreaFlag).HasColumnName(@"ch_area_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CalcBth).HasColumnName(@"ch_calc_bth").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CalcBthdayMul).HasColumnName(@"num_calc_bthday_mul").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CalcBthMoth).HasColumnName(@"ch_calc_bth_moth").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The column name keeps its mixed-case "Mul" exactly as written, so change it only
            // together with the table definition.
            this.Property(entity => entity.CalcBthmonMul).HasColumnName(@"num_calc_bthmon_Mul").HasRequired(false).AddToEntityMapping();
            // CalcDayflag allows two characters, while every other flag column here allows one.
            this.Property(entity => entity.CalcDayflag).HasColumnName(@"ch_calc_dayflag").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // CalcDay maps to a ch_ column but, unlike the other ch_ columns, gets no
            // HasMaxLength.
            this.Property(entity => entity.CalcDay).HasColumnName(@"ch_calc_Day").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CalcDayMul).HasColumnName(@"num_calc_day_mul").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CalcWeekflag).HasColumnName(@"ch_calc_weekflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CalcWeek).HasColumnName(@"ch_calc_week").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CalcWeekMul).HasColumnName(@"num_calc_week_mul").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName(@"num_amount").HasRequired(false).AddToEntityMapping();
            // INT_CALC and INT_CALC_TIME keep upper-case property names, while their column names
            // are lower-case.
            this.Property(entity => entity.INT_CALC).HasColumnName(@"int_calc").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.INT_CALC_TIME).HasColumnName(@"int_calc_time").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SpecCalc).HasColumnName(@"ch_spec_calc").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Lastupdatetime).HasColumnName(@"dt_lastupdatetime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Timeflag).HasColumnName(@"ch_timeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.TimeBegin).HasColumnName(@"dt_time_begin").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TimeEnd).HasColumnName(@"dt_time_end").HasRequired(false).AddToEntityMapping();
            // Property and column names diverge here: TimeSectionMul maps to num_calc_timemul, and
            // DateSectionMul below maps to num_calc_daymul, so search by column name when tracing
            // data.
            this.Property(entity => entity.TimeSectionMul).HasColumnName(@"num_calc_timemul").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Dayflag).HasColumnName(@"ch_dayflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.DayBegin).HasColumnName(@"dt_day_begin").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DayEnd).HasColumnName(@"dt_day_end").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DateSectionMul).HasColumnName(@"num_calc_daymul").HasRequired(false).AddToEntityMapping();

            // This runs after all property registrations, so the entity mapping is added only once
            // every column has been configured.
            this.AddToEntityMapping();
        }
    }
}
