using EVMETOR.Food.Middleware.Models;
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models.Report;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Reports;

namespace EVMETOR.Food.Middleware.Business.Report
{
    /// <summary>
    /// Central report service covering base lookups, column definitions, stock, cash, commission
    /// and branch reports.
    /// </summary>
    public interface IReportService
    {
        /// <summary>
        /// Lookup lists of areas, area types, branches and business types, used to fill report
        /// filters.
        /// </summary>
        IList<BranchAreaModel> GetAreas();

        IList<BranchTypeModel> GetAreaTypes();

        IList<BranchInfoModel> GetBranchs();

        IList<BusTypeModel> GetBus();

        /// <summary>
        /// Column providers return the column layout that a matching data query must follow.
        /// </summary>
        object GetDayCashColumns(WebRequestModel parameter);
        object GetASColumns(WebRequestModel parameter);
        object GetBranchCashColumns(WebRequestModel parameter);
        object GetDaySaleCashColumns(WebRequestModel parameter);

        object GetOpenIncomeColumns(WebRequestModel parameter);

        object GetDishItemSalesColumns(WebRequestModel parameter);

        object BillSummary(WebRequestModel parameter);

        object StorageDetail(WebRequestModel parameter);

        object DeliveryDetail(WebRequestModel parameter);

        object ExpendDetail(WebRequestModel parameter);

        object FrmLossDetail(WebRequestModel parameter);
        /// <summary>
        /// Inventory profit and loss report.
        /// </summary>
        object InventoryProfitLoss(WebRequestModel parameter);

        object InternalUseSummary(WebRequestModel parameter);

        object InternalUseDetail(WebRequestModel parameter);

        object FrmWHTransferDetail(WebRequestModel parameter);

        object FrmWHTransferTotal(WebRequestModel parameter);

        object FrmStockIntOutDetail(WebRequestModel parameter);

        /// <summary>
        /// Margin reports.
        /// </summary>
        object OperatingMargin(WebRequestModel parameter);

		object OverAllMargin(WebRequestModel parameter);

		/// <summary>
		/// Business bill reports in three variants that share the same request shape.
		/// </summary>
		object BusinessBill1(WebRequestModel parameter);
        object BusinessBill2(WebRequestModel parameter);
        object BusinessBill3(WebRequestModel parameter);

        /// <summary>
        /// Cash flow, cash summary and spending flow reports.
        /// </summary>
        object CashFlow(WebRequestModel parameter);
        object CashSum(WebRequestModel parameter);
        object SpendingFlow(WebRequestModel parameter);

        /// <summary>
        /// Material purchase, sales and inventory report.
        /// </summary>
        object MaterialPsi(WebRequestModel parameter);
        /// <summary>
        /// Reservation query.
        /// </summary>
        object ReservationQueryData(WebRequestModel request);
        /// <summary>
        /// 进出货差异表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetBranchInOrOutStorage(WebRequestModel parameter);
        /// <summary>
        ///  门店出品出货差异表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetBranchInOrOutDifference(WebRequestModel parameter);

        /// <summary>
        /// Non-operating income and other expense reports.
        /// </summary>
        object NonoperatingIncome(WebRequestModel parameter);

        object OtherExpenses(WebRequestModel parameter);

        /// <summary>
        /// 门店上传记录
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object UploadRecord(WebRequestModel parameter);

        /// <summary>
        /// 获取异步每日日结标志
        /// </summary>
        /// <returns></returns>
        bool GetAsyncDailySumupFlag();

        /// <summary>
        /// 每日日结异常明细
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object DaySumUpErrorRecord(WebRequestModel parameter);

        /// <summary>
        /// 远程后台日结
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="dt">账单日期</param>
        /// <returns></returns>
        object BackDaySumUpAction(string branchNo, DateTime dt);

        /// <summary>
        /// 门店上传异常记录
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object UploadAbnormalRecord(WebRequestModel parameter);

