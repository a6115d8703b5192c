using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.RichSelect;
using Xunit;

namespace Enterprise.Tests.WinControls
{
    /// <summary>
    /// The three-pane picker of Microsoft.WinControls (010): filter blocks on the left, a list and the collected rows on the right.
    /// </summary>
    public class RichSelectTests
    {
        public class Item
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }

        private static void Press(Control _pane, string _buttonText)
        {
            Button button = AllControls(_pane).OfType<Button>().Single(b => b.Text == _buttonText);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void AddMovesCheckedRowsToTheCheckedListAndRemoveEnablesThemAgain()
        {
            using (Form form = new Form { Width = 900, Height = 600 })
            {
                RichSelect picker = new RichSelect { Dock = DockStyle.Fill };
                form.Controls.Add(picker);
                form.Show();
                List<Item> items = new List<Item> { new Item { Code = "1", Name = "Tea" }, new Item { Code = "2", Name = "Rice" }, new Item { Code = "3", Name = "Soup" } };
                picker.List.Grid.SetBindSource(items);
                picker.List.Grid.Rows[0].Cells["colChecked"].Value = true;
                picker.List.Grid.Rows[2].Cells["colChecked"].Value = true;

                Press(picker.List, "添加");

                Assert.Equal(new object[] { items[0], items[2] }, picker.CheckedList.Grid.GetDataList<object>());
                Assert.False(picker.List.Grid.GetRowEnable(0));
                Assert.True(picker.List.Grid.GetRowEnable(1));
                Assert.False(picker.List.Grid.GetRowEnable(2));
                Assert.Empty(picker.List.Grid.GetCheckedList<object>(true, false));

                picker.CheckedList.Grid.Rows[0].Cells["colChecked"].Value = true;
                Press(picker.CheckedList, "移除");

                Assert.Equal(new object[] { items[2] }, picker.CheckedList.Grid.GetDataList<object>());
                Assert.True(picker.List.Grid.GetRowEnable(0));
                Assert.False(picker.List.Grid.GetRowEnable(2));
            }
        }

        [Fact]
        public void NavigatorFilterHoldsTheCheckedOptionsOfEachBlock()
        {
            using (Form form = new Form { Width = 900, Height = 600 })
            {
                RichSelect picker = new RichSelect { Dock = DockStyle.Fill };
                form.Controls.Add(picker);
                form.Show();
                BlockConfig cfg = new BlockConfig { BlockType = BlockType.Option, Title = "Kind", DisplayMember = "Name" };
                List<Item> kinds = new List<Item> { new Item { Code = "A", Name = "Drinks" }, new Item { Code = "B", Name = "Dishes" } };
                picker.Navigator.AddBlock(cfg, kinds);

                Assert.Empty((List<BlockFilterData>)picker.GetFilter());
                CheckBox option = AllControls(picker.Navigator).OfType<CheckBox>().Single(c => c.Text == "Dishes");
                option.Checked = true;

                BlockFilterData filter = Assert.Single((List<BlockFilterData>)picker.GetFilter());
                Assert.Same(cfg, filter.Config);
                Assert.Equal(new object[] { kinds[1] }, filter.CheckedList);
            }
        }

        private static IEnumerable<Control> AllControls(Control _parent)
        {
            foreach (Control child in _parent.Controls)
            {
                yield return child;
                foreach (Control c in AllControls(child)) yield return c;
            }
        }
    }
}
