using System;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 029's item list (the branch's new-item applications): its print takes every application
    /// under the class picked in the tree, through the wait dialog FrmProcessing, on the SQL
    /// Server stand-in.
    /// </summary>
    public class ItemListPrintTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ItemListPrintTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Create(string table, string columns)
        {
            try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            DBHelper.ExecuteSql("create table " + table + " (" + columns + ")");
        }

        [Fact]
        public void ThePrintTakesEveryApplicationOfTheClassPickedInTheTree()
        {
            Assert.True(fixture.Connected);
            Create("t_bd_appitem_info", "item_no varchar(20) primary key, item_subno varchar(20), item_name nvarchar(40), item_clsno varchar(10), item_brand varchar(10), main_supcust varchar(10), unit_no nvarchar(8), sale_price decimal(16,4), vip_ralvibex_flag char(1), new_oper_id varchar(10), modify_oper_id varchar(10), build_date datetime, modify_date datetime, branch_no varchar(6)");
            Create("t_bd_item_info", "item_no varchar(20) primary key, item_name nvarchar(40)");
            Create("t_bd_item_cls", "item_clsno varchar(10) primary key, item_clsname nvarchar(40), cls_parent varchar(10)");
            Create("t_bd_item_brand", "item_brandno varchar(10) primary key, item_brandname nvarchar(40), brand_parent varchar(10)");
            Create("t_bd_supcust_info", "supcust_no varchar(10) primary key, sup_name nvarchar(40), supcust_flag char(1)");
            Create("t_sys_operator", "oper_id varchar(10) primary key, oper_name nvarchar(20)");
            Create("t_bd_branch_info", "branch_no varchar(6) primary key, branch_name nvarchar(40)");
            DBHelper.ExecuteSql("insert into t_bd_item_cls (item_clsno, item_clsname) values ('01', '面包'), ('02', '蛋糕')");
            var bll = new PMSheetMasterBll();
            object msg = string.Empty;
            foreach (var item in new[] { ("A01", "01"), ("A02", "01"), ("A03", "02") })
            {
                bll.SaveAppItem(new t_bd_item_info { item_no = item.Item1, item_name = "申请" + item.Item1, item_clsno = item.Item2 }, "1001", GVar.BranchNo, (int)EditMode.New, ref msg);
                Assert.Equal(string.Empty, msg);
            }

            using (var list = new FrmItemList())
            {
                // The main window hands each menu form the operator's grants for its menu.
                list.MenuModel = new FuncMode { FuncFrm = "FrmItemList", GrantOpen = true, GrantEdit = true, GrantPrint = true };
                // Showing the list fills the class tree and picks its first class, 01.
                list.Show();
                DataTable printed = list.GetAllDataForPrint();
                Assert.Equal(new[] { "A01", "A02" }, printed.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim()).OrderBy(s => s));
            }
        }
    }
}
