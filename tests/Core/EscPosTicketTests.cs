using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using EVMETOR.Hardware.Printer;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class EscPosTicketTests
    {
        private static byte[] Bytes(params int[] values)
        {
            return values.Select(v => (byte)v).ToArray();
        }

        [Fact]
        public void NetworkPrinterReceivesTextBigLinesInTheirCommandAndTheCut()
        {
            var listener = new TcpListener(IPAddress.Loopback, 9100);
            listener.Start();
            Task<byte[]> received = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var ms = new MemoryStream())
                {
                    client.GetStream().CopyTo(ms);
                    return ms.ToArray();
                }
            });
            try
            {
                var setting = new t_sys_pos_printer
                {
                    PrintIPAddress = "127.0.0.1",
                    PrinterHz = "1",
                    PrinterBig = "27,33,48,d,27,33,0",
                    PrinterCut = "29,86,1",
                };
                var printer = new PosPrint();
                string err = null;
                Assert.True(printer.OpenPrinter("EPSON", setting, "TCP", ref err), err);

                printer.PrintOut(new List<PrintString> { new PrintString("Table 8", 1), new PrintString("Total 12.50", 3) });
                printer.ClosePrinter();

                Assert.True(received.Wait(5000));
                byte[] expected = Encoding.Default.GetBytes("Table 8\n")
                    .Concat(Bytes(27, 33, 48)).Concat(Encoding.Default.GetBytes("Total 12.50\n")).Concat(Bytes(27, 33, 0))
                    .Concat(Bytes(29, 86, 1)).ToArray();
                Assert.Equal(expected, received.Result);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void UsbPrinterWithShortPortNameClosesAndReopens()
        {
            var setting = new t_sys_pos_printer { PrinterCut = "29,86,1" };
            var printer = new PosPrint();
            string err = null;
            Assert.True(printer.OpenPrinter("EPSON", setting, "USB001", ref err), err);

            printer.ClosePrinter();
            Assert.True(printer.OpenPrinter("EPSON", setting, "USB001", ref err), err);
            printer.ClosePrinter();
        }
    }
}
