/*
 * A LabelPrinter subclass with a private long ll_back_paper set to 320. The constructor forwards
 * the setting to the base, and both print overrides have empty bodies, so calls return without
 * printing anything.
 */
using EVMETOR.Hardware.Printer;
using System.Collections.Generic;
using System.Windows.Forms;


namespace EVMETOR.Client.Common
{
    /// <summary>
    /// LX_OS_2130D打印类
    /// </summary>
    public class LX_OS_2130DPrinter : LabelPrinter
    {
        //未用异常时回退纸型
        long ll_back_paper = 320;

        public LX_OS_2130DPrinter(LabelPrinterSetting setting)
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
