using SCM.MiddleWare.Models.Boss.Kpi;
using System.Collections.Generic;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// Contract for the owner client's business statistics screens. It returns typed models, while
    /// IBusinessStatisticsService wraps the same six queries in EvmeTorResponse. Every method
    /// takes dataType 0 for a region or 1 for a store, and branchNo must match that choice. Dates
    /// are plain yyyy-MM-dd strings, not DateTime, so the format is only a convention.
    /// </summary>
    public interface IBossClientBusinessStatisticsService : IProductBusiness
    {
        /// <summary>
        /// 获取首页部分数据
        /// </summary>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>业态分布,菜品流量,桌台流量,菜品年累计</returns>
        PieAndBarModel GetBusinessStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取热销菜品排行榜
        /// </summary>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>热销菜品排行榜</returns>
        List<Models.Boss.ItemStatisticsModel> GetPopularItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 获取滞销菜品排行榜
        /// </summary>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>滞销菜品排行榜</returns>
        List<Models.Boss.ItemStatisticsModel> GetSlowSaleItemStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 现金使用情况
        /// </summary>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>现金使用情况</returns>
        PieAndBarModel GetCashStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 外卖统计
        /// </summary>
        /// <param name="dataType">0=>按区域查询，1=>按门店查询</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">yyyy-MM-dd</param>
        /// <param name="endDate">yyyy-MM-dd</param>
        /// <returns>外卖统计</returns>
        Models.Boss.Kpi.PieAndBarModel GetTakeawayStatisticsData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// Item sales summary. It takes the same region or store switch and date strings as the
        /// methods above and returns rows shaped like the hot and slow seller rankings.
        /// </summary>
        List<Models.Boss.ItemStatisticsModel> GetItemSaleSummaryData(int dataType, string branchNo, string beginDate, string endDate);
    }
}
