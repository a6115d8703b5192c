using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    /// <summary>
    /// Distribution settlement report, returned as an untyped object.
    /// </summary>
    public interface ISettlementReportService
    {
        /// <summary>
        /// 前台->配货结算查询报表 查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetDistributionSettlementData(WebRequestModel request);
    }
}
