using System.Collections.Generic;
using EVMETOR.Middleware.Models.Sys;
namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// Covers display entries, with separate Insert and Update calls.
    /// </summary>
    public interface ISysPosDisplayService
    {
        /// <summary>
        /// Returns all display settings.
        /// </summary>
        IList<SysPosDisplayModel> GetPosDisplayList();

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(SysPosDisplayModel model);

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Insert(SysPosDisplayModel model);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Delete(SysPosDisplayModel model);
    }
}
