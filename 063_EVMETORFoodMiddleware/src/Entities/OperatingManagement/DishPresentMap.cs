/*
 * Maps DishPresent onto cyhq_bt_dish_present: an identity FlowId key, a required main dish and a
 * required present dish, then optional counts, date and time windows, weekday flags, state,
 * operator, mode and plan fields. Each Property line ends in its own AddToEntityMapping, and the
 * parameterless call on the map runs last.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    public class DishPresentMap : EntityMappingConfiguration<DishPresent>
    {
        public DishPresentMap()
        {
            //需要映射数据库中的物理表名称
            this.Table("cyhq_bt_dish_present");
           
            //将各对象属性与数据库中的表进行映射
            Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // DishNo and PresentNo are the only required columns. Both use the seven-character
            // length that DishPriceMap and DishDownloadMap give dish numbers, while their specs
            // stay optional at twenty characters.
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.PresentNo).HasColumnName("ch_presentno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.PreSpec).HasColumnName("vch_pre_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // BaseNum and PresentNum map to num_base and num_num with length 9, the same length
            // DishPriceMap gives its prices.
            Property(entity => entity.BaseNum).HasColumnName("num_base").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.PresentNum).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.BeginDate).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndDate).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.BeginTime).HasColumnName("dt_begintime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // Seven one-character columns hold one flag per weekday, mapped in order from Sunday
            // to Saturday.
            Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.OperId).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.Mode).HasColumnName("ch_mode").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // PlanNo allows 200 characters and PlanName allows 100, the same lengths
            // DishPromotionMasterMap gives its plan columns.
            Property(entity => entity.PlanNo).HasColumnName("plan_no").HasMaxLength(200).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.PlanName).HasColumnName("plan_name").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
          
            // Called after all twenty-four Property chains above.
            AddToEntityMapping();
        }
    }
}
