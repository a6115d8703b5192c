using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's till on the shipped database (059 Database/isszmbalv3.sql, with its key rows): opened
    /// from FrmMenu's 销售收银 tile right after the dongle check and the login of 1001, as the program
    /// opens it (Pos.FrmBackground, the first download, Pos.FrmMain), and worked through its own
    /// buttons: two items, 挂单 (hold) and again (recall), 结算 with 现金, then 退货 by the receipt
    /// (全退) and its cash refund. The till is online, so both receipts land in the server's flows.
    /// </summary>
    public class TillSaleTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public TillSaleTests(SqlServerFixture fixture)
        {
            if (!File.Exists(Path.Combine(fixture.DataDirectory, Database + ".db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TillSaleTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
                DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests");
                // head office's goods, on sale by the piece
                DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, item_clsno, item_brand, unit_no, price, base_price, sale_price, vip_price,
                    measure_flag, main_supcust, status, display_flag, item_stock, sale_flag) values
                    ('200001', N'五花肉', '2001', '01', '01', N'斤', 12, 13, 16, 15, '0', '0001', '1', '1', '0', '0'),
                    ('200002', N'鸡蛋', '2002', '01', '01', N'斤', 4, 4.5, 5.5, 5.2, '0', '0001', '1', '1', '0', '0')");
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", Any).Invoke(background, null));
            }
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;
        }

        private static object Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        private static object Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>A click on a till button (its Click handlers run).</summary>
        private static void Press(Control button)
        {
            typeof(Control).GetMethod("OnClick", Any).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Answers the dialogs the till opens while a button runs, as the cashier does: 退货原因 OK,
        /// Yes to 是否按单退货, the receipt number, 全退, the newest hold, 现金 in the pay window; returns the message texts.
        /// </summary>
        private static List<string> Answering(Action press, string receipt)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null || top is EVMETOR.FOOD.Client.Pos.FrmMain) return;
                timer.Stop();
                FieldInfo text = top.GetType().GetField("msgbox_text", Any);
                if (text != null)
                {
                    shown.Add((string)text.GetValue(top));
                    (top.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes") ?? top.Controls.OfType<Button>().First()).PerformClick();
                }
                else shown.Add(top.GetType().Name);
                if (top is EVMETOR.FOOD.Client.Pos.FrmReturnMemo)
                    Call(top, "btnOK_Click", null, EventArgs.Empty);
                else if (top is EVMETOR.FOOD.Client.Pos.FrmInputRetFlowNo)
                {
                    ((Control)Field(top, "txtInput")).Text = receipt;
                    Call(top, "FrmInputRetFlowNo_KeyDown", top, new KeyEventArgs(Keys.Enter));
                }
                else if (top is EVMETOR.FOOD.Client.Pos.FrmHungBill)
                {
                    var list = (DataGridView)Field(top, "dgvFlow");   // the newest hold is the last
                    list.CurrentCell = list.Rows[list.Rows.Count - 1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    Call(top, "btnOK_Click", null, EventArgs.Empty);
                }
                else if (top is EVMETOR.FOOD.Client.Pos.FrmReturnItem)
                    Call(top, "btnAllRet_Click", null, EventArgs.Empty);
                else if (top is EVMETOR.FOOD.Client.Pos.FrmPay)
                    Press((Control)Field(top, "buttonForPos1"));   // 现金
                timer.Start();
            };
            timer.Start();
            try
            {
                press();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void TwoItemsAreHeldRecalledPaidInCashAndReturnedByTheReceipt()
        {
            Exception failure = null;
            int held = -1, recalled = -1;
            List<string> returned = null;
            var open = new Timer { Interval = 200 };
            bool done = false;
            open.Tick += (s, e) =>
            {
                var background = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmBackground>().FirstOrDefault(f => f.Visible);
                if (done && background != null)
                {
                    open.Stop();
                    background.DialogResult = DialogResult.Cancel;   // the till's host form, which shows once the till is closed
                    return;
                }
                var till = Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmMain>().FirstOrDefault(f => f.Visible);
                if (till == null || done) return;
                open.Stop();
                try
                {
                    List<Control> controls = All(till).ToList();
                    Press(controls.First(c => "200001".Equals(c.Tag)));
                    Press(controls.First(c => "200002".Equals(c.Tag)));
                    Control hold = (Control)Field(till, "btnSaleForGdj");
                    Press(hold);
                    held = till.ListSaleFlow.Count;
                    Answering(() => Press(hold), null);   // the till's other holds are listed to choose from
                    recalled = till.ListSaleFlow.Count;
                    Answering(() => Press((Control)Field(till, "btnSaleForTot")), null);
                    string receipt = DBHelper.GetSingle("select max(flow_no) from t_rm_payflow").ToString();
                    returned = Answering(() => Press((Control)Field(till, "btnSaleForRet")), receipt);
                    returned.AddRange(Answering(() => Press((Control)Field(till, "btnSaleForTot")), null));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Answering(() => till.Close(), null);   // Yes to 您确定要退出前台收银系统吗？
                    done = true;
                    open.Start();
                }
            };
            try
            {
                using (var menu = new FrmMenu())
                {
                    menu.Show();
                    open.Start();
                    try
                    {
                        Call(menu, "Menu_Click", Field(menu, "btnPOSSale"), EventArgs.Empty);
                    }
                    catch (TargetInvocationException ex) when (ex.InnerException is ObjectDisposedException)
                    {
                        // Mono: Pos.FrmBackground closes (and disposes) itself in its own Load once the till is shut,
                        // and Mono's ShowDialog then touches the disposed form
                    }
                }
                foreach (Form f in Application.OpenForms.OfType<EVMETOR.FOOD.Client.Pos.FrmBackground>().ToList())
                    f.Dispose();
            }
            finally
            {
                open.Dispose();
                EVMETOR.FOOD.Base.GConn.ChangeToLocal();   // the till went online; later tests start offline
            }
            Assert.Null(failure);
            Assert.Equal(0, held);
            Assert.Equal(2, recalled);
            DataTable pays = DBHelper.GetData("select flow_no, pay_way, pay_amount, sell_way from t_rm_payflow where branch_no = '001006' order by flow_no");
            Assert.True(pays.Rows.Count == 2, string.Join(" / ", returned));
            Assert.Equal(new[] { "RMB|21.5|A", "RMB|-21.5|B" }, pays.Rows.Cast<DataRow>().Select(r => r["pay_way"] + "|" + Convert.ToDecimal(r["pay_amount"]).ToString("0.##") + "|" + r["sell_way"]));
            DataTable lines = DBHelper.GetData("select item_no, sale_qnty, sell_way from t_rm_saleflow where flow_no = @flow order by item_no",
                new System.Data.SqlClient.SqlParameter("@flow", pays.Rows[1]["flow_no"]));
            Assert.Equal(new[] { "200001|-1|B", "200002|-1|B" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"] + "|" + Convert.ToDecimal(r["sale_qnty"]).ToString("0.##") + "|" + r["sell_way"]));
        }
    }
}
