using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.Mft;
using EVMETOR.Renbenor.Model;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Every sheet list of the back office, hosted in a tab of the main window as its menu entry
    /// hosts it: 新增 opens the sheet form of the list's kind (FrmSheet + kind), which writes the
    /// trans_no the list queries.
    /// </summary>
    public class SheetListTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public SheetListTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Runs the action, closing every dialog it opens (message boxes, a load's
        /// exception); returns their texts.</summary>
        private static string CloseDialogs(Action action)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            string shown = string.Empty;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !before.Contains(f)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown += "[" + (text != null ? text.GetValue(f) : f.GetType().Name + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))) + "]";
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void EverySheetListOpensANewSheetOfItsKind()
        {
            FieldInfo kindField = typeof(FrmSheetList).GetField("_transNo", BindingFlags.Instance | BindingFlags.NonPublic);
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
                // FrmSheetListCR stays out: its sheet form stands nowhere in the tree; so does
                // FrmSheetListMM: its sheets come from a stocktake's approval and FrmSheetMM shows one.
                List<FrmSheetList> lists = null;
                string created = CloseDialogs(() => lists = typeof(FrmMainEx).Assembly.GetTypes()
                    .Where(t => t.Name.StartsWith("FrmSheetList") && t.Name != "FrmSheetListCR" && t.Name != "FrmSheetListMM" && typeof(FrmSheetList).IsAssignableFrom(t) && t != typeof(FrmSheetListME))
                    .Select(t => (FrmSheetList)Activator.CreateInstance(t))
                    .Concat(new[] { SheetTransNo.ME, SheetTransNo.MC, SheetTransNo.MK, SheetTransNo.MB, SheetTransNo.RE }.Select(k => new FrmSheetListME(k)))
                    .ToList());
                Assert.True(lists.Count > 20);
                var before = tabs.TabPages.Cast<TabPage>().ToList();
                string failed = string.Empty;
                foreach (FrmSheetList list in lists)
                {
                    var kind = (SheetTransNo)kindField.GetValue(list);
                    var page = new TabPage { Text = list.GetType().Name };
                    list.MenuModel = menu["2106"];
                    list.TopLevel = false;
                    list.Dock = DockStyle.Fill;
                    page.Controls.Add(list);
                    string shown;
                    try
                    {
                        shown = CloseDialogs(() =>
                        {
                            main.AddNewPage(page);
                            list.Visible = true;
                            NewStoreTests.Call(list, "tlMain_NewSheet", null, EventArgs.Empty);
                        });
                    }
                    catch (TargetInvocationException e) { shown = e.InnerException.ToString(); }
                    var sheet = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p) && p != page).SelectMany(p => p.Controls.OfType<FrmSheet>()).FirstOrDefault();
                    if (sheet == null || sheet.GetType().Name != "FrmSheet" + kind || sheet.TransNo != kind)
                        failed += list.GetType().Name + " " + kind + ": " + (sheet == null ? "no sheet" : sheet.GetType().Name + " " + sheet.TransNo) + " " + shown + "\n";
                    CloseDialogs(() =>
                    {
                        tabs.SelectedTab = before[0];
                        foreach (TabPage open in tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).ToList())
                        {
                            tabs.TabPages.Remove(open);
                            foreach (Control c in open.Controls.Cast<Control>().ToList())
                                c.Dispose();
                            open.Dispose();
                        }
                        Application.DoEvents();
                    });
                }
                Assert.True(failed == string.Empty, created + failed);
            });
        }
    }
}
