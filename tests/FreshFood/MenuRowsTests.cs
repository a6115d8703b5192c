using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;
using Xunit.Abstractions;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Every row of line B's shipped menu (059 Database/isszmbalv3.sql) on a new store, after the
    /// login of 1001: FrmMenu opens it as its buttons do (NormalMenu_Click), and each form's query
    /// runs (QueryData where the form has one; every report of a FrmRpts group through its own 查询 button,
    /// waiting for its query thread). A message box, an exception, a report query that gives no result or does
    /// not end, or a row that opens nothing fails the test. Each form the row opened is disposed with its images here on
    /// the UI thread before the next row (left to the finalizer thread, libgdiplus once aborted Mono in
    /// GdipDisposeImage during this walk).
    /// </summary>
    public class MenuRowsTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly ITestOutputHelper output;

        public MenuRowsTests(SqlServerFixture fixture, ITestOutputHelper output)
        {
            this.output = output;
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(MenuRowsTests).Assembly.Location), "..", "..", "..", ".."));
            SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            // The settings the start reads (FrmMenu tests the connection with them before each screen).
            foreach (var setting in new[] { new[] { "_serverName", "127.0.0.1" }, new[] { "_serverPort", fixture.Port }, new[] { "_dbName", Database },
                                            new[] { "_dbLoginID", "sa" }, new[] { "_dbLoginPwd", "sa" }, new[] { "_appCode", "tests" } })
                typeof(AppInfo).GetField(setting[0], BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, setting[1]);
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", Any).Invoke(background, null));
            }
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;
        }

        private static object Field(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Clicks the report's 查询 and waits for its query (Bakery MenuRowsTests.Search); returns what went wrong or null.</summary>
        private static string Run(FrmRptQuery report)
        {
            return Enterprise.Tests.Bakery.MenuRowsTests.Search(report, () => ((EVMETOR.ExControls.DataGridViewEx)Field(report, "dgvSearch")).DtSource);
        }

        /// <summary>Runs a form's query; returns how many queries ran.</summary>
        private static int Query(Form form, List<string> failures, List<string> absent, string where)
        {
            // A report the menu opens on its own.
            if (form is FrmRptQuery)
            {
                string failed = Run((FrmRptQuery)form);
                if (failed != null) failures.Add(where + ": " + failed);
                return 1;
            }
            var rpts = form as FrmRpts;
            if (rpts == null)
            {
                MethodInfo query = form.GetType().GetMethod("QueryData", Any, null, Type.EmptyTypes, null);
                if (query == null) return 0;
                query.Invoke(form, null);
                return 1;
            }
            int ran = 0;
            var tree = (TreeView)Field(rpts, "trvList");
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
                    var clock = Stopwatch.StartNew();
                    tree.SelectedNode = node;
                    var report = (FrmRptQuery)((SplitContainer)Field(rpts, "splitList")).Panel2.Controls[0];
                    // 出入库明细 asks for a brand, class or supplier (CheckCondictions): the class a user would type.
                    if (report is FrmStmIODetail)
                        ((EVMETOR.FOOD.Client.UControls.UCSearchCode)Field(report, "ucscClsNo")).Value = "01";
                    string failed = Run(report);
                    if (failed != null) failures.Add(where + " / " + node.Text + ": " + failed);
                    Console.WriteLine("  report " + node.Text + " " + clock.ElapsedMilliseconds + " ms");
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
            var walk = Stopwatch.StartNew();
            var menu = new FrmMenu();
            try
            {
                menu.Show();   // its Load reads the operator's menus
                var funcs = (Dictionary<string, FuncMode>)Field(menu, "_dicCurFuncsList");
                foreach (FuncMode func in funcs.Values.Where(f => f.FuncFrm != string.Empty && f.FuncId != "B213").ToList())
                {
                    rows++;
                    string where = func.FuncId + " " + func.FuncName.Trim();
                    var clock = Stopwatch.StartNew();
                    bool window = false;
                    string shown = Enterprise.Tests.Bakery.MenuRowsTests.Watch(() =>
                    {
                        try { typeof(FrmMenu).GetMethod("NormalMenu_Click", Any).Invoke(menu, new object[] { new Button { Tag = func }, EventArgs.Empty }); }
                        catch (Exception e) { failures.Add(where + ": " + (e.InnerException ?? e).Message); }
                    }, f =>
                    {
                        window = true;
                        queried += Query(f, failures, absent, where);
                    }, menu, true);
                    // 数据重传 runs the re-upload in place, with no window of its own.
                    if (window || func.FuncFrm == "FrmReTransfer") opened++;
                    else failures.Add(where + ": nothing opened");
                    if (shown != string.Empty) failures.Add(where + ": " + shown);
                    Console.WriteLine("menu row " + where + " " + clock.ElapsedMilliseconds + " ms");
                }
                menu.Close();
            }
            finally
            {
                Enterprise.Tests.Bakery.MenuRowsTests.DisposeForms(menu);
                // The delayed refreshes (50 ms) that the last row's buttons queued run here, not in a later test.
                for (var pump = Stopwatch.StartNew(); pump.ElapsedMilliseconds < 200; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
            }
            string counts = string.Format("rows {0}, opened {1}, queried {2} in {3} s; reports whose form is not in the program: {4}", rows, opened, queried, walk.Elapsed.TotalSeconds.ToString("0"), string.Join("; ", absent));
            Console.WriteLine(counts);
            output.WriteLine(counts);
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
