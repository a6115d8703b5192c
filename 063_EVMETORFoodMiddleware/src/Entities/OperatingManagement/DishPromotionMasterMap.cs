/*
 * Maps DishPromotionMaster onto t_bt_dish_promotion_master, a promotion sheet keyed by a
 * sixteen-character SheetNo. It registers a required dish, amount and date range, then optional
 * fields: time window, audit and operator details, stop and transfer flags, weekday flags, mode
 * and plan. It finishes with the parameterless AddToEntityMapping.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    public class DishPromotionMasterMap : EntityMappingConfiguration<DishPromotionMaster>
    {
        public DishPromotionMasterMap()
        {
            //需要映射数据库中的物理表名称
            this.Table("t_bt_dish_promotion_master");
           
            //将各对象属性与数据库中的表进行映射
            Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // DishNo and Amt are required while the spec stays optional, so a promotion row can
            // name a dish without choosing a spec.
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.Amt).HasColumnName("num_amt").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            // The time-of-day bounds are optional but the date bounds on the next lines are
            // required. This is the reverse of DishPresentMap, where all four are optional.
            Property(entity => entity.BeginTime).HasColumnName("dt_begintime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.BeginDate).HasColumnName("dt_begin").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndDate).HasColumnName("dt_end").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The audit and operator fields each pair a six-character id with a date column.
            Property(entity => entity.AuditorId).HasColumnName("vch_audit").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.OperId).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // Stop and Trans are single-character flags. The seven weekday columns after them
            // follow the same Sunday-to-Saturday layout as DishPresentMap and DishSpecialMap.
            Property(entity => entity.Stop).HasColumnName("ch_stop").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Mode).HasColumnName("ch_mode").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.PlanNo).HasColumnName("plan_no").HasMaxLength(200).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.PlanName).HasColumnName("plan_name").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
          
            AddToEntityMapping();
        }
    }
}
