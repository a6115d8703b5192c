/*
 * Maps display device settings to t_sys_pos_display for Entity Framework 6, keyed by dev_name.
 * Besides column names and string limits, the mapping marks flowid as database-generated, requires
 * four columns and drops parity from the model. Serial port values, display command strings and
 * sound command strings are stored as plain columns; nothing in this mapping sends them to a
 * device or checks their contents.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_sys_pos_displayMap : EntityTypeConfiguration<t_sys_pos_display>
    {
        public t_sys_pos_displayMap()
        {
            this.ToTable("t_sys_pos_display");
            // The key is dev_name, not flowid, so EF finds and updates rows by device name; two
            // entities with the same dev_name cannot be tracked in one context.
            this.HasKey(entity => entity.dev_name);
            // Attributes
            this.Property(entity => entity.flowid)
                .HasColumnName("flowid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // branch_no is required and capped at six characters, matching branch_no in
            // t_rm_payin_master.
            this.Property(entity => entity.branch_no)
                .HasColumnName("branch_no")
                .IsRequired()
                .HasMaxLength(6);
            // dev_std is required but has no length or range limit here.
            this.Property(entity => entity.dev_std)
                .HasColumnName("dev_std")
                .IsRequired();
            // port_type is required and allows three characters.
            this.Property(entity => entity.port_type)
                .HasColumnName("port_type")
                .IsRequired()
                .HasMaxLength(3);
            // The serial settings from baudrate to flag_rts get no range check, so any value the
            // property types hold is saved.
            this.Property(entity => entity.baudrate)
                .HasColumnName("baudrate");
            this.Property(entity => entity.databit)
                .HasColumnName("databit");
            this.Property(entity => entity.stopbit)
                .HasColumnName("stopbit");
            this.Property(entity => entity.flag_dtr)
                .HasColumnName("flag_dtr");
            this.Property(entity => entity.flag_rts)
                .HasColumnName("flag_rts");
            this.Property(entity => entity.disp_lines)
                .HasColumnName("disp_lines");
            // disp_lang allows four characters.
            this.Property(entity => entity.disp_lang)
                .HasColumnName("disp_lang")
                .HasMaxLength(4);
            this.Property(entity => entity.disp_length)
                .HasColumnName("disp_length");
            // init_cmd and the six disp_cmd columns each allow thirty characters.
            this.Property(entity => entity.init_cmd)
                .HasColumnName("init_cmd")
                .HasMaxLength(30);
            this.Property(entity => entity.disp_cmd_10)
                .HasColumnName("disp_cmd_10")
                .HasMaxLength(30);
            this.Property(entity => entity.disp_cmd_11)
                .HasColumnName("disp_cmd_11")
                .HasMaxLength(30);
            this.Property(entity => entity.disp_cmd_12)
                .HasColumnName("disp_cmd_12")
                .HasMaxLength(30);
            this.Property(entity => entity.disp_cmd_20)
                .HasColumnName("disp_cmd_20")
                .HasMaxLength(30);
            this.Property(entity => entity.disp_cmd_21)
                .HasColumnName("disp_cmd_21")
                .HasMaxLength(30);
            this.Property(entity => entity.disp_cmd_22)
                .HasColumnName("disp_cmd_22")
                .HasMaxLength(30);
            // disp_black through disp_chge each allow forty characters.
            this.Property(entity => entity.disp_black)
                .HasColumnName("disp_black")
                .HasMaxLength(40);
            this.Property(entity => entity.disp_price)
                .HasColumnName("disp_price")
                .HasMaxLength(40);
            this.Property(entity => entity.disp_total)
                .HasColumnName("disp_total")
                .HasMaxLength(40);
            this.Property(entity => entity.disp_paid)
                .HasColumnName("disp_paid")
                .HasMaxLength(40);
            this.Property(entity => entity.disp_chge)
                .HasColumnName("disp_chge")
                .HasMaxLength(40);
            // func_sound gets only a name; its type follows the property.
            this.Property(entity => entity.func_sound)
                .HasColumnName("func_sound");
            // Each of the three sound command columns allows forty characters.
            this.Property(entity => entity.sound_cmd1)
                .HasColumnName("sound_cmd1")
                .HasMaxLength(40);
            this.Property(entity => entity.sound_cmd2)
                .HasColumnName("sound_cmd2")
                .HasMaxLength(40);
            this.Property(entity => entity.sound_cmd3)
                .HasColumnName("sound_cmd3")
                .HasMaxLength(40);
            // disp_light gets only a name; its type follows the property.
            this.Property(entity => entity.disp_light)
                .HasColumnName("disp_light");
            // parity is excluded from the model, so EF never loads or saves it.
            this.Ignore(entity => entity.parity);
        }
    }
}
