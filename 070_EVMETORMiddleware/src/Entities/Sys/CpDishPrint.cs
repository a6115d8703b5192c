/*
 * Holds per-dish print settings and maps them onto the selrofen_cp_dish_print table. CpDishPrint
 * is a set of auto-properties with no logic. CpDishPrintMap binds most of them to columns, marks
 * Dishno and Kind as key columns, and declares which other columns may be null and how long each
 * string column may be. The strings hold single-character codes, flags or printer identifiers. The
 * nullable ints hold numbered slots and timing values that are stored exactly as assigned.
 */
using System.ComponentModel.DataAnnotations; 
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys //厨房打印明细
{
    /// <summary>
    /// 厨房打印明细
    /// </summary>
    [Serializable]
    public class CpDishPrint : BaseEntity
    {
        /// <summary>
        /// 品码 [必须] [副键]
        /// </summary>
        public virtual string Dishno
        {
            // Mapped to ch_dishno with a 7-character limit, the same limit UCpDetailMap sets on
            // its own ch_dishno column, so a dish code read from an order-detail row fits this key
            // unchanged.
            get;
            set;

        }

        /// <summary>
        /// 类型 1品码 2点击 3厨房 4备注 8指定打印机
        /// </summary>
        public virtual string Kind
        {
            // The map declares a maximum length of 1 for ch_kind, so every kind code is a single
            // character; the codes listed above, up to 8, are all single digits, and a two-digit
            // code would not fit the column.
            get;
            set;

        }

        /// <summary>
        /// 出品方式 A总打印 B单号 C桌号
        /// </summary>
        public virtual string Cpmode
        {
            // Nullable single-character column ch_cpmode; the map checks nothing about which
            // letter is stored, so any character or null is accepted.
            get;
            set;

        }

        /// <summary>
        /// 编号1-6
        /// </summary>
        public virtual System.Nullable<int> Id
        {
            // Neither the entity nor the map enforces the range given above; any int or null is
            // accepted. Id, Id2 and Id3 go to int_id, int_id2 and int_id3 and are each
            // independently nullable.
            get;
            set;

        }

        public virtual System.Nullable<int> Id2
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Id3
        {
            get;
            set;

        }

        /// <summary>
        /// 出品区号 1-20
        /// </summary>
        public virtual System.Nullable<int> Areaid
        {
            // As with Id, the range in the doc note is not checked anywhere in this class or its
            // map. Areaid, Areaid2 and Areaid3 map to int_areaid through int_areaid3.
            get;
            set;

        }

        public virtual System.Nullable<int> Areaid2
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Areaid3
        {
            get;
            set;

        }

        /// <summary>
        /// 配菜方式 A全打印 B单号 C桌号
        /// </summary>
        public virtual string Outmode
        {
            // Optional single-character column ch_outmode, kept separate from Cpmode so the two
            // printing paths can use different modes.
            get;
            set;

        }

        /// <summary>
        /// 总配菜号1
        /// </summary>
        public virtual System.Nullable<int> Outid1
        {
            // Unlike Id, these slots are numbered from 1: Outid1 to Outid3 map to int_outid1 to
            // int_outid3, and Areaout1 to Areaout3 below follow the same numbering.
            get;
            set;

        }

        /// <summary>
        /// 总配菜号2
        /// </summary>
        public virtual System.Nullable<int> Outid2
        {
            get;
            set;

        }

        /// <summary>
        /// 总配菜号3
        /// </summary>
        public virtual System.Nullable<int> Outid3
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Areaout1
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Areaout2
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Areaout3
        {
            get;
            set;

        }

        /// <summary>
        /// 配菜上菜秒数
        /// </summary>
        public virtual System.Nullable<int> Outminute
        {
            // The map applies no unit conversion, so whatever count is assigned is what lands in
            // int_outminute; Outminute2 goes to int_outminute2 the same way.
            get;
            set;

        }

        public virtual System.Nullable<int> Outminute2
        {
            get;
            set;

        }

        /// <summary>
        /// 厨部打配菜点0厨部 1配菜
        /// </summary>
        public virtual string Outflag
        {
            // Optional single-character column ch_outflag; the two values named above are a
            // convention only, since the map restricts the length and nothing else.
            get;
            set;

        }

        /// <summary>
        /// 厨部打印机
        /// </summary>
        public virtual string OutMachineNo
        {
            // vch_outMachineNo allows 20 characters; OutMachineNo2 has the same limit in
            // vch_outMachineNo2.
            get;
            set;

        }

        /// <summary>
        /// 备用打印机
        /// </summary>
        public virtual string OutMachineNo2
        {
            get;
            set;

        }

        /// <summary>
        /// 是否支持金额显示
        /// </summary>
        public virtual string zd_printflag
        {
            // Its column keeps the property's own name, zd_printflag, and allows 20 characters,
            // whereas the other flags in this map are limited to one.
            get;
            set;

        }

        /// <summary>
        /// 核价打印方式
        /// </summary>
        public virtual string KPrintSaleMode
        {
            // Mapped to a one-character column also named KPrintSaleMode. CpProject declares a
            // property with this name, but CpProjectMap gives that one no column.
            get;
            set;

        }

        /// <summary>
        /// 厨部是否打印配菜
        /// </summary>
        public virtual string FdOutprintFlag
        {
            // Stored in ch_fd_outprint_flag and, for FdKitchenPrintFlag, ch_fd_kitchenprint_flag;
            // both are optional and one character long.
            get;
            set;

        }

        /// <summary>
        /// 厨部叫起是否打印厨房
        /// </summary>
        public virtual string FdKitchenPrintFlag
        {
            get;
            set;

        }

        /// <summary>
        /// 传菜单位[联络器]
        /// </summary>
        public virtual string LscSeriesNo
        {
            // This property and the three Lsc properties after it are not declared in
            // CpDishPrintMap, so this mapping reads and writes no column for them.
            get;
            set;

        }

        /// <summary>
        /// 规格[联络器]
        /// </summary>
        public virtual string LscSpec
        {
            get;
            set;

        }

        /// <summary>
        /// 传普通单位[联络器]
        /// </summary>
        public virtual string LscSeriesNo_Normal
        {
            get;
            set;

        }

        /// <summary>
        /// 普通规格[联络器]
        /// </summary>
        public virtual string LscTypeNo_Normal
        {
            get;
            set;

        }

    }

    /// <summary>
    /// Maps CpDishPrint to selrofen_cp_dish_print; the key is the pair Dishno and Kind, so one dish can
    /// hold one rule per kind.
    /// </summary>
    public class CpDishPrintMap : EntityMappingConfiguration<CpDishPrint>
    {
        /// <summary>
        /// Each Property chain names the column, states whether the column is required where it is
        /// not a key, gives a length for strings, and then calls AddToEntityMapping. The two key
        /// columns use HasPrimaryKey instead of HasRequired.
        /// </summary>
        public CpDishPrintMap()
        {
            this.Table(@"selrofen_cp_dish_print");
            this.Property(entity => entity.Dishno) .HasColumnName(@"ch_dishno")
                .HasMaxLength(7)
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(entity => entity.Kind) .HasColumnName(@"ch_kind")
                .HasMaxLength(1)
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(entity => entity.Cpmode) .HasColumnName(@"ch_cpmode")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.Id) .HasColumnName(@"int_id")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Id2) .HasColumnName(@"int_id2")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Id3) .HasColumnName(@"int_id3")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Areaid) .HasColumnName(@"int_areaid")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Areaid2) .HasColumnName(@"int_areaid2")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Areaid3) .HasColumnName(@"int_areaid3")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Outmode) .HasColumnName(@"ch_outmode")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.Outid1) .HasColumnName(@"int_outid1")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Outid2) .HasColumnName(@"int_outid2")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Outid3) .HasColumnName(@"int_outid3")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Areaout1) .HasColumnName(@"int_areaout1")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Areaout2) .HasColumnName(@"int_areaout2")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Areaout3) .HasColumnName(@"int_areaout3")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Outminute) .HasColumnName(@"int_outminute")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Outminute2) .HasColumnName(@"int_outminute2")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.Outflag) .HasColumnName(@"ch_outflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.OutMachineNo) .HasColumnName(@"vch_outMachineNo")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(entity => entity.OutMachineNo2) .HasColumnName(@"vch_outMachineNo2")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(entity => entity.zd_printflag) .HasColumnName(@"zd_printflag")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(entity => entity.KPrintSaleMode) .HasColumnName(@"KPrintSaleMode")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.FdOutprintFlag) .HasColumnName(@"ch_fd_outprint_flag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.FdKitchenPrintFlag) .HasColumnName(@"ch_fd_kitchenprint_flag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // The parameterless AddToEntityMapping comes after every property chain; new property
            // registrations belong above this call to follow the pattern used in every map here.
            AddToEntityMapping();
        }
    }

}
