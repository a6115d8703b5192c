/*
 * Maps one row of selrofen_u_out onto DishOut: a dish order line with ordered and returned
 * quantities, unit price, order and urge times, and print, hurry and serve flags. DishOutMap's
 * constructor names the table, then registers every property with its column, required flag and
 * maximum length through a chain ending in AddToEntityMapping. It calls the base
 * AddToEntityMapping only after all of them.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

/// <summary>
/// Instances can be serialized whole, and every property is virtual, so a subclass can override it.
/// </summary>
[Serializable]
public class DishOut : BaseEntity
{
    /// <summary>
    /// int_flowID
    /// </summary>
    public virtual int FlowID { get; set; }
    /// <summary>
    /// 营业单号
    /// </summary>
    public virtual string Billno { get; set; }
    /// <summary>
    /// 台位号
    /// </summary>
    public virtual string Tableno { get; set; }
    /// <summary>
    /// 菜品编号
    /// </summary>
    public virtual string Dishno { get; set; }
    /// <summary>
    /// 菜品规格
    /// </summary>
    public virtual string Spec { get; set; }
    /// <summary>
    /// 点单数量
    /// </summary>
    public virtual decimal? Num { get; set; }
    /// <summary>
    ///  退菜数量
    /// </summary>
    public virtual decimal? Out { get; set; }
    /// <summary>
    /// 单价
    /// </summary>
    public virtual decimal? Price { get; set; }
    /// <summary>
    /// 打印备注
    /// </summary>
    public virtual string PrintMemo { get; set; }
    /// <summary>
    /// 点单时间
    /// </summary>
    public virtual DateTime? Operdate { get; set; }
    /// <summary>
    /// 第1次催菜时间
    /// </summary>
    public virtual DateTime? Warn { get; set; }
    /// <summary>
    /// 第2次催菜时间（退菜时间）
    /// </summary>
    public virtual DateTime? Warn2 { get; set; }
    /// <summary>
    /// 弹出式菜单序号
    /// </summary>
    public virtual int? Barcode { get; set; }
    /// <summary>
    /// 备注
    /// </summary>
    public virtual string Memo { get; set; }
    /// <summary>
    /// 打印标记（电脑内部使用）
    /// </summary>
    public virtual string Printflag { get; set; }
    /// <summary>
    /// 加急标记（Y:加急/N:正常）
    /// </summary>
    public virtual string Hurry { get; set; }
    /// <summary>
    /// 是否已传菜标志（Y:已传菜/N:未传菜）
    /// </summary>
    public virtual string Dishflag { get; set; }
    /// <summary>
    /// vch_dishname
    /// </summary>
    public virtual string DishName { get; set; }
    /// <summary>
    /// 餐桌名称
    /// </summary>
    public virtual string TableName { get; set; }
    /// <summary>
    /// IntId maps to the required int_id column; as a plain int rather than a nullable one, it
    /// reads 0 until set.
    /// </summary>
    public virtual int IntId { get; set; }
}

public class DishOutMap : EntityMappingConfiguration<DishOut>
{
    public DishOutMap()
    {
        // DishOutLog maps the parallel selrofen_u_out_log table with the same key, bill and table
        // columns.
        this.Table("selrofen_u_out");
        // FlowID is marked as identity and primary key, and unlike every other column it sets no
        // required flag.
        this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
        // Billno (at most 15 characters) and Tableno (at most 4) are the only required string
        // columns, so each line must name a bill and a table.
        this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired(true).HasMaxLength(15).AddToEntityMapping();
        this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
        this.Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
        this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
        // Num, Out and Price set no maximum length; Out holds the returned quantity counted
        // against the ordered Num.
        this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Out).HasColumnName("num_out").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.PrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
        this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Warn).HasColumnName("dt_warn").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Warn2).HasColumnName("dt_warn2").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Barcode).HasColumnName("int_barcode").HasRequired(false).AddToEntityMapping();
        this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
        this.Property(entity => entity.Printflag).HasColumnName("ch_printflag").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
        // Hurry and Dishflag are capped at one character, which is enough for the Y/N codes their
        // summaries describe.
        this.Property(entity => entity.Hurry).HasColumnName("ch_hurry").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
        this.Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
        this.Property(entity => entity.DishName).HasColumnName("vch_dishname").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
        this.Property(entity => entity.IntId).HasColumnName("int_id").HasRequired(true).AddToEntityMapping();
        this.Property(entity => entity.TableName).HasColumnName("vch_tablename").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
        // Called last, after every property above has been added.
        base.AddToEntityMapping();
    }
}
