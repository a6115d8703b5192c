/*
 * Declares the reservation contract: saving a reservation with its customer and dishes, looking
 * reservations up by phone, time or number, cancelling or marking arrival in batches, checking
 * out, and pulling handover data. SaveProceed and CheckOut take the reservation, dish list, order
 * and checkout by ref, so the implementation can hand back the saved objects. CheckOut also
 * returns a message through ref msg. The handover queries take their begin and end dates as
 * strings, along with branch and operator ids.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// 预订主表服务接口
    /// </summary>
    public interface IProceedService
    {
        //保存预订信息
        bool SaveProceed(ProceedCustModel cust, ref ProceedModel proceedModel, ref IList<OrderDishModel> lstOrderDish);
        //查询客人预订单
        IList<ProceedModel> GetProceedByTel(string status, string cusTel,string branchNo);
        //查询预订单菜品
        IList<ProceedDishModel> GetProceedDishByBillNo(string branchNo, string proceedNo);
        //查询预订单菜品
        IList<ProceedDishModel> GetProceedDishByListBillNo(ProceedModel proceed);
        //取消预订单
        bool CancelProceed(IList<ProceedModel> listModel);    
        //到店
        bool WorkingProceed(IList<ProceedModel> listModel);
        //开台结账
        bool CheckOut(ref OrderMasterModel order, IList<ProceedDishModel> listModel, ref CheckoutMasterModel checkOut, ProceedModel proceed, string billNo, string payNo, string paymodeno, string memo, ref string msg);
        //按照时间查询预定
        Dictionary<string, IList<ProceedModel>> GetProceedByTime(string dtBeginStr, string dtEndStr, string branchNo,string operID);

        /// <summary>
        /// Returns an untyped DataTable, while GetJCDetailData returns typed
        /// HandoverPrintDetailModel rows for the same date, branch and operator arguments.
        /// </summary>
        System.Data.DataTable GetJCData(string dtBeginStr, string dtEndStr, string branchNo, string operID);
        /// <summary>
        /// 获取交接统计
        /// </summary>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        /// <returns></returns>
        DataTable GetJCSUMData(string dtBeginStr, string dtEndStr, string branchNo, string operID);
        /// <summary>
        /// 获取交接汇总明细
        /// </summary>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        IList<HandoverPrintDetailModel> GetJCDetailData(string dtBeginStr, string dtEndStr, string branchNo, string operID);
    }
}
