/*
 * Binds SysPosDisplay properties to columns of selrofen_sys_pos_display: a dev_name key, required
 * dev_std and port_type, then optional port, disp_*, func_sound and sound_cmd* columns. Each
 * column has its own length limit where one is set. The constructor closes with the base
 * AddToEntityMapping call after the last property chain.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
   /// <summary>
   /// Maps SysPosDisplay onto selrofen_sys_pos_display. Each property chain ends in AddToEntityMapping,
   /// so a property without that call never reaches the mapping.
   /// </summary>
   public class SysPosDisplayMap : EntityMappingConfiguration<SysPosDisplay>
   {
       public SysPosDisplayMap()
       {
           Table("selrofen_sys_pos_display");
           // dev_name is the key and the only column here with neither HasRequired nor
           // HasMaxLength.
           Property(entity => entity.DevName).HasColumnName("dev_name").HasPrimaryKey().AddToEntityMapping();
           // dev_std and port_type are the only required columns besides the key, and port_type
           // holds at most 3 characters.
           Property(entity => entity.DevStd).HasColumnName("dev_std").HasRequired(true).AddToEntityMapping();
           Property(entity => entity.PortType).HasColumnName("port_type").HasRequired(true).HasMaxLength(3).AddToEntityMapping();
           // From here on every column is optional, and columns with no HasMaxLength call, such as
           // baudrate, databit and stopbit, get no length limit from this map.
           Property(entity => entity.Baudrate).HasColumnName("baudrate").HasRequired(false).AddToEntityMapping();
           // parity is limited to a single character.
           Property(entity => entity.Parity).HasColumnName("parity").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
           Property(entity => entity.Databit).HasColumnName("databit").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.Stopbit).HasColumnName("stopbit").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.FlagDtr).HasColumnName("flag_dtr").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.FlagRts).HasColumnName("flag_rts").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.DispLines).HasColumnName("disp_lines").HasRequired(false).AddToEntityMapping();
           // disp_lang takes at most 4 characters.
           Property(entity => entity.DispLang).HasColumnName("disp_lang").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
           Property(entity => entity.DispLength).HasColumnName("disp_length").HasRequired(false).AddToEntityMapping();
           // init_cmd and the six disp_cmd columns below it share a 30-character limit.
           Property(entity => entity.InitCmd).HasColumnName("init_cmd").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispCmd10).HasColumnName("disp_cmd_10").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispCmd11).HasColumnName("disp_cmd_11").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispCmd12).HasColumnName("disp_cmd_12").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispCmd20).HasColumnName("disp_cmd_20").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispCmd21).HasColumnName("disp_cmd_21").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispCmd22).HasColumnName("disp_cmd_22").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
           Property(entity => entity.DispLight).HasColumnName("disp_light").HasRequired(false).AddToEntityMapping();
           // disp_black, disp_price, disp_total, disp_paid and disp_chge each allow up to 40
           // characters, 10 more than the command columns above.
           Property(entity => entity.DispBlack).HasColumnName("disp_black").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.DispPrice).HasColumnName("disp_price").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.DispTotal).HasColumnName("disp_total").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.DispPaid).HasColumnName("disp_paid").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.DispChge).HasColumnName("disp_chge").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           // func_sound has no length limit, while the three sound_cmd columns below allow 40
           // characters each.
           Property(entity => entity.FuncSound).HasColumnName("func_sound").HasRequired(false).AddToEntityMapping();
           Property(entity => entity.SoundCmd1).HasColumnName("sound_cmd1").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.SoundCmd2).HasColumnName("sound_cmd2").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           Property(entity => entity.SoundCmd3).HasColumnName("sound_cmd3").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
           base.AddToEntityMapping();
      }
   }
}
