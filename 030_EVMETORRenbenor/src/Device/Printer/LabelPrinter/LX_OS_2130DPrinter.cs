/*
 * Label printer subclass whose PrintLabel does nothing with the label; its constructor only passes
 * the setting to the base class.
 */
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    public class LX_OS_2130DPrinter : LabelPrinter
    {
        long ll_back_paper = 320;
        public LX_OS_2130DPrinter(LabelPrinterSetting setting)
            : base(setting)
        {
        }

        public override void PrintLabel(LabelData label)
        {
        }
    }
}
