using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 挂单的服务接口
    /// </summary>
    public interface IHangBillService
    {
        /// <summary>
        /// 获取挂单表最大流水
        /// </summary>
        /// <returns></returns>
        int GetMaxHangBillFlow();

        /// <summary>
        /// 保存挂单
        /// </summary>
        /// <param name="operId">操作员编号</param>
        /// <param name="dishList">挂单菜品列表</param>
        /// <param name="hangBillNo">返回挂单号</param>
        /// <returns></returns>
        bool SaveHangBill(string operId, IList<OrderDishModel> dishList, ref string hangBillNo);

        /// <summary>
        /// 读取挂单Master
        /// </summary>
        /// <returns>挂单模型列表</returns>
        IList<HangBillModel> GetHangBillMaster();

        /// <summary>
        /// 读取挂单菜品
        /// </summary>
        /// <param name="billNo">挂单号</param>
        /// <returns>订单菜品模型列表</returns>
        IList<OrderDishModel> GetHangBillDetail(string billNo);

        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="billNo">挂单号</param>
        /// <returns>删除结果</returns>
        bool DeleteHangBill(string billNo);
    }
}
