using System.Collections.Generic;
using Microsoft.WinControls.Default.SelectControl;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 010's search drop-down that the sell-off item search fills: a scanned code with one match
    /// takes that item at once; typed text only lists the matches.
    /// </summary>
    public class DropDownListScanTests
    {
        public class Item { public string ItemName { get; set; } }

        [Fact]
        public void ScannedSingleMatchIsTaken()
        {
            using (var frm = new FrmDropDownListOne())
            {
                frm.Show();
                object taken = null;
                frm.AfterConfirm = (s, d) => taken = d;
                var list = new List<Item> { new Item { ItemName = "宫保鸡丁" } };
                frm.ShowData(list, true);
                Assert.Same(list[0], taken);

                taken = null;
                frm.ShowData(list, false);
                Assert.Null(taken);
                Assert.Equal(1, frm.dg.Rows.Count);
            }
        }
    }
}
