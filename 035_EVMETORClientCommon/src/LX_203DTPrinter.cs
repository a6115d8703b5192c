/*
 * A LabelPrinter subclass holding a private long ll_back_paper set to 280. Its constructor only
 * passes the setting to the base, and both print overrides have empty bodies that return
 * immediately.
 */
using EVMETOR.Hardware.Printer;
using System.Collections.Generic;
using System.Windows.Forms;


namespace EVMETOR.Client.Common
{
    /// <summary>
    /// LX_203DT打印类
    /// </summary>
    public class LX_203DTPrinter : LabelPrinter
    {
        //未用异常时回退纸型
        long ll_back_paper = 280;

        public LX_203DTPrinter(LabelPrinterSetting setting)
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
