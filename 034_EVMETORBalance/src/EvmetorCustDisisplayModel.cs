using System;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 表示HID客显类的显示内容类
    /// </summary>
    class EvmetorCustDisisplayModel
    {
        /// <summary>
        /// 客显名称
        /// </summary>
        private string _dev_name;

        /// <summary>
        /// 客显是否是标准客显
        /// </summary>
        private Int16 _dev_std;

        /// <summary>
        /// 口类型
        /// </summary>
        private string _port_type;

        /// <summary>
        /// 波特率
        /// </summary>
        private decimal? _baudrate;
        
        /// <summary>
        /// 校验位
        /// </summary>
        private char? _parity;
        
        /// <summary>
        /// 数据位
        /// </summary>
        private Int16? _databit;
        
        /// <summary>
        /// 停止位
        /// </summary>
        private Int16? _stopbit;
        
        /// <summary>
        /// Dtr标志位
        /// </summary>
        private Int16? _flag_dtr;
        
        /// <summary>
        /// Rts标志位
        /// </summary>
        private Int16? _flag_rts;
        
        /// <summary>
        /// 客显行数
        /// </summary>
        private Int16? _disp_lines;
        /// <summary>
        /// 1 means the device has extra indicator lights; only then are the light commands loaded
        /// and sent.
        /// </summary>
        private Int16? _disp_light = 0;   // 是否有附加灯锁
        
        /// <summary>
        /// 客显语言
        /// </summary>
        private string _disp_lang;
        /// <summary>
        /// Nothing in EvmetorCustDisplay reads this or the sound commands.
        /// </summary>
        private Int16? _func_sound = 0;   // 是否有发声设备    0：不具备    1：有蜂鸣器    2：有音箱支持
        
        /// <summary>
        /// 显示数据的总长度
        /// </summary>
        private Int16? _disp_length;
        
        /// <summary>
        /// 客显初始化命令
        /// </summary>
        private string _init_cmd;
        
        /// <summary>
        /// g 第一行前的定制显示内容
        /// </summary>
        private string _disp_cmd_10;
        
        /// <summary>
        /// 第二行前的定制显示内容
        /// </summary>
        private string _disp_cmd_11;
        
        /// <summary>
        /// 第一行后的定制显示内容
        /// </summary>
        private string _disp_cmd_12;
        
        /// <summary>
        /// 第三行前的定制显示内容
        /// </summary>
        private string _disp_cmd_20;
        
        /// <summary>
        /// 第四行前的定制显示内容
        /// </summary>
        private string _disp_cmd_21;
        
        /// <summary>
        /// 第三行后的定制显示内容
        /// </summary>
        private string _disp_cmd_22;
        
        /// <summary>
        /// These light commands use the same comma-separated decimal byte format as the line
        /// templates, but with no "d" placeholder.
        /// </summary>
        private string _disp_black;   //  无需 '消' 指示灯点亮信号
        private string _disp_price;   //单价显示下的点亮信号
        private string _disp_total;   //合计显示下的点亮信号
        private string _disp_paid;    //收款显示下的点亮信号
        private string _disp_chge;    //找零显示下的点亮信号
        private string _sound_cmd1;   //第一声提示音命令
        private string _sound_cmd2;   //第二声提示音命令
        private string _sound_cmd3;   //第三声提示音命令

        /// <summary>
        /// 客显名称
        /// </summary>
        public string dev_name
        {
            set { _dev_name = value; }
            get { return _dev_name; }
        }

        /// <summary>
        /// 客显是否是标准客显
        /// </summary>
        public Int16 dev_std
        {
            set { _dev_std = value; }
            get { return _dev_std; }
        }
        /// <summary>
        /// 口类型
        /// </summary>
        public string port_type
        {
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
        /// 校验位
        /// </summary>
        public char? parity
        {
            set { _parity = value; }
            get { return _parity; }
        }
        
        /// <summary>
        /// 数据位
        /// </summary>
        public Int16? databit
        {
            set { _databit = value; }
            get { return _databit; }
        }
        
        /// <summary>
        /// 停止位
        /// </summary>
        public Int16? stopbit
        {
            set { _stopbit = value; }
            get { return _stopbit; }
        }
        
        /// <summary>
        /// Dtr标志位
        /// </summary>
        public Int16? flag_dtr
        {
            set { _flag_dtr = value; }
            get { return _flag_dtr; }
        }
        
        /// <summary>
        /// Rts标志位
        /// </summary>
        public Int16? flag_rts
        {
            set { _flag_rts = value; }
            get { return _flag_rts; }
        }
        
        /// <summary>
        /// 客显行数
        /// </summary>
        public Int16? disp_lines
        {
            set { _disp_lines = value; }
            get { return _disp_lines; }
        }
        public Int16? disp_light     // 是否有附加灯锁
        {
            set { _disp_light = value; }
            get { return _disp_light; }
        }
        
        /// <summary>
        /// 客显语言
        /// </summary>
        public string disp_lang
        {
            set { _disp_lang = value; }
            get { return _disp_lang; }
        }

        public Int16? func_sound    // 是否有发声设备    0：不具备    1：有蜂鸣器    2：有音箱支持
        {
            set { _func_sound = value; }
            get { return _func_sound; }
        }
        
        /// <summary>
        /// 显示数据的总长度
        /// </summary>
        public Int16? disp_length
        {
            set { _disp_length = value; }
            get { return _disp_length; }
        }
        
        /// <summary>
        /// 客显初始化命令
        /// </summary>
        public string init_cmd
        {
            set { _init_cmd = value; }
            get { return _init_cmd; }
        }
        
        /// <summary>
        /// g 第一行前的定制显示内容
        /// </summary>
        public string disp_cmd_10
        {
            set { _disp_cmd_10 = value; }
            get { return _disp_cmd_10; }
        }
        
        /// <summary>
        /// 第二行前的定制显示内容
        /// </summary>
        public string disp_cmd_11
        {
            set { _disp_cmd_11 = value; }
            get { return _disp_cmd_11; }
        }
        
        /// <summary>
        /// 第一行后的定制显示内容
        /// </summary>
        public string disp_cmd_12
        {
            set { _disp_cmd_12 = value; }
            get { return _disp_cmd_12; }
        }
        
        /// <summary>
        /// 第三行前的定制显示内容
        /// </summary>
        public string disp_cmd_20
        {
            set { _disp_cmd_20 = value; }
            get { return _disp_cmd_20; }
        }
        
        /// <summary>
        /// 第四行前的定制显示内容
        /// </summary>
        public string disp_cmd_21
        {
            set { _disp_cmd_21 = value; }
            get { return _disp_cmd_21; }
        }
        
        /// <summary>
        /// 第三行后的定制显示内容
        /// </summary>
        public string disp_cmd_22
        {
            set { _disp_cmd_22 = value; }
            get { return _disp_cmd_22; }
        }
        
        public string disp_black      //  无需 '消' 指示灯点亮信号
        {
            set { _disp_black = value; }
            get { return _disp_black; }
        }
        public string disp_price    //单价显示下的点亮信号
        {
            set { _disp_price = value; }
            get { return _disp_price; }
        }
        public string disp_total    //合计显示下的点亮信号
        {
            set { _disp_total = value; }
            get { return _disp_total; }
        }
        public string disp_paid     //收款显示下的点亮信号
        {
            set { _disp_paid = value; }
            get { return _disp_paid; }
        }
        public string disp_chge     //找零显示下的点亮信号
        {
            set { _disp_chge = value; }
            get { return _disp_chge; }
        }
        public string sound_cmd1    //第一声提示音命令
        {
            set { _sound_cmd1 = value; }
            get { return _sound_cmd1; }
        }

        public string sound_cmd2    //第二声提示音命令
        {
            set { _sound_cmd2 = value; }
            get { return _sound_cmd2; }
        }
        public string sound_cmd3    //第三声提示音命令
        {
            set { _sound_cmd3 = value; }
            get { return _sound_cmd3; }
        }
    }
}
