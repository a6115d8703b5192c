using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// Covers printer settings, with separate Insert and Update calls.
    /// </summary>
    public interface ISysPosPrinterService
    {
        /// <summary>
        /// Returns all printer settings.
        /// </summary>
        IList<SysPosPrinterSettingModel> GetPrintList();

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(SysPosPrinterSettingModel model);

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Insert(SysPosPrinterSettingModel model);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Delete(SysPosPrinterSettingModel model);
    }
}
