/*
 * Declares the dish allowance contract. A list query runs from a WebRequestModel and a single
 * lookup uses three keys. Add, update, disable, enable and batch add all carry LogAttribute and
 * return WebResponseModel. A voucher lookup also carries LogAttribute.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDishAllowanceService
    {
        IList<DishAllowanceModel> FindList(WebRequestModel requestParameter);

        /// <summary>
        /// A record is identified by allowanceNo, dishNo and spec together, not by one id.
        /// </summary>
        DishAllowanceModel GetModelById(string allowanceNo, string dishNo, string spec);

        [LogAttribute]
        WebResponseModel Add(DishAllowanceModel model);

        [LogAttribute]
        WebResponseModel Update(DishAllowanceModel model);

        [LogAttribute]
        WebResponseModel Disable(DishAllowanceModel model);

        [LogAttribute]
        WebResponseModel Enable(DishAllowanceModel model);

        /// <summary>
        /// 根据优惠券ID得到优惠券实体
        /// </summary>
        /// <returns></returns>
        [LogAttribute]
        DishAllowanceModel GetVouderModel(string vouderId);

        /// <summary>
        /// The batch add takes an IList of models in one call.
        /// </summary>
        [LogAttribute]
        WebResponseModel BatAddAllowance(IList<DishAllowanceModel> allowances);
    }
}
