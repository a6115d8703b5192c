/*
 * Contract for the POS printer settings table: list every record, or update, insert or delete a
 * single SysPosPrinterSettingModel, each write returning a bool.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    public interface ISysPosPrinterService
    {

        #region 取得数据表

        IList<SysPosPrinterSettingModel> GetPrintList();

        /// <summary>
        /// 更新对象
        /// </summary>
        bool Update(SysPosPrinterSettingModel model);

        /// <summary>
        /// 添加对象
        /// </summary>
        bool Insert(SysPosPrinterSettingModel model);

        /// <summary>
        /// 删除对象
        /// </summary>
        bool Delete(SysPosPrinterSettingModel model);

        #endregion
    }
}
