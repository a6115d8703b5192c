using System;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 秤内小票打印机的设置(与t_sys_pos_printer的字段相同)
    /// </summary>
    public class PosPrintModel
    {
        public string dev_name { get; set; }
        public int dev_std { get; set; }
        public string port_type { get; set; }
        public int? baudrate { get; set; }
        public char? parity { get; set; }
        public short? databit { get; set; }
        public short? stopbit { get; set; }
        public short? flag_dtr { get; set; }
        public short? flag_rts { get; set; }
        public char? printer_hz { get; set; }
        public int? printer_type { get; set; }
        public int? printer_delay { get; set; }
        /// <summary>
        /// 初始化命令,逗号分隔的字节
        /// </summary>
        public string printer_init { get; set; }
        /// <summary>
        /// 放大命令,逗号分隔的字节,d为文字所在位置
        /// </summary>
        public string printer_big { get; set; }
        /// <summary>
        /// 切纸命令,逗号分隔的字节
        /// </summary>
        public string printer_cut { get; set; }
    }
}