        /// <summary>
        /// Upload operation records and upload tracking for branch uploads.
        /// </summary>
        object GetUploadOperRecord(WebRequestModel parameter);
        object UploadTrack(WebRequestModel parameter);
        /// <summary>
        /// 远程结账时间范围
        /// </summary>
        /// <returns></returns>
        string GetTimeSpan();

        /// <summary>
        /// 菜式出品原材料
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object DishItemPractice(WebRequestModel parameter);

        /// <summary>
        /// 宴会汇总
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object FeedingSaleSummary(WebRequestModel parameter);

        /// <summary>
        /// 宴会明细
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object FeedingSaleDetail(WebRequestModel parameter);

        /// <summary>
        /// 提成发放单表头
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object VoucherSendMaster(WebRequestModel parameter);

        /// <summary>
        /// 提成发放单表身
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object VoucherSendDetail(WebRequestModel parameter);

        /// <summary>
        /// 提成未发放单
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object VoucherNotSendDetail(WebRequestModel parameter);

        /// <summary>
        /// 提成发放核对
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object VoucherSendCheck(WebRequestModel parameter);

        /// <summary>
        /// 提成发放发票
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object InvoiceSend(WebRequestModel parameter);

        /// <summary>
        /// 提成发放优惠券
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object CouponSend(WebRequestModel parameter);

        /// <summary>
        /// 提成发放支出
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object SpendingSummary(WebRequestModel parameter);

        /// <summary>
        /// 营业期状态
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object PeriodOpen(WebRequestModel parameter);

        /// <summary>
        /// 开餐期状况
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object OpenPeriodQuota(WebRequestModel parameter);

        /// <summary>
        /// 营业期销售统计
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object PeriodSale(WebRequestModel parameter);

        /// <summary>
        /// 营业期菜式销售
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object PeriodDishSale(WebRequestModel parameter);

        /// <summary>
        /// 营业总体情况统计表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object OpenOverAll(WebRequestModel parameter);

        /// <summary>
        /// 日营业状况汇总导出表头
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object DayOpenCondition(WebRequestModel parameter);
        /// <summary>
        /// 日财务状况汇总导出表头
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object DayCash(WebRequestModel parameter);
        /// <summary>
        /// 门店财务状况统计表导出表头
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object BranchCash(WebRequestModel parameter);
        /// <summary>
        /// 获取每日业务情况汇总查询数据
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetDaySaleCashData(WebRequestModel parameter);
        /// <summary>
        /// Daily finance reconciliation data.
        /// </summary>
        object GetDayFinanceReconciliationInfo(WebRequestModel parameter);

        /// <summary>
        /// 菜式销售汇总
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object DishItemSales(WebRequestModel parameter);


        /// <summary>
        /// 营业期营业方式统计表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object OpenSales(WebRequestModel parameter);

        /// <summary>
        /// 营业期收入付款统计表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object OpenIncome(WebRequestModel parameter);

        /// <summary>
        /// 营业期消费统计表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object BusSales(WebRequestModel parameter);

        /// <summary>
        /// 门店月度查询数据
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetBranchMonthQueryData(WebRequestModel parameter);

        /// <summary>
        /// 联台盛宴查询
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetMaster(WebRequestModel parameter);

        /// <summary>
        /// 联台盛宴查询
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetDetail(WebRequestModel parameter);

        /// <summary>
        /// 联台盛宴查询
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetStatus(WebRequestModel parameter);

        /// <summary>
        /// 采购统计报表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetRequireGoods(WebRequestModel parameter);

        /// <summary>
        /// Analysis of required goods, paired with GetRequireGoods.
        /// </summary>
        object RequireGoodAnalysis(WebRequestModel parameter);

        /// <summary>
        /// 门店手机支付验证报表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetMobilePaymentData(WebRequestModel parameter);

        /// <summary>
        /// 门店柜台账
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object CounterAccountRpt(WebRequestModel parameter);

        /// <summary>
        /// 门店柜台账2
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object CounterAccountRpt2(WebRequestModel parameter);

        /// <summary>
        /// 门店手机支付账
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object MobilePaymentCheckRpt(WebRequestModel parameter);

