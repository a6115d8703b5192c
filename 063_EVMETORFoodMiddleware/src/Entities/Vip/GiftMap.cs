/*
 * Maps the Gift entity onto table t_m_gift, one property chain per column, with FlowID as an
 * identity primary key whose value comes from the database and Giftname as the only required
 * column.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class GiftMap : EntityMappingConfiguration<Gift>
    {
        /// <summary>
        /// Giftno is optional but limited to 7 characters, and Dishflag holds a single character,
        /// against 30 for the required name.
        /// </summary>
        public GiftMap()
        {
            //数据库表名
            this.Table("t_m_gift");
            //定义对象与数据表之间的映射
            //标识列
            this.Property(model => model.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            //编号
            this.Property(model => model.Giftno).HasColumnName("ch_giftno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            //名称
            this.Property(model => model.Giftname).HasColumnName("vch_giftname").HasRequired().HasMaxLength(30).AddToEntityMapping();
            //所需积点数
            this.Property(model => model.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();
            //菜品标志
            this.Property(model => model.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
