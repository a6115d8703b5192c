using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Update
{
    /// <summary>
    /// Version lookup and package download for POS upgrades.
    /// </summary>
    public interface IUpgradeService
    {
        /// <summary>
        /// 获取最新的版本
        /// </summary>
        /// <returns></returns>
        AppVersion GetLastPosVersion(ref string strDate);

        /// <summary>
        /// 获取版本包的字节数
        /// </summary>
        /// <param name="version">版本实体对象</param>
        /// <returns></returns>
        byte[] GetVersionFileData(AppVersion version);
    }
}
