/*
 * Declares a LabelPrinter subclass whose constructor hands the setting to the base class; it adds
 * a LabelLength property that only the class itself can assign, and it overrides both
 * label-printing methods.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// BYL320型打印机
    /// </summary>
    public class BY_L320Printer : LabelPrinter
    {
        /// <summary>
        /// 撕纸长度
        /// </summary>
        public int LabelLength { get; private set; }

        public BY_L320Printer(LabelPrinterSetting setting) : base(setting) { }
  
        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="label">标签数据</param>
        public override void PrintLabel(LabelData label, List<EVMETOR.Hardware.Printer.PrintString> listPrint, bool isLast = false)
        {

        }
        public override void PrintPriceTagLabel(PriceTagData priceTagData, bool isLast = false)
        {

        }
      
    }
}
