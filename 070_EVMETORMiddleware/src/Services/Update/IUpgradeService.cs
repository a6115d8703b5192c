/*
 * Declares the upgrade contract: get the latest POS version, then fetch that version's file bytes.
 */
using System.Data.SQLite;
using EVMETOR.Core;

namespace EVMETOR.Middleware.Services.Update
{
    /// <summary>
    /// 升级服务接口
    /// </summary>
    public interface IUpgradeService
    {
        /// <summary>
        /// strDate is passed by ref, so a date string can come back alongside the version.
        /// </summary>
        AppVersion GetLastPosVersion(ref string strDate);
        byte[] GetVersionFileData(AppVersion version);
    }
}
