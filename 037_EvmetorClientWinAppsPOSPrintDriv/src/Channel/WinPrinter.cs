/*
 * Prints a receipt of text and image labels on a named Windows printer through PrintDocument.
 * PrintOut stores the label list in m_listPrint, zeroes the margins, picks one of two PrintPage
 * handlers by PrinterNew, asks for a 160 x 144 resolution when the printer offers it, and prints;
 * the handler then reads m_listPrint. Both handlers walk the labels with a running y and x
 * position: one-line labels move down a line, and other labels stay on the line and push the next
 * text right. Everything goes on one page, and errors reach the caller as a plain Exception
 * carrying the original message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Evmetor.Client.WinApps.POS.Common.Extend;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    class WinPrinter
    {
        /// <summary>
        /// Set by PrintOut just before Print; the handlers read it during that call.
        /// </summary>
        List<PrintOutContentLable> m_listPrint;
        public void PrintOut(PrintOutContent printOutContent)
        {
            string PrinterName = printOutContent.PrinterName;
            List<PrintOutContentLable> listPrint = printOutContent.ListPrint;
            if (listPrint == null ||  listPrint.Count == 0 || string.IsNullOrEmpty(PrinterName))
            {
                return;
            }
            m_listPrint = listPrint;
            try
            {
                PrintDocument pdoc = new PrintDocument();
                pdoc.DocumentName = "POS小票";
                pdoc.OriginAtMargins = false;
                pdoc.PrinterSettings.PrinterName = PrinterName;
                pdoc.DefaultPageSettings.Margins=new Margins(0,0,0,0);
                pdoc.PrintController = new StandardPrintController();
                if (printOutContent.PrinterNew)
                {
                    pdoc.PrintPage += PrintPageEventHandlerNew;
                }
                else
                {
                    pdoc.PrintPage += PrintPageEventHandler;
                }
                // Only an exact 160 x 144 match is used; otherwise the printer's default
                // resolution stays.
                PrinterResolution prt = SelectResolution(pdoc.PrinterSettings.PrinterResolutions, 160, 144);
                if (prt != null)
                {
                    pdoc.DefaultPageSettings.PrinterResolution = prt;
                }

                pdoc.Print();
            }
            catch (InvalidPrinterException ex)
            {
                // Both branches rethrow as Exception with only the message, so callers cannot
                // catch InvalidPrinterException by type.
                throw new Exception(ex.Message);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 打印函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="PrintPageEventArgs"></param>
        private void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            // linesPerTop is the current y in pixels, starting 5 below the top margin; left is the
            // current x for text.
            float linesPerTop = (float)(e.MarginBounds.Y + 5);
            float left = (float)(e.MarginBounds.X);

            foreach (PrintOutContentLable printout in m_listPrint)
            {
                if (printout.IsImage)
                {
                    float topMargin = e.Graphics.DpiX / 100 * e.PageSettings.HardMarginX;
                    // A fixed 25 mm square in pixels: at 203 dpi that is 203 / 25.4 * 25 = 199.
                    int imageHeight = (int)((e.Graphics.DpiX / 25.4) * 25);
                    int left1 = (int)((e.Graphics.DpiX / 100 * e.PageSettings.PrintableArea.Width / 2) - topMargin);
                    // Places the square left of the middle of the printable width, shifted by
                    // imageHeight / 2 + imageHeight / 3, e.g. 99 + 66 = 165 pixels for a 199 box.
                    Rectangle rect = new Rectangle(left1 - (imageHeight / 2) - (imageHeight / 3), (int)linesPerTop, imageHeight, imageHeight);
                    Image image = printout.Image;

                    if (printout.Image == null)
                    {
                        // With no Image set, Text is read as a file path and the 25 mm square
                        // above is used.
                        image = Image.FromFile(printout.Text);
                    }
                    else
                    {
                        // With an Image set, the box is a square taken from the default paper
                        // width: width 315 at 50% gives 157, with left (315 - 157) / 4 = 39.
                        int waresWidth = (obj as PrintDocument).PrinterSettings.DefaultPageSettings.PaperSize.Width;
                        int width = printout.ImageWidthRate;

                        int imageWidth = waresWidth * width / 100;
                        int imageHeight2 = imageWidth;
                        left1 = (waresWidth - imageWidth) / 4;
                        int top = (int)linesPerTop;
                        rect = new Rectangle(left1, top, imageWidth, imageHeight2);
                    }

                    e.Graphics.DrawImage(image, rect);
                    // Moves down by the height of the box that was drawn.
                    linesPerTop += rect.Height;
                    // Disposes the drawn image, including one supplied through the label's Image
                    // property.
                    image.Dispose();
                }
                else
                {
                    e.Graphics.DrawString(printout.Text, printout.ContentFont, Brushes.Black, (float)(left), linesPerTop);
                    // One-line labels step down by the text's measured height and reset x to the
                    // left margin; others leave y unchanged, so the next label is drawn to the
                    // right on the same line.
                    if (printout.IsOneLine)
                    {
                        linesPerTop += e.Graphics.MeasureString(printout.Text, printout.ContentFont).Height;
                        left = (float)(e.MarginBounds.X);
                    }
                    else
                    {
                        string laText = string.Empty;
                        string allText = string.Empty;
                        string txt = printout.Text;
                        Font fCo = printout.ContentFont;
                        // A positive TextWidth replaces the measured input with that many spaces
                        // in a new 9 pt 宋体 font.
                        if (printout.TextWidth > 0)
                        {// 此字段的存在应该是为了保证每次打分辨率切换虚线一直占满打印纸宽度
                            txt = "".PadLeft(printout.TextWidth);
                            fCo = new Font("宋体", 9);
                        }
                        // The advance is measured on the string GetStringByByteCount returns, not
                        // on the text that was drawn.
                        laText = txt.GetStringByByteCount("-");
                        left += e.Graphics.MeasureString(laText, fCo).Width;
                        // Only the font created above is disposed; the label's own font stays
                        // usable.
                        if (fCo != printout.ContentFont)
                        {
                            fCo.Dispose();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 打印函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="PrintPageEventArgs"></param>
        private void PrintPageEventHandlerNew(object obj, PrintPageEventArgs e)
        {
            // On a printer, display units are hundredths of an inch, the same unit as
            // PrintableArea, so its width can be used directly below.
            e.Graphics.PageUnit = GraphicsUnit.Display;
            float linesPerTop = (float)(e.MarginBounds.Y + 5);
            float left = (float)(e.MarginBounds.X); // 基准点

            foreach (PrintOutContentLable printout in m_listPrint)
            {
                if (printout.IsImage)
                {
                    PrintDocument doc = obj as PrintDocument;
                    float topMargin = e.Graphics.DpiX / 100 * e.PageSettings.HardMarginX; // 上边距
                    int imageHeight = (int)((e.Graphics.DpiX / 25.4) * 25);// 本身上传图片最大为25mm
                    int imageWidth = imageHeight * printout.ImageWidthRate / 100;
                    int imageHeight2 = imageHeight * printout.ImageHeightRate / 100;
                    int rectWidth = (int)(e.Graphics.DpiX - e.PageSettings.HardMarginX * 2 - topMargin);
                    Rectangle rect = new Rectangle(((rectWidth - imageWidth) / 2), (int)linesPerTop, imageWidth, imageHeight2);
                    Image image = printout.Image;

                    if (printout.Image == null)
                    {
                        // Without an Image, Text is loaded as an image file.
                        image = Image.FromFile(printout.Text);
                    }
                    float width = doc.PrinterSettings.DefaultPageSettings.PrintableArea.Width;
                    // Size comes from the printable width and keeps the picture's aspect ratio:
                    // width 300 at 50% gives 150; a 400 x 200 picture at 50% height gives 300 *
                    // 200 / 400 * 50 / 100 = 75; left is (300 - 150) / 2 = 75.
                    int imageWidth1 = (int)(width * printout.ImageWidthRate / 100.0);
                    int imageHeight1 = ((int)width) * image.Height / image.Width * printout.ImageHeightRate / 100;
                    rectWidth = (int)(width - imageWidth1) / 2;
                    int rectHeight = (int)linesPerTop;
                    rect = new Rectangle(rectWidth, rectHeight, imageWidth1, imageHeight1);
                    e.Graphics.DrawImage(image, rect);
                    linesPerTop += rect.Height;
                    // As in the older handler, an Image supplied on the label is disposed after
                    // drawing.
                    image.Dispose();
                }
                else
                {
                    e.Graphics.DrawString(printout.Text, printout.ContentFont, Brushes.Black, (float)(left), linesPerTop);
                    if (printout.IsOneLine)
                    {
                        linesPerTop += e.Graphics.MeasureString(printout.Text, printout.ContentFont).Height;
                        left = (float)(e.MarginBounds.X);
                    }
                    else
                    {
                        string laText = string.Empty;
                        string txt = printout.Text;
                        Font fCo = printout.ContentFont;
                        if (printout.TextWidth > 0)
                        {// 此字段的存在应该是为了保证每次打分辨率切换虚线一直占满打印纸宽度
                            txt = "".PadLeft(printout.TextWidth);
                            fCo = new Font("宋体", 9);
                        }
                        laText = txt.GetStringByByteCount("-");
                        left += e.Graphics.MeasureString(laText, fCo).Width;
                        if (fCo != printout.ContentFont)
                        {
                            fCo.Dispose();
                        }
                    }                                        
                }
            }
        }

        /// <summary>
        /// 选择打印机分辨率
        /// </summary>
        /// <param name="printerResolutions"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private  PrinterResolution SelectResolution(PrinterSettings.PrinterResolutionCollection printerResolutions, int x, int y)
        {
            // Returns null for a missing collection, a size below 1 or no exact X and Y match; the
            // caller then keeps the default.
            if (printerResolutions == null)
            {
                return null;
            }
            if (x < 1 || y < 1)
            {
                return null;
            }
            for (int i = 0; i < printerResolutions.Count; i++)
            {
                PrinterResolution printerResolution = printerResolutions[i];
                if (printerResolution.X == x && printerResolution.Y == y)
                {
                    return printerResolution;
                }
            }
            return null;
        }
    }
}
