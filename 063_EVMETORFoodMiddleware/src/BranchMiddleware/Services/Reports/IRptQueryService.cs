/*
 * Declares the report query contract. Nearly every report member takes one
 * ReportQueryParameterModel and returns a DataTable, so all filters for a report travel in that
 * model and the result columns are not fixed by the signature. Reference lookups for dishes,
 * series, operators, suppliers, materials and pay modes are parameterless or scoped by a branch
 * number, and most return typed lists. Many reports come as summary and detail members with
 * identical signatures, so any drill-down criteria have to be set on the same parameter model. The
 * stored-value exports near the end take explicit dates, type codes and a branch number, and
 * return lists of objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using EVMETOR.Food.Middleware.Models.Report;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Reports
{
    /// <summary>
    /// Several members repeat signatures declared on IMangerQueryService: dish series, operators,
    /// business types, the handover pair and the stored-value query. A class implementing both
    /// interfaces can satisfy each repeated pair with a single method.
    /// </summary>
    public interface IRptQueryService
    {
        DataTable GetConsumptionQuery(ReportQueryParameterModel rptQueryParamsModel);
        IList<DishSeriesModel> GetDishSeries();
        IList<DishModel> GetDish();
        List<OperatorModel> QueryOperator();
        /// <summary>
        /// Scoped by branch number and returns BranchProviderModel, the same type that
        /// IBranchProviderService.GetBranchProviderList returns for a branch.
        /// </summary>
        List<BranchProviderModel> QuerySupplier(string BranchNo);
        /// <summary>
        /// Unlike the typed supplier lookup, the per-branch computer list comes back as an untyped
        /// DataTable, so its columns are not fixed by this signature.
        /// </summary>
        DataTable QueryComputer(string branchNo);
        List<BusyTypeModel> QueryBusType();
        /// <summary>
        /// The weather and spec lookups take no branch or filter argument from the caller.
        /// </summary>
        DataTable QueryWeather();
        DataTable QuerySpec();
        DataTable GetConsumptionSummaryQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Detail counterpart of the consumption summary. Both receive the same model type, so the
        /// summary row being drilled into has to be carried as values on that model.
        /// </summary>
        DataTable GetConsumptionSummaryDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetReturnDishSummary(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetReturnDishDetail(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// The suit-dish report has three levels, namely summary, detail and per-bill detail, and
        /// each level is reached with the same parameter model.
        /// </summary>
        DataTable GetSuitDishSummary(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSuitDishDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSuitDishBillDetail(ReportQueryParameterModel rptQueryParamsModel);
        IList<MaterialSeriesModel> GetMaterialSeries();
        /// <summary>
        /// Unlike GetMaterialSeries, the material list is narrowed by a branch number.
        /// </summary>
        IList<MaterialModel> GetMaterial(string BranchNo);

        #region 现金报表

        DataTable GetCashQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Pay modes come back as typed PayModeModel records, while the surrounding cash reports
        /// return DataTables.
        /// </summary>
        List<PayModeModel> GetPayMode();
        DataTable GetCashSummaryQuery(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetCashSummaryDetail(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Generated-ticket reports follow the same query and detail pairing, both driven by one
        /// parameter model.
        /// </summary>
        DataTable GetGenTicketQuery(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetGenTicketDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetCashDepositsQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Member deposit reports also pair a query with a detail view. GetCashDepositsQuery above
        /// has no detail counterpart here.
        /// </summary>
        DataTable GetMemberDepositQuery(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetMemberDepositDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetConsumptionFlow(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Cash flow and consumption flow are separate members with identical signatures, so the
        /// caller picks the flow kind by the member it calls.
        /// </summary>
        DataTable GetCashFlow(ReportQueryParameterModel rptQueryParamsModel);

        #endregion

        #region 经营数据报表

        DataTable GetDailyBusAnalysis(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Grouped counterpart of GetDailyBusAnalysis with an identical signature, so a caller
        /// switches between the two forms by choosing the member.
        /// </summary>
        DataTable GetDailyBusAnalysisGroup(ReportQueryParameterModel rptQueryParamsModel);

        DataTable GetInComeBusAnalysis(ReportQueryParameterModel rptQueryParamsModel);

        DataTable GetDailySummary(ReportQueryParameterModel rptQueryParamsModel);
        //菜系销售分析
        DataTable GetSeriesSaleAnalysis(ReportQueryParameterModel rptQueryParamsModel);
        //每日菜系销售统计
        DataTable GetDailySale(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSeriesSaleAnalysisSummary(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Discount, favourable, present, special and allowance figures for series are separate
        /// members. Among this family, only GetAllowanceDetail and GetSeriesDetail are detail
        /// views.
        /// </summary>
        DataTable GetSeriesDiscount(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSeriesFavourable(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSeriesPresent(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSeriesSpecial(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSeriesAllowance(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetAllowanceDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetSeriesDetail(ReportQueryParameterModel rptQueryParamsModel);
        //菜品销售排行
        DataTable GetSalesRanking(ReportQueryParameterModel rptQueryParamsModel);
        //菜品提成
        DataTable GetDishCommissionsSummary(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Detail counterpart of GetDishCommissionsSummary, taking the same parameter model.
        /// </summary>
        DataTable GetDishCommissionsDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDishCpMemo(ReportQueryParameterModel rptQueryParamsModel);
        //时段营业分析
        DataTable GetTimeBusAnalysisRpt(ReportQueryParameterModel rptQueryParamsModel);
        //交接班
        List<HandoverModel> GetHandOver(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Same handover pair as on IMangerQueryService. The branch number is passed beside the
        /// HandoverModel rather than inside a parameter model.
        /// </summary>
        HandQueryDetail GetHandDetail(HandoverModel hand, string branchNo);

        #endregion
        #region 进货分析

        /// <summary>
        /// Purchase reports come in four groupings: overall, by material, by provider, and by
        /// material with provider. There is also one detail view, and all five share the parameter
        /// model.
        /// </summary>
        DataTable GetEnterStockListRpt(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetEnterStockByMaterialListRpt(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetEnterStockByProviderListRpt(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetEnterStockByMAndPListRpt(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetEnterStockListRptDetail(ReportQueryParameterModel rptQueryParamsModel);

        #endregion
        #region 外卖查询

        DataTable GetDeliveryInquiryData(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDeliveryBackInquiry(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDeliveryCashSummary(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDeliveryBillInquiry(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Delivery staff and order takers both come back as OperatorModel lists, the same type
        /// QueryOperator returns, so one operator model covers all three lookups.
        /// </summary>
        List<OperatorModel> GetDeliveryMan();
        List<OperatorModel> GetOrderMan();
        DataTable GetDeliveryFoodInquiry(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDeliveryCash(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDeliveryFoodSummaryInquiry(ReportQueryParameterModel rptQueryParamsModel);

        
        #endregion

        DataTable GetTakeOutBusinessData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Return-checkout reports pair a summary with a detail view under one parameter model.
        /// </summary>
        DataTable GetReturnCheckoutRpt(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetReturnCheckoutDetail(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryBranchStockSelect(ReportQueryParameterModel rptQueryParamsModel);
        DataTable ManagerQueryProceed(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 查询查询天数限制
        /// </summary> 
        int GetQueryDays();

        #region 进销存报表

        /// <summary>
        /// Inventory reports each cover one movement kind: bills, storage, branch in/out, delivery,
        /// expense, loss, stocktake gain or loss, internal use and requisition analysis. All of
        /// them take the same parameter model and return a DataTable.
        /// </summary>
        DataTable GetBillSummaryInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetStorageDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetBranchInOrOutStorage(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetDeliveryDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetExpendDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetLossDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetInventoryProfitLossInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetInternalUseSummaryInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetInternalUseDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        DataTable GetRequireGoodAnalysis(ReportQueryParameterModel rptQueryParamsModel);

        #endregion

        #region 报表中心

        /// <summary>
        /// 13.2.1.1	经营流水查询
        /// </summary>
        DataTable GetDayBysubessData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 13.2.1.2	线上结算
        /// </summary>
        DataTable GetOnlineBusinessData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 13.3.1	积分成本查询
        /// </summary>
        DataTable GetIntegralCostData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 查询会员类型
        /// </summary>
        /// <returns></returns>
        IList<VipMemberTypeModel> QueryVipMemberType();
        /// <summary>
        /// 13.3.2	会员成本查询
        /// </summary>
        MemberCostQueryModel GetMemberCostInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 13.4.1	分店配送单查询
        /// </summary>
        DataTable GetImportAndExportData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Detail counterpart of GetImportAndExportData. The difference report is a separate member
        /// rather than a mode of these two.
        /// </summary>
        DataTable GetImportAndExportDataDetail(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 13.4.2	配送差额查询
        /// </summary>
        DataTable GetImportAndExportDataDifference(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 13.4.3 订单管理报表
        /// </summary>
        DataTable GetOrderManageData(ReportQueryParameterModel rptQueryParamsModel);
        #endregion

        #region 储值报表

        /// <summary>
        /// 储值查询
        /// </summary>
        DataTable GetStorageWineData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 储值商品销售占比导表
        /// </summary>
        IList<object> ReportDishSale(DateTime adt1, DateTime adt2, string repType, string ch_no, string branchno);

        /// <summary>
        /// 点菜结账明细导出
        /// </summary>
        IList<object> ReportCheckout(DateTime adt1, DateTime adt2, string repType, string ch_no, string branchno);
       
        /// <summary>
        /// 储值商品退单明细
        /// </summary>
        IList<object> ReportDishReturn(DateTime adt1, DateTime adt2, string repType, string ch_no, string branchno);
        
        /// <summary>
        /// 支售卖综合
        /// </summary>
        IList<object> ReportComprehensive(DateTime adt1, DateTime adt2, string dateType, string branchno);
        
        /// <summary>
        /// 点菜结账导出
        /// </summary>
         IList<object> BusinessBillQuery(DateTime adt1, DateTime adt2, string branchno);

        /// <summary>
        /// 结账明细
        /// </summary>
        Dictionary<string, IList<object>> BusinessBillDetailQuery(string payno, string branchno);
        #endregion

        /// <summary>
        /// 打印日结凭证时查询日结数据
        /// </summary>
        List<DayDraviVioPrintInfoModel> DayOpenCondition(string branch_no, DateTime begin_date, DateTime end_date);
    }
}
