/*
 * Configures how CpProject rows are read from and written to table selrofen_cp_project. The
 * constructor names the table first, then runs every property through the same chain: select the
 * member, name its column, set its required and length rules, and add it to the mapping. A final
 * parameterless AddToEntityMapping call then runs on the configuration itself. Only the
 * constructor holds code, so all of the mapping is set up when an instance is created.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Binds the CpProject entity to table selrofen_cp_project, one column per property; the entity
    /// class itself lives elsewhere.
    /// </summary>
    public class CpProjectMap : EntityMappingConfiguration<CpProject>
   {
	    /// <summary>
	    /// The table name is set before any property, so every column chained below belongs to
	    /// selrofen_cp_project. Each property chain ends in AddToEntityMapping, and a new column
	    /// should follow the same pattern.
	    /// </summary>
	    public CpProjectMap()
	    {
		    Table("selrofen_cp_project");
            // Id is the only member marked as primary key and carries no HasRequired call. Its
            // length cap of 10 sits on an int_ column, which no other int_ column in this map has.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().HasMaxLength(10).AddToEntityMapping();
	        // ProjectName is one of three required columns, with CpPrint and OutPrint. Every other
	        // non-key column is marked optional with HasRequired(false), and names longer than 20
	        // characters exceed the cap set here.
	        this.Property(entity => entity.ProjectName).HasColumnName("vch_name").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.PrintMode).HasColumnName("ch_print_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.BillType).HasColumnName("ch_bill_type").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Numeric columns such as int_cpnum, int_outnum and int_printer get only the optional
            // flag, with no length cap.
            this.Property(entity => entity.Cpnum).HasColumnName("int_cpnum").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outnum).HasColumnName("int_outnum").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Printer).HasColumnName("int_printer").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PrinterMode).HasColumnName("ch_printer_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The three printer names share a 50-character cap, as does vch_port_printer below.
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
            // handshaking, solu_valid and prn_speed lack the type prefix used by most columns.
            // Each string passed to HasColumnName must match the table's column name exactly as
            // written.
            this.Property(entity => entity.Handshaking).HasColumnName("handshaking").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SoluValid).HasColumnName("solu_valid").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CommParm).HasColumnName("comm_parm").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.PrnSpeed).HasColumnName("prn_speed").HasRequired(false).AddToEntityMapping();
            // ch_ipaddress allows 15 characters, which is the length of the longest dotted IPv4
            // address, such as 192.168.100.200.
            this.Property(entity => entity.Ipaddress).HasColumnName("ch_ipaddress").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Outtime).HasColumnName("int_outtime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.BtCpCode).HasColumnName("bt_cp_code").HasRequired(false).AddToEntityMapping();
            // CpPrint and OutPrint are required one-character columns, so a row must supply both
            // values.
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
            // This column name repeats the property name in mixed case, unlike the lower-case
            // column names above.
            this.Property(entity => entity.IsReceiptPrintAreaProject).HasColumnName("IsReceiptPrintAreaProject").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Runs once, after all property chains, on the configuration as a whole rather than on
            // a single property.
            AddToEntityMapping();
        }
    }

}
