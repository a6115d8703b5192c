/*
 * Describes how SysPosPrinter is stored. The constructor names the table, then ties each property
 * to a lower-case, underscore-separated column with its key, required and length rules. It ends
 * with AddToEntityMapping, after every column is configured. Only DevName, DevStd and PortType are
 * not marked optional; every other column uses HasRequired(false).
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Maps SysPosPrinter onto selrofen_sys_pos_printer, one row per printer device, keyed by device
    /// name.
    /// </summary>
    public class SysPosPrinterMap : EntityMappingConfiguration<SysPosPrinter>
    {
        public SysPosPrinterMap()
        {
            //映射表名(null为映射实体类名名称)
            base.Table("selrofen_sys_pos_printer");

            // DevName is the sole key and carries no HasRequired call, unlike the two required
            // columns that follow.
            this.Property(entity => entity.DevName).HasColumnName("dev_name").HasPrimaryKey();
            this.Property(entity => entity.DevStd).HasColumnName("dev_std").HasRequired();

            // PortType is capped at three characters.
            this.Property(entity => entity.PortType).HasColumnName("port_type").HasMaxLength(3).HasRequired();
            // From Baudrate on, each serial and printer setting is optional, so a row may leave it
            // empty.
            this.Property(entity => entity.Baudrate).HasColumnName("baudrate").HasRequired(false);

            this.Property(entity => entity.Parity).HasColumnName("parity").HasMaxLength(1).HasRequired(false);
            this.Property(entity => entity.Databit).HasColumnName("databit").HasRequired(false);

            this.Property(entity => entity.Stopbit).HasColumnName("stopbit").HasRequired(false);
            this.Property(entity => entity.FlagDtr).HasColumnName("flag_dtr").HasRequired(false);

            this.Property(entity => entity.FlagRts).HasColumnName("flag_rts").HasRequired(false);
            this.Property(entity => entity.PrinterHz).HasColumnName("printer_hz").HasMaxLength(1).HasRequired(false);

            this.Property(entity => entity.PrinterType).HasColumnName("printer_type").HasRequired(false);
            this.Property(entity => entity.PrinterDelay).HasColumnName("printer_delay").HasRequired(false);

            // PrinterInit, PrinterBig and PrinterCut share a 40-character limit, the widest in
            // this table.
            this.Property(entity => entity.PrinterInit).HasColumnName("printer_init").HasMaxLength(40).HasRequired(false);
            this.Property(entity => entity.PrinterBig).HasColumnName("printer_big").HasMaxLength(40).HasRequired(false);

            this.Property(entity => entity.PrinterCut).HasColumnName("printer_cut").HasMaxLength(40).HasRequired(false);

            //映射此实体
            base.AddToEntityMapping();
        }
    }
}
