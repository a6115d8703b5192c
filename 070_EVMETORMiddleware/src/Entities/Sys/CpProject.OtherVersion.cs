/*
 * Describes one self-service dining project record and binds it to the selrofen_cp_project table.
 * CpProject holds only serializable virtual properties and has no logic of its own. CpProjectMap's
 * constructor names the table first. Each property line then binds one property to an explicitly
 * named column, marks it required or optional and, for strings, caps its length. A parameterless
 * AddToEntityMapping call on the map comes after all property lines.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// 自助餐厅为项目
    /// </summary>
    [Serializable]
    public class CpProject : BaseEntity
    {
        /// <summary>
        /// A plain int, so a CpProject created in code carries Id 0 until a value is assigned.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 自助餐厅为项目名称
        /// </summary>
        public virtual string ProjectName { get; set; }

        /// <summary>
        /// 计较名称
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 小票打印模式
        /// </summary>
        public virtual string PrintMode { get; set; }

        /// <summary>
        /// 账单类型
        /// </summary>
        public virtual string BillType { get; set; }

        /// <summary>
        /// 账单计价类型
        /// </summary>
        public virtual int Cpnum { get; set; }

        /// <summary>
        /// 超时050档次收费
        /// </summary>
        public virtual int Outnum { get; set; }

        /// <summary>
        /// 打印机数量
        /// </summary>
        public virtual int? Printer { get; set; }

        /// <summary>
        /// 打印机模式-一份厨房一份客用
        /// </summary>
        public virtual string PrinterMode { get; set; }

        /// <summary>
        /// 打印机1用途
        /// </summary>
        public virtual string Printer1 { get; set; }

        /// <summary>
        /// 打印机2用途
        /// </summary>
        public virtual string Printer2 { get; set; }

        /// <summary>
        /// 打印机3用途
        /// </summary>
        public virtual string Printer3 { get; set; }

        /// <summary>
        /// 端口打印机
        /// </summary>
        public virtual string PortPrinter { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public virtual string Port { get; set; }

        /// <summary>
        /// 舰船
        /// </summary>
        public virtual string Sheep { get; set; }

        /// <summary>
        /// 切单打印模式
        /// </summary>
        public virtual string Printcut { get; set; }

        /// <summary>
        /// 禁止退菜为多少天以内的单
        /// </summary>
        public virtual int? Space { get; set; }

        /// <summary>
        /// 打印状态
        /// </summary>
        public virtual string Prnstate { get; set; }

        /// <summary>
        /// 不参加小票备查联打印
        /// </summary>
        public virtual int? Baksolu { get; set; }

        /// <summary>
        /// 账务开启握手
        /// </summary>
        public virtual int? Handshaking { get; set; }

        /// <summary>
        /// 账单号验证码
        /// </summary>
        public virtual int? SoluValid { get; set; }

        /// <summary>
        /// COM参数
        /// </summary>
        public virtual string CommParm { get; set; }

        /// <summary>
        /// 打印机速度
        /// </summary>
        public virtual int? PrnSpeed { get; set; }

        /// <summary>
        /// 外接摄像机IP
        /// </summary>
        public virtual string Ipaddress { get; set; }

        /// <summary>
        /// 一道菜出水最大时间
        /// </summary>
        public virtual int? Outtime { get; set; }

        /// <summary>
        /// 供餐方式
        /// </summary>
        public virtual int? BtCpCode { get; set; }

        /// <summary>
        /// 自助餐厅账单打印
        /// </summary>
        public virtual string CpPrint { get; set; }

        /// <summary>
        /// 售卖区
        /// </summary>
        public virtual string OutPrint { get; set; }

        /// <summary>
        /// 账单联数
        /// </summary>
        public virtual string Repno { get; set; }

        /// <summary>
        /// 账单备查联数
        /// </summary>
        public virtual string Repno1 { get; set; }

        /// <summary>
        /// 金额小数点位数
        /// </summary>
        public virtual string Dot { get; set; }

        /// <summary>
        /// 账单名称
        /// </summary>
        public virtual string Printtruename { get; set; }

        /// <summary>
        /// 不参加小票备查联打印
        /// </summary>
        public virtual int? Baksolu1 { get; set; }

        /// <summary>
        /// 打印单字号
        /// </summary>
        public virtual int? Font { get; set; }

        /// <summary>
        /// 报警
        /// </summary>
        public virtual string Alarm { get; set; }

        /// <summary>
        /// 虚实点阵选择
        /// </summary>
        public virtual string Color { get; set; }

        /// <summary>
        /// 报警总厨档口顺序打印
        /// </summary>
        public virtual string Alarmorder { get; set; }

        /// <summary>
        /// 供位转台顺序打印
        /// </summary>
        public virtual string Gsorder { get; set; }

        /// <summary>
        /// 打印时编号位数
        /// </summary>
        public virtual string PrintName { get; set; }

        /// <summary>
        /// 小票备查联择菜凭条择菜须知打印
        /// </summary>
        public virtual string CpCode { get; set; }

        /// <summary>
        /// 启用收银区
        /// </summary>
        public virtual string IsReceiptPrintAreaProject { get; set; }
    }

    /// <summary>
    /// 自助餐厅为项目Map
    /// </summary>
    public class CpProjectMap : EntityMappingConfiguration<CpProject>
    {
        /// <summary>
        /// Every column binding is built here when the map is constructed. Each chain sets a column
        /// name, a required flag and a length where given, then ends in AddToEntityMapping. A
        /// property with no line here has no column in this map.
        /// </summary>
        public CpProjectMap()
        {
            // All columns below belong to this one table; the class gets no other table binding
            // here.
            this.Table("selrofen_cp_project");
            // Id is the primary key of selrofen_cp_project, so each dining project row is found and
            // updated by this value alone; changing it on a loaded entity addresses a different
            // row.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            // ProjectName is one of only three required columns here, with CpPrint and OutPrint,
            // and holds at most 20 characters.
            this.Property(entity => entity.ProjectName).HasColumnName("vch_name").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            // Deptno is capped at 2 characters, e.g. a code such as "01"; a longer department code
            // does not fit the declared width.
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // PrintMode, BillType, PrinterMode, Printcut, Alarm, Color and the other 1-character
            // columns hold a single-character code such as "1".
            this.Property(entity => entity.PrintMode).HasColumnName("ch_print_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.BillType).HasColumnName("ch_bill_type").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Cpnum and Outnum are non-nullable int on the entity while mapped as optional. An
            // unset entity therefore carries 0 for them rather than null, unlike Printer, Space
            // and the other int? columns.
            this.Property(entity => entity.Cpnum).HasColumnName("int_cpnum").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outnum).HasColumnName("int_outnum").HasRequired(false).AddToEntityMapping();
            // Printer is int?, so null means no count was given, which the entity keeps apart from
            // 0.
            this.Property(entity => entity.Printer).HasColumnName("int_printer").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PrinterMode).HasColumnName("ch_printer_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Printer1 to Printer3 are three fixed slots of up to 50 characters each; a fourth
            // printer has no column of its own.
            this.Property(entity => entity.Printer1).HasColumnName("vch_printer1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Printer2).HasColumnName("vch_printer2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Printer3).HasColumnName("vch_printer3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.PortPrinter).HasColumnName("vch_port_printer").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Port and Sheep each allow up to 10 characters.
            this.Property(entity => entity.Port).HasColumnName("vch_port").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Sheep).HasColumnName("vch_sheep").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Printcut).HasColumnName("ch_printcut").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Space).HasColumnName("int_space").HasRequired(false).AddToEntityMapping();
            // Prnstate allows 20 characters, wider than the other ch_ columns, which are mostly 1.
            this.Property(entity => entity.Prnstate).HasColumnName("ch_prnstate").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Baksolu).HasColumnName("int_baksolu").HasRequired(false).AddToEntityMapping();
            // Handshaking, SoluValid, CommParm and PrnSpeed use column names without the
            // int_/ch_/vch_ prefix of their neighbours, so these names must match the table
            // exactly as written.
            this.Property(entity => entity.Handshaking).HasColumnName("handshaking").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SoluValid).HasColumnName("solu_valid").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CommParm).HasColumnName("comm_parm").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.PrnSpeed).HasColumnName("prn_speed").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Ipaddress).HasColumnName("ch_ipaddress").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Outtime).HasColumnName("int_outtime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.BtCpCode).HasColumnName("bt_cp_code").HasRequired(false).AddToEntityMapping();
            // CpPrint and OutPrint are required 1-character columns, so a project row needs a
            // value in both, besides ProjectName.
            this.Property(entity => entity.CpPrint).HasColumnName("ch_cp_print").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OutPrint).HasColumnName("ch_out_print").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Repno and Repno1 hold counts as text of up to 4 characters, e.g. "2" or "1000";
            // nothing here parses them as numbers.
            this.Property(entity => entity.Repno).HasColumnName("ch_repno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Repno1).HasColumnName("ch_repno1").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Dot stores the decimal-place count as a single character, so it can hold one digit
            // such as "2".
            this.Property(entity => entity.Dot).HasColumnName("ch_dot").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Printtruename).HasColumnName("vch_printtruename").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // Baksolu1 maps to its own column int_baksolu1, separate from Baksolu's int_baksolu,
            // though both carry the same description.
            this.Property(entity => entity.Baksolu1).HasColumnName("int_baksolu1").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Font).HasColumnName("int_font").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Alarm).HasColumnName("ch_alarm").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Color).HasColumnName("ch_color").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Alarmorder has room for 20 characters, while Gsorder beside it holds only one.
            this.Property(entity => entity.Alarmorder).HasColumnName("vch_alarmorder").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Gsorder).HasColumnName("ch_gsorder").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.PrintName).HasColumnName("ch_print_name").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CpCode).HasColumnName("ch_cp_code").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The column name repeats the property name in mixed case, unlike the lower-case
            // snake_case columns above.
            this.Property(entity => entity.IsReceiptPrintAreaProject).HasColumnName("IsReceiptPrintAreaProject").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Runs after the last property line, once every column binding above has been chained.
            this.AddToEntityMapping();
        }
    }
}
