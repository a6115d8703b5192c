using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_sys_pos_printer:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class t_sys_pos_printer:BaseEntity,ICloneable
	{
         /// <summary>
         /// The [Serializable] attribute makes every field part of the serialized form, including
         /// _isNew. Renaming or retyping a field changes that form.
         /// </summary>
         private Int32   _flowid;
         private  String   _branch_no;
         private  String   _dev_name;
         private  Int32   _dev_std;
         private  String   _port_type;
         private  Decimal?   _baudrate;
         /// <summary>
         /// parity is a non-nullable Char, so an unset value is '\0' rather than null, unlike the
         /// nullable serial settings around it.
         /// </summary>
         private  Char   _parity;
         private  Int32?   _databit;
         private  Int32?   _stopbit;
         private  Int32?   _flag_dtr;
         private  Int32?   _flag_rts;
         private  String   _printer_hz;
         private  Int32?   _printer_type;
         private  Int32?   _printer_delay;
         private  String   _printer_init;
         private  String   _printer_big;
         private  String   _printer_cut;
        /// <summary>
        /// IsNew defaults to false. Callers must set it to true for records not yet stored.
        /// </summary>
        private bool _isNew;


		/// <summary>
		/// 流水号，系统自动生成
		/// </summary>
		public Int32 flowid
		{
			set{ _flowid=value;}
			get{return _flowid;}
		}
		/// <summary>
		/// 所属商店代码
		/// </summary>
		public String branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 设备名称
		/// </summary>
		public String dev_name
		{
			set{ _dev_name=value;}
			get{return _dev_name;}
		}
		/// <summary>
		/// 设备标准
		/// </summary>
		public Int32 dev_std
		{
			set{ _dev_std=value;}
			get{return _dev_std;}
		}
		/// <summary>
		/// 1:Com1  2:Com2  3:Com3  4:Com4  5:USB打印机  6:Lpt1(并口) ，Lpt2后跟：网口
		/// </summary>
		public String port_type
		{
			// port_type is a string even though its codes are digits, so compare it as text, for
			// example "5" for USB.
			set{ _port_type=value;}
			get{return _port_type;}
		}
		/// <summary>
		/// 波特率
		/// </summary>
		public Decimal? baudrate
		{
			set{ _baudrate=value;}
			get{return _baudrate;}
		}
		/// <summary>
		/// 校验位
		/// </summary>
		public Char parity
		{
			set{ _parity=value;}
			get{return _parity;}
		}
		/// <summary>
		/// 数据位
		/// </summary>
		public Int32? databit
		{
			set{ _databit=value;}
			get{return _databit;}
		}
		/// <summary>
		/// 停止位
		/// </summary>
		public Int32? stopbit
		{
			set{ _stopbit=value;}
			get{return _stopbit;}
		}
		/// <summary>
		/// flag_dtr
		/// </summary>
		public Int32? flag_dtr
		{
			set{ _flag_dtr=value;}
			get{return _flag_dtr;}
		}
		/// <summary>
		/// flag_rts
		/// </summary>
		public Int32? flag_rts
		{
			set{ _flag_rts=value;}
			get{return _flag_rts;}
		}
		/// <summary>
		/// 打印行头
		/// </summary>
		public String printer_hz
		{
			set{ _printer_hz=value;}
			get{return _printer_hz;}
		}
		/// <summary>
		/// 打印类型
		/// </summary>
		public Int32? printer_type
		{
			set{ _printer_type=value;}
			get{return _printer_type;}
		}
		/// <summary>
		/// 打印延时
		/// </summary>
		public Int32? printer_delay
		{
			set{ _printer_delay=value;}
			get{return _printer_delay;}
		}
		/// <summary>
		/// 打印机初始化
		/// </summary>
		public String printer_init
		{
			set{ _printer_init=value;}
			get{return _printer_init;}
		}
		/// <summary>
		/// 大字体指令
		/// </summary>
		public String printer_big
		{
			set{ _printer_big=value;}
			get{return _printer_big;}
		}
		/// <summary>
		/// 打印机切纸指令
		/// </summary>
		public String printer_cut
		{
			set{ _printer_cut=value;}
			get{return _printer_cut;}
		}

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        /// <summary>
        /// 复制对象方法
        /// </summary>
        /// <returns>对象副本</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
	}
}
