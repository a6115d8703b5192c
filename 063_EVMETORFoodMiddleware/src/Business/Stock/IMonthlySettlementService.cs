using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    /// <summary>
    /// Month-end settlement for a distribution centre. Settle and unsettle are logged through the
    /// Log attribute.
    /// </summary>
    public interface IMonthlySettlementService
    {
        [Log]
        WebResponseModel Settlement(DateTime month,string dcNo);
        [Log]
        WebResponseModel UnSettlement(DateTime month, string dcNo);

        /// <summary>
        /// Lists what blocks settlement for the month. Check it before calling Settlement.
        /// </summary>
        DataTable checkCanSettle(DateTime month, string dcNo);

        /// <summary>
        /// Inventory view for one distribution centre and month.
        /// </summary>
        WebResponseModel ViewInventory(string dcenterNo, DateTime month);

        //获取还未结账的月份；
        IList<Models.Stock.MonthSumupModel> GetAllList();

        /// <summary>
        /// An empty dcenterNo is the default, used when no centre is given.
        /// </summary>
        IList<Models.BaseData.CommonDataModel> GetMonthSumupList(string dcenterNo= "");

        /// <summary>
        /// 获取月份查询数据
        /// </summary>
        /// <returns></returns>
        object GetSettlementMonthPageData();

        /// <summary>
        /// 获取未月结月份
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetUnSettleMonth(string dcNo = "");
        /// <summary>
        /// 批量生成移动加权盘点单
        /// </summary>
        /// <param name="month"></param>
        /// <param name="dcNo"></param>
        /// <returns></returns>
        WebResponseModel BatchCreatePdSheet(DateTime month, string dcNo);

        /// <summary>
        /// 获取当前的业务月
        /// </summary>
        WebResponseModel GetBranchQueryMonth();

        /// <summary>
        /// 异常月结通知
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetExceptionMonthSettleNoticeData();
        /// <summary>
        /// 获取业务月门店参数
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetMonthlyParaments();
        /// <summary>
        /// 保存业务月参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel SaveMonthlyParaments(Models.Stock.MonthParamentModel model);
        /// <summary>
        /// 执行业务月结账（月份参数为 YYYY-MM）
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        WebResponseModel MonthSettle(string date);
        /// <summary>
        /// 月结历史查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel GetMonthSettleHistoryData(WebRequestModel request);
    }
}
