using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.Dal.SqlDal;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The till's server queries (029 SqlDal) as its business classes call them while connected,
    /// on the SQL Server stand-in.
    /// </summary>
    public class TillServerTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public TillServerTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            GConn.SetServerDal(new SqlDal());
        }

        [Fact]
        public void GiftCertificateTakenInPaymentIsNotFoundAgain()
        {
            Assert.True(fixture.Connected);
            try { DBHelper.ExecuteSql("drop table t_rm_gift_certificate"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_rm_gift_certificate (giftcert_no varchar(20) primary key, flow_no varchar(20), pay_oper varchar(8), pay_date datetime, pay_branch varchar(6), " +
                "gift_type varchar(6), gift_money decimal(16,4), oper_id varchar(8), oper_date datetime, status char(1), begin_date datetime, end_date datetime, send_branch varchar(6), consume_amt decimal(16,4), gift_cls_name nvarchar(20))");
            DBHelper.ExecuteSql("insert into t_rm_gift_certificate (giftcert_no, gift_money, status, begin_date, end_date, send_branch) values " +
                "('G100', 50, '1', dateadd(day, -1, getdate()), dateadd(day, 30, getdate()), '001'), ('G200', 20, '1', dateadd(day, -30, getdate()), dateadd(day, -1, getdate()), '001')");
            var bll = new CertificateBll();

            Assert.Equal(50m, bll.GetCertificate("G100").gift_money);
            Assert.Null(bll.GetCertificate("G200"));

            IDbTransaction trans = DBHelper.BeginSQLTrans();
            Assert.True(bll.UpdateCertificate("G100", "0010001", "1001", "001", trans));
            trans.Commit();

            Assert.Null(bll.GetCertificate("G100"));
            DataTable row = DBHelper.GetData("select status, flow_no, pay_branch from t_rm_gift_certificate where giftcert_no = 'G100'");
            Assert.Equal("2", row.Rows[0]["status"].ToString());
            Assert.Equal("0010001", row.Rows[0]["flow_no"].ToString());
        }

        [Fact]
        public void ReturnFindsTheReceiptByItsNumberWithoutTheTillPrefix()
        {
            try { DBHelper.ExecuteSql("drop table t_rm_saleflow"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_rm_saleflow (flow_no varchar(20), branch_no varchar(6), item_no varchar(20), sale_qnty decimal(16,4), oper_date datetime)");
            DBHelper.ExecuteSql("insert into t_rm_saleflow (flow_no, branch_no, item_no, sale_qnty, oper_date) values ('T0100012', '001', '0001', 2, getdate()), ('0100013', '002', '0001', 1, getdate())");
            var bll = new RetBll();

            string flowNo = "0100012";
            Assert.True(bll.CheckSaleBill_T("001", ref flowNo));
            Assert.Equal("T0100012", flowNo);

            string other = "0100013";
            Assert.False(bll.CheckSaleBill_T("001", ref other));
            Assert.Equal("0100013", other);
        }

        [Fact]
        public void AReceiptReturnedTwiceInPartOffersWhatIsLeftAtItsPrice()
        {
            try { DBHelper.ExecuteSql("drop table t_rm_saleflow"); } catch (Exception) { }
            try { DBHelper.ExecuteSql("drop table t_rm_payflow"); } catch (Exception) { }
            try { DBHelper.ExecuteSql("drop table t_bd_item_info"); } catch (Exception) { }
            DBHelper.ExecuteSql("create table t_rm_saleflow (flow_no varchar(20), branch_no varchar(6), item_no varchar(20), source_price decimal(16,4), sale_price decimal(16,4), cost_price decimal(16,4), " +
                "sale_qnty decimal(16,4), sale_money decimal(16,4), sell_way char(1), oper_id varchar(8), sale_man varchar(8), oper_date datetime, shift_no char(1), spec_flag char(1), pref_amt decimal(16,4), " +
                "in_price decimal(16,4), ralvibex_num decimal(16,4), card_id varchar(20), card_no varchar(20), pro_id varchar(20), plan_no varchar(20))");
            DBHelper.ExecuteSql("create table t_rm_payflow (flow_no varchar(20), voucher_no varchar(20))");
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), unit_no varchar(6), item_name nvarchar(40), item_subname nvarchar(40), item_size varchar(20))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name) values ('0001', N'面包')");
            // sold 5 at 6.00; two later receipts each return one against it
            DBHelper.ExecuteSql("insert into t_rm_saleflow (flow_no, branch_no, item_no, sale_price, sale_qnty, sale_money, sell_way, oper_date) values " +
                "('0100020', '001', '0001', 6, 5, 30, 'A', getdate()), ('0100021', '001', '0001', 6, -1, -6, 'B', getdate()), ('0100022', '001', '0001', 6, -1, -6, 'B', getdate())");
            DBHelper.ExecuteSql("insert into t_rm_payflow (flow_no, voucher_no) values ('0100021', '0100020'), ('0100022', '0100020')");

            DataTable left = new SqlDal().GetReteSaleFlowData("001", "0100020");

            Assert.Single(left.Rows);
            Assert.Equal(3m, Convert.ToDecimal(left.Rows[0]["sale_qnty"]));
            Assert.Equal(18m, Convert.ToDecimal(left.Rows[0]["sale_money"]));
        }
    }
}
