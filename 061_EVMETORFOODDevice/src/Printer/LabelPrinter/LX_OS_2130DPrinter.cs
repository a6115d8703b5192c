/*
 * Label printer type that passes its setting and label data to the base constructor and overrides
 * PrintLabel with an empty body.
 */
namespace EVMETOR.FOOD.Device.Printer.LabelPrinter
{
    public class LX_OS_2130DPrinter : LabelPrinter 
    {

        long ll_back_paper = 320;

        public LX_OS_2130DPrinter(LabelPrinterSetting setting, LabelData data)
            : base(setting, data)
        {
        }

        public override void PrintLabel()
        {
        }
    }
}
