/*
 * Describes how VipMemberCalc objects are stored in t_hq_m_member_calc. The constructor names the
 * table, then maps 25 properties, each through a fluent chain that gives the column name, a
 * required flag and a maximum length and ends with AddToEntityMapping. A last AddToEntityMapping
 * call on the configuration follows. Apart from the key, every column is marked not required.
 */
using System.Web;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Maps VipMemberCalc entity to t_hq_m_member_calc table in the underlying database.
	/// </summary>
	public class VipMemberCalcMap : EntityMappingConfiguration<VipMemberCalc>
	{
		/// <summary>
		/// Instantiate an instance of VipMemberCalcMap
		/// </summary>
		public VipMemberCalcMap()
		{
			Table("t_hq_m_member_calc");

			// Typeno is the key; ch_typeno with length 2 is also the column that VipMemberMap
			// binds VipMember.Typeno to.
			Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
			Property(entity => entity.Areaflag).HasColumnName("ch_area_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Calcbth).HasColumnName("ch_calc_bth").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Calcbthdaymul).HasColumnName("num_calc_bthday_mul").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Calcbthmoth).HasColumnName("ch_calc_bth_moth").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			// Property and column names follow no single rule: Calcbthmoth maps to
			// ch_calc_bth_moth, and the casing inside the strings varies (num_calc_bthmon_Mul,
			// ch_calc_Day), so copy a column string as written rather than derive it from the
			// property name.
			Property(entity => entity.Calcbthmonmul).HasColumnName("num_calc_bthmon_Mul").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Calcdayflag).HasColumnName("ch_calc_dayflag").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			Property(entity => entity.Calcday).HasColumnName("ch_calc_Day").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Calcdaymul).HasColumnName("num_calc_day_mul").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Calcweekflag).HasColumnName("ch_calc_weekflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Calcweek).HasColumnName("ch_calc_week").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Calcweekmul).HasColumnName("num_calc_week_mul").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// Amount is the only num_ column here given length 9; every multiplier column gets 4.
			Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			Property(entity => entity.Calc).HasColumnName("int_calc").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Calctime).HasColumnName("int_calc_time").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Speccalc).HasColumnName("ch_spec_calc").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Timeflag).HasColumnName("ch_timeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Timebegin).HasColumnName("dt_time_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Timeend).HasColumnName("dt_time_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Calctimemul).HasColumnName("num_calc_timemul").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			Property(entity => entity.Dayflag).HasColumnName("ch_dayflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			Property(entity => entity.Daybegin).HasColumnName("dt_day_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			Property(entity => entity.Dayend).HasColumnName("dt_day_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			// DateSectionMul is bound to num_calc_daymul, which differs only by an underscore from
			// num_calc_day_mul used by Calcdaymul above; swapping the two strings would bind each
			// property to the other's column.
			Property(entity => entity.DateSectionMul).HasColumnName("num_calc_daymul").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
			// This call runs on the configuration itself, after all property chains, as in every
			// map in this folder.
			AddToEntityMapping();
		}
	}
}
