/*
 * Declares replenishment analysis and sheet creation, with every input passed as a string. This
 * includes the list arguments such as stockNoList, branchNoList and details, so splitting and
 * parsing them is left to the implementation. Each call returns a WebResponseModel.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// poType appears in all four methods. dcNo appears in the first two, while CreateSheet takes
    /// dcenterNo and ReplenishmentTacticsDo takes neither.
    /// </summary>
    public interface IPurSmartProcurementService
    {
        /// <summary>
        /// 智能补货
        /// </summary>
        /// <returns></returns>
        WebResponseModel AnalyseTacticsData(string createType,string beginDate,string endDate,string analyseTacticsType,string materialSerisType,string materialType,string materialNo,string stockNoList,string branchNoList,string poType,string dcNo);
        /// <summary>
        ///  智能补货响应界面
        /// </summary>
        /// <param name="materialNoStr"></param>
        /// <param name="intNoList"></param>
        /// <param name="poType"></param>
        /// <param name="dcNo"></param>
        /// <returns></returns>
        WebResponseModel CreateMaterialData(string materialNoStr,string intNoList,string poType, string dcNo);
        /// <summary>
        ///  多品种要货响应
        /// </summary>
        /// <returns></returns>
        WebResponseModel ReplenishmentTacticsDo(string createType, string beginDate, string endDate, string replenishmentTactics, string materialSerisType, string materialType, string materialNo, string inNoList, string checkRows, string poType);

        /// <summary>
        /// isCreaatLinLiaoSheet is a string, not a bool, so its accepted values are set by the
        /// implementation. details likewise arrives as a single string.
        /// </summary>
        WebResponseModel CreateSheet(string createType, string poType, string purOper, string dcenterNo, string memo, string isCreaatLinLiaoSheet, string details);
    }
}
