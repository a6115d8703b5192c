/*
 * Maps current cost-price state per department and material onto t_st_material_price. The
 * constructor configures the table, a two-part key and the value columns before adding the entity
 * mapping. Num, CostPrice, Amount, Sale and the date columns are all optional in the mapping.
 */
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 物料调价映射
    /// </summary>
    public class MaterialPriceMap : EntityMappingConfiguration<MaterialPrice>
    {
        public MaterialPriceMap()
        {
            this.Table("t_st_material_price");

            // DeptNo (2 characters) and MaterialNo (7) form the key, so one row exists per
            // material per department, and a second insert for the same pair collides on the key.
            Property(entity => entity.DeptNo)
                .HasColumnName("ch_deptno")
                .HasMaxLength(2)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasMaxLength(7)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.Num)
                .HasColumnName("num_num")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.CostPrice)
                .HasColumnName("num_cost_price")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            // Amount is configured as its own column; nothing in this mapping derives it from Num
            // or CostPrice, so the writer sets it explicitly.
            Property(entity => entity.Amount)
                .HasColumnName("num_amount")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.Sale)
                .HasColumnName("num_sale")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.UpFlag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.UpdateTime)
                .HasColumnName("dt_updatetime")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
