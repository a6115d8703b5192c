using SCM.MiddleWare.Models.Boss;

namespace SCM.MiddleWare.ProvideServices.Boss
{
    /// <summary>
    /// KPI trend and ratio contract for the owner client. Here dataType means a period (0 day, 1
    /// week, 2 month), not region or store. The two ratio methods take a DateTime, while the trend
    /// methods take date strings whose expected format depends on dataType. The seat trend takes no
    /// dates, so its range follows from dataType alone.
    /// </summary>
    public interface IBossClientKpiService : IProductBusiness
    {
        /// <summary>
        /// 经营数据-收入分析
        /// </summary>
        /// <param name="dataType">0=>日，1=>周，2=>月</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">格式：0=>yyyy-MM-13 00:00:00，1=>yyyy-MM-dd 00:00:00，2=>yyyy-MM-dd 00:00:00</param>
        /// <param name="endDate">格式：0=>yyyy-MM-13 00:00:00，1=>yyyy-MM-dd 00:00:00，2=>yyyy-MM-dd 00:00:00</param>
        /// <returns>收入分析折线数据</returns>
        KpiLineModel GetRevenueAnalysisData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 人流趋势分析
        /// </summary>
        /// <param name="dataType">0=>日，1=>周，2=>月</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="beginDate">格式：0=>yyyy-MM-13 00:00:00，1=>yyyy-MM-dd 00:00:00，2=>yyyy-MM-dd 00:00:00</param>
        /// <param name="endDate">格式：0=>yyyy-MM-13 00:00:00，1=>yyyy-MM-dd 00:00:00，2=>yyyy-MM-dd 00:00:00</param>
        /// <returns>人流趋势分析折线数据</returns>
        KpiLineModel GetCustomerTrendAnalysisData(int dataType, string branchNo, string beginDate, string endDate);
        /// <summary>
        /// 翻台趋势分析
        /// </summary>
        /// <param name="dataType">0=>周，1=>月</param>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <returns>翻台趋势分析折线数据</returns>
        KpiLineModel GetSeatTrendAnalysisData(int dataType, string branchNo);
        /// <summary>
        /// 区域内各门店占比情况
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dt">要统计的时间</param>
        /// <returns>区域内各门店占比情况</returns>
        RatioAnalysisModel GetRevenueRatioData(string branchNo, System.DateTime dt);
        /// <summary>
        /// 区域内各门店占比情况
        /// </summary>
        /// <param name="branchNo">区域编号或门店编码</param>
        /// <param name="dt">要统计的时间</param>
        /// <returns>区域内各门店客流占比情况</returns>
        RatioAnalysisModel GetCustomerAnalysisData(string branchNo, System.DateTime dt);
    }
}
