using SCM.MiddleWare.Models;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// Response-wrapped counterpart of IBossClientBusinessStatisticsService with the same parameter
    /// order and meanings, so both contracts should change together.
    /// </summary>
    public interface IBusinessStatisticsService
    {
        /// <summary>
        /// 获取上方折线数据 和 三张饼图基础数据
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetBusinessStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取热销排行数据
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetPopularItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取滞销排行数据
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetSlowSaleItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取现金、刷卡、微信、支付宝统计
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetCashStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取外卖统计
        /// </summary>
        /// <param name="dataType">查询类型 0--区域，1--门店</param>
        /// <param name="branchNo">区域编号 或者 门店code</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetTakeawayStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取单品统计
        /// </summary>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        EvmeTorResponse GetItemSaleSummaryData(int dataType, string branchNo, string beginDate, string endDate);
    }
}
