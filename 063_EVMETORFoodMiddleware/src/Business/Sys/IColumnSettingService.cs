using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;
using System.Collections.Generic;
using System.Data.Common;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// Stores per-report column layouts. One overload of GetColSettingList takes an operator ID and
    /// the other does not. Neither the save nor the clear member carries the Log attribute.
    /// </summary>
    public interface IColumnSettingService
    {
        /// <summary>
        /// 获取列表设置数据
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="operID"></param>
        /// <returns></returns>
        IList<SheetDetailInfoModel> GetColSettingList(string reportName, string operID);

        /// <summary>
        /// 获取列表设置数据
        /// </summary>
        /// <param name="reportName"></param>
        /// <returns></returns>
        IList<SheetDetailInfoModel> GetColSettingList(string reportName);


        /// <summary>
        /// 保存列表设置
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="operID"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        WebResponseModel SaveColSetting(string reportName, string operID, List<SheetDetailInfoModel> list);

        /// <summary>
        /// 清理列表设置缓存
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="operID"></param>
        /// <returns></returns>
        WebResponseModel ClearColSetting(string reportName, string operID);
    }
}
