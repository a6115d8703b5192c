using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// Contract for mapping local dishes to delivery platform dishes and for handling orders that
    /// the platforms push to the store.
    /// </summary>
    public interface ITakeAwayDishService
    {
        /// <summary>
        /// 获取线上菜品数据
        /// </summary>
        /// <param name="branchNo">品牌编号</param>
        /// <param name="businessType">收银通外卖业务类型</param>
        /// <returns></returns>
        TakeAwayDishResultModel QueryOnlineDish(string branchNo, string businessType);

        /// <summary>
        /// 菜品关系保存线上存储
        /// </summary>
        /// <param name="dishTable">菜品关系表数据源</param>
        /// <param name="branchNo">品牌编号</param>
        /// <param name="businessType">收银通外卖业务类型</param>
        /// <returns></returns>
        bool SaveDishRelation(DataTable dishTable,string branchNo, string businessType);

        /// <summary>
        /// 获取菜品关系
        /// </summary>
        /// <param name="businessType"></param>
        /// <returns></returns>
        DataTable GetDishRelationData(string businessType);

        /// <summary>
        /// 删除菜品关系
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="businessType"></param>
        /// <param name="dishNo"></param>
        /// <param name="onlineDishNo"></param>
        /// <param name="dishName"></param>
        /// <returns></returns>
        bool DeleteDishRel(string branchNo, string businessType, string dishNo, string onlineDishNo, string dishName);
        /// <summary>
        /// 查询订单类型，获取平台门店编号
        /// </summary>
        /// <param name="branchNo">品牌店编号</param>
        /// <param name="MTShopID">美团门店编号</param>
        /// <param name="BDShopID">百度门店编号</param>
        /// <returns></returns>
        string GetWMOnLineShopID(string branchNo, out string MTShopID, out string BDShopID);
        
        /// <summary>
        /// 检查是否已经向线上绑定过菜品
        /// </summary>
        /// <param name="shopID">门店编号</param>
        /// <param name="businessType">业务类型</param>
        /// <param name="branchNo">品牌店编号</param>
        /// <returns></returns>
        TakeAwayDishResultModel QueryOnlineDishInfo(string shopID,string businessType, string branchNo);

        /// <summary>
        /// 获取异常订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        List<OrderToTalDetail> GetExceptionOrder(string branchNo, string businessType);


        /// <summary>
        /// 处理美团推送外卖订单
        /// </summary>
        /// <param name="mTOrderPushModel"></param>
        /// <returns></returns>
        string MTOrderPushCallback(MTOrderPushModel mTOrderPushModel);

        /// <summary>
        /// 处理饿了吗推送外卖订单
        /// </summary>
        /// <param name="elemPushOrder"></param>
        /// <returns></returns>
        string ElemOrderPushCallback(ElemPushOrder elemPushOrder);

        /// <summary>
        /// Takes a pushed CD order as a raw string and returns nothing, unlike the MT and Elem
        /// callbacks, which return a response string.
        /// </summary>
        void CDOrderPushCallback(string args);

        /// <summary>
        /// 更新外卖订单状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        string UpdateWmOrderStatus(string orderId,string businessType);

        /// <summary>
        /// 检测账单是否已存在
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="businessType"></param>
        /// <returns></returns>
        bool CheckOrderExits(string orderId, string businessType);


        /// <summary>
        /// Returns the online shop ids for a branch, with each key mapped to its list of ids.
        /// </summary>
        Dictionary<string, List<string>> GetOnlineShopId(string branchNo);

        /// <summary>
        /// Returns the dish bindings of one online shop, serialized as a string.
        /// </summary>
        string GetBindDishData(string onlinShopId);

/// <summary>
/// 保存餐区关系的dishsuite临时表
/// </summary>
/// <param name="onlineDishId"></param>
/// <param name="onlineDishSpec"></param>
/// <param name="dishId"></param>
/// <param name="spec"></param>
/// <param name="bunesstype"></param>
/// <param name="suitDetial"></param>
/// <param name="branchNo"></param>
/// <param name="suitNum"></param>
/// <returns></returns>
        bool SaveDishSuit(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, DataTable suitDetial,string branchNo,int suitNum);
        /// <summary>
        /// 查询指定的餐区详细信息
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetDishSuitDetialTable(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, string branchNo);
        /// <summary>
        /// 更新指定餐区明细的某一子品份数
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="suit_dishId"></param>
        /// <param name="suit_spec"></param>
        /// <param name="branchNo"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        bool UpdateDishSuitDeatal(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, string suit_dishId, string suit_spec, string branchNo,int num);
        /// <summary>
        /// 删除指定的餐区子菜数据
        /// </summary>
        /// <param name="onlineDishId"></param>
        /// <param name="onlineDishSpec"></param>
        /// <param name="dishId"></param>
        /// <param name="spec"></param>
        /// <param name="bunesstype"></param>
        /// <param name="suit_dishId"></param>
        /// <param name="suit_spec"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool DeleteDishSuitDeatal(string onlineDishId, string onlineDishSpec, string dishId, string spec, string bunesstype, string suit_dishId, string suit_spec, string branchNo);
    }
}
