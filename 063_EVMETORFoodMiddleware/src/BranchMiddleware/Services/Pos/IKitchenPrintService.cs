using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for kitchen print flags. Both overloads default the flag to "1", one taking a list
    /// and one a single dish.
    /// </summary>
    public interface IKitchenPrintService
    {
        /// <summary>
        /// 修改门店点菜打印状态
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="kitchenPrintFlag"></param>
        /// <returns></returns>
        bool UpdateOrderDishKitchenPrintFlag(List<OrderDishModel> listDishes, string kitchenPrintFlag = "1");


         /// <summary>
        /// 修改门店点菜打印状态
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="kitchenPrintFlag"></param>
        /// <returns></returns>
        bool UpdateOrderDishKitchenPrintFlag(OrderDishModel listDishes, string kitchenPrintFlag = "1");
    }
}
