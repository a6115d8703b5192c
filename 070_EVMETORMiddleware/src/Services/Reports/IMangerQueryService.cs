using System;
using System.Collections.Generic; 
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.Pos; 
using EVMETOR.Middleware.Models.Sys;
using System.Data; 

namespace EVMETOR.Middleware.Services.Reports
{
    /// <summary>
    /// 管理端报表查询
    /// </summary>
   public interface IMangerQueryService
    {
       /// <summary>
       /// 交班报表查询
       /// </summary>
       /// <param name="rptQueryParamsModel"></param>
       /// <returns></returns>
       List<HandoverModel> GetHandOver(ReportQueryParameterModel rptQueryParamsModel);
       /// <summary>
       /// 缴款表
       /// </summary>
       /// <param name="hand"></param>
       /// <param name="branchNo"></param>
       /// <returns></returns>
       HandQueryDetail GetHandDetail(HandoverModel hand, string branchNo); 
       /// <summary>
       /// 获取业务类型
       /// </summary>
       /// <returns></returns>
       List<BusyTypeModel> QueryBusType();
       /// <summary>
       /// 查询菜品系列
       /// </summary>
       /// <returns></returns>
       IList<DishSeriesModel> GetDishSeries();
       /// <summary>
       /// 查询操作员
       /// </summary>
       /// <returns></returns>
       List<OperatorModel> QueryOperator();
       /// <summary>
       /// 查询日报表信息
       /// </summary>
       /// <returns></returns>
       DataTable GetDaySumUp() ;
       /// <summary>
       /// 营业分析
       /// </summary>
       /// <param name="rptQueryParamsModel"></param>
       /// <returns></returns>
       DataTable ManagerQueryBusAnalysis(ReportQueryParameterModel rptQueryParamsModel);
       /// <param name="strbegin"></param>
       /// <param name="strend"></param>
       /// <param name="isAutoTime"></param>
       /// <param name="branchNo"></param>
       /// <param name="posNo"></param>
       /// <param name="isPos"></param>
       /// <param name="rechargeCardFlag"></param>
       /// <returns></returns>
       BusAnalysisModel SelectBusAnalysisTotal(string strbegin, string strend, bool isAutoTime, string branchNo, string posNo, bool isPos, string rechargeCardFlag);

        #region 现金查询
       /// <param name="rptQueryParamsModel"></param>
       /// <returns></returns>
        BusAnalysisModel GetManagerQueryCashTotal(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
         DataSet GetCashQueryOtherData(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="type"></param>
      /// <returns></returns>
         DataTable GetEarliestTime(string type);
         /// <summary>
         /// Cash report rows for the range and filters carried in the report parameter model. This
         /// sits in the same cash-query group as the total, the extra data set and the
         /// earliest-time lookup. The total from GetManagerQueryCashTotal and these rows should be
         /// read with the same parameter model, or the summary and the detail can describe
         /// different ranges. If the earliest time from GetEarliestTime is used to set the start of
         /// the range, it has to be fetched first, because it feeds the parameters that this query
         /// reads. Returns a DataTable rather than typed models, so callers depend on column names
         /// and not on a compiled type. Renaming a column in the query behind it will break the
         /// grid or printout without any compile error.
         /// </summary>
         DataTable ManagerQueryCash(ReportQueryParameterModel rptQueryParamsModel);
         #endregion
       /// <summary>
       /// 营业收入报表查询-消费查询
       /// </summary>
       /// <param name="rptQueryParamsModel"></param>
       /// <returns></returns>
      DataTable ManagerQueryConsumption(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable ManagerQueryReturnDish(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable ManagerQueryDiscountUse(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable ManagerQueryTakeAway(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable ManagerQueryTelReceive(ReportQueryParameterModel rptQueryParamsModel);
      /// <summary>
      /// 台位信息统计
      /// </summary>
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable TableInfoQuery(ReportQueryParameterModel rptQueryParamsModel);
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable TableInfoDetailQuery(ReportQueryParameterModel rptQueryParamsModel);
      /// <summary>
      /// 日结刷新-新需求
      /// </summary>
      /// <param name="branchNo"></param>
      /// <param name="beginDate"></param>
      /// <param name="endDate"></param>
      /// <returns></returns>
      IList<DaySumupModel> GetDaySumupTime(string branchNo, DateTime beginDate, DateTime endDate);
      /// <summary>
      /// 日结刷新-新需求（去掉扫码付款）
      /// </summary>
      /// <param name="branchNo"></param>
      /// <param name="beginDate"></param>
      /// <param name="endDate"></param>
      /// <returns></returns>
      IList<DaySumupModel> GetDaySumupTimeNew(string branchNo, DateTime beginDate, DateTime endDate);

      /// <summary>
      /// 营业统计-报表1
      /// </summary>
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable GetTableBusinessStatistics1(ReportQueryParameterModel rptQueryParamsModel);
      /// <summary>
      /// 营业统计-报表2
      /// </summary>
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable GetTableBusinessStatistics2(ReportQueryParameterModel rptQueryParamsModel);
      /// <summary>
      /// 营业统计-报表3
      /// </summary>
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable GetTableIncomeStatistics(ReportQueryParameterModel rptQueryParamsModel);
      /// <summary>
      /// 顾客存储酒水查询
      /// </summary>
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable GetStorageWineData(ReportQueryParameterModel rptQueryParamsModel);

      #region------新日报表

      /// <summary>
      /// Answers whether the new daily-summary query can go ahead for the given parameters, as a
      /// plain true or false. It sits in the new daily-report region next to the deposit query. It
      /// is meant to be called before the daily-summary data is loaded, so the screen can stop or
      /// warn instead of showing an incomplete day. A false result gives no reason back to the
      /// caller. Any message shown to the user has to be decided by the caller, not read from this
      /// method.
      /// </summary>
      bool QueryDaySumupInfoCheck(ReportQueryParameterModel model);
      /// <summary>
      /// 押金查询
      /// </summary>
      /// <param name="rptQueryParamsModel"></param>
      /// <returns></returns>
      DataTable TableDepositQuery(ReportQueryParameterModel rptQueryParamsModel);
      #endregion

    }
}
