using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Reports
{
    /// <summary>
    /// 报表查询服务
    /// </summary>
    public interface IRptQueryService
    {
        /// <summary>
        /// 获取供消费统计查询的数据集
        /// </summary>
        /// <returns></returns>
        DataTable GetConsumptionQuery(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 获取菜品类别信息
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetDishSeries();

       

        /// <summary>
        /// 获取所有菜品
        /// </summary>
        /// <returns></returns>
        IList<DishModel> GetDish();

        /// <summary>
        /// 获取操作员信息
        /// </summary>
        /// <returns></returns>
        List<OperatorModel> QueryOperator();

        /// <summary>
        /// 查询门店的供应商信息
        /// </summary>
        /// <param name="BranchNo">门店编号</param>
        /// <returns></returns>
        List<BranchProviderModel> QuerySupplier(string BranchNo);

        /// <summary>
        /// 获取计算机
        /// </summary>
        /// <returns>返回DataTable</returns>
        DataTable QueryComputer(string branchNo);
        /// <summary>
        /// 获取业务类型
        /// </summary>
        /// <returns></returns>
        List<BusyTypeModel> QueryBusType();
        /// <summary>
        /// 获取天气
        /// </summary>
        /// <returns></returns>
        DataTable QueryWeather();
        /// <summary>
        /// 获取量规
        /// </summary>
        /// <returns></returns>
        DataTable QuerySpec();

        /// <summary>
        /// 消费统计-消费汇总
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetConsumptionSummaryQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 消费统计-消费明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetConsumptionSummaryDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 退菜汇总
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetReturnDishSummary(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 退菜明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetReturnDishDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 套菜明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSuitDishSummary(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 套菜明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSuitDishDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 套菜还原明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSuitDishBillDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        ///  获取物料所属库位
        /// </summary>
        /// <returns></returns>
        IList<MaterialSeriesModel> GetMaterialSeries();

        /// <summary>
        /// 获取物料
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterial(string BranchNo);

        /// <summary>
        /// 获取现金查询数据集
        /// </summary>
        /// <param name="rptQueryParamsModel">现金查询实体类</param>
        /// <returns></returns>
        DataTable GetCashQuery(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <returns></returns>
        List<PayModeModel> GetPayMode();

        /// <summary>
        /// 现金汇总查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetCashSummaryQuery(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 现金明细查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetCashSummaryDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetGenTicketQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Detail rows behind GetGenTicketQuery, taking the same report parameter model. Passing
        /// the exact parameter object used for the summary keeps the detail rows in line with the
        /// totals the user clicked on. Building a fresh parameter model with a different range or
        /// store would let the detail disagree with the summary line above it.
        /// </summary>
        DataTable GetGenTicketDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetCashDepositsQuery(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 会员账户明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetMemberDepositQuery(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 会员账户明细  汇总展示
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetMemberDepositDetail(ReportQueryParameterModel rptQueryParamsModel);




        /// <summary>
        /// 菜品流水账查询
        /// </summary>
        /// <param name="rptQueryParamsModel">查询对象</param>
        /// <returns></returns>
        DataTable GetConsumptionFlow(ReportQueryParameterModel rptQueryParamsModel);

       /// <summary>
        ///  现金流水表查询
       /// </summary>
       /// <param name="rptQueryParamsModel"></param>
       /// <returns></returns>
        DataTable GetCashFlow(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 获取日营业统计报表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDailyBusAnalysis(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// Grouped form of the daily business statistics. It takes the same parameter model as
        /// GetDailyBusAnalysis, and the two are expected to cover the same range and store. If they
        /// are called with different parameters, a grouped view and a flat view of the same day can
        /// show different totals. As with the other report methods here, the columns of the
        /// DataTable are the real contract. A screen that binds to them breaks silently if a column
        /// is renamed.
        /// </summary>
        DataTable GetDailyBusAnalysisGroup(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 获取日营业收入报表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetInComeBusAnalysis(ReportQueryParameterModel rptQueryParamsModel);

        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDailySummary(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesSaleAnalysis(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDailySale(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesSaleAnalysisSummary(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesDiscount(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesFavourable(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesPresent(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesSpecial(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesAllowance(ReportQueryParameterModel rptQueryParamsModel);


        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetAllowanceDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSeriesDetail(ReportQueryParameterModel rptQueryParamsModel);
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetSalesRanking(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 菜品提成统计 - 汇总报表1
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDishCommissionsSummary(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 菜品提成统计 - 明细查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDishCommissionsDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 菜品提成统计 - 替提成人添加备注汇总
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDishCpMemo(ReportQueryParameterModel rptQueryParamsModel);
        
        /// <summary>
        /// 时段营业分析
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetTimeBusAnalysisRpt(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 交班记录表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        List<HandoverModel> GetHandOver(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 缴款记录查询
        /// </summary>
        /// <param name="hand">交班记录查询出来的对象</param>
        /// <returns></returns>
        HandQueryDetail GetHandDetail(HandoverModel hand, string branchNo);
        /// <summary>
        /// 入库流水表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetEnterStockListRpt(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// Stock-entry report grouped by material. Each grouping of the stock-entry report (by
        /// material, by provider, by both, and the row-level detail) reads the same parameter
        /// model, so one filter set drives every tab. A change to how the parameter model is read
        /// in one grouping should be made in all of them. Otherwise the tabs of one report will
        /// stop adding up to each other.
        /// </summary>
        DataTable GetEnterStockByMaterialListRpt(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// Stock-entry report grouped by provider. It uses the same filters as the material
        /// grouping, so the totals per provider and per material over one range should add up to
        /// the same amount. Any filter that is honoured in one grouping but not the other breaks
        /// that match.
        /// </summary>
        DataTable GetEnterStockByProviderListRpt(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// Stock-entry report grouped by material and provider together. This is the finest
        /// grouping above the row-level detail. Each of its groups should sum to the matching group
        /// in the material-only and provider-only views for the same parameters.
        /// </summary>
        DataTable GetEnterStockByMAndPListRpt(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Row-level detail for the stock-entry report. The grouped views above are summaries of
        /// these rows under the same filters, so a change to which rows are included here has to be
        /// carried into every grouping. A change made only in one place leaves the tabs showing
        /// totals that no longer match their detail.
        /// </summary>
        DataTable GetEnterStockListRptDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// Delivery inquiry data for the range and store in the parameter model. It sits with the
        /// other delivery reports (return, cash summary, bill check, restore and sales), which all
        /// read the same parameter model. A filter added to one of them should be checked against
        /// the rest, so that the delivery reports stay in agreement over the same range.
        /// </summary>
        DataTable GetDeliveryInquiryData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 配送退单查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDeliveryBackInquiry(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 配送上缴款统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDeliveryCashSummary(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 制单核查
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDeliveryBillInquiry(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// Lists operators to choose from as delivery staff for the delivery report filters. It
        /// takes no parameters, so it does not narrow the list by store or by date. Any narrowing
        /// has to be done by the caller before the list is shown.
        /// </summary>
        List<OperatorModel> GetDeliveryMan();
        /// <summary>
        /// Lists operators to choose from as order takers for the delivery report filters. Like
        /// GetDeliveryMan it takes no parameters, and the list is not narrowed by store or by date.
        /// </summary>
        List<OperatorModel> GetOrderMan();
        /// <summary>
        /// 配送账还原查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDeliveryFoodInquiry(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// Delivery cash rows for the parameter model. This is the detail counterpart of
        /// GetDeliveryCashSummary, and both should be given the same parameters. That way the
        /// summary and its detail cover the same deliveries and their totals can be checked against
        /// each other.
        /// </summary>
        DataTable GetDeliveryCash(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 配送销售统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDeliveryFoodSummaryInquiry(ReportQueryParameterModel rptQueryParamsModel);


         

        /// <summary>
        /// 外卖销售统计
        /// </summary> 
        DataTable GetTakeOutBusinessData(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 买单退单单头
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetReturnCheckoutRpt(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 买单退单菜品明细
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetReturnCheckoutDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 单店进销存报表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable ManagerQueryBranchStockSelect(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 获取查询季度报表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable ManagerQueryProceed(ReportQueryParameterModel rptQueryParamsModel);

        #region 由于数据量过大，查询报表导致数据库死锁甚至系统卡顿
        /// <summary>
        /// 自动配置的可查询报表的天数
        /// </summary>
        /// <returns></returns>
        int GetQueryDays();
        /// <summary>
        /// 获取订单账单统计数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetBillSummaryInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 获取库存明细表数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetStorageDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 门店出入库存统计表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetBranchInOrOutStorage(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 配送明细表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetDeliveryDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 消耗明细表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetExpendDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 报损明细表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetLossDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 盘点盈亏表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetInventoryProfitLossInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 内部领用汇总表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetInternalUseSummaryInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 内部领用明细表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetInternalUseDetailInfo(ReportQueryParameterModel rptQueryParamsModel);
        /// <summary>
        /// 请购汇总分析表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetRequireGoodAnalysis(ReportQueryParameterModel rptQueryParamsModel);

        #endregion

       /// <summary>
       /// 每日营业报表（天数不限）
       /// </summary>
       /// <param name="rptQueryParamsModel"></param>
       /// <returns></returns>
        DataTable GetDayBysubessData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        ///  线上单营业统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetOnlineBusinessData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 积分成本统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetIntegralCostData(ReportQueryParameterModel rptQueryParamsModel);


        /// <summary>
        /// 查询会员等级类型
        /// </summary>
        /// <returns></returns>
        IList<VipMemberTypeModel> QueryVipMemberType();


        /// <summary>
        /// 会员消费统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        MemberCostQueryModel GetMemberCostInfo(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 出入库存统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetImportAndExportData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 出入库存统计详情
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetImportAndExportDataDetail(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 出入库存统计有差异数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetImportAndExportDataDifference(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 订单管理报表查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetOrderManageData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 顾客存储酒水查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        DataTable GetStorageWineData(ReportQueryParameterModel rptQueryParamsModel);

        /// <summary>
        /// 菜品销售统计
        /// </summary>
        /// <param name="adt1"></param>
        /// <param name="adt2"></param>
        /// <param name="repType"></param>
        /// <param name="ch_no"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<object> ReportDishSale(DateTime adt1, DateTime adt2, string repType, string ch_no, string branchno);

        /// <summary>
        /// 买单结帐统计
        /// </summary>
        /// <param name="adt1"></param>
        /// <param name="adt2"></param>
        /// <param name="repType"></param>
        /// <param name="ch_no"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<object> ReportCheckout(DateTime adt1, DateTime adt2, string repType, string ch_no, string branchno);
        /// <summary>
        /// 菜品退菜统计
        /// </summary>
        /// <param name="adt1"></param>
        /// <param name="adt2"></param>
        /// <param name="repType"></param>
        /// <param name="ch_no"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<object> ReportDishReturn(DateTime adt1, DateTime adt2, string repType, string ch_no, string branchno);
       
        /// <summary>
        /// 收入综合统计
        /// </summary>
        /// <param name="adt1"></param>
        /// <param name="adt2"></param>
        /// <param name="dateType"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<object> ReportComprehensive(DateTime adt1, DateTime adt2, string dateType, string branchno);

        /// <summary>
        /// 账单查询
        /// </summary>
        /// <param name="adt1"></param>
        /// <param name="adt2"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<object> BusinessBillQuery(DateTime adt1, DateTime adt2, string branchno);


        /// <summary>
        /// Detail of one bill, looked up by its pay number within a store. Each key names one part
        /// of the bill and maps to the rows of that part, which lets a single call return several
        /// tables at once. Callers have to look up each key they need and allow for it to be
        /// missing. Indexing a key that is absent throws KeyNotFoundException, so TryGetValue or
        /// ContainsKey should be used. Both the pay number and the store number narrow the match,
        /// so leaving out the store number may pick up a bill from another branch.
        /// </summary>
        Dictionary<string, IList<object>> BusinessBillDetailQuery(string payno, string branchno);

        /// <summary>
        /// 日营业统计（打印用）
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="begin_date"></param>
        /// <param name="end_date"></param>
        /// <returns></returns>
        List<DayDraviVioPrintInfoModel> DayOpenCondition(string branch_no, DateTime begin_date, DateTime end_date);
    }
}
