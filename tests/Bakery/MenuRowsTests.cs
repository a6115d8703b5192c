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
using EVMETOR.Renbenor.Client.Modules.Rpt;
using EVMETOR.Renbenor.Client.UControl.FlowDiagram;
using EVMETOR.Renbenor.Client.UControls;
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
    /// QueryData; every report of a FrmRpts group through its own 查询 button, waiting for its query thread; the groups
    /// again with the head-office parameters on that change their lists). A message box, an
    /// exception, a report query that gives no result or does not end, or a row that opens nothing fails the test.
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
            // A window whose query runs in onWindow (the message loop turning while it waits) stays open till it ends.
            var active = new HashSet<Form>();
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in handled.Where(f => f.Visible && !active.Contains(f)).ToList())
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
                    active.Add(f);
                    try { onWindow(f); }
                    catch (Exception ex) { shown += "[" + (ex.InnerException ?? ex).Message + "]"; }
                    finally { active.Remove(f); f.Close(); }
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

        /// <summary>The longest a report's query may take before the walk counts it as one that does not end.</summary>
        internal const int ReportTimeout = 30000;

        /// <summary>Clicks a report window's 查询 and lets the message loop run, as between a user's clicks, until its
        /// query thread has ended and the window has taken the result (查询 enabled again). Returns what went wrong:
        /// a query that does not end, a window left loading, or no result in its grid; null when it answered.</summary>
        internal static string Search(Form report, Func<object> result)
        {
            // Its own watcher answers the message boxes the query shows: a timer does not tick again while its
            // Tick runs, and a report that a row opens as a dialog is queried inside the row's watcher's Tick.
            string failed = null;
            string shown = Watch(() => failed = ClickSearch(report, result), f => { }, report);
            return shown != string.Empty ? shown + failed : failed;
        }

        private static string ClickSearch(Form report, Func<object> result)
        {
            var button = (Button)FieldOf(report, "btnSearch");
            button.PerformClick();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            long ended = -1;
            while (clock.ElapsedMilliseconds < ReportTimeout)
            {
                Application.DoEvents();
                var thread = (System.Threading.Thread)FieldOf(report, "_thread");
                if (thread == null || !thread.IsAlive)
                {
                    if (ended < 0) ended = clock.ElapsedMilliseconds;
                    if (button.Enabled || clock.ElapsedMilliseconds - ended > 1000) break;
                }
                System.Threading.Thread.Sleep(10);
            }
            var running = (System.Threading.Thread)FieldOf(report, "_thread");
            string failed = null;
            if (running != null && running.IsAlive)
            {
                running.Abort();
                failed = "the query did not end within " + ReportTimeout / 1000 + " s";
            }
            else if (!button.Enabled) failed = "the query ended but the window stayed loading (查询 disabled)";
            else if (result() == null) failed = "the query gave no result";
            Console.WriteLine("    " + clock.ElapsedMilliseconds + " ms " + (failed ?? "answered"));
            return failed;
        }

        internal static object FieldOf(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Runs a form's query; returns how many queries ran. Each report of a group is queried once
        /// (again where another group lists it, but for the second pass).</summary>
        private static int Query(Form form, List<string> failures, string where, HashSet<string> walked, bool again)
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
                if (!walked.Add(node.Tag.ToString()) && again)
                    continue;
                try
                {
                    Console.WriteLine("  report " + node.Text);
                    tree.SelectedNode = node;
                    var report = (FrmRptQuery)NewStoreTests.Field<SplitContainer>(rpts, "splitList").Panel2.Controls[0];
                    // 出入库明细 asks for a brand, class or supplier (CheckCondictions): the class a user would type.
                    if (report is FrmStmIODetail)
                        NewStoreTests.Field<UCSearchCode>(report, "ucscClsNo").Value = "01";
                    string failed = Search(report, () => ((DataGridView)FieldOf(report, "dgvSearch")).DataSource);
                    if (failed != null) failures.Add(where + " / " + node.Text + ": " + failed);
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
            int rows = 0, opened = 0, queried = 0;
            var walked = new HashSet<string>();
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
                // Head office's POS registration of this machine for store 001 (the till settings ask for it).
                DBHelper.ExecuteSql("insert into t_sys_pos_status (posid, posdesc, hostip, hostname, status) values ('0101', N'1号收银机', '001', @host, '0')",
                    new System.Data.SqlClient.SqlParameter("@host", SysEnvironment.ComputerName));
                for (int pass = 0; pass < 2; pass++)
                {
                    // The second pass: the report groups again, with the head-office parameters on that change
                    // their lists (4210's configured commissions, the member group's 商品用途购买分析); only the reports not yet queried.
                    bool again = pass == 1;
                    if (again)
                    {
                        GCommonBll.SetSysParm("000", "saleman_deduct", "1");
                        GCommonBll.SetSysParm("000", "sys_version_no", "1");
                    }
                    foreach (FuncMode func in menu.Values.Where(f => !again || f.FuncFrm == "FrmRpts").ToList())
                    {
                        // The till is a program of its own (TheTillOpensFromTheMainMenu).
                        if (func.FuncName == "POS销售") continue;
                        rows++;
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
                            queried += Query(f, failures, where, walked, again);
                        }, main);
                        if (!dialog && tabs.TabPages.Count > before)
                        {
                            TabPage page = tabs.SelectedTab;
                            var form = (Form)page.Controls[0];
                            shown += Watch(() =>
                            {
                                try { queried += Query(form, failures, where, walked, again); }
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
                }
            });
            Settle();
            string counts = string.Format("rows {0}, opened {1}, queried {2}", rows, opened, queried);
            Console.WriteLine(counts);
            output.WriteLine(counts);
            Assert.True(failures.Count == 0, string.Join("\n", failures));
            Assert.Equal(rows, opened);
        }
    }
}
