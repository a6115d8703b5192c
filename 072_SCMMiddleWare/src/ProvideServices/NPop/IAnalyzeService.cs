using SCM.MiddleWare.Models;
using SCM.MiddleWare.Models.NPop;

namespace SCM.MiddleWare.ProvideServices.NPop
{
    /// <summary>
    /// Store analysis service. Every query takes one NPopCondition, and each method reads its own
    /// subset of fields. Its client counterpart, IClientAnalyzeService, returns typed models for
    /// the same thirteen methods.
    /// </summary>
    public interface IAnalyzeService
    {
        /// <summary>
        /// 获取经营小结数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse DataSummary(NPopCondition condition);
        /// <summary>
        /// 获取单品小结数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetItemSummaryData(NPopCondition condition);
        /// <summary>
        /// 收支流水
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetSaleFlowData(NPopCondition condition);

        /// <summary>
        /// 员工销售分析数据
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetEmpSaleData(NPopCondition condition);

        /// <summary>
        /// 采购查询
        /// </summary>
        /// <param name="condition">采购查询条件</param>
        /// <returns></returns>
        EvmeTorResponse GetPurQueryData(NPopCondition condition);
        /// <summary>
        /// 采购分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetPurAnalyzeData(NPopCondition condition);
        /// <summary>
        /// 会员储值结存分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetBalanceAnalyzeData(NPopCondition condition);
        /// <summary>
        /// 进销存汇总表
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetStockSummaryData(NPopCondition condition);
        /// <summary>
        /// 库存件数金额 top10
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetStockBestData(NPopCondition condition);
        /// <summary>
        /// 销售单销售金额 top10
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetStockWorstData(NPopCondition condition);
        /// <summary>
        /// 会员消费分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetVipConsData(NPopCondition condition);
        /// <summary>
        /// 会员储值分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetVipPaidData(NPopCondition condition);
        /// <summary>
        /// 会员数据分析
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        EvmeTorResponse GetVipData(NPopCondition condition);
    }
}
