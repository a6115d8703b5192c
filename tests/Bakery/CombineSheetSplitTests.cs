using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 029's combine sheet (FrmSheetIO): on checking its rows before a save, a bundle item is
    /// replaced by its components, each with the bundle quantity times its part quantity and the
    /// bundle's cost shared per component unit; on the SQL Server stand-in.
    /// </summary>
    public class CombineSheetSplitTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public CombineSheetSplitTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Create(string table, string columns)
        {
            try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            DBHelper.ExecuteSql("create table " + table + " (" + columns + ")");
        }

        private class Sheet : FrmSheetIO
        {
            public bool CheckRows(DataTable rows)
            {
                dgvDetail.DtSource = rows;
                return DetailDataValiad();
            }
        }

        [Fact]
        public void ABundleIsSplitIntoItsComponents()
        {
            Assert.True(fixture.Connected);
            Create("t_sys_system", "branch_no varchar(6), sys_var_id varchar(30), sys_var_value nvarchar(60)");
            Create("t_bd_item_info", "item_no varchar(20) primary key, item_subno varchar(20), item_name nvarchar(40), item_clsno varchar(6), unit_no nvarchar(8), sale_price decimal(16,4), price decimal(16,4), status char(1), combine_sta char(1), purchase_spec decimal(16,4)");
            Create("t_bd_item_cls", "item_clsno varchar(6), item_clsname nvarchar(20)");
            Create("t_pc_branch_price", "item_no varchar(20), branch_no varchar(6), sale_price decimal(16,4), price decimal(16,4), sale_flag char(1)");
            Create("t_im_branch_stock", "item_no varchar(20), branch_no varchar(6), stock_qty decimal(16,4), avg_cost decimal(16,4)");
            Create("t_bd_item_combsplit", "comb_item_no varchar(20), item_no varchar(20), item_qty decimal(16,4)");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_subno, item_name, unit_no, sale_price, price, status, combine_sta, purchase_spec) values " +
                "('B1', 'B1', '礼盒', '盒', 60, 30, '1', '1', 1), ('P1', 'P1', '面包', '个', 10, 5, '1', '0', 1), ('P2', 'P2', '蛋挞', '个', 10, 5, '1', '0', 1)");
            DBHelper.ExecuteSql("insert into t_bd_item_combsplit (comb_item_no, item_no, item_qty) values ('B1', 'P1', 1), ('B1', 'P2', 2)");

            var rows = new DataTable();
            foreach (string c in new[] { "item_no", "item_subno", "item_name", "unit_no", "combine_sta", "item_stock", "memo" })
                rows.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "real_qty", "valid_price", "sub_amt", "sale_price", "sale_money" })
                rows.Columns.Add(c, typeof(decimal));
            rows.Rows.Add("B1", "B1", "礼盒", "盒", "1", "0", "", 4m, 30m, 120m, 60m, 240m);
            rows.AcceptChanges();

            using (var sheet = new Sheet())
            {
                bool ok;
                // The sheet says that bundles become their components; that box is closed.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FrmSheetIO) && f.Visible);
                    if (box != null) box.Close();
                };
                timer.Start();
                try { ok = sheet.CheckRows(rows); }
                finally { timer.Dispose(); }

                Assert.True(ok);
                var split = rows.Rows.Cast<DataRow>().ToDictionary(r => r["item_no"].ToString().Trim(), r => r);
                Assert.Equal(new[] { "P1", "P2" }, split.Keys.OrderBy(k => k));
                Assert.Equal(4m, (decimal)split["P1"]["real_qty"]);
                Assert.Equal(8m, (decimal)split["P2"]["real_qty"]);
                Assert.Equal(10m, (decimal)split["P1"]["valid_price"]);
                Assert.Equal(80m, (decimal)split["P2"]["sub_amt"]);
            }
        }
    }
}
