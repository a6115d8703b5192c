using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's system log report and salesperson commission summary (055 RptQueryBll, paged with
    /// line B's paging model) on the SQL Server stand-in, and a multi-unit sale line on line B's
    /// receipt (061 PrintPaper).
    /// </summary>
    public class ReportAndReceiptTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ReportAndReceiptTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SystemLogReportPagesTheOperatorsEntriesWithTheirCount()
        {
            Assert.True(fixture.Connected);
            foreach (string table in new[] { "t_sys_operator_log", "t_sys_operator", "t_sys_sheet_no" })
            {
                try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_sys_operator_log (branch_no varchar(6), oper_id varchar(4), trans_no varchar(10), oper_date datetime, oper_text nvarchar(80))");
            DBHelper.ExecuteSql("create table t_sys_operator (oper_id varchar(4), oper_name nvarchar(20))");
            DBHelper.ExecuteSql("create table t_sys_sheet_no (sheet_id varchar(10), sheet_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_sys_operator (oper_id, oper_name) values ('1001', '张三')");
            DBHelper.ExecuteSql("insert into t_sys_operator_log (branch_no, oper_id, trans_no, oper_date, oper_text) values " +
                "('001', '1001', 'PI', dateadd(day, -2, getdate()), '新增'), ('001', '1001', 'PI', dateadd(day, -1, getdate()), '审核'), ('001', '1002', 'PI', getdate(), '审核')");
            var query = new SheetQueryParamsEntity
            {
                BeginDate = DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"),
                EndDate = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"),
                OperID = "1001",
                BranchNo = "001"
            };
            var paging = new EVMETOR.FOOD.Model.PagingDataModel { PageIndex = 2, PageSize = 1 };

            DataTable page = new EVMETOR.FOOD.BLL.RptQueryBll().GetSysLog(query, paging);

            // The second page of the operator's two entries (oldest first): the approval.
            DataRow row = Assert.Single(page.Rows.Cast<DataRow>());
            Assert.Equal("审核", row["oper_text"]);
            Assert.Equal("张三", row["oper_name"]);
            Assert.Equal(2, paging.RowCount);
            Assert.Same(page, paging.ResultDt);
        }

        [Fact]
        public void SalerCommissionSummaryCountsOnlyTheOperatorsGrantedCategory()
        {
            Assert.True(fixture.Connected);
            foreach (string table in new[] { "t_da_saleman_daysum", "t_bd_item_info", "t_bd_branch_info", "t_rm_saleman" })
            {
                try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), item_name nvarchar(40), item_clsno varchar(10), item_brand varchar(10))");
            DBHelper.ExecuteSql("create table t_da_saleman_daysum (branch_no varchar(6), sale_id varchar(10), item_no varchar(20), oper_date datetime, pos_qty decimal(16,4), pos_ret_qty decimal(16,4), " +
                "pos_send_qty decimal(16,4), pos_amt decimal(16,4), pos_ret_amt decimal(16,4), return_rate_amt decimal(16,4), cost_price decimal(16,4))");
            DBHelper.ExecuteSql("create table t_bd_branch_info (branch_no varchar(6), branch_name nvarchar(20), trade_type varchar(2))");
            DBHelper.ExecuteSql("create table t_rm_saleman (branch_no varchar(6), sale_id varchar(10), sale_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, item_clsno, item_brand) values ('100001', '苹果', '0101', '01'), ('200001', '猪肉', '0201', '02')");
            DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, trade_type) values ('001', '总店', '1')");
            DBHelper.ExecuteSql("insert into t_rm_saleman (branch_no, sale_id, sale_name) values ('001', '01', '王五')");
            string day = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            DBHelper.ExecuteSql("insert into t_da_saleman_daysum (branch_no, sale_id, item_no, oper_date, pos_qty, pos_ret_qty, pos_send_qty, pos_amt, pos_ret_amt, return_rate_amt, cost_price) values " +
                "('001', '01', '100001', '" + day + "', 10, 0, 0, 100, 0, 10, 6), ('001', '01', '200001', '" + day + "', 5, 0, 0, 50, 0, 5, 4)");
            // The conditions of 营业员销售提成汇总, with the data grant of an operator who may see
            // category 01 only, as the report form attaches it.
            var query = new SheetQueryParamsEntity
            {
                BeginDate = DateTime.Today.AddDays(-30).ToString(),
                EndDate = DateTime.Today.ToString(),
                SaleMan = "",
                BranchNo = "001",
                DataGrantBranch = "001",
                DataGrantType = "0",
                ItemClsDataGrant = "'01'",
                ItemBrandDataGrant = ""
            };

            DataTable rows = new EVMETOR.FOOD.BLL.RptQueryBll().GetMivotorSalerCommSummary(query, new EVMETOR.FOOD.Model.PagingDataModel { PageIndex = 1, PageSize = 20 });

            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal("01", row["sale_id"]);
            Assert.Equal(100m, Convert.ToDecimal(row["sale_Money"]));
            Assert.Equal(10m, Convert.ToDecimal(row["dpfm_amt"]));
        }

        [Fact]
        public void AMultiUnitLinePrintsThePackageQuantityAndItsUnit()
        {
            PrintInfo.PrtLen = 32;
            PrintInfo.ItemLen = 12;
            PrintInfo.PrcLen = 6;
            PrintInfo.QtyLen = 6;
            PrintInfo.CntLen = 8;
            PrintInfo.PrtItemType = "1";
            PrintInfo.PrtCnLineFlag = true;
            var line = new EVMETOR.FOOD.Base.t_rm_saleflow
            {
                item_no = "100001", item_name = "矿泉水", sale_qnty = 24, sale_price = 1.5m, source_price = 1.5m, sale_money = 36,
                sell_way = "A", sale_man = "", is_muchunit = true, unit_no2 = "箱", unit_spec = 12, unit_qty = 2
            };

            List<string> printed = new PrintPaper(null).PrintAtOnceSaleRow(line, "", true).Select(p => p.PrtSrt).ToList();

            Assert.Contains("包装单位：箱（12）", printed);
            string amounts = printed.Single(p => p.Contains("36.00"));
            Assert.Contains("2.00", amounts);
            Assert.DoesNotContain("24.00", amounts);
        }

        [Fact]
        public void ASaleLineWithNoClerkIsPrintedInTheDetail()
        {
            PrintInfo.PrtLen = 32;
            PrintInfo.ItemLen = 12;
            PrintInfo.PrcLen = 6;
            PrintInfo.QtyLen = 6;
            PrintInfo.CntLen = 8;
            PrintInfo.PrtItemType = "1";
            PrintInfo.PrtCnLineFlag = true;
            var line = new EVMETOR.FOOD.Base.t_rm_saleflow
            {
                item_no = "100002", item_name = "面包", sale_qnty = 2, sale_price = 4.5m, source_price = 4.5m, sale_money = 9, sell_way = "A", sale_man = null
            };

            List<string> printed = new PrintPaper(null).PrintDetail(new List<EVMETOR.FOOD.Base.t_rm_saleflow> { line }, true).Select(p => p.PrtSrt).ToList();

            Assert.Contains(printed, p => p.Contains("9.00"));
        }
    }
}