        /// <summary>
        /// Returns only the mobile payment rows that differ between sources.
        /// </summary>
        object GetDiffMobilePaymentData(WebRequestModel parameter);
        /// <summary>
        /// 现金对账表数据源
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object CashCheckRpt(WebRequestModel parameter);

        /// <summary>
        /// U易联账
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object UnionPayCheckRpt(WebRequestModel parameter);

        /// <summary>
        /// Returns only the union pay rows that differ between sources.
        /// </summary>
        object GetDiffUnionPayData(WebRequestModel parameter);
        /// <summary>
        /// 品牌销售情况统计表导出表头
        /// </summary>
        /// <returns></returns>
        object GetBranchSalesColumns();

        /// <summary>
        /// 查询品牌销售情况统计表数据
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetBranchSalesData(WebRequestModel parameter);

        //获取门店应收单信息
        object GetBranchReceivableData(WebRequestModel parameter);

        /// <summary>
        /// Saves branch receivable records. The outcome comes back in the response model, not as an
        /// exception.
        /// </summary>
        WebResponseModel Save(List<StroeReceivableModel> list);
        /// <summary>
        /// Shop upgrade information.
        /// </summary>
        object GetShopUpgradeInfo(WebRequestModel parameter);
        /// <summary>
        /// Order image data list. GetOrderImage returns the raw bytes of a single image.
        /// </summary>
        object GetOrderImageDatas(WebRequestModel parameter);
        /// <summary>
        /// Stored wine summary and flow reports.
        /// </summary>
        object SerachSaveWineTotalReport(WebRequestModel parameter);
        object SerachSaveWineFlowRept(WebRequestModel parameter);
        /// <summary>
        /// 账单图片
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="orderno"></param>
        /// <returns></returns>
        byte[] GetOrderImage(string branchno, string orderno);
        /// <summary>
        /// 宴会营业数据源
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object BanquetBusinessDataQuery(WebRequestModel parameter);

        //获取部门信息
        IList<object> GetDeptInfoList(string branchNo);
        //获取排菜部门信息
        IList<object> GetMDeptInfoList(string branchNo);
        /// <summary>
        /// Uploads a prepared table for one branch. The table layout must match what the estimate
        /// import expects.
        /// </summary>
        WebResponseModel UploadDataToEstimate(DataTable dt, string branchNo);

        //3.95	[总店]获取分店出品成绩
        IList<PerformanceTrackingInfoModel> GetDailyPerformanceTrackingInfo(string branchNos, DateTime dtBegin, DateTime dtEnd);

        //3.96	[总店]获取厨师出品统计数据（用于厨师出品统计表）
        List<ChefKpiTotalInfoModel> GetChefKpiTotalInfo(string branchNo, DateTime beginDate, DateTime endDate, string chefId, string dishNo);

        //3.97	[总店]获取厨师出品统计明细数据（用于厨师出品统计表）
        List<ChefKpiDetailInfoModel> GetChefKpiDetailInfo(string branchNo, DateTime beginDate, DateTime endDate, string chefId, string dishNo);

        //3.98	[总店]获取外卖备餐整体效率统计（用于外卖备餐效率统计表）
        List<MakeoutKpiInfoModel> GetMakeoutKpiInfo(string branchNo, DateTime beginDate, DateTime endDate, string makeoutOperId, string dishNo);

        /// <summary>
        /// 获取日营业情况报表数据源
        /// </summary>
        /// <param name="parameter">赠送参数</param>
        /// <returns></returns>
        object GetDayBusinessDataCustom(WebRequestModel parameter);

        /// <summary>
        /// 获取自助餐情况
        /// </summary>
        /// <param name="parameter">赠送参数</param>
        /// <returns></returns>
        object GetDayBusinessTableDataCustom(WebRequestModel parameter);

        /// <summary>
        /// 获取宴会情况
        /// </summary>
        /// <param name="parameter">赠送参数</param>
        /// <returns></returns>
        object GetDayBusinessBanquetDataCustom(WebRequestModel parameter);
    }
}
