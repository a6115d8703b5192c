 
/*
 * Label printer type that passes its LabelPrinterSetting to the LabelPrinter base constructor. Its
 * PrintLabel override has an empty body, so printing does nothing, and nothing here sets
 * LabelLength.
 */
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model;
namespace EVMETOR.Renbenor.Device.Printer.LabelPrinter
{
    public class BY_L320Printer : LabelPrinter
    {
        #region 变量

        #endregion 变量
 
        #region 属性

        public int LabelLength { get; private set; }

        #endregion 属性

        #region 构造
        public BY_L320Printer(LabelPrinterSetting setting)
            : base(setting)
        { 
        }

          
        #endregion 构造

        #region 重载

        public override void PrintLabel(LabelData label)
        {
        }

      

        #endregion 重载

        #region 打印扩展或自定义

       
        #endregion 打印扩展或自定义
    }
}
