namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 移动点菜设备打印的一行：设备按序号逐行打印 writestr
    /// </summary>
    public class PrintString
    {
        public int backup { get; set; }
        public int bold { get; set; }
        public int itemindex { get; set; }
        public int largeDivisor { get; set; }
        public int largeDividend { get; set; }
        public int len { get; set; }
        public string writestr { get; set; }
        public int width { get; set; }
    }
}
