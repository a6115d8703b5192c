/*
 * Prints receipt lines onto a page. Each PosPrintOut item is either an image, loaded from the file
 * path in its Text and drawn as a square centred on the printable width, or a line of text drawn
 * at the left margin. A running vertical offset moves down by the image size or by the measured
 * text height. A helper picks the printer resolution that matches a given X and Y.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.EquipmentOutPut
{
    /// <summary>
    /// 打印机类
    /// </summary>
    public class WinPrinter
    {

        /// <summary>
        /// The page handler draws these items in list order, so the list must be non-null when a
        /// page is printed.
        /// </summary>
        public List<PosPrintOut> _listPrint;

        public WinPrinter()
        {
        }

        /// <summary>
        /// 打印出单
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="listPrint"></param>
        public void PrintOut(string printerName, List<PosPrintOut> listPrint)
        {
        }

        public PrinterResolution SelectResolution(
             PrinterSettings.PrinterResolutionCollection printerResolutions,
             int x, int y)
        {
            // A null collection or a dimension below 1 gives null instead of any resolution.
            if (printerResolutions == null || x < 1 || y < 1)
            {
                return null;
            }

            var size = printerResolutions.Count;
            // Returns the first entry whose X and Y both match exactly. For example, asking for
            // 203 by 203 skips a 300 by 300 entry, and no match gives null.
            for (int i = 0; i < size; i++)
            {
                var printerResolution = printerResolutions[i];
                if ((printerResolution.X == x) && (printerResolution.Y == y))
                {
                    return printerResolution;
                }
            }
            return null;
        }

        private void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            // With pixel units, margin values (in hundredths of an inch) are scaled by DPI/100.
            // For example, MarginBounds.Y of 100 at 300 DPI gives 300 px, plus a 5 px gap.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            float top = e.MarginBounds.Y * e.Graphics.DpiY / 100f + 5;
            foreach (var item in _listPrint)
            {
                if (item.IsImaged)
                {
                    float hardX = e.Graphics.DpiX / 100f * e.PageSettings.HardMarginX;  //获取打印机边距
                    // m is 25 mm in pixels, for example 300 / 25.4 * 25 ≈ 295 px at 300 DPI.
                    int m = (int)((e.Graphics.DpiX) / 25.4 * 25);  //25变成mm
                    // x is half the printable width in pixels, less the hard margin, so the square
                    // starting at x - m/2 is centred.
                    int x = (int)((e.Graphics.DpiX / 100f * e.PageSettings.PrintableArea.Width / 2d - hardX));

                    Rectangle r1 = new Rectangle(x - m / 2, (int)top, m, m);

                    Image img1 = Image.FromFile(item.Text);
                    e.Graphics.DrawImage(img1, r1);
                    img1.Dispose();
                    // Images move the offset down by exactly the square's side.
                    top = top + m;
                }
                else
                {
                    e.Graphics.DrawString(item.Text, item.ContentFont, Brushes.Black, e.MarginBounds.X * e.Graphics.DpiX / 100f, top);
                    //这个是字体高度
                    top += e.Graphics.MeasureString(item.Text, item.ContentFont).Height;
                }
            }
        } 
    }
}
