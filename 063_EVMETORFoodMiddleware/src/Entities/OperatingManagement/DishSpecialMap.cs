/*
 * Maps DishSpecial onto cyhq_bt_dish_special: an identity FlowId key, a required dish, an optional
 * spec, three optional prices, a date and time window, weekday flags, special and member-type
 * numbers, state and operator fields, member-day options and a franchisee number. Most columns are
 * optional, matching the entity's nullable DateTime and decimal properties.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    public class DishSpecialMap : EntityMappingConfiguration<DishSpecial>
    {
        public DishSpecialMap()
        {
            //需要映射数据库中的物理表名称
            this.Table("cyhq_bt_dish_special");
           
            //将各对象属性与数据库中的表进行映射
            Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Price1, Price2 and Mprice1 map nullable decimals with length 9, the same length
            // DishPriceMap uses for its prices.
            Property(entity => entity.Price1).HasColumnName("num_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Price2).HasColumnName("num_price2").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Mprice1).HasColumnName("num_m_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.DateBegin).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.DateEnd).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // Here the start-time property is StartTime with column dt_starttime, while
            // DishPresentMap and DishPromotionMasterMap use BeginTime with dt_begintime.
            Property(entity => entity.StartTime).HasColumnName("dt_starttime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // No and MtypeNo are both optional and take up to twelve characters each, so a row can
            // carry either, both or neither.
            Property(entity => entity.No).HasColumnName("ch_no").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            Property(entity => entity.MtypeNo).HasColumnName("ch_m_typeno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.OperId).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // IsMemberDay and MemberBirthday use column names equal to their property names,
            // without the ch_ prefix the other one-character flags carry.
            Property(entity => entity.IsMemberDay).HasColumnName("IsMemberDay").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.MemberBirthday).HasColumnName("MemberBirthday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //按会员日
            Property(entity => entity.MemberDay).HasColumnName("MemberDay").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            //加盟
            Property(entity => entity.FranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
          
            // Runs after all twenty-six Property chains, including MemberDay with up to 100
            // characters and FranchiseesNo limited to two.
            AddToEntityMapping();
        }
    }
}
