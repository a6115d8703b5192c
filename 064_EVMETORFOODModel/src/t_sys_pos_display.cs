/*
 * Holds the settings for a device named by dev_name under a branch_no: the device standard, port
 * and line parameters, display size and language, command strings and sound options, each as a
 * plain property, with a shallow Clone. The class sends nothing anywhere and checks no values, so
 * numbers and command strings are kept exactly as assigned. Most numeric settings are nullable and
 * start as null. The exceptions are flowid and dev_std, which are plain ints starting at 0, and
 * disp_light, which is initialized to 0.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_sys_pos_display:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_sys_pos_display:BaseEntity,ICloneable
	{
		public t_sys_pos_display()
		{}
		#region Model
		/// <summary>
		/// flowid and dev_std are non-nullable, so they read 0 until set and can never be null.
		/// </summary>
		private int _flowid;
		private string _branch_no;
		private string _dev_name;
		private int _dev_std;
		private string _port_type;
		/// <summary>
		/// baudrate is a decimal?, while databit, stopbit, flag_dtr and flag_rts are int?. A caller
		/// passing baudrate where an int is expected must handle null and cast explicitly; for
		/// example, 9600m becomes 9600.
		/// </summary>
		private decimal? _baudrate;
		private string _parity;
		private int? _databit;
		private int? _stopbit;
		private int? _flag_dtr;
		private int? _flag_rts;
		private int? _disp_lines;
		private string _disp_lang;
		private int? _disp_length;
		private string _init_cmd;
		/// <summary>
		/// The six disp_cmd strings are numbered 10 to 12 and 20 to 22. The class attaches no
		/// behavior to that numbering and stores each command text unchanged.
		/// </summary>
		private string _disp_cmd_10;
		private string _disp_cmd_11;
		private string _disp_cmd_12;
		private string _disp_cmd_20;
		private string _disp_cmd_21;
		private string _disp_cmd_22;

        /// <summary>
        /// Unlike the other int? settings, this one is initialized to 0, so it is null only when a
        /// caller assigns null.
        /// </summary>
        private int? _disp_light = 0;
        public int? disp_light
        {
            set { _disp_light = value; }
            get { return _disp_light; }
        }
        
		private string _disp_black;
		private string _disp_price;
		private string _disp_total;
		private string _disp_paid;
		private string _disp_chge;
		/// <summary>
		/// func_sound is an int? with no default, and it is stored independently of whether
		/// sound_cmd1 to sound_cmd3 are set.
		/// </summary>
		private int? _func_sound;
		private string _sound_cmd1;
		private string _sound_cmd2;
		private string _sound_cmd3;

        private bool _isNew = false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
		public int flowid
		{
			set{ _flowid=value;}
			get{return _flowid;}
		}
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string dev_name
		{
			set{ _dev_name=value;}
			get{return _dev_name;}
		}
		public int dev_std
		{
			set{ _dev_std=value;}
			get{return _dev_std;}
		}
		public string port_type
		{
			set{ _port_type=value;}
			get{return _port_type;}
		}
		public decimal? baudrate
		{
			set{ _baudrate=value;}
			get{return _baudrate;}
		}
		public string parity
		{
			set{ _parity=value;}
			get{return _parity;}
		}
		public int? databit
		{
			set{ _databit=value;}
			get{return _databit;}
		}
		public int? stopbit
		{
			set{ _stopbit=value;}
			get{return _stopbit;}
		}
		public int? flag_dtr
		{
			set{ _flag_dtr=value;}
			get{return _flag_dtr;}
		}
		public int? flag_rts
		{
			set{ _flag_rts=value;}
			get{return _flag_rts;}
		}
		public int? disp_lines
		{
			set{ _disp_lines=value;}
			get{return _disp_lines;}
		}
		public string disp_lang
		{
			set{ _disp_lang=value;}
			get{return _disp_lang;}
		}
		public int? disp_length
		{
			set{ _disp_length=value;}
			get{return _disp_length;}
		}
		public string init_cmd
		{
			set{ _init_cmd=value;}
			get{return _init_cmd;}
		}
		public string disp_cmd_10
		{
			set{ _disp_cmd_10=value;}
			get{return _disp_cmd_10;}
		}
		public string disp_cmd_11
		{
			set{ _disp_cmd_11=value;}
			get{return _disp_cmd_11;}
		}
		public string disp_cmd_12
		{
			set{ _disp_cmd_12=value;}
			get{return _disp_cmd_12;}
		}
		public string disp_cmd_20
		{
			set{ _disp_cmd_20=value;}
			get{return _disp_cmd_20;}
		}
		public string disp_cmd_21
		{
			set{ _disp_cmd_21=value;}
			get{return _disp_cmd_21;}
		}
		public string disp_cmd_22
		{
			set{ _disp_cmd_22=value;}
			get{return _disp_cmd_22;}
		}

		public string disp_black
		{
			set{ _disp_black=value;}
			get{return _disp_black;}
		}
		public string disp_price
		{
			set{ _disp_price=value;}
			get{return _disp_price;}
		}
		public string disp_total
		{
			set{ _disp_total=value;}
			get{return _disp_total;}
		}
		public string disp_paid
		{
			set{ _disp_paid=value;}
			get{return _disp_paid;}
		}
		public string disp_chge
		{
			set{ _disp_chge=value;}
			get{return _disp_chge;}
		}
		public int? func_sound
		{
			set{ _func_sound=value;}
			get{return _func_sound;}
		}
		public string sound_cmd1
		{
			set{ _sound_cmd1=value;}
			get{return _sound_cmd1;}
		}
		public string sound_cmd2
		{
			set{ _sound_cmd2=value;}
			get{return _sound_cmd2;}
		}
		public string sound_cmd3
		{
			set{ _sound_cmd3=value;}
			get{return _sound_cmd3;}
		}
		#endregion Model

        /// <summary>
        /// 克隆方法
        /// </summary>
        public object Clone()
        {
            // The fields declared here are strings, ints, nullable numbers and a bool, so the
            // shallow copy can be changed without altering the original.
            return this.MemberwiseClone();
        }
	}
}
