using System.Collections.Generic;
using System.Data;
using System.Reflection;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using IEntity = EVMETOR.Renbenor.Model.IEntity;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// 057's fee sheet (Modules.FrmSheetBO) on the SQL Server stand-in: its fee column offers the
    /// fee items of the payment table, and a sheet built from its grid is saved through its BLL.
    /// </summary>
    public class FeeSheetTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public FeeSheetTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void FeeSheetOffersTheFeeItemsAndSavesItsCodedRowsWithTheWholeTotal()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_payment_info (pay_way varchar(4), pay_name nvarchar(20), pay_flag char(1))");
            DBHelper.ExecuteSql("insert into t_bd_payment_info values ('01', N'房租', '5'), ('02', N'电费', '5'), ('RMB', N'人民币', '0')");
            DBHelper.ExecuteSql(@"create table t_fm_cash_master (sheet_no varchar(20) primary key, account_no varchar(20), trans_no char(2), branch_no varchar(10),
                order_man varchar(10), pay_way varchar(4), approve_flag char(1), sheet_amount decimal(16,4), oper_id varchar(10), oper_date datetime,
                confirm_man varchar(10), work_date datetime, memo nvarchar(100), oper_branch varchar(10))");
            DBHelper.ExecuteSql("create table t_fm_cash_detail (sheet_no varchar(20), fee_code varchar(4), fee_amount decimal(16,4), memo nvarchar(100))");

            using (var form = new FrmSheetBO())
            {
                var columns = (List<object>)Call(form, "SetDetailSheetColumns");
                DataTable feeItems = ((DataColumnParm)columns[0]).DtData;
                Assert.Equal(new[] { "01", "02" }, new[] { feeItems.Rows[0]["pay_way"].ToString(), feeItems.Rows[1]["pay_way"].ToString() });
                Assert.Equal(2, feeItems.Rows.Count);

                var detail = new DataTable();
                detail.Columns.Add("pay_way");
                detail.Columns.Add("fee_amount", typeof(decimal));
                detail.Columns.Add("memo");
                detail.Rows.Add("01", 100m, "三月");
                detail.Rows.Add("", 5m, "");   // no fee item: counted in the total, not saved as a line
                detail.Rows.Add("02", 20.5m, "");
                form.dgvDetail.DtSource = detail;

                var master = (t_fm_cash_master)Call(form, "GetMasterEntityData");
                Assert.Equal("BO", master.trans_no);
                Assert.Equal(125.5m, master.sheet_amount);
                Assert.Equal("0", master.approve_flag);
                master.sheet_no = "BO0001";
                var lines = (List<IEntity>)Call(form, "GetDetailEntityData", master);
                Assert.Equal(2, lines.Count);
                new FMCashMasterBll().InsertSheet(master, lines);
            }

            Assert.Equal(125.5m, DBHelper.GetSingle("select sheet_amount from t_fm_cash_master where sheet_no = 'BO0001'"));
            DataTable saved = DBHelper.GetData("select fee_code, fee_amount, memo from t_fm_cash_detail where sheet_no = 'BO0001' order by fee_code");
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal("01", saved.Rows[0]["fee_code"]);
            Assert.Equal("三月", saved.Rows[0]["memo"]);
            Assert.Equal(20.5m, saved.Rows[1]["fee_amount"]);
        }
    }
}
