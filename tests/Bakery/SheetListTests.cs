using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Every sheet list of the shipped menu (frmsheet rows, TransNo=kind), opened as the main
    /// window opens it: 新建 opens the sheet form of the list's kind (FrmSheet + kind), which
    /// writes the trans_no the list queries.
    /// </summary>
    public class SheetListTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public SheetListTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Runs the action, closing every message box it shows; returns their texts.</summary>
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
                    shown += "[" + (text != null ? text.GetValue(f) : f.GetType().Name) + "]";
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void EverySheetListOfTheMenuOpensANewSheetOfItsKind()
        {
            FieldInfo kindField = typeof(FrmSheetList).GetField("_transNo", BindingFlags.Instance | BindingFlags.NonPublic);
            // The flow diagrams name the module a list stands in (UCFlowForMivotor gives Mivotor).
            string[] flows = new[] { "" }.Concat(typeof(FrmMainEx).Assembly.GetTypes()
                .Where(t => t.Name.StartsWith("UCFlowFor")).Select(t => t.Name.Replace("UCFlowFor", ""))).Distinct().ToArray();
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
                var before = tabs.TabPages.Cast<TabPage>().ToList();
                var rows = menu.Values.Where(m => string.Equals(m.FuncFrm, "frmsheet", StringComparison.OrdinalIgnoreCase)
                    && m.FuncParam != null && m.FuncParam.StartsWith("TransNo=") && m.FuncParam.Length > "TransNo=".Length).ToList();
                Assert.True(rows.Count >= 20, string.Join(",", rows.Select(r => r.FuncParam)));
                string failed = string.Empty;
                // An exception of a form's load (raised in the message loop) is written down as the
                // kind's failure, not left to the toolkit.
                string raised = string.Empty;
                System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
                Application.ThreadException += onError;
                try
                {
                    foreach (FuncMode row in rows)
                    {
                        raised = string.Empty;
                        string kind = row.FuncParam.Substring("TransNo=".Length);
                        var transNo = (SheetTransNo)Enum.Parse(typeof(SheetTransNo), kind);
                        string shown = string.Empty;
                        FrmSheetList list = null;
                        foreach (string flow in flows)
                        {
                            shown += CloseDialogs(() => NewStoreTests.Call(main, "OpenFunction", row, flow));
                            list = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheetList>()).FirstOrDefault();
                            if (list != null) break;
                        }
                        FrmSheet sheet = null;
                        if (list != null)
                        {
                            try { shown += CloseDialogs(() => NewStoreTests.Call(list, "tlMain_NewSheet", null, EventArgs.Empty)); }
                            catch (TargetInvocationException e) { shown += e.InnerException.ToString(); }
                            sheet = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheet>()).FirstOrDefault();
                        }
                        if (raised != string.Empty || list == null || (SheetTransNo)kindField.GetValue(list) != transNo || sheet == null || sheet.GetType().Name != "FrmSheet" + kind || sheet.TransNo != transNo)
                            failed += row.FuncId + " " + kind + ": " + (list == null ? "no list" : sheet == null ? "no sheet" : sheet.GetType().Name + " " + sheet.TransNo) + " " + shown + raised + "\n";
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
                }
                finally { Application.ThreadException -= onError; }
                Assert.True(failed == string.Empty, failed);
            });
        }
    }
}
