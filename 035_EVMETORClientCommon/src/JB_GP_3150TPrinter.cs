/*
 * A LabelPrinter subclass that only forwards its setting to the base. Its PrintLabel and
 * PrintPriceTagLabel overrides have empty bodies, so calls return at once without opening a port.
 */
using System.Collections.Generic;
using EVMETOR.Hardware.Printer;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 捷宝打印类
    /// </summary>
    public class JB_GP_3150TPrinter : LabelPrinter
    {
        public JB_GP_3150TPrinter(LabelPrinterSetting setting)
            : base(setting)
        {

        }

        public override void PrintLabel(LabelData label, List<PrintString> listPrint, bool isLast = false)
        {
        }

        public override void PrintPriceTagLabel(PriceTagData priceTagData, bool isLast = false)
        {

        }
    }
}
