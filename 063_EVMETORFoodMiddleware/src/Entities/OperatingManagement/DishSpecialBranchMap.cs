/*
 * Maps DishSpecialBranch onto cyhq_bt_dish_special_branch, with the same layout as
 * DishPresentBranchMap.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    public class DishSpecialBranchMap : EntityMappingConfiguration<DishSpecialBranch>
    {
        public DishSpecialBranchMap()
        {
            //需要映射数据库中的物理表名称
            this.Table("cyhq_bt_dish_special_branch");
           
            //将各对象属性与数据库中的表进行映射
            Property(entity => entity.FlowId).HasColumnName("int_flowid").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
          
            AddToEntityMapping();
        }
    }
}
