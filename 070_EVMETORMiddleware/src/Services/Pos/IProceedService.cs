using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using System.Data;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// Contract for pick-up registrations: customer sign-up, listing the dishes, starting service,
    /// cancelling, and checkout.
    /// </summary>
    public interface IProceedService
    {

        /// <summary>
        /// 接餐登记
        /// </summary>
        /// <param name="cust">客户信息</param>
        /// <param name="proceedModel">接餐模型</param>
        /// <param name="lstOrderDish">接餐订单菜品</param>
        /// <returns>结果</returns>
        bool SaveProceed(ProceedCustModel cust, ref ProceedModel proceedModel, ref IList<OrderDishModel> lstOrderDish);

        /// <summary>
        /// 根据电话号码查询接餐登记
        /// </summary>
        /// <param name="status">接餐状态</param>
        /// <param name="cusTel">电话号码</param>
        /// <param name="branchNo">品牌店编号</param>
        /// <returns>接餐模型列表</returns>
        IList<ProceedModel> GetProceedByTel(string status, string cusTel, string branchNo);

        /// <summary>
        /// 接餐菜品
        /// </summary>
        /// <param name="branchNo">品牌店号</param>
        /// <param name="proceedNo">接餐登记号</param>
        /// <returns>接餐菜品模型列表</returns>
        IList<ProceedDishModel> GetProceedDishByBillNo(string branchNo, string proceedNo);

        /// <summary>
        /// 接餐菜品通过List<接餐登记>
        /// </summary>
        /// <param name="proceed">接餐登记列表</param>
        /// <returns>接餐菜品模型列表</returns>
        IList<ProceedDishModel> GetProceedDishByListBillNo(ProceedModel proceed);
        
        /// <summary>
        /// 接餐登记：取消接纳
        /// </summary>
        /// <param name="listModel">接餐登记List</param>
        /// <returns>操作结果</returns>
        bool CancelProceed(IList<ProceedModel> listModel);

        /// <summary>
        /// 接餐登记：开始接餐
        /// </summary>
        /// <param name="listModel">接餐登记List</param>
        /// <returns>操作结果</returns>
        bool WorkingProceed(IList<ProceedModel> listModel);

        /// <summary>
        /// 接餐结账
        /// </summary>
        /// <param name="order">订单对象</param>
        /// <param name="listModel">接餐菜品对象</param>
        /// <param name="checkOut">结账对象</param>
        /// <param name="proceed">接餐登记对象</param>
        /// <returns>结果</returns>
        bool CheckOut(ref OrderMasterModel order, IList<ProceedDishModel> listModel, ref CheckoutMasterModel checkOut, ProceedModel proceed, string billNo, string payNo, string paymodeno, string memo, ref string msg);

        /// <summary>
        /// 根据登记时间查询接餐登记
        /// </summary>
        /// <param name="dtBeginStr">开始时间</param>
        /// <param name="dtEndStr">结束时间</param>
        /// <param name="branchNo">品牌店铺编号</param>
        /// <returns>接餐登记按时间范围描述</returns>
        Dictionary<string, IList<ProceedModel>> GetProceedByTime(string dtBeginStr, string dtEndStr, string branchNo,string operID);

        /// <summary>
        /// Returns the JC data for the time range as a DataTable. Both times are passed as strings
        /// in the same format as GetProceedByTime.
        /// </summary>
        DataTable GetJCData(string dtBeginStr, string dtEndStr, string branchNo, string operID);
        /// <summary>
        /// Summary counterpart of GetJCData over the same range, branch, and operator filter.
        /// </summary>
        DataTable GetJCSUMData(string dtBeginStr, string dtEndStr, string branchNo, string operID);

        /// <summary>
        /// Detail rows for the same range, shaped as handover print lines so they can go on a
        /// handover printout.
        /// </summary>
        IList<HandoverPrintDetailModel> GetJCDetailData(string dtBeginStr, string dtEndStr, string branchNo, string operID);
    }
}
