using System.Collections.Generic;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// 客户端分析服务
    /// </summary>
    public interface IClientAnalyzeService : IProductBusiness
    {
        /// <summary>
        /// 获取经营小结数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        AnalyzeTodayModel DataSummary(NPopCondition condition);

        /// <summary>
        /// 获取单品小结数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        AnalyzeItemSummaryModel GetItemSummaryData(NPopCondition condition);
        /// <summary>
        /// 收支流水
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<AnalyzeJournalAccountModel> GetSaleFlowData(NPopCondition condition);

        /// <summary>
        /// 员工销售分析数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<AnalyzeEmpModel> GetEmpSaleData(NPopCondition condition);

        /// <summary>
        /// 采购查询
        /// </summary>
        /// <param name="condition">采购查询条件</param>
        /// <returns></returns>
        AnalyzePurQueryModel GetPurQueryData(NPopCondition condition);

        /// <summary>
        /// 采购分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        AnalyzePurModel GetPurAnalyzeData(NPopCondition condition);

        /// <summary>
        /// 会员储值结存分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        AnalyzePurBalanceModel GetBalanceAnalyzeData(NPopCondition condition);

        /// <summary>
        /// 进销存汇总表
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<AnalyzeStockSummaryModel> GetStockSummaryData(NPopCondition condition);

        /// <summary>
        /// 库存件数金额 top10
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<AnalyzeStockBestModel> GetStockBestData(NPopCondition condition);

        /// <summary>
        /// 销售单销售金额 top10
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<AnalyzeStockWorstModel> GetStockWorstData(NPopCondition condition);

        /// <summary>
        /// 会员消费分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        AnalyzeVipConsModel GetVipConsData(NPopCondition condition);

        /// <summary>
        /// 会员储值分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        IList<AnalyzeVipPaidModel> GetVipPaidData(NPopCondition condition);

        /// <summary>
        /// 会员数据分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        AnalyzeVipModel GetVipData(NPopCondition condition);

    }
}
