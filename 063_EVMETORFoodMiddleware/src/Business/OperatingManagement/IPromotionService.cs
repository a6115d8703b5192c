using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// Service contract for discount plans. Each "New" add or modify method has no [Log] attribute,
    /// unlike its counterpart, so its changes are not logged by that mechanism.
    /// </summary>
    public interface IPromotionService
    {
        /// <summary>
        /// 查询折扣方案
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<PromotionModel> FindPromotion(WebRequestModel request);

        /// <summary>
        /// 查询折扣方案
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<PromotionModel> FindPromotionNew(WebRequestModel request);

        /// <summary>
        /// 查找折扣方案
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        PromotionModel GetPromotion(string no);

        /// <summary>
        /// 查找折扣方案
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        PromotionModel GetPromotion2(string no);

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddPromotion(PromotionModel model);

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddPromotionNew(PromotionModel model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyPromotion(PromotionModel model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel ModifyPromotionNew(PromotionModel model);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeletePromotion(PromotionModel model);

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AuditPromotion(PromotionModel model);

        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Stopflag"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel StopPromotion(PromotionModel model, string Stopflag);
    }
}
