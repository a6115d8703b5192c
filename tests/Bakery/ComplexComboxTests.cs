using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Win.Controls.ComplexCombox;
using Xunit;
using ComplexCombox = EVMETOR.Renbenor.ExControls.ComplexCombox.ComplexCombox;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 032's ComplexCombox, the look-up box of the back-office sheets: a filter class named by
    /// DataFilterClass lists candidates for the typed text and finds a target by its key.
    /// </summary>
    public class ComplexComboxTests
    {
        public class Branch
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }

        public class BranchListFilter : IDataFilter
        {
            private static readonly List<Branch> Branches = new List<Branch>
            {
                new Branch { Code = "B01", Name = "Hall" },
                new Branch { Code = "B02", Name = "Terrace" },
                new Branch { Code = "B03", Name = "Tower" }
            };

            public IList FilterData(string condition)
            {
                return Branches.Where(b => b.Name.StartsWith(condition) || b.Code.StartsWith(condition)).ToList();
            }

            public object FindTargetByKey(object value)
            {
                return Branches.FirstOrDefault(b => b.Code.Equals(value));
            }
        }

        private static ComplexCombox NewCombo(Form form)
        {
            var combo = new ComplexCombox
            {
                DataFilterClass = typeof(BranchListFilter).FullName,
                DisplayMember = "Name",
                ValueMember = "Code",
                BindingName = "branch_no",
                CanOpenPopupPanel = true
            };
            form.Controls.Add(combo);
            form.Show();
            return combo;
        }

        private static void Key(TextBox box, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void ValueFindsTheTargetThroughTheFilterAndShowsItsName()
        {
            using (var form = new Form())
            {
                ComplexCombox combo = NewCombo(form);
                object changed = null;
                combo.TargetChanging += (s, a) => changed = a.Target;

                combo.Value = "B02  ";

                Assert.Equal("Terrace", combo.Text);
                Assert.Equal("B02", combo.Value);
                Assert.Same(combo.Target, changed);
            }
        }

        [Fact]
        public void TypedTextListsTheMatchesAndEnterPicksTheCurrentOne()
        {
            using (var form = new Form())
            {
                ComplexCombox combo = NewCombo(form);
                combo.Mapping = new Dictionary<string, string> { { "编码", "Code" }, { "名称", "Name" } };
                TextBox box = combo.Controls.OfType<TextBox>().Single();

                combo.Text = "T";

                PopupControlHost host = Application.OpenForms.OfType<PopupControlHost>().Single(h => h.Visible);
                DataGridView grid = host.Controls.OfType<DataGridView>().Single();
                Assert.Equal(new[] { "编码", "名称" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new[] { "Terrace", "Tower" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Branch)r.DataBoundItem).Name));

                Key(box, Keys.Up);
                Key(box, Keys.Enter);

                Assert.Equal("B02", combo.Value);
                Assert.Equal("Terrace", combo.Text);
                Assert.False(host.Visible);
                host.Dispose();
            }
        }

        [Fact]
        public void ASpaceTypedInTheSearchTextStays()
        {
            using (var form = new Form())
            {
                ComplexCombox combo = NewCombo(form);
                TextBox box = combo.Controls.OfType<TextBox>().Single();

                box.Text = "To";
                box.Text = "To ";

                Assert.Equal("To ", combo.Text);
                Key(box, Keys.Escape);
            }
        }
    }
}
