/*
 * Holds the settings of one customer display at a branch. These cover the device name and
 * protocol, the serial port settings, the line count, width and language, and raw command strings
 * for initialisation, numbered commands, brightness, blanking, and price, total, paid and change
 * output. It also holds a sound flag and three sound commands. The class only stores these values:
 * it opens no port, sends no command, and no setter validates its input. IsNew is a caller-set
 * flag, and Clone returns a shallow copy that shares no mutable state, because every field is a
 * value type or a string.
 */
using System;
using System.Data.Common;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// 实体类t_sys_pos_display 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class t_sys_pos_display : BaseEntity, ICloneable
    {
        public t_sys_pos_display()
        {
        }

        #region Model

        /// <summary>
        /// flowid, dev_std and parity are non-nullable, so they start at 0, 0 and '\0' until set.
        /// Most other numeric settings are nullable and start as null.
        /// </summary>
        private int _flowid;
        private string _branch_no;
        private string _dev_name;
        private int _dev_std;
        private string _port_type;
        /// <summary>
        /// baudrate is decimal?, while the other serial numbers are int?. Passing it to an int
        /// parameter therefore needs both a null check and an explicit conversion.
        /// </summary>
        private decimal? _baudrate;
        private char _parity;
        private int? _databit;
        private int? _stopbit;
        private int? _flag_dtr;
        private int? _flag_rts;
        private int? _disp_lines;
        private string _disp_lang;
        private int? _disp_length;
        private string _init_cmd;
        /// <summary>
        /// The six disp_cmd fields are independent strings. The class neither combines them nor
        /// checks which ones are set.
        /// </summary>
        private string _disp_cmd_10;
        private string _disp_cmd_11;
        private string _disp_cmd_12;
        private string _disp_cmd_20;
        private string _disp_cmd_21;
        private string _disp_cmd_22;
        /// <summary>
        /// _disp_light is the only numeric field with an explicit initializer, so unlike the other
        /// int? fields it is non-null from the start.
        /// </summary>
        private int? _disp_light = 0;
        private string _disp_black;
        private string _disp_price;
        private string _disp_total;
        private string _disp_paid;
        private string _disp_chge;
        /// <summary>
        /// func_sound is an int? with no default, so it reads null, not 0, until set. sound_cmd1 to
        /// sound_cmd3 are stored regardless of its value.
        /// </summary>
        private int? _func_sound;
        private string _sound_cmd1;
        private string _sound_cmd2;
        private string _sound_cmd3;

        public int flowid
        {
            set { _flowid = value; }
            get { return _flowid; }
        }

        /// <summary>
        /// 门店代码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        /// <summary>
        /// 显示器描述
        /// </summary>
        public string dev_name
        {
            set { _dev_name = value; }
            get { return _dev_name; }
        }

        /// <summary>
        /// 显示器协议
        /// </summary>
        public int dev_std
        {
            // dev_std is a plain int with no enumeration behind it, and any value is accepted.
            set { _dev_std = value; }
            get { return _dev_std; }
        }

        /// <summary>
        /// 端口类型
        /// </summary>
        public string port_type
        {
            // port_type is free text; nothing here restricts it to a fixed set of port kinds.
            set { _port_type = value; }
            get { return _port_type; }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        public decimal? baudrate
        {
            set { _baudrate = value; }
            get { return _baudrate; }
        }

        /// <summary>
        /// 校验
        /// </summary>
        public char parity
        {
            set { _parity = value; }
            get { return _parity; }
        }

        /// <summary>
        /// 数据位
        /// </summary>
        public int? databit
        {
            set { _databit = value; }
            get { return _databit; }
        }

        /// <summary>
        /// 停止位
        /// </summary>
        public int? stopbit
        {
            set { _stopbit = value; }
            get { return _stopbit; }
        }

        /// <summary>
        /// 流控DTR
        /// </summary>
        public int? flag_dtr
        {
            set { _flag_dtr = value; }
            get { return _flag_dtr; }
        }

        /// <summary>
        /// 流控RTS
        /// </summary>
        public int? flag_rts
        {
            set { _flag_rts = value; }
            get { return _flag_rts; }
        }

        /// <summary>
        /// 显示器行数
        /// </summary>
        public int? disp_lines
        {
            set { _disp_lines = value; }
            get { return _disp_lines; }
        }

        /// <summary>
        /// 显示器语言
        /// </summary>
        public string disp_lang
        {
            set { _disp_lang = value; }
            get { return _disp_lang; }
        }

        /// <summary>
        /// 显示器宽度
        /// </summary>
        public int? disp_length
        {
            // disp_lines and disp_length are stored as given, and nothing here trims the command
            // or text strings to fit them.
            set { _disp_length = value; }
            get { return _disp_length; }
        }

        /// <summary>
        /// 显示器初始化
        /// </summary>
        public string init_cmd
        {
            // Command strings are kept exactly as set, with no escaping or conversion to bytes.
            set { _init_cmd = value; }
            get { return _init_cmd; }
        }

        /// <summary>
        /// 指令10
        /// </summary>
        public string disp_cmd_10
        {
            set { _disp_cmd_10 = value; }
            get { return _disp_cmd_10; }
        }

        /// <summary>
        /// 指令11
        /// </summary>
        public string disp_cmd_11
        {
            set { _disp_cmd_11 = value; }
            get { return _disp_cmd_11; }
        }

        /// <summary>
        /// 指令12
        /// </summary>
        public string disp_cmd_12
        {
            set { _disp_cmd_12 = value; }
            get { return _disp_cmd_12; }
        }

        /// <summary>
        /// 指令20
        /// </summary>
        public string disp_cmd_20
        {
            set { _disp_cmd_20 = value; }
            get { return _disp_cmd_20; }
        }

        /// <summary>
        /// 指令21
        /// </summary>
        public string disp_cmd_21
        {
            set { _disp_cmd_21 = value; }
            get { return _disp_cmd_21; }
        }

        /// <summary>
        /// 指令22
        /// </summary>
        public string disp_cmd_22
        {
            set { _disp_cmd_22 = value; }
            get { return _disp_cmd_22; }
        }

        /// <summary>
        /// 显示亮度
        /// </summary>
        public int? disp_light
        {
            set { _disp_light = value; }
            get { return _disp_light; }
        }

        /// <summary>
        /// 黑底指令
        /// </summary>
        public string disp_black
        {
            set { _disp_black = value; }
            get { return _disp_black; }
        }

        /// <summary>
        /// 项目命令
        /// </summary>
        public string disp_price
        {
            set { _disp_price = value; }
            get { return _disp_price; }
        }

        /// <summary>
        /// 总额命令
        /// </summary>
        public string disp_total
        {
            set { _disp_total = value; }
            get { return _disp_total; }
        }

        /// <summary>
        /// 实付命令
        /// </summary>
        public string disp_paid
        {
            set { _disp_paid = value; }
            get { return _disp_paid; }
        }

        /// <summary>
        /// 找零命令
        /// </summary>
        public string disp_chge
        {
            set { _disp_chge = value; }
            get { return _disp_chge; }
        }

        /// <summary>
        /// 支持声音指令
        /// </summary>
        public int? func_sound
        {
            set { _func_sound = value; }
            get { return _func_sound; }
        }

        public string sound_cmd1
        {
            set { _sound_cmd1 = value; }
            get { return _sound_cmd1; }
        }

        public string sound_cmd2
        {
            set { _sound_cmd2 = value; }
            get { return _sound_cmd2; }
        }

        public string sound_cmd3
        {
            set { _sound_cmd3 = value; }
            get { return _sound_cmd3; }
        }

        /// <summary>
        /// _isNew starts false and is never set inside this class.
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// 实现Clone
        /// </summary>
        /// <returns>返回Object对象</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field, IsNew included, so cloning an instance whose
            // IsNew is true yields a copy that also reports true.
            return this.MemberwiseClone();
        }

        #endregion Model
    }
}
