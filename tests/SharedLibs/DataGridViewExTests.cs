using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    public class DataGridViewExTests
    {
        public class Dish
        {
            public string Name { get; set; }
            public string Status { get; set; }
            public Dish Parent { get; set; }
            public List<Dish> Children { get; set; }
        }

        private class Grid : DataGridViewEx
        {
            public void Press(int _row, int _col)
            {
                OnCellMouseDown(new DataGridViewCellMouseEventArgs(_col, _row, 2, 2, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0)));
            }
        }

        private static Grid NewGrid(Form _form)
        {
            Grid dg = new Grid { Size = new Size(200, 105), AutoGenerateColumns = false, AllowUserToAddRows = false, ColumnHeadersVisible = false, RowHeadersVisible = false };
            dg.RowTemplate.Height = 20;
            dg.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name" });
            _form.Controls.Add(dg);
            _form.Show();
            return dg;
        }

        private static List<Dish> Dishes(int _count)
        {
            List<Dish> list = new List<Dish>();
            for (int i = 0; i < _count; i++) list.Add(new Dish { Name = "D" + i });
            return list;
        }

        [Fact]
        public void BoundRowsPageByWholeScreens()
        {
            using (Form form = new Form())
            {
                Grid dg = NewGrid(form);
                dg.SetBindSource(Dishes(12));
                Assert.Equal(12, dg.Rows.Count);
                Assert.False(dg.IsCanPageUp());
                Assert.True(dg.IsCanPageDown());

                dg.PageDown();
                Assert.Equal(5, dg.FirstDisplayedScrollingRowIndex);
                dg.FixPageDown(10);
                Assert.False(dg.IsCanPageDown());
                dg.PageUp();
                Assert.True(dg.IsCanPageUp());

                dg.RemoveItem(0);
                dg.AddItem(new Dish { Name = "new" });
                List<Dish> data = dg.GetDataList<Dish>();
                Assert.Equal(12, data.Count);
                Assert.Equal("D1", data[0].Name);
                Assert.Equal("new", dg.Rows[11].Cells[0].Value);
            }
        }

        [Fact]
        public void DisabledCellIsNotChosenAndIsPaintedWithItsTip()
        {
            using (Form form = new Form())
            {
                Grid dg = NewGrid(form);
                dg.ListViewItemParameters.Height = 20;
                dg.SetListViewSource(Dishes(5), 1);
                List<object> pressed = new List<object>();
                dg.AfterCellMouseDownClick += (s, e, b) => pressed.Add(dg.CurrentCell.Value);
                dg.SetCellEnable(dg.Rows[2].Cells[0], false, "售罄");

                dg.Press(2, 0);
                Assert.Empty(pressed);
                dg.Press(3, 0);
                Assert.Equal(new object[] { dg.Rows[3].Cells[0].Value }, pressed);
                Assert.Equal("售罄", dg.Rows[2].Cells[0].ToolTipText);

                dg.DisableBackColor = Color.FromArgb(255, 200, 0, 0);
                using (Bitmap bmp = new Bitmap(dg.Width, dg.Height))
                {
                    dg.DrawToBitmap(bmp, new Rectangle(Point.Empty, dg.Size));
                    Rectangle disabled = dg.GetCellDisplayRectangle(0, 2, false);
                    Color c = bmp.GetPixel(disabled.Right - 3, disabled.Top + 3);
                    Assert.True(c.R > 150 && c.G < 100, c.ToString());
                }
            }
        }

        [Fact]
        public void CentredCellIconAndTextAreCentredTogether()
        {
            using (Form form = new Form())
            using (Bitmap icon = new Bitmap(16, 16))
            {
                Grid dg = NewGrid(form);
                dg.Columns[0].Width = 40;
                dg.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", Width = 150 });
                dg.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                using (Graphics g = Graphics.FromImage(icon)) g.Clear(Color.Red);
                dg.Rows.Add("a", "12");
                dg.Rows.Add("b", "12");
                dg.Rows[1].Cells[1].SetIcon(icon);
                using (Bitmap bmp = new Bitmap(dg.Width, dg.Height))
                {
                    dg.DrawToBitmap(bmp, new Rectangle(Point.Empty, dg.Size));
                    Rectangle cell = dg.GetCellDisplayRectangle(1, 1, false);
                    int iconLeft = -1, textRight = -1;
                    for (int x = cell.Left; x < cell.Right; x++)
                        for (int y = cell.Top; y < cell.Bottom; y++)
                        {
                            Color c = bmp.GetPixel(x, y);
                            if (c.R > 200 && c.G < 60 && c.B < 60) { if (iconLeft < 0) iconLeft = x; }
                            else if (c.R < 128 && c.G < 128 && c.B < 128) textRight = x;
                        }
                    Assert.True(iconLeft >= 0 && textRight > iconLeft, iconLeft + " " + textRight);
                    Assert.InRange((iconLeft - cell.Left) - (cell.Right - 1 - textRight), -8, 8);
                }
            }
        }

        [Fact]
        public void PressOnTheTreeColumnCollapsesTheChildRows()
        {
            using (Form form = new Form())
            {
                Grid dg = NewGrid(form);
                Dish set = new Dish { Name = "Set", Status = "open", Children = new List<Dish>() };
                List<Dish> rows = new List<Dish> { set };
                for (int i = 0; i < 2; i++)
                {
                    Dish child = new Dish { Name = "Part" + i, Parent = set };
                    set.Children.Add(child);
                    rows.Add(child);
                }
                rows.Add(new Dish { Name = "Tea" });
                dg.TreeConfig = new ListTreeViewConfig { EcIconPropertyName = "Name", StatusPropertyName = "Status", ChildListName = "Children", ParentPropertyName = "Parent", CollapsedValue = "shut", ExpandedValue = "open" };
                int after = 0;
                dg.AfterEc = (s, e) => after++;
                dg.SetBindSource(rows);

                dg.Press(0, 0);
                Assert.True(dg.GetRowEcStatus(0));
                Assert.False(dg.Rows[1].Visible);
                Assert.False(dg.Rows[2].Visible);
                Assert.True(dg.Rows[3].Visible);

                dg.Press(0, 0);
                Assert.Equal("open", set.Status);
                Assert.True(dg.Rows[1].Visible && dg.Rows[2].Visible);
                Assert.Equal(2, after);
            }
        }

        [Fact]
        public void CheckBoxListKeepsOneItemCheckedInSingleMode()
        {
            using (Form form = new Form())
            {
                CheckBoxListEx list = new CheckBoxListEx { Size = new Size(300, 60), DisplayMember = "Name", IsOnlySelectOne = true };
                form.Controls.Add(list);
                form.Show();
                list.DataSource = Dishes(3);
                list.Create();
                Assert.Equal(3, list.Items.Count);

                list.Items[1].Checked = true;
                list.Items[2].Checked = true;
                Assert.Equal(new[] { "D2" }, list.GetCheckedItems<Dish>().ConvertAll(d => d.Name));
                Assert.Equal("D2", list.GetText());
            }
        }

        [Fact]
        public void CheckBoxListWithoutDataStaysVisible()
        {
            using (Form form = new Form())
            {
                CheckBoxListEx list = new CheckBoxListEx { Size = new Size(300, 60), DisplayMember = "Name" };
                form.Controls.Add(list);
                form.Show();
                list.Create();
                Assert.True(list.Visible);
            }
        }

        [Fact]
        public void PickerCalendarReturnsTheClickedDay()
        {
            using (Form form = new Form())
            {
                DateTimePickerEx picker = new DateTimePickerEx { Format = "yyyy-MM-dd HH:mm", Size = new Size(160, 28) };
                form.Controls.Add(picker);
                form.Show();
                picker.InitFace();
                picker.Value = new DateTime(2026, 3, 10, 9, 30, 0);
                typeof(DateTimePickerEx).GetMethod("icon_click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(picker, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Form calendar = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "CalendarEx");
                Assert.True(calendar.Visible);

                // March 2026 starts on a Sunday: the third week row's Wednesday is the 18th.
                MouseEventArgs day = new MouseEventArgs(MouseButtons.Left, 1, 3 * 34 + 5, 30 + 26 * 3 + 5, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(calendar, new object[] { day });
                Assert.Equal(new DateTime(2026, 3, 18, 9, 30, 0), picker.Value);
                Assert.False(calendar.Visible);
                calendar.Dispose();
            }
        }

        [Fact]
        public void ReadOnlyPickerShowsItsValueOnTheTwentyFourHourClock()
        {
            using (Form form = new Form())
            {
                DateTimePickerEx picker = new DateTimePickerEx { ReadOnly = true, Size = new Size(200, 28), Value = new DateTime(2026, 3, 10, 15, 30, 0) };
                form.Controls.Add(picker);
                form.Show();
                picker.InitFace();
                TextBox box = picker.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<TextBox>().Single();
                Assert.Equal("2026-03-10 15:30:00", box.Text);
            }
        }
    }
}
