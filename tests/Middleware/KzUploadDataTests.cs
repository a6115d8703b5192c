using System.Linq;
using EVMETOR.KZService.Service;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 069's KZ upload reads the branch's base data from the till's PostgreSQL.
    /// </summary>
    public class KzUploadDataTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public KzUploadDataTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
        }

        // The tables sent to the KZ cloud are the branch's tables not stopped, names trimmed.
        [Fact]
        public void UploadListsTheTablesInUse()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("delete from selrofen_bt_table");
                db.Execute(@"insert into selrofen_bt_table (ch_tableno, ch_temp, int_id, vch_tablename, ch_typeno, ch_stopflag)
                             values ('A1', 'N', 1, '大厅1 ', '01', null), ('A2', 'N', 2, '大厅2', '01', 'N'), ('A3', 'N', 3, '停用', '01', 'Y')");
            }

            var tables = new UploadDataServiceForKZ().GetTableInfo().OrderBy(t => t.tableno).ToList();

            Assert.Equal(new[] { "A1", "A2" }, tables.Select(t => t.tableno).ToArray());
            Assert.Equal("大厅1", tables[0].tablename);
            Assert.Equal("01", tables[0].typeno);
        }
    }
}
