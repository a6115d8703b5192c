/*
 * Pairs one label printer setting with one label detail setting, both created in the constructor
 * so neither property starts null.
 */
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 一起设定的类，统一加载
    /// </summary>
    public class LabelModel : Setting
    {
        public LabelModel()
        {
            LablePrint = new LabelPrintSetting();
            LableDetail = new LabelDetailSetting();
        }

        public LabelPrintSetting LablePrint { get; set; }

        public LabelDetailSetting LableDetail { get; set; }

    }
}
