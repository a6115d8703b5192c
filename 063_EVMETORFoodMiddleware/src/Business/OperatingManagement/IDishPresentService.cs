/*
 * Declares dish present plans in two styles. The single-model operations use an int id, and the V2
 * list operations use long Ids. Plans can also be fetched and copied by plan_no. Every write
 * carries LogAttribute and returns WebResponseModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDishPresentService
    {
        IList<DishPresentModel> FindDishPresents(WebRequestModel requestParameter);

        /// <summary>
        /// Takes an int id, whereas GetDishPresentByIdV2 takes long values.
        /// </summary>
        DishPresentModel GetDishPresentById(int id);

        /// <summary>
        /// 根据Id获取坡赠菜品方案详情信息
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        List<DishPresentModel> GetDishPresentByIdV2(List<long> Ids);

        /// <summary>
        /// A plan_no can yield several models, and CopyDishPresent is keyed by the same plan_no.
        /// </summary>
        List<DishPresentModel> GetDishPresentByPlanNo(string plan_no);

        [LogAttribute]
        WebResponseModel AddDishPresent(DishPresentModel presentModel);

        [LogAttribute]
        WebResponseModel AddDishPresentV2(List<DishPresentModel> presentModel);

        [LogAttribute]
        WebResponseModel ModifyDishPresent(DishPresentModel presentModel);

        /// <summary>
        /// Takes the new models and a separate list of long Ids.
        /// </summary>
        [LogAttribute]
        WebResponseModel ModifyDishPresentV2(List<DishPresentModel> presentModel, List<long> Ids);

        [LogAttribute]
        WebResponseModel DeleteDishPresent(DishPresentModel presentModel);

        [LogAttribute]
        WebResponseModel DeleteDishPresentV2(List<DishPresentModel> presentModel);

        /// <summary>
        /// Disable and DisableNew share one signature, as do Enable and EnableNew.
        /// </summary>
        [LogAttribute]
        WebResponseModel Disable(DishPresentModel presentModel);

        [LogAttribute]
        WebResponseModel DisableNew(DishPresentModel presentModel);

        [LogAttribute]
        WebResponseModel Enable(DishPresentModel presentModel);

        [LogAttribute]
        WebResponseModel EnableNew(DishPresentModel presentModel);

        /// <summary>
        /// Needs only the plan_no string, with no model.
        /// </summary>
        [LogAttribute]
        WebResponseModel CopyDishPresent(string plan_no);
    }
}
