/*
 * Binds each SysPosPrinter property to a selrofen_sys_pos_printer column and marks every printer_*
 * column optional. The base AddToEntityMapping call follows the fifteenth and last property.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
   /// <summary>
   /// Maps SysPosPrinter onto selrofen_sys_pos_printer, using the same key, required flags and lengths
   /// as the display map for the columns both tables share.
   /// </summary>
   public class SysPosPrinterMap : EntityMappingConfiguration<SysPosPrinter>
   {
       public SysPosPrinterMap()
       {
           Table("selrofen_sys_pos_printer");
           // The key carries no HasMaxLength, so this map sets no bound on the length of a device
           // name.
           Property(entity => entity.DevName).HasColumnName("dev_name").HasPrimaryKey().AddToEntityMapping();
           Property(entity => entity.DevStd).HasColumnName("dev_std").HasRequired(true).AddToEntityMapping();
           Property(entity => entity.PortType).HasColumnName("port_type").HasRequired(true).HasMaxLength(3).AddToEntityMapping();
           // baudrate, databit, stopbit, flag_dtr and flag_rts are nullable ints on the entity,
           // matching their optional flag here.
           Property(entity => entity.Baudrate).HasColumnName("baudrate").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.Parity).HasColumnName("parity").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
           Property(entity => entity.Databit).HasColumnName("databit").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.Stopbit).HasColumnName("stopbit").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.FlagDtr).HasColumnName("flag_dtr").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.FlagRts).HasColumnName("flag_rts").HasRequired(false).AddToEntityMapping();
           // printer_hz holds a single character, like parity above.
           Property(entity => entity.PrinterHz).HasColumnName("printer_hz").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
           // printer_type and printer_delay are nullable ints and have no length limit.
           Property(entity => entity.PrinterType).HasColumnName("printer_type").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.PrinterDelay).HasColumnName("printer_delay").HasRequired(false).AddToEntityMapping();
           // printer_init, printer_big and printer_cut each allow up to 40 characters.
           Property(entity => entity.PrinterInit).HasColumnName("printer_init").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.PrinterBig).HasColumnName("printer_big").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.PrinterCut).HasColumnName("printer_cut").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           base.AddToEntityMapping();
      }
   }
}
