/*
 * Binds a LabelPrinterSetting to the LabelPrinter base through its constructor and overrides
 * PrintLabel for this printer type.
 */
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    public class JB_GP_3120TPrinter : LabelPrinter
    {
        public JB_GP_3120TPrinter(LabelPrinterSetting setting) : base(setting)
        {
        }

        public override void PrintLabel(LabelData label)
        {
        }
    }
}
