using System;
using System.Data;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// A stored-value recharge through line B's RMVipInfoBll (055, on 059's RMVipInfoDal) on the
    /// SQL Server stand-in: the card gets the new (encrypted) balance and its total recharged, and the
    /// branch's recharged total that the franchise grant check reads counts it.
    /// </summary>
    public class FoodVipRechargeTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public FoodVipRechargeTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RechargeAddsToTheCardAndToTheBranchTotal()
        {
            Assert.True(fixture.Connected);
            foreach (string table in new[] { "t_rm_vip_info", "t_rm_vip_savelist", "t_rm_vip_type", "t_sys_operator" })
            {
                try { DBHelper.ExecuteSql("drop table " + table); } catch (Exception) { }
            }
            DBHelper.ExecuteSql("create table t_rm_vip_info (card_id varchar(20) primary key, card_no varchar(20), card_type varchar(4), branch_no varchar(6), oper_id varchar(10), residual_amt varchar(40), save_amt decimal(16,4), modify_date datetime, vip_credentials varchar(2))");
            DBHelper.ExecuteSql("create table t_rm_vip_savelist (card_id varchar(20), card_no varchar(20), card_type varchar(4), branch_no varchar(6), flow_no varchar(20), consum_amt decimal(16,4), oper_des nvarchar(40), oper_type varchar(2), oper_id varchar(10), ope_date datetime, real_amt decimal(16,4), memo nvarchar(60), payway varchar(10), residue_amt varchar(40))");
            DBHelper.ExecuteSql("create table t_rm_vip_type (type_id varchar(4), type_name nvarchar(20), saving_flag varchar(1), ralvibex_flag varchar(1))");
            DBHelper.ExecuteSql("create table t_sys_operator (oper_id varchar(10), oper_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_rm_vip_info (card_id, card_no, card_type, branch_no, residual_amt, save_amt) values ('B001', 'B001', '01', '002', '0', 50)");
            var bll = new EVMETOR.FOOD.BLL.RMVipInfoBll();
            var card = new EVMETOR.FOOD.Model.t_rm_vip_info { card_id = "B001", card_no = "B001", card_type = "01" };
            card.residual_amt = bll.Encrypt("110");
            card.save_amt = 110;
            card.consum_amt = 100;
            card.branch_no = "002";
            card.oper_id = "1001";

            string err;
            Assert.True(bll.UpdateResidualAmt("RMB", "", card, "P01", 10, out err), err);

            DataTable row = bll.GetCardVipInfo("B001");
            Assert.Equal(110m, bll.Decrypt(row.Rows[0]["residual_amt"].ToString()));
            Assert.Equal(160m, Convert.ToDecimal(row.Rows[0]["save_amt"]));
            DataTable total = bll.GetSavingAmt("002", DateTime.Today, DateTime.Today.AddDays(1));
            Assert.Equal(110m, Convert.ToDecimal(total.Rows[0]["sav_amt"]));
        }
    }
}
