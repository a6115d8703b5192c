/*
 * Holds one row of sheet column settings and maps its 22 properties onto table
 * t_sys_sheet_detail_info. The settings cover labels, print and display flags, ordering, position,
 * size, colour and font values. Six properties together form the primary key: Mainname,
 * Templatename, Dwname, Columncode, Typeflag and Operid. Seven more are required and the remaining
 * nine are optional. The map's constructor names the table, runs one fluent chain per property
 * ending in AddToEntityMapping, then calls AddToEntityMapping once more on itself.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Operid is part of the key, so two rows that share Mainname, Templatename, Dwname, Columncode
    /// and Typeflag but differ in Operid are separate records. For example, operators 0001 and 0002
    /// can each store their own Printflag and Orderno for the same column. Orderno is the only
    /// numeric property; as a decimal it reads 0 when never set. X, Y, Width, Height and Fontsize
    /// are optional strings, capped at 10 or 3 characters by the map. Any layout arithmetic must
    /// first parse them and handle null.
    /// </summary>
    [Serializable]
    public class SheetDetailInfo : BaseEntity
    {
        /// <summary>
        /// 抬头类型
        /// </summary>
        public virtual string Mainname { get; set; }

        /// <summary>
        /// 模板名 SaleCashier添加t_saleorder,收款明细t_salecashier
        /// </summary>
        public virtual string Templatename { get; set; }

        /// <summary>
        /// 单据抬头代码
        /// </summary>
        public virtual string Dwname { get; set; }

        /// <summary>
        /// 标题中文
        /// </summary>
        public virtual string Titlelabel { get; set; }

        /// <summary>
        /// 列编码
        /// </summary>
        public virtual string Columncode { get; set; }

        /// <summary>
        /// 表头中文
        /// </summary>
        public virtual string Headname { get; set; }

        /// <summary>
        /// 表头英文
        /// </summary>
        public virtual string Headcode { get; set; }

        /// <summary>
        /// 打印标志
        /// </summary>
        public virtual string Printflag { get; set; }

        /// <summary>
        /// 显示标志
        /// </summary>
        public virtual string Displayflag { get; set; }

        /// <summary>
        /// 显示序号
        /// </summary>
        public virtual decimal Orderno { get; set; }

        /// <summary>
        /// 主子明晰化标志 m 主表 d 从表
        /// </summary>
        public virtual string Masterdetailflag { get; set; }

        /// <summary>
        /// 修改标志
        /// </summary>
        public virtual string Modifyflag { get; set; }

        /// <summary>
        /// 大汁菜单编号
        /// </summary>
        public virtual string Typeflag { get; set; }

        /// <summary>
        /// 起始横坐标
        /// </summary>
        public virtual string X { get; set; }

        /// <summary>
        /// 起始纵坐标
        /// </summary>
        public virtual string Y { get; set; }

        /// <summary>
        /// 区域宽度
        /// </summary>
        public virtual string Width { get; set; }

        /// <summary>
        /// 区域高度
        /// </summary>
        public virtual string Height { get; set; }

        /// <summary>
        /// 区域颜色
        /// </summary>
        public virtual string Color { get; set; }

        /// <summary>
        /// 区域字体
        /// </summary>
        public virtual string Font { get; set; }

        /// <summary>
        /// 字体尺寸
        /// </summary>
        public virtual string Fontsize { get; set; }

        /// <summary>
        /// 其他格式
        /// </summary>
        public virtual string Otherproperty { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        public virtual string Operid { get; set; }
    }

    /// <summary>
    /// The key parts differ in width: Mainname, Templatename and Dwname take 40 characters,
    /// Columncode 50, Typeflag 1 and Operid 4.
    /// </summary>
    public class SheetDetailInfoMap : EntityMappingConfiguration<SheetDetailInfo>
    {
        /// <summary>
        /// Key properties are chained with HasPrimaryKey and no HasRequired call. Every other
        /// property states HasRequired(true) or HasRequired(false) explicitly, and a new column can
        /// follow the same pattern.
        /// </summary>
        public SheetDetailInfoMap()
        {
            // The one-character flags Printflag, Displayflag, Masterdetailflag and Modifyflag are
            // all required, so an insert needs a value in each. Otherproperty allows up to 1024
            // characters, the widest column here.
            this.Table("t_sys_sheet_detail_info");

            //抬头类型
            this.Property(entity => entity.Mainname).HasColumnName("vch_mainname").HasMaxLength(40).HasPrimaryKey()
                            .AddToEntityMapping();

            //模板名 SaleCashier添加t_saleorder,收款明细t_salecashier
            this.Property(entity => entity.Templatename).HasColumnName("vch_templatename")
                            .HasMaxLength(40).HasPrimaryKey()
                            .AddToEntityMapping();
            //单据抬头代码
            this.Property(entity => entity.Dwname).HasColumnName("vch_dwname")
                            .HasMaxLength(40).HasPrimaryKey()
                            .AddToEntityMapping();
            //标题中文
            this.Property(entity => entity.Titlelabel).HasColumnName("vch_titlelabel")
                          .HasRequired(true).HasMaxLength(40)
                          .AddToEntityMapping();
            //列编码
            this.Property(entity => entity.Columncode).HasColumnName("vch_columncode")
                          .HasMaxLength(50).HasPrimaryKey()
                          .AddToEntityMapping();
            //表头中文
            this.Property(entity => entity.Headname).HasColumnName("vch_headname")
                          .HasRequired(false).HasMaxLength(40)
                          .AddToEntityMapping();
            //表头英文
            this.Property(entity => entity.Headcode).HasColumnName("vch_headcode")
                          .HasRequired(true).HasMaxLength(50)
                          .AddToEntityMapping();
            //打印标志
            this.Property(entity => entity.Printflag).HasColumnName("ch_printflag")
                          .HasRequired(true).HasMaxLength(1)
                          .AddToEntityMapping();
            //显示标志
            this.Property(entity => entity.Displayflag).HasColumnName("ch_displayflag")
                          .HasRequired(true).HasMaxLength(1)
                          .AddToEntityMapping();

            //显示序号
            this.Property(entity => entity.Orderno).HasColumnName("num_orderno")
                          .HasRequired(true).HasMaxLength(5)
                          .AddToEntityMapping();

            //主子明晰化标志 m 主表 d 从表
            this.Property(entity => entity.Masterdetailflag).HasColumnName("ch_masterdetailflag")
                          .HasRequired(true).HasMaxLength(1)
                          .AddToEntityMapping();
            //修改标志
            this.Property(entity => entity.Modifyflag).HasColumnName("ch_modifyflag")
                          .HasRequired(true).HasMaxLength(1)
                          .AddToEntityMapping();
            //大汁菜单编号
            this.Property(entity => entity.Typeflag).HasColumnName("ch_typeflag")
                          .HasMaxLength(1).HasPrimaryKey()
                          .AddToEntityMapping();
            //起始横坐标
            this.Property(entity => entity.X).HasColumnName("vch_x")
                          .HasRequired(false).HasMaxLength(10)
                          .AddToEntityMapping();
            //起始纵坐标
            this.Property(entity => entity.Y).HasColumnName("vch_y")
                          .HasRequired(false).HasMaxLength(10)
                          .AddToEntityMapping();
            //区域宽度
            this.Property(entity => entity.Width).HasColumnName("vch_width")
                          .HasRequired(false).HasMaxLength(10)
                          .AddToEntityMapping();

            //区域高度
            this.Property(entity => entity.Height).HasColumnName("vch_height")
                          .HasRequired(false).HasMaxLength(10)
                          .AddToEntityMapping();

            //区域颜色
            this.Property(entity => entity.Color).HasColumnName("vch_color")
                          .HasRequired(false).HasMaxLength(10)
                          .AddToEntityMapping();
            //区域字体
            this.Property(entity => entity.Font).HasColumnName("vch_font")
                          .HasRequired(false).HasMaxLength(20)
                          .AddToEntityMapping();

            //字体尺寸
            this.Property(entity => entity.Fontsize).HasColumnName("vch_fontsize")
                          .HasRequired(false).HasMaxLength(3)
                          .AddToEntityMapping();
            //其他格式
            this.Property(entity => entity.Otherproperty).HasColumnName("vch_otherproperty")
                          .HasRequired(false).HasMaxLength(1024)
                          .AddToEntityMapping();
            //操作人员
            this.Property(entity => entity.Operid).HasColumnName("ch_operid")
                          .HasMaxLength(4).HasPrimaryKey()
                          .AddToEntityMapping();
            // Comes after all 22 property chains; new property mappings belong above it to match
            // the other maps.
            AddToEntityMapping();
        }
    }
}
