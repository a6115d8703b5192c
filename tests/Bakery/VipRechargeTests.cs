using System;
using System.Data;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// A member card recharge through 028's RMVipInfoBll on the SQL Server stand-in: the card's
    /// (encrypted) balance is stored and the recharge is written to the savings flow.
    /// </summary>
    public class VipRechargeTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public VipRechargeTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RechargeStoresTheNewBalanceAndWritesTheSavingsFlow()
        {
            Assert.True(fixture.Connected);
            foreach (string table in new[] { "t_rm_vip_info", "t_rm_vip_savelist" })
            {
                try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_rm_vip_info (card_id varchar(20) primary key, card_no varchar(20), card_type varchar(4), branch_no varchar(6), oper_id varchar(10), residual_amt varchar(40), save_amt decimal(16,4), modify_date datetime)");
            DBHelper.ExecuteSql("create table t_rm_vip_savelist (card_id varchar(20), card_no varchar(20), card_type varchar(4), branch_no varchar(6), flow_no varchar(20), consum_amt decimal(16,4), oper_des nvarchar(40), oper_type varchar(2), oper_id varchar(10), ope_date datetime, real_amt decimal(16,4), memo nvarchar(60), payway varchar(10), residue_amt varchar(40))");
            DBHelper.ExecuteSql("insert into t_rm_vip_info (card_id, card_no, card_type, branch_no, residual_amt, save_amt) values ('V001', 'V001', '01', '001', '0', 0)");
            var bll = new RMVipInfoBll();
            var card = new t_rm_vip_info { card_id = "V001", card_no = "V001", card_type = "01", branch_no = "001", oper_id = "1001" };
            card.residual_amt = bll.Encrypt("120");
            card.save_amt = 100;

            string err;
            Assert.True(bll.UpdateResidualAmt("RMB", "", card, "F0001", 20, 100, out err), err);

            Assert.Equal(120m, bll.Decrypt(DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = 'V001'").ToString()));
            DataTable flow = DBHelper.GetData("select consum_amt, real_amt, flow_no, payway from t_rm_vip_savelist where card_id = 'V001'");
            Assert.Equal(1, flow.Rows.Count);
            Assert.Equal(120m, Convert.ToDecimal(flow.Rows[0]["consum_amt"]));
            Assert.Equal(100m, Convert.ToDecimal(flow.Rows[0]["real_amt"]));
            Assert.Equal("F0001", flow.Rows[0]["flow_no"].ToString().Trim());
        }
    }
}
