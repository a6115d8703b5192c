/*
 * Label printer class for the LX-203DT that passes its settings to LabelPrinter. Its PrintLabel
 * override has an empty body, so a call returns without sending anything to the printer or setting
 * IsBreak.
 */
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    public class LX_203DTPrinter : LabelPrinter
    {
        //后退大小
        private long ll_back_paper = 280;

     

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="setting"></param>
        public LX_203DTPrinter(LabelPrinterSetting setting)
            : base(setting)
        {
            
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="label"></param>
        public override void PrintLabel(LabelData label)
        {
           
        }
    }
}
