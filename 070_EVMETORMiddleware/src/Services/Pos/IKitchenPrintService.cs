using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 后厨打印服务接口
    /// </summary>
    public interface IKitchenPrintService
    {
        /// <summary>
        /// 更新菜品的打印标记
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="kitchenPrintFlag"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        bool UpdateOrderDishKitchenPrintFlag(List<OrderDishModel> listDishes, string kitchenPrintFlag = "1", string reason = "");

        /// <summary>
        /// 更新菜品的打印标记
        /// </summary>
        /// <param name="listDishes">单个菜品模型</param>
        /// <param name="kitchenPrintFlag">打印标识</param>
        /// <returns></returns>
        bool UpdateOrderDishKitchenPrintFlag(OrderDishModel listDishes, string kitchenPrintFlag = "1");

        /// <summary>
        /// Sets the kitchen print flag on dishes whose printing ended in error. The flag defaults
        /// to "1", the same default the other overloads use.
        /// </summary>
        bool UpdatKitchenPrintFlagForErrorComplete(List<OrderDishModel> listDishes, string kitchenPrintFlag = "1");
    }
}
