using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;


namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 打印设置接口.
    /// </summary>
    public interface IPrintSettingService
    {
        /// <summary>
        /// 查询所有.
        /// </summary>
        /// <returns>返回ilist实体.</returns>
        IList<PrintSettingModel> ListAll();
        /// <summary>
        /// 加入打印.
        /// </summary>
        /// <param name="printSetting">打印实体.</param>
        /// <returns>返回成功型实体.</returns>
        WebResponseModel AddSetting(PrintSettingModel printSetting);
        /// <summary>
        /// 删除打印.
        /// </summary>
        /// <param name="printSetting">打印实体.</param>
        /// <returns>返回成功型实体.</returns>
        WebResponseModel DeleteSetting(PrintSettingModel printSetting);
        /// <summary>
        /// 编辑打印.
        /// </summary>
        /// <param name="printSetting">打印实体.</param>
        /// <returns>返回成功型实体.</returns>
        WebResponseModel EditSetting(PrintSettingModel printSetting);
    }
}
