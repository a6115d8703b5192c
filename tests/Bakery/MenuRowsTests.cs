using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.FormBase;
using EVMETOR.Renbenor.Client.UControl.FlowDiagram;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.DAL.Rpt;
using EVMETOR.Renbenor.Model;
using Xunit;
using Xunit.Abstractions;
using GOper = EVMETOR.Renbenor.Common.Global.GOper;
using GVar = EVMETOR.Renbenor.Common.Global.GVar;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Every row of line A's shipped menu (029 Database/issbakev9.sql) on a new store: the main
    /// window opens it as its tile or its link among the page's other functions does, and each form's query runs (a sheet list's
    /// QueryData; every report of a FrmRpts group through its query method, as FrmRptQuery.GetData
    /// calls it with QueryData's conditions and the grid's paging model). A message box, an exception or a row that opens nothing fails the test.
    /// </summary>
    public class MenuRowsTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly NewStoreDatabaseFixture fixture;
        private readonly ITestOutputHelper output;

        public MenuRowsTests(NewStoreDatabaseFixture fixture, ITestOutputHelper output)
        {
            this.fixture = fixture;
            this.output = output;
        }

        /// <summary>Runs the action; answers each message box it shows (Yes where it asks, recording its
        /// text) and hands each other window it opens to onWindow, then closes that window; those are disposed at the end, with
        /// every other form the action opened (docked ones too, a report group's reports) when disposeOpened.</summary>
        internal static string Watch(Action action, Action<Form> onWindow, Form owner, bool disposeOpened = false)
        {
            string shown = string.Empty;
            var before = Application.OpenForms.Cast<Form>().ToList();
            var seen = new HashSet<Form>(before) { owner };
            var handled = new List<Form>();
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in handled.Where(f => f.Visible).ToList())
                    f.Close();
                // A report form docked in FrmRpts is part of that window, not one of its own.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.TopLevel && !seen.Contains(f)).ToList())
                {
                    seen.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    if (text != null)
                    {
                        shown += "[" + text.GetValue(f) + "]";
                        Button button = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "是");
                        if (button != null) button.PerformClick(); else f.Close();
                        continue;
                    }
                    handled.Add(f);
                    try { onWindow(f); }
                    catch (Exception ex) { shown += "[" + (ex.InnerException ?? ex).Message + "]"; }
                    finally { f.Close(); }
                }
            };
            timer.Start();
            try { action(); }
            finally
            {
                timer.Dispose();
                DisposeForms(handled.Concat(disposeOpened ? Application.OpenForms.Cast<Form>().Except(before) : new Form[0]).Where(f => f != owner && !f.IsDisposed).Distinct().ToArray());
            }
            return shown;
        }

        /// <summary>Disposes the forms and the images their controls show; what they left to finalizers
        /// goes too, while this thread waits.</summary>
        internal static void DisposeForms(params Form[] forms)
        {
            foreach (Form form in forms)
            {
                var images = new List<Image>();
                Images(form, images);
                form.Dispose();
                foreach (Image image in images.Where(i => i != null).Distinct())
                    image.Dispose();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private static void Images(Control control, List<Image> images)
        {
            images.Add(control.BackgroundImage);
            if (control is ButtonBase) images.Add(((ButtonBase)control).Image);
            if (control is Label) images.Add(((Label)control).Image);
            if (control is PictureBox) images.Add(((PictureBox)control).Image);
            if (control is ToolStrip)
                foreach (ToolStripItem item in ((ToolStrip)control).Items)
                    images.AddRange(new[] { item.Image, item.BackgroundImage });
            foreach (Control child in control.Controls)
                Images(child, images);
        }

        /// <summary>Lets the message loop run as it runs between a user's clicks, so that the delayed calls of
        /// the forms' controls (010 UIAssistor's one-shot timers, up to 250 ms) run now and are not left to a later window's loop.</summary>
        private static void Settle()
        {
            var wait = System.Diagnostics.Stopwatch.StartNew();
            while (wait.ElapsedMilliseconds < 300)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Runs a form's query; returns how many queries ran.</summary>
        private static int Query(Form form, List<string> failures, List<string> absent, string where)
        {
            var rpts = form as FrmRpts;
            if (rpts == null)
            {
                MethodInfo query = form.GetType().GetMethod("QueryData", Any, null, Type.EmptyTypes, null);
                if (query == null) return 0;
                query.Invoke(form, null);
                return 1;
            }
            int ran = 0;
            var tree = NewStoreTests.Field<TreeView>(rpts, "trvList");
            foreach (TreeNode node in tree.Nodes[0].Nodes)
            {
                // A report whose form the program does not hold (README names them) is counted apart.
                string name = node.Tag.ToString().Split(',')[0];
                if (form.GetType().Assembly.GetTypes().All(t => t.Name != name))
                {
                    absent.Add(where + " / " + node.Text + " (" + name + ")");
                    continue;
                }
                try
                {
                    Console.WriteLine("  report " + node.Text);
                    tree.SelectedNode = node;
                    var report = (FrmRptQuery)NewStoreTests.Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                    // What QueryData hands its query thread: the conditions with the operator's grants, the paging model of the grid.
                    var condition = (SheetQueryParamsEntity)typeof(FrmRptQuery).GetMethod("GetSqlWhereCondtions", Any).Invoke(report, null);
                    condition.DataGrantBranch = GVar.BranchNo;
                    condition.DataGrantType = GOper.DataGrantType;
                    condition.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
                    condition.ItemClsDataGrant = GOper.ItemClsDataGrant;
                    var model = new PagingDataModel();
                    typeof(FrmBase).GetMethod("SetPagingDataModelBeforeExecute", Any).Invoke(report, new[] { model, NewStoreTests.Field<object>(report, "dgvSearch") });
                    // GetData's call, whose errors it shows only as "the target of an invocation".
                    if (report.SubReportName.Contains("_") && report.SubReportName.StartsWith("FrmMft"))
                    {
                        FieldInfo field = typeof(FrmRptQuery).GetField("_queryModel", Any);
                        object bound = typeof(FrmBase).GetMethod("AutoModelBinding", Any).MakeGenericMethod(field.FieldType).Invoke(report, new[] { field.GetValue(report) });
                        typeof(RptForMftDal).GetMethod(report.InvokeMethodName).Invoke(new RptForMftDal(), new[] { bound });
                    }
                    else
                    {
                        model.GeAllData = true;
                        typeof(RptQueryBll).GetMethod(report.InvokeMethodName).Invoke(new RptQueryBll(), new object[] { condition, model });
                    }
                    ran++;
                }
                catch (Exception e)
                {
                    failures.Add(where + " / " + node.Text + ": " + (e.InnerException ?? e).Message);
                }
            }
            return ran;
        }

        [Fact]
        public void EveryShippedMenuRowOpensAndItsQueryRuns()
        {
            var failures = new List<string>();
            var absent = new List<string>();
            int rows = 0, opened = 0, queried = 0;
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
                // Head office's POS registration of this machine for store 001 (the till settings ask for it).
                DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, posdesc, hostip, hostname, status) values ('0101', N'1号收银机', '001', @host, '0')",
                    new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
                rows = menu.Count;
                foreach (FuncMode func in menu.Values.ToList())
                {
                    // The till is a program of its own (TheTillOpensFromTheMainMenu).
                    if (func.FuncName == "POS销售") { rows--; continue; }
                    string where = func.FuncId + " " + func.FuncName.Trim();
                    Console.WriteLine("menu row " + where);
                    int before = tabs.TabPages.Count;
                    bool dialog = false;
                    string shown = Watch(() =>
                    {
                        try
                        {
                            // Its tile on its module's page where it has one, else its link in the page's other functions.
                            NewStoreTests.Call(main, "tlMain_NavClick", func.SuperFunc, EventArgs.Empty);
                            var tile = NewStoreTests.Field<Panel>(main, "plFlow").Controls[0].Controls.OfType<UCFunctionICO>().FirstOrDefault(t => t.FuncID == func.FuncId);
                            if (tile != null)
                                main.CustomFunction(tile);
                            else
                                NewStoreTests.Call(main, "Func_Click", new LinkLabel { Tag = func }, EventArgs.Empty);
                        }
                        catch (Exception e) { failures.Add(where + ": " + (e.InnerException ?? e).Message); }
                    }, f =>
                    {
                        dialog = true;
                        queried += Query(f, failures, absent, where);
                    }, main);
                    if (!dialog && tabs.TabPages.Count > before)
                    {
                        TabPage page = tabs.SelectedTab;
                        var form = (Form)page.Controls[0];
                        shown += Watch(() =>
                        {
                            try { queried += Query(form, failures, absent, where); }
                            catch (Exception e) { failures.Add(where + ": " + (e.InnerException ?? e).Message); }
                        }, f => { }, main);
                        tabs.TabPages.Remove(page);
                        form.Dispose();
                        page.Dispose();
                        dialog = true;
                    }
                    Settle();
                    if (dialog) opened++;
                    else failures.Add(where + ": nothing opened");
                    if (shown != string.Empty) failures.Add(where + ": " + shown);
                }
            });
            Settle();
            output.WriteLine("rows {0}, opened {1}, queried {2}; reports whose form is not in the program: {3}", rows, opened, queried, string.Join("; ", absent));
            Assert.True(failures.Count == 0, string.Join("\n", failures));
            Assert.Equal(rows, opened);
        }
    }
}
