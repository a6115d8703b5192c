/*
 * Binds a LabelPrinterSetting to the LabelPrinter base through its constructor and overrides
 * PrintLabel for this printer type.
 */
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    public class JB_GP_3150TPrinter : LabelPrinter
    {
        public JB_GP_3150TPrinter(LabelPrinterSetting setting) : base(setting)
        {
        }

        public override void PrintLabel(LabelData label)
        {
        }
    }
}
