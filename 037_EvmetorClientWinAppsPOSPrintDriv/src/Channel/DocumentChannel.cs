/*
 * Prints a list of text and image labels on one page of a named Windows printer through
 * PrintDocument. PrintOut copies the list into m_listPrint, may set a paper size, and starts
 * printing; the PrintPage handler then reads that field. It stacks images down the page and, at
 * the first non-image label, draws every non-empty text label in the list, each wrapped by
 * character count to fit the page width. TopMargin and LeftMargin are in millimetres and only move
 * the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    /// <summary>
    /// Doucument输出类
    /// </summary>
    public class DocumentChannel
    {
        /// <summary>
        /// Margins in millimetres, converted to device pixels when text is drawn; both default to
        /// zero.
        /// </summary>
        int m_topmargin = 0;
        int m_leftmargin = 0;
        /// <summary>
        /// Private copy of the list being printed, written by PrintOut before Print and read by the
        /// page handler; it still holds the last list after printing ends.
        /// </summary>
        List<PrintOutContentLable> m_listPrint;

        /// <summary>
        /// 上边距
        /// </summary>
        public int TopMargin
        {
            set { this.m_topmargin = value; }
            get { return this.m_topmargin; }
        }

        /// <summary>
        /// 左边距
        /// </summary>
        public int LeftMargin
        {
            set { this.m_leftmargin = value; }
            get { return this.m_leftmargin; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public  DocumentChannel()
	    {

	    }

        /// <summary>
        /// 打印方法
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="listPrint"></param>
        public void PrintOut(string printerName, List<PrintOutContentLable> listPrint, string size = "")
        {
            // A missing printer name or a null or empty list prints nothing and logs nothing.
            if (string.IsNullOrEmpty(printerName) || listPrint == null || listPrint.Count == 0) return;

            try
            {
                // Round-trips the list through JSON so the handler draws from its own label
                // objects, not the caller's.
                m_listPrint = JsonConvert.DeserializeObject<List<PrintOutContentLable>>(JsonConvert.SerializeObject(listPrint));
                using (PrintDocument pdoc = new PrintDocument
                {
                    DocumentName = "DocumentChannel",
                    OriginAtMargins = false
                })
                {
                pdoc.PrinterSettings.PrinterName = printerName;
                // StandardPrintController prints without showing a progress dialog.
                pdoc.PrintController = new StandardPrintController();
                pdoc.PrintPage += PrintPageEventHandler;
                // size is width X height in millimetres with an uppercase X: "80X60" gives width
                // 80 / 25.4 * 100 = 314 and height 236, the hundredths of an inch PaperSize
                // expects.
                if (!string.IsNullOrEmpty(size))
                {
                    int height = (int)(Convert.ToDouble(size.Split('X')[1]) / 25.4f * 100);
                    int width = (int)(Convert.ToDouble(size.Split('X')[0]) / 25.4f * 100);
                    pdoc.DefaultPageSettings.PaperSize = new PaperSize(size, width, height);
                }
                pdoc.Print();
                }
            }
            catch (InvalidPrinterException ex)
            {
                // Failures are logged together with the serialized list and not rethrown, so the
                // caller gets no sign that printing failed.
                GLog.Instance.WriteLog("打印输出异常，error from DocumentChannelNew.PrintOut():" + ex.Message, GLogEnum.Error);
                GLog.Instance.WriteLog("打印异常内容:" + JsonConvert.SerializeObject(listPrint), GLogEnum.Error);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("打印输出异常，error from DocumentChannelNew.PrintOut():" + ex.Message, GLogEnum.Error);
                GLog.Instance.WriteLog("打印异常内容:" + JsonConvert.SerializeObject(listPrint), GLogEnum.Error);
            }
        }

        private void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            if (m_listPrint == null)
            {
                return;
            }

            // imageTop is the running y position in the pixel units set below; it starts 5 below
            // the top margin, and images are placed there one after another.
            float imageTop = (float)(e.MarginBounds.Y + 5);
            // Set at the first non-image label so the text block, which already draws all text
            // labels, is not drawn again for later ones.
            bool textPrinted = false;
            foreach (PrintOutContentLable printout in m_listPrint)
            {
                if (printout.IsImage)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    float topMargin = e.Graphics.DpiX / 100 * e.PageSettings.HardMarginX;
                    int left = (int)((e.Graphics.DpiX / 100 * e.PageSettings.PrintableArea.Width / 2) - topMargin);
                    Image image = Image.FromFile(printout.Text);
                    int waresWidth = (int)e.Graphics.VisibleClipBounds.Width;
                    // Example: a 576-wide clip area at 50% gives 288 wide; a 400 x 200 picture
                    // then gets 576 * 200 / 400 * 50 / 100 = 144 high, and left becomes (576 -
                    // 288) / 2 = 144 to centre it.
                    int imageWidth = waresWidth * printout.ImageWidthRate / 100;
                    int imageHeight = waresWidth * image.Height / image.Width * printout.ImageHeightRate / 100;
                    left = (waresWidth - imageWidth) / 2;
                    Rectangle rect = new Rectangle(left, (int)imageTop, imageWidth, imageHeight);
                    e.Graphics.DrawImage(image, rect);
                    imageTop += rect.Height;
                    image.Dispose();
                }
                else if (!textPrinted)
                {
                    textPrinted = true;
                    StringFormat sf = new StringFormat();
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    sf.Alignment = StringAlignment.Near;

                    Graphics g = e.Graphics;
                    g.PageUnit = GraphicsUnit.Pixel;
                    // Millimetres to pixels: at 203 dpi a 5 mm margin is 203 / 25.4 * 5, about 40
                    // pixels.
                    float leftMargin = g.DpiX / 25.4f * this.LeftMargin;
                    float topMargin = g.DpiX / 25.4f * this.TopMargin;

                    // Usable width in pixels: the printable area, in hundredths of an inch, times
                    // dpi / 100, minus the left margin.
                    int pageWidth = (int)(g.DpiX / 100 * e.PageSettings.PrintableArea.Width - leftMargin);

                    // Text starts below any image drawn before it.
                    float linesPerTop = imageTop > e.MarginBounds.Y + 5 ? imageTop : topMargin;
                    foreach (PrintOutContentLable label in m_listPrint)
                    {
                        string laText = label.Text;
                        if (label.IsImage || string.IsNullOrEmpty(laText))
                        {
                            continue;
                        }
                        // The whole string is measured once; its height is reused as the line step
                        // for every wrapped piece.
                        SizeF sizeF = g.MeasureString(laText, label.ContentFont);
                        int laLens = laText.Length;
                        // Characters per line assume even character widths: 40 characters
                        // measuring 400 px on a 300 px page give 40 / 400 * 300 = 30, so the text
                        // prints as 30 and then 10 characters.
                        int startLength = (int)(laText.Length / sizeF.Width * pageWidth); // 每行起始的字符数量
                        if (startLength >= laLens) // 当第一行判断后发现字符已经小于起始数量显示，则将起始数量改为总长度
                        {
                            startLength = laLens;
                        }
                        do
                        {
                            if (startLength >= laLens) // 先判断是否大于总长度，如果大于则直接打印
                            {
                                startLength = laLens;
                            }
                            string subLabel = laText.Substring(0, startLength);
                            laText = laText.Substring(startLength, laText.Length - startLength);
                            laLens = laText.Length; // 新的字符长度
                            g.DrawString(subLabel, label.ContentFont, Brushes.Black, new PointF(leftMargin, linesPerTop), sf);
                            linesPerTop += sizeF.Height;
                        }while (laLens != 0);
                    }
                    // Leaves imageTop below the text, so images after the first text label are
                    // drawn under the text block.
                    imageTop = Math.Max(imageTop, linesPerTop);
                }
            }
        }
    }
}
