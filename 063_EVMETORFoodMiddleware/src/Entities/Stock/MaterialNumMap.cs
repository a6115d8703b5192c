/*
 * Maps current stock per department and material onto t_st_material_num. Deptno and Materialno
 * together form the key, so each pair has exactly one row. The constructor configures the table
 * and columns, then adds the entity mapping.
 */
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 物料信息映射
    /// </summary>
    public class MaterialNumMap : EntityMappingConfiguration<MaterialNum>
    {
        public MaterialNumMap()
        {
            this.Table("t_st_material_num");

            Property(entity => entity.Deptno)
                .HasColumnName("ch_deptno")
                .HasMaxLength(12)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.Materialno)
                .HasColumnName("ch_materialno")
                .HasMaxLength(7)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // QtyStock maps to num_num and QtySale to num_num_sales; per the entity comment
            // QtySale counts outbound quantity and is reset to 0 after day-end.
            Property(entity => entity.QtyStock)
                .HasColumnName("num_num")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.QtySale)
                .HasColumnName("num_num_sales")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.UpFlag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // UpDatetime is nullable while OperDate is not, so the update time may be left empty
            // on a row that already has an operation date.
            Property(entity => entity.UpDatetime)
                .HasColumnName("dt_updatetime")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
