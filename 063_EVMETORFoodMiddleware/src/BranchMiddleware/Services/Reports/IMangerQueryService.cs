/*
 * Declares the manager query contract. Most report members take one ReportQueryParameterModel and
 * return an untyped DataTable, a DataSet or a typed model. The time-slot day-sum members and the
 * business-analysis total instead take explicit branch, date and flag arguments. Lookups for
 * business types, dish series and operators take no parameters, so no report filter narrows them.
 * Handover data comes in two steps: GetHandOver lists HandoverModel records, and GetHandDetail
 * takes a HandoverModel plus a branch number. As an interface it fixes only signatures and defines
 * no shared state or required call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Reports
{
    public interface IMangerQueryService
    {
        List<HandoverModel> GetHandOver(ReportQueryParameterModel rptQueryParamsModel);
        HandQueryDetail GetHandDetail(HandoverModel hand, string branchNo);
        //查询业态
        List<BusyTypeModel> QueryBusType();
        IList<DishSeriesModel> GetDishSeries();
        List<OperatorModel> QueryOperator();
        DataTable GetDaySumUp();
        DataTable ManagerQueryBusAnalysis(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Unlike its neighbours, this member takes the period as two strings rather than DateTime
        /// values or a parameter model, so callers format the range themselves. The recharge-card
        /// filter is a string, while isAutoTime and isPos are booleans.
        /// </summary>
        BusAnalysisModel SelectBusAnalysisTotal(string strbegin, string strend, bool isAutoTime, string branchNo, string posNo, bool isPos, string rechargeCardFlag);
        BusAnalysisModel GetManagerQueryCashTotal(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Returns a DataSet rather than a DataTable, so one call can carry several result tables
        /// for the cash query's extra figures.
        /// </summary>
        DataSet GetCashQueryOtherData(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryCash(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryConsumption(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryReturnDish(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryDiscountUse(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryTakeAway(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryTelReceive(ReportQueryParameterModel rptQueryParamsModel);
        DataTable TableInfoQuery(ReportQueryParameterModel rptQueryParamsModel);
        DataTable TableInfoDetailQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        ///  添加分时段日结数据查询
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        IList<DaySumupModel> GetDaySumupTime(string branchNo, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 外送系统-菜品统计明细
        /// </summary>    
        DataTable GetTableBusinessStatistics1(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 外送系统-支付统计明细
        /// </summary>
        DataTable GetTableBusinessStatistics2(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 新增外送系统-现金流水统计
        /// </summary>
        DataTable GetTableIncomeStatistics(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 储值查询--查询储值商品单据
        /// </summary>
        DataTable GetStorageWineData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        ///查询日结等操作开关
        /// </summary>
        bool QueryDaySumupInfoCheck(ReportQueryParameterModel model);

        /// <summary>
        /// 外送系统-报表 查询时段营业分析
        /// </summary>
        IList<DaySumupModel> GetDaySumupTimeNew(string branchNo, DateTime beginDate, DateTime endDate);
    }
}
