using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

namespace EVMETOR.Hardware.Printer.Driver
{
    /// <summary>
    /// 驱动打印的公用方法
    /// </summary>
    public static class UTILS
    {
        /// <summary>
        /// 程序目录PrintFont\printfont.TTF中的打印字体;没有该文件时为GWinFont指定的字体
        /// </summary>
        public static FontFamily CurrentFamily()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintFont", "printfont.TTF");
            if (!File.Exists(path))
            {
                return new FontFamily(GWinFont.FontName);
            }
            var fonts = new PrivateFontCollection();
            fonts.AddFontFile(path);
            return fonts.Families[0];
        }
    }
}
