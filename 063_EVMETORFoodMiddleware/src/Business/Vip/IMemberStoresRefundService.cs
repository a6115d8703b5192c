using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 门店退款服务
    /// </summary>
    public interface IMemberStoresRefundService
    {
        /// <summary>
        /// 查询集合
        /// </summary>
        /// <returns>The refunds.</returns>
        /// <param name="requestParameter">Request parameter.</param>
        IList<MemberStoresRefundMasterModel> GetRefunds(WebRequestModel requestParameter);

        /// <returns>The model by identifier.</returns>
        MemberStoresRefundMasterModel GetModelById(WebRequestModel requestParameter);

        /// <summary>
        /// 查询指定年月的退款是否全部审核
        /// </summary>
        /// <returns>The is all audit.</returns>
        /// <param name="branchNo">Branch no.</param>
        /// <param name="month">Month.</param>
        string CheckIsAllAudit(string branchNo, string month);
        /// <summary>
        /// 插入
        /// </summary>
        /// <returns>The insert.</returns>
        /// <param name="model">Model.</param>
        WebResponseModel Insert(MemberStoresRefundMasterModel model);

        /// <summary>
        ///  修改
        /// </summary>
        /// <returns>The modify.</returns>
        /// <param name="model">Model.</param>
        WebResponseModel Modify(MemberStoresRefundMasterModel model);

        /// <summary>
        ///  审核
        /// </summary>
        /// <returns>The audit.</returns>
        /// <param name="requestParameter">Request parameter.</param>
        WebResponseModel Audit(WebRequestModel requestParameter);

        /// <summary>
        /// 取消审核
        /// </summary>
        /// <returns>The cancel.</returns>
        /// <param name="requestParameter">Request parameter.</param>
        WebResponseModel Cancel(WebRequestModel requestParameter);
    }
}
