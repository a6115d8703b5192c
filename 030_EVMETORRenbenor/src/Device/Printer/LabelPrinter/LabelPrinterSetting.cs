/*
 * Plain settings holder passed to a LabelPrinter's constructor and exposed through its
 * PrinterSetting property: printer name, model, port and label dimensions.
 */
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    /// <summary>
    /// 标签打印机设置
    /// </summary>
    public class LabelPrinterSetting
    {
        public string PrinterName { get; set; }

        public string Model { get; set; }

        public string CommunicationPort { get; set; }

        public int LabelHeight { get; set; }

        public int LabelWidth { get; set; }

        public int RowHeight { get; set; }

        public int CodeHeight { get; set; }
    }
}
