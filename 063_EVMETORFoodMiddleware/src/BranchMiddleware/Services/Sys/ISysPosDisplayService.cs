/*
 * Contract for listing POS display records and for updating, inserting or deleting them one at a
 * time; each write takes a whole SysPosDisplayModel and returns a bool.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    public interface ISysPosDisplayService
    {

        IList<SysPosDisplayModel> GetPosDisplayList();

        /// <summary>
        /// 更新对象
        /// </summary>
        bool Update(SysPosDisplayModel model);

        /// <summary>
        /// 添加对象
        /// </summary>
        bool Insert(SysPosDisplayModel model);

        /// <summary>
        /// 删除对象
        /// </summary>
        bool Delete(SysPosDisplayModel model);
    }
}
