using System;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.Remoting.Messaging;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using SqlServerStandIn;
using Xunit;

namespace Enterprise.Tests.Ordering
{
    [Collection("WCT3 helper context")]
    public class WctMemberCacheTests
    {
        [Fact]
        public void CachedMemberTakesTheCurrentBalanceFromTheShopDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wct3-" + Guid.NewGuid().ToString("N"));
            string savedConnection = ClientContext.Current.ConnectionString, savedProduct = ClientContext.Current.ProductCode;
            using (var server = new TdsServer(0, dir))
            {
                server.Start();
                string connection = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=wct3_member;User ID=sa;Password=sa";
                ClientContext.Current.ConnectionString = connection;
                ClientContext.Current.ProductCode = "okjkv13"; // amounts stored in clear
                CallContext.FreeNamedDataSlot("SXConn");
                try
                {
                    Exec(connection, "create table t_m_member (memberNo varchar(20), mobile varchar(20), openid varchar(40), money varchar(20), vch_realamount varchar(20), point decimal(12,2), ticketCount int, update_time datetime)");
                    Exec(connection, "insert into t_m_member values ('M001', '13900000001', 'ox1', '120', '100', 35, 2, '2026-01-01 08:00:00')");
                    Exec(connection, "create procedure pr_wct_get_memberinfo @openid varchar(40), @mobile varchar(20), @memberno varchar(20) as " +
                        "select memberNo, money, vch_realamount, point, ticketCount, update_time from t_m_member " +
                        "where memberNo = @memberno or (@mobile <> '' and mobile = @mobile) or (@openid <> '' and openid = @openid)");

                    var first = MemberCacheMgr.GetMemberInfo("", "13900000001", "", "");
                    Assert.Equal("M001", first.memberNo);
                    Assert.Equal(120m, first.amount);
                    Assert.Equal(100m, first.realamount);

                    // a payment elsewhere: the cached member shows the shop database's balance
                    Exec(connection, "update t_m_member set money = '80', point = 40 where memberNo = 'M001'");
                    var second = MemberCacheMgr.GetMemberInfo("", "", "M001", "");
                    Assert.Equal(80m, second.amount);
                    Assert.Equal(40m, second.point);

                    Assert.Null(MemberCacheMgr.GetMemberInfo("", "13900000009", "", ""));
                }
                finally
                {
                    MemberCacheMgr.RemoveCacheMember("M001");
                    CallContext.FreeNamedDataSlot("SXConn");
                    SqlConnection.ClearAllPools();
                    ClientContext.Current.ConnectionString = savedConnection;
                    ClientContext.Current.ProductCode = savedProduct;
                }
            }
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static void Exec(string connection, string sql)
        {
            using (var conn = new SqlConnection(connection))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void BalanceThatCannotBeEncryptedFailsInsteadOfGivingAnEmptyAmount()
        {
            ClientLogger.Init();
            string savedProduct = ClientContext.Current.ProductCode;
            ClientContext.Current.ProductCode = "issposv1"; // a product the helper has no fee algorithm for
            try
            {
                Assert.ThrowsAny<Exception>(() => DESHelper.MemAmountEncrypt(150m));
            }
            finally
            {
                ClientContext.Current.ProductCode = savedProduct;
            }
        }
    }
}
