using EVMETOR.Core.Data.Mapping;

/// <summary>
/// Maps the BtCp category to selrofen_bt_cp, keyed by the text column Typeno, which is not an identity
/// and so must be supplied.
/// </summary>
public class BtCpMap : EntityMappingConfiguration<BtCp>
{
    public BtCpMap()
    {
        //Table & Column Mappings
        this.Table("selrofen_bt_cp");
        this.Property(entity => entity.Typeno).HasPrimaryKey().HasColumnName("vch_typeno").HasMaxLength(16).AddToEntityMapping();
        this.Property(entity => entity.Typename).IsRequired().HasColumnName("vch_typename").HasMaxLength(20).AddToEntityMapping();
        this.Property(entity => entity.Flag).IsRequired(false).HasColumnName("ch_flag").HasMaxLength(1).AddToEntityMapping();
        // Printcolor is required, so every category row has to carry a print colour.
        this.Property(entity => entity.Printcolor).IsRequired().HasColumnName("printcolor").AddToEntityMapping();
        this.Property(entity => entity.Typenewname).IsRequired(false).HasColumnName("vch_typenewname").HasMaxLength(20).AddToEntityMapping();    
        this.AddToEntityMapping();
    }
}
