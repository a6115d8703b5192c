using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ViceController;
using ViceDisplay;
using Xunit;

namespace Enterprise.Tests.Display
{
    /// <summary>
    /// The customer display's job: the till sends a sale list through .NET Remoting IPC and the
    /// hidden FrmMain hands it to the display form.
    /// </summary>
    public class ViceDisplayIpcTests
    {
        private static bool Pump(Func<bool> done, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void Sale_list_sent_by_the_till_is_shown_on_the_display()
        {
            Process me = Process.GetCurrentProcess();
            Assert.True(StartParam.Parse(new[] { "HBPOSEV9", "", "001", "001", "01", "1001", me.Id.ToString(), me.ProcessName }));
            FrmMain main = new FrmMain();
            main.Show();
            try
            {
                ViceManager till = ViceManager.GetViceManager();
                Assert.True(till.Connect(me.Id, 5000));
                Assert.True(till.ShowVice());
                DisplayManager display = DisplayManager.GetDisplayManager();
                Assert.True(Pump(() => display.Display != null && display.Display.IsLoaded, 10000));
                Assert.Equal(ViceProcessStatus.SHOW, till.ViceFromStatus);

                till.SendSellListData(new System.Collections.Generic.List<SellListData>
                {
                    new SellListData { ItemNo = "6901", ItemName = "牛奶", ItemQty = "2", ItemPrice = "3.50", ItemAmt = "7.00" },
                    new SellListData { ItemNo = "6902", ItemName = "面包", ItemNameAffix = "赠", ItemQty = "1", ItemPrice = "0.00", ItemAmt = "0.00" }
                }, "3", "7.00", "", 1);

                Assert.True(Pump(() => display.Display.ShownRows().Length == 2, 10000));
                string[][] rows = display.Display.ShownRows();
                Assert.Equal(new[] { "1", "6901", "牛奶", "2", "3.50", "7.00" }, rows[0]);
                Assert.Equal("面包(赠)", rows[1][2]);
                Assert.Contains("合计：7.00", display.Display.TotalText);
            }
            finally
            {
                DisplayManager.GetDisplayManager().CloseVice();
                main.Dispose();
            }
        }
    }
}
