/*
 * Draws command lists onto pages of a Windows printer through PrintDocument. PrinterData stores
 * the list, resets the cursor and starts a job. PrintDocument then raises PrintPage repeatedly,
 * and each call renders the next run of commands, up to the next "初始化打印机", with
 * DrawFontSheet.CreateSheet. OpenPort must run before PrinterData so the printer name is set and
 * the handler attached. ClosePort detaches the handler and disposes the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class DriverUtil : IDev
    {
        private System.Drawing.Printing.PrintDocument printDocumenter = null;
        private List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> 打印指令 = null;
        /// <summary>
        /// StandardPrintController prints without the progress dialog that PrintDocument shows by
        /// default.
        /// </summary>
        private System.Drawing.Printing.PrintController printController = new StandardPrintController();
        private string mPrinterName = null;

        public DriverUtil(string PrinterName)
        {
            printDocumenter = new PrintDocument();
            printDocumenter.PrintController = printController;

            mPrinterName = PrinterName;
            printDocumenter.EndPrint += new PrintEventHandler(printDocumenter_EndPrint);
        }

        /// <summary>
        /// Drops the stored list when the job ends. The last page has already reset currentIdex to
        /// 0.
        /// </summary>
        void printDocumenter_EndPrint(object sender, PrintEventArgs e)
        {
            打印指令 = null;
        }
        List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> page指令 = new List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands>();
        private int currentIdex = 0;

        /// <summary>
        /// Uses the same cut rule as DriverPrinter.Print, giving one page per run from currentIdex.
        /// HasMorePages must be computed before the cursor is reset to 0, or the final page would
        /// never be recognised as last.
        /// </summary>
        private void printDocumenter_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
           page指令.Clear();
            bool isfirst = false;
            for (int i = currentIdex; i < 打印指令.Count; i++)
            {
                if (打印指令[i].Command == "初始化打印机" && isfirst) break;
               
                page指令.Add(打印指令[currentIdex]);
                isfirst = true;
                currentIdex++;
            }

            
            EVMETOR.Client.Common.KitchenPrintClass.DrawFontSheet.CreateSheet(page指令, e.Graphics);
            e.HasMorePages = !(currentIdex == 打印指令.Count);
          
            currentIdex = currentIdex != 打印指令.Count ? currentIdex : 0;
        }



        public void OpenPort()
        {

            printDocumenter.PrinterSettings.PrinterName = mPrinterName;
            printDocumenter.DefaultPageSettings.Landscape = false;
            // Removing the handler before adding it keeps it attached once even when OpenPort is
            // called repeatedly. Otherwise each page would be drawn once per attachment.
            printDocumenter.PrintPage -= this.printDocumenter_PrintPage;
            printDocumenter.PrintPage += this.printDocumenter_PrintPage;

        }

        public void ClosePort()
        {
            printDocumenter.PrintPage -= this.printDocumenter_PrintPage;
            printDocumenter.PrinterSettings.PrinterName = null;
            printDocumenter.Dispose();
        }

        /// <summary>
        /// Raw bytes play no part in driver printing. The method sends nothing and returns 1.
        /// </summary>
        public int WriteData(byte[] msg)
        {
            return 1;
        }

        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            throw new NotSupportedException();
        }


        public string DevName
        {
            get
            {
                return mPrinterName;
            }
        }

        public void PrinterData(List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> 打印指令)
        {
            this.打印指令 = 打印指令;
            currentIdex = 0;
            // A new GUID gives each job its own document name. With StandardPrintController, Print
            // runs every PrintPage call before it returns.
            printDocumenter.DocumentName = Guid.NewGuid().ToString();
            printDocumenter.Print();
        }
        
    }
}
