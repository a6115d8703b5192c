using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.ExControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DropDownIcon;
using Microsoft.WinControls.Default.KeyBoard;
using Microsoft.WinControls.Default.MenuBars;
using Microsoft.WinControls.Default.Numeric;
using Microsoft.WinControls.Default.PictureBrowser;
using Microsoft.WinControls.Default.ScrollNavigate;
using Xunit;

namespace Enterprise.Tests.WinControls
{
    /// <summary>
    /// The controls of Microsoft.WinControls (010+021+022) and EVMETOR.ExControls (053) as the tills use them.
    /// </summary>
    public class WinControlsJobTests
    {
        private static void Click(Control _control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_control, new object[] { EventArgs.Empty });
        }

        private static Label Key(Control _keyboard, string _labelName)
        {
            return (Label)_keyboard.Controls.Find(_labelName, true).Single();
        }

        private class Area
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void ScrollNavigatorSelectsTheItemByValueAndReportsIt()
        {
            using (Form form = new Form())
            {
                ScrollNavigatorEx navigator = new ScrollNavigatorEx { Size = new Size(400, 40), FaceStyle = NavigateScrollStyle.Round, SelectItemRadius = 6, ItemSpace = 4 };
                form.Controls.Add(navigator);
                form.Show();
                navigator.DisplayMember = "Name";
                navigator.ValueMember = "Code";
                navigator.DataSource = new List<Area> { new Area { Code = "A", Name = "Hall" }, new Area { Code = "B", Name = "Terrace" }, new Area { Code = "C", Name = "Room" } };
                navigator.Create();
                List<object> selected = new List<object>();
                navigator.AfterSelect += (s, e) => selected.Add(((ScrollItemBase)s).Data);

                navigator.SetCurrentItem("B", true);

                ScrollItemBase current = navigator.GetCurrentItem();
                Assert.Equal("Terrace", current.Text);
                Assert.IsType<ScrollItemRound>(current);
                Assert.Equal("B", ((Area)Assert.Single(selected)).Code);
                Assert.True(current.Width > 2 * current.ItemSpace);
            }
        }

        [Fact]
        public void MoneyKeyboardAddsTheQuickAmountAndClearEmptiesTheBox()
        {
            using (Form form = new Form())
            {
                NumericUpDownUC amount = new NumericUpDownUC();
                amount.NumericBox.Maximum = 10000;
                KeyBoardMoney keyboard = new KeyBoardMoney { LinkControl = amount };
                form.Controls.Add(amount);
                form.Controls.Add(keyboard);
                form.Show();

                Click(Key(keyboard, "km50"));
                Click(Key(keyboard, "km50"));
                Click(Key(keyboard, "km20"));
                Assert.Equal(120m, amount.Value);

                Click(Key(keyboard, "kclear"));
                Assert.Equal(0m, amount.Value);
            }
        }

        [Fact]
        public void DropDownIconShowsItsPopupUnlessTheHandlerRefusesAndHidesItOnTheNextClick()
        {
            using (Form form = new Form())
            using (FlatPopupBase popup = new FlatPopupBase { Size = new Size(200, 150) })
            {
                DropDownIconEx icon = new DropDownIconEx { Size = new Size(36, 32), PopupForm = popup, Tag = "orders" };
                form.Controls.Add(icon);
                form.Show();
                List<object> asked = new List<object>();
                bool refuse = true;
                icon.BeforeShowDialog = (f, data) => { asked.Add(data); return refuse; };

                Click(icon);
                Assert.False(popup.Visible);

                refuse = false;
                Click(icon);
                Assert.True(popup.Visible);
                Assert.Equal(new object[] { "orders", "orders" }, asked.ToArray());
                Assert.Same(icon, icon.PopupExtensionData.LinkControl);
                Assert.Equal(200, icon.PopupExtensionData.Width);

                Click(icon);
                Assert.False(popup.Visible);
            }
        }

        /// <summary>A click on an icon's caption in the menu bar reaches the bar's IconClick.</summary>
        [Fact]
        public void MenuBarReportsAClickOnAnIconsCaption()
        {
            using (Form form = new Form { Size = new Size(400, 120) })
            {
                MenuIcon icon = new MenuIcon { Caption = "Orders" };
                MenuBar bar = new MenuBar { Dock = DockStyle.Fill };
                bar.Items.Add(icon);
                List<object> clicked = new List<object>();
                bar.IconClick = (s, e) => clicked.Add(s);
                form.Controls.Add(bar);
                form.Show();

                Enterprise.Tests.Pos.TillModuleSession.Click(icon.Controls.Find("lblText", false).Single());

                Assert.Equal(new object[] { icon }, clicked.ToArray());
            }
        }

