using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using EVMETOR.Hardware.Printer.Driver;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public static class UTILS
    {
        public static string 获取单据规格名称(单据规格 当前规格)
        {
            return 当前规格.ToString();
        }

        /// <summary>
        /// Loads the bundled TTF from the PrintFont folder on every call and returns its first
        /// family. Each call creates a new PrivateFontCollection, and a missing file makes
        /// AddFontFile throw.
        /// </summary>
        public static FontFamily CurrentFamily()
        {
            PrivateFontCollection fonts = new PrivateFontCollection();
            fonts.AddFontFile(打印字体路径);
            loadedFonts.Add(fonts);
            return fonts.Families[0];
        }

        /// <summary>
        /// The collections of the families handed out stay referenced: under Mono (libgdiplus) a
        /// family does not keep its private collection alive, and drawing with a family whose
        /// collection has been finalized crashes the process.
        /// </summary>
        private static readonly List<PrivateFontCollection> loadedFonts = new List<PrivateFontCollection>();

        /// <summary>
        /// All these paths are rooted at the application base folder; the "2" variants point to a
        /// second, separate task folder and style folder.
        /// </summary>
        public static readonly string 打印任务路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintTaskDir\\";
        public static readonly string 打印内容命令完全路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle\\PrientContent.xml";
        public static readonly string 打印内容样式路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle\\";
        public static readonly string 打印内容默认样式名称 = "default";
        public static readonly string 打印内容客户化样式名称 = "customer";
        private static readonly string 打印字体路径 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintFont\\printfont.TTF";
        public static readonly string 打印任务路径2 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintTaskDir2\\";
        public static readonly string 打印内容样式路径2 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\sheetstyle2\\";
    }
}
