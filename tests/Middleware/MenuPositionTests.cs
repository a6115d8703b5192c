using System.Collections.Generic;
using System.Linq;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business.Pos;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using EVMETOR.PGSwitch.Preparation;
using Xunit;

namespace Enterprise.Tests.Middleware
{
    /// <summary>
    /// 035's menu positions on the branch PostgreSQL, saved through the contract's form and read
    /// back in the saved order.
    /// </summary>
    public class MenuPositionTests : IClassFixture<BranchDatabaseFixture>
    {
        public MenuPositionTests(BranchDatabaseFixture fixture)
        {
            PgConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            new DatabaseInitTask().CreateItemTablesForPG();
            GlobalConfig.Current.ClientType = "1";
            GlobalConfig.Current.PGSQLConnectionStrings = fixture.ConnectionString;
            ClientConfig.Current.ClientType = "1";
        }

        [Fact]
        public void SavedMenuOrderIsReadBack()
        {
            IMenuPositionService service = new MenuPositionService();
            var saved = new List<SysMenuModel>
            {
                new SysMenuModel { DisplayName = "点菜", Index = 2 },
                new SysMenuModel { DisplayName = "结账", Index = 1 },
            };
            Assert.True(service.SaveMenuPosition(saved, true));

            var menus = new List<SysMenuModel> { new SysMenuModel { DisplayName = "点菜" }, new SysMenuModel { DisplayName = "结账" }, new SysMenuModel { DisplayName = "交班" } };
            var loaded = new MenuPositionService().LoadMenuPosition(menus);
            Assert.Equal(new[] { "结账", "点菜", "交班" }, loaded.Select(m => m.DisplayName).ToArray());
        }
    }
}
