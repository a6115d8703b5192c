using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Pos;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// The till's screen (057 Pos.FrmMain) on a 1024x768 screen: its item panel gets the room the
    /// layout gives it, and the touch grid that FrmMain_Load builds there (InitTouchScreenForItem)
    /// holds item buttons, the last one being "next page".
    /// </summary>
    public class TillScreenTests
    {
        [Fact]
        public void ItemPanelHoldsTheTouchGrid()
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            using (var form = new FrmMain { WindowState = FormWindowState.Normal, ClientSize = new Size(1024, 768) })
            {
                form.CreateControl();
                form.PerformLayout();
                var items = (Control)typeof(FrmMain).GetField("plItem", flags).GetValue(form);
                Assert.True((bool)typeof(FrmMain).GetMethod("InitTouchScreenForItem", flags).Invoke(form, null));
                Assert.True(items.Controls.Count > 1);
                Assert.Equal("Item&NextPage", items.Controls[items.Controls.Count - 1].Tag);
            }
        }
    }
}
