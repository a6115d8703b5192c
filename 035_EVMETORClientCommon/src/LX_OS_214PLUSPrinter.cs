/*
 * A LabelPrinter subclass with a private long ll_back_paper set to 320. It forwards its setting to
 * the base, and its two print overrides have empty bodies that send nothing.
 */
using EVMETOR.Hardware.Printer;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    public class LX_OS_214PLUSPrinter : LabelPrinter
    {
        //未用异常时回退纸型
        long ll_back_paper = 320;

        public LX_OS_214PLUSPrinter(LabelPrinterSetting setting)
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
