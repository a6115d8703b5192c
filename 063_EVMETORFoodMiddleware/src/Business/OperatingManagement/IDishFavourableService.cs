/*
 * Declares dish favourable records, looked up by int id and listed from a WebRequestModel. Add,
 * modify, enable and batch add each carry LogAttribute and return WebResponseModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDishFavourableService
    {
        IList<DishFavourableModel> FindFavourables(WebRequestModel request);

        DishFavourableModel GetFavourable(int id);

        [LogAttribute]
        WebResponseModel AddFavourable(DishFavourableModel favourable);
        
        [LogAttribute]
        WebResponseModel ModifyFavourable(DishFavourableModel favourable);

        /// <summary>
        /// A single method covers both directions through the bool enable, unlike
        /// IDishAllowanceService, which has separate Enable and Disable.
        /// </summary>
        [LogAttribute]
        WebResponseModel EnableFavourable(DishFavourableModel favourable, bool enable);

        /// <summary>
        /// Takes an IList so several records go in one call.
        /// </summary>
        [LogAttribute]
        WebResponseModel BatAddFavourable(IList<DishFavourableModel> favourables);
    }
}
