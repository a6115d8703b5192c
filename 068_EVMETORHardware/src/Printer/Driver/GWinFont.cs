namespace EVMETOR.Hardware.Printer.Driver
{
    /// <summary>
    /// 驱动打印普通行使用的字体
    /// </summary>
    public static class GWinFont
    {
        static GWinFont()
        {
            FontName = "宋体";
            FontSize = 9;
        }

        public static string FontName { get; set; }

        public static int FontSize { get; set; }
    }
}