        [Fact]
        public void ButtonBadgeShowsTheCountOverTheCornerAndHidesAtZero()
        {
            using (Form form = new Form())
            {
                ButtonEx button = new ButtonEx { Location = new Point(50, 50), Size = new Size(80, 40) };
                form.Controls.Add(button);
                form.Show();

                button.Tip.Count = 3;
                LabelCircle badge = form.Controls.OfType<LabelCircle>().Single();
                Assert.True(badge.Visible);
                Assert.Equal("3", badge.Text);
                Assert.Equal(50 + 80 - button.Tip.Radius, badge.Left);

                button.Tip.Count = 0;
                Assert.False(badge.Visible);
            }
        }

        [Fact]
        public void WaitBarCoversTheFormOfTheControlUntilHidden()
        {
            using (Form form = new Form { Size = new Size(400, 300) })
            {
                Panel inner = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(inner);
                form.Show();

                inner.ShowWaitBar();
                Assert.Single(form.Controls.Find("__WaitBar", false));
                Assert.Equal(Cursors.WaitCursor, form.Cursor);

                inner.HideWaitBar();
                Assert.Empty(form.Controls.Find("__WaitBar", false));
                Assert.Equal(Cursors.Default, form.Cursor);
            }
        }

        [Fact]
        public void GridSortsAllPagesThroughThePagingEventUnlessSortingIsDisabled()
        {
            using (Form form = new Form())
            {
                DataGridViewEx grid = new DataGridViewEx { AllowPaging = true, PageSortMode = PageSortMode.AllPage };
                grid.Columns.Add("item_no", "Item");
                form.Controls.Add(grid);
                form.Show();
                int pages = 0;
                grid.PagingEvent += e => pages++;

                grid.Sort(grid.Columns[0], ListSortDirection.Descending);
                Assert.Equal(1, pages);
                Assert.Equal("item_no", grid.SortName);
                Assert.Equal("desc", grid.Direction);

                grid.PageSortMode = PageSortMode.Disabled;
                grid.Sort(grid.Columns[0], ListSortDirection.Ascending);
                Assert.Equal(1, pages);
                Assert.Equal("desc", grid.Direction);
            }
        }

        [Fact]
        public void PictureBrowserShowsEachBoundPictureAndNamesTheMissingFile()
        {
            using (Form form = new Form())
            using (Bitmap bitmap = new Bitmap(3, 2))
            {
                System.Data.DataTable table = new System.Data.DataTable();
                table.Columns.Add("img", typeof(object));
                table.Rows.Add(GraphicsTool.GetBytes(bitmap));
                table.Rows.Add("no-such-picture.png");
                PictureBrowser browser = new PictureBrowser { DataSource = table, ImageMember = "img" };
                form.Controls.Add(browser);
                form.Show();

                browser.Create();

                List<ImageInstanceData> images = browser.GetImageList();
                Assert.Equal(2, images.Count);
                Assert.Equal(new Size(3, 2), images[0].Image.Size);
                Assert.Null(images[1].Image);
                Assert.Equal("文件丢失！", images[1].ErrMessage);
            }
        }

        [Fact]
        public void TimeFilterPanelHandsOnTheChosenRangeAndClearResetsItToMidnight()
        {
            using (Form form = new Form())
            {
                Microsoft.WinControls.Default.DataGrid.TimeSpan panel = new Microsoft.WinControls.Default.DataGrid.TimeSpan();
                form.Controls.Add(panel);
                form.Show();
                Microsoft.WinControls.Default.DataGrid.DateTimeSpan confirmed = null;
                panel.AfterConfirm += (s, e) => confirmed = (Microsoft.WinControls.Default.DataGrid.DateTimeSpan)((Control)s).Tag;

                Click(panel.Controls.Find("btnCancel", true).Single());
                Click(panel.Controls.Find("btnConfirm", true).Single());

                Assert.NotNull(confirmed);
                Assert.Equal(DateTime.Today, confirmed.From);
                Assert.Equal(DateTime.Today, confirmed.To);
            }
        }
            private class CartLine
        {
            public decimal Qty { get; set; }
        }

