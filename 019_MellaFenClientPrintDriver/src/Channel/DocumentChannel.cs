/*
 * Prints a list of image and text entries on one page of a named Windows printer through
 * PrintDocument. PrintOut copies the entries into m_listPrint, can set a paper size given in
 * millimetres, and then starts printing. The PrintPage handler reads that copy while Print runs.
 * It draws each image as a centred square and draws all text entries together in one block,
 * wrapped to the printable width. TopMargin and LeftMargin are in millimetres, apply only to the
 * text block, and must be set before PrintOut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Text;
using Newtonsoft.Json;

namespace MellaFen.Client.PrintDriver.Channel
{
    /// <summary>
    /// 使用System.Drawing.Printing.PrintDocument打印文档 支持上边距，左边距设置
    /// </summary>
    public class DocumentChannel
    {
        // 上边距默认为0
        private int m_topmargin;
        /// <summary>
        /// Top margin of the text block in millimetres. The page handler converts it with DpiX /
        /// 25.4, so 5 mm at 203 dpi is about 40 pixels.
        /// </summary>
        public int TopMargin
        {
            get { return m_topmargin; }
            set { m_topmargin = value; }
        }
        // 左边距默认为0
        private int m_leftmargin;

        /// <summary>
        /// Left margin in millimetres. Text is drawn this far in, and the usable line width shrinks
        /// by the same amount.
        /// </summary>
        public int LeftMargin
        {
            get { return m_leftmargin; }
            set { m_leftmargin = value; }
        }
        /// <summary>
        /// Copy of the entries passed to PrintOut. PrintPageEventHandler runs during Print and
        /// reads the entries from this field.
        /// </summary>
        private List<PrintOutContentLable> m_listPrint;
        public DocumentChannel()
        {

        }
        /// <summary>
        /// 文档打印
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="listPrint"></param>
        /// <param name="size">打印纸张尺寸(单位mm) 例如 50X40</param>
        public void PrintOut(string printerName, List<PrintOutContentLable> listPrint, string size = "")
        {
            if (string.IsNullOrEmpty(printerName) || listPrint == null || listPrint.Count == 0)
            {
                return;
            }

            // The JSON round trip builds new entry objects, so later changes to the caller's list
            // or items do not reach the drawing.
            m_listPrint = JsonConvert.DeserializeObject<List<PrintOutContentLable>>(JsonConvert.SerializeObject(listPrint));
            // Any exception from setup or printing, such as an unknown printer name or a bad size
            // string, is caught, and the call returns without reporting it.
            try
            {
                using (PrintDocument docPrint = new PrintDocument())
                {
                docPrint.DocumentName = "DocumentChannel";
                docPrint.OriginAtMargins = false;
                docPrint.PrinterSettings.PrinterName = printerName;
                // StandardPrintController sends the job without the progress dialog that
                // PrintDocument shows by default in Windows Forms.
                docPrint.PrintController = new StandardPrintController();
                docPrint.PrintPage += new PrintPageEventHandler(PrintPageEventHandler);
                // size has the form "widthXheight" in millimetres and is split on an upper-case X.
                // PaperSize takes hundredths of an inch, so "50X40" gives 50 / 25.4 * 100 = 196
                // wide and 157 high after truncation.
                if(!string.IsNullOrEmpty(size))
                {
                    int h = (int)(Convert.ToDouble(size.Split('X')[1]) / 25.4f * 100);
                    int w = (int)(Convert.ToDouble(size.Split('X')[0]) / 25.4f * 100);
                    docPrint.DefaultPageSettings.PaperSize = new PaperSize(size, w, h);
                }
                // The handler never sets HasMorePages, so exactly one page is printed and anything
                // below it is not printed.
                docPrint.Print();
                }
            }
            catch (InvalidPrinterException)
            {
            }
            catch (Exception)
            {
            }
        }
        void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            List<PrintOutContentLable> printContent = m_listPrint;
            if (printContent == null)
            {
                return;
            }
            // h tracks the next free vertical position. It starts 5 units below the top margin
            // bound and grows as images and text are placed.
            float h = e.MarginBounds.Y+5;
            bool textPrinted = false;
            foreach (PrintOutContentLable item in printContent)
            {
                if (item.IsImage)//打印图片 传入图片的路径
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    float curLX = e.Graphics.DpiX / 100.0f * e.PageSettings.HardMarginX;
                    // Each image is a square 25 mm wide in device pixels, e.g. 203 / 25.4 * 25 =
                    // 199 pixels at 203 dpi. LX is the centre of the printable width minus the
                    // hard left margin in pixels.
                    int width = (int)(e.Graphics.DpiX / 25.4 * 25);
                    int LX = (int)(e.Graphics.DpiX / 100.0f * e.PageSettings.PrintableArea.Width / 2.0 - curLX);
                    Rectangle rectImg = new Rectangle(LX-width/2, (int)h, width,width);
                    // item.Text holds the image file path, and the Image is disposed right after
                    // drawing.
                    using (Image image = Image.FromFile(item.Text))
                    {
                        e.Graphics.DrawImage(image, rectImg);
                    }
                    h += width;
                }
                else if (!textPrinted)
                {
                    // The first text entry starts one block that draws every non-image entry in
                    // list order. The flag stops later text entries from drawing the block again,
                    // so text is not interleaved with images.
                    textPrinted = true;
                    StringFormat strFormat = new StringFormat();
                    strFormat.FormatFlags = StringFormatFlags.NoWrap;
                    strFormat.Alignment = StringAlignment.Near;
                    Graphics g = e.Graphics;
                    g.PageUnit = GraphicsUnit.Pixel;
                    float curLX = g.DpiX / 25.4f * LeftMargin;
                    float curTY = g.DpiX / 25.4f * TopMargin;
                    // Line width in pixels is the printable width, in hundredths of an inch, times
                    // DpiX / 100, minus the left margin.
                    int MAXWidth = (int)(g.DpiX / 100.0f * e.PageSettings.PrintableArea.Width - curLX);
                    float CharWidth = g.DpiY / 100.0f;
                    // Text starts below any image drawn before it.
                    float curPos = h > e.MarginBounds.Y + 5 ? h : curTY;
                    foreach (PrintOutContentLable content in printContent)
                    {
                        string tempReaman = content.Text;
                        if (!content.IsImage && !string.IsNullOrEmpty(tempReaman))
                        {
                            SizeF height = g.MeasureString(tempReaman, content.ContentFont);
                            int charLength = tempReaman.Length;
                            // Characters per line are estimated in proportion to the measured
                            // width. For example, 40 characters measuring 800 pixels with MAXWidth
                            // 400 give 20 per line, and a string that fits is printed whole.
                            int printlength = (int)((tempReaman.Length) / height.Width * MAXWidth);
                            if (printlength >= charLength)
                            {
                                printlength = charLength;
                            }
                            // Each pass cuts off up to printlength characters, draws them at the
                            // left margin, and moves down by the height of the whole measured
                            // string.
                            do
                            {
                                if (printlength >= charLength)
                                {
                                    printlength = charLength;
                                }
                                string printit = tempReaman.Substring(0, printlength);
                                tempReaman = tempReaman.Substring(printlength, tempReaman.Length - printlength);
                                charLength = tempReaman.Length;
                                g.DrawString(printit, content.ContentFont, Brushes.Black, new PointF(curLX, curPos), strFormat);
                                curPos = curPos + height.Height;
                            } while (charLength != 0);
                        }
                    }
                    // The text block raises h, so any image listed after the text is drawn below
                    // it.
                    h = Math.Max(h, curPos);
                }

            }
        }
    }
}
