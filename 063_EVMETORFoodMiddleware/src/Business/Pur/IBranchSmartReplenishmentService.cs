using EVMETOR.Food.Middleware.Entities.BaseData;
using EVMETOR.Food.Middleware.Entities.Pur;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// 门店 智能补货
    /// </summary>
    public interface IBranchSmartReplenishmentService
    {
        /// <summary>
        /// 门店 智能补货-分析补货策略  
        /// </summary>
        /// <param name="operBranchNo"></param>
        /// <param name="createType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="analyseTacticsType"></param>
        /// <param name="materialSerisType"></param>
        /// <param name="materialType"></param>
        /// <param name="materialNo"></param>
        /// <returns></returns>
        WebResponseModel AnalyseTacticsData(string operBranchNo, string createType, string beginDate, string endDate, string analyseTacticsType, string materialSerisType,
            string materialType, string materialNo);

        /// <summary>
        /// 补货策略处理建议
        /// </summary>
        /// <param name="operBranchNo"></param>
        /// <param name="createType"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="replenishmentTactics"></param>
        /// <param name="materialSerisType"></param>
        /// <param name="materialType"></param>
        /// <param name="materialNo"></param>
        /// <param name="checkRows"></param>
        /// <returns></returns>
        WebResponseModel ReplenishmentTacticsDo(string operBranchNo, string createType, string beginDate, string endDate, string replenishmentTactics, string materialSerisType,
            string materialType, string materialNo, string checkRows);

        /// <summary>
        /// 采购单
        /// </summary>
        /// <param name="operBranchNo"></param>
        /// <param name="createType"></param>
        /// <param name="purOper"></param>
        /// <param name="dcenterNo"></param>
        /// <param name="memo"></param>
        /// <param name="detailsStr"></param>
        /// <returns></returns>
        WebResponseModel CreateSheet(string operBranchNo, string createType, string purOper, string dcenterNo,string memo, string detailsStr);
    }
}