        [Fact]
        public void ListItemPlusButtonRaisesTheQuantityAndSavesItIntoTheRow()
        {
            using (Form form = new Form())
            {
                Microsoft.WinControls.Default.ListView.DefaultViewItem item = new Microsoft.WinControls.Default.ListView.DefaultViewItem { Size = new Size(300, 60) };
                item.ItemConfig.ContentItems.Add(new Microsoft.WinControls.Default.ListView.ContentItemConfig
                {
                    ItemType = Microsoft.WinControls.Default.ListView.ContentItemType.Numeric_Add_Sub,
                    DisplayMember = "Qty",
                    Width = 120,
                    Height = 35,
                    NumericConfig = new Microsoft.WinControls.Default.ListView.NumericConfig { MinValue = 0, MaxValue = 2 },
                });
                CartLine line = new CartLine { Qty = 1 };
                item.Data = line;
                List<object> changed = new List<object>();
                item.ValueChanged += (s, e) => changed.Add(s);
                form.Controls.Add(item);
                form.Show();
                item.Refresh();
                Application.DoEvents();

                NumericUpDownUC box = (NumericUpDownUC)item.Controls.Find("numeric0", false).Single();
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                Action press = () => mouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.Width - 3, box.Height / 2, 0) });
                press();
                Assert.Equal(2m, line.Qty);
                Assert.Same(box, changed.Last());
                press();
                Assert.Equal(2m, line.Qty);
                mouseDown.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 3, box.Height / 2, 0) });
                Assert.Equal(1m, line.Qty);
            }
        }

        [Fact]
        public void ListItemShowsAQuantityOutsideItsRangeAtTheBoundNearestZero()
        {
            string raised = string.Empty;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
            Application.ThreadException += onError;
            try
            {
                using (Form form = new Form())
                {
                    Microsoft.WinControls.Default.ListView.DefaultViewItem item = new Microsoft.WinControls.Default.ListView.DefaultViewItem { Size = new Size(300, 60) };
                    item.ItemConfig.ContentItems.Add(new Microsoft.WinControls.Default.ListView.ContentItemConfig
                    {
                        ItemType = Microsoft.WinControls.Default.ListView.ContentItemType.Numeric_Add_Sub,
                        DisplayMember = "Qty",
                        Width = 120,
                        Height = 35,
                        NumericConfig = new Microsoft.WinControls.Default.ListView.NumericConfig { MinValue = 1, MaxValue = 10 },
                    });
                    item.Data = new CartLine { Qty = 15 };
                    form.Controls.Add(item);
                    form.Show();
                    item.Refresh();
                    Application.DoEvents();

                    Assert.Equal(string.Empty, raised);
                    Assert.Equal(1m, ((NumericUpDownUC)item.Controls.Find("numeric0", false).Single()).Value);
                }
            }
            finally { Application.ThreadException -= onError; }
        }

        [Fact]
        public void TreeSimpleModelShowsEveryChildOfTheRootOnTop()
        {
            using (Form form = new Form())
            {
                EVMETOR.ExControls.TreeViewEx tree = new EVMETOR.ExControls.TreeViewEx();
                form.Controls.Add(tree);
                form.Show();
                tree.newRoot();
                tree.Nodes.Remove(tree.Root);
                foreach (string name in new[] { "日报", "月报", "年报" })
                {
                    tree.Root.Nodes.Add(new TreeNode(name));
                }
                tree.Nodes.Add(tree.Root);

                tree.ChangToSimpleModel();

                Assert.Equal(new[] { "日报", "月报", "年报" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Empty(tree.Root.Nodes);
            }
        }

        [Fact]
        public void TreeFillByLevelLengthLeavesOutARowWithoutACode()
        {
            using (Form form = new Form())
            {
                EVMETOR.Win.Controls.TreeViewEx tree = new EVMETOR.Win.Controls.TreeViewEx { DispalyNo = false };
                form.Controls.Add(tree);
                form.Show();
                tree.newRoot();
                System.Data.DataTable table = new System.Data.DataTable();
                table.Columns.Add("cls_no");
                table.Columns.Add("cls_name");
                table.Rows.Add("01", "面包");
                table.Rows.Add("0101", "吐司");
                table.Rows.Add("", "未分类");
                table.Rows.Add("02", "蛋糕");

                tree.TreeNodeFill(table, "商品类别", "cls_no", "cls_name", 2);

                Assert.Equal(new[] { "面包", "蛋糕" }, tree.Root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal("吐司", tree.Root.Nodes[0].Nodes[0].Text);
            }
        }
    }
}
