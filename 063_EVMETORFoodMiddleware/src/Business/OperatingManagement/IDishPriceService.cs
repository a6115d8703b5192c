/*
 * Declares dish price queries over branch prices, price history and price change document detail.
 * History and detail each come in a typed or object form and a DataTable form. UpdateDishPrice
 * stands apart as an argumentless action.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Data;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IDishPriceService
    {
        /// <summary>
        /// Takes no arguments and returns void, so its outcome shows only through side effects or
        /// exceptions.
        /// </summary>
        void UpdateDishPrice();

        /// <summary>
        /// FindBranchDishPriceList and FindBranchDishPriceListNew share one signature and return
        /// type.
        /// </summary>
        IList<DishPriceModel> FindBranchDishPriceList(WebRequestModel requestParameter);

        IList<DishPriceModel> FindBranchDishPriceListNew(WebRequestModel requestParameter);

        /// <summary>
        /// 菜品调价历史记录
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        object FindDishHistoryPriceList(WebRequestModel requestParameter);
        /// <summary>
        /// 菜品调价历史记录2019年4月17日
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        DataTable FindDishHistoryPriceListNew(WebRequestModel requestParameter);

        /// <summary>
        /// 菜品改价会签明细表
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<DishPriceFlowDetailModel> FindDishPriceFlowHistoryList(WebRequestModel requestParameter);

        /// <summary>
        /// 菜品改价会签明细表 2018年11月23日
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        DataTable FindDishPriceFlowHistoryListNew(WebRequestModel requestParameter);


    }
}
