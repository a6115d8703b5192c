using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using EVMETOR.WCTQueuingNumServices;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// The queue screen's open-table dialog (078 FrmOpenTable) fills its marketer and waiter boxes
    /// from WctQueServices, on the branch PostgreSQL with the till's own table services.
    /// </summary>
    public class QueueOpenTableTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public QueueOpenTableTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
            ConfigureModelMapping.Configure();
        }

        // Waiters are the branch's employees; marketers only those flagged as marketers.
        [Fact]
        public void OpenTableDialogListsMarketersAndWaiters()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_sys_emp");
                db.Execute("delete from selrofen_sys_oper_branchyg");
                db.Execute("insert into selrofen_sys_emp (vch_empno, vch_empname, ch_markflag) values ('E01', '张三', 'Y'), ('E02', '李四', 'N')");
                db.Execute("insert into selrofen_sys_oper_branchyg (vch_operID, ch_branchno, Type) values ('E01', '0001', '1'), ('E02', '0001', '1')");
            }

            var marks = WctQueServices.Current.GetMarks();
            var waiters = WctQueServices.Current.GetWaiters();

            Assert.Equal(new[] { "E01" }, marks.Select(m => m.VchOperID.Trim()).ToArray());
            Assert.Equal(new[] { "E01", "E02" }, waiters.Select(m => m.VchOperID.Trim()).OrderBy(x => x).ToArray());
        }
    }
}
