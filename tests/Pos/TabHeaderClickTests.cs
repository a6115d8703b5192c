using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WinControls.Default.TabHeader;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// The tab header as the first-run role dialog uses it (主收银/副收银): a click on a bar's label
    /// is passed on to the bar, which becomes the current one and raises ItemClick.
    /// </summary>
    public class TabHeaderClickTests
    {
        [Fact]
        public void ClickOnBarLabelSelectsBarAndRaisesItemClick()
        {
            using (var frm = new Form())
            {
                var thc = new TabHeaderControl { Width = 300, Height = 44 };
                thc.Items.Add(new TabHeaderData { Text = "主收银" });
                thc.Items.Add(new TabHeaderData { Text = "副收银" });
                string clicked = null;
                thc.ItemClick += (s, e) => clicked = ((TabHeaderBar)s).Text;
                frm.Controls.Add(thc);
                frm.Show();
                thc.SetCurrentItem(1, false);

                var bar = Descendants(thc).OfType<TabHeaderBar>().First(b => b.Text == "主收银");
                var label = bar.Controls.OfType<Label>().First();
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { System.EventArgs.Empty });

                Assert.Equal("主收银", clicked);
                Assert.Equal("主收银", thc.CurBar.Text);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control _c)
        {
            foreach (Control child in _c.Controls)
            {
                yield return child;
                foreach (var d in Descendants(child))
                    yield return d;
            }
        }
    }
}
