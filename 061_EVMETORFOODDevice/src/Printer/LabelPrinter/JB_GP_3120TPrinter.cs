/*
 * Passes its setting and label data to the LabelPrinter base constructor, and overrides PrintLabel
 * with an empty body.
 */
namespace EVMETOR.FOOD.Device.Printer.LabelPrinter
{
    public class JB_GP_3120TPrinter : LabelPrinter
    {
        public JB_GP_3120TPrinter(LabelPrinterSetting setting, LabelData data)
            : base(setting, data)
        {

        }

        public override void PrintLabel()
        {

        }
    }
}
