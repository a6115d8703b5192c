using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Middleware;
using EVMETOR.AutoOrder;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.AutoOrder.UCControl;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Kiosk
{
    /// <summary>
    /// The self-order kiosk's take-away order screen (UCOrderDish) on a branch database with the
    /// kiosk's rows (027 Database/kiosk.sql): two dishes ordered, then paid by a scanned pay code.
    /// The pay client refuses (no dongle number here) and tells the customer; nothing is paid.
    /// </summary>
    public class KioskScanPayTests : IClassFixture<BranchDatabaseFixture>
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private readonly string connection;

        public KioskScanPayTests(BranchDatabaseFixture fixture)
        {
            connection = fixture.ConnectionString;
            PgConfig.Current.PGSQLConnectionStrings = GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(KioskScanPayTests).Assembly.Location), "..", "..", "..", ".."));
            using (var conn = new NpgsqlConnection(fixture.ConnectionString))
            {
                conn.Open();
                // the kiosk's rows, once for the class's database
                if (Convert.ToInt32(new NpgsqlCommand("select count(*) from t_hq_branch_info", conn).ExecuteScalar()) == 0)
                    new NpgsqlCommand(File.ReadAllText(Path.Combine(repo, "027_EVMETORAutoOrder", "Database", "kiosk.sql")), conn).ExecuteNonQuery();
            }
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = "1";
            ClientConfig.Current.Enviroument.ProductName = "门店系统";
            ClientConfig.Current.BranchNo = "0001";
            ClientConfig.Current.PosNo = "09";
            ClientConfig.Current.ServerAddress = "http://127.0.0.1:34090/";
            ConfigureModelMapping.Configure();
            // the kiosk's settings file (its own settings left at their defaults)
            if (!File.Exists(ClientConfig.Current.Enviroument.ConfigFile))
            {
                File.WriteAllText(ClientConfig.Current.Enviroument.ConfigFile, "<Configuration />");
            }
            Singleton<OperatorModel>.Instance = new OperatorModel { VchOperID = "1001", VchOperator = "自助" };
        }

        // The practice dialog of an ordered dish (FrmDishPractice, as the order screen opens it)
        // lists the branch's add-ons beside its practice types.
        [Fact]
        public void PracticeDialogListsTheBranchAddOns()
        {
            using (var db = new PGSqlHelper(connection))
            {
                db.Execute("delete from selrofen_cp_memo_type; delete from selrofen_cp_material_type; delete from selrofen_cp_material");
                db.Execute("insert into selrofen_cp_memo_type (ch_typeno, vch_typename) values ('01', '口味')");
                db.Execute("insert into selrofen_cp_material_type (ch_typeno, vch_typename) values ('J1', '加料')");
                db.Execute("insert into selrofen_cp_material (ch_no, vch_print_memo, ch_typeno, num_price) values ('J001', '加蛋', 'J1', 2), ('J002', '加面', 'J1', 3)");
            }
            using (var dialog = new FrmDishPractice(new OrderDishModel { ChDishno = "10001", Memo = new List<OrderDishMemoModel>() }))
            {
                dialog.Show();
                var memos = (IList<CpMemoModel>)typeof(FrmDishPractice).GetField("_allMemos", Any).GetValue(dialog);
                Assert.Equal(new[] { "J001", "J002" }, memos.Where(m => !m.IsMemo).Select(m => m.ChNo).ToArray());
                dialog.Close();
            }
        }

        // Member pay's points value and rounding coupon come from the branch's cashier parameters.
        [Fact]
        public void MemberPayReadsTheBranchCashierParameters()
        {
            var rows = new CashierSettingModel().GetDataSourceDataTable("0001").Rows.Cast<System.Data.DataRow>();
            Assert.Equal(0.5m, rows.Where(r => r["Rank_Pub"].ToString() == "c").Select(r => Convert.ToDecimal(r["pub_Value"])).Single());
            Assert.Empty(new CashierSettingModel().GetDataSourceDataTable("0002").Rows);
        }

        [Fact]
        public void TwoDishesPaidByScanCodeAreRefusedAndTheCustomerIsTold()
        {
            var dishService = new DishService();
            AutoOrderConfig.Current.AllDishes = dishService.GetAllDishes(false, true);
            AutoOrderConfig.Current.AllSpecsDishes = dishService.GetAllDishesAndSpecs(true);
            AutoOrderConfig.Current.AllDishSeries = dishService.GetDishSeries();

            var shown = new List<string>();
            using (var form = new Form())
            using (var timer = new Timer { Interval = 200 })
            {
                var dish = new UCOrderDish("2") { Dock = DockStyle.Fill };
                form.Controls.Add(dish);
                form.Show();
                // the kiosk's message boxes are read and closed as the customer would close them
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToList())
                    {
                        shown.AddRange(box.GetType().GetFields(Any).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => t != null));
                        box.Close();
                    }
                };
                timer.Start();
                // the order screen loads its settings and pay modes in the background
                var payModes = typeof(UCOrderDish).GetField("_allPayMode", Any);
                for (int i = 0; i < 100 && ((payModes.GetValue(dish) as List<PayModeModel>) ?? new List<PayModeModel>()).Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                var order = typeof(UCOrderDish).GetMethod("OrderDishItem", Any, null, new[] { typeof(string), typeof(string), typeof(IList<EVMETOR.Middleware.Models.BaseData.DishSuitSetModel>) }, null);
                order.Invoke(dish, new object[] { "10001", "", null });
                order.Invoke(dish, new object[] { "10002", "", null });
                var ordered = dish._ListCurrentOrderDish;
                Assert.Equal(new[] { "10001", "10002" }, ordered.Select(d => d.ChDishno).ToArray());

                // the customer chose Alipay on the pay screen and scans a pay code
                typeof(UCOrderDish).GetField("_PayMode", Any).SetValue(dish, 1);
                ((Control)typeof(UCOrderDish).GetField("panelPayShow", Any).GetValue(dish)).Visible = true;
                ((Control)typeof(UCOrderDish).GetField("txtBarCode", Any).GetValue(dish)).Text = "284123456789012345";
                typeof(UCOrderDish).GetMethod("UCOrderDish_KeyDown", Any).Invoke(dish, new object[] { dish, new KeyEventArgs(Keys.Enter) });

                timer.Stop();
                Assert.Contains(shown, t => t.Contains("softdog_id"));
                var checkout = (CheckoutMasterModel)typeof(UCOrderDish).GetField("_checkout", Any).GetValue(dish);
                Assert.Empty(checkout.Details);
                // the pay view tells the customer the pay failed and waits for another scan
                Assert.StartsWith("付款失败", ((Control)typeof(UCOrderDish).GetField("lbPayMsg", Any).GetValue(dish)).Text);
                form.Close();
            }
        }
    }
}
