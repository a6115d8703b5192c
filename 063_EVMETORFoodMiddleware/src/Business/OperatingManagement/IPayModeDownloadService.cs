using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Entities.OperatingManagement;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// 付款方式下载登录
    /// </summary>
    public interface IPayModeDownloadService
    {
        #region 门店付款下载

        /// <summary>
        ///   查询门店付款下载信息
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<PayModeDownloadModel> GetAllList(WebRequestModel requestParameter);

        /// <summary>
        /// 查询机构对应的付款方式
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<PayModeDownloadModel> FindPayModeDownloadList(WebRequestModel requestParameter);

        /// <summary>
        /// 查询付款方式列表来设置门店付款方式下载
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<PayModeModel> SelectPayModeDown(WebRequestModel requestParameter);

        /// <summary>
        /// 增加编辑
        /// </summary>
        /// <param name="branchList"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(List<string> branchList, List<PayModeDownload> list);

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="list">门店编号集合</param>
        /// <param name="sourceBranchId">源机构id</param>
        /// <returns></returns>
        [Log]
        WebResponseModel Copy(List<string> list, string sourceBranchId);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="payModeNo"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(string branchNo, string payModeNo);

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="branchList"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteAll(List<string> branchList);

        #endregion
    }
}
