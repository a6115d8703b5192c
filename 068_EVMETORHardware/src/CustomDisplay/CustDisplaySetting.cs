namespace EVMETOR.Hardware.CustomDisplay
{
    /// <summary>
    /// 客显设置(t_sys_pos_display的一行):串口参数与各显示命令
    /// </summary>
    public class CustDisplaySetting
    {
        public string dev_name { get; set; }
        /// <summary>
        /// 1表示标准客显
        /// </summary>
        public int dev_std { get; set; }
        public decimal? baudrate { get; set; }
        public char parity { get; set; }
        public int? databit { get; set; }
        public int? stopbit { get; set; }
        public int? disp_lines { get; set; }
        public string disp_lang { get; set; }
        public int? disp_length { get; set; }
        public string init_cmd { get; set; }
        public string disp_cmd_10 { get; set; }
        public string disp_cmd_11 { get; set; }
        public string disp_cmd_12 { get; set; }
        public string disp_cmd_20 { get; set; }
        public string disp_cmd_21 { get; set; }
        public string disp_cmd_22 { get; set; }
        public int? disp_light { get; set; }
        public string disp_black { get; set; }
        public string disp_price { get; set; }
        public string disp_total { get; set; }
        public string disp_paid { get; set; }
        public string disp_chge { get; set; }
    }
}
