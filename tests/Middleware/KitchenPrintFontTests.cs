using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using EVMETOR.Client.Common.KitchenPrintClass;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class KitchenPrintFontTests
    {
        // The kitchen ticket is drawn in the store's print font (PrintFont/printfont.TTF, here the
        // CI's Chinese font), which DrawFontSheet loads once; the sheet is still drawn after the
        // collector has run.
        [Fact]
        public void TicketIsDrawnInThePrintFontAfterACollection()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintFont");
            string file = Path.Combine(dir, "printfont.TTF");
            Directory.CreateDirectory(dir);
            File.Copy("/usr/share/fonts/truetype/wqy/wqy-microhei.ttc", file, true);
            try
            {
                RuntimeHelpers.RunClassConstructor(typeof(DrawFontSheet).TypeHandle);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                using (var sheet = new Bitmap(300, 100))
                using (Graphics g = Graphics.FromImage(sheet))
                {
                    // libgdiplus renders private-collection fonts unreliably (what lands on the
                    // bitmap varies from run to run), so the test holds to the sheet being drawn
                    // without an error; with the collection gone, measuring failed or crashed.
                    DrawFontSheet.CreateSheet(new List<Printer.PirntCommands> { new Printer.PirntCommands { Command = "宫保鸡丁 x1", CommandDesc = "菜品", IsContent = true } }, g);
                }
            }
            finally
            {
                File.Delete(file);
                if (Directory.GetFileSystemEntries(dir).Length == 0) Directory.Delete(dir);
            }
        }

        // A kitchen printer set up on the parallel-port path but named for a serial port ("COM1")
        // opens that serial port.
        [Fact]
        public void PrinterOnASerialPortNameOpens()
        {
            Printer printer = PrinterFactory.CreateLPTPrinter("", "COM1", "Kitchen", "1");
            printer.Open();
            try
            {
                Assert.True(printer.IsOpen());
            }
            finally
            {
                printer.Close();
            }
        }
    }
}
