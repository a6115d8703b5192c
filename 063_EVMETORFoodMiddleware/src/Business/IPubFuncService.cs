/*
 * Declares utility calls: a data query named by func that takes JSON data and returns errors
 * through an out string. It also declares a database upgrade, raw SQL execution, and a version
 * update.
 */
using Newtonsoft.Json.Linq;
using System.Data;

namespace EVMETOR.Food.Middleware.Business
{
    public interface IPubFuncService
    {
        DataTable GetPubFuncData(string func, JObject data, out string errorMsg);

        bool UpgradeDb(string extractPath);

        void ExecuteSqlCommand(string sql);

        void UpdateElectronicScaleSqlVersion(string versionNo, string appName);
    }
}
