/*
 * Declares the service contract for dish promotion plans: listing them from a web request,
 * fetching them by sheet or plan number, and adding, modifying, auditing, enabling or disabling
 * and copying them. Every write method returns a WebResponseModel and carries the Log attribute,
 * while none of the read methods do.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDishPromotionMasterService
    {
        /// <summary>
        /// 查找菜品促销方案
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishPromotionMasterModel> FindDishPromotion(WebRequestModel request);

        /// <summary>
        /// 按单号查询菜品促销方案明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        DishPromotionMasterModel GetDishPromotionByNo(string sheetNo);

        /// <summary>
        /// Batch form of GetDishPromotionByNo: it takes several plan numbers and returns a list
        /// instead of a single model.
        /// </summary>
        List<DishPromotionMasterModel> GetDishPromotionByNoV2(List<string> planNo);

        /// <summary>
        /// Takes one plan number but returns a list, unlike GetDishPromotionByNo, which returns a
        /// single model.
        /// </summary>
        List<DishPromotionMasterModel> GetItemPromotionModelNew(string plan_no);
        /// <summary>
        /// 添加菜品促销方案
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDishPromotion(DishPromotionMasterModel model);

        /// <summary>
        /// List form of AddDishPromotion, so several plans can be added in one call.
        /// </summary>
        [Log]
        WebResponseModel AddDishPromotionV2(List<DishPromotionMasterModel> model);

        /// <summary>
        /// 修改菜品促销方案
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDishPromotion(DishPromotionMasterModel model);

        /// <summary>
        /// Takes the plans and a separate list of IDs; the signature itself does not tie the two
        /// lists together.
        /// </summary>
        [Log]
        WebResponseModel ModifyDishPromotionV2(List<DishPromotionMasterModel> model, List<string> IDs);

        /// <summary>
        /// List form of modify that takes no separate ID list.
        /// </summary>
        [Log]
        WebResponseModel ModifyDishPromotionNew(List<DishPromotionMasterModel> model);

        /// <summary>
        /// 审核菜品促销方案
        /// </summary>
        /// <param name="model"></param>
        /// <param name="audit"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AuditDishPromotion(DishPromotionMasterModel model, bool audit);

        /// <summary>
        /// 禁用菜品促销方案
        /// </summary>
        /// <param name="model"></param>
        /// <param name="disable"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel EnableDishPromotion(DishPromotionMasterModel model, bool disable);

        /// <summary>
        /// Identifies the plan by its number alone rather than by a model, with the same disable
        /// flag as EnableDishPromotion.
        /// </summary>
        [Log]
        WebResponseModel EnableDishPromotionNew(string plan_no, bool disable);

        /// <summary>
        /// 复制新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel CopyDishPromotion(DishPromotionMasterModel model);
    }
}
