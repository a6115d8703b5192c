/*
 * Binds DishOutLog objects to the selrofen_u_out_log table by setting the table name first, then
 * giving each property one fluent chain that names its column and sets key, required and length
 * options, ending in AddToEntityMapping. The class-level AddToEntityMapping comes after all of
 * them. The column set differs from DishOutMap: this one adds vch_operID and dt_ordertime, and it
 * has no num_out, ch_printflag, ch_hurry or ch_dishflag.
 */
using EVMETOR.Core.Data.Mapping;

/// <summary>
/// Maps the DishOutLog entity to selrofen_u_out_log, keeping the same core columns and lengths as
/// selrofen_u_out so rows can be copied across without truncation.
/// </summary>
public class DishOutLogMap : EntityMappingConfiguration<DishOutLog>
{
    public DishOutLogMap()
    {
        //Table & Column Mappings
        this.Table("selrofen_u_out_log");
        // FlowID is the key and is marked as an identity, so its value comes from the database
        // rather than from code that fills the entity.
        this.Property(entity => entity.FlowID).HasPrimaryKey().HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().AddToEntityMapping();
        this.Property(entity => entity.Billno).IsRequired().HasMaxLength(15).HasColumnName("ch_billno").AddToEntityMapping();
        this.Property(entity => entity.Tableno).IsRequired().HasMaxLength(4).HasColumnName("ch_tableno").AddToEntityMapping();
        this.Property(entity => entity.Dishno).IsRequired().HasColumnName("ch_dishno").HasMaxLength(7).AddToEntityMapping();
        this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).IsRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Num).HasColumnName("num_num").IsRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Price).HasColumnName("num_price").IsRequired(false).AddToEntityMapping();
        this.Property(entity => entity.PrintMemo).IsRequired(false).HasColumnName("vch_print_memo").HasMaxLength(50).AddToEntityMapping();
        this.Property(entity => entity.OperID).IsRequired(false).HasColumnName("vch_operID").HasMaxLength(6).AddToEntityMapping();
        // Operdate and Ordertime are two separate optional time columns, and only this log mapping
        // has Ordertime.
        this.Property(entity => entity.Operdate).IsRequired(false).HasColumnName("dt_operdate").AddToEntityMapping();
        this.Property(entity => entity.Ordertime).IsRequired(false).HasColumnName("dt_ordertime").AddToEntityMapping();
        this.Property(entity => entity.Warn).IsRequired(false).HasColumnName("dt_warn").AddToEntityMapping();
        this.Property(entity => entity.Warn2).IsRequired(false).HasColumnName("dt_warn2").AddToEntityMapping();
        this.Property(entity => entity.Barcode).IsRequired(false).HasColumnName("int_barcode").AddToEntityMapping();
        this.Property(entity => entity.Memo).IsRequired(false).HasColumnName("vch_memo").HasMaxLength(30).AddToEntityMapping();
        this.Property(entity => entity.DishName).IsRequired(false).HasColumnName("vch_dishname").HasMaxLength(30).AddToEntityMapping();
        // IntId is one of only four required properties, along with Billno, Tableno and Dishno;
        // the key has no IsRequired call of its own.
        this.Property(entity => entity.IntId).IsRequired().HasColumnName("int_id").AddToEntityMapping();
        this.Property(entity => entity.TableName).IsRequired(false).HasColumnName("vch_tablename").HasMaxLength(30).AddToEntityMapping();    
        // This call comes after every property chain above, so a new column's chain belongs above
        // this line.
        this.AddToEntityMapping();
    }
}
