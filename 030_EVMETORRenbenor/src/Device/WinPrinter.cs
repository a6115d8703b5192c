/*
 * Prints a list of t_pos_printer_out lines on a named Windows printer. PrintOut checks its
 * arguments, keeps the list in _listPrint and runs a PrintDocument, whose PrintPage handler passes
 * the margin origin and that list to PrintOrShowContent. PrintOrShowContent can also draw onto any
 * other Graphics. Text lines are drawn top-down from a running y position. When
 * PrintInfo.WhoCallPrint is "结算", head and foot logos are drawn around the text and the marker is
 * then cleared. Printing errors are shown in a message box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EVMETOR.Renbenor.Common.Device;
using System.Drawing.Printing;
using EVMETOR.Hardware.Printer;
using EVMETOR.Hardware.Printer.Driver;

namespace EVMETOR.Renbenor.Device
{
    public class WinPrinter
    {
        #region PrintOut

        /// <summary>
        /// Set by PrintOut just before printing and read by the PrintPage handler, whose event
        /// arguments carry no list.
        /// </summary>
        private List<t_pos_printer_out> _listPrint;

        /// <summary>
        /// HasMorePages is never set, so the whole list goes on a single page. With the zero
        /// margins from PrintOut, drawing starts at the page origin.
        /// </summary>
        private void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            PrintOrShowContent(e.Graphics, e.MarginBounds.X, e.MarginBounds.Y, _listPrint);
        }

       

        public void PrintOrShowContent(System.Drawing.Graphics gr, float x, float y, List<t_pos_printer_out> listPrint)
        {
            float  _lineTop = y;
            #region 打印Logo
           
            if (!string.IsNullOrEmpty(PrintInfo.WhoCallPrint) && PrintInfo.WhoCallPrint == "结算")
            {
                if (PrintInfo.IsPrnHeadLogo && !string.IsNullOrEmpty(PrintInfo.HeadLogoPath) && System.IO.File.Exists(PrintInfo.HeadLogoPath))
                {
                    string imgPath = PrintInfo.HeadLogoPath;
                    Image image = Image.FromFile(imgPath);
                    gr.DrawImage(image, x, y);
                    // Text starts 4 units below the logo. For example, an image 120 high drawn at
                    // y 0 puts the first line at 124.
                    _lineTop = y + image.Height + 4;
                    image.Dispose();
                }
            }
            #endregion

            #region 按行打印文字

            foreach (t_pos_printer_out item in listPrint)
            {
                // BigFont lines use 1.25 times GWinFont.FontSize, so a size of 10 becomes 12.5.
                // Each line moves _lineTop down by its own font's height.
                double iFontSize = GWinFont.FontSize * (item.BigFont ? 1.25 : 1);
                float fFontSize = (float)iFontSize;
                using (System.Drawing.Font font = new System.Drawing.Font(GWinFont.FontName, fFontSize, System.Drawing.FontStyle.Regular))
                {
                    gr.DrawString(item.Text, font, System.Drawing.Brushes.Black, x, _lineTop);
                    _lineTop += font.GetHeight();
                }
            }

            #region  打印小票尾部
            if (!string.IsNullOrEmpty(PrintInfo.WhoCallPrint) && PrintInfo.WhoCallPrint == "结算")
            {
                if ( PrintInfo.IsPrnFootLogo && !string.IsNullOrEmpty(PrintInfo.FootLogoPath) && System.IO.File.Exists(PrintInfo.FootLogoPath))
                {
                    _lineTop += 4;
                    string imgPath = PrintInfo.FootLogoPath;
                    Image image = Image.FromFile(imgPath);
                    gr.DrawImage(image, x, _lineTop);
                    image.Dispose();
                }
                // The marker is cleared only in this branch, so logos are drawn for a single
                // settlement print and the marker must be set again for the next one.
                PrintInfo.WhoCallPrint = string.Empty;
            }

            #endregion

            #endregion
        }

        /// <summary>
        /// A null or empty list, or an empty printer name, returns without printing or showing any
        /// message.
        /// </summary>
        public void PrintOut(string printerName, List<t_pos_printer_out> listPrint)
        {
            if (listPrint == null)
            {
                return;
            }

            if (listPrint.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(printerName))
            {
                return;
            }

            //1.初始化打印机属性

            _listPrint = listPrint;

            //2.执行打印

            try
            {
                System.Windows.Forms.PrintDialog pDialog = new System.Windows.Forms.PrintDialog();
                PrintDocument pDoc = new PrintDocument();
                pDoc.DocumentName = "POS小票";
                pDoc.PrinterSettings.PrinterName = printerName;
                pDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                // StandardPrintController prints without the progress dialog that the default
                // controller shows.
                pDoc.PrintController = new StandardPrintController();
                pDoc.PrintPage += new PrintPageEventHandler(PrintPageEventHandler);
                pDialog.Document = pDoc;
                pDoc.Print();
            }
            catch (InvalidPrinterException ipe)
            {

                System.Windows.Forms.MessageBox.Show(ipe.Message, GlobalVar.AppTitle);
                return;
            }
            catch (Exception e)
            {
                // Print runs the PrintPage handler synchronously, so errors raised there, such as
                // an unreadable logo file, also end up here.
                System.Windows.Forms.MessageBox.Show(e.Message, GlobalVar.AppTitle);
                return;
            }
        }
        #endregion
    }
}
