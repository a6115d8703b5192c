using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    public class PrintAndSocketTests
    {
        /// <summary>Runs the print job against a printer listening on 127.0.0.1 and returns what it received.</summary>
        private static byte[] PrintToListener(Action<PrinterDriver> job, int bytesOfLine)
        {
            return ReceiveOnLoopback(port =>
            {
                ChannelInitParam init = new ChannelInitParam() { PrinterType = PrinterTypeEnum.TCP, Ip = "127.0.0.1", Port = port };
                PrinterDriver driver = new PrinterDriver(init, bytesOfLine);
                driver.OpenPrinter();
                job(driver);
                driver.ClosePrinter();
            });
        }

        /// <summary>Hands the print job the port of a printer listening on 127.0.0.1 and returns what it received.</summary>
        private static byte[] ReceiveOnLoopback(Action<int> print)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<byte[]> received = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (MemoryStream ms = new MemoryStream())
                {
                    // Under Mono the driver's Disconnect(true) may leave the connection open, so
                    // two idle seconds also end the ticket.
                    client.ReceiveTimeout = 2000;
                    try { client.GetStream().CopyTo(ms); } catch (IOException) { }
                    return ms.ToArray();
                }
            });
            print(port);
            Assert.True(received.Wait(10000));
            listener.Stop();
            return received.Result;
        }

        private static int IndexOf(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < part.Length && data[i + j] == part[j]) j++;
                if (j == part.Length) return i;
            }
            return -1;
        }

        [Fact]
        public void PrinterDriverPrintsATicketToASocketPrinter()
        {
            byte[] data = PrintToListener(d =>
            {
                d.Print("Table 8", newLine: true);
                d.Print("合计 12.50", newLine: true);
                d.CutPaper();
            }, 32);
            int title = IndexOf(data, Encoding.ASCII.GetBytes("Table 8"));
            int total = IndexOf(data, Encoding.GetEncoding("GB2312").GetBytes("合计 12.50"));
            int cut = IndexOf(data, new byte[] { 0x1B, 0x69 });
            Assert.True(title >= 0 && total > title && cut > total);
        }

        [Fact]
        public void MellaFenDriverPrintsColumnsPaddedToTheirWidthsOnASocketPrinter()
        {
            byte[] data = ReceiveOnLoopback(port =>
            {
                ChannelInitParam init = new ChannelInitParam() { PrinterType = PrinterTypeEnum.TCP, Ip = "127.0.0.1", Port = port };
                MellaFen.Client.PrintDriver.PrinterDriver driver = new MellaFen.Client.PrintDriver.PrinterDriver(init, 32);
                driver.OpenPrinter();
                driver.ColumnPrint("Tea", columnWidth: 20, layout: -1);
                driver.ColumnPrint("12.50", columnWidth: 12, layout: 1, newLine: true);
                driver.ClosePrinter();
            });
            Assert.Contains("Tea" + new string(' ', 24) + "12.50", Encoding.ASCII.GetString(data));
        }

        [Fact]
        public void LongTextWrapsAtTheLineWidth()
        {
            byte[] data = PrintToListener(d => d.Print("ABCDEFGHIJ"), 8);
            string text = Encoding.ASCII.GetString(data);
            Assert.Contains("ABCDEFGH", text);
            Assert.True(text.IndexOf("IJ") > text.IndexOf("ABCDEFGH") + 8, "the rest goes on a new line");
            Assert.DoesNotContain("ABCDEFGHI", text);
        }

        [Fact]
        public void DoubleWidthTextTakesTwiceItsBytesOfTheLine()
        {
            // "ABC" at double width fills 6 of 8 bytes, so only "DE" still fits on that line.
            byte[] data = PrintToListener(d => { d.Print("ABC", fontWith: 2); d.Print("DEF"); }, 8);
            string text = Encoding.ASCII.GetString(data);
            Assert.Contains("DE", text);
            Assert.DoesNotContain("DEF", text);
        }

        [Fact]
        public void ZmqRequestDeliversAMessageToTheListeningProcess()
        {
            int port;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            List<string> got = new List<string>();
            ManualResetEventSlim arrived = new ManualResetEventSlim();
            ZMQResponse response = new ZMQResponse();
            response.MessageProcessAction = m => { lock (got) got.Add(m); arrived.Set(); };
            Assert.True(response.StartListening(port));
            ZMQRequest request = new ZMQRequest();
            try
            {
                Assert.True(request.Connect("127.0.0.1", port));
                Assert.True(request.SendMessage("sync:t_item"));
                Assert.True(arrived.Wait(5000));
                lock (got) Assert.Equal(new[] { "sync:t_item" }, got);
            }
            finally
            {
                request.Close();
                response.StopListening();
            }
        }
    }
}
