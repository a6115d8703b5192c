/*
 * Plain settings for one device: the name, IP and port, all kept as strings, plus a type string, a
 * bool state and an error-message text; nothing checks that the port is numeric.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen
{
    /// <summary>
    ///  厨显设备设置
    /// </summary>
    public class PrinterModel
    {
        public string PrinterName { get; set; }
        public string PrinterIP { get; set; }
        public string PrinterPort { get; set; }
        public string PrinterType { get; set; }
        // 状态
        public bool State { get; set; }
        //厨打失败描述
        public string ErrMsg { get; set; }
    }
}
