/*
 * Maps MemberTypeCountDish onto t_m_member_type_countdish. The key is composite: Typeno, Dishno
 * and Spec are all marked primary key, so a row is identified by card type, dish and spec
 * together, and one dish can appear once for each card type and spec pair.
 */
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class MemberTypeCountdishMap:EntityMappingConfiguration<MemberTypeCountDish>
    {
        public MemberTypeCountdishMap()
        {
            //数据库表名
            this.Table("t_m_member_type_countdish");

            //定义对象与数据表之间的映射
            //卡类型
            this.Property(model => model.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            //菜品编码
            this.Property(model => model.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            //规格编码
            this.Property(model => model.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            //类型排除标志
            this.Property(model => model.Countflag).HasColumnName("ch_countflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //计件数
            this.Property(model => model.Count).HasColumnName("num_count").HasRequired(false).AddToEntityMapping();
            //计件积点标志
            this.Property(model => model.Changeflag).HasColumnName("ch_changeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //计件积点数
            this.Property(model => model.Change).HasColumnName("num_change").HasRequired(false).AddToEntityMapping();
            // The four columns after the key are all optional; Count and Change are nullable
            // decimals with no length limit, while both flags hold one character.
            this.AddToEntityMapping();
        }
    }
}
