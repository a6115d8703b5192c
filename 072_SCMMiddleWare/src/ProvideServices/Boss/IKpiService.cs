using SCM.MiddleWare.Models;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// Response-wrapped KPI service. Its dataType codes (0 week, 1 month, 3 custom) differ from
    /// IBossClientKpiService (0 day, 1 week, 2 month), so values must be mapped, not passed
    /// straight through. Code 2 is not listed here.
    /// </summary>
    public interface IKpiService
    {
        /// <summary>
        /// 收入分析
        /// </summary>
        /// <param name="dataType">0=>周，1=>月，3=>自定义</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="beginDate">起始时间</param>
        /// <param name="endDate">截至时间</param>
        /// <returns>收入分析数据包</returns>
        EvmeTorResponse GetRevenueAnalysisData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 人流趋势分析
        /// </summary>
        /// <param name="dataType">0=>周，1=>月，3=>自定义</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="beginDate">起始时间</param>
        /// <param name="endDate">截至时间</param>
        /// <returns>人流趋势数据包</returns>
        EvmeTorResponse GetCustomerTrendAnalysisData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 翻台趋势分析
        /// </summary>
        /// <param name="dataType">0=>周，1=>月</param>
        /// <param name="branchNo">门店编码</param>
        /// <returns>翻台数据包</returns>
        EvmeTorResponse GetSeatTrendAnalysisData(int dataType, string branchNo);
        /// <summary>
        /// 获取区域内各门店收入占比情况
        /// </summary>
        /// <param name="branchNo">区域编号</param>
        /// <param name="dt">要统计的时间</param>
        /// <returns>包含门店名称，及该门店收入占比箱图场景上的所有门店的之和的百分比的数据</returns>
        EvmeTorResponse GetRevenueRatioData(string branchNo, System.DateTime dt);
        /// <summary>
        /// 获取区域内各门店客流占比情况
        /// </summary>
        /// <param name="branchNo">区域编号</param>
        /// <returns>包含门店名称，及该门店客流占比正方形场景上的所有门店的之和的百分比</returns>
        EvmeTorResponse GetCustomerAnalysisData(string branchNo, System.DateTime dt);
    }
}
