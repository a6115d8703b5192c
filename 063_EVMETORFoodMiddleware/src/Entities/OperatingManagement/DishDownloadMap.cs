/*
 * Maps the DishDownload entity onto the t_hq_dish_download table. Each property gets its own
 * Property chain that ends in AddToEntityMapping, and the parameterless AddToEntityMapping on the
 * map comes after all of them.
 */
using System.Linq;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    public class DishDownloadMap : EntityMappingConfiguration<DishDownload>
    {
        public DishDownloadMap()
        {
            //需要映射数据库中的物理表名称
            this.Table("t_hq_dish_download");
           
            //将各对象属性与数据库中的表进行映射
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.BranchStopFlag).HasColumnName("ch_stopflag").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Order).HasColumnName("int_order").AddToEntityMapping();
            Property(entity => entity.RecipeCode).HasColumnName("ch_recipeCode").HasMaxLength(32).AddToEntityMapping();
          
            AddToEntityMapping();
        }
    }
}
