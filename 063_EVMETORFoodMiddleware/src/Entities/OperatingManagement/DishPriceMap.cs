/*
 * Maps DishPrice onto t_hq_dish_price with the same branch, dish and spec composite key as
 * DishDownloadMap, so each spec of a dish can carry its own price row per branch.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    public class DishPriceMap : EntityMappingConfiguration<DishPrice>
    {
        public DishPriceMap()
        {
            //需要映射数据库中的物理表名称
            this.Table("t_hq_dish_price");
           
            //将各对象属性与数据库中的表进行映射
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            // The three price columns map nullable decimals as optional with length 9, so a null
            // Price1 stays unset instead of being read as zero.
            Property(entity => entity.Price1).HasColumnName("num_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Mprice1).HasColumnName("num_m_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.OutPrice).HasColumnName("num_outprice").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
          
            AddToEntityMapping();
        }
    }
}
