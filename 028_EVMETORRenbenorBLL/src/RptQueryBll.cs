using System;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.BLL
{
    /// <summary>
    /// Business-layer facade over RptQueryDal for the back-office report pages. Almost every method
    /// forwards its arguments unchanged, and the data layer does all filtering, paging and
    /// aggregation. GetSaleManName is the only method that adds a rule of its own.
    /// </summary>
    public class RptQueryBll
    {
        /// <summary>
        /// Each RptQueryBll instance creates its own data-access object when it is constructed, and
        /// every call on this instance goes through that one object.
        /// </summary>
        private RptQueryDal _rptQueryDal = new RptQueryDal();

        /// <summary>
        /// 商品信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemList(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The paged report methods follow the same contract: the SheetQueryParamsEntity
            // carries the filter values and the PagingDataModel carries the paging state. Both are
            // passed straight through, with no validation or defaulting in this layer.
            return _rptQueryDal.GetItemList(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-商品汇总 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmItemSumary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-类别汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmClsSumary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-商品进销存明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmIOSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmIOSumary(model, dataModel);
        }


        /// <summary>
        /// 进销存统计表-商品进销存进销汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmIODetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmIODetail(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-大类销售汇总（商品销售额统计）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmBigClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmBigClsSumary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-品牌销售汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPpSumary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-商品进销存明细（按批号）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmItemSumaryE(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmItemSumaryE(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-库存上限预警
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmStockAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmStockAlarm(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-库存下限预警
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmStockMinus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmStockMinus(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-商品盘点汇总
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemSummary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-类别统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDClsSummary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-商品盘点明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemDetail(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-盘点差异统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemDiff(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemDiff(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-大类盘点统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDBigClsSummary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表-品牌盘点统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDPpSummary(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表（商品盘点缺少单）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemSeep(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemSeep(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表（商品盘点多出单）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemMore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemMore(model, dataModel);
        }

        /// <summary>
        /// 批次库存汇总统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetBacthStockSum(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBacthStockSum(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表（商品呆滞积压报表）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemOverStock(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemOverStock(model, dataModel);
        }

        /// <summary>
        /// 进销存统计表（ 商品排序统计表）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemSort(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemSort(model, dataModel);
        }

        /// <summary>
        /// 报表管理-----商品滞销统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemBadsale(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemBadsale(model, dataModel);
        }

        /// <summary>
        /// 补货分析-----补货明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenishTraceDetailList(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishTraceDetailList(model, dataModel);
        }


        /// <summary>
        /// 补货分析----商品缺货统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemHZ(model, dataModel);
        }

        /// <summary>
        /// 补货分析-----类别缺货统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetClsHZ(model, dataModel);
        }

        /// <summary>
        /// 补货分析-----门店缺货统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetBranchHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBranchHZ(model, dataModel);
        }

        /// <summary>
        /// 补货分析-----单据缺货统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetSheetHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetSheetHZ(model, dataModel);
        }

        /// <summary>
        /// 补货分析----大类缺货统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetBigClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBigClsHZ(model, dataModel);
        }

        /// <summary>
        /// 补货分析----补货出库统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetOutStateHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetOutStateHZ(model, dataModel);
        }

        /// <summary>
        /// 补货的门店需求
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenisAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenisAnalyse(model, dataModel);
        }
        /// <summary>
        /// 补货分析---商品需求统计
        /// </summary>
        public DataTable GetItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemAnalyse(model, dataModel);
        }
        /// <summary>
        /// 补货分析---门店需求统计
        /// </summary>
        public DataTable GetBranchAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBranchAnalyse(model, dataModel);
        }
        /// <summary>
        /// 补货分析---类别需求统计
        /// </summary>
        public DataTable GetClsAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetClsAnalyse(model, dataModel);
        }

        /// <summary>
        /// This is a pass-through with the same paged-parameter contract as the replenishment
        /// reports above.
        /// </summary>
        public DataTable GetReplenishDetails(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishDetails(model, dataModel);
        }
        public DataTable GetDYSheetState(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetDYSheetState(model, dataModel);
        }

        public DataTable GetInItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetInItemAnalyse(model, dataModel);
        }
        /// <summary>
        /// 补货分析---补货仓库明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenishTraceStore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishTraceStore(model, dataModel);
        }

        /// <summary>
        /// 补货分析---配货出库预警
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetDcmDIAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetDcmDIAlarm(model, dataModel);
        }

        /// <summary>
        /// 补货分析---配货分析统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetDcmAPAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetDcmAPAlarm(model, dataModel);
        }

        public DataTable GetDepositQueryData(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetDepositQueryData(model, dataModel);
        }
        /// <summary>
        /// 系统日志表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetSysPosLog(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetSysPosLog(model, dataModel);
        }

        /// <summary>
        /// 系统日志表  ，P软件日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetSysLog(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetSysLog(model, dataModel);
        }

        /// <summary>
        /// 取得销售流水统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSaleFlow(model, dataModel);
        }

        /// <summary>
        /// 取得支付流水统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPayFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPayFlow(model, dataModel);
        }

        /// <summary>
        /// 取得销售送货流水统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSaleSend(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSaleSend(model, dataModel);
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetBranchInfo(string branchNo)
        {
            // The store number is passed through as given, and this layer does no trimming or
            // empty check on it.
            return _rptQueryDal.GetBranchInfo(branchNo);
        }

        /// <summary>
        /// 取得销售流水统计表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleflowList(string branchNo, string FlowNo)
        {
            // This calls the two-argument GetMivotorSaleFlow overload, which looks up one receipt's
            // sale lines by store and flow number instead of taking paged report parameters.
            return _rptQueryDal.GetMivotorSaleFlow(branchNo, FlowNo);
        }

        /// <summary>
        /// 取得支付流水统计表
        /// </summary>
        /// <param name="branchNo">门店号 </param>
        /// <param name="FlowNo">单据号</param>
        /// <returns></returns>
        public DataTable GetPayflowList(string branchNo, string FlowNo)
        {
            // This calls the two-argument GetMivotorPayFlow overload, which looks up the payment lines
            // of one receipt by store and flow number.
            return _rptQueryDal.GetMivotorPayFlow(branchNo, FlowNo);
        }

        /// <summary>
        /// 获取小票打印机型
        /// </summary>
        /// <param name="prinerName"></param>
        /// <returns></returns>
        public DataTable GetPosPrinter(string prinerName)
        {
            // The printer name is forwarded unchanged to the receipt-printer lookup.
            return _rptQueryDal.GetPosPrinter(prinerName);
        }
        /// <summary>
        /// 根据销售员编码查询销售员名称
        /// </summary>
        /// <param name="saleMan"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetSaleManName(string saleMan, string branchNo)
        {
            // Starts empty, so a code with no salesperson row that is not the default code returns
            // an empty string, never null.
            string str = string.Empty;
            // The lookup is scoped to both the code and the store.
            DataTable dt = this._rptQueryDal.GetSaleManInfo(saleMan, branchNo);
            // Both a null table and an empty table fall through to the default-code check, so a
            // missing row is never an error here.
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                // If several rows match the code and store, only the first is used.
                DataRow dr = dt.Rows[0];
                // SIString.TryStr converts the sale_name cell to a string for the caller.
                str = SIString.TryStr(dr["sale_name"]);
            }
            else if (saleMan.Trim().Equals("9999"))
            {
                // This is the fixed display name given to the default salesperson code when that
                // code has no row of its own.
                str = "默认营业员";
            }
            return str;
        }
        public DataTable GetVipProjectDetail(string cardId)
        {
            // The card id is forwarded unchanged, and any empty-result handling is left to the
            // caller.
            return _rptQueryDal.GetVipProjectDetail(cardId);
        }
        /// <summary>
        /// 销售退货登录查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOrderBack(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOrderBack(model, dataModel);
        }
        /// <summary>
        /// 销售结算登录查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOrderQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOrderQuery(model, dataModel);
        }
        /// <summary>
        /// 暂存销售登录查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorTempSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorTempSaleFlow(model, dataModel);
        }
        /// <summary>
        /// 取得禁止销售、礼品券、积分券资料统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNonExchange(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNonExchange(model, dataModel);
        }
        /// <summary>
        ///销售商品登记查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOrderGoodsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOrderGoodsQuery(model, dataModel);
        }
        /// <summary>
        /// 销售支付方式查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOperPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOperPay(model, dataModel);
        }
        /// <summary>
        /// 销售员支付方式查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerPay(model, dataModel);
        }
        /// <summary>
        /// 支付方式汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPay(model, dataModel);
        }
        /// <summary>
        /// 支付方式日结统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorDayPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorDayPay(model, dataModel);
        }
        /// <summary>
        /// POS主机支付方式汇总统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPOSPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPOSPay(model, dataModel);
        }
        /// <summary>
        /// 取得商品销售资料统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorItemSummary(model, dataModel);
        }

        /// <summary>
        /// This per-store breakdown of item sales uses the same query and paging parameters as
        /// GetMivotorItemSummary.
        /// </summary>
        public DataTable GetMivotorItemBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorItemBranchSummary(model, dataModel);
        }


        public DataTable GetMivotorItemClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorItemClsSummary(model, dataModel);
        }


        public DataTable GetMivotorClsBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorClsBranchSummary(model, dataModel);
        }

        /// <summary>
        /// 取得销售查询——>大类销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBigClsSummary(model, dataModel);
        }

        /// <summary>
        /// 销售查询——>取得门店销售统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBranchSummary(model, dataModel);
        }
        /// <summary>
        /// This is a separate data-layer query from GetMivotorBranchSummary, even though both take the
        /// same parameters.
        /// </summary>
        public DataTable GetMivotorBranchSummary1(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBranchSummary1(model, dataModel);
        }
        /// <summary>
        /// 取得特卖记录资料统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSpecQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecQuery(model, dataModel);
        }

        /// <summary>
        /// 取得项目销售明细统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorProjectQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorProjectQuery(model, dataModel);
        }

        /// <summary>
        /// 赠品统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteGift(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteGift(model, dataModel);
        }

        /// <summary>
        /// 促销实施历史数据查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteHistoryQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteHistoryQuery(model, dataModel);
        }


        /// <summary>
        /// 类别促销活动统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummaryOfCls(model, dataModel);
        }
        /// <summary>
        /// 特价商品促销活动统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfSpe(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummaryOfSpe(model, dataModel);
        }

        /// <summary>
        /// 项目促销活动统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfPro(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummaryOfPro(model, dataModel);
        }

        /// <summary>
        /// 根据类别品牌销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSpecClsPp(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecClsPp(model, dataModel);
        }
        public DataTable GetMivotorSpecDm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecDm(model, dataModel);
        }
        public DataTable GetMivotorSpecPm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecPm(model, dataModel);
        }

        /// <summary>
        /// 销售员商品提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerItemCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerItemCommSummary(model, dataModel);
        }
        /// <summary>
        /// 销售员商品提成明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerItemCommDetail(model, dataModel);
        }

        /// <summary>
        /// 销售员品牌提成统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerPpCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerPpCommSummary(model, dataModel);
        }
        /// <summary>
        /// 销售员会员提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerVipCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerVipCommSummary(model, dataModel);
        }
        /// <summary>
        /// 提成明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerVipCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerVipCommDetail(model, dataModel);
        }
        /// <summary>
        /// 销售员类别提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerClsCommSummary(model, dataModel);
        }
        /// <summary>
        /// 类别提成统计明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerClsCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerClsCommDetail(model, dataModel);
        }
        /// <summary>
        /// 销售员提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerCommSummary(model, dataModel);
        }
        /// <summary>
        /// 销售员类别提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerClsCommSummaryEx(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This calls a different data-layer method from GetMivotorSalerClsCommSummary, even though
            // both share the same summary text.
            return _rptQueryDal.GetMivotorSalerClsCommSummaryEx(model, dataModel);
        }

        /// <summary>
        /// 时段销售分析表（小票）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorHourAnalyzeByBill(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorHourAnalyzeByBill(model, dataModel);
        }
        /// <summary>
        /// 时段销售分析表（类别）
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorHourAnalyzeByCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorHourAnalyzeByCls(model, dataModel);
        }

        /// <summary>
        /// 充值卡消耗统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorCDKSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorCDKSummary(model, dataModel);
        }

        /// <summary>
        /// 缴款记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorJkRecords(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorJkRecords(model, dataModel);
        }

        /// <summary>
        /// 充值卡日结
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorCDKDaySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorCDKDaySummary(model, dataModel);
        }

        /// <summary>
        /// 充值卡日结明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorCDKDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorCDKDay(model, dataModel);
        }

        /// <summary>
        /// 商品资料统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfo(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemInfo(model, dataModel);
        }

        /// <summary>
        /// 条码清单统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemBarcode(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemBarcode(model, dataModel);
        }

        /// <summary>
        /// 商品售价统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemPrice(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemPrice(model, dataModel);
        }

        /// <summary>
        /// 商品毛利统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitItem(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitItem(model, dataModel);
        }

        /// <summary>
        /// 类别毛利统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitCls(model, dataModel);
        }

        /// <summary>
        /// 品牌毛利统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitBrand(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitBrand(model, dataModel);
        }

        /// <summary>
        /// 营业日期毛利统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitDay(model, dataModel);
        }

        /// <summary>
        /// 大类毛利统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitBigCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitBigCls(model, dataModel);
        }

        /// <summary>
        /// 品牌销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorBrandSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBrandSaleSummary(model, dataModel);
        }

        /// <summary>
        /// 销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSaleAnalyze(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSaleAnalyze(model, dataModel);
        }
        
         /// <summary>
        /// 品牌销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOperBrandSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOperBrandSaleSummary(model, dataModel);
        }

        /// <summary>
        /// 新版提成计算
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerCommSummary(model, dataModel);
        }
        /// <summary>
        /// 商品类别新提成规则
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerItemCommDetail(model, dataModel);
        }
        /// <summary>
        /// 门店台账汇总提成天细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerItemCommDaySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerItemCommDaySummary(model, dataModel);
        }
        /// <summary>
        /// 品牌新提成规则
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerBrandCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerBrandCommSummary(model, dataModel);
        }
        /// <summary>
        /// 类别新提成规则
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerClsCommSummary(model, dataModel);
        }
        #region 促销策划单

        /// <summary>
        /// 促销策划单-策划明细表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleNo"></param>
        /// <param name="rangeFlag"></param>
        /// <param name="planNo"></param>
        /// <returns></returns>
        public DataTable GetPromotePlanDetail(string type, string ruleNo, string rangeFlag, string planNo)
        {
            // The try/catch rethrows every exception it catches, so any failure from the data
            // layer still reaches the caller. No fallback table is ever returned.
            try
            {
                // All four plan-detail selectors are forwarded unchanged, in the same order the
                // data layer expects.
                return _rptQueryDal.GetPromotePlanDetail(type, ruleNo, rangeFlag, planNo);
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// 促销策划单，赠品明细表
        /// </summary>
        /// <param name="planNo"></param>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public DataTable GetSendGift(string planNo, int rowId)
        {
            // Errors from the data layer propagate to the caller in the same way as in
            // GetPromotePlanDetail.
            try
            {
                // rowId selects which plan line's gifts are returned for the given plan number.
                return _rptQueryDal.GetSendGift(planNo, rowId);
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// 促销策划单，取得策划单主档
        /// </summary>
        /// <param name="planNo"></param>
        /// <returns></returns>
        public DataTable GetPlanMaster(string planNo)
        {
            // Errors from the data layer propagate here too, so the caller handles the case of a
            // missing plan header.
            try
            {
                return _rptQueryDal.GetPlanMaster(planNo);
            }
            catch (Exception ex)
            { throw ex; }
        }

        #endregion

        /// <summary>
        /// 促销品统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteQuery(model, dataModel);
        }

        /// <summary>
        /// 取得促销活动统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummary(model, dataModel);
        }
        /// <summary>
        /// 采购商品统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetPurItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetPurItemSummary(model, dataModel);
        }
        /// <summary>
        /// 采购商品明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetPurItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetPurItemDetail(model, dataModel);
        }
        public DataTable GetReplenishmentAnalysisData(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishmentAnalysisData(model, dataModel);
        }
        public DataTable GetVipTendCardConsumeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipTendCardConsumeRecord(model, dataModel);
        }
        public DataTable GetVipTendCardRechargeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipTendCardRechargeRecord(model, dataModel);
        }
        public DataTable GetItemRechargeSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemRechargeSummary(model, dataModel);
        }

        /// <summary>
        /// 会员存活期统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipAlive(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipAlive(model, dataModel);
        }

        /// <summary>
        /// 会员生日查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipBirthDayQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipBirthDayQuery(model, dataModel);
        }
        /// <summary>
        /// 会员销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSaleSumary(model, dataModel);
        }

        /// <summary>
        /// 会员商品销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipItemSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipItemSaleSumary(model, dataModel);
        }
        /// <summary>
        /// 会员商品销售统计明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipItemSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipItemSaleDetail(model, dataModel);
        }

        /// <summary>
        /// 会员商品销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerItemSummary(model, dataModel);
        }

        /// <summary>
        /// 会员品牌销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerBrandSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerBrandSummary(model, dataModel);
        }

        /// <summary>
        /// 会员类别销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerClsSummary(model, dataModel);
        }

        /// <summary>
        /// 会员大类销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerSavSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerSavSummary(model, dataModel);
        }

        /// <summary>
        /// 会员类别销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerDutySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The summary text repeats GetVipSalerClsSummary, but this calls a distinct data-layer
            // query, GetVipSalerDutySummary.
            return _rptQueryDal.GetVipSalerDutySummary(model, dataModel);
        }

        /// <summary>
        /// 会员积分统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipBonusPointsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipBonusPointsQuery(model, dataModel);
        }

        /// <summary>
        /// 会员积分兑换统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipIntegralExchangeQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipIntegralExchangeQuery(model, dataModel);
        }

        /// <summary>
        /// 会员充值统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipRechargeRecordsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipRechargeRecordsQuery(model, dataModel);
        }

        /// <summary>
        /// 会员积分减扣记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipPointReduceQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipPointReduceQuery(model, dataModel);
        }

        /// <summary>
        /// 会员分类统计，销售、退货、积分统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSaleUSQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSaleUSQuery(model, dataModel);
        }

        /// <summary>
        /// 会员充值欠费统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipRechargePaidQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipRechargePaidQuery(model, dataModel);
        }

        /// <summary>
        ///  供应商到期预警表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusDueExpire(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusDueExpire(model, dataModel);
        }

        /// <summary>
        ///  供应商应付账款统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusPayableSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusPayableSummary(model, dataModel);
        }

        /// <summary>
        ///  供应商应付账款详细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusPayableDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusPayableDetail(model, dataModel);
        }

        /// <summary>
        ///  供应商收付款汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusRecpayDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusRecpayDetail(model, dataModel);
        }

        /// <summary>
        ///  供应商付款统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusPaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusPaidDetail(model, dataModel);
        }

        /// <summary>
        ///  供应商付款扣项统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusChargeDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusChargeDetail(model, dataModel);
        }

        /// <summary>
        ///供应商往来 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusRecpayDetailByCus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusRecpayDetailByCus(model, dataModel);
        }

        /// <summary>
        /// 供应商付款情况查询表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusRepaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusRepaidDetail(model, dataModel);
        }

        /// <summary>
        ///  费用单明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimAoDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimAoDetail(model, dataModel);
        }

        /// <summary>
        ///  费用单统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimAoAnalysis(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimAoAnalysis(model, dataModel);
        }

        /// <summary>
        ///  费用单统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimAoBranch(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This shares its summary text with GetFimAoAnalysis but runs a separate per-store
            // query.
            return _rptQueryDal.GetFimAoBranch(model, dataModel);
        }

        #region 供应商查询统计报表
        /// <summary>
        /// 供应商销售统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusSaleSumary(model, dataModel);
        }

        /// <summary>
        /// 供应商商品销售统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusItemSumary(model, dataModel);
        }
        /// <summary>
        /// 供应商营业员销售统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusSalerSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusSalerSumary(model, dataModel);
        }

        /// <summary>
        /// 供应商品牌销售统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusPpSumary(model, dataModel);
        }

        /// <summary>
        /// 供应商销售单统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusSheetSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusSheetSumary(model, dataModel);
        }

        /// <summary>
        ///供应商商品供销明细表 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusItemDetail(model, dataModel);
        }

        /// <summary>
        /// 供应商区域统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusAreaSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusAreaSumary(model, dataModel);
        }
        /// <summary>
        /// 供应商营业员提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommSumary(model, dataModel);
        }

        /// <summary>
        /// 供应商营业员提成明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommDetail(model, dataModel);
        }

        /// <summary>
        /// 供应商营业员品牌提成统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommPpSummary(model, dataModel);
        }

        /// <summary>
        /// 供应商营业员类别提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommClsSummary(model, dataModel);
        }
        /// <summary>
        /// 供应商营业员商品提成统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommItemSumary(model, dataModel);
        }
        /// <summary>
        /// 供应商扣率统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmSaleSummary(model, dataModel);
        }
        /// <summary>
        /// 供应商类别扣率统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmSaleClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmSaleClsSummary(model, dataModel);
        }
        
        /// <summary>
        /// This is a pass-through that pairs with the supplier rate summaries above.
        /// </summary>
        public DataTable GetWsmSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmSaleDetail(model, dataModel);
        }
        #endregion

        #region 配送查询报表
        /// <summary>
        /// 商品供应查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetShDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetShDetail(model, dataModel);
        }

        /// <summary>
        /// 等待发货商品明细汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetShWaitSendItemSum(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetShWaitSendItemSum(model, dataModel);
        }

        /// <summary>
        /// 等待发货商品明细表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetShWaitSendItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetShWaitSendItemDetail(model, dataModel);
        }

        /// <summary>
        /// 送货流转统计表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetShDeliveryFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetShDeliveryFlow(model, dataModel);
        }

        /// <summary>
        /// 配送结算方式查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetShPaymentDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetShPaymentDetail(model, dataModel);
        }

        /// <summary>
        /// 配送商品合并暂缺一览表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetShPauseSendDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetShPauseSendDetail(model, dataModel);
        }
        #endregion
    }
}
