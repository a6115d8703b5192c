using System.Collections.Generic;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    public class DishMaterialTests : IClassFixture<BranchDatabaseFixture>
    {
        private readonly BranchDatabaseFixture fixture;

        public DishMaterialTests(BranchDatabaseFixture fixture)
        {
            this.fixture = fixture;
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
        }

        // Two specs of a dish use the same material, so the list holds it twice: the department is
        // saved for both rows.
        [Fact]
        public void DepartmentOfAMaterialOfTwoSpecsIsSaved()
        {
            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                db.Execute("insert into t_stbr_dish_material (int_flowID, ch_dishno, ch_materialno, vch_spec) values (1, 'D01', 'M01', '大'), (2, 'D01', 'M01', '小')");
            }

            Assert.True(new DishMaterialService().SaveDishMaterial(new List<DishMaterialModel>
            {
                new DishMaterialModel { Dishno = "D01", Materialno = "M01", Deptno = "02", Spec = "大" },
                new DishMaterialModel { Dishno = "D01", Materialno = "M01", Deptno = "02", Spec = "小" }
            }));

            using (var db = new PGSqlHelper(fixture.ConnectionString))
            {
                Assert.Equal(2, db.ExecuteScalar<int>("select count(*) from t_stbr_dish_material where ch_deptno = '02'"));
            }
        }
    }
}
