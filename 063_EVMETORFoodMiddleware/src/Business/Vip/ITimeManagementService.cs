/*
 * Declares the ITimeManagementService contract in which every member takes a WebRequestModel and
 * returns a WebResponseModel. It covers packages (save, query, check, uncheck, lookup and number)
 * and marketing plans (save, query, enable, disable, lookup, and sale and use queries).
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface ITimeManagementService
    {
        WebResponseModel TMPackageSave(WebRequestModel requestModel);
        WebResponseModel TMPackageQuery(WebRequestModel requestModel);
        WebResponseModel TMPackageCheck(WebRequestModel requestModel);
        WebResponseModel TMPackageGetByID(WebRequestModel requestModel);
        WebResponseModel TMPackageUnCheck(WebRequestModel requestModel);
        /// <summary>
        /// This member also goes through the request envelope, so any input it needs must arrive
        /// inside the WebRequestModel.
        /// </summary>
        WebResponseModel TMPackageNOGet(WebRequestModel requestModel);
        WebResponseModel TMMarketingPlanSave(WebRequestModel requestModel);
        WebResponseModel queryTMMarketingPlan(WebRequestModel requestModel);
        WebResponseModel TimeManagementEnable(WebRequestModel requestModel);
        WebResponseModel TimeManagementDisable(WebRequestModel requestModel);
        WebResponseModel TMMPGetByID(WebRequestModel requestModel);
        WebResponseModel queryTMMarketingPlanSale(WebRequestModel requestModel);

        WebResponseModel queryTMMarketingPlanUse(WebRequestModel requestModel);
        WebResponseModel TMGetUseDetail(WebRequestModel requestModel);
    }
}
