/*
 * Provides one parameterless query that returns the system department models as a list.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface ISysDeptService
    {
        /// <summary>
        /// 获取系统部门
        /// </summary>
        /// <returns></returns>
        IList<SysDeptModel> GetSysDept();
    }
}
