using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 订单接口
    /// </summary>
    public interface IOrderService
    {
        /// <summary>
        /// 台位整单出菜
        /// </summary>
        /// <param name="table">桌台编号</param>
        /// <returns></returns>
        ReturnModel TableMakeOut(TableManageTable table);

        /// <summary>
        /// 餐厅整单出菜
        /// </summary>
        /// <param name="type">餐位类型</param>
        /// <returns></returns>
        ReturnModel TypeMakeOut(OrderActionType type);

        /// <summary>
        /// 对应台位（类型）出菜（堂食/外卖/预订）
        /// </summary>
        /// <param name="order">出菜方式（堂食/外卖/预订）及桌台编号</param>
        /// <returns></returns>
        ReturnModel DishMakeOut(OrderActionDish order);

        /// <summary>
        /// 台位整单催菜
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel TableCall(TableManageTable table);

        /// <summary>
        /// 餐厅整单催菜
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        ReturnModel TypeCall(OrderActionType type);

        /// <summary>
        /// 对应台位（类型）催菜（堂食/外卖/预订）
        /// </summary>
        /// <param name="order">出菜方式及桌台编号</param>
        /// <returns></returns>
        ReturnModel DishCall(OrderActionDish order);

        /// <summary>
        /// 台位整单催促
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel TableHasten(TableManageTable table);

        /// <summary>
        /// 餐厅整单催促
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        ReturnModel TypeHasten(OrderActionType type);

        /// <summary>
        /// 对应台位（类型）催菜（堂食/外卖/预订）
        /// </summary>
        /// <param name="order">催促方式及桌台编号</param>
        /// <returns></returns>
        ReturnModel DishHasten(OrderActionDish order);

        /// <summary>
        /// 台位菜品餐后退菜
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        ReturnModel ReturnDish(OrderRetuenDish order);

        /// <summary>
        /// 已称重菜品确认称重
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        ReturnModel ConfirmWeight(OrderActionConfirmWeight order);

        /// <summary>
        /// 已暂缓确认下单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        ReturnModel ConfirmOrder(OrderActionConfirmOrder order);
    }
}
