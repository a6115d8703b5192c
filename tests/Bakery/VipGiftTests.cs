using System;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The member gifts (t_rm_vip_good) that the gift screen keeps and the points exchange lists,
    /// through 028's RMVipGoodBll, on the SQL Server stand-in.
    /// </summary>
    public class VipGiftTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public VipGiftTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void CreateTables()
        {
            foreach (string table in new[] { "t_rm_vip_good", "t_bd_item_info", "t_bd_branch_info" })
            {
                try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_rm_vip_good (vg_no varchar(20), vg_num int, vg_vip_num decimal(16,4), vg_bdate datetime, vg_edate datetime, vg_branch_no varchar(6), vg_limit_num int)");
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20) primary key, item_subno varchar(20), item_name nvarchar(40), unit_no nvarchar(8))");
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(6) primary key, branch_name nvarchar(40))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_subno, item_name, unit_no) values ('G01', '101', '保温杯', '个'), ('G02', '102', '雨伞', '把'), ('G03', '103', '蛋糕券', '张')");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name) values ('001', '一号店'), ('002', '二号店')");
        }

        private static DataTable Gifts(params object[][] rows)
        {
            var dt = new DataTable();
            foreach (string c in new[] { "vg_no", "vg_branch_no" })
                dt.Columns.Add(c, typeof(string));
            dt.Columns.Add("vg_num", typeof(int));
            dt.Columns.Add("vg_vip_num", typeof(decimal));
            dt.Columns.Add("vg_limit_num", typeof(int));
            dt.Columns.Add("vg_bdate", typeof(DateTime));
            dt.Columns.Add("vg_edate", typeof(DateTime));
            foreach (object[] r in rows)
                dt.Rows.Add(r[0], r[1], 1, r[2], 0, DateTime.Today.AddDays(-1), DateTime.Today.AddYears(1));
            return dt;
        }

        [Fact]
        public void BranchGiftsAreSavedListedWithTheirItemAndBranchAndDeleted()
        {
            Assert.True(fixture.Connected);
            CreateTables();
            var bll = new RMVipGoodBll();
            DBHelper.ExecuteSql("insert into t_rm_vip_good (vg_no, vg_num, vg_vip_num, vg_bdate, vg_edate, vg_branch_no, vg_limit_num) values ('G03', 1, 50, '2026-01-01', '2027-01-01', '002', 0)");

            // The screen saves its grid: this branch's rows (and new ones), not another branch's.
            bll.BatchSave(Gifts(new object[] { "G01", "001", 100m }, new object[] { "G02", "", 30m }, new object[] { "G03", "002", 80m }), "001");

            var lp = new ListParams();
            lp.Add("vg_branch_no", ComparOperators.Like, ParamDataType.String, "001%");
            DataTable listed = bll.GetBindData(lp);
            Assert.Equal(new[] { "G01", "G02" }, listed.Rows.Cast<DataRow>().Select(r => (string)r["vg_no"]).OrderBy(s => s));
            DataRow cup = listed.Rows.Cast<DataRow>().Single(r => (string)r["vg_no"] == "G01");
            Assert.Equal("保温杯", cup["item_name"]);
            Assert.Equal("一号店", cup["vg_branch_name"]);
            Assert.Equal(50m, Convert.ToDecimal(DBHelper.GetSingle("select vg_vip_num from t_rm_vip_good where vg_branch_no = '002'")));

            bll.DeleteGift("G02", "001", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss"));

            Assert.Equal(new[] { "G01" }, bll.GetBindData(lp).Rows.Cast<DataRow>().Select(r => (string)r["vg_no"]));
        }

        [Fact]
        public void ExchangeListsTheBranchsValidGiftsTheMemberCanAfford()
        {
            Assert.True(fixture.Connected);
            CreateTables();
            DBHelper.ExecuteSql("insert into t_rm_vip_good (vg_no, vg_num, vg_vip_num, vg_bdate, vg_edate, vg_branch_no, vg_limit_num) values " +
                "('G01', 1, 100, '2020-01-01', '2099-01-01', '001', 2), ('G02', 1, 30, '2020-01-01', '2099-01-01', 'ALL', 0), " +
                "('G03', 1, 20, '2020-01-01', '2021-01-01', '001', 0), ('G03', 1, 10, '2020-01-01', '2099-01-01', '002', 0), ('G01', 1, 500, '2020-01-01', '2099-01-01', '001', 0)");

            DataTable list = new RMVipGoodBll().GetGiftList(120m, "001001", "");

            Assert.Equal(new[] { "G01", "G02" }, list.Rows.Cast<DataRow>().Select(r => (string)r["vg_no"]).OrderBy(s => s));
            Assert.Equal(100m, Convert.ToDecimal(list.Rows.Cast<DataRow>().Single(r => (string)r["vg_no"] == "G01")["vg_vip_num1"]));
            Assert.Equal(new[] { "G02" }, new RMVipGoodBll().GetGiftList(120m, "001001", "雨").Rows.Cast<DataRow>().Select(r => (string)r["vg_no"]));
        }
    }
}
