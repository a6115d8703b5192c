using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.DistributionCenter;
using EVMETOR.Core.Data;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.DistributionCenter
{
    /// <summary>
    /// Logistics-centre difference adjustment sheets: query, modify, audit and unaudit; the three
    /// writes carry LogAttribute.
    /// </summary>
    public interface IDCDiffHandleService
    {
        /// <summary>
        /// 查询物流中心调整单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetDcenterListData(WebRequestModel request);

        /// <summary>
        /// 根据单据编号 查询物流中心差异调整单
        /// </summary>
        /// <param name="rules"></param>
        /// <returns></returns>
        DcenterMasterModel GetDcenterMasterData(IList<CondictionRule> rules);

        /// <summary>
        /// 修改物流中心调整单
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel ModifyDataPresent(DcenterMasterModel model);

        /// <summary>
        /// 审核物流中心调整单
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel AduitDataPresent(DcenterMasterModel model);

        /// <summary>
        /// 反审核物流中心调整单
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel UnAduitDataPresent(DcenterMasterModel model);
    }
}
