using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// Service contract for syncing dish prices and dish names. RefreshData returns an untyped
    /// object that the caller must interpret.
    /// </summary>
    public interface ISyncDishPrice
    {
        /// <summary>
        /// 刷新同步数据（点击一次，只能触发一次；）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object RefreshData(WebRequestModel request);

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel UploadBranchesData(WebRequestModel request);

        /// <summary>
        ///  菜品同步
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel SyncDishNameData(WebRequestModel request);
    }
}
