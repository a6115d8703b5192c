/*
 * Defines a serializable entity for a type-code record and maps it onto the table
 * "selrofen_bt_cp", with the type number as the primary key. Each column gets its own length and
 * required limits. The mapping constructor registers each property first and then calls the base
 * registration.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

/// <summary>
/// 类型代码
/// </summary>
[Serializable]
public class BtCp : BaseEntity
{

    //vch_typeno varchar 16(typeno关联了cp表)
    //typename类型名称

    public virtual string Typeno { get; set; }
    public virtual string Typename { get; set; }
    public virtual string Flag { get; set; }
    public virtual string Printcolor { get; set; }
    public virtual string Typenewname { get; set; }
}

public class BtCpMap : EntityMappingConfiguration<BtCp>
{
    public BtCpMap()
    {
        this.Table("selrofen_bt_cp");

        // Typeno is the primary key and is capped at 16 characters, matching vch_typeno.
        Property(entity => entity.Typeno).HasColumnName("vch_typeno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
        Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
        Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
        // Printcolor is required but, unlike the other string columns, has no maximum length set.
        Property(entity => entity.Printcolor).HasColumnName("printcolor").HasRequired(true).AddToEntityMapping();
        Property(entity => entity.Typenewname).HasColumnName("vch_typenewname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
        // Runs only after every property mapping above has been added.
        base.AddToEntityMapping();
    }
}
