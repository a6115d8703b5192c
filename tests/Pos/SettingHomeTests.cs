using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Home;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's settings home: its tiles stand on the first page, and a click on a tile reaches the
    /// handler the settings screen hangs on AfterItemClick, with the tile as sender.
    /// </summary>
    public class SettingHomeTests
    {
        [Fact]
        public void ClickOnATileReachesAfterItemClick()
        {
            using (var home = new FrmHome())
            {
                object clicked = null;
                home.AfterItemClick = (s, e) => clicked = s;
                home.Show();

                var tiles = home.Controls.OfType<ButtonItem>().ToList();
                Assert.Equal(12, tiles.Count(t => t.Visible));
                ButtonItem cashBox = tiles.Single(t => t.Name == "btnCashBox");

                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(cashBox.customPanel, new object[] { EventArgs.Empty });

                Assert.Same(cashBox, clicked);
            }
        }
    }
}
