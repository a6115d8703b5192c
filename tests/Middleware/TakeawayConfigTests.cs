using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ConfigAction.ELM_Form;
using EVMETOR.ConfigAction.BLL;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Models;
using SqlServerStandIn;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// The takeaway configuration tool (047) on the SQL Server stand-in: the takeaway host's
    /// Common.sql (050) creates the dish binding table, the test adds the POS tables it reads.
    /// </summary>
    public sealed class TakeawayDatabaseFixture : IDisposable
    {
        private readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "takeaway-" + Guid.NewGuid().ToString("N"));
        private readonly TdsServer server;

        public TakeawayDatabaseFixture()
        {
            server = new TdsServer(0, dataDirectory);
            server.Start();
            AppSetting.ConnectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=takeaway_test;User ID=sa;Password=sa";
            var db = new MsSqlHelper(AppSetting.ConnectionString);
            string script = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TakeawayDatabaseFixture).Assembly.Location), "SqlUpdate", "Common.sql"));
            foreach (string batch in script.Split(new[] { "\ngo" }, StringSplitOptions.RemoveEmptyEntries).Where(b => b.Trim().Length > 0))
            {
                db.ExecuteNonQuery(batch, CommandType.Text);
            }
            db.ExecuteNonQuery("create table selrofen_bt_branch_online_relation(online_branchno varchar(50), appAuthToken varchar(100), branchno varchar(10))", CommandType.Text);
            db.ExecuteNonQuery("create table selrofen_sys_company(ch_branchno varchar(10), vch_company nvarchar(50))", CommandType.Text);
            db.ExecuteNonQuery("insert into selrofen_bt_branch_online_relation values('MT100', 'token1', '0001'); insert into selrofen_bt_branch_online_relation values('MT200', 'token2', '0002')", CommandType.Text);
            db.ExecuteNonQuery("insert into selrofen_sys_company values('0001', N'一店')", CommandType.Text);
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            try { Directory.Delete(dataDirectory, true); } catch (IOException) { }
        }
    }

    public class TakeawayConfigTests : IClassFixture<TakeawayDatabaseFixture>
    {
        private static MT_DishSpecModel Dish(string code, string spec, string dishno, string name)
        {
            return new MT_DishSpecModel { eDishCode = code, spec = spec, dishno = dishno, dishspec = spec, dishname = name };
        }

        [Fact]
        public void Branch_list_shows_each_online_restaurant_with_its_local_store_name()
        {
            DataTable branches = new BindingDataService().GetBranchRelation();

            Assert.Equal(new[] { "MT100", "MT200" }, branches.Rows.Cast<DataRow>().Select(r => r["online_branchno"].ToString()).ToArray());
            Assert.Equal("一店", branches.Rows[0]["vch_company"].ToString());
            Assert.Equal(DBNull.Value, branches.Rows[1]["vch_company"]);
        }

        [Fact]
        public void Saving_dish_bindings_replaces_the_restaurants_earlier_ones_and_skips_unbound_dishes()
        {
            var service = new BindingDataService();
            Assert.True(service.SaveDishRelation(new List<MT_DishSpecModel> { Dish("E1", "", "D01", "牛肉面"), Dish("E2", "大", "D02", "可乐") }, "MT100"));
            Assert.True(service.SaveDishRelation(new List<MT_DishSpecModel> { Dish("E2", "大", "D03", "雪碧"), Dish("E3", "", null, null) }, "MT100"));
            service.SaveDishRelation(new List<MT_DishSpecModel> { Dish("E9", "", "D09", "米饭") }, "MT200");

            DataTable bound = service.GetDishRelation("0001");

            DataRow row = Assert.Single(bound.Rows.Cast<DataRow>());
            Assert.Equal("E2", row["online_dishEcode"].ToString());
            Assert.Equal("大", row["online_spec"].ToString());
            Assert.Equal("D03", row["dishno"].ToString());
            Assert.Equal("雪碧", row["vch_dishname"].ToString());
            Assert.Equal(2, service.GetDishRelation("").Rows.Count);
        }

        [Fact]
        public void Eleme_restaurant_saved_for_a_store_is_listed_checked_and_removed()
        {
            var service = new BindingDataService();
            DataTable stores = service.GetELMBranchRelation();
            stores.Rows[0]["elm_branchno"] = "E500";
            Assert.True(service.SaveELMBranchRelation(stores));

            Assert.Equal("E500", service.GetELMBranchRelation().Rows[0]["elm_branchno"].ToString());
            Assert.True(service.CheckELMBranchRelation("0001"));
            service.RemoveELMBranchRelation("0001");
            Assert.False(service.CheckELMBranchRelation("0001"));
        }

        [Fact]
        public void Order_mode_chosen_for_an_Eleme_restaurant_is_saved_and_shown_next_time()
        {
            var service = new BindingDataService();
            DataTable stores = service.GetELMBranchRelation();
            stores.Rows[0]["elm_branchno"] = "E600";
            service.SaveELMBranchRelation(stores);

            using (var frm = new FrmOrderModeSelect("E600"))
            {
                frm.Show();
                frm.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                frm.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
                Assert.Equal(DialogResult.Yes, frm.DialogResult);
            }

            Assert.Equal("1", service.GetELMBranchRelation().Rows[0]["elm_ordermode"].ToString());
            using (var frm = new FrmOrderModeSelect("E600"))
            {
                frm.Show();
                Assert.Equal(1, frm.Controls.OfType<ComboBox>().Single().SelectedIndex);
            }
        }
    }
}
