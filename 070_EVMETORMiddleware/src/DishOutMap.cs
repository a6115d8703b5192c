/*
 * Binds DishOut to the selrofen_u_out table in the same style as DishOutLogMap: the table name
 * comes first, then one fluent chain per property with column name, key, required flag and length,
 * each ending in AddToEntityMapping, and a final class-level AddToEntityMapping after them all.
 * Unlike the log mapping, it carries num_out and three short flag columns, and it has no operator
 * ID or order time.
 */
using EVMETOR.Core.Data.Mapping;

/// <summary>
/// Maps the DishOut entity to the selrofen_u_out table; the per-column lengths below cap what the
/// mapping accepts, so widening one also needs the column widened.
/// </summary>
public class DishOutMap : EntityMappingConfiguration<DishOut>
{
    public DishOutMap()
    {
        //Table & Column Mappings
        this.Table("selrofen_u_out");
        // The identity key takes its value from the database, so new rows need no FlowID set.
        this.Property(entity => entity.FlowID).HasPrimaryKey().HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().AddToEntityMapping();
        this.Property(entity => entity.Billno).IsRequired().HasMaxLength(15).HasColumnName("ch_billno").AddToEntityMapping();
        this.Property(entity => entity.Tableno).IsRequired().HasMaxLength(4).HasColumnName("ch_tableno").AddToEntityMapping();
        this.Property(entity => entity.Dishno).IsRequired().HasColumnName("ch_dishno").HasMaxLength(7).AddToEntityMapping();
        this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).IsRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Num).HasColumnName("num_num").IsRequired(false).AddToEntityMapping();
        // Out is an optional number beside Num, and DishOutLogMap maps no column for it, so this
        // value has no place in the log table.
        this.Property(entity => entity.Out).IsRequired(false).HasColumnName("num_out").AddToEntityMapping();
        this.Property(entity => entity.Price).HasColumnName("num_price").IsRequired(false).AddToEntityMapping();
        this.Property(entity => entity.PrintMemo).IsRequired(false).HasColumnName("vch_print_memo").HasMaxLength(50).AddToEntityMapping();
        this.Property(entity => entity.Operdate).IsRequired(false).HasColumnName("dt_operdate").AddToEntityMapping();
        this.Property(entity => entity.Warn).IsRequired(false).HasColumnName("dt_warn").AddToEntityMapping();
        this.Property(entity => entity.Warn2).IsRequired(false).HasColumnName("dt_warn2").AddToEntityMapping();
        this.Property(entity => entity.Barcode).IsRequired(false).HasColumnName("int_barcode").AddToEntityMapping();
        this.Property(entity => entity.Memo).IsRequired(false).HasColumnName("vch_memo").HasMaxLength(30).AddToEntityMapping();
        // Printflag allows up to four characters, while Hurry and Dishflag below allow exactly
        // one, so those two hold single-character codes.
        this.Property(entity => entity.Printflag).IsRequired(false).HasColumnName("ch_printflag").HasMaxLength(4).AddToEntityMapping();
        this.Property(entity => entity.Hurry).IsRequired(false).HasColumnName("ch_hurry").HasMaxLength(1).AddToEntityMapping();
        this.Property(entity => entity.Dishflag).IsRequired(false).HasColumnName("ch_dishflag").HasMaxLength(1).AddToEntityMapping();
        this.Property(entity => entity.DishName).IsRequired(false).HasColumnName("vch_dishname").HasMaxLength(30).AddToEntityMapping();
        // IntId must be present even though every text field after Dishno is optional.
        this.Property(entity => entity.IntId).IsRequired().HasColumnName("int_id").AddToEntityMapping();
        this.Property(entity => entity.TableName).IsRequired(false).HasColumnName("vch_tablename").HasMaxLength(30).AddToEntityMapping();    
        // This runs only after all property chains, so new columns must be added above it.
        this.AddToEntityMapping();
    }
}
