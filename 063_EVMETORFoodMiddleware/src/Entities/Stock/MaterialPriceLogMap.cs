/*
 * Maps the material price-change log onto t_st_material_price_log, one row per change. The
 * constructor configures the table and columns before adding the entity mapping. Each row keeps
 * the price before the change (PriceOrg) and after it (Price), along with the stock and outbound
 * quantities and the document number recorded with it.
 */
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using System;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 物料调价日志映射
    /// </summary>
    public class MaterialPriceLogMap : EntityMappingConfiguration<MaterialPriceLog>
    {
        public MaterialPriceLogMap()
        {
            this.Table("t_st_material_price_log");

            // FlowId is an identity key, so rows for the same material and department sit side by
            // side as separate entries instead of colliding on a shared key.
            Property(entity => entity.FlowId)
                .HasColumnName("int_flowID")
                .HasMaxLength(4)
                .HasIdentity()
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasRequired()
                .HasMaxLength(7)
                .AddToEntityMapping();

            Property(entity => entity.DeptNo)
                .HasColumnName("ch_deptno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            // MaterialNo and OperDate are the only required non-key columns, so each log row names
            // its material and date, while DeptNo, Type and No may be empty.
            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired()
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.Num)
                .HasColumnName("num_num")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Price)
                .HasColumnName("num_price")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.PriceOrg)
                .HasColumnName("num_price_org")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Type)
                .HasColumnName("ch_type")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // No holds the document number in up to 20 characters, wider than the 12-character
            // sheet numbers used by the processing tables.
            Property(entity => entity.No)
                .HasColumnName("vch_no")
                .HasRequired(false)
                .HasMaxLength(20)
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

            AddToEntityMapping();
        }
    }
}
