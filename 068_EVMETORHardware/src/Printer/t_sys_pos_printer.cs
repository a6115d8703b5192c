namespace EVMETOR.Hardware.Printer
{
    #region Model
	
	/// <summary>
	/// t_sys_pos_printer:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class t_sys_pos_printer
	{
		/// <summary>
		/// Settings record for one receipt printer. Values are stored as given, with no checks.
		/// </summary>
		public t_sys_pos_printer()
		{}
		#region Model
		/// <summary>
		/// The nullable fields stay null when a setting has no value, so readers must handle null
		/// for them.
		/// </summary>
		private int _flowid;
		private string _branchno;
		private string _devname;
		private int _devstd;
		private string _porttype;
		private int? _baudrate;
		private string _parity;
		private int? _databit;
		private int? _stopbit;
		private int? _flag_dtr;
		private int? _flag_rts;
		private string _printer_hz;
		private int? _printer_type;
		private int? _printer_delay;
		private string _printer_init;
		private string _printer_big;
		private string _printer_cut;
		private string _PrintIPAddress;
		/// <summary>
		/// 打印机流水
		/// </summary>
		public virtual int Flowid
		{
			set{ _flowid=value;}
			get{return _flowid;}
		}
		/// <summary>
		/// 网点编号
		/// </summary>
		public virtual string BranchNo
		{
			set{ _branchno=value;}
			get{return _branchno;}
		}
		/// <summary>
		/// 设备名称
		/// </summary>
		public virtual string DevName
		{
			set{ _devname=value;}
			get{return _devname;}
		}
		/// <summary>
		/// 驱动标准[0 windows标准,1 pos标准]
		/// </summary>
		public virtual int DevStd
		{
			// DevStd selects the driver standard: 0 for Windows, 1 for POS.
			set{ _devstd=value;}
			get{return _devstd;}
		}
		/// <summary>
		/// 通讯类型[本地usb ,本地串口,本地并口,网络,蓝牙]
		/// </summary>
		public virtual string PortType
		{
			set{ _porttype=value;}
			get{return _porttype;}
		}
		/// <summary>
		/// 波特率
		/// </summary>
		public virtual int? Baudrate
		{
			set{ _baudrate=value;}
			get{return _baudrate;}
		}
		/// <summary>
		/// 校验位
		/// </summary>
		public virtual string Parity
		{
			set{ _parity=value;}
			get{return _parity;}
		}
		/// <summary>
		/// 数据位
		/// </summary>
		public virtual int? Databit
		{
			set{ _databit=value;}
			get{return _databit;}
		}
		/// <summary>
		/// 停止位
		/// </summary>
		public virtual int? Stopbit
		{
			set{ _stopbit=value;}
			get{return _stopbit;}
		}
		/// <summary>
		/// dtr位控制
		/// </summary>
		public virtual int? FlagDtr
		{
			set{ _flag_dtr=value;}
			get{return _flag_dtr;}
		}
		/// <summary>
		/// rts位控制
		/// </summary>
		public virtual int? FlagRts
		{
			set{ _flag_rts=value;}
			get{return _flag_rts;}
		}
		/// <summary>
		/// 字符集
		/// </summary>
		public virtual string PrinterHz
		{
			set{ _printer_hz=value;}
			get{return _printer_hz;}
		}
		/// <summary>
		/// 汉字切入方式[0 控制码切换,1 esc格式代码方式]
		/// </summary>
		public virtual int? PrinterType
		{
			// PrinterType selects how Chinese mode is entered: 0 by control-code switch, 1 by ESC
			// format codes.
			set{ _printer_type=value;}
			get{return _printer_type;}
		}
		/// <summary>
		/// 喉位切断延迟可调整喉位到切断的时间
		/// </summary>
		public virtual int? PrinterDelay
		{
			set{ _printer_delay=value;}
			get{return _printer_delay;}
		}
		/// <summary>
		/// 打印机初始化
		/// </summary>
		public virtual string PrinterInit
		{
			// PrinterInit, PrinterBig and PrinterCut hold command strings as text; this class does
			// not convert them to bytes.
			set{ _printer_init=value;}
			get{return _printer_init;}
		}
		/// <summary>
		/// 大字体打印
		/// </summary>
		public virtual string PrinterBig
		{
			set{ _printer_big=value;}
			get{return _printer_big;}
		}
		/// <summary>
		/// 切纸
		/// </summary>
		public virtual string PrinterCut
		{
			set{ _printer_cut=value;}
			get{return _printer_cut;}
		}
        /// <summary>
        /// 打印机IP地址
        /// </summary>
        public virtual string PrintIPAddress
        {
            set { _PrintIPAddress = value; }
            get { return _PrintIPAddress; }
        }
		#endregion Model

	}
	#endregion Model
}
