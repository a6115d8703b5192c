/*
 * Holds the settings of one printing project, keyed by an integer id, and maps them onto
 * selrofen_cp_project. CpProject carries printer names and numbers, port and network values, copy
 * counts, timings and many single-character switches, all as auto-properties without logic.
 * CpProjectMap binds most of these to columns in one chained line each and marks a few as
 * required. Several members of the class have no column in the map, and the properties from DishNo
 * on are not virtual.
 */
using System.ComponentModel.DataAnnotations; 
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// 项目设定
    /// </summary>
    [Serializable]
    public class CpProject : BaseEntity
    {
        /// <summary>
        /// 项目编号 (0)
        /// </summary>
        public virtual int Id
        {
            // This is a plain int rather than a nullable one, so a new CpProject has Id 0 until
            // one is assigned. The map gives it a length of 10, which covers the 10 digits of
            // int.MaxValue, 2147483647.
            get;
            set;

        }

        /// <summary>
        /// 项目名称 [必须] [副键] ("")
        /// </summary>
        public virtual string ProjectName
        {
            // vch_name allows 20 characters. Apart from the key, this is one of exactly three
            // columns the map marks as required; the other two are CpPrint and OutPrint.
            get;
            set;

        }

        /// <summary>
        /// 厨部编号 [必须] [副键] ("")
        /// </summary>
        public virtual string Deptno
        {
            // ch_deptno allows only 2 characters and is marked optional in the map.
            get;
            set;

        }

        /// <summary>
        /// 单据方式 A D S F N L ("")
        /// </summary>
        public virtual string PrintMode
        {
            // Optional single-character column ch_print_mode; each mode in the list above is one
            // letter, so all of them fit.
            get;
            set;

        }

        /// <summary>
        /// 单据样式 ("")
        /// </summary>
        public virtual string BillType
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打联数 1-9 (0)
        /// </summary>
        public virtual int Cpnum
        {
            // This is a non-nullable int, so a new object holds 0, while the map marks int_cpnum
            // as optional. Outnum below follows the same pattern with int_outnum.
            get;
            set;

        }

        /// <summary>
        /// 厨打配菜 (0)
        /// </summary>
        public virtual int Outnum
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打机编号 (0)
        /// </summary>
        public virtual System.Nullable<int> Printer
        {
            // This is a nullable int stored in int_printer. It is separate from Printer1 to
            // Printer3 below, which are strings of up to 50 characters in vch_printer1 to
            // vch_printer3.
            get;
            set;

        }

        /// <summary>
        /// 厨打机模式 S串口通讯 "N"网络打印
        /// </summary>
        public virtual string PrinterMode
        {
            // Optional single-character column ch_printer_mode, so only one-letter modes such as
            // the two listed above fit.
            get;
            set;

        }

        /// <summary>
        /// 厨打一打印机名 [必须] ("")
        /// </summary>
        public virtual string Printer1
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打二打印机名 [必须] ("")
        /// </summary>
        public virtual string Printer2
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打三打印机名 [必须] ("")
        /// </summary>
        public virtual string Printer3
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打通讯端口 [必须] ("LPT1")
        /// </summary>
        public virtual string PortPrinter
        {
            // vch_port_printer allows 50 characters; Port (vch_port) and Sheep (vch_sheep) below
            // allow only 10.
            get;
            set;

        }

        /// <summary>
        /// 出纸端口切换 [必须] ("")
        /// </summary>
        public virtual string Port
        {
            get;
            set;

        }

        /// <summary>
        /// 羊牌半开否[必须] ("")
        /// </summary>
        public virtual string Sheep
        {
            get;
            set;

        }

        /// <summary>
        /// 自动切刀 [必须] ("")
        /// </summary>
        public virtual string Printcut
        {
            // Optional single-character column ch_printcut.
            get;
            set;

        }

        /// <summary>
        /// 品码行距 (0)
        /// </summary>
        public virtual System.Nullable<int> Space
        {
            // Nullable int in int_space; a null is stored as null rather than 0.
            get;
            set;

        }

        /// <summary>
        /// 激光平面否 [必须] ("")
        /// </summary>
        public virtual string Prnstate
        {
            // ch_prnstate allows 20 characters, although most ch_ columns in this map are limited
            // to one.
            get;
            set;

        }

        /// <summary>
        /// 出纸减数量 (0)
        /// </summary>
        public virtual System.Nullable<int> Baksolu
        {
            get;
            set;

        }

        /// <summary>
        /// 握手码 (0)
        /// </summary>
        public virtual System.Nullable<int> Handshaking
        {
            // Handshaking, SoluValid, CommParm and PrnSpeed map to columns without the int_ or ch_
            // prefix used elsewhere: handshaking, solu_valid, comm_parm and prn_speed. CommParm is
            // the only string of the four, limited to 20 characters.
            get;
            set;

        }

        /// <summary>
        /// 校正码 (0)
        /// </summary>
        public virtual System.Nullable<int> SoluValid
        {
            get;
            set;

        }

        /// <summary>
        /// 厨打口现值 [必须] ("")
        /// </summary>
        public virtual string CommParm
        {
            get;
            set;

        }

        /// <summary>
        /// 出纸速度 (0)
        /// </summary>
        public virtual System.Nullable<int> PrnSpeed
        {
            get;
            set;

        }

        /// <summary>
        /// 打印机IP [必须] ("")
        /// </summary>
        public virtual string Ipaddress
        {
            get;
            set;

        }

        /// <summary>
        /// 打印机时间 (0)
        /// </summary>
        public virtual System.Nullable<int> Outtime
        {
            get;
            set;

        }

        /// <summary>
        /// Nullable int in bt_cp_code. Unlike CpCode, which is a single-character string in
        /// ch_cp_code, this value is numeric.
        /// </summary>
        public virtual System.Nullable<int> BtCpCode
        {
            get;
            set;

        }

        /// <summary>
        /// The map marks ch_cp_print as required and one character long, and OutPrint is marked the
        /// same way in ch_out_print, so both must have a value when a row is written through this
        /// mapping.
        /// </summary>
        public virtual string CpPrint
        {
            get;
            set;

        }

        public virtual string OutPrint
        {
            get;
            set;

        }

        /// <summary>
        /// Repno and Repno1 go to the 4-character columns ch_repno and ch_repno1, while Repno2 and
        /// Repno3 further down have no column.
        /// </summary>
        public virtual string Repno
        {
            get;
            set;

        }

        public virtual string Repno1
        {
            get;
            set;

        }

        public virtual string Dot
        {
            get;
            set;

        }

        /// <summary>
        /// vch_printtruename allows 30 characters, compared with 50 for the Printer1 to Printer3
        /// names.
        /// </summary>
        public virtual string Printtruename
        {
            get;
            set;

        }

        /// <summary>
        /// Nullable int in int_baksolu1, a separate column from int_baksolu used by Baksolu.
        /// </summary>
        public virtual System.Nullable<int> Baksolu1
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Font
        {
            get;
            set;

        }

        /// <summary>
        /// Alarm, Color, Gsorder, PrintName and CpCode are each optional single-character columns;
        /// Alarmorder is the exception among them, with 20 characters in vch_alarmorder.
        /// </summary>
        public virtual string Alarm
        {
            get;
            set;

        }

        public virtual string Color
        {
            get;
            set;

        }

        public virtual string Alarmorder
        {
            get;
            set;

        }

        public virtual string Gsorder
        {
            get;
            set;

        }

        public virtual string PrintName
        {
            get;
            set;

        }

        public virtual string CpCode
        {
            get;
            set;

        }

        /// <summary>
        /// Apnum, Bpnum, Repno2, Repno3, BpPrint and ApPrint are virtual like the mapped members
        /// but are not declared in CpProjectMap, so no column of selrofen_cp_project backs them.
        /// </summary>
        public virtual System.Nullable<int> Apnum
        {
            get;
            set;

        }

        public virtual System.Nullable<int> Bpnum
        {
            get;
            set;

        }

        public virtual string Repno2
        {
            get;
            set;

        }

        public virtual string Repno3
        {
            get;
            set;

        }

        public virtual string BpPrint
        {
            get;
            set;

        }

        public virtual string ApPrint
        {
            get;
            set;

        }

        /// <summary>
        /// From here to the end of the class the properties are not virtual, so a derived type
        /// cannot override them. Of these, only IsReceiptPrintAreaProject is declared in
        /// CpProjectMap; DishNo is spelled with a capital N, unlike CpDishPrint.Dishno.
        /// </summary>
        public   string DishNo
        {
            get;
            set;
        }

        /// <summary>
        /// 传菜单位[联络器]
        /// </summary>
        public string SeriesNo
        {
            get;
            set;
        }

        /// <summary>
        /// 传普通单位[联络器]
        /// </summary>
        public string TypeNo
        {
            get;
            set;
        }

        /// <summary>
        /// 核价打印方式
        /// </summary>
        public string KPrintSaleMode
        {
            // Shares its name with CpDishPrint.KPrintSaleMode, which is mapped to a column, but
            // this one is not declared in CpProjectMap.
            get;
            set;
        }

        /// <summary>
        /// 是否使用小票打印区域
        /// </summary>
        public string IsReceiptPrintAreaProject
        {
            // The only non-virtual property with a column: IsReceiptPrintAreaProject, optional and
            // one character long.
            get;
            set;
        }

        /// <summary>
        /// 厨部是否打配菜
        /// </summary>
        public string FdOutprintFlag
        {
            // FdOutprintFlag and FdKitchenPrintFlag share their names with CpDishPrint properties
            // that have columns, but here neither appears in CpProjectMap.
            get;
            set;
        }

        /// <summary>
        /// 厨部叫起是否打厨房
        /// </summary>
        public string FdKitchenPrintFlag
        {
            get;
            set;
        }

    }

    /// <summary>
    /// 自助餐厅为项目Map
    /// </summary>
    public class CpProjectMap : EntityMappingConfiguration<CpProject>
    {
        /// <summary>
        /// Each Property line chains the column name, optionally the primary-key or required
        /// setting and a length, and ends with AddToEntityMapping to register that one property.
        /// </summary>
        public CpProjectMap()
        {
            this.Table("selrofen_cp_project");
            // Id is the primary key of selrofen_cp_project, so each dining project row is found and
            // updated by this value alone; changing it on a loaded entity addresses a different
            // row.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ProjectName).HasColumnName("vch_name").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.PrintMode).HasColumnName("ch_print_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.BillType).HasColumnName("ch_bill_type").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Cpnum).HasColumnName("int_cpnum").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outnum).HasColumnName("int_outnum").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Printer).HasColumnName("int_printer").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PrinterMode).HasColumnName("ch_printer_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Printer1).HasColumnName("vch_printer1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Printer2).HasColumnName("vch_printer2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Printer3).HasColumnName("vch_printer3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.PortPrinter).HasColumnName("vch_port_printer").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Port).HasColumnName("vch_port").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Sheep).HasColumnName("vch_sheep").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Printcut).HasColumnName("ch_printcut").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Space).HasColumnName("int_space").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Prnstate).HasColumnName("ch_prnstate").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Baksolu).HasColumnName("int_baksolu").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Handshaking).HasColumnName("handshaking").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SoluValid).HasColumnName("solu_valid").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CommParm).HasColumnName("comm_parm").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.PrnSpeed).HasColumnName("prn_speed").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Ipaddress).HasColumnName("ch_ipaddress").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Outtime).HasColumnName("int_outtime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.BtCpCode).HasColumnName("bt_cp_code").HasRequired(false).AddToEntityMapping();
            // CpPrint and OutPrint are the only single-character columns in this map marked as
            // required.
            this.Property(entity => entity.CpPrint).HasColumnName("ch_cp_print").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OutPrint).HasColumnName("ch_out_print").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Repno).HasColumnName("ch_repno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Repno1).HasColumnName("ch_repno1").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Dot).HasColumnName("ch_dot").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Printtruename).HasColumnName("vch_printtruename").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Baksolu1).HasColumnName("int_baksolu1").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Font).HasColumnName("int_font").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Alarm).HasColumnName("ch_alarm").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Color).HasColumnName("ch_color").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Alarmorder).HasColumnName("vch_alarmorder").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Gsorder).HasColumnName("ch_gsorder").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.PrintName).HasColumnName("ch_print_name").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CpCode).HasColumnName("ch_cp_code").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.IsReceiptPrintAreaProject).HasColumnName("IsReceiptPrintAreaProject").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Closes the mapping after all property registrations, as in the other maps; new
            // Property lines go above it.
            this.AddToEntityMapping();
        }
    }
}
