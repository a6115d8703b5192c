namespace EVMETOR.Hardware.Printer.Driver
{
    /// <summary>
    /// 打印行(t_pos_printer_out.nType)的类型:0文本 1大字体 2图片 3中字体 4条码
    /// </summary>
    public static class MESSAGE_TYPE
    {
        public const int NORMAL = 0;
        public const int BIGFONT = 1;
        public const int IMAGE = 2;
        public const int MIDLLEFONT = 3;
        public const int BARCODE = 4;
    }
}
