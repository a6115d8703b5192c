using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 010's grid and popup as the sale screens use them: the cart's list is rebuilt under a
    /// suspended binding and shown once it resumes; a popup set to Center sits centred under its
    /// control.
    /// </summary>
    public class SaleOrderGridTests
    {
        public class Item { public string ItemName { get; set; } }

        [Fact]
        public void CartRebuiltUnderSuspendedBindingShowsOnResume()
        {
            using (var frm = new Form())
            {
                var grid = new DataGridViewEx { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                frm.Controls.Add(grid);
                frm.Show();
                var bind = new BindingSource { DataSource = new List<Item> { new Item { ItemName = "宫保鸡丁" } } };
                grid.DataSource = bind;

                grid.SuspendNewBinding();
                bind.Clear();
                bind.Add(new Item { ItemName = "麻婆豆腐" });
                bind.Add(new Item { ItemName = "鱼香肉丝" });
                bind.Add(new Item { ItemName = "回锅肉" });
                grid.ResetNewVisibleRange(grid.Height, 0, false, true);
                Assert.Equal(1, grid.Rows.Count);

                grid.ResumeBinding(true);
                Assert.Equal(3, grid.Rows.Count);
                Assert.False(grid.IsSuspending);
            }
        }

        [Fact]
        public void CenteredPopupSitsUnderTheMiddleOfItsControl()
        {
            using (var frm = new Form { Size = new Size(400, 300) })
            using (var popup = new Form { FormBorderStyle = FormBorderStyle.None, Size = new Size(40, 30) })
            {
                var button = new Button { Location = new Point(100, 50), Size = new Size(100, 30) };
                frm.Controls.Add(button);
                frm.Show();
                PopupFormPositionInfo info = UIAssistor.GetPopupFormPositionInfo(button, popup, FormHorizontalAlign.Center, FormVerticalAlign.Top);
                Assert.Equal(frm.PointToScreen(new Point(130, 81)), info.Point);
            }
        }
    }
}
