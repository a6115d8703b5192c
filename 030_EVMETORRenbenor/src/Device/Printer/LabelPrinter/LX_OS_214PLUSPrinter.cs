/*
 * Label-printer driver for one electronic price-label model; its constructor passes the settings
 * straight to the LabelPrinter base.
 */
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    /// <summary>
    /// 龙崎OS-214PLUS型号的电子价签驱动程序
    /// </summary>
    public class LX_OS_214PLUSPrinter : LabelPrinter
    {
        /// <summary>
        /// 标签左页面反响物理打印距离 320
        /// </summary>
        private long ll_back_paper = 320;

        public LX_OS_214PLUSPrinter(LabelPrinterSetting setting)
            : base(setting)
        {
        }

        public override void PrintLabel(LabelData label)
        {
        }       
    }
}
