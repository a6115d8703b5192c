using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.TabHeader;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    public class WinControlsTests
    {
        [Fact]
        public void TabHeaderSelectsTheTabByTextAndReportsTheClick()
        {
            using (Form form = new Form())
            {
                TabHeaderControl tabs = new TabHeaderControl();
                tabs.Size = new Size(300, 40);
                form.Controls.Add(tabs);
                form.Show();
                foreach (string state in new[] { "Free", "Busy", "Booked" })
                {
                    tabs.Items.Add(new TabHeaderData() { Name = state, Text = state, Tag = state });
                }
                tabs.Create();
                List<object> clicked = new List<object>();
                tabs.ItemClick += (s, e) => clicked.Add(((TabHeaderBar)s).Data);

                tabs.SetCurrentItem("Busy", true);
                Assert.Equal(3, tabs.Bars.Count);
                Assert.Equal("Busy", ((TabHeaderData)tabs.CurBar.Data).Tag);
                Assert.Single(clicked);

                tabs.SetCurrentItem(7, true);
                Assert.Single(clicked);
            }
        }

        [Fact]
        public void CircleTipIsDrawnInTheGivenColours()
        {
            using (Bitmap tip = (Bitmap)IconProvider.GetCircleTip(10, 1, Color.Red, Color.Red, Color.White, new Font(FontFamily.GenericSansSerif, 8), "", false, 0, 0))
            {
                Assert.Equal(21, tip.Width);
                Assert.Equal(Color.Red.ToArgb(), tip.GetPixel(10, 10).ToArgb());
                Assert.Equal(0, tip.GetPixel(0, 0).A);
            }
        }
    }
}
