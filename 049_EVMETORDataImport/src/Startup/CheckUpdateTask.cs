/*
 * A start-up step that, when a connection string is saved and the connection check passes,
 * prepares the import module's database; Main runs it after loading Config.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.DataImport.Views;

namespace EVMETOR.DataImport.Startup
{
    public class CheckUpdateTask : IStartupTask
    {
        public int Order
        {
            get
            {
                return 1;
            }
        }

        public string Description
        {
            get
            {
                return "检查更新";
            }
        }
        public void Execute()
        {
            // Reads the shared Config, which must be set before Execute runs.
            var config = Singleton<Config>.Instance;
            var dbConnectionString = config.DbConnectionString;
            // With no saved connection the step is skipped, and Main then shows the settings
            // dialog.
            if (string.IsNullOrWhiteSpace(dbConnectionString))
                return;
            // Setup runs only if the check passes, so a server that cannot be reached is skipped
            // without error.
            var flag = config.CheckConnection(dbConnectionString);
            if (flag)
            {
                var sqlHelper = new MsSqlHelper(dbConnectionString);
                //初始化数据库
                DatabaseConfig.SetupImportModule(sqlHelper);
            }
        }
    }
}
