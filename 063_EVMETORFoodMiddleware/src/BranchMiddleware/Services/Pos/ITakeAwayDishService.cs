using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    ///  外卖菜品对应
    /// </summary>
    public interface ITakeAwayDishService
    {
        /// <summary>
        /// 查询外卖平台菜品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        TakeAwayDishResultModel QueryOnlineDish(string branchNo, string businessType);

        /// <summary>
        /// 保存外卖平台菜品对应关系
        /// </summary>
        /// <param name="dishTable"></param>
        /// <param name="branchNo"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        bool SaveDishRelation(DataTable dishTable, string branchNo, string businessType);

        /// <summary>
        /// 获取本地菜品与外卖菜品对应关系数据
        /// </summary>
        /// <param name="businessType"></param>
        /// <returns></returns>
        DataTable GetDishRelationData(string businessType);

        /// <summary>
        /// 删除本地菜品与外卖菜品对应关系数据
        /// </summary>
        bool DeleteDishRel(string branchNo, string businessType, string dishNo, string onlineDishNo, string dishName);

        /// <summary>
        /// 获取外卖平台推送门店ID
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string GetWMOnLineShopID(string branchNo,out string MTShopID, out string BDShopID);


        /// <summary>
        /// 获取外卖平台菜品信息
        /// </summary>
        /// <param name="shopID"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        TakeAwayDishResultModel QueryOnlineDishInfo(string shopID, string businessType, string branchNo);


        /// <summary>
        /// 获取外卖订单异常信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        List<OrderToTalDetail> GetExceptionOrder(string branchNo, string businessType);


        /// <summary>
        /// 美团外卖苹果接收订单接口
        /// </summary>
        /// <param name="mTOrderPushModel"></param>
        /// <returns></returns>
        string MTOrderPushCallback(MTOrderPushModel mTOrderPushModel);

        /// <summary>
        /// 更新外卖订单状态（确认未处理、招行订单后）
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        string UpdateWmOrderStatus(string orderId, string businessType);

        /// <summary>
        /// 判断外卖订单是否存在
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        bool CheckOrderExits(string orderId, string businessType);

        /// <summary>
        /// 获取菜品绑定相关数据
        /// </summary>
        /// <returns></returns>
        Dictionary<string, List<string>> GetOnlineShopId(string branchNo);

        /// <summary>
        /// Returns the binding data as one string for a single online shop ID, like those returned
        /// by GetOnlineShopId.
        /// </summary>
        string GetBindDishData(string onlinShopId);


        /// <summary>
        /// A set-meal binding is keyed by online dish id and spec, local dish id and spec, business
        /// type and branch. suitDetial holds the components and suitNum the quantity.
        /// </summary>
        bool SaveDishSuit(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, DataTable suitDetial, string branchNo, int suitNum);

        /// <summary>
        /// Uses the same six-part key as SaveDishSuit.
        /// </summary>
        DataTable GetDishSuitDetialTable(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, string branchNo);

        /// <summary>
        /// Changes num for one component, picked by suit_dishId and suit_spec, within the six-part
        /// key.
        /// </summary>
        bool UpdateDishSuitDeatal(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, string suit_dishId, string suit_spec, string branchNo, int num);

        /// <summary>
        /// 饿了么异步推送订单接口
        /// </summary>
        /// <param name="elemPushOrder"></param>
        /// <returns></returns>
        string ElemOrderPushCallback(ElemPushOrder elemPushOrder);

        /// <summary>
        /// Takes the pushed payload as a raw string and returns nothing, unlike the Meituan and
        /// Ele.me callbacks, which return a string reply.
        /// </summary>
        void CDOrderPushCallback(string args);

        /// <summary>
        /// Deletes one component under the same key used by UpdateDishSuitDeatal.
        /// </summary>
        bool DeleteDishSuitDeatal(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, string suit_dishId, string suit_spec, string branchNo);
    }

}
