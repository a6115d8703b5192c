/*
 * Declares a read-only run-time context: a cache manager, the current operator and provider
 * account, stock settings, a settings list, the object container and locker data.
 */
using System.Collections.Generic;
using EVMETOR.Core.Caching;

namespace EVMETOR.Food.Middleware
{
    /// <summary>
    /// 运行上下文
    /// </summary>
    public interface IContext
    {
        ICacheManager CacheManager { get; }

        Models.Sys.OperatorModel CurrentUser { get; }

        Models.Pur.ProviderAccountModel CurrentProviderUser { get; }

        Models.Sys.SysStockSettingModel SysStockSetting { get; }

        IList<ISetting> Settings { get; }

        IObjectContainer Container { get; }

        Models.LockerInfo LockerData { get; }
    }
}
