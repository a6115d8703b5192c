/*
 * Declares how SysPosDisplay rows are stored in the selrofen_sys_pos_display table. The
 * constructor names the table, runs one fluent chain per property giving its column name and, for
 * some, a length limit or required flag, and finally calls AddToEntityMapping once for the whole
 * type. DevName is the primary key, and DevStd and PortType are the only columns marked required,
 * PortType with at most 3 characters. Every other column is marked not required, matching the
 * nullable int properties Baudrate, Databit, Stopbit, FlagDtr, FlagRts, DispLines, DispLength,
 * DispLight and FuncSound.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// 类-设备配置映射
    /// </summary>
    public class SysPosDisplayMap : EntityMappingConfiguration<SysPosDisplay>
    {
        /// <summary>
        /// 映射
        /// </summary>
        public SysPosDisplayMap()
        {
            // String limits come in groups: PortType 3, Parity 1, DispLang 4, InitCmd and the six
            // display command columns 30, and DispBlack, DispPrice, DispTotal, DispPaid, DispChge
            // and the three sound commands 40. DevName gets no length call. The inline comments
            // number DispCmd10 through DispCmd22 as commands 1 to 6 in column order, while the
            // entity summaries describe what each shows. The binding rests only on the column
            // strings disp_cmd_10 through disp_cmd_22.
            Table("selrofen_sys_pos_display");

            // 设备名称
            Property(entity => entity.DevName)
                .HasColumnName("dev_name")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // 设备标识
            Property(entity => entity.DevStd)
                .HasColumnName("dev_std")
                .HasRequired()
                .AddToEntityMapping();

            // 接口类型
            Property(entity => entity.PortType)
                .HasColumnName("port_type")
                .HasMaxLength(3)
                .HasRequired()
                .AddToEntityMapping();

            // 波特率
            Property(entity => entity.Baudrate)
                .HasColumnName("baudrate")
                .HasRequired(false)
                .AddToEntityMapping();

            // 校验值
            Property(entity => entity.Parity)
                .HasColumnName("parity")
                .HasMaxLength(1)
                .HasRequired(false)
                .AddToEntityMapping();

            // 数据位
            Property(entity => entity.Databit)
                .HasColumnName("databit")
                .HasRequired(false)
                .AddToEntityMapping();

            // 停止位
            Property(entity => entity.Stopbit)
                .HasColumnName("stopbit")
                .HasRequired(false)
                .AddToEntityMapping();

            // 是否配置DTR
            Property(entity => entity.FlagDtr)
                .HasColumnName("flag_dtr")
                .HasRequired(false)
                .AddToEntityMapping();

            // 是否配置RTS
            Property(entity => entity.FlagRts)
                .HasColumnName("flag_rts")
                .HasRequired(false)
                .AddToEntityMapping();

            // 显示行数
            Property(entity => entity.DispLines)
                .HasColumnName("disp_lines")
                .HasRequired(false)
                .AddToEntityMapping();

            // 显示语系
            Property(entity => entity.DispLang)
                .HasColumnName("disp_lang")
                .HasMaxLength(4)
                .HasRequired(false)
                .AddToEntityMapping();

            // 显示长度
            Property(entity => entity.DispLength)
                .HasColumnName("disp_length")
                .HasRequired(false)
                .AddToEntityMapping();

            // 初始化指令
            Property(entity => entity.InitCmd)
                .HasColumnName("init_cmd")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 指令1
            Property(entity => entity.DispCmd10)
                .HasColumnName("disp_cmd_10")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 指令2
            Property(entity => entity.DispCmd11)
                .HasColumnName("disp_cmd_11")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 指令3
            Property(entity => entity.DispCmd12)
                .HasColumnName("disp_cmd_12")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 指令4
            Property(entity => entity.DispCmd20)
                .HasColumnName("disp_cmd_20")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 指令5
            Property(entity => entity.DispCmd21)
                .HasColumnName("disp_cmd_21")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 指令6
            Property(entity => entity.DispCmd22)
                .HasColumnName("disp_cmd_22")
                .HasMaxLength(30)
                .HasRequired(false)
                .AddToEntityMapping();

            // 显示亮度
            Property(entity => entity.DispLight)
                .HasColumnName("disp_light")
                .HasRequired(false)
                .AddToEntityMapping();

            // 黑屏控制
            Property(entity => entity.DispBlack)
                .HasColumnName("disp_black")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 价格格式
            Property(entity => entity.DispPrice)
                .HasColumnName("disp_price")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 总金额格式
            Property(entity => entity.DispTotal)
                .HasColumnName("disp_total")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 实收格式
            Property(entity => entity.DispPaid)
                .HasColumnName("disp_paid")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 找零格式
            Property(entity => entity.DispChge)
                .HasColumnName("disp_chge")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 语音设备
            Property(entity => entity.FuncSound)
                .HasColumnName("func_sound")
                .HasRequired(false)
                .AddToEntityMapping();

            // 语音设备（开始语音）
            Property(entity => entity.SoundCmd1)
                .HasColumnName("sound_cmd1")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 语音设备（自动复位）
            Property(entity => entity.SoundCmd2)
                .HasColumnName("sound_cmd2")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // 语音设备（强制复位）
            Property(entity => entity.SoundCmd3)
                .HasColumnName("sound_cmd3")
                .HasMaxLength(40)
                .HasRequired(false)
                .AddToEntityMapping();

            // This closing call is the last statement of the constructor and comes after all the
            // property chains, each of which already ended with its own AddToEntityMapping. New
            // column chains belong above it to keep the order used by every map in this folder.
            // The inline labels here can differ from the entity summaries, for example on
            // DispBlack, but only the column name string decides which column a property uses.
            AddToEntityMapping();
        }
    }
}
